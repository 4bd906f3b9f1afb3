using System.Collections.Generic;
using BelriFen.Obrenix.BusinessEntity;

namespace BelriFen.Obrenix.BusinessInterface
{
    /// <summary>
    /// 汇款信息服务接口
    /// </summary>
    public interface IExF_PayOutListService
    {
        /// <summary>
        /// 获取汇款信息
        /// </summary>
        List<ExF_PayOutListEntity> GetF_FundChangeInfoCollectionAny(Dictionary<string, object> args);
    }
}
