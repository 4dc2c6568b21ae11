using Antlr.Runtime;
using ResourceKeys = Core2.ResourceKeys;

namespace Utilities
{
    /// <summary>
    /// Builds the SQL tree nodes that QueryStatement and SelectStatement add when a query has no
    /// ORDER BY or WHERE yet, and the items an ORDER BY clause holds.
    /// </summary>
    internal static class NodeFactory
    {
        internal static CodeGen.Pages.OrderByClause CreateOrderByClause()
        {
            return new CodeGen.Pages.OrderByClause(new CommonToken(CodeGen.Pages.OrderByClause.OrderByTokenType(), ResourceKeys.SqlOrderByKeyword()));
        }

        internal static CodeGen.Pages.ExpressionKeyword CreateWhereClause()
        {
            return new CodeGen.Pages.ExpressionKeyword(new CommonToken(CodeGen.Pages.ExpressionKeyword.ExpressionTokenType(), ResourceKeys.SqlWhereKeyword()));
        }

        /// <summary>
        /// One ORDER BY item: the column, followed by the direction when one is given.
        /// </summary>
        internal static Nodes.DefaultTextExpression CreateOrderItem(string c, string e)
        {
            string text = string.IsNullOrEmpty(e) ? c : c + ResourceKeys.OpSpace() + e;
            return new Nodes.DefaultTextExpression(new CommonToken(Nodes.DefaultTextExpression.TokenType(), text));
        }
    }
}
