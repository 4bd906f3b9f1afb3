/*
 * Exposes the order queries by running each ExD_OrderInfoDBO call under a CommonScope rule. When
 * the DataAccess has no Scope yet, the method opens one, makes the call and completes it. When a
 * Scope already exists, the call runs inside it and completing it is left to the code that opened
 * it. Every exception raised in either path is rethrown as a CommonException at Error level, so a
 * missing count key surfaces to callers in that form.
 */
using BelriFen.FrameWork.Common;
using BelriFen.FrameWork.Common.CommonDeclare;
using BelriFen.FrameWork.DAService;
using BelriFen.Obrenix.BusinessEntity;
using BelriFen.Obrenix.BusinessInterface;
using System;
using System.Collections.Generic;

namespace BelriFen.Obrenix.BusinessImplement
{
    /// <summary>
    /// 订单信息服务类
    /// </summary>
    public partial class ExD_OrderInfoService : BusinessObject, IExD_OrderInfoInterface
    {
        /// <summary>
        /// 随机数类型
        /// </summary>
        private Random rd;

        /// <summary>
        /// 无参数构造函数
        /// </summary>
        public ExD_OrderInfoService()
        {
            // Only this constructor assigns rd; the DataAccess constructor leaves it unset.
            rd = new Random();
        }

        /// <summary>
        /// 含数据库访问类参数的 构造函数
        /// </summary>
        /// <param name="dac">数据库DataAccess类型参数</param>
        public ExD_OrderInfoService(DataAccess dac)
        {
            // A null argument is replaced with a new DataAccess, so on this path dac is never null
            // when a method later reads dac.Scope.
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
        /// 获取订单信息，后台使用
        /// </summary>
        /// <param name="args">
        /// <param name="Orderno"></param>
        /// <param name="Uid"></param>
        /// <param name="projectname"></param>
        /// <param name="creattimestart"></param>
        /// <param name="creattimeend"></param>
        /// <param name="paymenttimestart"></param>
        /// <param name="paymenttimeend"></param>
        /// <param name="state"></param> 
        /// <param name="fee"></param>
        /// <param name="feestart"></param>
        /// <param name="feeend"></param>
        /// <param name="layout"></param> 
        /// </param>
        /// <returns>
        /// </returns>
        ///<datetime>2013-06-19</datetime>
        public List<ExD_OrderInfoEntity> GetD_OrderInfoAny(Dictionary<string, object> args)
        {
            try
            {
                List<ExD_OrderInfoEntity> allRecord = new List<ExD_OrderInfoEntity>();

                // A missing Scope means this is the outermost call, so it owns the new scope.
                // Otherwise the DBO call runs inside the existing one.
                if (dac.Scope == null)
                {
                    using (CommonScope scope = new CommonScope(dac))
                    {
                        // Complete below is reached only when this call returns without throwing.
                        allRecord = new ExD_OrderInfoDBO(dac).GetD_OrderInfoAny(args);
                        //提交事务
                        scope.Complete();
                    }
                }
                else
                {
                    allRecord = new ExD_OrderInfoDBO(dac).GetD_OrderInfoAny(args);
                }
                // On paged queries the list still ends with the DBO's trailing count entity, so
                // callers must drop the last item before binding rows.
                return allRecord;
            }
            catch (Exception ex)
            {
                throw new CommonException(ex, EnumExceptionLevel.Error);
            }
        }

        /// <summary>
        /// 根据查询条件动态获取订单信息
        /// </summary>
        /// <param name="item"></param>
        public void GetExD_OrderInfoByEntity(ExD_OrderInfoEntity item)
        {
            try
            {
                // Uses the same scope rule as the list query. The caller's item is handed straight
                // to the DBO, and nothing is returned.
                if (dac.Scope == null)
                {
                    using (CommonScope scope = new CommonScope(dac))
                    {
                        new ExD_OrderInfoDBO(dac).GetExD_OrderInfoByEntity(item);
                        //提交事务
                        scope.Complete();
                    }
                }
                else
                {
                    new ExD_OrderInfoDBO(dac).GetExD_OrderInfoByEntity(item);
                }
            }
            catch (Exception ex)
            {
                throw new CommonException(ex, EnumExceptionLevel.Error);
            }
        }
        #endregion "公开方法结束"


    }
}
