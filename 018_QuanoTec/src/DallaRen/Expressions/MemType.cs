/*
 * Describes a type reference by name, with optional generic arguments and the runtime Type it
 * resolves to. ToString renders the name together with its arguments, and maps an empty name or
 * the void placeholder used by CreateDefault to the dynamic type string. ToRuntimeTypes turns an
 * array of these references into their RuntimeType values, position for position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core2;
using Storage;

namespace DallaRen.Expressions
{
    /// <summary>
    /// 类型定义
    /// </summary>
    public class MemType : Statement
    {
        internal MemType()
        {

        }

        internal MemType(string name)
        {
            typeName = name;
        }

        /// <summary>
        /// This is the shared storage behind both TypeName and Name, so setting either one changes
        /// what the other returns.
        /// </summary>
        private string typeName;

        /// <summary>
        /// 由类或接口类型语法得到的类型
        /// </summary>
        internal bool IsClassOrInterfaceType;

        /// <summary>
        /// 类型名（不含泛型参数）
        /// </summary>
        internal string TypeName { get { return typeName; } set { typeName = value; } }

        // 调用处使用的同义名
        internal string Name { get { return typeName; } set { typeName = value; } }

        internal override void Accept(IStatementVisitor visitor)
        {
            visitor.Visit(this);
        }

        /// <summary>
        /// 泛型参数
        /// </summary>
        internal List<MemType> GenericArguments { get; set; }

        /// <summary>
        /// The default is the void placeholder, which ToString prints as ResourceKeys.DynamicStr()
        /// instead of as its own name.
        /// </summary>
        internal static MemType CreateDefault()
        {
            return new MemType(ResourceKeys.VoidPlaceholderType());
        }


        /// <summary>
        /// 会带上泛型的类型申明
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            if (string.IsNullOrEmpty(typeName) ||
                typeName == ResourceKeys.VoidPlaceholderType())
            {
                return ResourceKeys.DynamicStr();
            }

            // Example: the name Map with arguments A and B yields Map, then LeftAngle(), then
            // "A,B", then RightAngle(); an argument that has its own arguments is expanded the
            // same way by its own ToString.
            if(this.GenericArguments != null
                &&this.GenericArguments.Count>0)
            {
                var genericProvider = new List<string>();
                this.GenericArguments.ForEach((item)=> {
                    genericProvider.Add(item.ToString());
                });
                return typeName
                    +ResourceKeys.LeftAngle()
                    +string.Join(',',genericProvider)
                    +ResourceKeys.RightAngle();
            }


            return typeName;
        }


        internal Type RuntimeType
        {
            get;
            set;
        }

        internal static Type[] ToRuntimeTypes(MemType[] tps)
        {
            // A null array gives null rather than an empty array; an entry whose RuntimeType was
            // never set gives a null slot at that position.
            if(tps == null)
            {
                return null;
            }
            Type[] types = new Type[tps.Length];
            for(int i=0;i< tps.Length;++i)
            {
                types[i] = tps[i].RuntimeType;
            }
            return types;
        }
    }
}
