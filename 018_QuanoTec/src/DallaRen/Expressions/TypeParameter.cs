/*
 * One generic type parameter, made of its name and the type given as its constraint.
 */
using Storage;

namespace DallaRen.Expressions
{
    /// <summary>
    /// 泛型参数定义
    /// </summary>
    public class TypeParameter : Statement
    {
        internal override void Accept(IStatementVisitor visitor)
        {
            visitor.Visit(this);
        }


        /// <summary>
        /// 类型名
        /// </summary>
        internal string Name { get; set; }

        /// <summary>
        /// 定义该泛型参数的类型
        /// </summary>
        internal MemType Constraint { get; set; }
    }
}
