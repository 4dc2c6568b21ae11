/*
 * Node for a do-while loop holding a condition expression and a body statement. Both are given at
 * construction because there is no parameterless constructor, and Accept hands the node to
 * visitor.Visit.
 */
using System;
using DallaRen.Expressions;
using System.Diagnostics;
using Antlr.Runtime;
using Newtonsoft.Json;
using DataAccess;
using System.Runtime.CompilerServices;
using System.Collections.Concurrent;
using Core2;
namespace DallaRen.Expressions
{
	[Serializable]
	public class DoWhileStatement : Statement
	{
		private Expression condition;

		private Statement body;

		internal Expression GetCondition()
		{
			return this.condition;
		}

		internal void SetCondition(Expression value)
		{
			this.condition = value;
		}

		internal Statement GetBody()
		{
			return this.body;
		}

		internal void SetBody(Statement value)
		{
			this.body = value;
		}

		internal DoWhileStatement(Expression cond, Statement stmt)
		{
			// Either argument may be null; nothing here checks them.
			this.SetCondition(cond);
			this.SetBody(stmt);
		}

		[DebuggerStepThrough]
		internal override void Accept(Storage.IStatementVisitor visitor)
		{
			visitor.Visit(this);
		}
	}
}
