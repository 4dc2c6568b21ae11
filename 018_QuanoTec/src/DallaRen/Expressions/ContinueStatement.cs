/*
 * Marker node for a continue statement; it carries no data and only hands itself to visitor.Visit.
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
	public class ContinueStatement : Statement
	{
		[DebuggerStepThrough]
		internal override void Accept(Storage.IStatementVisitor visitor)
		{
			visitor.Visit(this);
		}
	}
}
