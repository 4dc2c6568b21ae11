/*
 * Wraps a column reference text and splits it at the last dot into qualifier and base name,
 * treating a trailing '*' as a wildcard; Column uses these helpers to render and query its name.
 */
using System;
using TalreVia;
using Utilities;
using CodeGen.Pages;
using Core2;

namespace Nodes
{
	internal class ColumnNameNode : Expression
	{
		internal ColumnNameNode(Antlr.Runtime.IToken token): base(token)
		{
		}

		public override Expression DupNode()
		{
			return new ColumnNameNode(base.Token);
		}

		internal static bool IsColumnNameToken(Expression expression)
		{
			if (expression == null || expression.IsNil)
			{
				return false;
			}
			return expression.Token.Type == 93 || expression.Token.Type == 82;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal string NameText()
		{
			return base.Text;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal bool HasQualifier()
		{
			if (string.IsNullOrEmpty(base.Text) || base.Text.IndexOf('.') < 0)
			{
				return false;
			}
			return true;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal string QualifierName()
		{
			if (!this.HasQualifier())
			{
				return null;
			}
			// Splits at the last dot: "s.t.c" gives qualifier "s.t", and BaseName gives "c".
			return base.Text.Substring(0, base.Text.LastIndexOf('.'));
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal bool IsNotWildcard()
		{
			return !this.IsWildcard();
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal string BaseName()
		{
			if (this.IsWildcard())
			{
				return null;
			}
			if (!this.HasQualifier())
			{
				return base.Text;
			}
			int dotIndex = base.Text.LastIndexOf('.');
			return base.Text.Substring(dotIndex + 1);
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal bool IsWildcard()
		{
			// Reads the last character, so empty text throws IndexOutOfRangeException; IsWildcard,
			// IsNotWildcard, BaseName and VisitSql all need a non-empty name.
			return base.Text[base.Text.Length - 1] == '*';
		}

		/// <summary>
		/// For "t.*" this writes Table("t"), the aige() text, then the ajsi() text; for an
		/// unqualified name the qualifier passed to Column is null.
		/// </summary>
		public override void VisitSql(ISqlVisitor visitor)
		{
			if (this.HasQualifier())
			{
				visitor.Table(this.QualifierName());
				visitor.Sql(ResourceKeys.aige());
			}
			if (this.IsWildcard())
			{
				visitor.Sql(ResourceKeys.ajsi());
				return;
			}
			visitor.Column(this.QualifierName(), this.BaseName(), false);
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal static int ColumnNameTokenType()
		{
			return 82;
		}
	}
}
