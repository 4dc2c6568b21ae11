/*
 * Gives Antlr's AstParserRuleReturnScope a local name without adding members.
 */
namespace Utilities
{
    internal class ParseResult<TTree, TToken> : Antlr.Runtime.AstParserRuleReturnScope<TTree, TToken>
    {
    }
}
