/*
 * Node for token type 41 that renders its own text followed by its children, and collects the
 * tables it names either directly or inside CombinedKeywordList children.
 */
using System;
using System.Collections.Generic;
using TalreVia;
using Nodes;
using Utilities;
using Core2;

namespace Nodes
{
	internal class FromClauseNode : Expression
	{
		internal FromClauseNode(Expression expression): base(expression.Token)
		{
		}

		internal FromClauseNode(Antlr.Runtime.IToken token): base(token)
		{
		}

		public override Expression DupNode()
		{
			return new FromClauseNode(this);
		}

		public override void VisitSql(ISqlVisitor visitor)
		{
			visitor.Sql(this.ToString());
			visitor.Space();
			int i = 0;
			while (this._children != null && i < this._children.Count)
			{
				// A table child after the first gets the aixa() text before it; every other child,
				// the first included, gets a visitor Space() call instead.
				if (i != 0 && TalreVia.Expressions.Table.IsTableNode(this._children[i]))
				{
					visitor.Sql(ResourceKeys.aixa());
				}
				else
				{
					visitor.Space();
				}
				this._children[i].VisitSql(visitor);
				i++;
			}
		}

		internal static bool IsFromToken(Expression expression)
		{
			if (expression == null || expression.IsNil)
			{
				return false;
			}
			return expression.Token.Type == 41;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal IList<TalreVia.Expressions.Table> TableList()
		{
			IList<TalreVia.Expressions.Table> tables = new List<TalreVia.Expressions.Table>();
			if (this._children == null || this._children.Count <= 0)
			{
				return tables;
			}
			foreach (Expression child in this)
			{
				if (TalreVia.Expressions.Table.IsTableNode(child))
				{
					tables.Add(child as TalreVia.Expressions.Table);
				}
				else if (CodeGen.Pages.CombinedKeywordList.IsTableNode(child))
				{
					TalreVia.Expressions.Table table = (child as CodeGen.Pages.CombinedKeywordList).GetTable();
					if (table != null)
					{
						tables.Add(table);
					}
				}
			}
			return tables;
		}
	}
}
