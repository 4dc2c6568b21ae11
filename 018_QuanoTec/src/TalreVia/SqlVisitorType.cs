namespace TalreVia
{
    /// <summary>
    /// SQL 语句的处理方式：GenScript 生成脚本，ConvertSql 转换为目标数据库的 SQL。
    /// </summary>
    public enum SqlVisitorType
    {
        GenScript,
        ConvertSql
    }
}
