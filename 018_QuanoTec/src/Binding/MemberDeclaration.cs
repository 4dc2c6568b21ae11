/*
 * Holds one member declaration as the binder builds it. Modifiers, name, the member's own type and
 * type parameters are set through accessor pairs, further types collect in MemTypes, and ClassBody
 * holds the nested member statements. Accept hands the node to visitor.Visit.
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
	internal class MemberDeclaration : Statement
	{
		private Modifiers modifiers;

		private string name;

		private MemType memType;

		private TypeParameters typeParameters;

		internal List<MemType> MemTypes;

		/// <summary>
		/// 类体：成员声明列表
		/// </summary>
		internal StatementList ClassBody;

		// 调用处使用的同义名
		internal StatementList Body { get { return ClassBody; } }
		/// <summary>
		/// Body and ContentBlock both return the ClassBody field itself, so all three read the same
		/// list. ClassBody is never created here and stays null until a caller assigns it.
		/// </summary>
		internal StatementList ContentBlock { get { return ClassBody; } }

		internal Modifiers GetModifiers()
		{
			return this.modifiers;
		}

		internal void SetModifiers(Modifiers value)
		{
			this.modifiers = value;
		}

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

		internal MemType GetMemType()
		{
			return this.memType;
		}

		internal void SetMemType(MemType value)
		{
			this.memType = value;
		}

		internal TypeParameters GetTypeParameters()
		{
			return this.typeParameters;
		}

		internal void SetTypeParameters(TypeParameters value)
		{
			this.typeParameters = value;
		}

		/// <summary>
		/// Appends in the given order and keeps duplicates; List.AddRange throws
		/// ArgumentNullException when types is null.
		/// </summary>
		internal void AddMemTypes(List<MemType> types)
		{
			this.MemTypes.AddRange(types);
		}

		public MemberDeclaration()
		{
			// MemTypes is created here so AddMemTypes can append without a null check.
			this.MemTypes = new List<MemType>();
		}
	}
}
