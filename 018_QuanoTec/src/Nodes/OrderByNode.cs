/*
 * Node for token type 49 that writes its own text and a space and then passes its children to
 * InternalVisitSql; KeywordListNode uses IsOrderByToken to space such children differently.
 */
using System;
using TalreVia;
using TalreVia.Expressions;
using Antlr.Runtime.Misc;
using Utilities;
using CodeGen.Pages;
using Antlr.Runtime.Tree;
using Core2;

namespace Nodes
{
	internal class OrderByNode : Expression
	{
		internal OrderByNode(Antlr.Runtime.IToken token): base(token)
		{
		}

		public override Expression DupNode()
		{
			return new OrderByNode(base.Token);
		}

		internal static bool IsOrderByToken(Expression expression)
		{
			if (expression == null || expression.IsNil)
			{
				return false;
			}
			return expression.Token.Type == 49;
		}

		public override void VisitSql(ISqlVisitor visitor)
		{
			visitor.Sql(this.ToString());
			visitor.Space();
			this.InternalVisitSql(visitor, false, null);
		}
	}
}
