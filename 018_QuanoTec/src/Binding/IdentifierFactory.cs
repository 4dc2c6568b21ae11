/*
 * Registered in SqlTreeAdaptor for token type 112, this factory wraps the token in an
 * App.Literals.SubqueryStatement.
 */
using TalreVia;
using Core2;
using Utilities;

namespace Binding
{
	internal class IdentifierFactory : IExpressionBuilder
	{
		public Expression BuildExpression(Antlr.Runtime.IToken token)
		{
			return new App.Literals.SubqueryStatement(token);
		}
	}
}
