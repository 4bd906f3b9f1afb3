/*
 * Wraps both comment queries of ExD_ProjectCommentDBO in a scope rule. When the DataAccess has no
 * Scope, a CommonScope is opened around the DBO call and completed once the call returns. When a
 * Scope exists, the call joins it and leaves completion to its opener. Any exception is rethrown
 * as a CommonException at Error level. The paged list result keeps its trailing count item, while
 * the by-work result carries its counts in CommonResult fields.
 */
using BelriFen.FrameWork.Common;
using BelriFen.FrameWork.Common.CommonDeclare;
using BelriFen.FrameWork.DAService;
using BelriFen.Obrenix.BusinessEntity;
using System;
using System.Collections.Generic;

namespace BelriFen.Obrenix.BusinessImplement
{
    /// <summary>
    /// 项目详情评论服务类
    /// </summary>
    public partial class ExD_ProjectCommentService : BusinessObject, BelriFen.Obrenix.BusinessInterface.IExD_ProjectCommentService
    {
        /// <summary>
        /// 随机数类型
        /// </summary>
        private Random rd;
        /// <summary>
        /// 无参数构造函数
        /// </summary>
        public ExD_ProjectCommentService()
        {
            // Only this constructor assigns rd; the DataAccess constructor does not.
            rd = new Random();
        }

        /// <summary>
        /// 含数据库访问类参数的 构造函数
        /// </summary>
        /// <param name="dac">数据库DataAccess类型参数</param>
        public ExD_ProjectCommentService(DataAccess dac)
        {
            // A null argument gets a fresh DataAccess, so dac is set before any method reads
            // dac.Scope.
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
        /// 获取项目评论
        /// </summary>
        /// <param name="args">
        /// <param name="WorkId"></param>
        /// <param name="UserId"></param>
        /// <param name="CreateTime"></param>
        /// <param name="Numbers"></param> 
        /// </param>
        /// <returns>
        /// 项目评论集合
        /// </returns>
        ///<datetime>2013-06-19</datetime>
        public List<ExProjectCommentEntity> GetD_ProjectCommentCollectionAny(Dictionary<string, object> args)
        {
            try
            {
                List<ExProjectCommentEntity> allRecord = new List<ExProjectCommentEntity>();

                // No existing Scope means this call owns a new one. Otherwise the query runs under
                // the caller's scope.
                if (dac.Scope == null)
                {
                    using (CommonScope scope = new CommonScope(dac))
                    {
                        // Complete is reached only when the DBO returns without an exception.
                        allRecord = new ExD_ProjectCommentDBO(dac).GetD_ProjectCommentCollectionAny(args);
                        //提交事务
                        scope.Complete();
                    }
                }
                else
                {
                    allRecord = new ExD_ProjectCommentDBO(dac).GetD_ProjectCommentCollectionAny(args);
                }
                // Without ParentID, the last item is the count trailer rather than a comment.
                return allRecord;
            }
            catch (Exception ex)
            {
                throw new CommonException(ex, EnumExceptionLevel.Error);
            }
        }

        /// <summary>
        /// 根据作品获取评论
        /// </summary>
        /// <param name="args"></param>
        /// <returns>
        /// 项目评论集合
        /// </returns>
        ///<datetime>2014-01-20</datetime>
        public CommonResult<ExProjectCommentEntity> GetD_ProjectCommentByWorkID(Dictionary<string, object> args)
        {
            try
            {
                // Starts as null, but both branches assign the DBO's result before the return, so
                // a normal exit does not return null.
                CommonResult<ExProjectCommentEntity> allRecord = null;

                if (dac.Scope == null)
                {
                    using (CommonScope scope = new CommonScope(dac))
                    {
                        // The DBO builds the CommonResult, with PageCount and RecordCount already
                        // filled from the procedure's outputs.
                        allRecord = new ExD_ProjectCommentDBO(dac).GetD_ProjectCommentByWorkID(args);
                        //提交事务
                        scope.Complete();
                    }
                }
                else
                {
                    allRecord = new ExD_ProjectCommentDBO(dac).GetD_ProjectCommentByWorkID(args);
                }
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
