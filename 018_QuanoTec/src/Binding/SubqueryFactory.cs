/*
 * Registered for token type 121, this factory wraps the token in a
 * CodeGen.Pages.ExpressionKeyword.
 */
using TalreVia;
using Core2;
using Utilities;

namespace Binding
{
	internal class SubqueryFactory : IExpressionBuilder
	{
		public Expression BuildExpression(Antlr.Runtime.IToken token)
		{
			return new CodeGen.Pages.ExpressionKeyword(token);
		}
	}
}
