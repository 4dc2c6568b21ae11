/*
 * Node for a classic for loop. Condition and increment are stored as statements rather than
 * expressions, so either can hold any statement node. Initialisation and body are public
 * auto-properties, the class implements IStatementHolder, and every part is null until assigned.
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
	public class ForStatement : Statement, Utilities.IStatementHolder
	{
		private Statement condition;

		private Statement increment;

		public Statement InitialisationStatement { get; set; }

		internal Statement GetCondition()
		{
			return this.condition;
		}

		internal void SetCondition(Statement value)
		{
			this.condition = value;
		}

		internal Statement GetIncrement()
		{
			return this.increment;
		}

		internal void SetIncrement(Statement value)
		{
			this.increment = value;
		}

		public Statement Statement { get; set; }

		internal ForStatement()
		{
		}

		[DebuggerStepThrough]
		internal override void Accept(Storage.IStatementVisitor visitor)
		{
			visitor.Visit(this);
		}
	}
}
