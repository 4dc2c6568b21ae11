/*
 * One function parameter: a name, a declared type, annotations and a variadic flag. Annotations
 * starts as an empty list. The type stays null when the parameter is built from a bare name, as
 * the SetParameterNames methods of the function nodes do.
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
	public class FormalParameter : Expression
	{
		private string name;

		private MemType parameterType;

		internal List<Annotation> Annotations;

		private bool isVariadic;

		internal string GetName()
		{
			return this.name;
		}

		internal void SetName(string value)
		{
			this.name = value;
		}

		internal override void Accept(Storage.IStatementVisitor visitor)
		{
			visitor.Visit(this);
		}

		internal MemType GetParameterType()
		{
			return this.parameterType;
		}

		internal void SetParameterType(MemType value)
		{
			this.parameterType = value;
		}

		internal bool IsVariadic()
		{
			return this.isVariadic;
		}

		/// <summary>
		/// FunctionExpression.SetUseParameters sets this to true for every parameter it receives.
		/// </summary>
		internal void SetIsVariadic(bool value)
		{
			this.isVariadic = value;
		}

		public FormalParameter()
		{
			this.Annotations = new List<Annotation>();
		}
	}
}
