using System;

namespace DallaRen.Expressions
{
    /// <summary>
    /// 成员修饰符。
    /// </summary>
    [Flags]
    public enum ModifyFlags
    {
        None = 0,
        Public = 1,
        Private = 2,
        Protected = 4,
        Static = 8,
        Const = 16,
        Abstract = 32,
        Virtual = 64,
        Override = 128,
        Partial = 256,
        Event = 512,
        Decorator = 1024,
        Sealed = 2048
    }
}
