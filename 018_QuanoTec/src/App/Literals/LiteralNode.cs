/*
 * A SeparatedKeyword leaf, built by LiteralFactory for token type 32, that writes its current text
 * straight into the SQL output.
 */
using TalreVia;
using Utilities;
using CodeGen.Pages;
using Antlr.Runtime;
using Core2;

namespace App.Literals
{
	internal class LiteralNode : SeparatedKeyword
	{
		internal LiteralNode(IToken token): base(token, string.Empty, false, null)
		{
		}

		internal LiteralNode(IToken token, string text): base(token, text, false, null)
		{
		}

		public override Expression DupNode()
		{
			// Passes the current ToString() text, so the copy keeps whatever text this node holds.
			return new LiteralNode(base.Token, this.ToString());
		}

		public override void VisitSql(ISqlVisitor visitor)
		{
			visitor.Sql(this.ToString());
		}
	}
}
