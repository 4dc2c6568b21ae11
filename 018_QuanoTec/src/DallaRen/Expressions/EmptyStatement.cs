/*
 * Node for an empty statement. It holds no data and is also the base of FunctionStatement, which
 * overrides Accept.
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
	public class EmptyStatement : Statement
	{
		[DebuggerStepThrough]
		internal override void Accept(Storage.IStatementVisitor visitor)
		{
			visitor.Visit(this);
		}
	}
}
