/*
 * Compiles a query statement and resolves the names used in it. VisitCompile walks the children
 * with this statement as the compile visitor. It collects tables from FROM nodes and columns from
 * column lists, lets nested statements register themselves through VisitQuery, and collects
 * positioned variables so the root can number them. Every lookup helper returns nothing until the
 * statement is compiled. During SQL printing, SqlVisitorInterceptor sits in front of the real
 * visitor. Its Column calls go through ResolveAndVisitColumn, which uses FindTable and ResolveName
 * to decide which table name, if any, goes before a column. The resolved call is then passed down
 * to the innermost non-interceptor visitor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using TalreVia.Expressions.Variables;

namespace TalreVia.Expressions
{
    [System.Reflection.DefaultMember("Item")]
    public class QueryStatement : CombinedKeywords, ICompileVisitor
    {
        #region 内部类
        /*
         * 内部类
         */
        protected class SqlVisitorInterceptor : ISqlVisitor
        {
            /// <summary>
            /// The wrapped visitor may itself be the interceptor of an enclosing statement. __s is
            /// the statement whose compiled tables and columns are used for lookups.
            /// </summary>
            private ISqlVisitor __v;
            private QueryStatement __s;

            internal SqlVisitorInterceptor(ISqlVisitor v, QueryStatement s)
            {
                this.__v = v;
                this.__s = s;
            }

            #region ISqlVisitor Members
            public void Sql(string sql)
            {
                __v.Sql(sql);
            }

            public void NamedVariable(string varName)
            {
                __v.NamedVariable(varName);
            }

            public void PositionedVariable(int index)
            {
                __v.PositionedVariable(index);
            }

            public void Space()
            {
                __v.Space();
            }

            public void UserFunction(Function.BaseFunction userFunction)
            {
                __v.UserFunction(userFunction);
            }

            public void VisitConstant(Constant constantExpression)
            {
                __v.VisitConstant(constantExpression);
            }

            public void Table(string name)
            {
                // A null or empty name prints nothing at all.
                if (string.IsNullOrEmpty(name))
                {
                    return;
                }

                // HasTable matches only table aliases of this statement. An alias is written as
                // plain SQL, without calling Table on the wrapped visitor.
                if (__s.HasTable(name))
                {
                    __v.Sql(name);
                    return;
                }

                TableOriginal(name);
            }

            public void TableOriginal(string name)
            {
                // The call moves through any chain of interceptors without resolving again, until
                // it reaches the first real visitor, which receives Table.
                SqlVisitorInterceptor v = __v as SqlVisitorInterceptor;
                if (v == null)
                {
                    __v.Table(name);
                    return;
                }
                v.TableOriginal(name);
            }

            private void ResolveAndVisitColumn(QueryStatement s, string t, string c, bool iAmSure)
            {
                // tc is the qualified form and is only used in log messages.
                string tc = string.IsNullOrEmpty(t) ? c : t + Core2.ResourceKeys.OpDot() + c;
                Utilities.Logger.Debug(GetType(), Core2.ResourceKeys.DtcovBegin(), tc);

                if (string.IsNullOrEmpty(c))
                {
                    return;
                }
                if (s._tables == null || s._tables.Count <= 0)
                {
                    Utilities.Logger.Trace(GetType(), Core2.ResourceKeys.DtcovNoTable());
                    __v.Sql(c);
                    return;
                }

                // skip it if there is only one table ASTK-63
                if (1 == s._tables.Count && !s._tables[0].FirstChildIsAlias)
                {
                    // A statement with one table that does not have FirstChildIsAlias set needs no
                    // lookup: the column is always qualified with that table's name.
                    Utilities.Logger.Debug(GetType(), Core2.ResourceKeys.DtcovOneTable(), c, s._tables[0].GetTableName());
                    ColumnOriginal(s._tables[0].GetTableName(), c, iAmSure);
                    return;
                }

                // An unqualified name that matches a select-list alias of this statement is
                // printed bare, unless the caller set iAmSure.
                if (!iAmSure && s.HasColumn(c) && string.IsNullOrEmpty(t))
                {
                    Utilities.Logger.Debug(GetType(), Core2.ResourceKeys.DtcovInColumns(), tc);
                    __v.Sql(c);
                    return;
                }

                Table rt = null;
                if (!string.IsNullOrEmpty(t))
                {
                    // A qualifier that FindTable cannot match is passed on unchanged together with
                    // the column.
                    rt = s.FindTable(t);
                    if (rt == null)
                    {
                        Utilities.Logger.Trace(GetType(), Core2.ResourceKeys.DtcovUnknownTable(), t, tc);
                        ColumnOriginal(t, c, iAmSure);
                        return;
                    }
                }
                // A matched table without FirstChildIsAlias set is qualified with its real name,
                // even when the qualifier used was its alias.
                if (rt != null && !rt.FirstChildIsAlias)
                {
                    Utilities.Logger.Debug(GetType(), Core2.ResourceKeys.DtcovOwnedByTable(), rt.GetTableName(), c);
                    ColumnOriginal(rt.GetTableName(), c, iAmSure);
                    return;
                }

                Utilities.Logger.Debug(GetType(), Core2.ResourceKeys.DtcovWithDerived(), tc);
                QueryStatement rs = null;
                if (string.IsNullOrEmpty(t))
                {
                    rs = s;
                }
                else
                {
                    // For a table with FirstChildIsAlias set, child 0 is cast to QueryStatement.
                    // Resolution then continues inside that inner statement.
                    rs = rt._children[0] as QueryStatement;
                }
                // A name that is an output alias of the chosen statement is printed bare.
                if (!iAmSure &&
                    rs.HasColumn(c))
                {
                    Utilities.Logger.Debug(GetType(), Core2.ResourceKeys.DtcovUnqualifiedFound(), tc);
                    __v.Sql(c);
                    return;
                }

                string rtc = null;
                // The same subTables list is passed by ref to every ResolveName call below, so
                // candidates can pile up across tables in the loop.
                IList<string> subTables = new List<string>();
                NameResolverResult nrr;
                // If iAmSure is set and no qualifier was given, each table of __s that has
                // FirstChildIsAlias set is tried in turn. The first Yes or MustBe answer decides
                // the result.
                if (iAmSure && rt == null)
                {
                    Utilities.Logger.Debug(GetType(), Core2.ResourceKeys.DtcovUnsureColumn(), tc);
                    // 给出的合并列，当前查询语句没有定义过，猜
                    foreach(Table rtable
                        in
                        __s._tables)
                    {
                        if (!rtable.FirstChildIsAlias)
                        {
                            continue;
                        }
                        nrr = (rtable._children[0] as QueryStatement).ResolveName(c, out rtc, ref subTables);
                        if (nrr == NameResolverResult.Yes)
                        {
                            // Yes with an empty table name means the owning column carries no
                            // table, so the name is printed bare.
                            if (string.IsNullOrEmpty(rtc))
                            {
                                Utilities.Logger.Debug(GetType(), Core2.ResourceKeys.DtcovUnmatched(), tc, rtable.GetAlias());
                                __v.Sql(c);
                                return;
                            }

                            Utilities.Logger.Debug(GetType(), Core2.ResourceKeys.DtcovOwnedInDerived(), tc, rtable.GetAlias(), rtc);
                            ColumnOriginal(rtc, c, iAmSure);
                            return;
                        }
                        else if (nrr == NameResolverResult.MustBe)
                        {
                            // A MustBe result is settled by the candidate count: zero candidates
                            // print the bare name, one candidate qualifies the column with that
                            // table, and more than one logs the candidates and passes the column
                            // on with a null table.
                            if (subTables.Count <= 0)
                            {
                                Utilities.Logger.Debug(GetType(), Core2.ResourceKeys.DtcovUnresolved(), tc, rtable.GetAlias());
                                Sql(c);
                                return;
                            }
                            else if (subTables.Count == 1)
                            {
                                Utilities.Logger.Debug(GetType(), Core2.ResourceKeys.DtcovOwnedInDerived(), tc, rtable.GetAlias(), subTables[0]);
                                ColumnOriginal(subTables[0], c, iAmSure);
                            }
                            else if (subTables.Count > 1)
                            {
                                StringBuilder ss = new StringBuilder();
                                ss.Append(Core2.ResourceKeys.CandidateListOpen()).Append(tc).Append(Core2.ResourceKeys.CandidateListLabel());
                                foreach(string subTable in subTables)
                                {
                                    ss.Append(subTable).Append(Core2.ResourceKeys.OpComma());
                                }
                                // The loop ends with a separator after the last candidate; this
                                // removes the last character before the closing text is added.
                                ss.Remove(ss.Length - 1, 1);
                                ss.Append(Core2.ResourceKeys.CandidateListClose());
                                Utilities.Logger.Info(GetType(), ss.ToString());

                                ColumnOriginal(null, c, iAmSure);
                            }
                            return;
                        }
                    }
                    // If no inner statement could place the column, a warning is logged and the
                    // column is passed on with a null table.
                    Utilities.Logger.Warn(GetType(), Core2.ResourceKeys.DtcovUncertain(), tc, tc);
                    ColumnOriginal(null, c, iAmSure);
                    return;
                }

                // Example: "SELECT id FROM a, b" with neither table having FirstChildIsAlias set
                // gives MustBe with candidates [a, b]. That falls through to the list overload of
                // Column at the end. With only a, the result is Yes and the column is qualified
                // with a.
                nrr = rs.ResolveName(c, out rtc, ref subTables);
                if (nrr == NameResolverResult.Yes)
                {
                    if (string.IsNullOrEmpty(rtc))
                    {
                        Utilities.Logger.Debug(GetType(), Core2.ResourceKeys.DtcovUnqualifiedFound(), tc);
                        __v.Sql(c);
                        return;
                    }
                    Utilities.Logger.Debug(GetType(), Core2.ResourceKeys.DtcovOwnedByTable(), rtc, c);
                    ColumnOriginal(rtc, c, iAmSure);
                    return;
                }
                else if (
                    nrr == NameResolverResult.No
                    )
                {
                    Utilities.Logger.Trace(GetType(), Core2.ResourceKeys.DtcovNotFound(), tc);
                    __v.Sql(c);
                    return;
                }
                else if (subTables.Count == 1)
                {
                    Utilities.Logger.Debug(GetType(), Core2.ResourceKeys.DtcovOwnedByTable(), subTables[0], c);
                    ColumnOriginal(subTables[0], c, iAmSure);
                    return;
                }
                else if (subTables.Count <= 0)
                {
                    Utilities.Logger.Trace(GetType(), Core2.ResourceKeys.DtcovNotFound(), tc);
                    __v.Sql(c);
                    return;
                }

                // When several candidate tables remain, the whole list is passed to the wrapped
                // visitor.
                this.Column(subTables, c);
            }

            public void Column(string table, string name, bool iAmSure)
            {
                // Resolution always uses this interceptor's own statement.
                ResolveAndVisitColumn(__s, table, name, iAmSure);
            }

            public void Column(IList<string> tables, string name)
            {
                __v.Column(tables, name);
            }

            public void ColumnOriginal(string table, string name, bool iAmSure)
            {
                // The resolved call moves through any chain of interceptors without resolving
                // again, until it reaches the first real visitor, which receives Column.
                SqlVisitorInterceptor v = __v as SqlVisitorInterceptor;
                if (v == null)
                {
                    __v.Column(table, name, iAmSure);
                    return;
                }
                v.ColumnOriginal(table, name, iAmSure);
            }

            /// <summary>
            /// This mask belongs to the interceptor itself and is not read from or written to the
            /// wrapped visitor, so it starts at All.
            /// </summary>
            private RequiredClause __ClauseFlag = RequiredClause.All;
            public RequiredClause ClauseFlag
            {
                get { return __ClauseFlag; }
                set { __ClauseFlag = value; }
            }

            #endregion

            public void Close()
            {
                __v = null;
                __s = null;
            }
        }
        #endregion

        #region 字段/属性
        /*
         * 字段/属性
         */
        private bool __lockoff = false; // 最外层语句标识
        /// <summary>
        /// The __lockoff flag is set only on the root during compilation. __isNoWrap, reported by
        /// NameResolutionEnabled, starts true. SelectStatement uses both to decide whether to print
        /// brackets.
        /// </summary>
        private bool __isNoWrap = true; // 控制是否打印括号

        /// <summary>
        /// Once set, later calls to VisitCompile return at once, and the lookup helpers stop
        /// returning empty results.
        /// </summary>
        protected bool _isCompiled = false; // 编译标识
        /// <summary>
        /// Holds the statements directly nested under this one, added by VisitQuery while the
        /// children compile.
        /// </summary>
        protected IList<QueryStatement> _subQueries; // 子查询
        /// <summary>
        /// Nested statements pass their variables up to their parent in the order they were
        /// collected. On a nested statement this list is null after compilation.
        /// </summary>
        protected IList<UserVariable> _positionedVariables; // 位置上参数

        /// <summary>
        /// Filled from FROM nodes and column lists during compilation. FindTable, ResolveName and
        /// the Has/Resolve helpers read these lists.
        /// </summary>
        protected IList<Table> _tables;
        protected IList<Column> _columns;
        #endregion

        #region 构造函数
        /*
         * 构造函数
         */
        internal QueryStatement(Antlr.Runtime.IToken c)
            :
            base(c, string.Empty, false, null, false, null) { }

        /// <summary>
        /// No combinable token types are given to the base class.
        /// </summary>
        internal QueryStatement(Antlr.Runtime.IToken c, string e)
            :
            base(c, e, false, null, false, null) { }
        #endregion

        #region 自定义
        /*
         * 自定义
         */
        private void AddTables(Nodes.FromClauseNode c)
        {
            if (c == null)
            {
                return;
            }

            // Appends, so duplicates are possible if this runs more than once before the lists are
            // reset in VisitCompile.
            foreach (Table i in c.TableList())
            {
                _tables.Add(i);
            }
        }

        private void AddColumns(CodeGen.Pages.ColumnList c)
        {
            if (c == null)
            {
                return;
            }

            foreach (Column i in c.GetColumns())
            {
                _columns.Add(i);
            }
        }
        #endregion

        #region 编译
        /*
         * 编译
         */
        public override void VisitCompile(ICompileVisitor visitor)
        {
            // Compiling is done only once; a second call does nothing, even with a different
            // visitor.
            if (_isCompiled)
            {
                return;
            }

            // All four lists are emptied or created before the children are walked, so earlier
            // contents never remain.
            if (_subQueries != null)
            {
                _subQueries.Clear();
            }
            else
            {
                _subQueries = new List<QueryStatement>();
            }

            if (_positionedVariables != null)
            {
                _positionedVariables.Clear();
            }
            else
            {
                _positionedVariables = new List<UserVariable>();
            }

            if (_tables != null)
            {
                _tables.Clear();
            }
            else
            {
                _tables = new List<Table>();
            }

            if (_columns != null)
            {
                _columns.Clear();
            }
            else
            {
                _columns = new List<Column>();
            }

            foreach (Expression c in _children)
            {
                // Each child compiles with this statement as its visitor. Nested statements
                // therefore register here, and their variables flow into this list before tables
                // and columns are gathered.
                c.VisitCompile(this);

                if (Nodes.FromClauseNode.IsFromToken(c))
                {
                    AddTables(c as Nodes.FromClauseNode);
                }

                if (CodeGen.Pages.ColumnList.IsColumnList(c))
                {
                    AddColumns(c as CodeGen.Pages.ColumnList);
                }
            }

            // The caller marks the root by passing the statement itself as the visitor; any other
            // visitor makes this a nested statement.
            if (this != visitor)
            {
                // The variables are handed up in collection order, and then the local list is
                // dropped. PositionedVariableCount therefore returns 0 on a nested statement.
                foreach (UserVariable c in _positionedVariables)
                {
                    visitor.VisitPositionedVariable(c);
                }
                _positionedVariables.Clear();
                _positionedVariables = null;

                // Registers this statement as a sub-query of the parent visitor.
                visitor.VisitQuery(this);
            }
            else
            {
                // 最外层的语句，根节点，的默认开关打开
                __lockoff = true;

                // Positions follow the order in which variables were reported. For example, if a
                // sub-query in the column list reported ?a before the WHERE reported ?b, then ?a
                // gets 0 and ?b gets 1.
                for (int c = 0; c < _positionedVariables.Count; c++)
                {
                    _positionedVariables[c].SetPosition(c);
                }
            }

            _isCompiled = true;

            // Runs after the compiled flag is set, so overrides can use the lookup helpers.
            PostVisitCompile();
        }

        protected virtual void PostVisitCompile()
        {
        }

        public void VisitQuery(QueryStatement statement)
        {
            // Throws if called before this statement's VisitCompile has created the list.
            _subQueries.Add(statement);
        }

        public void VisitPositionedVariable(UserVariable @var)
        {
            // After a nested statement has compiled, this list is null and calling this method
            // would throw.
            _positionedVariables.Add(@var);
        }
        #endregion

        #region 辅助方法
        /*
         * 辅助方法
         */
        internal int SubQueryCount()
        {
            return _subQueries == null ? 0 : _subQueries.Count;
        }

        internal int PositionedVariableCount()
        {
            return _positionedVariables == null ? 0 : _positionedVariables.Count;
        }

        internal bool VariablesNumbered()
        {
            // True only for the root after it has compiled.
            return __lockoff;
        }

        internal bool NameResolutionEnabled()
        {
            return __isNoWrap;
        }

        internal void SetNameResolutionEnabled(bool c)
        {
            __isNoWrap = c;
        }

        internal QueryStatement GetSubQuery(int c)
        {
            // Returns null before compilation or when the index is out of range.
            return (_isCompiled && c >= 0 && c < _subQueries.Count) ? _subQueries[c] : null;
        }

        internal virtual int GetOrdinal()
        {
            // Statements without a select list return -1; SelectStatement overrides this.
            return -1;
        }

        #region 是否存在已编译名称
        internal virtual bool HasTable(string e)
        {
            return HasTable(e, false);
        }

        /// <summary>
        /// Only aliases are compared; a table without an alias is never matched by its name. If s
        /// is true, every sub-query is searched depth-first.
        /// </summary>
        internal virtual bool HasTable(string e, bool s)
        {
            #region 判2
            if (_isCompiled && !string.IsNullOrEmpty(e))
            {
                if (_tables != null && _tables.Count > 0)
                {
                    foreach (Table table in _tables)
                    {
                        if (table.HasAlias)
                        {
                            if (table.GetAlias() == e)
                            {
                                return true;
                            }
                        }
                    }
                }
                if (s)
                {
                    if (_subQueries != null && _subQueries.Count > 0)
                    {
                        foreach (QueryStatement sc in _subQueries)
                        {
                            bool ra = sc.HasTable(e, s);
                            if (ra)
                            {
                                return ra;
                            }
                        }
                    }
                }
            }
            #endregion

            return false;
        }

        internal virtual string ResolveTableAlias(string e)
        {
            return ResolveTableAlias(e, false);
        }

        /// <summary>
        /// Maps a table name to its alias, using only aliased tables. The result is string.Empty
        /// when nothing matches, whereas the sibling lookups return null.
        /// </summary>
        internal virtual string ResolveTableAlias(string e, bool s)
        {
            #region 判2
            if (_isCompiled && !string.IsNullOrEmpty(e))
            {
                #region 本身
                if (_tables != null && _tables.Count > 0)
                {
                    foreach (Table rs in _tables)
                    {
                        if (rs.HasAlias)
                        {
                            if (rs.GetTableName() == e)
                            {
                                return rs.GetAlias();
                            }
                        }
                    }
                }
                #endregion
                #region 递归子查询
                if (s)
                {
                    if (_subQueries != null && _subQueries.Count > 0)
                    {
                        foreach (QueryStatement sc in _subQueries)
                        {
                            string ra = sc.ResolveTableAlias(e, s);
                            if (!string.IsNullOrEmpty(ra))
                            {
                                return ra;
                            }
                        }
                    }
                }
                #endregion
            }
            #endregion
            
            return string.Empty;
        }

        internal virtual string ResolveTableName(string e)
        {
            return ResolveTableName(e, false);
        }

        /// <summary>
        /// The reverse of ResolveTableAlias: maps an alias to its table name, or returns null.
        /// </summary>
        internal virtual string ResolveTableName(string e, bool s)
        {
            #region 判2
            if (_isCompiled && !string.IsNullOrEmpty(e))
            {
                #region 本身
                if (_tables != null && _tables.Count > 0)
                {
                    foreach (Table rt in _tables)
                    {
                        if (rt.HasAlias)
                        {
                            if (rt.GetAlias() == e)
                            {
                                return rt.GetTableName();
                            }
                        }
                    }
                }
                #endregion
                #region 递归子查询
                if (s)
                {
                    if (_subQueries != null && _subQueries.Count > 0)
                    {
                        foreach (QueryStatement sc in _subQueries)
                        {
                            string ra = sc.ResolveTableName(e, s);
                            if (!string.IsNullOrEmpty(ra))
                            {
                                return ra;
                            }
                        }
                    }
                }
                #endregion
            }
            #endregion

            return null;
        }

        internal virtual string ResolveTableOrAlias(string e)
        {
            return ResolveTableOrAlias(e, false);
        }

        /// <summary>
        /// A matched table name is returned as its alias when it has one, and otherwise as the name
        /// itself. Example: "FROM emp e" turns "emp" into "e".
        /// </summary>
        internal virtual string ResolveTableOrAlias(string e, bool s)
        {
            #region 判2
            if (_isCompiled && !string.IsNullOrEmpty(e))
            {
                #region 本身
                if (_tables != null && _tables.Count > 0)
                {
                    foreach (Table rs in _tables)
                    {
                        if (rs.HasTableName && rs.GetTableName() == e)
                        {
                            return rs.HasAlias ? rs.GetAlias() : rs.GetTableName();
                        }
                    }
                }
                #endregion
                #region 递归子查询
                if (s)
                {
                    if (_subQueries != null && _subQueries.Count > 0)
                    {
                        foreach (QueryStatement sc in _subQueries)
                        {
                            string ra = sc.ResolveTableOrAlias(e, s);
                            if (!string.IsNullOrEmpty(ra))
                            {
                                return ra;
                            }
                        }
                    }
                }
                #endregion
            }
            #endregion

            return null;
        }
        #endregion
        #region 当前层存在已编译字段
        internal virtual bool HasColumn(string e)
        {
            return HasColumn(e, false);
        }

        /// <summary>
        /// Only column aliases are compared, not plain column names.
        /// </summary>
        internal virtual bool HasColumn(string e, bool s)
        {
            #region 判2
            if (_isCompiled && !string.IsNullOrEmpty(e))
            {
                if (_columns != null && _columns.Count > 0)
                {
                    foreach (Column column in _columns)
                    {
                        if (column.HasAlias())
                        {
                            if (column.AliasName() == e)
                            {
                                return true;
                            }
                        }
                    }
                }
                if (s)
                {
                    if (_subQueries != null && _subQueries.Count > 0)
                    {
                        foreach (QueryStatement sc in _subQueries)
                        {
                            bool ra = sc.HasColumn(e, s);
                            if (ra)
                            {
                                return ra;
                            }
                        }
                    }
                }
            }
            #endregion

            return false;
        }

        internal virtual string ResolveColumnName(string e)
        {
            return ResolveColumnName(e, false);
        }

        /// <summary>
        /// Maps a column alias to its plain column name.
        /// </summary>
        internal virtual string ResolveColumnName(string e, bool s)
        {
            #region 判2
            if (_isCompiled && !string.IsNullOrEmpty(e))
            {
                if (_columns != null && _columns.Count > 0)
                {
                    foreach (Column column in _columns)
                    {
                        if (column.HasAlias())
                        {
                            // 有合并列名
                            if (column.AliasName() == e)
                            {
                                // 匹配到合并列
                                return column.SimpleColumnName();
                            }
                        }
                    }
                }
                if (s)
                {
                    if (_subQueries != null && _subQueries.Count > 0)
                    {
                        foreach (QueryStatement sc in _subQueries)
                        {
                            string ra = sc.ResolveColumnName(e, s);
                            if (!string.IsNullOrEmpty(ra))
                            {
                                return ra;
                            }
                        }
                    }
                }
            }
            #endregion

            return null;
        }
        #endregion
        /// <summary>
        /// The alias takes priority: an aliased table can only be found by its alias, and an
        /// unaliased one only by its name. Example: with "FROM emp e", "e" finds the table and
        /// "emp" returns null.
        /// </summary>
        private Table FindTable(string e)
        {
            #region 判2
            if (!_isCompiled || string.IsNullOrEmpty(e) || _tables == null || _tables.Count <= 0)
            {
                return null;
            }
            #endregion

            Table re = null;
            foreach (Table table in _tables)
            {
                if (table.HasAlias && table.GetAlias() == e)
                {
                    re = table;
                    break;
                }
                else if (!table.HasAlias && table.HasTableName && table.GetTableName() == e)
                {
                    re = table;
                    break;
                }
            }
            return re;
        }
        #region 列名消歧义
        /// <summary>
        /// Tells which table owns column e. Yes means the owner is certain, with r holding the
        /// owner table name, which may be null. MustBe means the column must belong to one of the
        /// candidates in s. Maybe means it may belong to one of them. No means nothing here
        /// matches.
        /// </summary>
        internal NameResolverResult ResolveName(string e, out string r, ref IList<string> s)
        {
            r = null;
            #region 判2
            // Uncompiled statements, and statements with no columns or no tables, answer No.
            if (!_isCompiled)
            {
                return NameResolverResult.No;
            }
            if (_columns == null || _columns.Count <= 0)
            {
                return NameResolverResult.No;
            }
            if (_tables == null || _tables.Count <= 0)
            {
                return NameResolverResult.No;
            }
            #endregion
            #region 任意列声明
            IList<Column> ca = new List<Column>();
            #endregion
            #region 给出列匹配列声明
            Column cb = null;
            #endregion
            #region 匹配到带有星号列声明的标识
            bool cc = false;
            #endregion

            #region 匹配字段
            // cb ends up as the last column matched by alias or plain name. Wildcards qualified
            // with a table go into ca, and any wildcard sets cc.
            foreach (Column c3 in _columns)
            {
                if (c3.HasAlias() && c3.AliasName() == e)
                {
                    cb = c3;
                }
                else if (!c3.HasAlias() && c3.SimpleColumnName() == e)
                { 
                    cb = c3;
                }
                else if (c3.IsWildcardColumn() && c3.HasTableQualifier())
                {
                    ca.Add(c3);
                    cc = true;
                }
                else if (c3.IsWildcardColumn())
                {
                    cc = true;
                }
            }
            #endregion

            #region 已确切给出列择属的表
            // A matched column that has no column name, such as an aliased expression, answers Yes
            // with r left null.
            if (cb != null && !cb.HasColumnName())
            {
                // 未给出表名合并列，马上返回是，并且找到的归属的列别名
                ca.Clear();
                return NameResolverResult.Yes;
            }
            // A qualified match decides the owner through its table: a missing table gives MustBe,
            // and a plain table gives Yes with its name.
            if (cb != null && cb.HasTableQualifier())
            {
                ca.Clear();
                ca = null;

                s.Clear();

                // 通过合并列拿到原始表参照
                Table ta = FindTable(cb.TableName());
                if (ta == null)
                {
                    return NameResolverResult.MustBe;
                }
                // 原始表是查询语句
                if (!ta.FirstChildIsAlias)
                {
                    r = ta.GetTableName();
                    return NameResolverResult.Yes;
                }
                // For a table with FirstChildIsAlias set, the question is asked again inside its
                // inner statement. One Maybe candidate becomes Yes, No becomes MustBe with no
                // candidates, and any other Maybe becomes MustBe.
                NameResolverResult rr = (ta._children[0] as QueryStatement).ResolveName(cb.SimpleColumnName(), out r, ref s);
                if (rr == NameResolverResult.Maybe && s.Count == 1)
                {
                    r = s[0];
                    s.Clear();
                    rr = NameResolverResult.Yes;
                }
                else if (rr == NameResolverResult.No)
                {
                    s.Clear();
                    rr = NameResolverResult.MustBe;
                }
                else if (rr == NameResolverResult.Maybe)
                {
                    // 不猜了
                    rr = NameResolverResult.MustBe;
                }
                return rr;
            }
            #endregion

            #region 无指定，无任意，无特别
            // No matching column and no wildcard means the name cannot come from this statement.
            if (cb == null && ca.Count <= 0 && cc == false)
            {
                ca.Clear();
                return NameResolverResult.No;
            }
            #endregion
            #region 获取候选表
            IList<Table> rs = new List<Table>();
            #region 匹配给出列及其合并列
            if (ca != null && ca.Count > 0)
            {
                foreach (Column c31 in ca)
                {
                    // A qualified wildcard picks its table by the column's alias if it has one,
                    // otherwise by its table name. Tables that cannot be found are skipped.
                    Table t6 = FindTable(c31.HasAlias() ? c31.AliasName() : c31.TableName());
                    if (t6 != null)
                    {
                        rs.Add(t6);
                    }
                }
                ca.Clear();
            }
            ca = null;
            #endregion
            #region 服从声明和带有星号的表
            // A plain match or any wildcard makes every table a candidate, added after those
            // already chosen and without duplicates.
            if (cb != null || cc == true)
            {
                // 任意列或给出的列声明的话，所有表都是候选对象
                foreach (Table cc1 in _tables)
                {
                    if (!rs.Contains(cc1))
                    {
                        rs.Add(cc1);
                    }
                }
            }
            #endregion
            #region 清空候选列别名表
            // An exact match starts a fresh candidate list; with only wildcards, the candidates
            // already in s are kept.
            if (cb != null)
            {
                s.Clear();
            }
            #endregion
            #endregion

            // Plain tables become candidates by name. Tables with FirstChildIsAlias set are asked
            // in turn, and the first Yes or MustBe ends the search.
            for (int stI = 0; stI < rs.Count; stI++)
            {
                if (!rs[stI].FirstChildIsAlias)
                {
                    s.Add(rs[stI].GetTableName());
                }
                else
                {
                    NameResolverResult rr = (rs[stI]._children[0] as QueryStatement).ResolveName(cb == null ? e : cb.SimpleColumnName(), out r, ref s);
                    if (rr == NameResolverResult.Yes || rr == NameResolverResult.MustBe)
                    {
                        rs.Clear();
                        return rr;
                    }
                }
            }
            rs.Clear();
            rs = null;

            // An exact match with exactly one candidate table answers Yes with that table. Several
            // candidates give MustBe. Wildcard-only matches always answer Maybe. Example: "SELECT
            // * FROM a" gives Maybe with s = [a].
            if (cb != null && s.Count == 1)
            {
                r = s[0];
                s.Clear();
                return NameResolverResult.Yes;
            }
            else if (cb != null)
            {
                return NameResolverResult.MustBe;
            }
            return NameResolverResult.Maybe;
        }
        #endregion
        #region 添加排序关键字
        internal void AddOrderBy(string c, string e)
        {
            #region 判2
            // A statement with no children gets no ORDER BY.
            if (_children == null || _children.Count <= 0)
            {
                return;
            }
            #endregion

            CodeGen.Pages.OrderByClause r = null;
            #region 判1
            // Only the last child is checked. An existing ORDER BY is reused only when it is last;
            // otherwise a new one is created and appended at the end.
            if (CodeGen.Pages.OrderByClause.IsOrderByNode(_children[_children.Count - 1]))
            {
                r = _children[_children.Count - 1] as CodeGen.Pages.OrderByClause;
            }
            else
            {
                r = Utilities.NodeFactory.CreateOrderByClause();
                _children.Add(r);
            }
            #endregion
            r.AddOrderItem(c, e);
        }

        internal void AddOrderBy(string c)
        {
            AddOrderBy(c, null);
        }
        #endregion

        internal bool HasOrderBy()
        {
            #region 判2
            // Checks every child, whatever its position.
            foreach (Expression ce in this)
            {
                if (CodeGen.Pages.OrderByClause.IsOrderByNode(ce))
                {
                    return true;
                }
            }
            #endregion
            return false;
        }
        #endregion
    }
}
