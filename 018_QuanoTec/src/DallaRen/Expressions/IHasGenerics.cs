using System.Collections.Generic;

namespace DallaRen.Expressions
{
    /// <summary>
    /// 带泛型参数的表达式（方法调用、new）。
    /// </summary>
    public interface IHasGenerics
    {
        List<MemType> Generics { get; set; }
    }
}
