/*
 * A named reference in an expression that also implements IPropertyNode. The name comes from the
 * constructor or SetName, and ToString returns it unchanged, or null when the parameterless
 * constructor was used and no name was set.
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
	public class Identifier : Expression, Utilities.IPropertyNode
	{
		private string name;

		internal Identifier(string name)
		{
			this.SetName(name);
		}

		internal Identifier()
		{
		}

		internal string GetName()
		{
			return this.name;
		}

		internal void SetName(string value)
		{
			this.name = value;
		}

		public override string ToString()
		{
			return this.GetName();
		}

		[DebuggerStepThrough]
		internal override void Accept(Storage.IStatementVisitor visitor)
		{
			visitor.Visit(this);
		}
	}
}
