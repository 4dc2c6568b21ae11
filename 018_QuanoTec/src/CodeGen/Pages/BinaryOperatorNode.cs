/*
 * An infix node: with exactly two children it writes the left operand, a space, its own token
 * text, a space and the right operand, and with any other child count it writes nothing.
 */
using TalreVia;
using Utilities;
using Nodes;
using Core2;

namespace CodeGen.Pages
{
	internal class BinaryOperatorNode : ExpressionNode2
	{
		internal BinaryOperatorNode(Expression expression): base(expression.Token)
		{
		}

		internal BinaryOperatorNode(Antlr.Runtime.IToken token): base(token)
		{
		}

		/// <summary>
		/// Goes through the Expression constructor so the copy keeps this subclass's rendering.
		/// </summary>
		public override Expression DupNode()
		{
			return new BinaryOperatorNode(this);
		}

		public override void VisitSql(ISqlVisitor visitor)
		{
			if (this._children == null || this._children.Count != 2)
			{
				return;
			}
			this._children[0].VisitSql(visitor);
			visitor.Space();
			visitor.Sql(this.ToString());
			visitor.Space();
			this._children[1].VisitSql(visitor);
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal static int BinaryTokenType()
		{
			return 5;
		}
	}
}
