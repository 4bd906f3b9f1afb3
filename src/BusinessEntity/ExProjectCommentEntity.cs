using System;

namespace BelriFen.Obrenix.BusinessEntity
{
    /// <summary>
    /// 项目评论实体
    /// </summary>
    public class ExProjectCommentEntity
    {
        /// <summary>
        /// 评论编号
        /// </summary>
        public int CommentID { get; set; }

        /// <summary>
        /// 作品编号
        /// </summary>
        public int WorkID { get; set; }

        /// <summary>
        /// 用户编号
        /// </summary>
        public int UserID { get; set; }

        /// <summary>
        /// 父评论编号（0为顶级评论）
        /// </summary>
        public int ParentID { get; set; }

        /// <summary>
        /// 评论内容
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// 备注（分页时末位实体存总记录数）
        /// </summary>
        public string Remark { get; set; }
    }
}
