/*
 * Fetches order lists and single orders through stored procedures. The list query picks its
 * procedure from the keys in the argument dictionary. On the paged paths it moves the count keys
 * into an output dictionary and appends one extra entity carrying the total record count. The
 * home-index path returns the procedure's rows with nothing added.
 */
using BelriFen.FrameWork.DAService;
using BelriFen.Obrenix.BusinessEntity;
using BelriFen.Obrenix.BusinessInterface;
using System.Collections.Generic;

namespace BelriFen.Obrenix.BusinessImplement
{
    /// <summary>
    /// 订单信息数据库操作类
    /// </summary>
    public partial class ExD_OrderInfoDBO : D_OrderInfoDBO
    {

        #region "构造函数"
        public ExD_OrderInfoDBO()
            : base()
        {
        }
        /// <summary>
        /// Keeps the caller's DataAccess, so the query runs on that same object, including whatever
        /// Scope it already has.
        /// </summary>
        public ExD_OrderInfoDBO(DataAccess dac)
        {
            this.dac = dac;
        }
        #endregion "构造函数结束"


        /// <summary>
        /// 获取订单信息（后台查询）
        /// 调用存储过程实现复杂查询及分页查询
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        /// <datetime>2013-7-2</datetime>
        public List<ExD_OrderInfoEntity> GetD_OrderInfoAny(Dictionary<string, object> args)
        {
            //定义实体
            ExD_OrderInfoEntity itemInfo = new ExD_OrderInfoEntity();

            // PageIndex together with OrderNo selects the order-number paging procedure. PageIndex
            // alone drops to the next branch, and neither key leads to the home-index query.
            if (args.ContainsKey("PageIndex")&&args.ContainsKey("OrderNo"))//带分页查询
            {
                Dictionary<string, object> PageInfo = new Dictionary<string, object>();
                //订单列表
                string sProcedure = string.Empty;
                //具体实现是否分页
                sProcedure = "GetD_OrderInfoCollectionByOrderNoForPaging";
                // Both count keys must be present in args, or the indexer throws
                // KeyNotFoundException. They are then removed, which also changes the caller's
                // dictionary, so only query parameters go to the procedure.
                PageInfo.Add("RecordCount", args["RecordCount"]);
                PageInfo.Add("PageCount", args["PageCount"]);
                args.Remove("RecordCount");
                args.Remove("PageCount");

                List<ExD_OrderInfoEntity> datalist = base.GetAllBySP(sProcedure, itemInfo, args, ref PageInfo) as List<ExD_OrderInfoEntity>;
                //因为有2个返回数据，所以，还需要得到总记录数，要额外补充个实体信息到末位
                ExD_OrderInfoEntity SumInfo = new ExD_OrderInfoEntity();
                // The total is read back from the output dictionary as a string. If the procedure
                // reports 57 records for a page of 10, the list holds 11 items and the last has
                // Remark "57".
                SumInfo.Remark = PageInfo["RecordCount"].ToString();
                datalist.Add(SumInfo);
                return datalist;
            }
            else if (args.ContainsKey("PageIndex"))//带分页查询
            {
                Dictionary<string, object> PageInfo = new Dictionary<string, object>();
                //订单列表
                string sProcedure = string.Empty;
                //具体实现是否分页
                sProcedure = "GetD_OrderInfoForPaging";
                PageInfo.Add("RecordCount", args["RecordCount"]);
                PageInfo.Add("PageCount", args["PageCount"]);
                args.Remove("RecordCount");
                args.Remove("PageCount");

                List<ExD_OrderInfoEntity> datalist = base.GetAllBySP(sProcedure, itemInfo, args, ref PageInfo) as List<ExD_OrderInfoEntity>;
                //因为有2个返回数据，所以，还需要得到总记录数，要额外补充个实体信息到末位
                ExD_OrderInfoEntity SumInfo = new ExD_OrderInfoEntity();
                SumInfo.Remark = PageInfo["RecordCount"].ToString();
                datalist.Add(SumInfo);
                return datalist;
            }
            else
            {
                //订单列表
                string sProcedure = string.Empty;
                Dictionary<string, object> outPutInfo = new Dictionary<string, object>();
                //具体实现是否分页
                sProcedure = "GetD_OrderInfoForHomeIndex";
                // This path reads no count keys and adds no trailer, so args may omit RecordCount
                // and PageCount.
                List<ExD_OrderInfoEntity> datalist = base.GetAllBySP(sProcedure, itemInfo, args, ref outPutInfo) as List<ExD_OrderInfoEntity>;
                return datalist;
            }
        }

        /// <summary>
        /// 根据查询条件动态获取订单信息
        /// </summary>
        /// <param name="item"></param>
        public void GetExD_OrderInfoByEntity(ExD_OrderInfoEntity item)
        {
            // The method returns nothing, so any result can only reach the caller through item.
            base.GetByField("GetExD_OrderInfoByEntityByOrderID", item);
        }
    }
}
