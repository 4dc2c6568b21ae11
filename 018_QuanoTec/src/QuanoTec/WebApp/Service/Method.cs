namespace QuanoTec.WebApp.Service
{
    /// <summary>
    /// 路由的请求方式；None 匹配任何请求方式
    /// </summary>
    public enum Method
    {
        None
    }
}
