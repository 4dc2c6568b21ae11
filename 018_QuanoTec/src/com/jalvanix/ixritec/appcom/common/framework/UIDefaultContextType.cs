namespace com.jalvanix.ixritec.appcom.common.framework
{
    /// <summary>
    /// 界面默认上下文键: the keys (by member name) of the page, menu and table hashes the document
    /// generation builds, and the page types and app types stored under them.
    /// </summary>
    public enum UIDefaultContextType
    {
        Pages,
        PageType,
        Title,
        Depth,
        Children,
        CurMenu,
        WordLayout,
        HtmlLayout,
        Table,
        Rows,
        Cols,
        Type,
        Length,
        AppType,
        AppID,
        CommonPage,
        AllCommonPages
    }
}
