/*
 * Service wrapper that runs ExD_OrderEvaluationDBO.GetD_OrderEvaluationAny on the shared
 * DataAccess. It opens and completes its own CommonScope only when dac.Scope is null, and
 * otherwise reuses the active scope. The returned list is the DBO's result, whose last item is the
 * count entity, and any exception is rethrown as CommonException at EL_ERROR.
 */
using System;
using System.Collections.Generic;
using BelriFen.FrameWork.Common;
using BelriFen.FrameWork.Logger;
using BelriFen.FrameWork.DAService;

using BelriFen.Obrenix.BusinessEntity;
using BelriFen.Obrenix.BusinessInterface;

namespace BelriFen.Obrenix.BusinessImplement
{
    public class ExD_OrderEvaluationService : BusinessObject, IExD_OrderEvaluationInterface
    {
        /// <summary>
        /// Assigned only in the parameterless constructor; the DataAccess constructor leaves it
        /// null.
        /// </summary>
        private Random rd;

        public ExD_OrderEvaluationService()
        {
            rd = new Random();
        }

        /// <summary>
        /// 此方法为用户自定义业务类构造方法
        /// </summary>
        /// <param name="dac">数据库访问层对象</param>
        public ExD_OrderEvaluationService(DataAccess dac)
        {
            // Falling back to a new DataAccess when given null keeps dac non-null for the scope
            // check below.
            if (dac == null)
                this.dac = new DataAccess();
            else
                this.dac = dac;
        }

        /// <summary>
        /// 此方法为GetD_OrderEvaluationAny用户自定义方法
        /// 获取评价列表(动态获取)
        /// </summary>
        /// <param name="args">参数集合</param>
        /// <returns>实体集合</returns>
        public List<ExD_OrderEvaluationEntity> GetD_OrderEvaluationAny(Dictionary<string, object> args)
        {
            try
            {

                List<ExD_OrderEvaluationEntity> list = new List<ExD_OrderEvaluationEntity>();

                if (dac.Scope == null)
                {
                    using (CommonScope commonScope = new CommonScope(dac))
                    {
                        // The DBO removes RecordCount and PageCount from args, and Complete is
                        // reached only if this call returns normally.
                        list = new ExD_OrderEvaluationDBO(dac).GetD_OrderEvaluationAny(args);

                        commonScope.Complete();
                    }
                }
                else
                {
                    list = new ExD_OrderEvaluationDBO(dac).GetD_OrderEvaluationAny(args);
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
