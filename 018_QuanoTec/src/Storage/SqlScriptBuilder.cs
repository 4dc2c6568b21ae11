/*
 * Builds database scripts as plain strings by joining text fragments from ResourceKeys, choosing
 * fragments and layouts per DatabaseType. Column text flows from GetNativeTypeName into
 * BuildColumnDefinition, which feeds the add, alter and modify builders and
 * BuildColumnDefinitions; BuildCreateTableStatement joins those definitions with a key clause
 * built from GetKeyColumns. Table names, conditions, remarks and column lists are inserted as
 * given, and most builders return string.Empty for a blank table name or an unsupported database
 * type rather than throwing. The only shared state is the five public static template fields at
 * the end, which the schema, seed, view and procedure builders pass to BuildTableReference, so
 * reassigning one changes every later script that reads it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using QuanoTec.Sys.Model;
using ResourceKeys = Core2.ResourceKeys;

namespace Storage
{
    /// <summary>
    /// 规则通过机构化模型生成的DDL语句util
    /// </summary>
    internal class SqlScriptBuilder
    {
        /// <summary>
        /// The body is empty, so the call in BuildCreateTableStatement leaves both the list
        /// reference and its contents as they were, whatever flag holds.
        /// </summary>
        internal static void ResetColumns(ref List<SysSetColumn> columns, bool flag)
        {

        }

        /// <summary>
        /// 创建创建数据库表结构的SQL语句
        /// </summary>
        internal static string BuildTableScript(DatabaseType dbType, string tableName, string sourceName, List<SysSetColumn> columns)
        {
            List<string> expressions = new List<string>();
            // The column expressions are filled in the order of the columns list, and columns
            // whose CustomType is not handled add nothing, so expressions can be shorter than
            // columns.
            AppendColumnExpressions(dbType, columns, expressions);
            // The expressions are joined with apgd, with tableName and sourceName placed between
            // fixed fragments; an empty column list still yields a full script with nothing
            // between apgc and apge.
            return ResourceKeys.apgb() + tableName + ResourceKeys.apgc() + string.Join(ResourceKeys.apgd(), expressions) + ResourceKeys.apge() + sourceName + ResourceKeys.apgf();
        }

        /// <summary>
        /// 创建必须列的语句
        /// </summary>
        private static void AppendColumnExpressions(DatabaseType dbType, List<SysSetColumn> columns, List<string> expressions)
        {
            // Each handled column adds exactly one expression; the list is appended to, so any
            // entries the caller already placed in it stay in front.
            foreach (SysSetColumn column in columns)
            {
                string columnName = column.PhysicalColumnName;
                // Starts from the ahpr fragment, but every branch that reaches the Add below
                // overwrites it, so only CustomType values outside the four handled ones keep it,
                // and those skip the Add.
                string expression = ResourceKeys.ahpr();
                if (column.CustomType == ColumnCustomType.Common || column.CustomType == ColumnCustomType.Key)
                {
                    // Common and Key columns use their Category text directly as the source
                    // expression.
                    expression = column.Category;
                }
                else if (column.CustomType == ColumnCustomType.Calc || column.CustomType == ColumnCustomType.Refer)
                {
                    // GetLinkedColumns is given the whole column list, so linked columns are
                    // looked up among the same columns being scripted.
                    List<SysSetColumn> linkedColumns = column.GetLinkedColumns(columns);
                    string separator = column.CustomColCalcSplit;
                    List<string> parts = new List<string>();
                    foreach (SysSetColumn linked in linkedColumns)
                    {
                        // On SqlServer only, a linked column whose DataType is not VARCHAR, TEXT
                        // or CHAR is wrapped in the apgg and apgh fragments before joining; on
                        // every other database, and for string columns on SqlServer, Category is
                        // used bare.
                        if (dbType == DatabaseType.SqlServer
                            && linked.DataType != DbCommonDataType.VARCHAR
                            && linked.DataType != DbCommonDataType.TEXT
                            && linked.DataType != DbCommonDataType.CHAR)
                        {
                            parts.Add(ResourceKeys.apgg() + linked.Category + ResourceKeys.apgh());
                        }
                        else
                        {
                            parts.Add(linked.Category);
                        }
                    }
                    // SQLite joins the parts with apgi, separator, apgj and wraps the result in
                    // aiym on both sides; all other databases use apgl, separator, apgm with apgk
                    // and aixb around it. With no linked columns string.Join gives an empty
                    // string, so only the wrapping fragments remain.
                    if (dbType == DatabaseType.SQLite)
                    {
                        expression = ResourceKeys.aiym() + string.Join(ResourceKeys.apgi() + separator + ResourceKeys.apgj(), parts) + ResourceKeys.aiym();
                    }
                    else
                    {
                        expression = ResourceKeys.apgk() + string.Join(ResourceKeys.apgl() + separator + ResourceKeys.apgm(), parts) + ResourceKeys.aixb();
                    }
                }
                else
                {
                    // Any other CustomType is skipped, so such columns are left out of the
                    // generated script.
                    continue;
                }
                // Every expression is followed by aknl, the physical column name and aiym, so each
                // output column keeps its PhysicalColumnName even when the expression is a
                // calculation.
                expressions.Add(expression + ResourceKeys.aknl() + columnName + ResourceKeys.aiym());
            }
        }

        /// <summary>
        /// 创建创建临时表结构的SQL语句
        /// </summary>
        internal static string BuildTempTableScript(DatabaseType dbType, string tableName, string sourceName, List<SysSetColumn> columns)
        {
            List<string> expressions = new List<string>();
            AppendColumnExpressions(dbType, columns, expressions);
            // Identical to BuildTableScript except the leading fragment apgn replaces apgb; the
            // column expressions and the trailing source part are built the same way.
            return ResourceKeys.apgn() + tableName + ResourceKeys.apgc() + string.Join(ResourceKeys.apgd(), expressions) + ResourceKeys.apge() + sourceName + ResourceKeys.apgf();
        }

        /// <summary>
        /// 创建删除表结构的SQL语句
        /// </summary>
        internal static string BuildDropTableScript(DatabaseType dbType, string tableName)
        {
            // dbType is not read, so every database type gets the same text around tableName.
            return ResourceKeys.apgo() + tableName + ResourceKeys.apgf();
        }

        /// <summary>
        /// 创建重命名表结构的SQL语句
        /// </summary>
        internal static string BuildRenameTableScript(DatabaseType dbType, string tableName, string newTableName)
        {
            // The new name is placed before the old one, with apgq between them; dbType is not
            // read here either.
            return ResourceKeys.apgp() + newTableName + ResourceKeys.apgq() + tableName + ResourceKeys.akhb();
        }

        /// <summary>
        /// 创建重命名列的SQL语句
        /// </summary>
        internal static string BuildRenameColumnScript(DatabaseType dbType, string name, string newName)
        {
            // Builds only the rename part from the old and new names; no table name is included
            // and dbType is not read.
            return ResourceKeys.apgr() + name + ResourceKeys.apgs() + newName + ResourceKeys.aiym();
        }

        /// <summary>
        /// 生成一个CREATE_ALTER_RENAME_DROP语句
        /// </summary>
        internal static string BuildAddColumnScript(string tableName, SysSetColumn column, DatabaseType dbType, bool flag = false)
        {
            // The trimmed name is what gets used below, and a blank or null name returns
            // string.Empty before the column is touched.
            tableName = TextHelper.TrimOrNull(tableName);
            if (string.IsNullOrEmpty(tableName))
            {
                return string.Empty;
            }
            // The column's own PhysicalColumnName, type, size and nullability go into the
            // definition; an empty definition is treated as nothing to add.
            string definition = BuildColumnDefinition(column.PhysicalColumnName, column.DataType, column.Length, column.Precision, column.Scale, dbType, column.GetNotNullable(), column);
            if (string.IsNullOrEmpty(definition))
            {
                return string.Empty;
            }
            var result = string.Empty;
            // SqlServer, Oracle, DB2 and SQLite share the apgt and apgu fragments, while MySql and
            // Access use apgv and apgw; in both groups the table name is upper-cased. Any other
            // database type falls through to the empty result.
            switch (dbType)
            {
                case QuanoTec.Sys.Model.DatabaseType.SqlServer:
                case QuanoTec.Sys.Model.DatabaseType.Oracle:
                case QuanoTec.Sys.Model.DatabaseType.DB2:
                case QuanoTec.Sys.Model.DatabaseType.SQLite:
                    return ResourceKeys.apgt() + tableName.ToUpper() + ResourceKeys.apgu() + definition;
                case DatabaseType.MySql:
                case QuanoTec.Sys.Model.DatabaseType.Access:
                    return ResourceKeys.apgv() + tableName.ToUpper() + ResourceKeys.apgw() + definition;
            }
            return result;
        }

        /// <summary>
        /// 创建默认值语句
        /// </summary>
        internal static string BuildAlterColumnScript(string tableName, string columnName, SysSetColumn column, DatabaseType dbType)
        {
            // A blank table name returns string.Empty; unlike BuildAddColumnScript the name is not
            // upper-cased afterwards.
            tableName = TextHelper.TrimOrNull(tableName);
            if (string.IsNullOrEmpty(tableName))
            {
                return string.Empty;
            }
            // The definition is built from column.PhysicalColumnName, while columnName below is
            // the separate name written before it, so the two may differ when the statement is
            // built.
            string definition = BuildColumnDefinition(column.PhysicalColumnName, column.DataType, column.Length, column.Precision, column.Scale, dbType, column.GetNotNullable(), column);
            if (string.IsNullOrEmpty(definition))
            {
                return string.Empty;
            }
            // On SQLite any key column (KeyType above zero) yields string.Empty, so callers get no
            // statement for it instead of an error.
            if (dbType == DatabaseType.SQLite && column.KeyType > 0)
            {
                return string.Empty;
            }
            string keyword = ResourceKeys.apgx();
            // Output order is apgv, the table name, aiym, the apgx keyword, apgy, columnName, aiym
            // and the definition; dbType only affects the definition and the SQLite key check.
            return ResourceKeys.apgv() + tableName + ResourceKeys.aiym() + keyword + ResourceKeys.apgy() + columnName + ResourceKeys.aiym() + definition;
        }

        /// <summary>
        /// 创建修改列名的SQL语句
        /// </summary>
        internal static string BuildModifyColumnScript(string tableName, SysSetColumn column, DatabaseType dbType, bool flag = false)
        {
            // Blank table names return string.Empty; the name is used as trimmed, not upper-cased.
            tableName = TextHelper.TrimOrNull(tableName);
            if (string.IsNullOrEmpty(tableName))
            {
                return string.Empty;
            }
            string definition = BuildColumnDefinition(column.PhysicalColumnName, column.DataType, column.Length, column.Precision, column.Scale, dbType, column.GetNotNullable(), column);
            if (string.IsNullOrEmpty(definition))
            {
                return string.Empty;
            }
            // SQLite key columns are refused with string.Empty, in the same way as in
            // BuildAlterColumnScript.
            if (dbType == DatabaseType.SQLite && column.KeyType > 0)
            {
                return string.Empty;
            }
            string keyword = ResourceKeys.apgz();
            // Only MySql swaps the keyword to apha; every other database uses apgz. Unlike the
            // alter builder, no separate column name is inserted, because the definition already
            // begins with the column's name.
            if (dbType == DatabaseType.MySql)
            {
                keyword = ResourceKeys.apha();
            }
            return ResourceKeys.apgv() + tableName + ResourceKeys.aiym() + keyword + ResourceKeys.apgy() + definition;
        }

        /// <summary>
        /// 创建删除列的SQL语句
        /// </summary>
        internal static string BuildDropColumnScript(string tableName, SysSetColumn column, DatabaseType dbType)
        {
            // The column name is trimmed but not checked; only the table name is checked for
            // blank.
            tableName = TextHelper.TrimOrNull(tableName);
            string columnName = TextHelper.TrimOrNull(column.PhysicalColumnName);
            if (string.IsNullOrEmpty(tableName))
            {
                return string.Empty;
            }
            // Key columns of any KeyType above zero are never dropped: the method returns
            // string.Empty for them on every database.
            if (column.KeyType > 0)
            {
                return string.Empty;
            }
            // The same text is produced for every database type, since dbType is not read.
            return ResourceKeys.apgv() + tableName + ResourceKeys.aphb() + columnName;
        }

        /// <summary>
        /// 创建必须列的语句
        /// </summary>
        private static string BuildColumnDefinitions(List<SysSetColumn> columns, DatabaseType dbType)
        {
            // isFirst makes the aixa separator go only between definitions, never before the first
            // one, and it flips only when a definition is actually written, so skipped columns
            // leave no stray separators.
            bool isFirst = true;
            StringBuilder builder = new StringBuilder();
            foreach (SysSetColumn column in columns)
            {
                string columnName = TextHelper.TrimOrNull(column.PhysicalColumnName);
                // Columns whose name is blank after TrimOrNull are skipped entirely.
                if (!string.IsNullOrEmpty(columnName))
                {
                    // Unlike the single-column builders, the trimmed name is passed here, so
                    // surrounding spaces in PhysicalColumnName do not reach the output.
                    string definition = BuildColumnDefinition(columnName, column.DataType, column.Length, column.Precision, column.Scale, dbType, column.GetNotNullable(), column);
                    if (!string.IsNullOrEmpty(definition))
                    {
                        if (isFirst)
                        {
                            isFirst = false;
                        }
                        else
                        {
                            // AppendLine adds a line break after the separator, so each definition
                            // after the first begins on its own line.
                            builder.AppendLine(ResourceKeys.aixa());
                        }
                        builder.Append(definition);
                    }
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// 生成一个创建或修改列的SQL语句
        /// </summary>
        private static string BuildColumnDefinition(string columnName, DbCommonDataType dataType, int length, int precision, int scale, DatabaseType dbType, bool notNull, SysSetColumn column)
        {
            // The type text comes from GetNativeTypeName, which receives only the type, sizes and
            // dbType, not the column itself.
            string typeName = GetNativeTypeName(dataType, length, precision, scale, dbType);
            string identity = ResourceKeys.ahpr();
            // Only KeyType 1 gets an identity fragment. Other key types above zero still count as
            // keys in GetKeyColumns but get an empty identity part here.
            if (column.KeyType == 1)
            {
                if (dbType == DatabaseType.SqlServer
                    || dbType == DatabaseType.SqlServer)
                {
                    // On SqlServer the identity fragment carries MinValue and MaxValue separated
                    // by aixa and closed by aphd; for example MinValue 1 and MaxValue 1 give aphc,
                    // 1, aixa, 1, aphd.
                    identity = ResourceKeys.aphc() + column.MinValue.ToString() + ResourceKeys.aixa() + column.MaxValue.ToString() + ResourceKeys.aphd();
                }
                else if (dbType == QuanoTec.Sys.Model.DatabaseType.SQLite)
                {
                    // SQLite uses its own fixed fragment aphe, and every other database uses aphf,
                    // so none of them include MinValue or MaxValue.
                    identity = ResourceKeys.aphe();
                }
                else
                {
                    identity = ResourceKeys.aphf();
                }
            }
            string comment = ResourceKeys.ahpr();
            // Only MySql adds a per-column comment, built from column.Alias between aphg and aiyr;
            // on other databases the comment part stays ahpr.
            if (dbType == DatabaseType.MySql)
            {
                comment = ResourceKeys.aphg() + column.Alias + ResourceKeys.aiyr();
            }
            string defaultValue = ResourceKeys.ahpr();
            // A TIMESTAMP column gets the aphh default only on MySql and SQLite; on other
            // databases the default part stays ahpr.
            if (dataType == DbCommonDataType.TIMESTAMP)
            {
                if (dbType == DatabaseType.MySql || dbType == QuanoTec.Sys.Model.DatabaseType.SQLite)
                {
                    defaultValue = ResourceKeys.aphh();
                }//这个矿有空值，因为自动生成
            }
            // The pieces are laid out as name, aizq, type, the aphi not-null fragment when notNull
            // is true, aizq, identity, aphj, default, aiym and comment, so empty parts still leave
            // their surrounding fragments in place.
            return columnName + ResourceKeys.aizq() + typeName + (notNull ? ResourceKeys.aphi() : string.Empty) + ResourceKeys.aizq() + identity + ResourceKeys.aphj() + defaultValue + ResourceKeys.aiym() + comment;
        }

        internal static string GetNativeTypeName(DbCommonDataType dataType, int length, int precision, int scale, DatabaseType dbType)
        {
            // result starts as the enum name, so any DbCommonDataType with no case below is
            // returned as its own name.
            string result = dataType.ToString();
            string typeName = ResourceKeys.ahpr();
            switch (dataType)
            {
                case DbCommonDataType.VARCHAR:
                    // aipu is the fallback name, which covers MySql, DB2, Access and any database
                    // type not listed in the switch.
                    typeName = ResourceKeys.aipu();
                    string lengthText = length.ToString();
                    switch (dbType)
                    {
                        case DatabaseType.SqlServer:
                            typeName = ResourceKeys.aiow();
                            break;
                        case DatabaseType.SQLite:
                            typeName = ResourceKeys.aiow();
                            break;
                        case DatabaseType.Oracle:
                            typeName = ResourceKeys.aphk();
                            break;
                        case DatabaseType.MySql:
                        case DatabaseType.DB2:
                        case DatabaseType.Access:
                            typeName = ResourceKeys.aipu();
                            break;
                    }
                    // SqlServer picks one of three forms by length: below 1 or above 8000 uses
                    // typeName, aiwz, the fixed aphl text and aixb; 4001 to 8000 uses aphm; 1 to
                    // 4000 uses aphn. For example length 5000 gives aphm, 5000, aixb, and length 0
                    // gives the aphl form.
                    if (dbType == DatabaseType.SqlServer)
                    {
                        if (length < 1 || length > 8000)
                        {
                            lengthText = ResourceKeys.aphl();
                            result = typeName + ResourceKeys.aiwz() + lengthText;
                            result += ResourceKeys.aixb();
                        }
                        else if (length > 4000)
                        {
                            result = ResourceKeys.aphm() + length.ToString() + ResourceKeys.aixb();
                        }
                        else
                        {
                            result = ResourceKeys.aphn() + length.ToString() + ResourceKeys.aixb();
                        }
                    }
                    else
                    {
                        // On every other database a length above 4000 is written as 4000, so 6000
                        // becomes 4000; lengths of zero or less are written unchanged.
                        if (length > 4000)
                        {
                            lengthText = 4000.ToString() ?? ResourceKeys.ahpr();
                        }
                        result = typeName + ResourceKeys.aiwz() + lengthText + ResourceKeys.aixb();
                    }
                    break;
                case DbCommonDataType.TEXT:
                    // TEXT ignores length, precision and scale; Access and unlisted types keep
                    // aipm.
                    typeName = ResourceKeys.aipm();
                    switch (dbType)
                    {
                        case DatabaseType.SqlServer:
                        case QuanoTec.Sys.Model.DatabaseType.SQLite:
                            typeName = ResourceKeys.aiov();
                            break;
                        case QuanoTec.Sys.Model.DatabaseType.Oracle:
                        case QuanoTec.Sys.Model.DatabaseType.DB2:
                            typeName = ResourceKeys.apho();
                            break;
                        case DatabaseType.MySql:
                            typeName = ResourceKeys.aphp();
                            break;
                    }
                    result = typeName;
                    break;
                case DbCommonDataType.CHAR:
                    typeName = ResourceKeys.ahzy();
                    // CHAR uses ahzy with the raw length on every database; there is no upper
                    // bound or check for zero here.
                    result = typeName + ResourceKeys.aiwz() + length + ResourceKeys.aixb();
                    break;
                case DbCommonDataType.INT:
                    // INT uses aibu except on Oracle, DB2 and SQLite, which get aphq.
                    typeName = ResourceKeys.aibu();
                    switch (dbType)
                    {
                        case DatabaseType.Oracle:
                        case DatabaseType.DB2:
                        case DatabaseType.SQLite:
                            typeName = ResourceKeys.aphq();
                            break;
                    }
                    result = typeName;
                    break;
                case DbCommonDataType.BIGINT:
                    // BIGINT uses akrv on every database.
                    typeName = ResourceKeys.akrv();
                    result = typeName;
                    break;
                case DbCommonDataType.BOOL:
                    // BOOL starts from aibu, the same fallback as INT, which is what Oracle, DB2
                    // and Access get; SqlServer, MySql and SQLite each have their own name.
                    typeName = ResourceKeys.aibu();
                    switch (dbType)
                    {
                        case DatabaseType.SqlServer:
                            typeName = ResourceKeys.aphr();
                            break;
                        case DatabaseType.MySql:
                            typeName = ResourceKeys.aphs();
                            break;
                        case DatabaseType.SQLite:
                            typeName = ResourceKeys.apht();
                            break;
                    }
                    result = typeName;
                    break;
                case DbCommonDataType.NUMERIC:
                    typeName = ResourceKeys.akrq();
                    // SqlServer, MySql and SQLite get a bare type name without precision or scale;
                    // the remaining databases get akrq with precision and scale, for example
                    // precision 18 and scale 2 give akrq, aiwz, 18, aixa, 2, aixb.
                    switch (dbType)
                    {
                        case DatabaseType.SqlServer:
                            typeName = ResourceKeys.aibf();
                            result = typeName;
                            break;
                        case DatabaseType.MySql:
                        case DatabaseType.SQLite:
                            typeName = ResourceKeys.aian();
                            result = typeName;
                            break;
                        default:
                            result = typeName + ResourceKeys.aiwz() + precision + ResourceKeys.aixa() + scale + ResourceKeys.aixb();
                            break;
                    }
                    break;
                case DbCommonDataType.DECIMAL:
                    typeName = ResourceKeys.ainp();
                    // DECIMAL always carries precision and scale on every database, unlike
                    // NUMERIC.
                    result = typeName + ResourceKeys.aiwz() + precision + ResourceKeys.aixa() + scale + ResourceKeys.aixb();
                    break;
                case DbCommonDataType.LOB:
                    typeName = ResourceKeys.aphu();
                    // LOB keeps aphu on Oracle, DB2, SQLite and unlisted types; SqlServer and
                    // Access share apex and MySql uses aphv.
                    switch (dbType)
                    {
                        case DatabaseType.SqlServer:
                        case QuanoTec.Sys.Model.DatabaseType.Access:
                            typeName = ResourceKeys.apex();
                            break;
                        case DatabaseType.MySql:
                            typeName = ResourceKeys.aphv();
                            break;
                    }
                    result = typeName;
                    break;
                case DbCommonDataType.DATE:
                case DbCommonDataType.DATETIME:
                    // MySql DATETIME uses aino; MySql DATE and both Oracle types use akrs; every
                    // other database uses aino for both DATE and DATETIME.
                    if (dbType == DatabaseType.MySql || dbType == DatabaseType.Oracle)
                    {
                        if (dbType == DatabaseType.MySql && dataType == DbCommonDataType.DATETIME)
                        {
                            typeName = ResourceKeys.aino();
                            result = typeName;
                        }
                        else
                        {
                            typeName = ResourceKeys.akrs();
                            result = typeName;
                        }
                    }
                    else
                    {
                        typeName = ResourceKeys.aino();
                        result = typeName;
                    }
                    break;
                case QuanoTec.Sys.Model.DbCommonDataType.TIMESTAMP:
                    // TIMESTAMP uses aphw on every database; its default value is added separately
                    // in BuildColumnDefinition.
                    typeName = ResourceKeys.aphw();
                    result = typeName;
                    break;
            }
            return result;
        }

        /// <summary>
        /// 创建分页查询的脚本
        /// </summary>
        internal static string BuildPagingQuery(DatabaseType dbType, string columns, string tableName, string condition, string orderBy, int pageSize, int pageIndex)
        {
            StringBuilder builder = new StringBuilder();
            // Rows are counted from zero: pageIndex 3 with pageSize 20 gives startRow 40 and
            // endRow 60, and pageIndex 1 gives 0 and pageSize. A pageIndex of 0 makes startRow
            // negative, since nothing clamps it.
            int startRow = (pageIndex - 1) * pageSize;
            int endRow = pageIndex * pageSize;
            // Each branch calls ToString on the string arguments it uses, so a null value there
            // throws NullReferenceException. Access does not read orderBy, and an unlisted
            // database type returns an empty string.
            switch (dbType)
            {
                case QuanoTec.Sys.Model.DatabaseType.SqlServer:
                    // SqlServer numbers rows with orderBy inside aphy and aphz, then filters with
                    // apic, startRow, apid and endRow, using both bounds.
                    builder.Append(ResourceKeys.aphx());
                    builder.Append(ResourceKeys.aphy() + orderBy.ToString() + ResourceKeys.aphz());
                    builder.Append(columns.ToString());
                    builder.Append(ResourceKeys.apia());
                    builder.Append(tableName.ToString());
                    builder.Append(ResourceKeys.aiym());
                    builder.Append(condition.ToString());
                    builder.Append(ResourceKeys.apib());
                    builder.Append(ResourceKeys.apic() + startRow + ResourceKeys.apid() + endRow);
                    break;
                case DatabaseType.Oracle:
                    // Oracle nests the ordered select and then limits it by endRow first and
                    // startRow second.
                    builder.Append(ResourceKeys.apie());
                    builder.Append(ResourceKeys.apif());
                    builder.Append(ResourceKeys.aivr());
                    builder.Append(columns.ToString());
                    builder.Append(ResourceKeys.apia());
                    builder.Append(tableName.ToString());
                    builder.Append(ResourceKeys.aiym());
                    builder.Append(condition.ToString());
                    builder.Append(ResourceKeys.aiym());
                    builder.Append(orderBy.ToString());
                    builder.Append(ResourceKeys.apig());
                    builder.Append(endRow);
                    builder.Append(ResourceKeys.apih());
                    builder.Append(startRow);
                    break;
                case DatabaseType.MySql:
                    builder.Append(ResourceKeys.aivr());
                    builder.Append(columns.ToString());
                    builder.Append(ResourceKeys.apia());
                    builder.Append(tableName.ToString());
                    builder.Append(ResourceKeys.aiym());
                    builder.Append(condition.ToString());
                    builder.Append(ResourceKeys.aiym());
                    builder.Append(orderBy.ToString());
                    // MySQL and SQLite write startRow and pageSize, in that order, after the same
                    // separator.
                    builder.Append(ResourceKeys.apii());
                    builder.Append(startRow);
                    builder.Append(ResourceKeys.aixa());
                    builder.Append(pageSize);
                    break;
                case QuanoTec.Sys.Model.DatabaseType.DB2:
                    builder.Append(ResourceKeys.aphx());
                    builder.Append(ResourceKeys.aphy() + orderBy.ToString() + ResourceKeys.aphz());
                    builder.Append(columns.ToString());
                    builder.Append(ResourceKeys.apia());
                    builder.Append(tableName.ToString());
                    builder.Append(ResourceKeys.aiym());
                    builder.Append(condition.ToString());
                    builder.Append(ResourceKeys.apib());
                    // DB2 shares the SqlServer outer layout but closes with apij, startRow, akat
                    // and endRow.
                    builder.Append(ResourceKeys.apij() + startRow + ResourceKeys.akat() + endRow);
                    break;
                case QuanoTec.Sys.Model.DatabaseType.Access:
                    builder.Append(ResourceKeys.apie());
                    // Access nests two apik and apil pairs, the first using pageSize and the
                    // second endRow, and ends with fixed fragments in place of the caller's
                    // orderBy.
                    builder.Append(ResourceKeys.apik() + pageSize.ToString() + ResourceKeys.apil());
                    builder.Append(ResourceKeys.apik() + endRow.ToString() + ResourceKeys.apil());
                    builder.Append(ResourceKeys.aivr());
                    builder.Append(columns.ToString());
                    builder.Append(ResourceKeys.apia());
                    builder.Append(tableName.ToString());
                    builder.Append(ResourceKeys.aiym());
                    builder.Append(condition.ToString());
                    builder.Append(ResourceKeys.apim());
                    builder.Append(ResourceKeys.apin());
                    builder.Append(ResourceKeys.apio());
                    break;
                case QuanoTec.Sys.Model.DatabaseType.SQLite:
                    // This SQLite branch appends the same fragments in the same order as the MySql
                    // branch, so both produce identical text.
                    builder.Append(ResourceKeys.aivr());
                    builder.Append(columns.ToString());
                    builder.Append(ResourceKeys.apia());
                    builder.Append(tableName.ToString());
                    builder.Append(ResourceKeys.aiym());
                    builder.Append(condition.ToString());
                    builder.Append(ResourceKeys.aiym());
                    builder.Append(orderBy.ToString());
                    builder.Append(ResourceKeys.apii());
                    builder.Append(startRow);
                    builder.Append(ResourceKeys.aixa());
                    builder.Append(pageSize);
                    break;
            }
            return builder.ToString();
        }

        /// <summary>
        /// 创建建表语句
        /// </summary>
        internal static string BuildCreateTableStatement(string tableName, List<SysSetColumn> columns, DatabaseType dbType, bool flag)
        {
            // The trimmed name is used in both the create text and the SqlServer constraint name;
            // a blank name returns string.Empty before the columns are read.
            string name = TextHelper.TrimOrNull(tableName);
            if (string.IsNullOrEmpty(name))
            {
                return string.Empty;
            }
            ResetColumns(ref columns, flag);
            // Key columns are those with KeyType above zero, in list order, and their names are
            // taken untrimmed, whereas BuildColumnDefinitions trims the names it writes.
            string definitions = BuildColumnDefinitions(columns, dbType);
            List<string> keyNames = GetPhysicalColumnNames(GetKeyColumns(columns));
            string keyList = string.Join(ResourceKeys.aixa(), keyNames);
            // The keys are joined twice: with aixa for the column list, and with ajsf for use
            // inside the SqlServer constraint name. For keys ID and CODE that gives ID, aixa, CODE
            // and ID, ajsf, CODE.
            string keyConstraintNames = string.Join(ResourceKeys.ajsf(), keyNames);
            string primaryKey = string.Empty;
            switch (dbType)
            {
                case QuanoTec.Sys.Model.DatabaseType.SqlServer:
                    // The SqlServer constraint name is apip, the table name, ajsf and the joined
                    // key names, followed by the key list in brackets.
                    primaryKey = ResourceKeys.apip() + name + ResourceKeys.ajsf() + keyConstraintNames + ResourceKeys.apiq() + keyList + ResourceKeys.aixb();
                    break;
                case QuanoTec.Sys.Model.DatabaseType.SQLite:
                    // SQLite gets no separate key clause; a KeyType 1 column carries its aphe
                    // fragment from BuildColumnDefinition instead.
                    primaryKey = ResourceKeys.ahpr();
                    break;
                default:
                    primaryKey = ResourceKeys.apir() + keyList + ResourceKeys.aixb();
                    break;
            }
            string primaryKeyClause = ResourceKeys.ahpr();
            // The clause wrapper is added only when primaryKey holds text and there is at least
            // one key column.
            if (!string.IsNullOrEmpty(primaryKey) && keyNames.Count > 0)
            {
                primaryKeyClause = ResourceKeys.apis() + primaryKey + ResourceKeys.aizp();
            }
            // The key clause follows the definitions directly, so with no key columns the
            // statement ends after the last definition.
            return ResourceKeys.apit() + name + ResourceKeys.apiu() + definitions + primaryKeyClause + ResourceKeys.aixb();
        }

        /// <summary>
        /// Names are copied as they are, with no trimming and no skipping of blanks, in the input
        /// order.
        /// </summary>
        private static List<string> GetPhysicalColumnNames(List<SysSetColumn> columns)
        {
            List<string> names = new List<string>();
            foreach (SysSetColumn column in columns)
            {
                names.Add(column.PhysicalColumnName);
            }
            return names;
        }

        /// <summary>
        /// Any KeyType above zero counts as a key, so the result can hold several columns; an empty
        /// input gives an empty list.
        /// </summary>
        internal static List<SysSetColumn> GetKeyColumns(List<SysSetColumn> columns)
        {
            List<SysSetColumn> keyColumns = new List<SysSetColumn>();
            foreach (SysSetColumn column in columns)
            {
                if (column.KeyType > 0)
                {
                    keyColumns.Add(column);
                }
            }
            return keyColumns;
        }

        /// <summary>
        /// 创建删除表的语句
        /// </summary>
        internal static string BuildPrimaryKeyScript(string tableName, DatabaseType dbType)
        {
            // A blank table name returns string.Empty, and the name is upper-cased before it is
            // inserted.
            string name = TextHelper.TrimOrNull(tableName);
            if (string.IsNullOrEmpty(name))
            {
                return string.Empty;
            }
            name = name.ToUpper();

            var builder = new StringBuilder();
            switch (dbType)
            {
                // Each database gets its own set of lines, each ending with a line break. DB2 and
                // SQLite produce the same single line, and Access or an unlisted type produces an
                // empty string.
                case DatabaseType.SqlServer:
                    builder.AppendLine(ResourceKeys.apiv());
                    builder.AppendLine(ResourceKeys.apiw() + name + ResourceKeys.apix());
                    builder.AppendLine(ResourceKeys.apiy() + name);
                    break;
                case DatabaseType.Oracle:
                    builder.AppendLine(ResourceKeys.apiz());
                    builder.AppendLine(ResourceKeys.apja());
                    builder.AppendLine(ResourceKeys.apjb());
                    builder.AppendLine(ResourceKeys.aifp());
                    builder.AppendLine(ResourceKeys.apjc() + name + ResourceKeys.apjd());
                    builder.AppendLine(ResourceKeys.apje());
                    builder.AppendLine(ResourceKeys.apjf());
                    builder.AppendLine(ResourceKeys.apjg() + name + ResourceKeys.aiyq());
                    builder.AppendLine(ResourceKeys.apjh());
                    builder.AppendLine(ResourceKeys.apji());
                    break;
                case QuanoTec.Sys.Model.DatabaseType.MySql:
                    builder.AppendLine(ResourceKeys.apjj() + name + ResourceKeys.aiyq());
                    break;
                case QuanoTec.Sys.Model.DatabaseType.DB2:
                    builder.AppendLine(ResourceKeys.apjk() + name + ResourceKeys.apjl());
                    break;
                case QuanoTec.Sys.Model.DatabaseType.SQLite:
                    builder.AppendLine(ResourceKeys.apjk() + name + ResourceKeys.apjl());
                    break;
            }
            return builder.ToString();
        }

        /// <summary>
        /// 生成表备注的SQL语句
        /// </summary>
        internal static string BuildCommentScript(string tableName, string remark, DatabaseType dbType)
        {
            // Only the remark is trimmed and checked; a blank remark returns string.Empty whatever
            // the table name is.
            string text = TextHelper.TrimOrNull(remark);
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }
            var builder = new StringBuilder();
            // Only the MySql form inserts tableName; the other forms carry the remark text alone.
            // SQLite uses Append, so its text has no trailing line break, and Access yields an
            // empty string.
            switch (dbType)
            {
                case DatabaseType.SqlServer:
                    builder.AppendLine(ResourceKeys.apjm() + text + ResourceKeys.apjn());
                    break;
                case DatabaseType.Oracle:
                    builder.AppendLine(ResourceKeys.apjo() + text + ResourceKeys.aiyr());
                    break;
                case QuanoTec.Sys.Model.DatabaseType.MySql:
                    builder.AppendLine(ResourceKeys.apjp() + tableName + ResourceKeys.apjq() + text + ResourceKeys.aiyr());
                    break;
                case QuanoTec.Sys.Model.DatabaseType.DB2:
                    builder.AppendLine(ResourceKeys.apjr() + text + ResourceKeys.aiyr());
                    break;
                case QuanoTec.Sys.Model.DatabaseType.SQLite:
                    builder.Append(ResourceKeys.apjs() + text + ResourceKeys.aiyr());
                    break;
            }
            return builder.ToString();
        }

        /// <summary>
        /// Wraps source between apjt and aphd and then appends the alias and aiym; alias defaults
        /// to "t".
        /// </summary>
        internal static string BuildTableReference(string source, string alias = "t")
        {
            return ResourceKeys.apjt() + source + ResourceKeys.aphd() + alias + ResourceKeys.aiym();
        }

        public static string BuildInitialSchemaScript(DatabaseType dbType)
        {
            // Every script builder below uses this same test, picking aiup for SqlServer and aiui
            // for every other database, including Access and SQLite.
            return ResourceKeys.apju() + (dbType == DatabaseType.SqlServer ? ResourceKeys.aiup() : ResourceKeys.aiui())
                + ResourceKeys.apjv() + (dbType == DatabaseType.SqlServer ? ResourceKeys.aiup() : ResourceKeys.aiui())
                + ResourceKeys.apjw() + (dbType == DatabaseType.SqlServer ? ResourceKeys.aiup() : ResourceKeys.aiui()) + ResourceKeys.apjx();
        }

        /// <summary>
        /// 拼接字符串
        /// </summary>
        public static string BuildQuotedList(DatabaseType dbType, params string[] values)
        {
            // SqlServer and SQLite both wrap the values in aiym but join them with different
            // separators, aiwx and ahwh; every other database uses apjy, aixa and aphd. With no
            // values only the wrapping fragments are returned.
            if (dbType == DatabaseType.SqlServer)
            {
                return ResourceKeys.aiym() + string.Join(ResourceKeys.aiwx(), values) + ResourceKeys.aiym();
            }
            else if (dbType == DatabaseType.SQLite)
            {
                return ResourceKeys.aiym() + string.Join(ResourceKeys.ahwh(), values) + ResourceKeys.aiym();
            }
            return ResourceKeys.apjy() + string.Join(ResourceKeys.aixa(), values) + ResourceKeys.aphd();
        }

        public static string BuildCreateSchemaScript(DatabaseType dbType)
        {
            // dbType affects the result only through the nested BuildQuotedList calls, some of
            // which are passed as values to an outer BuildQuotedList, and TemplateHeader is read
            // at call time.
            return ResourceKeys.apjz() + BuildQuotedList(dbType, ResourceKeys.akan(), ResourceKeys.apka() + BuildQuotedList(dbType, ResourceKeys.apkb(), ResourceKeys.ahua()) + ResourceKeys.apkc(), ResourceKeys.apkd() + BuildQuotedList(dbType, ResourceKeys.apke(), ResourceKeys.ahua()) + ResourceKeys.apkc(), ResourceKeys.apkf(), ResourceKeys.ahua(), ResourceKeys.apkg(), ResourceKeys.apkh(), ResourceKeys.apki())
                + ResourceKeys.apkj() + BuildTableReference(TemplateHeader, ResourceKeys.apkk())
                + ResourceKeys.apkl() + BuildQuotedList(dbType, ResourceKeys.akan(), ResourceKeys.apkm() + BuildQuotedList(dbType, ResourceKeys.apkb(), ResourceKeys.ahua()) + ResourceKeys.apkn(), ResourceKeys.apko() + BuildQuotedList(dbType, ResourceKeys.apke(), ResourceKeys.ahua()) + ResourceKeys.apkn(), ResourceKeys.apkp(), ResourceKeys.ahua(), ResourceKeys.apkh())
                + ResourceKeys.apkq() + BuildQuotedList(dbType, ResourceKeys.akan(), ResourceKeys.apka() + BuildQuotedList(dbType, ResourceKeys.apkb(), ResourceKeys.ahua()) + ResourceKeys.apkc(), ResourceKeys.apkd() + BuildQuotedList(dbType, ResourceKeys.apke(), ResourceKeys.ahua()) + ResourceKeys.apkc(), ResourceKeys.apkr(), ResourceKeys.apkh())
                + ResourceKeys.apks() + BuildQuotedList(dbType, ResourceKeys.akan(), ResourceKeys.apkt() + BuildQuotedList(dbType, ResourceKeys.apku(), ResourceKeys.ahua()) + ResourceKeys.apkc(), ResourceKeys.apkv(), ResourceKeys.apku(), ResourceKeys.apkw())
                + ResourceKeys.apkx() + BuildQuotedList(dbType, ResourceKeys.apku(), ResourceKeys.apkw())
                + ResourceKeys.apky() + BuildQuotedList(dbType, ResourceKeys.akan(), ResourceKeys.apkt() + BuildQuotedList(dbType, ResourceKeys.apku(), ResourceKeys.ahua()) + ResourceKeys.apkc(), ResourceKeys.apkz(), ResourceKeys.apku(), ResourceKeys.apla())
                + ResourceKeys.aplb() + BuildQuotedList(dbType, ResourceKeys.apku(), ResourceKeys.apla())
                + ResourceKeys.aplc() + BuildQuotedList(dbType, ResourceKeys.apld(), ResourceKeys.apkh(), ResourceKeys.aple())
                + ResourceKeys.aplf() + BuildQuotedList(dbType, ResourceKeys.aplg(), ResourceKeys.apkh(), ResourceKeys.aplh())
                + ResourceKeys.apli();
        }

        public static string BuildDataSeedScript(DatabaseType dbType)
        {
            // Combines the SqlServer-or-other fragment twice with a TemplateName reference aliased
            // apfj, so reassigning TemplateName changes this output.
            return ResourceKeys.aplj() + (dbType == DatabaseType.SqlServer ? ResourceKeys.aiup() : ResourceKeys.aiui())
                + ResourceKeys.aplk() + BuildTableReference(TemplateName, ResourceKeys.apfj()) + ResourceKeys.apll()
                + (dbType == DatabaseType.SqlServer ? ResourceKeys.aiup() : ResourceKeys.aiui()) + ResourceKeys.aplm();
        }

        public static string BuildViewScript(DatabaseType dbType)
        {
            // The view text mixes BuildQuotedList groups with two TemplateName references, both
            // aliased apfj, and two SqlServer-or-other fragments near the end.
            return ResourceKeys.apln() + BuildQuotedList(dbType, ResourceKeys.akhd(), ResourceKeys.aplo())
                + ResourceKeys.aplp() + BuildTableReference(TemplateName, ResourceKeys.apfj()) + ResourceKeys.aplq() + BuildQuotedList(dbType, ResourceKeys.aplr(), ResourceKeys.apls())
                + ResourceKeys.aplt() + BuildQuotedList(dbType, ResourceKeys.akhd(), ResourceKeys.aplu()) + ResourceKeys.aplv() + BuildTableReference(TemplateName, ResourceKeys.apfj()) + ResourceKeys.aplw() + BuildQuotedList(dbType, ResourceKeys.akhd(), ResourceKeys.aplx()) + ResourceKeys.aply() + (dbType == DatabaseType.SqlServer ? ResourceKeys.aiup() : ResourceKeys.aiui()) + ResourceKeys.aplz()
                + (dbType == DatabaseType.SqlServer ? ResourceKeys.aiup() : ResourceKeys.aiui()) + ResourceKeys.apma();
        }

        public static string BuildProcedureScript(DatabaseType dbType)
        {
            // block is built once and inserted three times further down, so the three copies are
            // always the same.
            string block = ResourceKeys.apmb() + (dbType == DatabaseType.SqlServer ? ResourceKeys.aiup() : ResourceKeys.aiui()) + ResourceKeys.apmc();
            // Reads TemplateName, TemplateOpen, TemplateClose and TemplateSeparator, each through
            // BuildTableReference with the apmm or aoem alias, and repeats the apme, apmf, apmg
            // and apkf, apmf, apme lists several times.
            return ResourceKeys.apmd() + BuildQuotedList(dbType, ResourceKeys.apme(), ResourceKeys.apmf(), ResourceKeys.apmg()) + ResourceKeys.apmh() + BuildQuotedList(dbType, ResourceKeys.apmi(), ResourceKeys.apmj(), ResourceKeys.apmk()) + ResourceKeys.apml() + BuildTableReference(TemplateName, ResourceKeys.apmm()) + ResourceKeys.apmn()
                + block
                + ResourceKeys.apmo() + BuildQuotedList(dbType, ResourceKeys.apme(), ResourceKeys.apmf(), ResourceKeys.apmg()) + ResourceKeys.apmp() + BuildQuotedList(dbType, ResourceKeys.apmi(), ResourceKeys.apmj(), ResourceKeys.apmq()) + ResourceKeys.apmr() + BuildTableReference(TemplateName, ResourceKeys.apmm()) + ResourceKeys.apms()
                + BuildQuotedList(dbType, ResourceKeys.apme(), ResourceKeys.apmf(), ResourceKeys.apmg()) + ResourceKeys.apmt() + BuildQuotedList(dbType, ResourceKeys.apmi(), ResourceKeys.apmj(), ResourceKeys.apmk()) + ResourceKeys.apmu() + BuildTableReference(TemplateName, ResourceKeys.apmm()) + ResourceKeys.apmv()
                + BuildTableReference(TemplateOpen, ResourceKeys.aoem()) + ResourceKeys.apmw() + BuildQuotedList(dbType, ResourceKeys.apme(), ResourceKeys.apmf(), ResourceKeys.apmg()) + ResourceKeys.apmx() + BuildTableReference(TemplateClose, ResourceKeys.aoem()) + ResourceKeys.apmy() + BuildQuotedList(dbType, ResourceKeys.apme(), ResourceKeys.apmf(), ResourceKeys.apmg()) + ResourceKeys.apmz() + block
                + ResourceKeys.apna() + BuildQuotedList(dbType, ResourceKeys.apme(), ResourceKeys.apmf(), ResourceKeys.apmg()) + ResourceKeys.apnb() + BuildQuotedList(dbType, ResourceKeys.apkf(), ResourceKeys.apmf(), ResourceKeys.apme(), ResourceKeys.apmf(), ResourceKeys.apmg()) + ResourceKeys.apnc() + BuildQuotedList(dbType, ResourceKeys.apkf(), ResourceKeys.apmf(), ResourceKeys.apme()) + ResourceKeys.apnd() + BuildTableReference(TemplateSeparator, ResourceKeys.aoem()) + ResourceKeys.apne() + BuildQuotedList(dbType, ResourceKeys.apkf(), ResourceKeys.apmf(), ResourceKeys.apme(), ResourceKeys.apmf(), ResourceKeys.apmg()) + ResourceKeys.apnf()
                + BuildQuotedList(dbType, ResourceKeys.apkf(), ResourceKeys.apmf(), ResourceKeys.apme()) + ResourceKeys.apng() + block + ResourceKeys.apnh() + BuildQuotedList(dbType, ResourceKeys.apkf(), ResourceKeys.apmf(), ResourceKeys.apme(), ResourceKeys.apmf(), ResourceKeys.apmg()) + ResourceKeys.apnf() + BuildQuotedList(dbType, ResourceKeys.apkf(), ResourceKeys.apmf(), ResourceKeys.apme()) + ResourceKeys.apni();
        }

        public static string BuildTriggerScript(DatabaseType dbType)
        {
            // The whole output of BuildProcedureScript and of BuildInitialSchemaScript is passed
            // in as the source of BuildTableReference, so this text contains both of those scripts
            // for the same dbType.
            return ResourceKeys.apnj() + BuildTableReference(BuildProcedureScript(dbType), ResourceKeys.apfj()) + ResourceKeys.apnk() + BuildTableReference(BuildInitialSchemaScript(dbType), ResourceKeys.apfj()) + ResourceKeys.apnl();
        }

        public static string BuildSequenceScript(DatabaseType dbType)
        {
            // Four fixed fragments are each followed by the SqlServer-or-other fragment, so only
            // that choice varies with dbType.
            return  ResourceKeys.apnm() + (dbType == DatabaseType.SqlServer ? ResourceKeys.aiup() : ResourceKeys.aiui()) + ResourceKeys.apnn()
                                   + (dbType == DatabaseType.SqlServer ? ResourceKeys.aiup() : ResourceKeys.aiui()) + ResourceKeys.apno()
                                   + (dbType == DatabaseType.SqlServer ? ResourceKeys.aiup() : ResourceKeys.aiui()) + ResourceKeys.apnp()
                                   + (dbType == DatabaseType.SqlServer ? ResourceKeys.aiup() : ResourceKeys.aiui()) + ResourceKeys.apnq();
        }

        /// <summary>
        /// 兼容
        /// </summary>
        internal static bool IsCompatibleColumnType(SysSetColumn current, SysSetColumn target)
        {
            // target数据类型不变，current为当前实际数据库列字段数据类型(根据target的数据类型相应兼容)，将数据为current的可以修改为target
            DbCommonDataType currentType = current.DataType;
            // The answer depends on the target type first and then on the current type; a target
            // of TIMESTAMP, or any type with no case here, returns false.
            switch (target.DataType)
            {
                case DbCommonDataType.VARCHAR:
                case DbCommonDataType.CHAR:
                    if (currentType == DbCommonDataType.VARCHAR || currentType == DbCommonDataType.CHAR)
                    {
                        // Between string types only the length matters: a current VARCHAR(50) fits
                        // a target CHAR(60) but not a target VARCHAR(40).
                        return target.Length >= current.Length;
                    }
                    else if (currentType == DbCommonDataType.DATE || currentType == DbCommonDataType.DATETIME)
                    {
                        // Each non-string current type needs a minimum target length: 20 for
                        // dates, 30 for integers and for NUMERIC or DECIMAL, and 5 for BOOL. For
                        // example a target VARCHAR(25) accepts a DATETIME but not an INT. LOB,
                        // TEXT and TIMESTAMP give false.
                        return target.Length >= 20;
                    }
                    else if (currentType == DbCommonDataType.INT || currentType == DbCommonDataType.BIGINT)
                    {
                        return target.Length >= 30;
                    }
                    else if (currentType == DbCommonDataType.NUMERIC || currentType == DbCommonDataType.DECIMAL)
                    {
                        return target.Length >= 30;
                    }
                    else if (currentType == DbCommonDataType.BOOL)
                    {
                        return target.Length >= 5;
                    }
                    return false;
                case DbCommonDataType.TEXT:
                    // A TEXT target accepts every current type checked here without a size test;
                    // only LOB, TIMESTAMP and types without a branch return false.
                    if (currentType == DbCommonDataType.VARCHAR || currentType == DbCommonDataType.CHAR)
                    {
                        return true;
                    }
                    else if (currentType == DbCommonDataType.DATE || currentType == DbCommonDataType.DATETIME)
                    {
                        return true;
                    }
                    else if (currentType == DbCommonDataType.INT || currentType == DbCommonDataType.BIGINT)
                    {
                        return true;
                    }
                    else if (currentType == DbCommonDataType.NUMERIC || currentType == DbCommonDataType.DECIMAL)
                    {
                        return true;
                    }
                    else if (currentType == DbCommonDataType.BOOL)
                    {
                        return true;
                    }
                    else if (currentType == DbCommonDataType.TEXT)
                    {
                        return true;
                    }
                    return false;
                case DbCommonDataType.INT:
                case DbCommonDataType.BIGINT:
                    if (currentType == DbCommonDataType.VARCHAR || currentType == DbCommonDataType.CHAR)
                    {
                        return false;
                    }
                    else if (currentType == DbCommonDataType.DATE || currentType == DbCommonDataType.DATETIME)
                    {
                        return false;
                    }
                    else if (currentType == DbCommonDataType.INT)
                    {
                        return true;
                    }
                    else if (currentType == DbCommonDataType.BIGINT)
                    {
                        // Both INT and BIGINT reach this case, so a current BIGINT passes only
                        // when the target is BIGINT, and a target INT refuses it; a current INT or
                        // BOOL passes for either target.
                        return target.DataType == DbCommonDataType.BIGINT;
                    }
                    else if (currentType == DbCommonDataType.NUMERIC || currentType == DbCommonDataType.DECIMAL)
                    {
                        return false;
                    }
                    else if (currentType == DbCommonDataType.BOOL)
                    {
                        return true;
                    }
                    return false;
                case DbCommonDataType.BOOL:
                    return currentType == DbCommonDataType.BOOL;
                case DbCommonDataType.NUMERIC:
                    // NUMERIC accepts only a current NUMERIC whose precision and scale both do not
                    // shrink; for example 10,2 to 12,2 passes and 10,4 to 12,2 fails.
                    return currentType == DbCommonDataType.NUMERIC && target.Precision >= current.Precision && target.Scale >= current.Scale;
                case DbCommonDataType.DECIMAL:
                    // DECIMAL accepts a current NUMERIC or DECIMAL under the same precision and
                    // scale rule as NUMERIC.
                    if (currentType == DbCommonDataType.NUMERIC || currentType == DbCommonDataType.DECIMAL)
                    {
                        if (target.Precision >= current.Precision)
                        {
                            return target.Scale >= current.Scale;
                        }
                    }
                    return false;
                case DbCommonDataType.LOB:
                    return currentType == DbCommonDataType.LOB;
                case DbCommonDataType.DATE:
                case DbCommonDataType.DATETIME:
                    // DATE and DATETIME accept each other in either direction, but no other
                    // current type.
                    return currentType == DbCommonDataType.DATE || currentType == DbCommonDataType.DATETIME;
            }
            return false;
        }

        /// <summary>
        /// 建表的时候加上备注
        /// </summary>
        /// <param name="tableCode">表编码</param>
        /// <param name="remark">表备注</param>
        /// <param name="type">数据库类型</param>
        internal static string BuildRenameColumnForDbScript(string tableCode, string remark, DatabaseType type)
        {
            // SqlServer wraps tableCode and remark between apnr, apns and aiyr; other databases
            // reuse the apgr prefix of BuildRenameColumnScript with apnt between the two names.
            // remark is neither trimmed nor checked, so an empty value is inserted as empty text.
            if (type == DatabaseType.SqlServer)
            {
                return ResourceKeys.apnr() + tableCode + ResourceKeys.apns() + remark + ResourceKeys.aiyr();
            }
            return ResourceKeys.apgr() + tableCode + ResourceKeys.apnt() + remark;
        }

        /// <summary>
        /// These fields are public, static and writable, and are read each time a builder runs, so
        /// assigning a new value changes every script built afterwards.
        /// </summary>
        public static string TemplateOpen = ResourceKeys.apnu();

        public static string TemplateClose = ResourceKeys.apnv();

        public static string TemplateSeparator = ResourceKeys.apnw();

        /// <summary>
        /// TemplateName is read by the seed, view and procedure builders.
        /// </summary>
        public static string TemplateName = ResourceKeys.apnx();

        /// <summary>
        /// TemplateHeader is read only by BuildCreateSchemaScript.
        /// </summary>
        public static string TemplateHeader = ResourceKeys.apny();
    }
}
