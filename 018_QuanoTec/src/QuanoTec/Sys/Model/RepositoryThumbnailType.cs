namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 资料库缩略图类型
    /// </summary>
    public enum RepositoryThumbnailType
    {
        /// <summary>
        /// NA is 0. Cr, Form and View are 1 to 3.
        /// </summary>
        NA,

        /// <summary>
        /// 原始图片缩减为剪裁图片
        /// </summary>
        Cr,

        /// <summary>
        /// 原始图片转化为表单编辑图片
        /// </summary>
        Form,

        /// <summary>
        /// 原始图片转化为详情视图图片
        /// </summary>
        View
    }
}
