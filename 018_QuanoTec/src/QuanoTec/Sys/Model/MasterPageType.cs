namespace QuanoTec.Sys.Model
{
    public enum MasterPageType
    {
        /// <summary>
        /// Default is 0.
        /// </summary>
        Default,

        /// <summary>
        /// 管理后台页面模板
        /// </summary>
        Manage,


        /// <summary>
        /// 自定义页面模板
        /// </summary>
        Custom,
        Portal
    }
}
