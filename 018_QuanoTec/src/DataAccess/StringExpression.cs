/*
 * Holds a string value as an expression. The constructor stores the value, and ToString returns it
 * unchanged, so a null value gives null. Accept hands the node to visitor.Visit.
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
	internal class StringExpression : Expression
	{
		private string value;

		internal StringExpression(string name)
		{
			this.SetValue(name);
		}

		internal string GetValue()
		{
			return this.value;
		}

		internal void SetValue(string newValue)
		{
			this.value = newValue;
		}

		public override string ToString()
		{
			return this.GetValue();
		}

		[DebuggerStepThrough]
		internal override void Accept(Storage.IStatementVisitor visitor)
		{
			visitor.Visit(this);
		}
	}
}
