/*
 * Runs a single paged stored procedure for payout records with no branching. It moves RecordCount
 * and PageCount from args into an output dictionary, runs the query, and appends one trailer
 * entity whose Remark holds the total.
 */
using System;
using System.Collections.Generic;
using BelriFen.FrameWork.DAService;
using BelriFen.Obrenix.BusinessEntity;

namespace BelriFen.Obrenix.BusinessImplement
{
    /// <summary>
    /// 汇款信息表数据库操作类（由代码生成工具自动生成）
    /// </summary>
    public partial class ExF_PayOutListDBO : DBO
    {
        /// <summary>
        /// 无参数构造函数
        /// </summary>
        public ExF_PayOutListDBO()
        {
        }

        /// <summary>
        /// 含数据库访问类参数的 构造函数
        /// </summary>
        /// <param name="dac">数据库DataAccess类型参数</param>
        public ExF_PayOutListDBO(DataAccess dac)
        {
            this.dac = dac;
        }

        /// <summary>
        /// 获取账务信息
        /// 调用实现存储过程实现复杂查询
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public List<ExF_PayOutListEntity> GetF_PayOutListCollectionAny(Dictionary<string, object> args)
        {
            ExF_PayOutListEntity EntityInfo = new ExF_PayOutListEntity();
            String sprocName = string.Empty;
            List<ExF_PayOutListEntity> Infos = new List<ExF_PayOutListEntity>();
            #region "根据查询条件情况分类查询"
            Dictionary<string, object> PageInfo = new Dictionary<string, object>();
            // Both count keys are required on every call. A missing one throws
            // KeyNotFoundException before any query runs, and removing them alters the caller's
            // dictionary.
            PageInfo.Add("RecordCount", args["RecordCount"]);
            PageInfo.Add("PageCount", args["PageCount"]);
            args.Remove("RecordCount");
            args.Remove("PageCount");
            //具体实现是否分页
            sprocName = "GetF_PayOutListForPaging";
            Infos = base.GetAllBySP(sprocName, EntityInfo, args, ref PageInfo) as List<ExF_PayOutListEntity>;
            //因为有2个返回数据，所以，还需要得到总记录数，要额外补充个实体信息到末位
            ExF_PayOutListEntity SumInfo = new ExF_PayOutListEntity();
            SumInfo.Remark = PageInfo["RecordCount"].ToString();
            // If the procedure reports 23 records for a page of 10, the list holds 11 items, the
            // last with Remark "23".
            Infos.Add(SumInfo);

            #endregion "查询语句结束"
            return Infos;
        }

    }
}
