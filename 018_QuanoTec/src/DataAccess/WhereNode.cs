/*
 * Node of token type 92 whose token text is cleared on construction, so it contributes no text of
 * its own.
 */
using Antlr.Runtime;
using TalreVia;

namespace DataAccess
{
    internal class WhereNode : Expression
    {
        internal WhereNode(IToken token)
            : base(token)
        {
            token.Text = string.Empty;
        }

        public override Expression DupNode()
        {
            return new WhereNode(Token);
        }

        internal static int WhereTokenType()
        {
            return 92;
        }
    }
}
