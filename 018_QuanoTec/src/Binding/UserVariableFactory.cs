/*
 * Builds a TalreVia.Expressions.UserVariable node from the token, the node type
 * Column.HasUserVariableChild looks for.
 */
using TalreVia;
using Core2;
using Utilities;

namespace Binding
{
	internal class UserVariableFactory : IExpressionBuilder
	{
		public Expression BuildExpression(Antlr.Runtime.IToken token)
		{
			return new TalreVia.Expressions.UserVariable(token);
		}
	}
}
