using System.Collections.Generic;
using BelriFen.Obrenix.BusinessEntity;

namespace BelriFen.Obrenix.BusinessInterface
{
    /// <summary>
    /// 项目详情评论服务接口
    /// </summary>
    public interface IExD_ProjectCommentService
    {
        /// <summary>
        /// 获取项目评论
        /// </summary>
        List<ExProjectCommentEntity> GetD_ProjectCommentCollectionAny(Dictionary<string, object> args);

        /// <summary>
        /// 根据作品获取评论
        /// </summary>
        CommonResult<ExProjectCommentEntity> GetD_ProjectCommentByWorkID(Dictionary<string, object> args);
    }
}
