/*
 * Queries refund applications with one stored procedure call, choosing the procedure by the
 * Details key. One extra entity is appended to the result on both paths. With Details, the details
 * procedure runs with an empty output dictionary and the extra entity stays blank. Without it, the
 * count keys move from args into the output dictionary and the extra entity's Remark carries the
 * total.
 */
using System.Collections.Generic;

using BelriFen.FrameWork.DAService;
using BelriFen.FrameWork.Common;
using BelriFen.Obrenix.BusinessEntity;

namespace BelriFen.Obrenix.BusinessImplement
{
    /// <summary>
    /// 退款申请主表数据库操作类（由代码生成工具自动生成）
    /// </summary>
    public partial class ExD_RefundApplyDBO : DBO
    {
        /// <summary>
        /// 无参数构造函数
        /// </summary>
        public ExD_RefundApplyDBO()
        {
        }

        /// <summary>
        /// 含数据库访问类参数的 构造函数
        /// </summary>
        /// <param name="dac">数据库DataAccess类型参数</param>
        public ExD_RefundApplyDBO(DataAccess dac)
        {
            this.dac = dac;
        }

        #region "退款申请主表查询操作区域"

        /// <summary>
        /// 获取退款申请信息
        /// 调用实现存储过程实现复杂查询
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public List<ExD_RefundApplyEntity> GetD_RefundApplyCollectionAny(Dictionary<string, object> args)
        {
            //定义实体
            ExD_RefundApplyEntity EntityInfo = new ExD_RefundApplyEntity();
            Dictionary<string, object> pars = new Dictionary<string, object>();
            //存储过程名称
            string sprocName = string.Empty;
            // Details needs no count keys. The paging branch throws KeyNotFoundException if
            // RecordCount or PageCount is missing.
            if (args.ContainsKey("Details"))
            {
                sprocName = "GetD_RefundApplyCollectionDetails";
            }
            else
            {
                pars.Add("RecordCount", args["RecordCount"]);
                pars.Add("PageCount", args["PageCount"]);
                args.Remove("RecordCount");
                args.Remove("PageCount");
                sprocName = "GetD_RefundApplyCollectionForPaging";
            }
            List<ExD_RefundApplyEntity> List = base.GetAllBySP(sprocName, EntityInfo, args, ref pars) as List<ExD_RefundApplyEntity>;
            ExD_RefundApplyEntity SumInfo = new ExD_RefundApplyEntity();
            // This method removes only the count keys, never Details, so this test repeats the
            // earlier branch choice.
            if (!args.ContainsKey("Details"))
            {
            SumInfo.Remark = pars["RecordCount"].ToString();
            }
            // The entity is appended on both paths, so callers must drop the last item even for a
            // details query, where its Remark stays unset.
            List.Add(SumInfo);
            return List;
        }

        #endregion "退款申请主表查询操作区域结束"
    }
}
