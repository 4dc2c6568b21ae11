using System.Collections.Generic;
using DallaRen.Expressions;
using Antlr.Runtime;
using Newtonsoft.Json;
using DataAccess;
using System.Runtime.CompilerServices;
using System.Collections.Concurrent;
using Core2;
namespace Binding
{
	/// <summary>
	/// Holds scoped statements in insertion order. The list is created empty and is never null
	/// unless reassigned.
	/// </summary>
	internal class StatementList : Statement
	{
		internal List<ScopedStatement> Items;

		internal override void Accept(Storage.IStatementVisitor visitor)
		{
			// The cast picks the visitor's general Statement overload. Items are not visited by
			// this method.
			visitor.Visit((Statement)this);
		}

		public StatementList()
		{
			this.Items = new List<ScopedStatement>();
		}
	}
}
