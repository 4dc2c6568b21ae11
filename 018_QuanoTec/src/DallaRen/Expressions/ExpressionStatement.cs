/*
 * Wraps an expression so it can stand where a statement is expected. The constructor stores the
 * expression, and SetExpression can replace it later.
 */
using System;
using DallaRen.Expressions;
using Antlr.Runtime;
using Newtonsoft.Json;
using DataAccess;
using System.Runtime.CompilerServices;
using System.Collections.Concurrent;
using Core2;
namespace DallaRen.Expressions
{
	[Serializable]
	public class ExpressionStatement : Statement
	{
		private Expression expression;

		internal Expression GetExpression()
		{
			return this.expression;
		}

		internal void SetExpression(Expression value)
		{
			this.expression = value;
		}

		internal ExpressionStatement(Expression expr)
		{
			this.SetExpression(expr);
		}

		internal override void Accept(Storage.IStatementVisitor visitor)
		{
			visitor.Visit(this);
		}
	}
}
