/*
 * An identifier that names a class, optionally with generic type arguments and the class it is
 * referenced from inside; its text is the Identifier name.
 */
using System;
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
	[Serializable]
	public class ClassIdentifier : Identifier
	{
		internal List<MemType> TypeArguments;

		/// <summary>
		/// 在类内部引用时所在的类
		/// </summary>
		internal DallaRen.Native.JsConstructor ThisClass;

		internal ClassIdentifier(string id) : base(id)
		{
		}

		/// <summary>
		/// Chains to the name-only constructor first, then stores chs as given. The other two
		/// constructors leave TypeArguments null.
		/// </summary>
		internal ClassIdentifier(string id, List<MemType> chs) : this(id)
		{
			this.TypeArguments = chs;
		}

		internal ClassIdentifier()
		{
		}

		public override string ToString()
		{
			// Returns only the name, without type arguments; an instance built without a name
			// yields null.
			return this.GetName();
		}

		internal override void Accept(Storage.IStatementVisitor visitor)
		{
			visitor.Visit(this);
		}
	}
}
