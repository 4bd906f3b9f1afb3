/*
 * Reads E_CustomerInfo rows through stored procedures for the customer service class.
 * GetE_CustomerInfoCollectionAny moves RecordCount and PageCount from args into outArgs. It picks
 * one of two paging procedures depending on whether args holds a MemberList key, then appends an
 * extra entity carrying the record count in Remark. GetE_CustomerInfo_NoAttention passes args
 * unchanged to its procedure and returns the rows as they come.
 */
using System.Collections.Generic;

using System.Data.OracleClient;
using BelriFen.FrameWork.Common;
using BelriFen.FrameWork.Logger;
using BelriFen.FrameWork.DAService;

using BelriFen.Obrenix.BusinessEntity;


namespace BelriFen.Obrenix.BusinessImplement.ExCustomerSystem
{
    /// <summary>
    /// E_CustomerInfo的扩展数据库操作类
    /// </summary>
    public class ExE_CustomerInfoDBO : DBO
    {
        public ExE_CustomerInfoDBO()
        {
            
        }

        /// <summary>
        /// 此方法为用户自定义DAO层构造方法
        /// </summary>
        /// <param name="dac">数据库访问层对象</param>
        public ExE_CustomerInfoDBO(DataAccess dac)
        {
            this.dac = dac;
        }

        /// <summary>
        /// 此方法为用户自定义GetE_CustomerInfoCollectionAny方法
        /// </summary>
        /// <param name="args">参数集合</param>
        /// <returns>ExCustomerInfoEntity实体集合</returns>
        public List<ExCustomerInfoEntity> GetE_CustomerInfoCollectionAny(Dictionary<string, object> args)
        {
            ExCustomerInfoEntity entity = new ExCustomerInfoEntity();

            Dictionary<string, object> outArgs = new Dictionary<string, object>();

            string SPName = string.Empty;

            // Both keys must exist in args, or a KeyNotFoundException is thrown before any
            // procedure runs.
            outArgs.Add("RecordCount", args["RecordCount"]);
            outArgs.Add("PageCount", args["PageCount"]);

            args.Remove("RecordCount");
            args.Remove("PageCount");

            // Only the presence of MemberList matters; its value is removed and never sent, so
            // even a null MemberList selects GetE_CustomerInfoCollectionForPaging.
            if (args.ContainsKey("MemberList"))
            {
                args.Remove("MemberList");
                SPName = "GetE_CustomerInfoCollectionForPaging";

            }
            else
            {
                SPName = "GetE_CustomerInfoAcountMageForPaging";
            }


            ExCustomerInfoEntity countEntity = new ExCustomerInfoEntity();
            List<ExCustomerInfoEntity> list = (List<ExCustomerInfoEntity>)this.GetAllBySP(SPName, entity, args, ref outArgs);
            // The list grows by one, so callers must treat the last item as the count row and not
            // as a customer.
            countEntity.Remark = outArgs["RecordCount"].ToString();
            list.Add(countEntity);

            return list;
        }

        /// <summary>
        /// 此方法为用户自定义GetE_CustomerInfo_NoAttention方法
        /// </summary>
        /// <param name="args">参数集合</param>
        /// <returns>ExCustomerInfoEntity实体集合</returns>
        public List<ExCustomerInfoEntity> GetE_CustomerInfo_NoAttention(Dictionary<string, object> args)
        {
            // No count row is appended and no output dictionary is passed, so the result holds
            // only the procedure's rows.
            return (List<ExCustomerInfoEntity>)this.GetAllBySP("GetE_CustomerInfo_NoAttention", new ExCustomerInfoEntity(), args);
        }
    }

}
