// SQL 语法的记号类型。节点类型的值与 Binding 中各工厂在 SqlTreeAdaptor 里登记的编号一致；
// 只作组合关键字的记号取不与任何已登记编号相同的值。
// Global namespace: callers in CodeGen.Pages, App.Literals and Nodes use it unqualified.
internal enum EnumSqlCommandTokenTypes
{
    UNION = 60,          // JoinTableFactory -> CombinedKeywordList
    FROM = 76,           // ConditionFactory -> UnaryKeywordExpression
    REGEXP_LIKE = 85,    // FunctionFactory -> BinaryOperatorExpression
    ORDER_BY = 88,       // ValueFactory -> OrderByClause
    NAMED_DATABASE = 89, // AliasFactory -> DefaultTextExpression
    COLUMNS = 101,       // OperatorFactory -> ColumnList
    STATEMENT = 102,     // ParameterFactory -> SelectStatement

    ALL = 130,
    BY = 131,
    CHARACTER = 132,
    DEFAULT = 133,
    DISTINCT = 134,
    HINT = 135,
    ON = 136,
    ROW = 137,
    SELECT = 138,
    UNIQUE = 139,
}
