/*
 * Node for an if statement with a condition, a then branch and an else branch, each null until
 * set. IsIfElse marks an if that is the else branch of another if; it defaults to false, and
 * nothing in this class sets it.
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
	public class IfStatement : Statement
	{
		private Expression condition;

		private Statement thenBranch;

		private Statement elseBranch;

		/// <summary>
		/// 是否为另一 if 的 else 分支（else if）
		/// </summary>
		internal bool IsIfElse;

		internal Expression GetCondition()
		{
			return this.condition;
		}

		internal void SetCondition(Expression value)
		{
			this.condition = value;
		}

		internal Statement GetThenBranch()
		{
			return this.thenBranch;
		}

		internal void SetThenBranch(Statement value)
		{
			this.thenBranch = value;
		}

		internal Statement GetElseBranch()
		{
			return this.elseBranch;
		}

		internal void SetElseBranch(Statement value)
		{
			this.elseBranch = value;
		}

		[DebuggerStepThrough]
		internal override void Accept(Storage.IStatementVisitor visitor)
		{
			visitor.Visit(this);
		}
	}
}
