/*
 * An enum declaration with a name, modifiers and constants. The constructor creates the constant
 * list, and AddConstant appends in call order without checking for repeated names, so a name added
 * twice appears twice.
 */
using System.Collections.Generic;
using DallaRen.Expressions;
using Antlr.Runtime;
using Newtonsoft.Json;
using DataAccess;
using System.Runtime.CompilerServices;
using System.Collections.Concurrent;
using Core2;
namespace DallaRen.Expressions
{
	public class EnumDeclaration : Statement
	{
		private string name;

		private Modifiers modifiers;

		internal List<EnumConstant> Constants;

		internal string GetName()
		{
			return this.name;
		}

		internal void SetName(string value)
		{
			this.name = value;
		}

		internal Modifiers GetModifiers()
		{
			return this.modifiers;
		}

		internal void SetModifiers(Modifiers value)
		{
			this.modifiers = value;
		}

		internal override void Accept(Storage.IStatementVisitor visitor)
		{
			visitor.Visit(this);
		}

		internal void AddConstant(EnumConstant constant)
		{
			this.Constants.Add(constant);
		}

		public EnumDeclaration()
		{
			this.Constants = new List<EnumConstant>();
		}
	}
}
