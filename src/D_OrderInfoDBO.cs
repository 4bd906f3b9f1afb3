/*
 * Builds the order DBO on a new DataAccess whose Scope starts null, so each call opens its own
 * connection.
 */
using BelriFen.FrameWork.DAService;

namespace BelriFen.Obrenix.BusinessImplement
{
    /// <summary>
    /// 订单信息数据库操作基类
    /// </summary>
    public partial class D_OrderInfoDBO : DBO
    {
        /// <summary>
        /// 无参数构造函数，初始化数据库访问对象
        /// </summary>
        public D_OrderInfoDBO()
        {
            dac = new DataAccess();
        }
    }
}
