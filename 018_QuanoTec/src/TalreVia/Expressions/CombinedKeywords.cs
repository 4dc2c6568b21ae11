/*
 * An Expression whose text is built from child tokens: AddChild drops ignored children, appends
 * the token text of combined children and of their direct children to a StringBuilder, and
 * attaches all other children normally. ToString returns the built text; subclasses such as
 * KeywordListNode choose the type lists and may override PreCombine to insert separators.
 */
using System;
using System.Text;
using Antlr.Runtime;
using Utilities;
using Core2;

namespace TalreVia.Expressions
{
	public class CombinedKeywords : Expression
	{
		private int[] combinedTypes;

		private bool combineAll;

		private int[] ignoredTypes;

		private bool ignoreAll;

		private int combineCount;

		/// <summary>
		/// Starts again from the other node's initial text; folded text and combineCount are not
		/// carried over, and DupNode behaves the same way.
		/// </summary>
		internal CombinedKeywords(CombinedKeywords other): this(other.token, other.initialText, other.ignoreAll, other.ignoredTypes, other.combineAll, other.combinedTypes)
		{
		}

		private StringBuilder builder = new StringBuilder();

		private string initialText = string.Empty;

		internal CombinedKeywords(Antlr.Runtime.IToken token, string text, bool ignoreAll, int[] ignoredTypes, bool combineAll, int[] combinedTypes): base(token)
		{
			this.Configure(text, ignoreAll, ignoredTypes, combineAll, combinedTypes);
			this.builder.Append(text);
			base.Token.Text = text;
		}

		private void Configure(string text, bool ignoreAll, int[] ignoredTypes, bool combineAll, int[] combinedTypes)
		{
			this.initialText = text;
			this.ignoreAll = ignoreAll;
			this.ignoredTypes = ignoredTypes;
			this.combineAll = combineAll;
			this.combinedTypes = combinedTypes;
		}

		private bool IsIgnored(Expression child)
		{
			// Null children are always ignored and nil children only under ignoreAll; the ignore
			// test runs before the combine test, so a type in both lists is dropped.
			if (this.ignoreAll || child == null)
			{
				return true;
			}
			return !child.IsNil && this.IsIgnoredType(child.Token.Type);
		}

		private bool IsIgnoredType(int type)
		{
			for (int index = 0; this.ignoredTypes != null && index < this.ignoredTypes.Length; index++)
			{
				if (this.ignoredTypes[index] == type)
				{
					return true;
				}
			}
			return false;
		}

		private bool IsCombinedType(int type)
		{
			for (int index = 0; this.combinedTypes != null && index < this.combinedTypes.Length; index++)
			{
				if (this.combinedTypes[index] == type)
				{
					return true;
				}
			}
			return false;
		}

		private bool IsCombined(Expression child)
		{
			if (child == null)
			{
				return false;
			}
			if (this.combineAll)
			{
				return true;
			}
			return !child.IsNil && this.IsCombinedType(child.Token.Type);
		}

		protected virtual bool PreCombine(int count, StringBuilder builder, Antlr.Runtime.IToken token)
		{
			return true;
		}

		/// <summary>
		/// A token with empty text is skipped and not counted, and a null Text throws; the count
		/// passed to PreCombine is the number of tokens appended so far, not including the initial
		/// text.
		/// </summary>
		private void Combine(Antlr.Runtime.IToken token)
		{
			if (token == null || token.Text.Length <= 0)
			{
				return;
			}
			if (!this.PreCombine(this.combineCount, this.builder, token))
			{
				return;
			}
			this.builder.Append(token.Text);
			this.combineCount++;
		}

		public override void AddChild(Expression t)
		{
			if (this.IsIgnored(t))
			{
				return;
			}
			if (this.IsCombined(t))
			{
				// Under combineAll a nil t has no token to append, so only its direct children's
				// tokens are folded; grandchildren are never reached.
				this.Combine(t.Token);
				int index = 0;
				while (t._children != null)
				{
					if (index < t._children.Count)
					{
						this.Combine(t._children[index].Token);
						index++;
						continue;
					}
					return;
				}
			}
			else
			{
				this.InternalAddChild(t);
			}
		}

		public override Expression DupNode()
		{
			return new CombinedKeywords(base.Token, this.initialText, this.ignoreAll, this.ignoredTypes, this.combineAll, this.combinedTypes);
		}

		public override string ToString()
		{
			return this.builder.ToString();
		}
	}
}
