using System;

namespace DallaRen.Native
{
    /// <summary>
    /// 属性特性。
    /// </summary>
    [Flags]
    public enum PropertyAttributes
    {
        None = 0,
        ReadOnly = 1,
        DontEnum = 2,
        DontDelete = 4
    }
}
