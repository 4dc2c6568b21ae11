/*
 * Node for a named function or method declaration. FunctionExpression.CopyTo also fills an
 * instance of this class, and marks it as not a declaration. Parameters, Throws and the body are
 * set after construction, and IsConstructor records whether a return type was written.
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
	public class FunctionDeclarationStatement : Statement, IFunctionDeclaration
	{
		/// <summary>
		/// The constructor sets this to true; FunctionExpression.CopyTo sets it to false on the
		/// instance it fills.
		/// </summary>
		internal bool IsDeclaration;

		private Modifiers modifiers;

		private MemType returnType;

		private TypeParameters typeParameters;

		public MethodDeclarationType MethodDeclarationType { get; set; }

		public string Name { get; set; }

		public List<FormalParameter> Parameters { get; set; }

		public Statement Statement { get; set; }

		/// <summary>
		/// 没有声明返回类型（类中即构造函数）；给出返回类型或 void 时为 false
		/// </summary>
		internal bool IsConstructor = true;

		// 调用处使用的同义名
		internal bool RawReturn { get { return IsConstructor; } set { IsConstructor = value; } }
		internal bool IsUntyped { get { return IsConstructor; } set { IsConstructor = value; } }
		/// <summary>
		/// RawReturn, IsUntyped and Flag all read and write IsConstructor, so setting any one of
		/// them changes all four.
		/// </summary>
		internal bool Flag { get { return IsConstructor; } set { IsConstructor = value; } }

		internal bool IsClosureMethod
		{
			get { return MethodDeclarationType == MethodDeclarationType.ClosureMethod; }
		}

		internal FunctionDeclarationStatement()
		{
			// The default kind is Method. IsClosureMethod is true only when MethodDeclarationType
			// is ClosureMethod. UseParameters is not created here and stays null unless assigned.
			this.IsDeclaration = true;
			this.MethodDeclarationType = MethodDeclarationType.Method;
			this.Parameters = new List<FormalParameter>();
			this.Throws = new List<MemType>();
		}

		[DebuggerStepThrough]
		internal override void Accept(Storage.IStatementVisitor visitor)
		{
			visitor.Visit(this);
		}

		internal Modifiers GetModifiers()
		{
			return this.modifiers;
		}

		internal void SetModifiers(Modifiers value)
		{
			this.modifiers = value;
		}

		internal MemType GetReturnType()
		{
			return this.returnType;
		}

		internal void SetReturnType(MemType value)
		{
			this.returnType = value;
		}

		internal TypeParameters GetTypeParameters()
		{
			return this.typeParameters;
		}

		internal void SetTypeParameters(TypeParameters value)
		{
			this.typeParameters = value;
		}

		internal override void CopyTo(Statement comp)
		{
			// comp must be a FunctionDeclarationStatement, or each cast throws
			// InvalidCastException. The Parameters list, the body and UseParameters are shared by
			// reference rather than copied. Throws and IsConstructor are not transferred.
			base.CopyTo(comp);
			((FunctionDeclarationStatement)comp).IsDeclaration = this.IsDeclaration;
			((FunctionDeclarationStatement)comp).MethodDeclarationType = this.MethodDeclarationType;
			((FunctionDeclarationStatement)comp).Name = this.Name;
			((FunctionDeclarationStatement)comp).Parameters = this.Parameters;
			((FunctionDeclarationStatement)comp).Statement = this.Statement;
			((FunctionDeclarationStatement)comp).SetModifiers(this.GetModifiers());
			((FunctionDeclarationStatement)comp).SetReturnType(this.GetReturnType());
			((FunctionDeclarationStatement)comp).SetTypeParameters(this.GetTypeParameters());
			((FunctionDeclarationStatement)comp).UseParameters = this.UseParameters;
		}

		internal void SetParameterNames(List<string> parameters)
		{
			this.Parameters = new List<FormalParameter>();
			// A null or empty list leaves Parameters empty rather than null. Each name becomes a
			// FormalParameter with no type, so ["a","b"] gives two untyped parameters, a and b.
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

		public List<MemType> Throws { get; set; }

		public List<FormalParameter> UseParameters { get; internal set; }

		/// <summary>
		/// AddThrows and AddThrowsEntry both append mt to Throws, which the constructor creates.
		/// </summary>
		internal void AddThrows(MemType mt)
		{
			this.Throws.Add(mt);
		}

		internal void AddThrowsEntry(MemType mt)
		{
			this.Throws.Add(mt);
		}
	}
}
