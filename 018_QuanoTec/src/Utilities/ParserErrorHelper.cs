using System.Text;
using Antlr.Runtime;
using DallaRen.Expressions;

namespace Utilities
{
    /// <summary>
    /// Copies source text from the parser's token stream onto the statements it builds: the code
    /// a statement spans, or the comments next to it.
    /// </summary>
    internal static class ParserErrorHelper
    {
        /// <summary>Records the source text from start to stop as the statement's code.</summary>
        internal static void AddStatementToContext(ZmScriptParser parser, Statement statement, IToken start, IToken stop)
        {
            if (statement == null || start == null || stop == null || start.TokenIndex < 0 || stop.TokenIndex < start.TokenIndex)
            {
                return;
            }
            statement.SetText(parser.TokenStream.ToString(start, stop), true);
        }

        /// <summary>Fills the block's code with the source text from start to stop.</summary>
        internal static void AddBlockToContext(ZmScriptParser parser, BlockStatement block, IToken start, IToken stop)
        {
            AddStatementToContext(parser, block, start, stop);
        }

        /// <summary>
        /// Takes the comments on the hidden channel next to the token: those just before it when
        /// before is true, else those just after it. Their text becomes the statement's code.
        /// </summary>
        internal static void AttachComments(ZmScriptParser parser, Statement statement, IToken token, bool before)
        {
            if (statement == null || token == null || token.TokenIndex < 0)
            {
                return;
            }
            ITokenStream stream = parser.TokenStream;
            var text = new StringBuilder();
            int step = before ? -1 : 1;
            for (int i = token.TokenIndex + step; i >= 0 && i < stream.Count; i += step)
            {
                IToken t = stream.Get(i);
                if (t.Channel == TokenChannels.Default)
                {
                    break;
                }
                if (t.Type == ZmScriptParser.SingleLineComment || t.Type == ZmScriptParser.MultiLineComment)
                {
                    if (before)
                    {
                        text.Insert(0, t.Text + "\n");
                    }
                    else
                    {
                        text.Append(t.Text).Append('\n');
                    }
                }
            }
            statement.SetText(text.ToString(), true);
        }
    }
}
