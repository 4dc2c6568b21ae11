/*
 * Holds one SELECT statement node and prints it as SQL, either whole or as only the clauses that
 * the visitor's clause mask asks for. Children are read and edited by kind: the column list, FROM,
 * WHERE, GROUP BY and ORDER BY nodes are each recognised by their own static type test. All
 * printing goes through a SqlVisitorInterceptor, so table and column names are resolved against
 * this statement's compiled tables and columns. The helpers read or replace the WHERE operand,
 * insert a WHERE node if none exists, and report facts about the select list. Name resolution only
 * gives results after the statement has been compiled.
 */
using System;
using System.Linq;

namespace App.Literals
{
    // 组合语句
    internal class SelectStatement : TalreVia.Expressions.QueryStatement
    {
        internal SelectStatement(Antlr.Runtime.IToken c)
            :
            base(c)
        {
        }

        internal SelectStatement(Antlr.Runtime.IToken c, string e)
            :
            base(c, e)
        {
        }

        public override TalreVia.Expression DupNode()
        {
            // Only the token is passed on, so the copy has no children and does not get the text
            // given to the second constructor.
            return new SelectStatement(this.Token);
        }

        #region SQL生成

        /*
         * SQL生成
         */
        internal static bool IsSelect(TalreVia.Expression c)
        {
            // Null and nil nodes never count; otherwise only the STATEMENT token type qualifies.
            if (c == null || c.IsNil)
            {
                return false;
            }

            return c.Token.Type == (int)EnumSqlCommandTokenTypes.STATEMENT;
        }

        public override void VisitSql(TalreVia.ISqlVisitor visitor)
        {
            // The mask is read from the caller's visitor before wrapping. The new interceptor
            // keeps its own mask, which starts at All, so nested statements reached through it
            // print every clause.
            TalreVia.RequiredClause clause = visitor.ClauseFlag;
            // Children are visited through this wrapper so that the Table and Column calls they
            // make are resolved against this statement's compiled tables and columns.
            TalreVia.Expressions.QueryStatement.SqlVisitorInterceptor _visitor = new TalreVia.Expressions.QueryStatement.SqlVisitorInterceptor(visitor, this);

            #region 递归打印括号，最外层不打印
            // VariablesNumbered is true only for a statement compiled as the root, so the root
            // never gets brackets. A statement whose NameResolutionEnabled flag was switched off
            // gets none either. Nested statements, and any statement not yet compiled, are wrapped
            // in brackets.
            if (!VariablesNumbered() && NameResolutionEnabled())
            {
                visitor.Sql(Core2.ResourceKeys.OpBracketOpen());
            }
            #endregion
            #region 实际SQL语句打印
            // default ALL
            if ((clause & TalreVia.RequiredClause.All) == TalreVia.RequiredClause.All)
            {
                // With every bit of All set, all children are printed in order, separated by the
                // OpSpace resource.
                InternalVisitSql(_visitor, true, Core2.ResourceKeys.OpSpace());
            }
            else
            {
                // Otherwise the children are walked in order and each recognised clause is printed
                // only when its bit is set. For example, Select|From prints the column list and
                // the FROM child, and drops WHERE, GROUP BY and ORDER BY. A child that matches
                // none of the five tests is not printed in this branch.
                for (int i = 0; _children != null && i < _children.Count; i++)
                {
                    if (CodeGen.Pages.ColumnList.IsColumnList(_children[i]))
                    {
                        // only want SELECT ... while RequiredClause.Select
                        if ((clause & TalreVia.RequiredClause.Select) == TalreVia.RequiredClause.Select)
                        {
                            // A child at index 0 gets no separator before it.
                            if (i != 0)
                            {
                                visitor.Space();
                            }
                            _children[i].VisitSql(_visitor);
                        }
                    }

                    if (Nodes.FromClauseNode.IsFromToken(_children[i]))
                    {
                        // only want FROM ... while RequiredClause.From
                        if ((clause & TalreVia.RequiredClause.From) == TalreVia.RequiredClause.From)
                        {
                            if (i != 0)
                            {
                                visitor.Space();
                            }
                            _children[i].VisitSql(_visitor);
                        }
                    }

                    if (CodeGen.Pages.ExpressionKeyword.IsExpressionKeywordNode(_children[i]))
                    {
                        // only want WHERE ... while RequiredClause.Where
                        if ((clause & TalreVia.RequiredClause.Where) == TalreVia.RequiredClause.Where)
                        {
                            if (i != 0)
                            {
                                visitor.Space();
                            }
                            _children[i].VisitSql(_visitor);
                        }
                    }

                    if (CodeGen.Pages.OrderByClause.IsOrderByNode(_children[i]))
                    {
                        // only want ORDER BY ... while RequiredClause.OrderBy
                        if ((clause & TalreVia.RequiredClause.OrderBy) == TalreVia.RequiredClause.OrderBy)
                        {
                            if (i != 0)
                            {
                                visitor.Space();
                            }
                            _children[i].VisitSql(_visitor);
                        }
                    }

                    // In this method the KeywordListNode test stands for the GROUP BY clause.
                    if (CodeGen.Pages.KeywordListNode.IsKeywordToken(_children[i]))
                    {
                        // only want GROUP BY ... while RequiredClause.GroupBy
                        if ((clause & TalreVia.RequiredClause.GroupBy) == TalreVia.RequiredClause.GroupBy)
                        {
                            if (i != 0)
                            {
                                visitor.Space();
                            }
                            _children[i].VisitSql(_visitor);
                        }
                    }
                }
            }
            #endregion
            #region 递归打印括号，最外层不打印
            // The same test as for the opening bracket is used here, so the brackets always come
            // in pairs.
            if (!VariablesNumbered() && NameResolutionEnabled())
            {
                visitor.Sql(Core2.ResourceKeys.OpBracketClose());
            }
            #endregion
            // Close drops both references held by the wrapper, so it must not be used after this
            // point.
            _visitor.Close();
            _visitor = null;
        }
        #endregion

        #region 自定义

        /*
         * 自定义
         */
        internal TalreVia.Expression GetWhereCondition()
        {
            CodeGen.Pages.ExpressionKeyword r = null;
            #region 判2
            // Stops at the first WHERE node. The result is that node's operand, or null when the
            // statement has no WHERE.
            foreach (TalreVia.Expression ce in this)
            {
                if (CodeGen.Pages.ExpressionKeyword.IsExpressionKeywordNode(ce))
                {
                    r = ce as CodeGen.Pages.ExpressionKeyword;
                    break;
                }
            }
            #endregion
            return r == null ? null : r.GetOperand();
        }

        internal void SetWhereCondition(TalreVia.Expression c)
        {
            #region 判2
            // A statement with no children is left as it is.
            if (_children == null)
            {
                return;
            }
            CodeGen.Pages.ExpressionKeyword r = null;
            int i = -1;
            // There is no break in this loop, so if several WHERE nodes exist, the last one is
            // used.
            for (int rt1 = 0; rt1 < _children.Count; rt1++)
            {
                if (CodeGen.Pages.ExpressionKeyword.IsExpressionKeywordNode(_children[rt1]))
                {
                    i = rt1;
                    r = _children[rt1] as CodeGen.Pages.ExpressionKeyword;
                }
            }
            // A null condition returns after the search and changes nothing, so this method cannot
            // remove an existing WHERE.
            if (c == null)
            {
                return;
            }
            #endregion
            #region 没找到
            if (r == null)
            {
                // The new node is built before its place is known, and it is dropped if no place
                // is found below.
                r = Utilities.NodeFactory.CreateWhereClause();

                i = -1;
                // find the last of (FROM/SELECT)
                // insert the new to ++index
                for (int rt2 = 0; rt2 < _children.Count; rt2++)
                {
                    // The new WHERE is placed after the last column list or FROM child, whichever
                    // comes later.
                    if (CodeGen.Pages.ColumnList.IsColumnList(_children[rt2]) || Nodes.FromClauseNode.IsFromToken(_children[rt2]))
                    {
                        i = rt2;
                    }
                }

                // else something wrong
                if (i <= 0)
                {
                    return;
                }

                // Example: for children [COLUMNS, FROM, ORDER_BY] the anchor is 1, so the WHERE is
                // inserted at 2, before ORDER BY. For [COLUMNS, FROM] the index becomes 2, which
                // equals Count, so the node is appended.
                i += 1;

                if (i >= _children.Count)
                {
                    _children.Add(r);
                }
                else
                {
                    _children.Insert(i, r);
                }
            }
            #endregion

            // Sets the operand on the WHERE node, whether it already existed or was just inserted.
            r.SetOperand(c);
        }

        internal bool StartsWithColumnList()
        {
            #region 判2
            if (_children == null || _children.Count <= 0)
            {
                return false;
            }
            #endregion
            // Only the first child is checked.
            return CodeGen.Pages.ColumnList.IsColumnList(_children[0]);
        }

        internal bool HasWhere()
        {
            #region 判2
            if (_children == null || _children.Count <= 0)
            {
                return false;
            }

            // True if any child is a WHERE node, wherever it sits.
            foreach (TalreVia.Expression c in _children)
            {
                if (CodeGen.Pages.ExpressionKeyword.IsExpressionKeywordNode(c))
                {
                    return true;
                }
            }
            #endregion

            return false;
        }

        internal string GetSelectListText()
        {
            #region 判2
            if (_children == null || _children.Count <= 0)
            {
                return null;
            }
            // Returns null unless the first child is a column list. The text returned is that
            // node's ToString, the combined keyword text, not the column expressions.
            if (!CodeGen.Pages.ColumnList.IsColumnList(_children[0]))
            {
                return null;
            }
            #endregion
            return (_children[0] as CodeGen.Pages.ColumnList).ToString();
        }

        internal override int GetOrdinal()
        {
            CodeGen.Pages.ColumnList r = null;
            #region 判2
            // Without a break the last column list is kept. The ordinal is the number of its
            // Column children, or 0 when there is none, where the base class returns -1.
            foreach (TalreVia.Expression ce in this)
            {
                if (CodeGen.Pages.ColumnList.IsColumnList(ce))
                {
                    r = ce as CodeGen.Pages.ColumnList;
                }
            }
            #endregion
            return (r == null || r.GetColumns() == null) ? 0 : r.GetColumns().Count;
        }
        #endregion
    }
}
