/*
 * Carries the modifiers of a declaration: the modifier text, its flag value and the attached
 * annotations. flags, Modify and Flags are extra names for ModifierFlags, and all of them read and
 * write that one field.
 */
using System.Collections.Generic;
using Storage;

namespace DallaRen.Expressions
{
    /// <summary>
    /// 客户端修饰符成员列表
    /// </summary> 
    [System.Serializable()]
    public class Modifiers : Expression
    {
        internal Modifiers()
        {
            Annotations = new List<Annotation>();
        }

        internal Modifiers(List<Annotation> ext)
            : this()
        {
            // The annotations are added item by item to the fresh list, so the list passed in is
            // not itself stored.
            Annotations.AddRange(ext);
        }

        internal List<Annotation> Annotations
        {
            get;
            set;
        }

        internal override void Accept(IStatementVisitor visitor)
        {
            visitor.Visit(this);
        }


        /// <summary>
        /// 修饰符
        /// </summary>
        internal string Modifier;

        /// <summary>
        /// 修饰符标志
        /// </summary>
        internal ModifyFlags ModifierFlags;

        // 调用处使用的同义名
        internal ModifyFlags flags { get { return ModifierFlags; } set { ModifierFlags = value; } }
        internal ModifyFlags Modify { get { return ModifierFlags; } set { ModifierFlags = value; } }
        internal ModifyFlags Flags { get { return ModifierFlags; } set { ModifierFlags = value; } }

        /// <summary>
        /// dest is expected to be a Modifiers. The annotation list is shared by reference, so an
        /// annotation added through one copy also shows in the other.
        /// </summary>
        internal override void CopyTo(Statement dest)
        {
            base.CopyTo(dest);
            (dest as Modifiers).Modifier = Modifier;
            (dest as Modifiers).ModifierFlags = ModifierFlags;
            (dest as Modifiers).Annotations = this.Annotations;
        }
    }
}
