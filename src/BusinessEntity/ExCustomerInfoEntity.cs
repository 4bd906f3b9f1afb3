using System;

namespace BelriFen.Obrenix.BusinessEntity
{
    /// <summary>
    /// 客户信息实体
    /// </summary>
    public class ExCustomerInfoEntity
    {
        /// <summary>
        /// 客户编号
        /// </summary>
        public int CustomerID { get; set; }

        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// 真实姓名
        /// </summary>
        public string RealName { get; set; }

        /// <summary>
        /// 用户类型
        /// </summary>
        public int UserType { get; set; }

        /// <summary>
        /// 余额
        /// </summary>
        public decimal Balance { get; set; }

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
