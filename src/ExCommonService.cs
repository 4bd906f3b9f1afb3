/*
 * Exposes three database execution entry points: Execute, ExecuteSelect<T> and
 * ExecuteMultipleSelect<T>. Each passes its argument unchanged to a new ExCommonDBO built on the
 * shared DataAccess. All three follow one pattern: if dac.Scope is null, the call runs inside a
 * fresh CommonScope that is completed only after the DBO returns; otherwise it runs in the scope
 * already open. Any exception raised inside the try, including one from disposing the scope, is
 * rethrown as a CommonException at level EL_ERROR, so callers see one exception type.
 */
using System;
using System.Data.OracleClient;
using BelriFen.FrameWork.Common;
using BelriFen.FrameWork.Logger;
using BelriFen.FrameWork.DAService;

namespace BelriFen.Obrenix.BusinessImplement
{
    /// <summary>
    /// 数据库执行插件实现类
    /// </summary>
    public class ExCommonService : BusinessObject, BusinessInterface.IDbExecuter
    {
        /// <summary>
        /// Set only by the parameterless constructor; the DataAccess constructor leaves it null.
        /// </summary>
        private Random rd;

        public ExCommonService()
        {
            rd = new Random();
        }

        /// <summary>
        /// 此方法为用户自定义业务类构造方法
        /// </summary>
        /// <param name="dac">数据库访问层对象</param>
        public ExCommonService(DataAccess dac)
        {
            // A null dac is replaced with a new DataAccess so the dac.Scope checks in every method
            // have an object to read.
            if (dac == null)
                this.dac = new DataAccess();
            else
                this.dac = dac;
        }

        /// <summary>
        /// 此方法为【数据库执行插件】界面接口方法
        /// </summary>
        /// <param name="entity">数据库更新语句实体集合</param>
        /// <returns>执行结果实体</returns>
        public BusinessEntity.CommonResult Execute(BusinessEntity.DbExecuteEntity entity)
        {
            try
            {
                // Holds whatever ExCommonDBO.Execute produces; no further checking or shaping is
                // done here.
                BusinessEntity.CommonResult result = null;

                if (dac.Scope == null)
                {
                    using (CommonScope commonScope = new CommonScope(dac))
                    {
                        result = new ExCommonDBO(dac).Execute(entity);

                        // Skipped if Execute throws, since control then leaves the using block
                        // before this line.
                        commonScope.Complete();
                    }
                }
                else
                {
                    result = new ExCommonDBO(dac).Execute(entity);
                }

                return result;

            }
            catch (Exception ex)
            {
                throw new CommonException(ex, CommonDeclare.EnumExceptionLevel.EL_ERROR);
            }
        }

        /// <summary>
        /// 此方法为执行单个查询数据库操作方法
        /// </summary>
        /// <param name="search">执行查询的语句</param>
        /// <returns>执行结果</returns>
        public BusinessEntity.CommonResult<T> ExecuteSelect<T>(BusinessEntity.SearchEntity search)
        {
            try
            {
                BusinessEntity.CommonResult<T> result = null;

                if (dac.Scope == null)
                {
                    using (CommonScope commonScope = new CommonScope(dac))
                    {
                        // If this throws, Complete below is not reached and the exception is
                        // wrapped by the catch.
                        result = new ExCommonDBO(dac).ExecuteSelect<T>(search);

                        commonScope.Complete();
                    }
                }
                else
                {
                    result = new ExCommonDBO(dac).ExecuteSelect<T>(search);
                }

                return result;

            }
            catch (Exception ex)
            {
                throw new CommonException(ex, CommonDeclare.EnumExceptionLevel.EL_ERROR);
            }
        }

        /// <summary>
        /// 此方法为执行多个查询数据库操作方法
        /// </summary>
        /// <param name="entity">执行查询的语句</param>
        /// <returns>执行结果</returns>
        public T ExecuteMultipleSelect<T>(BusinessEntity.DbExecuteEntity entity)
        {
            try
            {
                T result = default(T);

                if (dac.Scope == null)
                {
                    using (CommonScope commonScope = new CommonScope(dac))
                    {
                        // T is chosen by the caller and passed straight to ExCommonDBO; this
                        // method does no conversion of its own.
                        result = new ExCommonDBO(dac).ExecuteMultipleSelect<T>(entity);

                        commonScope.Complete();
                    }
                }
                else
                {
                    result = new ExCommonDBO(dac).ExecuteMultipleSelect<T>(entity);
                }

                return result;

            }
            catch (Exception ex)
            {
                throw new CommonException(ex, CommonDeclare.EnumExceptionLevel.EL_ERROR);
            }
        }

    }
}
