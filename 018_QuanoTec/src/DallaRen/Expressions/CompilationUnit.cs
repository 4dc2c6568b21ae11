/*
 * Root node for one parsed source. It keeps the namespace, the owning script item, type
 * declarations, annotations, import and include strings, and the text of code blocks the parser
 * captured. The qualified name is built from the namespace and the first type declaration's name.
 * The constructor creates every list empty, so the adders need no null checks.
 */
using System;
using System.Collections.Generic;
using DallaRen.Expressions;
using Antlr.Runtime;
using Newtonsoft.Json;
using DataAccess;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Collections.Concurrent;
using Core2;
namespace DallaRen.Expressions
{
	public class CompilationUnit : Statement
	{
		internal List<TypeDeclaration> TypeDeclarations;

		internal List<string> Imports;

		internal List<string> Includes;

		internal List<Annotation> Annotations;

		private string namespaceName;

		private Utilities.ScriptItem owner;

		internal List<string> CodeBlocks;

		internal override void Accept(Storage.IStatementVisitor visitor)
		{
			visitor.Visit(this);
		}

		internal void AddImport(string import)
		{
			// List.Contains compares strings exactly, so two imports that differ only in case or
			// spacing are both kept.
			if (!this.Imports.Contains(import))
			{
				this.Imports.Add(import);
			}
		}

		internal string GetNamespace()
		{
			return this.namespaceName;
		}

		internal void SetNamespace(string value)
		{
			this.namespaceName = value;
		}

		internal Utilities.ScriptItem GetOwner()
		{
			return this.owner;
		}

		internal void SetOwner(Utilities.ScriptItem value)
		{
			this.owner = value;
		}

		internal List<string> GetImportNames()
		{
			List<string> names = new List<string>();
			// Reads Includes, not Imports. Whitespace is trimmed before quotes, so ` "util" `
			// becomes util, but `" util "` becomes ` util ` because its spaces sit inside the
			// quotes. A null entry throws NullReferenceException.
			foreach (string str in this.Includes)
			{
				string trimmed = str.Trim().Trim('"');
				names.Add(trimmed);
			}
			return names;
		}

		internal string GetQualifiedName()
		{
			string typeName = this.GetFirstTypeName();
			// Returns null when there are no type declarations or the first name is null or empty.
			// A null namespace concatenates as an empty string, leaving the ResourceKeys.aige()
			// text followed by the name.
			if (string.IsNullOrEmpty(typeName))
			{
				return null;
			}
			return this.GetNamespace() + ResourceKeys.aige() + typeName;
		}

		internal string GetFirstTypeName()
		{
			if (this.TypeDeclarations != null && this.TypeDeclarations.Count > 0)
			{
				return this.TypeDeclarations[0].TypeName();
			}
			return null;
		}

		internal void AddParsedBlock(ZmScriptParser parser, string import, IToken start, IToken stop)
		{
			// Added without the duplicate check that AddImport applies.
			this.Imports.Add(import);
			BlockStatement block = new BlockStatement();
			Utilities.ParserErrorHelper.AddBlockToContext(parser, block, start, stop);
			// The code text is stored only when the helper filled the block with non-empty code;
			// the import above is recorded either way.
			if (!string.IsNullOrEmpty(block.Code))
			{
				this.CodeBlocks.Add(block.Code);
			}
		}

		public CompilationUnit()
		{
			this.TypeDeclarations = new List<TypeDeclaration>();
			this.Imports = new List<string>();
			this.Includes = new List<string>();
			this.Annotations = new List<Annotation>();
			this.CodeBlocks = new List<string>();
		}
	}
}
