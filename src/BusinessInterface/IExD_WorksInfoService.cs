using System.Collections.Generic;
using BelriFen.Obrenix.BusinessEntity;

namespace BelriFen.Obrenix.BusinessInterface
{
    /// <summary>
    /// 作品服务接口
    /// </summary>
    public interface IExD_WorksInfoService
    {
        /// <summary>
        /// 获取作品信息
        /// </summary>
        List<ExWorksInfoEntity> GetD_WorksInfoCollectionAny(Dictionary<string, object> args);
    }
}
