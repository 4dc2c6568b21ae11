/*
 * A CombinedKeywords node, built for token type 46, that folds children of token types 42 and 16
 * into its own text, keeps all other children attached, and renders that text followed by the
 * children.
 */
using System;
using System.Data.SqlTypes;
using System.Text;
using TalreVia.Expressions;
using Utilities;
using CodeGen.Pages;
using Nodes;
using Core2;

namespace CodeGen.Pages
{
	internal class KeywordListNode : CombinedKeywords
	{
		internal KeywordListNode(TalreVia.Expression expression): base(expression.Token, string.Empty, false, null, false, new int[]
		{
			42,
			16
		})
		{
		}

		internal KeywordListNode(Antlr.Runtime.IToken token): base(token, string.Empty, false, null, false, new int[]
		{
			42,
			16
		})
		{
		}

		/// <summary>
		/// Puts the ResourceKeys.aiym() text before every folded token except the first; with
		/// tokens A then B the text becomes A, then aiym(), then B.
		/// </summary>
		protected override bool PreCombine(int count, StringBuilder builder, Antlr.Runtime.IToken token)
		{
			if (count > 0)
			{
				builder.Append(ResourceKeys.aiym());
			}
			return true;
		}

		public override TalreVia.Expression DupNode()
		{
			return new KeywordListNode(this);
		}

		public override void VisitSql(TalreVia.ISqlVisitor visitor)
		{
			visitor.Sql(this.ToString());
			visitor.Space();
			int i = 0;
			while (this._children != null && i < this._children.Count)
			{
				// Children after the first get the aixa() text before them unless they are
				// order-by nodes (type 49), which get an extra space instead, even in first
				// position.
				if (i != 0 && !OrderByNode.IsOrderByToken(this._children[i]))
				{
					visitor.Sql(ResourceKeys.aixa());
				}
				else if (OrderByNode.IsOrderByToken(this._children[i]))
				{
					visitor.Space();
				}
				this._children[i].VisitSql(visitor);
				i++;
			}
		}

		/// <summary>
		/// True only for type 46, the key under which KeywordsFactory builds this node.
		/// </summary>
		internal static bool IsKeywordToken(TalreVia.Expression expression)
		{
			if (expression == null || expression.IsNil)
			{
				return false;
			}
			return expression.Token.Type == 46;
		}
	}
}
