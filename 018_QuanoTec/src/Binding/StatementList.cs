/*
 * An ordered list of scoped statements that the constructor creates empty; Accept hands the node
 * to visitor.Visit.
 */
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
	internal class StatementList : Statement
	{
		internal List<ScopedStatement> Items;

		// 调用处使用的同义名
		internal List<ScopedStatement> ClassMemberDeclaration { get { return Items; } }
		/// <summary>
		/// Members, Statements and ClassMemberDeclaration all return the same Items instance, so an
		/// item added through one name is seen through every other.
		/// </summary>
		internal List<ScopedStatement> Members { get { return Items; } }
		internal List<ScopedStatement> Statements { get { return Items; } }

		internal override void Accept(Storage.IStatementVisitor visitor)
		{
			visitor.Visit(this);
		}

		public StatementList()
		{
			this.Items = new List<ScopedStatement>();
		}
	}
}
