using System.Collections.Generic;
using BelriFen.Obrenix.BusinessEntity;

namespace BelriFen.Obrenix.BusinessInterface
{
    /// <summary>
    /// 资金管理变动台账服务接口
    /// </summary>
    public interface IExF_FundChangeInfoService
    {
        /// <summary>
        /// 获取资金管理变动台账信息
        /// </summary>
        List<ExF_FundChangeInfoEntity> GetF_FundChangeInfoCollectionAny(Dictionary<string, object> args);
    }
}
