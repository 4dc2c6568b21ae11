/*
 * Models the select list: a keyword node that combines HINT and SELECT tokens into its text and
 * holds the column expressions as children. While tokens are combined it records whether a
 * DISTINCT hint appeared. When printed, it writes the keyword text and then the children,
 * separated by commas. GetColumns gives the Column children, which QueryStatement collects during
 * compilation for alias lookups and name resolution.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace CodeGen.Pages
{
    internal class ColumnList : TalreVia.Expressions.CombinedKeywords
    {
        /// <summary>
        /// Set once a DISTINCT hint is combined. IsDistinct returns this flag as is.
        /// </summary>
        private bool isDistinct = false;

        /// <summary>
        /// HINT and SELECT are the token types this node may combine into its keyword text.
        /// </summary>
        internal ColumnList(TalreVia.Expression c)
            :
            base(c.Token, string.Empty, false, null, false, new[] 
            {
                (int) EnumSqlCommandTokenTypes.HINT,
                (int) EnumSqlCommandTokenTypes.SELECT,
            }
            )
        {
        }

        internal ColumnList(Antlr.Runtime.IToken c)
            :
            base(c, string.Empty, false, null, false, new[] 
            {
                (int) EnumSqlCommandTokenTypes.HINT,
                (int) EnumSqlCommandTokenTypes.SELECT,
            }
            )
        {
        }

        protected override bool PreCombine(int count, StringBuilder builder, Antlr.Runtime.IToken token)
        {
            // Only a combined SELECT token gets a space added; HINT gets none. A DISTINCT hint sets
            // the flag.
            if (token.Type == (int) EnumSqlCommandTokenTypes.SELECT)
            {
                builder.Append(Core2.ResourceKeys.OpSpace());
            }
            else if (string.Equals(token.Text.Trim(), "DISTINCT", StringComparison.OrdinalIgnoreCase))
            {
                isDistinct = true;
            }

            return true;
        }

        /// <summary>
        /// Only the token is passed on, so the copy starts with no children and with isDistinct
        /// false.
        /// </summary>
        public override TalreVia.Expression DupNode()
        {
            return new ColumnList(this);
        }

        #region SQL生成
        /*
         * SQL生成
         */

        public override void VisitSql(TalreVia.ISqlVisitor visitor)
        {
            // Keywords
            visitor.Sql(ToString());
            visitor.Space();

            // Children are printed with the OpComma resource between them, after the keyword text
            // and one space.
            InternalVisitSql(visitor, true, Core2.ResourceKeys.OpComma());
        }

        internal static bool IsColumnList(TalreVia.Expression c)
        {
            if (c == null || c.IsNil)
            {
                return false;
            }
            // A column list is recognised only by the COLUMNS token type; null and nil nodes are
            // rejected.
            return c.Token.Type == (int)EnumSqlCommandTokenTypes.COLUMNS;
        }

        internal IList<TalreVia.Expressions.Column> GetColumns()
        {
            // A new list is built on each call and is never null. Children that fail the Column
            // token test are skipped, so for example hints are left out.
            IList<TalreVia.Expressions.Column> c = new List<TalreVia.Expressions.Column>();
            #region 判2
            if (_children == null || _children.Count <= 0)
            {
                return c;
            }
            #endregion
            foreach (TalreVia.Expression ce in this)
            {
                if (TalreVia.Expressions.Column.IsColumnToken(ce))
                {
                    c.Add(ce as TalreVia.Expressions.Column);
                }
            }
            return c;
        }

        internal bool IsDistinct()
        {
            return isDistinct;
        }
        #endregion
    }
}
