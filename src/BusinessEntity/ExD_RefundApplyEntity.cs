using System;

namespace BelriFen.Obrenix.BusinessEntity
{
    /// <summary>
    /// 退款申请实体
    /// </summary>
    public class ExD_RefundApplyEntity
    {
        /// <summary>
        /// 退款申请编号
        /// </summary>
        public int RefundID { get; set; }

        /// <summary>
        /// 订单编号
        /// </summary>
        public int OrderID { get; set; }

        /// <summary>
        /// 用户编号
        /// </summary>
        public int Uid { get; set; }

        /// <summary>
        /// 退款金额
        /// </summary>
        public decimal RefundFee { get; set; }

        /// <summary>
        /// 退款原因
        /// </summary>
        public string Reason { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public int State { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// 订单号
        /// </summary>
        public string OrderNo { get; set; }

        /// <summary>
        /// 项目名称
        /// </summary>
        public string ProjectName { get; set; }

        /// <summary>
        /// 备注（分页时末位实体存总记录数）
        /// </summary>
        public string Remark { get; set; }
    }
}
