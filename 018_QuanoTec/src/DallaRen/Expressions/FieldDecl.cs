/*
 * A field declaration: modifiers, a kind in DeclType, an optional property declaration, and one
 * variable declarator for each name declared together, kept in Variables.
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
	public class FieldDecl : Statement
	{
		private Modifiers modifiers;

		private PropertyDeclarationExpression propertyDeclaration;

		internal List<VariableDeclarationStatement> Variables;

		/// <summary>
		/// 字段的种类
		/// </summary>
		internal FieldDeclType DeclType;

		// 调用处使用的同义名
		internal List<VariableDeclarationStatement> Declarators { get { return Variables; } }
		/// <summary>
		/// Declarators and Vars return the Variables field itself, so they show the same list and
		/// all later additions. The constructor creates it, so none of the three is null at start.
		/// </summary>
		internal List<VariableDeclarationStatement> Vars { get { return Variables; } }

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

		internal PropertyDeclarationExpression GetPropertyDeclaration()
		{
			return this.propertyDeclaration;
		}

		internal void SetPropertyDeclaration(PropertyDeclarationExpression value)
		{
			this.propertyDeclaration = value;
		}

		public FieldDecl()
		{
			this.Variables = new List<VariableDeclarationStatement>();
		}
	}
}
