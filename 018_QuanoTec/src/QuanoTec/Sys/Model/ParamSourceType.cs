namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 参数来源
    /// </summary>
    public enum ParamSourceType
    {
        /// <summary>
        /// 自动设置
        /// </summary>
        None,

        /// <summary>
        /// 参数来自Application
        /// </summary>
        App = 1,

        /// <summary>
        /// 参数来自Session
        /// </summary>
        Session = 2,

        /// <summary>
        /// 参数来自query界面层参数
        /// </summary>
        Query = 3,

        /// <summary>
        /// AppKeySession 5, Const 7 and Script 9 leave 4, 6 and 8 unused. None = 0 is the unset
        /// value.
        /// </summary>
        AppKeySession = 5,

        Const = 7,

        Script = 9
    }
}
