using System;
using DallaRen.Expressions;

namespace DataAccess
{
    /// <summary>
    /// 临时类型
    /// </summary>
    [Serializable()]
    internal class PlaceholderExpression : Expression
    {
    }
}
