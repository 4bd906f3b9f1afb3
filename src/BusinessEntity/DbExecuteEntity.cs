using System.Collections.Generic;

namespace BelriFen.Obrenix.BusinessEntity
{
    /// <summary>
    /// 数据库更新语句实体
    /// </summary>
    public class DbExecuteEntity
    {
        /// <summary>
        /// 按顺序执行的SQL语句
        /// </summary>
        public List<string> Statements { get; set; } = new List<string>();

        /// <summary>
        /// 语句使用的@参数值
        /// </summary>
        public Dictionary<string, object> Parameters { get; set; } = new Dictionary<string, object>();
    }
}
