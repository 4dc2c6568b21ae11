using System;

namespace DallaRen
{
    /// <summary>
    /// 输出写入器的作用域层次。
    /// </summary>
    public enum OutScopeType
    {
        None,
        NameSpace,
        Class,
        Statement
    }
}
