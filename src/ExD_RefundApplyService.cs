/*
 * Runs the refund-application query of ExD_RefundApplyDBO inside a new CommonScope when the
 * DataAccess has none, completing that scope after the query returns. Otherwise the query runs
 * inside the caller's existing scope. Failures come back wrapped as CommonException at Error
 * level.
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
    /// 退款申请主表数据服务类（由代码生成工具自动生成）
    /// </summary>
    public partial class ExD_RefundApplyService : BusinessObject, BelriFen.Obrenix.BusinessInterface.IExD_RefundApplyInterface
    {
        /// <summary>
        /// 随机数类型
        /// </summary>
        private Random rd;

        /// <summary>
        /// 无参数构造函数
        /// </summary>
        public ExD_RefundApplyService()
        {
            // Only this constructor assigns rd; the DataAccess constructor leaves it unset.
            rd = new Random();
        }

        /// <summary>
        /// 含数据库访问类参数的 构造函数
        /// </summary>
        /// <param name="dac">数据库DataAccess类型参数</param>
        public ExD_RefundApplyService(DataAccess dac)
        {
            // A null argument is replaced with a new DataAccess, so dac.Scope can be read safely
            // afterwards.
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
        /// 获取退款申请信息
        /// </summary>
        /// <param name="args"></param>
        /// <returns>
        /// 退款申请集合
        /// </returns>
        ///<datetime>2013-06-19</datetime>
        public List<ExD_RefundApplyEntity> GetD_RefundApplyCollectionAny(Dictionary<string, object> args)
        {
            try
            {
                List<ExD_RefundApplyEntity> allRecord = new List<ExD_RefundApplyEntity>();

                // No Scope yet means this call opens and owns one. Otherwise the query shares the
                // caller's scope.
                if (dac.Scope == null)
                {
                    using (CommonScope scope = new CommonScope(dac))
                    {
                        // Complete is reached only if the query returns without throwing.
                        allRecord = new ExD_RefundApplyDBO(dac).GetD_RefundApplyCollectionAny(args);
                        //提交事务
                        scope.Complete();
                    }
                }
                else
                {
                    allRecord = new ExD_RefundApplyDBO(dac).GetD_RefundApplyCollectionAny(args);
                }
                // On both DBO paths the list ends with the appended entity, so the real rows are
                // all but the last.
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
