/*
 * An expression made of a sequence of statements, kept in order in one list that starts empty.
 * SetStatements swaps in a whole new list rather than copying items into the old one. SequenceItem
 * pairs a statement with its position.
 */
using System;
using System.Collections.Generic;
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
	public class CommaOperatorStatement : Expression
	{
		private List<Statement> statements;

		internal List<Statement> GetStatements()
		{
			return this.statements;
		}

		internal void SetStatements(List<Statement> value)
		{
			this.statements = value;
		}

		internal CommaOperatorStatement()
		{
			this.SetStatements(new List<Statement>());
		}

		/// <summary>
		/// DebuggerStepThrough makes the debugger step over this dispatch instead of stopping in
		/// it.
		/// </summary>
		[DebuggerStepThrough]
		internal override void Accept(Storage.IStatementVisitor visitor)
		{
			visitor.Visit(this);
		}

		/// <summary>
		/// Index and statement are fixed once the constructor runs, because both setters are
		/// private.
		/// </summary>
		private class SequenceItem
		{
			private int index;

			private Statement statement;

			internal int GetIndex()
			{
				return this.index;
			}

			private void SetIndex(int value)
			{
				this.index = value;
			}

			internal Statement GetStatement()
			{
				return this.statement;
			}

			private void SetStatement(Statement value)
			{
				this.statement = value;
			}

			internal SequenceItem(int index, Statement exp)
			{
				this.SetIndex(index);
				this.SetStatement(exp);
			}
		}
	}
}
