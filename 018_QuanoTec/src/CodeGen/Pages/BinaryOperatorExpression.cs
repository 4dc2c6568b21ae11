/*
 * Prints a node with two operands as its left child, its own token text, then its right child,
 * each separated by a visitor space.
 */
using TalreVia.Expressions.Variables;

namespace CodeGen.Pages
{
    // 二元运算：左操作数 运算符 右操作数
    internal class BinaryOperatorExpression : Nodes.ExpressionNode2
    {
        internal BinaryOperatorExpression(TalreVia.Expression c)
            :
            base(c.Token)
        {
        }

        internal BinaryOperatorExpression(Antlr.Runtime.IToken c)
            :
            base(c)
        {
        }

        public override TalreVia.Expression DupNode()
        {
            return new BinaryOperatorExpression(this);
        }

        #region SQL生成
        /*
         * SQL生成
         */

        public override void VisitSql(TalreVia.ISqlVisitor visitor)
        {
            // Any child count other than exactly two prints nothing. Example: children a and b
            // with token text "=" print "a = b" when Space writes one blank.
            if (_children == null || _children.Count != 2)
            {
                return;
            }

            _children[0].VisitSql(visitor);
            visitor.Space();

            visitor.Sql(ToString());
            visitor.Space();

            _children[1].VisitSql(visitor);
        }

        /// <summary>
        /// Returns the REGEXP_LIKE token type, as given.
        /// </summary>
        internal static int TokenType()
        {
            return (int) EnumSqlCommandTokenTypes.REGEXP_LIKE;
        }
        #endregion
    }
}
