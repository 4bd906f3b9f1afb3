using System;

namespace BelriFen.Obrenix.BusinessEntity
{
    /// <summary>
    /// 汇款信息实体
    /// </summary>
    public class ExF_PayOutListEntity
    {
        /// <summary>
        /// 汇款编号
        /// </summary>
        public int PayOutID { get; set; }

        /// <summary>
        /// 用户编号
        /// </summary>
        public int Uid { get; set; }

        /// <summary>
        /// 汇款金额
        /// </summary>
        public decimal PayOutSum { get; set; }

        /// <summary>
        /// 银行卡号
        /// </summary>
        public string BankCard { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public int State { get; set; }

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
