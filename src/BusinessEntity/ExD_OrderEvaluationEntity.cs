using System;

namespace BelriFen.Obrenix.BusinessEntity
{
    /// <summary>
    /// 订单评价实体
    /// </summary>
    public class ExD_OrderEvaluationEntity
    {
        /// <summary>
        /// 评价编号
        /// </summary>
        public int EvaluationID { get; set; }

        /// <summary>
        /// 订单编号
        /// </summary>
        public int OrderID { get; set; }

        /// <summary>
        /// 用户编号
        /// </summary>
        public int Uid { get; set; }

        /// <summary>
        /// 评分
        /// </summary>
        public int Score { get; set; }

        /// <summary>
        /// 评价内容
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// 总记录数（分页时末位实体）
        /// </summary>
        public string count { get; set; }
    }
}
