using System;

namespace DallaRen
{
    /// <summary>
    /// 执行选项。
    /// </summary>
    [Flags]
    public enum Options
    {
        Ecmascript3 = 1,
        Ecmascript5 = 2,
        Strict = 4
    }
}
