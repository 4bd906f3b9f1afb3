/*
 * Business entry point for extended customer queries. Each public method checks whether the shared
 * DataAccess already has a scope. If it does not, the method opens a CommonScope around the
 * ExE_CustomerInfoDBO call and completes it; if it does, the DBO is called directly in the
 * existing scope. Results come back exactly as the DBO builds them: GetE_CustomerInfoCollectionAny
 * returns rows plus a trailing count entity, and GetE_CustomerInfo_NoAttention returns rows only.
 * Failures are wrapped in CommonException at EL_ERROR.
 */
using System;
using System.Collections.Generic;

using BelriFen.FrameWork.Common;
using BelriFen.FrameWork.Logger;
using BelriFen.FrameWork.DAService;

using BelriFen.Obrenix.BusinessEntity;

namespace BelriFen.Obrenix.BusinessImplement.ExCustomerSystem
{
    /// <summary>
    /// E_CustomerInfo(E_CustomerInfo)的业务类
    /// </summary>
    public class ExE_CustomerInfoService : BusinessObject, BusinessInterface.ExCustomerSystem.IExE_CustomerInfoInterface
    {
        /// <summary>
        /// Assigned only in the parameterless constructor; the DataAccess constructor leaves it
        /// null.
        /// </summary>
        private Random rd;

        public ExE_CustomerInfoService()
        {
            rd = new Random();
        }

        /// <summary>
        /// 此方法为用户自定义业务类构造方法
        /// </summary>
        /// <param name="dac">数据库访问层对象</param>
        public ExE_CustomerInfoService(DataAccess dac)
        {
            // A null argument falls back to a new DataAccess instead of leaving dac null for the
            // scope checks.
            if (dac == null)
                this.dac = new DataAccess();
            else
                this.dac = dac;
        }

        /// <summary>
        /// 此方法为ExE_CustomerInfo用户自定义方法
        /// </summary>
        /// <param name="args">参数集合</param>
        /// <returns>ExCustomerInfoEntity实体集合</returns>
        public List<ExCustomerInfoEntity> GetE_CustomerInfoCollectionAny(Dictionary<string, object> args)
        {
            try
            {

                // This empty list is replaced by the DBO result, or abandoned when an exception is
                // thrown.
                List<ExCustomerInfoEntity> list = new List<ExCustomerInfoEntity>();

                if (dac.Scope == null)
                {
                    // A fresh scope is opened only when none is active, and Complete below runs
                    // only if the DBO call does not throw.
                    using (CommonScope commonScope = new CommonScope(dac))
                    {
                        // The DBO removes RecordCount, PageCount and any MemberList key from args,
                        // so the caller's dictionary is changed after this call.
                        list = new ExE_CustomerInfoDBO(dac).GetE_CustomerInfoCollectionAny(args);

                        commonScope.Complete();
                    }
                }
                else
                {
                    list = new ExE_CustomerInfoDBO(dac).GetE_CustomerInfoCollectionAny(args);
                }

                return list;

            }
            catch (Exception ex)
            {
                throw new CommonException(ex, CommonDeclare.EnumExceptionLevel.EL_ERROR);
            }
        }



        /// <summary>
        /// 此方法为ExE_CustomerInfo用户自定义方法【GetE_CustomerInfo_NoAttention】
        /// </summary>
        /// <param name="args">参数集合</param>
        /// <returns>ExCustomerInfoEntity实体集合</returns>
        public List<ExCustomerInfoEntity> GetE_CustomerInfo_NoAttention(Dictionary<string, object> args)
        {
            try
            {

                List<ExCustomerInfoEntity> list = new List<ExCustomerInfoEntity>();

                if (dac.Scope == null)
                {
                    using (CommonScope commonScope = new CommonScope(dac))
                    {
                        // Same scope rule as the method above; here args reaches the DBO and its
                        // procedure unchanged.
                        list = new ExE_CustomerInfoDBO(dac).GetE_CustomerInfo_NoAttention(args);

                        commonScope.Complete();
                    }
                }
                else
                {
                    list = new ExE_CustomerInfoDBO(dac).GetE_CustomerInfo_NoAttention(args);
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
