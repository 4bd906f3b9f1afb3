using BelriFen.Obrenix.BusinessEntity;

namespace BelriFen.Obrenix.BusinessInterface
{
    /// <summary>
    /// 数据库执行插件接口
    /// </summary>
    public interface IDbExecuter
    {
        /// <summary>
        /// 执行数据库更新语句
        /// </summary>
        CommonResult Execute(DbExecuteEntity entity);

        /// <summary>
        /// 执行单个查询
        /// </summary>
        CommonResult<T> ExecuteSelect<T>(SearchEntity search);

        /// <summary>
        /// 执行多个查询
        /// </summary>
        T ExecuteMultipleSelect<T>(DbExecuteEntity entity);
    }
}
