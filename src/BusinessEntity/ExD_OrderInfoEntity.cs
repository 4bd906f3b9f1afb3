using System;

namespace BelriFen.Obrenix.BusinessEntity
{
    /// <summary>
    /// 订单信息实体
    /// </summary>
    public class ExD_OrderInfoEntity
    {
        /// <summary>
        /// 订单编号
        /// </summary>
        public int OrderID { get; set; }

        /// <summary>
        /// 订单号
        /// </summary>
        public string OrderNo { get; set; }

        /// <summary>
        /// 用户编号
        /// </summary>
        public int Uid { get; set; }

        /// <summary>
        /// 项目名称
        /// </summary>
        public string ProjectName { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public int State { get; set; }

        /// <summary>
        /// 费用
        /// </summary>
        public decimal Fee { get; set; }

        /// <summary>
        /// 户型
        /// </summary>
        public string Layout { get; set; }

        /// <summary>
        /// 付款时间
        /// </summary>
        public DateTime? PaymentTime { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// 备注（分页时末位实体存总记录数）
        /// </summary>
        public string Remark { get; set; }
    }
}
