/*
 * A minimal Expression subclass extended by BinaryOperatorNode and ParenthesizedNode; its DupNode
 * yields a plain ExpressionNode2, so those subclasses override DupNode to keep their type.
 */
using TalreVia;
using Antlr.Runtime.Tree;
using Antlr.Runtime;
using Core2;
using Utilities;

namespace Nodes
{
	internal class ExpressionNode2 : Expression
	{
		internal ExpressionNode2(Expression expression): base(expression.Token)
		{
		}

		internal ExpressionNode2(IToken token): base(token)
		{
		}

		public override Expression DupNode()
		{
			return new ExpressionNode2(this);
		}
	}
}
