using System.Collections.Generic;

namespace Utilities;

/// <summary>
/// 脚本单元的登记表：gap 按名称存放函数组，Reports 按名称存放报表，DefaultColumnNames 给出要转换的默认表名。
/// </summary>
internal static class TableRegistry
{
    internal static Dictionary<string, ScriptUnit> gap = new Dictionary<string, ScriptUnit>();

    internal static Dictionary<string, ScriptUnit> Reports = new Dictionary<string, ScriptUnit>();

    private static readonly List<string> defaultColumnNames = new List<string>();

    internal static List<string> DefaultColumnNames()
    {
        return new List<string>(defaultColumnNames);
    }
}
