namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 资源文件类型
    /// </summary>
    public enum ResourceFileType
    {
        /// <summary>
        /// The members and values (0, 1, 2) match IconImageType.
        /// </summary>
        None,

        /// <summary>
        /// 图标
        /// </summary>
        Icon,

        /// <summary>
        /// 图像
        /// </summary>
        Image
    }
}
