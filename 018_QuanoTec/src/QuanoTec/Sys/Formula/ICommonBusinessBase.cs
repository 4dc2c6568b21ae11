namespace QuanoTec.Sys.Formula
{
    /// <summary>
    /// 业务基础上下文: the business context the repository helpers (LoadGenData.Repository*) are handed.
    /// </summary>
    public interface ICommonBusinessBase
    {
    }
}
