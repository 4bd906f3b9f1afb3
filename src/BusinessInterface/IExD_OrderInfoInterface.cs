using System.Collections.Generic;
using BelriFen.Obrenix.BusinessEntity;

namespace BelriFen.Obrenix.BusinessInterface
{
    /// <summary>
    /// 订单信息服务接口
    /// </summary>
    public interface IExD_OrderInfoInterface
    {
        /// <summary>
        /// 获取订单信息
        /// </summary>
        List<ExD_OrderInfoEntity> GetD_OrderInfoAny(Dictionary<string, object> args);

        /// <summary>
        /// 根据查询条件动态获取订单信息
        /// </summary>
        void GetExD_OrderInfoByEntity(ExD_OrderInfoEntity item);
    }
}
