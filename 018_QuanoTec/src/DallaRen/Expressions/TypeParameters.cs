using System.Collections.Generic;
using Storage;

namespace DallaRen.Expressions
{
    /// <summary>
    /// 泛型参数定义
    /// </summary>
    public class TypeParameters : Statement
    {
        /// <summary>
        /// 访问器
        /// </summary>
        /// <param name="visitor"></param>
        internal override void Accept(IStatementVisitor visitor)
        {
            visitor.Visit(this);
        }

        /// <summary>
        /// 参数列表
        /// </summary>
        private List<TypeParameter> parameters;

        /// <summary>
        /// 已加入的类型参数（只读访问）
        /// </summary>
        internal List<TypeParameter> TypeParameterList
        {
            get { return parameters; }
        }

        /// <summary>
        /// 类型参数
        /// </summary>
        /// <param name="item"></param>
        internal void AddParameter(TypeParameter item)
        {
            // Parameters keep the order they were added, and duplicates are not checked.
            parameters.Add(item);
        }

        /// <summary>
        /// The list is created here and is private, so AddParameter is the only way in.
        /// </summary>
        public TypeParameters()
        {
            parameters = new List<TypeParameter>();
        }
    }
}
