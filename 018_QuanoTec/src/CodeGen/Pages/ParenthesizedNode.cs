/*
 * A grouping node for token type 45 whose token text is reset to ResourceKeys.ahpr() on
 * construction and which renders its single child between the aiwz() and aixb() texts.
 */
using TalreVia;
using Utilities;
using Nodes;
using Core2;

namespace CodeGen.Pages
{
	internal class ParenthesizedNode : ExpressionNode2
	{
		internal ParenthesizedNode(Expression expression): base(expression.Token)
		{
			base.Token.Text = ResourceKeys.ahpr();
		}

		internal ParenthesizedNode(Antlr.Runtime.IToken token): base(token)
		{
			base.Token.Text = ResourceKeys.ahpr();
		}

		public override Expression DupNode()
		{
			return new ParenthesizedNode(this);
		}

		public override void VisitSql(ISqlVisitor visitor)
		{
			// Any child count other than one produces no output at all.
			if (this._children != null && this._children.Count == 1)
			{
				visitor.Sql(ResourceKeys.aiwz());
				this._children[0].VisitSql(visitor);
				visitor.Sql(ResourceKeys.aixb());
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal static int ParenthesizedTokenType()
		{
			return 45;
		}
	}
}
