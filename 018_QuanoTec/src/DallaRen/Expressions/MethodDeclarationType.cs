using System;

namespace DallaRen.Expressions
{
    /// <summary>
    /// 方法声明的种类。
    /// </summary>
    public enum MethodDeclarationType
    {
        Method,
        InterfaceMethod,
        ClosureMethod,
        Delegate
    }
}
