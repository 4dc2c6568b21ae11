/*
 * Wraps a function declaration as a statement. It derives from EmptyStatement but overrides
 * Accept, so overload resolution for visitor.Visit sees the FunctionStatement type. GetFunction
 * returns the stored declaration, or null until one is set.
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
namespace DataAccess
{
	[Serializable]
	internal class FunctionStatement : EmptyStatement
	{
		private FunctionDeclarationStatement function;

		[DebuggerStepThrough]
		internal override void Accept(Storage.IStatementVisitor visitor)
		{
			visitor.Visit(this);
		}

		internal FunctionDeclarationStatement GetFunction()
		{
			return this.function;
		}

		internal void SetFunction(FunctionDeclarationStatement value)
		{
			this.function = value;
		}

		public FunctionStatement()
		{
		}
	}
}
