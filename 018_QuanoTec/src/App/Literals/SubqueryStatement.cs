/*
 * Represents a subquery node that answers table and column lookups by handing them to a
 * SelectStatement held as its first child. After compilation visits it, PostVisitCompile turns off
 * name resolution on its select children. IsSubqueryToken lets other nodes, such as Table,
 * recognise it by token type alone.
 */
using System;
using System.Linq;
using Antlr.Runtime;
using TalreVia;
using TalreVia.Expressions;

namespace App.Literals
{
    internal class SubqueryStatement : QueryStatement
    {

        internal SubqueryStatement(IToken token, string name) : base(token, name)
        {
        }

        internal SubqueryStatement(IToken token)
            : base(token)
        {
        }

        public override Expression DupNode()
        {
            // The copy is built from the token alone, through the constructor that takes no name.
            return new SubqueryStatement(Token);
        }


        protected override void PostVisitCompile()
        {
            // Only children at even indices are checked. With children [select, x, select], the
            // selects at 0 and 2 are switched off and anything at an odd position is left alone.
            for (int i = 0; _children != null && i < _children.Count; i++)
            {
                if (i % 2 == 0 && SelectStatement.IsSelect(_children[i]))
                {
                    (_children[i] as SelectStatement).SetNameResolutionEnabled(false);
                }
            }
        }

        internal override bool HasTable(string columnName, bool appendNewRow)
        {
            if (_children == null || _children.Count <= 0)
            {
                return false;
            }
            // Only the first child is consulted, and a missing or non-select first child makes the
            // lookup report false.
            SelectStatement select = _children[0] as SelectStatement;
            if (select == null)
            {
                return false;
            }
            return select.HasTable(columnName, appendNewRow);
        }

        internal override bool HasColumn(string columnName, bool appendNewRow)
        {
            if (_children == null || _children.Count <= 0)
            {
                return false;
            }
            // Same rule as HasTable: the first child must be a SelectStatement, otherwise the
            // answer is false.
            SelectStatement select = _children[0] as SelectStatement;
            if (select == null)
            {
                return false;
            }
            return select.HasColumn(columnName, appendNewRow);
        }

        internal static bool IsSubqueryToken(Expression token)
        {
            if (token == null || token.IsNil)
            {
                return false;
            }
            // Matching is by token type only, and a null or nil expression never counts.
            return token.Token.Type == 112;
        }
    }
}
