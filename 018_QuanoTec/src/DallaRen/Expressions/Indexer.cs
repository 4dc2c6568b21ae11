/*
 * A property-path node for index access that stores the index expression and implements
 * IPropertyNode, as Identifier does.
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
	public class Indexer : Expression, Utilities.IPropertyNode
	{
		private Expression index;

		internal Indexer()
		{
		}

		internal Indexer(Expression index)
		{
			this.SetIndex(index);
		}

		internal Expression GetIndex()
		{
			return this.index;
		}

		internal void SetIndex(Expression value)
		{
			this.index = value;
		}

		public override string ToString()
		{
			// Builds the text from two ResourceKeys strings around the index's own text, then
			// appends the base ToString result. A null index throws NullReferenceException.
			return ResourceKeys.ajzs() + this.GetIndex().ToString() + ResourceKeys.apxo() + base.ToString();
		}

		[DebuggerStepThrough]
		internal override void Accept(Storage.IStatementVisitor visitor)
		{
			visitor.Visit(this);
		}
	}
}
