namespace com.jalvanix.ixritec.appcom.common.db
{
    /// <summary>
    /// 数据库访问: marks the classes that give database access (providers and data services).
    /// </summary>
    public interface IDb
    {
    }
}
