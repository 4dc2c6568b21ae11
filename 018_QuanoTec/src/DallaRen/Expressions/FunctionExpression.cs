/*
 * Node for a closure or anonymous function expression. It carries parameters, a body, an optional
 * name and the parameters captured through use. CopyTo transfers these into a
 * FunctionDeclarationStatement.
 */
using System;
using System.Collections.Generic;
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
	public class FunctionExpression : Expression, IFunctionDeclaration
	{
		public List<FormalParameter> Parameters { get; set; }

		public Statement Statement { get; set; }

		public string Name { get; set; }

		public MethodDeclarationType MethodDeclarationType { get; set; }

		public List<FormalParameter> UseParameters { get; set; }

		internal FunctionExpression()
		{
			// Starts as ClosureMethod with empty Parameters and UseParameters lists, so readers
			// need no null checks.
			this.MethodDeclarationType = MethodDeclarationType.ClosureMethod;
			this.Parameters = new List<FormalParameter>();
			this.UseParameters = new List<FormalParameter>();
		}

		[DebuggerStepThrough]
		internal override void Accept(Storage.IStatementVisitor visitor)
		{
			visitor.Visit(this);
		}

		internal void SetParameterNames(List<string> parameters)
		{
			this.Parameters = new List<FormalParameter>();
			if (parameters != null && parameters.Count > 0)
			{
				foreach (string par in parameters)
				{
					FormalParameter parameter = new FormalParameter();
					parameter.SetName(par);
					this.Parameters.Add(parameter);
				}
			}
		}

		internal void SetParameterNames(List<FormalParameter> parameters)
		{
			this.Parameters = new List<FormalParameter>();
			// Keeps the given FormalParameter objects themselves without cloning them; a null list
			// makes AddRange throw ArgumentNullException.
			this.Parameters.AddRange(parameters);
		}

		internal void SetSingleParameter(string par)
		{
			// Replaces any existing parameters with exactly one untyped parameter named par.
			this.Parameters = new List<FormalParameter>();
			FormalParameter parameter = new FormalParameter();
			parameter.SetName(par);
			this.Parameters.Add(parameter);
		}

		internal override void CopyTo(Statement comp)
		{
			// comp must be a FunctionDeclarationStatement. The copy is marked as not a declaration
			// and gets a new Modifiers instance. Its return type and type parameters are left as
			// they were on comp, and the lists are shared by reference.
			base.CopyTo(comp);
			((FunctionDeclarationStatement)comp).IsDeclaration = false;
			((FunctionDeclarationStatement)comp).MethodDeclarationType = this.MethodDeclarationType;
			((FunctionDeclarationStatement)comp).Name = this.Name;
			((FunctionDeclarationStatement)comp).Parameters = this.Parameters;
			((FunctionDeclarationStatement)comp).Statement = this.Statement;
			((FunctionDeclarationStatement)comp).SetModifiers(new Modifiers());
			((FunctionDeclarationStatement)comp).UseParameters = this.UseParameters;
		}

		internal void SetUseParameters(List<FormalParameter> list)
		{
			this.UseParameters = new List<FormalParameter>();
			if (list != null && list.Count > 0)
			{
				foreach (FormalParameter fp in list)
				{
					// Sets every captured parameter to variadic, which changes the caller's
					// FormalParameter objects themselves. A null or empty list gives an empty
					// UseParameters.
					fp.SetIsVariadic(true);
					this.UseParameters.Add(fp);
				}
			}
		}
	}
}
