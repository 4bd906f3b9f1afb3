using System.Collections.Generic;
using BelriFen.Obrenix.BusinessEntity.ExAdvertisingSystem;

namespace BelriFen.Obrenix.BusinessInterface.ExAdvertisingSystem
{
    /// <summary>
    /// 广告信息服务接口
    /// </summary>
    public interface IExA_AdsInfoInterface
    {
        /// <summary>
        /// 获取广告信息
        /// </summary>
        List<ExA_AdsInfoEntity> GetA_AdsInfoCollectionAny(Dictionary<string, object> args);
    }
}
