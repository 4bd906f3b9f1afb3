using System;
using System.Collections.Generic;

using BelriFen.FrameWork.DAService;
using BelriFen.FrameWork.Common;
using BelriFen.FrameWork.Common.CommonDeclare;
using BelriFen.Obrenix.BusinessEntity;

namespace BelriFen.Obrenix.BusinessImplement
{
    /// <summary>
    /// 作品数据服务类（由代码生成工具自动生成）
    /// </summary>
    public partial class ExD_WorksInfoService : BusinessObject, BelriFen.Obrenix.BusinessInterface.IExD_WorksInfoService
    {
        /// <summary>
        /// 随机数类型
        /// </summary>
        private Random rd;

        /// <summary>
        /// 无参数构造函数
        /// </summary>
        public ExD_WorksInfoService()
        {
            // rd is set only here; the other constructor leaves it null.
            rd = new Random();
        }

        /// <summary>
        /// 含数据库访问类参数的 构造函数
        /// </summary>
        /// <param name="dac">数据库DataAccess类型参数</param>
        public ExD_WorksInfoService(DataAccess dac)
        {
            // A null dac is swapped for a new DataAccess, so dac.Scope is always readable.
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
        /// 获取作品信息
        /// </summary>
        /// <param name="args">
        /// <param name="ProjectName"></param>
        /// <param name="RelationName"></param>
        /// <param name="IndustryType"></param>
        /// <param name="DesignID"></param>
        /// <param name="DesignStyle"></param>
        /// <param name="LayoutType"></param>
        /// <param name="CommentCount"></param>
        /// <param name="PraiseCount"></param>
        /// <param name="CollectCount"></param>
        /// <param name="SuitablePeopleName"></param>
        /// <param name="AreaName"></param>
        /// <param name="HouseState"></param>
        /// <param name="HouseStructure"></param>
        /// <param name="FeeStandard"></param>
        /// <param name="TotalCost"></param>
        /// <param name="SpaceArea"></param>
        /// <param name="CreateTime"></param> 
        /// </param>
        /// <returns>
        /// 作品集合
        /// </returns>
        ///<datetime>2013-06-19</datetime>
        public List<ExWorksInfoEntity> GetD_WorksInfoCollectionAny(Dictionary<string, object> args)
        {
            try
            {
                List<ExWorksInfoEntity> allRecord = new List<ExWorksInfoEntity>();

                // A transaction scope is created and completed only when the caller has none;
                // otherwise the outer scope decides commit or rollback.
                if (dac.Scope == null)
                {
                    using (CommonScope scope = new CommonScope(dac))
                    {
                        // args must contain uid and opuserid, or the DBO throws. The list's last
                        // item is the count carrier, not a work.
                        allRecord = new ExD_WorksInfoDBO(dac).GetD_WorksInfoCollectionAny(args);
                        //提交事务
                        scope.Complete();
                    }
                }
                else
                {
                    allRecord = new ExD_WorksInfoDBO(dac).GetD_WorksInfoCollectionAny(args);
                }
                return allRecord;
            }
            catch (Exception ex)
            {
                // Failures, including missing keys and bad numeric values, are rethrown as
                // CommonException.
                throw new CommonException(ex, EnumExceptionLevel.Error);
            }
        }

        #endregion "公开方法结束"
    }
}
