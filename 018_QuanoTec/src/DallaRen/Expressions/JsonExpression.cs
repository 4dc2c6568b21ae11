/*
 * Models a JSON-style object literal as a map from property name to expression. AddProperty merges
 * property declarations into that map. The first declaration under a name is stored as it is,
 * while a later get or set declaration with the same name is folded into the stored declaration as
 * its getter or setter. A declaration without a name is renamed after its kind and turned into
 * plain data.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq.Expressions;
using Core2;
using Storage;

namespace DallaRen.Expressions
{
    /// <summary>
    /// JSON 对象
    /// </summary>
    [Serializable()]
    public class JsonExpression : Expression
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        internal JsonExpression()
        {
            Entries = new Dictionary<string, Expression>();
        }

        /// <summary>
        /// 元素集合
        /// </summary>
        internal Dictionary<string, Expression> Entries
        {
            get;
            set;
        }

        [DebuggerStepThrough()]
        internal override void Accept(IStatementVisitor visitor)
        { 
            visitor.Visit(this);
        }

        /// <summary>
        /// 加入一个新的属性描述
        /// </summary>
        /// <param name="item"></param>
        internal void AddProperty(PropertyDeclarationExpression item)
        {
            if(item.Name == null)
            {
                // Example: a nameless item of kind Get is stored under the lower-cased text of its
                // enum value and becomes Data, so it is then handled like any other key.
                item.Name = item.Kind.ToString().ToLower();
                item.Kind = PropertyExpressionType.Data;
            }
            // A repeated name never adds a second entry; a later Get or Set only fills an accessor
            // on the existing declaration, and a repeated Data item changes nothing.
            if (Entries.ContainsKey(item.Name))
            {
                PropertyDeclarationExpression pde =
                    Entries[item.Name] as PropertyDeclarationExpression;

                // The entry already stored under this name must be a
                // PropertyDeclarationExpression; any other Expression there leads to a
                // DallaRenException.
                if (pde == null)
                    throw new DallaRenException(ResourceKeys.PropertyOrDataRepeat(),pde);

                switch (item.Kind)
                {
                    case PropertyExpressionType.Get:
                        pde.AssignGetter(item);
                        break;
                    case PropertyExpressionType.Set:
                        pde.AssignSetter(item);
                        break;
                    default:
                        break;
                }
                return;
            }
            else
            {
                Entries.Add(item.Name, item);

                // A new Get or Set declaration becomes its own accessor, taking its own Body as
                // its Getter or Setter.
                switch (item.Kind)
                {
                    case PropertyExpressionType.Data:
                        Entries[item.Name] = item;
                        break;
                    case PropertyExpressionType.Get:
                        item.AssignGetter(item);
                        break;
                    case PropertyExpressionType.Set:
                        item.AssignSetter(item);
                        break;
                    default:
                        break;
                }
            }
        }
    }
}
