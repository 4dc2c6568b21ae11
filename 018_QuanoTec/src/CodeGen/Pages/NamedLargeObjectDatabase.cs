/*
 * OrderByClause models the ORDER BY clause: it combines CHARACTER and DEFAULT tokens into its
 * keyword text, prints the sort items separated by commas, and accepts new items built by the node
 * factory. DefaultTextExpression is a leaf node whose token text is always replaced with the
 * NamedDatabase resource when it is built.
 */
using System;
using System.Linq;
using System.Text;

using TalreVia.Expressions;

namespace CodeGen.Pages
{
    internal class OrderByClause : TalreVia.Expressions.CombinedKeywords
    {
        internal OrderByClause(Antlr.Runtime.IToken c)
            :
            this(c, string.Empty)
        {
        }

        /// <summary>
        /// CHARACTER and DEFAULT are the token types this clause may combine into its keyword text.
        /// </summary>
        internal OrderByClause(Antlr.Runtime.IToken c, string e)
            :
            base
            (c, e, false, null, false, new[] 
            {
                (int) EnumSqlCommandTokenTypes.CHARACTER,
                (int) EnumSqlCommandTokenTypes.DEFAULT,
            }
            )
        {
        }

        protected override bool PreCombine(int count, StringBuilder builder, Antlr.Runtime.IToken token)
        {
            // Every combined token after the first gets one separator in front of it.
            if (count > 0)
            {
                builder.Append(Core2.ResourceKeys.OpSpace());
            }

            return true;
        }

        public override TalreVia.Expression DupNode()
        {
            // The copy keeps the token and text but not the sort items.
            return new OrderByClause(this.Token, this.Text);
        }

        #region SQL生成
        /*
         * SQL生成
         */

        public override void VisitSql(TalreVia.ISqlVisitor visitor)
        {
            // Keywords
            visitor.Sql(ToString());
            visitor.Space();

            // Items are printed after the keyword with the OpComma resource between them.
            InternalVisitSql(visitor, true, Core2.ResourceKeys.OpComma());
        }
        #endregion

        internal static bool IsOrderByNode(TalreVia.Expression c)
        {
            if (c == null || c.IsNil)
            {
                return false;
            }
            // The ORDER_BY token type is the only test used.
            return c.Token.Type == (int) EnumSqlCommandTokenTypes.ORDER_BY;
        }

        internal static int OrderByTokenType()
        {
            return (int) EnumSqlCommandTokenTypes.ORDER_BY;
        }

        internal void AddOrderItem(string c, string e)
        {
            // Builds an item from the expression text and the optional second argument. If the
            // factory returns null, nothing is added.
            Nodes.DefaultTextExpression i = Utilities.NodeFactory.CreateOrderItem(c, e);
            if (i != null)
            {
                AddChild(i);
            }
        }

        internal void AddOrderItem(string c)
        {
            // Passes null as the second argument to the factory.
            AddOrderItem(c, null);
        }
    }
}

namespace Nodes
{
    internal class DefaultTextExpression : TalreVia.Expression
    {
        internal DefaultTextExpression(Antlr.Runtime.IToken c)
            :
            base(c)
        {
            // This writes into the token object itself, so anything that shares this token also
            // sees the new text. DupNode passes the same token, and the text is set again.
            this.Token.Text = Core2.ResourceKeys.NamedDatabase();
        }

        public override TalreVia.Expression DupNode()
        {
            return new DefaultTextExpression(this.Token);
        }

        internal static int TokenType()
        {
            // Returns the NAMED_DATABASE token type.
            return (int) EnumSqlCommandTokenTypes.NAMED_DATABASE;
        }
    }
}
