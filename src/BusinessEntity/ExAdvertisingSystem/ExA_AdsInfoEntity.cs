using System;

namespace BelriFen.Obrenix.BusinessEntity.ExAdvertisingSystem
{
    /// <summary>
    /// 广告信息实体
    /// </summary>
    public class ExA_AdsInfoEntity
    {
        /// <summary>
        /// 广告编号
        /// </summary>
        public int AdsID { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 图片地址
        /// </summary>
        public string ImageUrl { get; set; }

        /// <summary>
        /// 链接地址
        /// </summary>
        public string LinkUrl { get; set; }

        /// <summary>
        /// 排序
        /// </summary>
        public int Sort { get; set; }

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
