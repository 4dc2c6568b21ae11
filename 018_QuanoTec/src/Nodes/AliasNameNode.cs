/*
 * Holds a keyword text taken from a type-6 token and a name taken from a type-93 or type-82 token,
 * collected from added nodes instead of attaching them as children; Column keeps one of these as
 * its alias and renders it after the column.
 */
using System;
using Core2;
using Utilities;
using TalreVia;

namespace Nodes
{
	internal class AliasNameNode : Expression
	{
		private string asKeyword;

		private string aliasName;

		internal AliasNameNode(Antlr.Runtime.IToken token): base(token)
		{
			base.Token.Text = ResourceKeys.ahpr();
		}

		/// <summary>
		/// Later tokens of the same kind overwrite earlier ones; tokens of other types are ignored.
		/// </summary>
		private void ApplyToken(Antlr.Runtime.IToken token)
		{
			if (token.Type == 6)
			{
				this.asKeyword = token.Text;
				return;
			}
			if (token.Type == 93 || token.Type == 82)
			{
				this.aliasName = token.Text;
			}
		}

		/// <summary>
		/// Looks at t and its direct children only; deeper nodes are dropped and nothing is
		/// attached, so this node gets no children through this method.
		/// </summary>
		public override void AddChild(Expression t)
		{
			if (t == null)
			{
				return;
			}
			if (!t.IsNil)
			{
				this.ApplyToken(t.Token);
			}
			if (t._children != null && t._children.Count > 0)
			{
				for (int index = 0; index < t._children.Count; index++)
				{
					if (!t._children[index].IsNil)
					{
						this.ApplyToken(t._children[index].Token);
					}
				}
			}
		}

		public override Expression DupNode()
		{
			AliasNameNode copy = new AliasNameNode(base.Token);
			copy.asKeyword = this.asKeyword;
			copy.aliasName = this.aliasName;
			return copy;
		}

		/// <summary>
		/// With no keyword the result is just the name, which is null if no name token ever
		/// arrived.
		/// </summary>
		public override string ToString()
		{
			if (this.asKeyword != null)
			{
				return this.asKeyword + ResourceKeys.aiym() + this.aliasName;
			}
			return this.aliasName;
		}

		public override void VisitSql(ISqlVisitor visitor)
		{
			visitor.Sql(this.ToString());
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal string AliasText()
		{
			return this.aliasName;
		}

		internal static bool IsIdentifierToken(Expression expression)
		{
			if (expression == null || expression.IsNil)
			{
				return false;
			}
			return expression.Token.Type == 9;
		}
	}
}
