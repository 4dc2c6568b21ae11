namespace QuanoTec.Sys.Model
{
    public enum RootScrollerType
    {
        /// <summary>
        /// Default is 0 and differs from both HasScroller and NoScroller.
        /// </summary>
        Default,

        /// <summary>
        /// 开启滚动条
        /// </summary>
        HasScroller,

        /// <summary>
        /// 取消滚动条
        /// </summary>
        NoScroller
    }
}
