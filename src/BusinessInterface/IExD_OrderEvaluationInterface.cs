using System.Collections.Generic;
using BelriFen.Obrenix.BusinessEntity;

namespace BelriFen.Obrenix.BusinessInterface
{
    /// <summary>
    /// 订单评价服务接口
    /// </summary>
    public interface IExD_OrderEvaluationInterface
    {
        /// <summary>
        /// 获取评价列表
        /// </summary>
        List<ExD_OrderEvaluationEntity> GetD_OrderEvaluationAny(Dictionary<string, object> args);
    }
}
