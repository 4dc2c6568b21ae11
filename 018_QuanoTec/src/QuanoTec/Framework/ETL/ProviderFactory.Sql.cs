using System;
using System.Collections.Generic;
using System.Text;
using Antlr.Runtime;
using QuanoTec.Sys.Model;
using TalreVia;
using TalreVia.Expressions;

namespace QuanoTec.Framework.ETL
{
    /// <summary>
    /// SQL 文本与语法树之间的转换：ParseSql 把 SELECT 语句解析为 QueryStatement，WriteSql 把语句按目标数据库写回 SQL。
    /// </summary>
    public static partial class ProviderFactory
    {
        /// <summary>
        /// 解析 SELECT 语句：列表、FROM（含 JOIN ... ON）、WHERE、GROUP BY、HAVING、ORDER BY；
        /// 其余文本（子查询、LIMIT、UNION 等）原样保留为文本节点。
        /// </summary>
        public static QueryStatement ParseSql(string sql)
        {
            SqlParser parser = new SqlParser(SqlParser.Tokenize(sql ?? string.Empty));
            QueryStatement statement = parser.ParseSelect();
            // 根语句编译一次：收集表与列，并标记为最外层（不加括号）
            statement.VisitCompile(statement);
            return statement;
        }

        /// <summary>
        /// 把语句写回 SQL。ConvertSql 时带引号的名称按目标数据库的引号重写；GenScript 时名称照原样，
        /// 命名参数写成 varPrefix + 参数名 + varSuffix 以便脚本拼接。clause 决定输出哪些子句。
        /// </summary>
        public static string WriteSql(QueryStatement statement, SqlVisitorType visitorType, DatabaseType from, DatabaseType to, string varPrefix, string varSuffix, RequiredClause clause)
        {
            SqlTextVisitor visitor = new SqlTextVisitor(visitorType, from, to, varPrefix, varSuffix, clause);
            statement.VisitSql(visitor);
            return visitor.ToString().Trim();
        }

        /// <summary>
        /// 把语法树写成 SQL 文本的访问器
        /// </summary>
        private class SqlTextVisitor : ISqlVisitor
        {
            private readonly StringBuilder _sb = new StringBuilder();
            private readonly SqlVisitorType _type;
            private readonly DatabaseType _from;
            private readonly DatabaseType _to;
            private readonly string _varPrefix;
            private readonly string _varSuffix;
            private readonly RequiredClause _clause;

            internal SqlTextVisitor(SqlVisitorType type, DatabaseType from, DatabaseType to, string varPrefix, string varSuffix, RequiredClause clause)
            {
                _type = type;
                _from = from;
                _to = to;
                _varPrefix = varPrefix;
                _varSuffix = varSuffix;
                _clause = clause;
            }

            public RequiredClause ClauseFlag
            {
                get { return _clause; }
            }

            public void Sql(string sql)
            {
                _sb.Append(sql);
            }

            public void Space()
            {
                _sb.Append(' ');
            }

            public void NamedVariable(string varName)
            {
                if (_type == SqlVisitorType.GenScript)
                {
                    _sb.Append(_varPrefix).Append(varName.Substring(1)).Append(_varSuffix);
                    return;
                }
                _sb.Append(varName);
            }

            public void PositionedVariable(int index)
            {
                _sb.Append(Lang.KeyWords.ProgramAddParameter);
            }

            public void UserFunction(TalreVia.Expressions.Function.BaseFunction userFunction)
            {
                _sb.Append(userFunction.ToString());
            }

            public void VisitConstant(Constant constantExpression)
            {
                _sb.Append(constantExpression.Text);
            }

            public void Table(string name)
            {
                _sb.Append(Name(name));
            }

            public void TableOriginal(string name)
            {
                _sb.Append(Name(name));
            }

            // 表限定名已由节点自己写出，这里只写列名
            public void Column(string table, string name, bool iAmSure)
            {
                _sb.Append(Name(name));
            }

            public void Column(IList<string> tables, string name)
            {
                _sb.Append(Name(name));
            }

            public void ColumnOriginal(string table, string name, bool iAmSure)
            {
                _sb.Append(Name(name));
            }

            /// <summary>
            /// 转换到另一种数据库时，带引号的名称段改用目标数据库的引号；不带引号的照原样
            /// </summary>
            private string Name(string name)
            {
                if (string.IsNullOrEmpty(name) || _type != SqlVisitorType.ConvertSql || _from == _to)
                {
                    return name;
                }
                List<string> parts = SqlParser.SplitName(name);
                for (int i = 0; i < parts.Count; i++)
                {
                    string part = parts[i];
                    if (SqlParser.IsQuoted(part))
                    {
                        string bare = part.Substring(1, part.Length - 2);
                        if (_to == DatabaseType.SqlServer)
                        {
                            part = "[" + bare + "]";
                        }
                        else if (_to == DatabaseType.MySql)
                        {
                            part = "`" + bare + "`";
                        }
                        else
                        {
                            part = "\"" + bare + "\"";
                        }
                    }
                    parts[i] = part;
                }
                return string.Join(".", parts);
            }

            public override string ToString()
            {
                return _sb.ToString();
            }
        }

        private enum SqlTokenKind
        {
            Word,
            Name,
            Text,
            Number,
            Variable,
            Symbol
        }

        private class SqlToken
        {
            internal SqlTokenKind Kind;
            internal string Text;
            internal bool SpaceBefore;

            internal bool Is(string word)
            {
                return Kind == SqlTokenKind.Word && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase);
            }

            internal bool IsSymbol(string symbol)
            {
                return Kind == SqlTokenKind.Symbol && Text == symbol;
            }

            // 单词或（带引号、带限定的）名称
            internal bool IsIdentifier
            {
                get { return Kind == SqlTokenKind.Word || Kind == SqlTokenKind.Name; }
            }
        }

        /// <summary>
        /// 递归下降的 SELECT 解析器，节点类型与 SqlTreeAdaptor 登记的记号类型一致
        /// </summary>
        private class SqlParser
        {
            private static readonly string[] ClauseWords = { "FROM", "WHERE", "GROUP", "HAVING", "ORDER", "LIMIT", "UNION", "EXCEPT", "INTERSECT" };
            private static readonly string[] JoinWords = { "JOIN", "INNER", "LEFT", "RIGHT", "FULL", "OUTER", "CROSS" };
            private static readonly string[] NotAlias = { "END", "NULL", "TRUE", "FALSE", "ASC", "DESC" };

            private readonly List<SqlToken> _tokens;
            private int _pos;

            internal SqlParser(List<SqlToken> tokens)
            {
                _tokens = tokens;
            }

            #region 记号
            internal static List<SqlToken> Tokenize(string sql)
            {
                List<SqlToken> tokens = new List<SqlToken>();
                int i = 0;
                bool space = false;
                while (i < sql.Length)
                {
                    char c = sql[i];
                    if (char.IsWhiteSpace(c))
                    {
                        space = true;
                        i++;
                        continue;
                    }
                    if (c == '-' && i + 1 < sql.Length && sql[i + 1] == '-')
                    {
                        while (i < sql.Length && sql[i] != '\n') i++;
                        space = true;
                        continue;
                    }
                    if (c == '/' && i + 1 < sql.Length && sql[i + 1] == '*')
                    {
                        int end = sql.IndexOf("*/", i + 2, StringComparison.Ordinal);
                        i = end < 0 ? sql.Length : end + 2;
                        space = true;
                        continue;
                    }
                    int start = i;
                    SqlTokenKind kind;
                    if (c == '\'' || ((c == 'N' || c == 'n') && i + 1 < sql.Length && sql[i + 1] == '\''))
                    {
                        i = c == '\'' ? i + 1 : i + 2;
                        while (i < sql.Length)
                        {
                            if (sql[i] == '\'')
                            {
                                if (i + 1 < sql.Length && sql[i + 1] == '\'') { i += 2; continue; }
                                break;
                            }
                            i++;
                        }
                        i = Math.Min(i + 1, sql.Length);
                        kind = SqlTokenKind.Text;
                    }
                    else if (c == '[' || c == '`' || c == '"')
                    {
                        char close = c == '[' ? ']' : c;
                        int end = sql.IndexOf(close, i + 1);
                        i = end < 0 ? sql.Length : end + 1;
                        kind = SqlTokenKind.Name;
                    }
                    else if (char.IsDigit(c))
                    {
                        while (i < sql.Length && (char.IsLetterOrDigit(sql[i]) || sql[i] == '.')) i++;
                        kind = SqlTokenKind.Number;
                    }
                    else if ((c == '@' || c == ':') && i + 1 < sql.Length && (char.IsLetter(sql[i + 1]) || sql[i + 1] == '_' || sql[i + 1] == '@'))
                    {
                        i++;
                        while (i < sql.Length && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '@')) i++;
                        kind = SqlTokenKind.Variable;
                    }
                    else if (c == '?')
                    {
                        i++;
                        kind = SqlTokenKind.Variable;
                    }
                    else if (char.IsLetter(c) || c == '_' || c == '#')
                    {
                        while (i < sql.Length && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '#' || sql[i] == '$')) i++;
                        kind = SqlTokenKind.Word;
                    }
                    else
                    {
                        i++;
                        if (i < sql.Length && ((c == '<' && (sql[i] == '=' || sql[i] == '>')) || ((c == '>' || c == '!') && sql[i] == '=') || (c == '|' && sql[i] == '|')))
                        {
                            i++;
                        }
                        kind = SqlTokenKind.Symbol;
                    }
                    tokens.Add(new SqlToken { Kind = kind, Text = sql.Substring(start, i - start), SpaceBefore = space });
                    space = false;
                }
                // 限定名合并为一个名称记号：a.b、[a].[b]、t.*
                List<SqlToken> merged = new List<SqlToken>();
                for (int k = 0; k < tokens.Count; k++)
                {
                    SqlToken t = tokens[k];
                    SqlToken last = merged.Count > 0 ? merged[merged.Count - 1] : null;
                    if (last != null && last.IsIdentifier && t.IsSymbol(".") && !t.SpaceBefore && k + 1 < tokens.Count
                        && (tokens[k + 1].IsIdentifier || tokens[k + 1].IsSymbol("*")) && !tokens[k + 1].SpaceBefore)
                    {
                        last.Text = last.Text + "." + tokens[k + 1].Text;
                        last.Kind = SqlTokenKind.Name;
                        k++;
                        continue;
                    }
                    merged.Add(t);
                }
                return merged;
            }

            internal static bool IsQuoted(string part)
            {
                return part.Length >= 2 && ((part[0] == '[' && part[part.Length - 1] == ']')
                    || (part[0] == '`' && part[part.Length - 1] == '`')
                    || (part[0] == '"' && part[part.Length - 1] == '"'));
            }

            /// <summary>按点分段，引号内的点不分</summary>
            internal static List<string> SplitName(string name)
            {
                List<string> parts = new List<string>();
                int start = 0;
                char close = '\0';
                for (int i = 0; i < name.Length; i++)
                {
                    char c = name[i];
                    if (close != '\0')
                    {
                        if (c == close) close = '\0';
                    }
                    else if (c == '[') close = ']';
                    else if (c == '`' || c == '"') close = c;
                    else if (c == '.')
                    {
                        parts.Add(name.Substring(start, i - start));
                        start = i + 1;
                    }
                }
                parts.Add(name.Substring(start));
                return parts;
            }

            private SqlToken Peek(int offset = 0)
            {
                int i = _pos + offset;
                return i < _tokens.Count ? _tokens[i] : null;
            }

            private SqlToken Next()
            {
                return _tokens[_pos++];
            }

            private static bool IsAny(SqlToken t, string[] words)
            {
                if (t == null) return false;
                foreach (string w in words)
                {
                    if (t.Is(w)) return true;
                }
                return false;
            }

            // 当前层的子句结束：子句关键字、右括号、分号或末尾
            private bool AtClauseEnd()
            {
                SqlToken t = Peek();
                return t == null || IsAny(t, ClauseWords) || t.IsSymbol(")") || t.IsSymbol(";");
            }

            /// <summary>读到同层的逗号或 stop 为真为止（括号内的不算）</summary>
            private List<SqlToken> ReadUntil(Func<bool> stop, bool stopAtComma)
            {
                List<SqlToken> list = new List<SqlToken>();
                int depth = 0;
                while (_pos < _tokens.Count)
                {
                    SqlToken t = Peek();
                    if (depth == 0 && (stop() || (stopAtComma && t.IsSymbol(","))))
                    {
                        break;
                    }
                    if (t.IsSymbol("(")) depth++;
                    if (t.IsSymbol(")")) depth--;
                    list.Add(Next());
                }
                return list;
            }
            #endregion

            #region 节点
            private static Expression Node(int type, string text)
            {
                return new Expression(new CommonToken(type, text));
            }

            private static Expression Keyword(int type, SqlToken t)
            {
                return Node(type, t.Text);
            }

            /// <summary>
            /// 原样文本串：名称成为列名节点，参数成为变量节点，其余为文本节点
            /// </summary>
            private static Expression Run(List<SqlToken> tokens, int minChildren)
            {
                Expression run = Node(0, string.Empty);
                StringBuilder text = new StringBuilder();
                for (int i = 0; i < tokens.Count; i++)
                {
                    SqlToken t = tokens[i];
                    if (i > 0 && t.SpaceBefore)
                    {
                        text.Append(' ');
                    }
                    bool isCall = i + 1 < tokens.Count && tokens[i + 1].IsSymbol("(");
                    if ((t.IsIdentifier && !isCall) || t.Kind == SqlTokenKind.Variable)
                    {
                        if (text.Length > 0)
                        {
                            run.AddChild(Node(0, text.ToString()));
                            text.Clear();
                        }
                        if (t.Kind == SqlTokenKind.Variable)
                        {
                            run.AddChild(new UserVariable(new CommonToken(UserVariable.VariableTokenType(), t.Text)));
                        }
                        else
                        {
                            run.AddChild(new Nodes.ColumnNameNode(new CommonToken(Nodes.ColumnNameNode.ColumnNameTokenType(), t.Text)));
                        }
                        continue;
                    }
                    text.Append(t.Text);
                }
                if (text.Length > 0)
                {
                    run.AddChild(Node(0, text.ToString()));
                }
                // Column 只在少于三个子节点时吸收名称节点，补空文本以保留整串
                while (run.ChildCount < minChildren)
                {
                    run.AddChild(Node(0, string.Empty));
                }
                return run;
            }

            /// <summary>末尾的 [AS] 别名从 tokens 中取出</summary>
            private static Nodes.AliasNameNode TakeAlias(List<SqlToken> tokens)
            {
                int n = tokens.Count;
                if (n < 2 || !tokens[n - 1].IsIdentifier || IsAny(tokens[n - 1], NotAlias))
                {
                    return null;
                }
                SqlToken prev = tokens[n - 2];
                bool hasAs = prev.Is("AS");
                if (!hasAs && (prev.Kind == SqlTokenKind.Symbol && !prev.IsSymbol(")") && !prev.IsSymbol("*")))
                {
                    return null;
                }
                Nodes.AliasNameNode alias = new Nodes.AliasNameNode(new CommonToken(9, string.Empty));
                if (hasAs)
                {
                    alias.AddChild(Node(6, prev.Text));
                }
                alias.AddChild(Node(Nodes.ColumnNameNode.ColumnNameTokenType(), tokens[n - 1].Text));
                tokens.RemoveRange(hasAs ? n - 2 : n - 1, hasAs ? 2 : 1);
                return alias;
            }

            private static bool IsSimpleName(List<SqlToken> tokens)
            {
                return tokens.Count == 1 && (tokens[0].IsIdentifier || tokens[0].IsSymbol("*"));
            }

            private static Column BuildColumn(List<SqlToken> tokens)
            {
                Column column = new Column(new CommonToken(Column.ColumnTokenType(), string.Empty));
                Nodes.AliasNameNode alias = TakeAlias(tokens);
                Expression wrapper = Node(0, string.Empty);
                if (IsSimpleName(tokens))
                {
                    wrapper.AddChild(new Nodes.ColumnNameNode(new CommonToken(Nodes.ColumnNameNode.ColumnNameTokenType(), tokens[0].Text)));
                }
                else
                {
                    column.AddChild(Run(tokens, 3));
                }
                if (alias != null)
                {
                    wrapper.AddChild(alias);
                }
                if (wrapper.ChildCount > 0)
                {
                    column.AddChild(wrapper);
                }
                return column;
            }
            #endregion

            #region 语句
            internal QueryStatement ParseSelect()
            {
                SqlToken select = Peek();
                if (select == null || !select.Is("SELECT"))
                {
                    throw new FormatException(select == null ? string.Empty : select.Text);
                }
                Next();
                App.Literals.SelectStatement statement = new App.Literals.SelectStatement(new CommonToken((int)EnumSqlCommandTokenTypes.STATEMENT, string.Empty));

                CodeGen.Pages.ColumnList columns = new CodeGen.Pages.ColumnList(new CommonToken((int)EnumSqlCommandTokenTypes.COLUMNS, string.Empty));
                columns.AddChild(Keyword((int)EnumSqlCommandTokenTypes.SELECT, select));
                while (Peek() != null && (Peek().Is("DISTINCT") || Peek().Is("ALL") || Peek().Is("TOP")))
                {
                    SqlToken hint = Next();
                    string text = " " + hint.Text;
                    if (hint.Is("TOP"))
                    {
                        // TOP n 或 TOP (n)
                        int depth = 0;
                        string count = string.Empty;
                        do
                        {
                            SqlToken t = Next();
                            if (t.IsSymbol("(")) depth++;
                            if (t.IsSymbol(")")) depth--;
                            count += t.Text;
                        }
                        while (depth > 0 && _pos < _tokens.Count);
                        text = text + " " + count;
                    }
                    columns.AddChild(Node((int)EnumSqlCommandTokenTypes.HINT, text));
                }
                do
                {
                    columns.AddChild(BuildColumn(ReadUntil(AtClauseEnd, true)));
                }
                while (Peek() != null && Peek().IsSymbol(",") && Next() != null);
                statement.AddChild(columns);

                if (Peek() != null && Peek().Is("FROM"))
                {
                    statement.AddChild(ParseFrom());
                }
                if (Peek() != null && Peek().Is("WHERE"))
                {
                    CodeGen.Pages.ExpressionKeyword where = Utilities.NodeFactory.CreateWhereClause();
                    where.AddChild(Keyword(120, Next()));
                    where.AddChild(Run(ReadUntil(AtClauseEnd, false), 0));
                    statement.AddChild(where);
                }
                if (Peek() != null && Peek().Is("GROUP"))
                {
                    CodeGen.Pages.KeywordListNode group = new CodeGen.Pages.KeywordListNode(new CommonToken(46, string.Empty));
                    group.AddChild(Keyword(42, Next()));
                    if (Peek() != null && Peek().Is("BY"))
                    {
                        group.AddChild(Keyword(16, Next()));
                    }
                    do
                    {
                        group.AddChild(Run(ReadUntil(AtClauseEnd, true), 0));
                    }
                    while (Peek() != null && Peek().IsSymbol(",") && Next() != null);
                    statement.AddChild(group);
                }
                if (Peek() != null && Peek().Is("HAVING"))
                {
                    CodeGen.Pages.KeywordListNode having = new CodeGen.Pages.KeywordListNode(new CommonToken(46, string.Empty));
                    having.AddChild(Keyword(42, Next()));
                    having.AddChild(Run(ReadUntil(AtClauseEnd, false), 0));
                    statement.AddChild(having);
                }
                if (Peek() != null && Peek().Is("ORDER"))
                {
                    CodeGen.Pages.OrderByClause order = new CodeGen.Pages.OrderByClause(new CommonToken((int)EnumSqlCommandTokenTypes.ORDER_BY, string.Empty));
                    order.AddChild(Keyword((int)EnumSqlCommandTokenTypes.CHARACTER, Next()));
                    if (Peek() != null && Peek().Is("BY"))
                    {
                        order.AddChild(Keyword((int)EnumSqlCommandTokenTypes.CHARACTER, Next()));
                    }
                    do
                    {
                        order.AddChild(Run(ReadUntil(AtClauseEnd, true), 0));
                    }
                    while (Peek() != null && Peek().IsSymbol(",") && Next() != null);
                    statement.AddChild(order);
                }
                // LIMIT、UNION 等其余部分原样保留
                if (_pos < _tokens.Count)
                {
                    List<SqlToken> rest = _tokens.GetRange(_pos, _tokens.Count - _pos);
                    _pos = _tokens.Count;
                    statement.AddChild(Run(rest, 0));
                }
                return statement;
            }

            private bool AtFromItemEnd()
            {
                return AtClauseEnd() || IsAny(Peek(), JoinWords) || Peek().Is("ON");
            }

            private Nodes.FromClauseNode ParseFrom()
            {
                Nodes.FromClauseNode from = new Nodes.FromClauseNode(new CommonToken(41, Next().Text));
                from.AddChild(ParseTableRef());
                while (Peek() != null)
                {
                    if (Peek().IsSymbol(","))
                    {
                        Next();
                        from.AddChild(ParseTableRef());
                        continue;
                    }
                    if (!IsAny(Peek(), JoinWords))
                    {
                        break;
                    }
                    CodeGen.Pages.CombinedKeywordList join = new CodeGen.Pages.CombinedKeywordList(new CommonToken((int)EnumSqlCommandTokenTypes.UNION, string.Empty));
                    while (IsAny(Peek(), JoinWords))
                    {
                        join.AddChild(Keyword((int)EnumSqlCommandTokenTypes.ON, Next()));
                    }
                    join.AddChild(ParseTableRef());
                    if (Peek() != null && Peek().Is("ON"))
                    {
                        List<SqlToken> on = new List<SqlToken> { Next() };
                        on.AddRange(ReadUntil(() => AtClauseEnd() || IsAny(Peek(), JoinWords), true));
                        join.AddChild(Run(on, 0));
                    }
                    from.AddChild(join);
                }
                return from;
            }

            /// <summary>表名 [AS] 别名；派生表等其余形式原样保留</summary>
            private Expression ParseTableRef()
            {
                List<SqlToken> tokens = ReadUntil(AtFromItemEnd, true);
                Nodes.AliasNameNode alias = TakeAlias(tokens);
                if (tokens.Count == 1 && tokens[0].IsIdentifier)
                {
                    Table table = new Table(new CommonToken(108, string.Empty));
                    Expression wrapper = Node(0, string.Empty);
                    wrapper.AddChild(new Nodes.ColumnNameNode(new CommonToken(Nodes.ColumnNameNode.ColumnNameTokenType(), tokens[0].Text)));
                    if (alias != null)
                    {
                        wrapper.AddChild(alias);
                    }
                    table.AddChild(wrapper);
                    return table;
                }
                Expression run = Run(tokens, 0);
                if (alias != null)
                {
                    run.AddChild(Node(0, " "));
                    run.AddChild(alias);
                }
                return run;
            }
            #endregion
        }
    }
}
