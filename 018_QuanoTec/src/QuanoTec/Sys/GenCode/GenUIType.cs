namespace QuanoTec.Sys.GenCode
{
    /// <summary>
    /// All is 0, the default. Script through ZmCode are 1 to 5.
    /// </summary>
    public enum GenUIType
    {
        /// <summary>
        /// 全部
        /// </summary>
        All,

        /// <summary>
        /// js
        /// </summary>
        Script,

        /// <summary>
        /// html
        /// </summary>
        Html,

        /// <summary>
        /// json 配置文件
        /// </summary>
        Json,

        /// <summary>
        /// css
        /// </summary>
        Css, 

        /// <summary>
        /// 组合模式文本，主要用来测试
        /// </summary>
        ZmCode
    }
}
