/*
 * Runs the fund-ledger query of ExF_FundChangeInfoDBO. When the DataAccess has no Scope, it wraps
 * the call in a new CommonScope and completes it on success. When a Scope already exists, the call
 * runs inside it and completion is left to whoever opened it. Exceptions from either path are
 * rethrown as CommonException at Error level.
 */
using System;
using System.Collections.Generic;

using BelriFen.FrameWork.DAService;
using BelriFen.FrameWork.Common;
using BelriFen.FrameWork.Common.CommonDeclare;
using BelriFen.Obrenix.BusinessEntity;

namespace BelriFen.Obrenix.BusinessImplement
{
    /// <summary>
    /// 资金管理变动台账表数据服务类（由代码生成工具自动生成）
    /// </summary>
    public partial class ExF_FundChangeInfoService : BusinessObject, BelriFen.Obrenix.BusinessInterface.IExF_FundChangeInfoService
    {
        /// <summary>
        /// 随机数类型
        /// </summary>
        private Random rd;

        /// <summary>
        /// 无参数构造函数
        /// </summary>
        public ExF_FundChangeInfoService()
        {
            // Only this constructor assigns rd; the DataAccess constructor does not.
            rd = new Random();
        }

        /// <summary>
        /// 含数据库访问类参数的 构造函数
        /// </summary>
        /// <param name="dac">数据库DataAccess类型参数</param>
        public ExF_FundChangeInfoService(DataAccess dac)
        {
            // A null argument is replaced with a new DataAccess, so dac is set before the query
            // reads dac.Scope.
            if (dac == null)
            {
                base.dac = new DataAccess();
            }
            else
            {
                base.dac = dac;
            }
        }

        #region "公开方法"

        /// <summary>
        /// 获取资金管理变动台账表信息
        /// </summary>
        /// <param name="args">
        /// <param name="Uid"></param>
        /// <param name="Oid"></param>
        /// <param name="FMType"></param>
        /// <param name="FMSum"></param>
        /// <param name="FMInComeSum"></param>
        /// <param name="FMDate"></param>
        /// <param name="FMDay"></param>
        /// <param name="FMPurpose"></param>
        /// <param name="FMState"></param>
        /// <param name="FMUserName"></param>
        /// <param name="FMUserType"></param>
        /// <param name="FMInBankCard"></param>
        /// <param name="CreateTime"></param> 
        /// </param>
        /// <returns>
        /// 资金管理变动台账表集合
        /// </returns>
        ///<datetime>2013-06-19</datetime>
        public List<ExF_FundChangeInfoEntity> GetF_FundChangeInfoCollectionAny(Dictionary<string, object> args)
        {
            try
            {
                List<ExF_FundChangeInfoEntity> allRecord = new List<ExF_FundChangeInfoEntity>();

                // This call owns a new scope only when none exists. Otherwise it joins the
                // caller's.
                if (dac.Scope == null)
                {
                    using (CommonScope scope = new CommonScope(dac))
                    {
                        // Complete is reached only when the DBO returns normally.
                        allRecord = new ExF_FundChangeInfoDBO(dac).GetF_FundChangeInfoCollectionAny(args);
                        //提交事务
                        scope.Complete();
                    }
                }
                else
                {
                    allRecord = new ExF_FundChangeInfoDBO(dac).GetF_FundChangeInfoCollectionAny(args);
                }
                // Whether the last item is a trailer, and whether its count sits in Remark or
                // CountData, depends on which keys args carried.
                return allRecord;
            }
            catch (Exception ex)
            {
                throw new CommonException(ex, EnumExceptionLevel.Error);
            }
        }

        #endregion "公开方法结束"
    }
}
