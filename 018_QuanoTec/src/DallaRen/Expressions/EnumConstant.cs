/*
 * One enum member: a name plus an optional value expression, which stays null when SetValue is
 * never called. Accept hands the node to visitor.Visit.
 */
using DallaRen.Expressions;
using Antlr.Runtime;
using Newtonsoft.Json;
using DataAccess;
using System.Runtime.CompilerServices;
using System.Collections.Concurrent;
using Core2;
namespace DallaRen.Expressions
{
	public class EnumConstant : Statement
	{
		private string name;

		private Expression value;

		internal string GetName()
		{
			return this.name;
		}

		internal void SetName(string newName)
		{
			this.name = newName;
		}

		internal Expression GetValue()
		{
			return this.value;
		}

		internal void SetValue(Expression newValue)
		{
			this.value = newValue;
		}

		internal override void Accept(Storage.IStatementVisitor visitor)
		{
			visitor.Visit(this);
		}
	}
}
