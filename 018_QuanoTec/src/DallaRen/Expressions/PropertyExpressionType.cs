using System;

namespace DallaRen.Expressions
{
    /// <summary>
    /// 属性声明的种类。
    /// </summary>
    public enum PropertyExpressionType
    {
        Data,
        Get,
        Set
    }
}
