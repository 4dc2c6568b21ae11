/*
 * Node for a for-each-in loop: the loop variable type, the collection expression, an
 * initialisation statement and the body statement. The last two are public auto-properties, and
 * the class implements IStatementHolder. All four values stay null until set.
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
	public class ForEachInStatement : Statement, Utilities.IStatementHolder
	{
		private MemType variableType;

		private Expression collection;

		public Statement InitialisationStatement { get; set; }

		internal MemType GetVariableType()
		{
			return this.variableType;
		}

		internal void SetVariableType(MemType value)
		{
			this.variableType = value;
		}

		internal Expression GetCollection()
		{
			return this.collection;
		}

		internal void SetCollection(Expression value)
		{
			this.collection = value;
		}

		public Statement Statement { get; set; }

		internal ForEachInStatement()
		{
		}

		[DebuggerStepThrough]
		internal override void Accept(Storage.IStatementVisitor visitor)
		{
			visitor.Visit(this);
		}
	}
}
