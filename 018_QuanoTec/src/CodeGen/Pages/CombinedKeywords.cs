/*
 * Holds keyword nodes that are printed as their combined keyword text followed by one or two
 * children. CombinedKeywordList joins its ALL, BY, DISTINCT, ON, ROW and UNIQUE tokens with
 * spaces, then prints its first child and an optional second one. UnaryKeywordExpression prints
 * its keyword text and exactly one child.
 */
using System;
using System.Linq;
using System.Text;

namespace CodeGen.Pages
{
    // 组合关键字的Select查询，暂时认为不会嵌套，子查询应该置于括号内
    internal class CombinedKeywordList : TalreVia.Expressions.CombinedKeywords
    {
        /// <summary>
        /// These six token types are the ones this node may combine into its keyword text.
        /// </summary>
        internal CombinedKeywordList
        (
            TalreVia.Expression c
        )
            :
            base
            (c.Token, string.Empty, false, null, false, new[] 
            {
                (int) EnumSqlCommandTokenTypes.ALL,
                (int) EnumSqlCommandTokenTypes.BY,
                (int) EnumSqlCommandTokenTypes.DISTINCT,
                (int) EnumSqlCommandTokenTypes.ON,
                (int) EnumSqlCommandTokenTypes.ROW,
                (int) EnumSqlCommandTokenTypes.UNIQUE,
            }
            )
        {
        }

        internal CombinedKeywordList(Antlr.Runtime.IToken c)
            :
            base(c, string.Empty, false, null, false, new[] 
            {
                (int) EnumSqlCommandTokenTypes.ALL,
                (int) EnumSqlCommandTokenTypes.BY,
                (int) EnumSqlCommandTokenTypes.DISTINCT,
                (int) EnumSqlCommandTokenTypes.ON,
                (int) EnumSqlCommandTokenTypes.ROW,
                (int) EnumSqlCommandTokenTypes.UNIQUE,
            }
            )
        {
        }

        protected override bool PreCombine(int count, StringBuilder builder, Antlr.Runtime.IToken token)
        {
            // A separator goes before every combined token after the first, so the words come out
            // with one space between each pair.
            if (count > 0)
            {
                builder.Append(Core2.ResourceKeys.OpSpace());
            }

            return true;
        }

        public override TalreVia.Expression DupNode()
        {
            return new CombinedKeywordList(this);
        }

        #region 自定义
        /*
         * 自定义
         */

        internal static bool IsTableNode(TalreVia.Expression c)
        {
            if (c == null || c.IsNil)
            {
                return false;
            }

            // Despite the method name, only the UNION token type matches.
            return c.Token.Type == (int) EnumSqlCommandTokenTypes.UNION;
        }
        #endregion

        #region SQL生成
        /*
         * SQL生成
         */

        public override void VisitSql(TalreVia.ISqlVisitor visitor)
        {
            // Keywords
            visitor.Sql(ToString());
            // The first child is printed unconditionally, so this method needs at least one child.
            // A space follows it even when there is no second child.
            visitor.Space();

            // [0] 要么SqlSelect，要么NIL
            _children[0].VisitSql(visitor);
            visitor.Space();

            // [1] ORDER BY部分或无。选用SqlSelect时不会有，选用ColumnList时需要
            if (_children.Count == 2)
            {
                // The second child is printed only when there are exactly two children. Any
                // further children are not printed.
                _children[1].VisitSql(visitor);
            }
        }
        #endregion

        internal TalreVia.Expressions.Table GetTable()
        {
            // Returns null when there are no children or when the first child is not a Table.
            if (_children == null || _children.Count <= 0)
            {
                return null;
            }
            return _children[0] as TalreVia.Expressions.Table;
        }
    }

    /// <summary>
    /// Prints its keyword text, a space, and its single child.
    /// </summary>
    internal class UnaryKeywordExpression : Nodes.ExpressionNode2
    {
        internal UnaryKeywordExpression(TalreVia.Expression c)
            :
            base(c.Token)
        {
        }

        internal UnaryKeywordExpression(Antlr.Runtime.IToken c)
            :
            base(c)
        {
        }

        public override TalreVia.Expression DupNode()
        {
            return new UnaryKeywordExpression(this);
        }

        #region SQL生成
        /*
         * SQL生成
         */

        public override void VisitSql(TalreVia.ISqlVisitor visitor)
        {
            // Any child count other than exactly one prints nothing.
            if (_children == null || _children.Count != 1)
            {
                return;
            }

            // Keywords
            visitor.Sql(ToString());
            visitor.Space();

            _children[0].VisitSql(visitor);
        }

        internal static int TokenType()
        {
            // Returns the FROM token type, as given.
            return (int) EnumSqlCommandTokenTypes.FROM;
        }
        #endregion
    }
}
