/*
 * Pages through A_AdsInfo rows by calling the stored procedure
 * GetA_AdsInfoCollectionSortForPaging, and returns the rows with one extra entity whose Remark
 * holds the total record count. ExA_AdsInfoService is the entry point. It runs ExA_AdsInfoDBO
 * inside a new CommonScope when the DataAccess has no scope, or in the current scope otherwise,
 * and it wraps any failure in a CommonException. Before the call, the DBO moves RecordCount and
 * PageCount out of the caller's args into a separate outArgs dictionary, so the caller's
 * dictionary is changed.
 */
using System;
using System.Collections.Generic;

using System.Data.OracleClient;
using BelriFen.FrameWork.Common;
using BelriFen.FrameWork.Logger;
using BelriFen.FrameWork.DAService;

using BelriFen.Obrenix.BusinessEntity.ExAdvertisingSystem;


namespace BelriFen.Obrenix.BusinessImplement.ExAdvertisingSystem
{
    /// <summary>
    /// A_AdsInfo的扩展数据库操作类
    /// </summary>
    public class ExA_AdsInfoDBO : DBO
    {
        public ExA_AdsInfoDBO()
        {
            
        }

        /// <summary>
        /// 此方法为用户自定义DAO层构造方法
        /// </summary>
        /// <param name="dac">数据库访问层对象</param>
        public ExA_AdsInfoDBO(DataAccess dac)
        {
            this.dac = dac;
        }

        /// <summary>
        /// 此方法为用户自定义ExA_AdsInfoDBO方法
        /// </summary>
        /// <param name="args">参数集合</param>
        /// <returns>ExA_AdsInfoEntity实体集合</returns>
        public List<ExA_AdsInfoEntity> GetA_AdsInfoCollectionAny(Dictionary<string, object> args)
        {
            ExA_AdsInfoEntity entity = new ExA_AdsInfoEntity();

            Dictionary<string, object> outArgs = new Dictionary<string, object>();

            string SPName = string.Empty;

            // Both keys must be present in args; if either is missing, a KeyNotFoundException is
            // thrown before any database call.
            outArgs.Add("RecordCount", args["RecordCount"]);
            outArgs.Add("PageCount", args["PageCount"]);

            // After these removals args holds only the remaining query inputs, and the caller's
            // dictionary keeps this change.
            args.Remove("RecordCount");
            args.Remove("PageCount");

            SPName = "GetA_AdsInfoCollectionSortForPaging";

            ExA_AdsInfoEntity countEntity = new ExA_AdsInfoEntity();
            List<ExA_AdsInfoEntity> list = (List<ExA_AdsInfoEntity>)this.GetAllBySP(SPName, entity, args, ref outArgs);
            // The count is read from outArgs after it is passed by ref to GetAllBySP; for example,
            // 10 rows with RecordCount 42 give an 11-item list whose last item has Remark "42".
            countEntity.Remark = outArgs["RecordCount"].ToString();
            list.Add(countEntity);

            return list;
        }
    }

    /// <summary>
    /// A_AdsInfo(A_AdsInfo)的业务类
    /// </summary>
    public class ExA_AdsInfoService : BusinessObject, BusinessInterface.ExAdvertisingSystem.IExA_AdsInfoInterface
    {
        private Random rd;

        public ExA_AdsInfoService()
        {
            rd = new Random();
        }

        /// <summary>
        /// 此方法为用户自定义业务类构造方法
        /// </summary>
        /// <param name="dac">数据库访问层对象</param>
        public ExA_AdsInfoService(DataAccess dac)
        {
            // A null dac is replaced by a new DataAccess, so the dac.Scope check below has an
            // object to read.
            if (dac == null)
                this.dac = new DataAccess();
            else
                this.dac = dac;
        }

        /// <summary>
        /// 此方法为ExA_AdsInfo用户自定义方法
        /// </summary>
        /// <param name="args">参数集合</param>
        /// <returns>ExA_AdsInfoEntity实体集合</returns>
        public List<ExA_AdsInfoEntity> GetA_AdsInfoCollectionAny(Dictionary<string, object> args)
        {
            try
            {

                List<ExA_AdsInfoEntity> list = new List<ExA_AdsInfoEntity>();

                // With no open scope the call gets its own CommonScope; with a scope already open
                // the DBO runs under it and nothing here calls Complete.
                if (dac.Scope == null)
                {
                    using (CommonScope commonScope = new CommonScope(dac))
                    {
                        list = new ExA_AdsInfoDBO(dac).GetA_AdsInfoCollectionAny(args);

                        // Reached only if the DBO call returns without throwing.
                        commonScope.Complete();
                    }
                }
                else
                {
                    list = new ExA_AdsInfoDBO(dac).GetA_AdsInfoCollectionAny(args);
                }

                return list;

            }
            catch (Exception ex)
            {
                throw new CommonException(ex, CommonDeclare.EnumExceptionLevel.EL_ERROR);
            }
        }
    }
}
