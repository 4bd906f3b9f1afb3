using System.Collections.Generic;

namespace BelriFen.Obrenix.BusinessEntity
{
    /// <summary>
    /// 执行结果实体
    /// </summary>
    public class CommonResult
    {
        /// <summary>
        /// 记录数（执行语句时为受影响的行数）
        /// </summary>
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// 带数据的执行结果实体
    /// </summary>
    /// <typeparam name="T">数据实体类型</typeparam>
    public class CommonResult<T> : CommonResult
    {
        /// <summary>
        /// 数据集合
        /// </summary>
        public List<T> Datas { get; set; }

        /// <summary>
        /// 总页数
        /// </summary>
        public int PageCount { get; set; }
    }
}
