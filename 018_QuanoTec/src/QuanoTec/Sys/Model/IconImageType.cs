namespace QuanoTec.Sys.Model
{
    public enum IconImageType
    {
        /// <summary>
        /// The members and values (0, 1, 2) match ResourceFileType.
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
