/*
 * Wraps one type declaration, which may be a member declaration, a class given as a function, an
 * enum or an interface. TypeName and Modifiers read from the first part that is set, checking
 * StructPart, then EnumPart, then InterfacePart; ClassPart is not consulted by either of them.
 * Annotations comes from those modifiers, and HasSpecialAnnotation scans them for the constructor,
 * property or event labels.
 */
using System.Collections.Generic;
using Binding;
using Core2;
using DataAccess;
using Storage;

namespace DallaRen.Expressions
{
    /// <summary>
    /// 类型声明
    /// </summary>
    public class TypeDeclaration : Statement
    {
        /// <summary>
        /// 成员声明部分
        /// </summary>
        internal MemberDeclaration StructPart
        {
            get;
            set;
        }

        /// <summary>
        /// 函数部分
        /// </summary>
        internal FunctionStatement ClassPart
        {
            get;
            set;
        }

        /// <summary>
        /// 枚举部分
        /// </summary>
        internal EnumDeclaration EnumPart
        {
            get;
            set;
        }

        /// <summary>
        /// 接口部分
        /// </summary>
        internal InterfaceDeclaration InterfacePart
        {
            get;
            set;
        }

        /// <summary>
        /// 访问器方法
        /// </summary>
        /// <param name="visitor"></param>
        internal override void Accept(IStatementVisitor visitor)
        {
            visitor.Visit(this);
        }

        /// <summary>
        /// 类型名称
        /// </summary>
        /// <returns></returns>
        internal string TypeName()
        {
            // The order of the checks matters: if StructPart and EnumPart are both set, the
            // struct's name wins. When none of the three parts is set, the result is null.
            if (StructPart != null)
            {
                return StructPart.GetName();
            }

            if (EnumPart != null)
            {
                return EnumPart.GetName();
            }

            if (InterfacePart != null)
            {
                return InterfacePart.Name;
            }
            return null;
        }

        /// <summary>
        /// 修饰符
        /// </summary>
        /// <returns></returns>
        internal Modifiers Modifiers()
        {
            // Uses the same order as TypeName, so the name and the modifiers always come from the
            // same part.
            if (StructPart != null)
            {
                return StructPart.GetModifiers();
            }

            if (EnumPart != null)
            {
                return EnumPart.GetModifiers();
            }

            if (InterfacePart != null)
            {
                return InterfacePart.DeclarationModifiers;
            }
            return null;
        }

        /// <summary>
        /// 注解
        /// </summary>
        /// <returns></returns>
        internal List<Annotation> Annotations()
        {
            // This returns null both when no part is set and when Modifiers() itself returns null.
            var m = Modifiers();

            if (m != null)
            {
                return m.Annotations;
            }

            return null;
        }

        /// <summary>
        /// 是否包含特殊注解
        /// </summary>
        /// <returns></returns>
        internal bool HasSpecialAnnotation()
        {
            var anns = Annotations();

            // A missing or empty annotation list gives false. Otherwise the first annotation whose
            // label equals ResourceKeys.Constructor(), Property() or Event() makes the method
            // return true at once.
            if (anns != null && anns.Count > 0)
            {
                foreach (Annotation item in anns)
                {
                    if (item.GetLabel() == ResourceKeys.Constructor() ||
                        item.GetLabel() == ResourceKeys.Property() ||
                        item.GetLabel() == ResourceKeys.Event())
                        return true;
                }
            }

            return false;
        }
    }
}
