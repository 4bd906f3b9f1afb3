using System.Collections.Generic;

namespace BelriFen.Obrenix.BusinessEntity
{
    /// <summary>
    /// 查询语句实体
    /// </summary>
    public class SearchEntity
    {
        /// <summary>
        /// 查询语句
        /// </summary>
        public string Query { get; set; }

        /// <summary>
        /// 查询使用的@参数值
        /// </summary>
        public Dictionary<string, object> Parameters { get; set; } = new Dictionary<string, object>();
    }
}
