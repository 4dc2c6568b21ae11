/*
 * Represents one select-list column: AddChild pulls the column name, wildcard marker and alias out
 * of incoming nodes into fields instead of attaching them, and only leftovers become children.
 * VisitSql then writes the qualifier, the wildcard or column name, the children (wrapped in aiwz()
 * and aixb() when IsGroup is set), and finally the alias. GroupColumn is the same node with
 * IsGroup preset; the adaptor builds it for token type 47 and Column for token type 24.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Utilities;
using Core2;

namespace TalreVia.Expressions
{
	public class Column : Expression
	{
		private Nodes.ColumnNameNode columnName;

		private bool isWildcard;

		private Nodes.AliasNameNode alias;

		private bool isGroup;

		internal Column(Expression expression): base(expression)
		{
			base.Token.Text = string.Empty;
			// The copy shares the source's ColumnNameNode and AliasNameNode objects rather than
			// cloning them.
			Column source = expression as Column;
			if (source != null)
			{
				this.columnName = source.columnName;
				this.isWildcard = source.isWildcard;
				this.alias = source.alias;
				this.isGroup = source.isGroup;
			}
		}

		internal Column(Antlr.Runtime.IToken token): base(token)
		{
			base.Token.Text = string.Empty;
		}

		public override Expression DupNode()
		{
			return new Column(this);
		}

		public bool IsGroup
		{
			get
			{
				return this.isGroup;
			}
			set
			{
				this.isGroup = value;
			}
		}

		/// <summary>
		/// Only a t with fewer than three children is unpacked: name nodes (types 82 and 93) and
		/// alias nodes (type 9) are stored, type 73 sets the wildcard flag, type 31 is consumed,
		/// and anything else goes into rest. If anything was recognised, t itself is discarded and
		/// only rest is attached; otherwise t is attached whole. For example, children [name,
		/// alias] attach nothing, while [name, X] attach X alone.
		/// </summary>
		public override void AddChild(Expression t)
		{
			bool handled = false;
			List<Expression> rest = new List<Expression>();
			if (t == null)
			{
				return;
			}
			if (t._children != null && t._children.Count < 3)
			{
				foreach (Expression child in t._children)
				{
					if (!child.IsNil)
					{
						if (Nodes.ColumnNameNode.IsColumnNameToken(child))
						{
							this.columnName = child as Nodes.ColumnNameNode;
							handled = true;
						}
						else if (child.Token.Type == 73)
						{
							this.isWildcard = true;
							handled = true;
						}
						else if (Nodes.AliasNameNode.IsIdentifierToken(child))
						{
							this.alias = child as Nodes.AliasNameNode;
							handled = true;
						}
						else if (child.Token.Type == 31)
						{
							handled = true;
						}
						else
						{
							rest.Add(child);
						}
					}
				}
			}
			else if (!t.IsNil && CodeGen.Pages.SeparatedKeyword.IsSeparatedKeywordNode(t) && t.Text == ResourceKeys.ajsi())
			{
				this.isWildcard = true;
				handled = true;
			}
			if (!handled)
			{
				this.InternalAddChild(t);
			}
			else
			{
				foreach (Expression other in rest)
				{
					this.InternalAddChild(other);
				}
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal bool HasTableQualifier()
		{
			return this.columnName != null && this.columnName.HasQualifier();
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal string TableName()
		{
			if (!this.HasTableQualifier())
			{
				return null;
			}
			return this.columnName.QualifierName();
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal bool HasSimpleName()
		{
			return this.columnName != null && this.columnName.IsNotWildcard();
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal string SimpleColumnName()
		{
			if (!this.HasSimpleName())
			{
				return null;
			}
			return this.columnName.BaseName();
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal bool HasAlias()
		{
			return this.alias != null;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal string AliasName()
		{
			if (!this.HasAlias())
			{
				return null;
			}
			return this.alias.AliasText();
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal bool IsWildcardColumn()
		{
			// A stored name's own trailing '*' takes priority over the isWildcard flag.
			if (this.HasColumnName())
			{
				return this.columnName.IsWildcard();
			}
			return this.isWildcard;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal bool HasConstantChild()
		{
			if (this._children == null || this._children.Count <= 0)
			{
				return false;
			}
			// Only the first attached child is checked.
			return Constant.IsConstantNode(this._children[0]);
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal bool HasUserVariableChild()
		{
			if (this._children == null || this._children.Count <= 0)
			{
				return false;
			}
			return UserVariable.IsUserVariableNode(this._children[0]);
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal bool HasColumnName()
		{
			return this.columnName != null;
		}

		public override string ToString()
		{
			// Each part gets its own prefix: the name comes after aiym(), the wildcard adds
			// boew(), and the alias comes after aiym(); the result is empty when none of the three
			// was recognised.
			StringBuilder builder = new StringBuilder();
			if (this.columnName != null)
			{
				builder.Append(ResourceKeys.aiym()).Append(this.columnName.ToString());
			}
			if (this.isWildcard)
			{
				builder.Append(ResourceKeys.boew());
			}
			if (this.HasAlias())
			{
				builder.Append(ResourceKeys.aiym()).Append(this.alias.ToString());
			}
			return builder.ToString();
		}

		public override void VisitSql(ISqlVisitor visitor)
		{
			if (this.HasTableQualifier())
			{
				visitor.Table(this.TableName());
				visitor.Sql(ResourceKeys.aige());
			}
			// The wildcard is tested first, so the simple name is written only for non-wildcard
			// names; the table argument is null when the name is unqualified.
			if (this.IsWildcardColumn())
			{
				visitor.Sql(ResourceKeys.ajsi());
			}
			else if (this.HasSimpleName())
			{
				visitor.Column(this.TableName(), this.SimpleColumnName(), true);
			}
			// The aiwz() and aixb() texts are written only when IsGroup is true and a child list
			// exists.
			if (this._children != null)
			{
				if (this.IsGroup)
				{
					visitor.Sql(ResourceKeys.aiwz());
				}
				this.InternalVisitSql(visitor, false, null);
				if (this.IsGroup)
				{
					visitor.Sql(ResourceKeys.aixb());
				}
			}
			if (this.HasAlias())
			{
				visitor.Space();
				this.alias.VisitSql(visitor);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal static int ColumnTokenType()
		{
			return 24;
		}

		internal static bool IsColumnToken(Expression expression)
		{
			if (expression == null || expression.IsNil)
			{
				return false;
			}
			return expression.Token.Type == 24;
		}
	}

	/// <summary>
	/// Sets IsGroup in both constructors, so DupNode copies keep the flag as well.
	/// </summary>
	public class GroupColumn : Column
	{
		internal GroupColumn(Expression expression): base(expression)
		{
			this.IsGroup = true;
		}

		internal GroupColumn(Antlr.Runtime.IToken token): base(token)
		{
			this.IsGroup = true;
		}

		public override Expression DupNode()
		{
			return new GroupColumn(this);
		}
	}
}
