/*
 * Keyword node that writes its own text, a space and then its children, and gives access to a
 * single operand kept as its first child. Its nodes are recognised by token type 121, the same
 * value ExpressionTokenType returns.
 */
using Antlr.Runtime;
using System;
using TalreVia;
using TalreVia.Expressions;

namespace CodeGen.Pages
{
    internal class ExpressionKeyword : CombinedKeywords
    {
        internal ExpressionKeyword(Expression expression)
            : base(expression.Token, string.Empty, false, null, false, new int[] { 120 })
        {
        }

        internal ExpressionKeyword(IToken token)
            : base(token, string.Empty, false, null, false, new int[] { 120 })
        {
        }

        public override Expression DupNode()
        {
            return new ExpressionKeyword(this);
        }

        public override void VisitSql(ISqlVisitor visitor)
        {
            visitor.Sql(ToString());
            visitor.Space();
            // Children follow with null as the delimiter argument, unlike the comma or space
            // passed by other nodes to this helper.
            InternalVisitSql(visitor, false, null);
        }

        internal static bool IsExpressionKeywordNode(Expression token)
        {
            if (token == null || token.IsNil)
            {
                return false;
            }
            return token.Token.Type == 121;
        }

        internal Expression GetOperand()
        {
            // Returns null when there are no children instead of throwing.
            if (_children == null || _children.Count <= 0)
            {
                return null;
            }
            return _children[0];
        }
        internal void SetOperand(Expression child)
        {
            // Clearing first makes the new child the only one, so GetOperand then returns it.
            if (_children != null)
            {
                _children.Clear();
            }
            InternalAddChild(child);
        }

        internal static int ExpressionTokenType()
        {
            return 121;
        }
    }
}
