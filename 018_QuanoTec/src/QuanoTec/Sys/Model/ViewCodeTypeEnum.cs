namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 页面代码类型
    /// </summary>
    public enum ViewCodeTypeEnum
    {
        VueServer,
        VueClient,
        PurePage,
        SinglePage,
        MutiPage
    }
}
