/*
 * Reads project comments through stored procedures in two shapes. The list method branches on the
 * ParentID key. With it, an unpaged query runs; without it, a paged query runs and a trailer
 * entity is appended whose Remark holds the total. The by-work method returns a CommonResult
 * instead, carrying the rows plus page and record counts from its own output dictionary, so its
 * callers get no trailer.
 */
using BelriFen.FrameWork.DAService;
using BelriFen.Obrenix.BusinessEntity;
using System.Collections.Generic;

namespace BelriFen.Obrenix.BusinessImplement
{
    /// <summary>
    /// pc项目详情评论
    /// </summary>
    public partial class ExD_ProjectCommentDBO : DBO
    {
        #region "构造函数"
        public ExD_ProjectCommentDBO()
            : base()
        {
        }
        public ExD_ProjectCommentDBO(DataAccess dac)
        {
            this.dac = dac;
        }
        #endregion "构造函数结束"


        /// <summary>
        /// 根据条件获取项目评论
        /// 调用实现存储过程实现
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public List<ExProjectCommentEntity> GetD_ProjectCommentCollectionAny(Dictionary<string, object> args)
        {
            List<ExProjectCommentEntity> Infos = new List<ExProjectCommentEntity>();
            ExProjectCommentEntity filterInfo = new ExProjectCommentEntity();
            string sprocName = string.Empty;

            // A ParentID lookup reads no count keys and returns the procedure's list as is, with
            // no trailing total.
            if (args.ContainsKey("ParentID"))
            {
                sprocName = "GetD_ProjectCommentCollectionByParentID";
                Infos = base.GetAllBySP(sprocName, filterInfo, args) as List<ExProjectCommentEntity>;
            }
            else
            {
                Dictionary<string, object> PageInfo = new Dictionary<string, object>();
                // Without ParentID, RecordCount and PageCount are required in args, or
                // KeyNotFoundException is thrown. Removing them changes the caller's dictionary.
                PageInfo.Add("RecordCount", args["RecordCount"]);
                PageInfo.Add("PageCount", args["PageCount"]);
                args.Remove("RecordCount");
                args.Remove("PageCount");
                #region "根据查询条件情况分类查询"
                //具体实现是否分页
                sprocName = "GetD_ProjectCommentCollectionForPaging";

                ExProjectCommentEntity SumInfo = new ExProjectCommentEntity();
                Infos = base.GetAllBySP(sprocName, filterInfo, args, ref PageInfo) as List<ExProjectCommentEntity>;
                //因为有2个返回数据，所以，还需要得到总记录数，要额外补充个实体信息到末位
                SumInfo.Remark = PageInfo["RecordCount"].ToString();
                // The trailer is added last, so n comments come back as n+1 items, the final one
                // holding only the total.
                Infos.Add(SumInfo);

                #endregion "查询语句结束"

            }
            return Infos;
        }

        /// <summary>
        /// 根据作品获得评论
        /// 调用实现存储过程实现
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public CommonResult<ExProjectCommentEntity> GetD_ProjectCommentByWorkID(Dictionary<string, object> args)
        {
            var result = new CommonResult<ExProjectCommentEntity>();
            ExProjectCommentEntity filterInfo = new ExProjectCommentEntity();
            Dictionary<string, object> pageInfo = new Dictionary<string, object>();
            // The counts are seeded at 0 under lowercase keys and read back from the same keys
            // after the call. Convert.ToInt32 turns a null value into 0.
            pageInfo.Add("pagecount", 0);
            pageInfo.Add("recordcount", 0);
            result.Datas = GetAllBySP("GetD_ProjectCommentCollectionByWorkID", filterInfo, args, ref pageInfo) as List<ExProjectCommentEntity>;
            result.PageCount = System.Convert.ToInt32(pageInfo["pagecount"]);
            result.RecordCount = System.Convert.ToInt32(pageInfo["recordcount"]);
            return result;
        }
    }
}
