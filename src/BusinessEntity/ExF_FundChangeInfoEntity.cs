using System;

namespace BelriFen.Obrenix.BusinessEntity
{
    /// <summary>
    /// 资金变动信息实体
    /// </summary>
    public class ExF_FundChangeInfoEntity
    {
        /// <summary>
        /// 资金变动编号
        /// </summary>
        public int FundChangeID { get; set; }

        /// <summary>
        /// 用户编号
        /// </summary>
        public int Uid { get; set; }

        /// <summary>
        /// 订单编号
        /// </summary>
        public int Oid { get; set; }

        /// <summary>
        /// 变动类型
        /// </summary>
        public int FMType { get; set; }

        /// <summary>
        /// 变动金额
        /// </summary>
        public decimal FMSum { get; set; }

        /// <summary>
        /// 收入金额
        /// </summary>
        public decimal FMInComeSum { get; set; }

        /// <summary>
        /// 用途
        /// </summary>
        public string FMPurpose { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public int FMState { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// 备注（流水账分页时末位实体存总记录数）
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 总记录数（分页时末位实体）
        /// </summary>
        public string CountData { get; set; }
    }
}
