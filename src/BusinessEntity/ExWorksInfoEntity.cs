using System;

namespace BelriFen.Obrenix.BusinessEntity
{
    /// <summary>
    /// 作品信息实体
    /// </summary>
    public class ExWorksInfoEntity
    {
        /// <summary>
        /// 作品编号
        /// </summary>
        public int WorksID { get; set; }

        /// <summary>
        /// 用户编号
        /// </summary>
        public int Uid { get; set; }

        /// <summary>
        /// 项目名称
        /// </summary>
        public string ProjectName { get; set; }

        /// <summary>
        /// 行业类型
        /// </summary>
        public int IndustryType { get; set; }

        /// <summary>
        /// 设计风格
        /// </summary>
        public int DesignStyle { get; set; }

        /// <summary>
        /// 地区
        /// </summary>
        public int DiquID { get; set; }

        /// <summary>
        /// 面积
        /// </summary>
        public decimal TotalArea { get; set; }

        /// <summary>
        /// 是否推荐
        /// </summary>
        public int IsRec { get; set; }

        /// <summary>
        /// 是否删除
        /// </summary>
        public int IsDeleted { get; set; }

        /// <summary>
        /// 收藏数
        /// </summary>
        public int CollectCount { get; set; }

        /// <summary>
        /// 浏览数
        /// </summary>
        public int ViewCount { get; set; }

        /// <summary>
        /// 评论数
        /// </summary>
        public int CommentCount { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// 总记录数（末位实体）
        /// </summary>
        public int RecordCount { get; set; }
    }
}
