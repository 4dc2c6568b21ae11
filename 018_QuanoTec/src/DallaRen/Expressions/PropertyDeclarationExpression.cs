/*
 * Describes one property declaration with its modifiers, type, generic parameters, name and kind.
 * A declaration keeps its own code in Body, and AssignGetter and AssignSetter copy another
 * declaration's Body into Getter or Setter. JsonExpression uses this to merge separate get and set
 * declarations of one name into a single entry. Flags mark properties of function type and
 * properties that have a field declaration.
 */
using System;
using System.Diagnostics;
using Storage;

namespace DallaRen.Expressions
{
    /// <summary>
    /// 属性声明
    /// </summary>
    [Serializable()]
    public class PropertyDeclarationExpression : Expression
    {
        internal PropertyDeclarationExpression()
        {
        }

        /// <summary>
        /// 在Json中的形式
        /// </summary>
        public Expression JsExpression { get; set; }

        /// <summary>
        /// 修饰符
        /// </summary>
        internal Modifiers Modifiers
        {
            get;
            set;
        }

        /// <summary>
        /// 属性类型
        /// </summary>
        internal MemType PropertyType
        {
            get;
            set;
        }

        /// <summary>
        /// 泛型
        /// </summary>
        internal TypeParameters GenericParameters
        {
            get;
            set;
        }

        /// <summary>
        /// 属性名称
        /// </summary>
        internal string Name
        {
            get;
            set;
        }

        /// <summary>
        /// 函数体
        /// </summary>
        internal FunctionDeclarationStatement Body
        {
            // For a get or set declaration this holds the accessor code that AssignGetter or
            // AssignSetter later copies; it is separate from the Getter and Setter slots.
            get;
            set;
        }

        /// <summary>
        /// 属性种类
        /// </summary>
        internal PropertyExpressionType Kind
        {
            get;
            set;
        }

        /// <summary>
        /// 读取器
        /// </summary>
        internal FunctionDeclarationStatement Getter
        {
            get;
            set;
        }

        /// <summary>
        /// 设置器
        /// </summary>
        internal FunctionDeclarationStatement Setter
        {
            get;
            set;
        }

        /// <summary>
        /// 访问器
        /// </summary>
        /// <param name="visitor"></param>
        [DebuggerStepThrough()]
        internal override void Accept(IStatementVisitor visitor)
        {
            visitor.Visit(this);
        }

        /// <summary>
        /// Only item's Body is taken; its name, kind and modifiers are ignored. Passing this same
        /// instance makes its own Body its setter, as JsonExpression does for a new Set entry.
        /// </summary>
        internal void AssignSetter(PropertyDeclarationExpression item)
        {
            Setter = item.Body;
        }

        /// <summary>
        /// Works the same way as AssignSetter, but fills Getter from item's Body.
        /// </summary>
        internal void AssignGetter(PropertyDeclarationExpression item)
        {
            Getter = item.Body;
        }

        /// <summary>
        /// 是否为函数类型的属性
        /// </summary>
        internal bool IsFunc { get; set; }

        /// <summary>
        /// 是否带有字段声明
        /// </summary>
        internal bool HaveFieldDecl { get; set; }

        /// <summary>
        /// 脚本中的名称
        /// </summary>
        internal string ScriptName { get; set; }
    }
}
