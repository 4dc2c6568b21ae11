/*
 * A constant value node that renders through visitor.VisitConstant.
 */
using Utilities;
using Core2;

namespace TalreVia.Expressions
{
	public class Constant : Expression
	{
		public Constant(Antlr.Runtime.IToken t): base(t)
		{
		}

		/// <summary>
		/// Starts with type 109 and the ahpr() text, then takes the text of exp, or of exp's only
		/// child, when that node is a SeparatedKeyword; otherwise the ahpr() text stays.
		/// </summary>
		public Constant(Expression exp): base(new Antlr.Runtime.CommonToken(109, ResourceKeys.ahpr()))
		{
			if (CodeGen.Pages.SeparatedKeyword.IsSeparatedKeywordNode(exp))
			{
				base.token.Text = exp.ToString();
			}
			else if (exp != null && exp._children != null && exp._children.Count == 1 && CodeGen.Pages.SeparatedKeyword.IsSeparatedKeywordNode(exp._children[0]))
			{
				base.token.Text = exp._children[0].ToString();
			}
		}

		public override Expression DupNode()
		{
			return new Constant(base.Token);
		}

		public override void VisitSql(ISqlVisitor visitor)
		{
			visitor.VisitConstant(this);
		}

		internal static bool IsConstantNode(Expression expression)
		{
			if (expression == null || expression.IsNil)
			{
				return false;
			}
			// A runtime type check, so subclasses count too, whatever their token type.
			return expression is Constant;
		}
	}
}
