using System.Collections.Generic;
using BelriFen.Obrenix.BusinessEntity;

namespace BelriFen.Obrenix.BusinessInterface.ExCustomerSystem
{
    /// <summary>
    /// 客户信息服务接口
    /// </summary>
    public interface IExE_CustomerInfoInterface
    {
        /// <summary>
        /// 获取客户信息
        /// </summary>
        List<ExCustomerInfoEntity> GetE_CustomerInfoCollectionAny(Dictionary<string, object> args);

        /// <summary>
        /// 获取未关注的客户
        /// </summary>
        List<ExCustomerInfoEntity> GetE_CustomerInfo_NoAttention(Dictionary<string, object> args);
    }
}
