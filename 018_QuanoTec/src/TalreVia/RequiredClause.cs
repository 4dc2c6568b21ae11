using System;

namespace TalreVia
{
    /// <summary>
    /// 查询语句需要输出的子句。
    /// </summary>
    [Flags]
    public enum RequiredClause
    {
        Select = 1,
        From = 2,
        Where = 4,
        GroupBy = 8,
        OrderBy = 16,
        All = Select | From | Where | GroupBy | OrderBy
    }
}
