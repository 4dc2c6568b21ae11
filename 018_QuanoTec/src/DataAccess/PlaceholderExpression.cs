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
        /// <summary>
        /// A placeholder has nothing to visit.
        /// </summary>
        internal override void Accept(Storage.IStatementVisitor visitor)
        {
        }
    }
}
