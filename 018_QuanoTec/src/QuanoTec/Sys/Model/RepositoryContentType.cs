namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 资料库数据类型
    /// </summary>
    public enum RepositoryContentType
    {
        /// <summary>
        /// NA is 0. File and Image are 1 and 2.
        /// </summary>
        NA,

        /// <summary>
        /// 文件
        /// </summary>
        File = 1,

        /// <summary>
        /// 图片
        /// </summary>
        Image = 2
    }
}
