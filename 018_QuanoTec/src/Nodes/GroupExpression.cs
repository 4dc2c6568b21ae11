/*
 * Node with cleared token text that writes its children in order, padding each child of token type
 * 63 with a space on each side.
 */
using Antlr.Runtime;
using System;
using TalreVia;

namespace Nodes
{
    internal class GroupExpression : Expression
    {
        internal GroupExpression(IToken token)
            : base(token)
        {
            token.Text = string.Empty;
        }

        public override Expression DupNode()
        {
            return new GroupExpression(Token);
        }

        public override void VisitSql(ISqlVisitor visitor)
        {
            if (_children == null)
            {
                return;
            }
            for (int i = 0; i < _children.Count; i++)
            {
                // Nil children are never padded. A child of type 63 placed between two others gets
                // a space before it and another after it.
                if (!_children[i].IsNil && _children[i].Token.Type == 63)
                {
                    visitor.Space();
                }

                _children[i].VisitSql(visitor);

                if (!_children[i].IsNil && _children[i].Token.Type == 63)
                {
                    visitor.Space();
                }
            }
        }

        internal static int GroupTokenType()
        {
            return 91;
        }
    }
}
