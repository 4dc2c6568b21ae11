/*
 * Builds the SQL text for one table or view in a chosen target dialect (MySQL by default, or SQL
 * Server, SQLite or Oracle) into a set of public StringBuilders. The caller sets tablemodel,
 * collist, DBType and optionally datatable, then calls GenCode. GenCode appends, in a fixed order,
 * the CREATE TABLE text, INSERT statements in batches of 100 rows, identity-insert wrappers, key
 * follow-up statements and, for views, a view script. Each part lands in its own builder and is
 * also appended to Output. HasIdentityColumu, pkeyList and IdentityMax are set during the column
 * and row steps and read by later ones, so the order inside GenCode matters. Builders are never
 * cleared, so a second GenCode call appends everything again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Storage;
using Utilities;
using QuanoTec.Framework.ETL;
using QuanoTec.Sys.Model;
using QuanoTec.Util.Com;

namespace QuanoTec.Tools.GenSql
{
    public class TableSql
    {
        #region 表属性
        /// <summary>
        /// Collects every generated part in order, for callers that want the whole script as one
        /// text.
        /// </summary>
        public StringBuilder Output = new StringBuilder();
    
        public StringBuilder CreateTable = new StringBuilder();
        public StringBuilder CreateView = new StringBuilder();

        public StringBuilder InsertData = new StringBuilder();

        /// <summary>
        /// Each entry holds up to 100 INSERT lines, and InsertData holds the same lines joined.
        /// ConvertSqlBase checks this list's count to decide whether an insert file is written.
        /// </summary>
        public List<StringBuilder> InsertDataList = new List<StringBuilder>();
        /// <summary>
        /// SetIdentityInsertBegin gets the SET IDENTITY_INSERT ... ON line only for SQL Server
        /// targets with an identity key, and stays empty otherwise.
        /// </summary>
        public StringBuilder SetIdentityInsertBegin = new StringBuilder();
        public StringBuilder SetIdentityInsertEnd = new StringBuilder();
        /// <summary>
        /// Holds the MySQL AUTO_INCREMENT change or the Oracle CREATE SEQUENCE, which are written
        /// after the table.
        /// </summary>
        public StringBuilder LastPrimaryKeySql = new StringBuilder();
        /// <summary>
        /// Column and table comment statements for SQL Server and Oracle. MySQL and SQLite put
        /// their comments inline in CreateTable instead.
        /// </summary>
        public StringBuilder sbcomment = new StringBuilder();
        /// <summary>
        /// 表定义
        /// </summary>
        private SysSetTable tableModel;
        public SysSetTable tablemodel { get { return tableModel; } set { tableModel = value; } }

        /// <summary>
        /// EntityType and IsView both read tablemodel, so they throw if it has not been set. View
        /// or CustomView switches table names to ViewName and column names to Category.
        /// </summary>
        public EntityTableType EntityType { get { return tablemodel.EntityType; } }

        public bool IsView { get { return tablemodel.EntityType == EntityTableType.View || tablemodel.EntityType == EntityTableType.CustomView; } }
        /// <summary>
        ///表中的列
        /// </summary>
        public List<SysSetColumn> collist { get; set; }

        /// <summary>
        /// Target dialect. Every generated statement branches on it, and MySQL is used when the
        /// caller does not set it.
        /// </summary>
        public DatabaseType DBType = DatabaseType.MySql;
        /// <summary>
        /// 首个自增值
        /// </summary>
        public long IdentityMax = 1;
        /// <summary>
        /// Set by genColumn when a key column has KeyType 1. It is read by the identity-insert
        /// steps, by GetValueString and by genCreateTablePrimaryKey.
        /// </summary>
        public bool HasIdentityColumu;

        /// <summary>
        /// 是否执行GO语句
        /// </summary>
        public bool isExec;
        #endregion

        /// <summary>
        /// Key columns in column order, filled by genColumn. mergePkeyAllName joins them, and
        /// genCreateTablePrimaryKey uses only the first.
        /// </summary>
        private List<SysSetColumn> pkeyList = new List<SysSetColumn>();

        #region Codefirst生成语句

        /// <summary>
        /// genColumn must run before the insert and key steps, because it sets HasIdentityColumu
        /// and pkeyList. The inserts must run before genCreateTablePrimaryKey, because formatting
        /// Oracle rows raises IdentityMax.
        /// </summary>
        public void GenCode()
        {
            genCreateTableBegin();
            genSysCol();
            genColumn();
            genCreateTableEnd();
            genTableInsertsSql();
            genCreateTablePrimaryKey();
            genCreateViewSql();
        }

        private void genCreateViewSql()
        {
            if (IsView)
            {
                // Only View and CustomView models get this script, built from the column list in
                // the same way ConvertSqlBase.WriteSingleView handles views from DictView.
                string strview = SqlScriptBuilder.BuildTableScript(DBType, CaseConverter.NormalizeWithUnderscore(tablemodel.Name), getTableName(tablemodel), PhysicalFactory.BeforeToDbColumns(collist));

                CreateView.Append(strview);
                Output.AppendLine(" ");
                Output.Append(strview);
                Output.AppendLine(" ");
            }
        }

        /// <summary>
        /// Views are named by ViewName and tables by PhysicalTableName. IsView is decided by the
        /// tablemodel property, not by the argument.
        /// </summary>
        public string getTableName(SysSetTable tablemodel)
        {
            if (IsView)
            {
                return tablemodel.ViewName;
            }
            else
            {
                return tablemodel.PhysicalTableName;
            }
        }

        /// <summary>
        /// For views the column's Category serves as its name, which is also the key used to read
        /// row values in genTableInsertsSql.
        /// </summary>
        public string getColumnName(SysSetColumn col)
        {
            if (IsView)
            {
                return col.Category;
            }
            else
            {
                return col.PhysicalColumnName;
            }
        }
        private void genTableInsertsSql()
        {
            // Without a data table the method returns early: no INSERTs and no identity-insert
            // text are produced.
            if (datatable == null)
            {
                return;
            }
            string allInsertSql = "INSERT INTO " + getTableName(tablemodel) + " (";
            // When the data table has both ID and BHMC columns, these two come first in the column
            // list and in every row, ahead of the model's columns.
            if (HasSysCol)//带系统列
            {
                allInsertSql += "ID,BHMC,";
            }
            bool isFirstCol = true;
            foreach (SysSetColumn dbcolumn in collist)
            {
                // The same filter, with timestamps excluded, is used again for the values below,
                // so column names and values stay aligned.
                if (this.IsOutputDbColumn(dbcolumn, true))//不插入的字段
                {
                    continue;
                }

                if (isFirstCol)
                {
                    isFirstCol = false;
                }
                else
                {
                    allInsertSql += ",";
                }
                allInsertSql += getColumnName(dbcolumn);
            }
            allInsertSql += ") VALUES (";
            #region 表数据
            // colType is only used to format BHMC as text.
            var colType = DbCommonDataType.VARCHAR;
            setIdentityInsertBegin();
            int i = 0;
            StringBuilder sbrAllInserts = new StringBuilder();
            foreach (DataRow s in datatable.Rows)
            {
                // Each row starts from the shared prefix. For example, "INSERT INTO T (A,B) VALUES
                // (" is followed by "1,'x');".
                string itemSql = allInsertSql;
                if (HasSysCol)
                {
                    // The system ID is always quoted, and BHMC is formatted as VARCHAR, so its
                    // quotes are doubled.
                    itemSql += "'" + DbUtil.GetRowStringValue(s, "ID") + "'";
                    itemSql += "," + GetValueString(colType, 0, 0, 0, s["BHMC"] ,null) + ",";
                }
                isFirstCol = true;
                foreach (SysSetColumn dbcolumn in collist)
                {
                   
                    if (this.IsOutputDbColumn(dbcolumn, true))//不插入的字段
                    {
                        continue;
                    }
                    if (isFirstCol)
                    {
                        isFirstCol = false;
                    }
                    else
                    {
                        itemSql += ",";
                    }
                    // Values are read by the output column name, so the data table's columns must
                    // be named like the physical columns (or like Category for views).
                    itemSql += GetValueString(dbcolumn.DataType, dbcolumn.Length, dbcolumn.Precision, dbcolumn.Scale, s[getColumnName(dbcolumn)],dbcolumn);
                }
                itemSql += ");";
                sbrAllInserts.AppendLine(itemSql);
                i++;

                // Every 100 rows the batch moves into InsertDataList and a new builder starts. For
                // example, 250 rows give batches of 100, 100 and 50.
                if (i % 100 == 0)
                {
                    //不能全部储存到数组里面
                    InsertData.Append(sbrAllInserts);
                    InsertDataList.Add(sbrAllInserts);
                    sbrAllInserts = new StringBuilder();
                }
            }
            // Adds the last partial batch. When the row count is an exact multiple of 100 (for
            // example 200), that batch was already added in the loop, so no empty batch appears.
            if (i > 0)
            {
                if (i % 100 != 0)
                {
                    InsertData.Append(sbrAllInserts);
                    InsertDataList.Add(sbrAllInserts);
                }
            }

            #endregion

            // In Output the rows sit between the identity begin text and the end text.
            Output.AppendLine(" ");
            Output.Append(InsertData);
            setIdentityInsertEnd();
        }

        /// <summary>
        /// 是否输出db表列，此方法不对视图处理
        /// </summary>
        /// <returns></returns>
        private bool IsOutputDbColumn(SysSetColumn a,bool IsExcludeVirtual)
        {
            //属性类型是虚拟的字段不输出或者属性类型是虚拟对象属性   注意：视图不排除自动计算字段
            if (a.PropType == EntityPropType.Virtual || a.PropType == EntityPropType.VirtualObject || a.PropType == EntityPropType.Collection)
            {
                return true;
            }
            //视图处理
            if (IsView)
            {
                // For views only columns with another CustomType are kept. None, Calc and Refer
                // columns are left out of both CREATE and INSERT.
                if (a.CustomType == ColumnCustomType.None || a.CustomType == ColumnCustomType.Calc || a.CustomType == ColumnCustomType.Refer)
                {
                    return true;
                }
            }
            //排除timestamp字段
            if (IsExcludeVirtual && a.DataType == DbCommonDataType.TIMESTAMP )//不插入自动时间戳
            {
                // genColumn passes false, so timestamp columns are still created (with a
                // CURRENT_TIMESTAMP default for MySQL and SQLite) but never inserted.
                return true;
            }
            return false;
        }
        /// <summary>
        /// Called after all rows, so the OFF line follows the inserts. AddTableExec then appends
        /// the SQL Server separator.
        /// </summary>
        private void setIdentityInsertEnd()
        {
            if (HasIdentityColumu)
            {
                //只有SqlServer需要处理自增字段的插入
                if (DBType == DatabaseType.SqlServer || DBType == DatabaseType.SqlServer)
                {
                    SetIdentityInsertEnd.AppendLine("SET IDENTITY_INSERT " + getTableName(tablemodel) + " OFF;");
                }
            }
            AddTableExec(SetIdentityInsertEnd);
            Output.AppendLine(" ");
            Output.Append(SetIdentityInsertEnd);
        }

        /// <summary>
        /// Runs after genColumn has set HasIdentityColumu and before any row is formatted.
        /// </summary>
        private void setIdentityInsertBegin()
        {
            if (HasIdentityColumu)
            {
                //只有SqlServer需要处理自增字段的插入
                if (DBType == DatabaseType.SqlServer || DBType == DatabaseType.SqlServer)
                {
                    SetIdentityInsertBegin.AppendLine("SET IDENTITY_INSERT " + getTableName(tablemodel) + " ON;");
                }
            }
            AddTableExec(SetIdentityInsertEnd);
            Output.AppendLine(" ");
            Output.Append(SetIdentityInsertBegin);
        }


        /// <summary>
        /// 获得插入值
        /// </summary>
        /// <param name="column"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private string GetValueString(DbCommonDataType type, int l, int p, int s, object value, SysSetColumn? col)
        {
            string strvalue = string.Empty;
            // Null and DBNull become the literal NULL in every dialect before the type is looked
            // at.
            if (value == null || value == System.DBNull.Value)
            {
                return "NULL";
            }

            switch (type)//SQL SERVER的类型都是valarChar,datatime,int这3种
            {
                case DbCommonDataType.DATE:
                case DbCommonDataType.DATETIME:
                    // Dates become Oracle TO_DATE or a quoted yyyy-MM-dd HH:mm:ss text for SQLite.
                    // Other dialects quote the value's own ToString, which for a DateTime follows
                    // the current culture.
                    if (DBType == DatabaseType.Oracle)
                    {
                        strvalue = "TO_DATE('" + ((DateTime)DataConvert.ToDateTimeObject(value)).ToString("yyyy-MM-dd HH:mm:ss") + "','YYYY-MM-DD HH24:MI:SS')";
                    }
                    else if (DBType == DatabaseType.SQLite)
                    {
                        strvalue = "'" + ((DateTime)DataConvert.ToDateTimeObject(value)).ToString("yyyy-MM-dd HH:mm:ss") + "'";
                    }
                    else
                    {
                        strvalue = "'" + value.ToString() + "'";
                    }
                    break;
                case DbCommonDataType.INT:
                case DbCommonDataType.NUMERIC:
                case DbCommonDataType.BIGINT:
                case DbCommonDataType.DECIMAL:
                    var value_str = value.ToString();
                    // For Oracle key columns the largest value seen is kept in IdentityMax for the
                    // sequence start. Every dialect writes the number text unchanged.
                    if (HasIdentityColumu && col != null)
                    {
                        if (col.KeyType > 0)
                        {
                            if (DBType == DatabaseType.Oracle)
                            {
                                //要获得最大值
                                long val = Convert.ToInt64(value);
                                if (val > IdentityMax)
                                {
                                    IdentityMax = val;
                                }
                            }
                        }
                    }

                    if (value_str == null)
                    {
                        value_str = string.Empty;
                    }
                    strvalue = value_str;
                    break;
                case DbCommonDataType.BOOL:
                    if (value != null)
                    {
                        //SQLITE没有BOOL,要用int 0 or 1
                        var strval = value.ToString();
                        int ival = 0;
                        // Only "Y", "yes" and "真" map to 1, and any other text becomes 0, so the
                        // value is always written as a 0 or 1 number.
                        if (strval == "Y" || strval == "yes" || strval == "真")
                        {
                            ival = 1;
                        }
                        strvalue =  ival.ToString() ?? string.Empty;//ORACLE没有BOOL用1 代替

                    }
                    else
                    {
                        strvalue = "NULL";
                    }

                    break;
                case DbCommonDataType.LOB:
                    if (value != null)
                    {
                        // LOB values must be byte arrays, or the cast throws. SQLite and MySQL get
                        // a hex literal; for example, bytes 0x0A 0xFF give X'0AFF' or x'0AFF'.
                        var bytes = (byte[])value;
                        var hexval = ToHexStrFromByte(bytes);
                        if (DBType == DatabaseType.SQLite)
                        {
                            strvalue = "X'" + hexval + "'";
                        }
                        else if (DBType == DatabaseType.MySql)
                        {
                            strvalue = "x'" + hexval + "'";
                        }
                        else
                        {
                            strvalue = "to_clob(" + hexval;
                        }
                    }
                    else
                    {
                        strvalue = "NULL";
                    }

                    break;
                case DbCommonDataType.VARCHAR:
                case DbCommonDataType.TEXT:
                case DbCommonDataType.CHAR:
                    // Text and all unlisted types are quoted, with quotes doubled by Replace. For
                    // example, O'Neil becomes 'O''Neil'.
                    strvalue = "'" + Replace(value.ToString(), DBType) + "'";
                    break;
                default:
                    strvalue = "'" + Replace(value.ToString(), DBType) + "'";
                    break;
            }
            return strvalue;
        }

        public string ToHexStrFromByte(byte[] byteDatas)
        {
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < byteDatas.Length; i++)
            {
                // Two uppercase hex digits per byte, so the result is twice as long as the byte
                // count.
                builder.Append(string.Format("{0:X2}", byteDatas[i]));
            }
            return builder.ToString().Trim();
        }

        private string Replace(string value, DatabaseType dBType)
        {
            // The dialect comes from the DBType field, not the parameter. MySQL also doubles
            // backslashes, because it treats them as escapes inside string literals.
            if (DBType == DatabaseType.SqlServer || DBType == DatabaseType.SQLite)
            {
                return value.Replace("'", "''");
            }
            else if (DBType == DatabaseType.MySql)
            {
                return value.Replace("\\", "\\\\").Replace("'", "''");
            }
            else//ORACLE
            {
                return value.Replace("'", "''");
            }
        }

        /// <summary>
        /// Oracle sequence name: the table or view name followed by _TSEQ.
        /// </summary>
        public string SequenceName { get { return getTableName(tablemodel) + "_TSEQ"; } }
        private void genColumn()
        {
            bool isFirstCol = true;
            foreach (SysSetColumn dbcolumn in collist)
            {

                // Uses the same filter as the INSERTs but keeps timestamp columns.
                if (this.IsOutputDbColumn(dbcolumn,false ))//不插入的字段
                {
                    continue;
                }
                if (isFirstCol)
                {
                    isFirstCol = false;
                }
                else
                {
                    CreateTable.AppendLine($",");
                }
                string createPrimaryKeyNull = string.Empty;
                if (dbcolumn.KeyType > 0)//主键
                {
                    // For tables every key column counts. For views only key columns whose
                    // CustomType is Key count.
                    if (IsView == false || (IsView && dbcolumn.CustomType == ColumnCustomType.Key))
                    {
                        pkeyList.Add(dbcolumn);
                        if (dbcolumn.KeyType == 1)
                        {
                            // KeyType 1 marks an identity column. SQL Server gets IDENTITY(1,1),
                            // SQLite an inline PRIMARY KEY AUTOINCREMENT, Oracle an inline PRIMARY
                            // KEY, and MySQL nothing here; its AUTO_INCREMENT comes later in
                            // LastPrimaryKeySql.
                            HasIdentityColumu = true;
                            if (DBType == DatabaseType.SqlServer || DBType == DatabaseType.SqlServer)
                            {
                                createPrimaryKeyNull = " IDENTITY(1,1)";
                            }
                            else if (DBType == DatabaseType.SQLite)
                            {
                                createPrimaryKeyNull = " PRIMARY KEY ";
                                createPrimaryKeyNull += " AUTOINCREMENT ";
                            }
                            else if (DBType == DatabaseType.Oracle)
                            {
                                createPrimaryKeyNull = " PRIMARY KEY ";
                            }
                        }
                    }
                  
                    
                }
                else//非主键
                {
                    // A view column with CustomType Key joins the key even without a KeyType.
                    if (IsView && dbcolumn.CustomType == ColumnCustomType.Key)
                    {
                        pkeyList.Add(dbcolumn);
                    }
                }
                string def = string.Empty;
                if (dbcolumn.DataType==DbCommonDataType.TIMESTAMP)
                {
                    if (DBType == DatabaseType.MySql|| DBType == DatabaseType.SQLite)
                    {
                        def = "CURRENT_TIMESTAMP";
                    }
                }
                // Each column line is the name, the native type, the identity part, NULL or NOT
                // NULL from GetNotNullable, and an optional default.
                CreateTable.Append(getColumnName(dbcolumn) + " " + GetColumnTypeSql(dbcolumn.DataType, dbcolumn.Length, dbcolumn.Precision, dbcolumn.Scale) + createPrimaryKeyNull + " " + (dbcolumn.GetNotNullable() ? "NOT NULL" : "NULL") + " " + def);
                // The column Alias is the comment text: MySQL gets an inline COMMENT, SQLite a
                // block comment, and the other dialects a statement in sbcomment.
                if (DBType == DatabaseType.MySql)
                {
                    CreateTable.Append(" COMMENT " + "'" + dbcolumn.Alias + "'");
                }
                else if (DBType == DatabaseType.SQLite)
                {
                    CreateTable.Append(" /*" + dbcolumn.Alias + "*/");
                }
                else
                {
                    this.GenSbcomment(dbcolumn);
                }


                CreateTable.AppendLine(" ");
            }

           
            // SQL Server always gets a named constraint. Other dialects get a key clause only when
            // there is no identity column.
            if (pkeyList.Count > 0)
            {
                // Only SQL Server marks key columns DESC. For example, keys A and B give "A DESC,B
                // DESC" for SQL Server and "A,B" otherwise.
                string alltablekey = mergePkeyAllName(pkeyList, ((DBType == DatabaseType.SqlServer) ? true : false));
                if (DBType == DatabaseType.SqlServer)
                {
                    CreateTable.AppendLine("CONSTRAINT " + getTableName(tablemodel) + "_PKEY PRIMARY KEY (" + alltablekey + ")");
                }
                else
                {
                    if (HasIdentityColumu == false)
                    {

                        if (DBType == DatabaseType.Oracle)
                        {
                            CreateTable.AppendLine("CONSTRAINT " + getTableName(tablemodel) + "_PKEY PRIMARY KEY (" + alltablekey + ")");
                        }
                        else
                        {
                            CreateTable.AppendLine("PRIMARY KEY(" + alltablekey + ")");
                        }

                    }
                }
            }
        }

        private string mergePkeyAllName(List<SysSetColumn> pkeyList, bool isAddSign)
        {
            List<string> cnames = new List<string>();
            foreach (var dbcol in pkeyList)
            {
                string colname = getColumnName(dbcol);
                if (isAddSign)
                {
                    colname += " DESC";
                }
                cnames.Add(colname);
            }
            return string.Join<string>(',', cnames);
        }

        /// <summary>
        /// 生成自增主键的补充语句：MySql修改为自动增长，Oracle创建序列
        /// </summary>
        private void genCreateTablePrimaryKey()
        {
            // Skipped when the data carries the ID and BHMC system columns.
            if (HasSysCol)
            {
                return;
            }
            if (DBType == DatabaseType.MySql)
            {
                if (HasIdentityColumu)
                {
                    //也只支持第一主键字段的自动增长
                    var pkey = this.pkeyList[0];
                    // Uses the first entry of pkeyList, which genColumn filled when it set
                    // HasIdentityColumu.
                    var pkeyDefine = GetColumnTypeSql(pkey.DataType, pkey.Length, pkey.Precision, pkey.Scale);
                    LastPrimaryKeySql.AppendLine("ALTER TABLE " + getTableName(tablemodel) + " MODIFY " + this.getColumnName(pkey) + " " + this.getColumnName(pkey) + " " + pkeyDefine + "   AUTO_INCREMENT;");
                    Output.Append(LastPrimaryKeySql);
                }
            }
            else if (DBType == DatabaseType.Oracle && HasIdentityColumu)
            {
                var pkey = this.pkeyList[0];
                LastPrimaryKeySql.AppendLine("CREATE SEQUENCE " + SequenceName);
                // MINVALUE and MAXVALUE are raised to at least 1, and START WITH is one past the
                // largest key seen. For example, keys up to 42 give 43, and 2 when no key exceeded
                // the initial 1.
                LastPrimaryKeySql.AppendLine("MINVALUE " + (pkey.MinValue < 1L ? 1L : pkey.MinValue).ToString());
                LastPrimaryKeySql.AppendLine("START WITH " + (IdentityMax + 1L).ToString());
                LastPrimaryKeySql.AppendLine("MAXVALUE " + (pkey.MaxValue < 1L ? 1L : pkey.MaxValue).ToString());
                LastPrimaryKeySql.AppendLine(";");
                Output.Append(LastPrimaryKeySql);
            }
        }

        private void GenSbcomment(SysSetColumn dbcolumn)
        {
            if (DBType == DatabaseType.SqlServer || DBType == DatabaseType.SqlServer)
            {
                // Stores the column Alias as the MS_Description extended property on the dbo
                // schema, followed by a '--go' line.
                sbcomment.AppendLine("EXEC sys.sp_addextendedproperty @name = N'MS_Description', @value = N'" + dbcolumn.Alias + "', @level0type = N'SCHEMA', @level0name = N'dbo', @level1type = N'TABLE', @level1name = N'" + getTableName(tablemodel) + "', @level2type = N'COLUMN', @level2name = N'" + getColumnName(dbcolumn) + "'");
                sbcomment.AppendLine("--go");
            }
            else if (DBType == DatabaseType.Oracle)
            {
                sbcomment.AppendLine("COMMENT ON COLUMN " + getTableName(tablemodel) + "." + getColumnName(dbcolumn) + " IS '" + dbcolumn.Alias + "';");
            }
        }

        private void genCreateTablePrimaryKeyCreateCommentSql()
        {
            // Table comment from tablemodel.Alias. For SQL Server it goes in the same extended
            // property at table level; for Oracle it is a COMMENT ON TABLE statement.
            if (DBType == DatabaseType.SqlServer || DBType == DatabaseType.SqlServer)
            {
                sbcomment.AppendLine("EXEC sys.sp_addextendedproperty @name = N'MS_Description', @value = N'" + tablemodel.Alias + "', @level0type = N'SCHEMA', @level0name = N'dbo', @level1type = N'TABLE', @level1name = N'" + getTableName(tablemodel) + "'");
                sbcomment.AppendLine("--go");
            }
            else if (DBType == DatabaseType.Oracle)
            {
                sbcomment.AppendLine("COMMENT ON TABLE " + getTableName(tablemodel) + " IS '" + tablemodel.Alias + "';");
            }
        }
        #region 增加系统字段
        /// <summary>
        /// True only when a data table is set and has both ID and BHMC columns. This adds an ID
        /// column to CREATE TABLE, adds ID and BHMC to each INSERT, and turns off
        /// genCreateTablePrimaryKey.
        /// </summary>
        public bool HasSysCol { get { return (datatable != null && datatable.Columns.Contains("ID") && datatable.Columns.Contains("BHMC")); } }
        public System.Data.DataTable datatable { get; set; }
        #endregion

        #region 生成列
        /// <summary>
        /// System.TypeCode，转换成SQL数据类型方式时的匹配关系
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        internal string GetColumnTypeSql(DbCommonDataType type, int l, int p, int s)
        {
            // Type names come entirely from SqlScriptBuilder for the current DBType.
            return SqlScriptBuilder.GetNativeTypeName(type, l, p, s, DBType);
        }
        #endregion

        #region 生成自动增长
        private void genSysCol()
        {
            if (HasSysCol)
            {
                // Written before the model columns, with the comma on its own line, so genColumn's
                // first column follows without a leading comma.
                CreateTable.AppendLine("ID int NOT NULL");
                CreateTable.AppendLine(",");
            }
        }
        #endregion

        #region 生成表头
        private void genCreateTableBegin()
        {
            // Opens CreateTable. SQLite gets the table Alias as a block comment after the name.
            CreateTable.AppendLine("CREATE TABLE " + getTableName(tablemodel));
            if (DBType == DatabaseType.SQLite)
            {
                CreateTable.AppendLine("/*" + tablemodel.Alias + "*/");
            }
            CreateTable.AppendLine("(");
        }
        #endregion
        #region 生成表尾
        private void genCreateTableEnd()
        {

            // Closes the column list. MySQL puts the table comment on the statement itself, while
            // SQL Server and Oracle add it to sbcomment.
            CreateTable.Append(")");
            if (DBType == DatabaseType.MySql)
            {
                CreateTable.Append(" COMMENT " + "'" + tablemodel.Alias + "'");
            }
            genCreateTablePrimaryKeyCreateCommentSql();

            CreateTable.Append(";");
            CreateTable.AppendLine(" ");
            AddTableExec(CreateTable);
            // CreateTable gets its SQL Server separator before being copied to Output, so Output
            // and the table file match. sbcomment follows in Output only.
            Output.Append(CreateTable);
            Output.AppendLine(" ");
            sbcomment.AppendLine(" ");
            Output.Append(sbcomment);
            Output.AppendLine(" ");
        }
        #endregion

        private void AddTableExec(StringBuilder val)
        {

            // For SQL Server a '--go' line is appended unless isExec is set, in which case an
            // empty line is used. Other dialects are left unchanged.
            if (DBType == DatabaseType.SqlServer || DBType == DatabaseType.SqlServer)//只有sqlserver用
            {
                if (this.isExec == false)
                {
                    val.AppendLine("--go");
                }
                else
                {
                    val.AppendLine();
                }
            }
        }
    }
    #endregion
}
