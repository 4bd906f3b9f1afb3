using System.Collections.Generic;
using BelriFen.Obrenix.BusinessEntity;

namespace BelriFen.Obrenix.BusinessInterface
{
    /// <summary>
    /// 退款申请服务接口
    /// </summary>
    public interface IExD_RefundApplyInterface
    {
        /// <summary>
        /// 获取退款申请信息
        /// </summary>
        List<ExD_RefundApplyEntity> GetD_RefundApplyCollectionAny(Dictionary<string, object> args);
    }
}
