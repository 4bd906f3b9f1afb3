/*
 * Fetches order evaluation rows a page at a time through the stored procedure
 * GetD_OrderEvaluationForPaging. The caller's RecordCount and PageCount entries are moved from
 * args into outArgs, and args is passed as the input parameters. After the call, one extra entity
 * is appended whose count field holds the RecordCount read back from outArgs.
 */
using System.Collections.Generic;

using System.Data.OracleClient;
using BelriFen.FrameWork.Common;
using BelriFen.FrameWork.Logger;
using BelriFen.FrameWork.DAService;
using BelriFen.Obrenix.BusinessEntity;

namespace BelriFen.Obrenix.BusinessImplement
{
    public class ExD_OrderEvaluationDBO : DBO
    {
        public ExD_OrderEvaluationDBO()
        {
            
        }

        /// <summary>
        /// 此方法为用户自定义DAO层构造方法
        /// </summary>
        /// <param name="dac">数据库访问层对象</param>
        public ExD_OrderEvaluationDBO(DataAccess dac)
        {
            this.dac = dac;
        }

        /// <summary>
        /// 此方法为获取评价列表
        /// </summary>
        /// <param name="args">参数集合</param>
        /// <returns>实体集合</returns>
        public virtual List<ExD_OrderEvaluationEntity> GetD_OrderEvaluationAny(Dictionary<string, object> args)
        {
            ExD_OrderEvaluationEntity entity = new ExD_OrderEvaluationEntity();

            Dictionary<string, object> outArgs = new Dictionary<string, object>();

            string SPName = string.Empty;

            SPName = "GetD_OrderEvaluationForPaging";

            // Both keys must exist in args, or a KeyNotFoundException is thrown before the
            // procedure runs.
            outArgs.Add("RecordCount", args["RecordCount"]);
            outArgs.Add("PageCount", args["PageCount"]);

            args.Remove("RecordCount");
            args.Remove("PageCount");            

            List<ExD_OrderEvaluationEntity> result = (List<ExD_OrderEvaluationEntity>)this.GetAllBySP(SPName, entity, args, ref outArgs);
            ExD_OrderEvaluationEntity countEntity = new ExD_OrderEvaluationEntity();
            // The total goes into count rather than Remark, so consumers of this list read the
            // last item's count field; for example, RecordCount 42 gives count "42".
            countEntity.count = outArgs["RecordCount"].ToString();
            result.Add(countEntity);

            return result;

        }



    }
}
