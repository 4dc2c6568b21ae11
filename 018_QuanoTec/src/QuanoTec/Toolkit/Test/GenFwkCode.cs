/*
 * Reads a table's column schema from the primary database and appends generated source text for it
 * to the public StringBuilder. StartCore fills a SysSetTable from the schema. __gen then makes one
 * pass over the columns and builds several parallel fragments per column: declarations,
 * assignments, property lines, snapshot lines, parameter lists, column definitions, key entries
 * and field lines. It appends these to sb in a fixed order, separated by blank lines. TestResult
 * and TestResultLast receive the whole text of sb at the end of each run, and ToString returns it.
 * Since sb is never cleared, a second run appends after the first.
 */
using System;
using System.Collections.Generic;
using System.Text;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Global;
using QuanoTec.Framework.ETL;
using DallaRen;
using QuanoTec.Sys.GenCode;
using Utilities;

namespace QuanoTec.Toolkit.Test
{
    public class GenFwkCode
    {
        /// <summary>
        /// Accumulates output across every StartCore call on this instance, so TestResult holds
        /// everything appended so far and not only the latest table.
        /// </summary>
        public StringBuilder sb = new StringBuilder();
        private string __testResult;
        private string __testResultLast;

        /// <summary>
        /// Runs the generator for one fixed table name and has the same return contract as
        /// StartCore.
        /// </summary>
        public bool Start(StringBuilder sbrMsg)
        {
            return this.StartCore("SYS_FW_CODE", sbrMsg);
        }

        /// <summary>
        /// When the schema lookup fails, returns false and leaves sb untouched, with the lookup's
        /// messages written into sbrMsg. On success the generated text is appended to sb and true
        /// is returned.
        /// </summary>
        public bool StartCore(string tableName, StringBuilder sbrMsg)
        {
            SysSetTable nt = new SysSetTable();
            nt.Name = tableName;
            SysSetDatabase db = AppEnvironment.PRIMARY_DB;
            // The table is passed by ref and filled with its columns from the primary database's
            // schema. The two trailing flags are passed as false.
            bool bRet = PhysicalFactory.FillTableBySchema(ref nt, db, null, ref sbrMsg, false, false);
            if (!bRet) return false;
            this.__gen(nt);
            return true;
        }

        /// <summary>
        /// Each output section has its own buffer or list, filled during a single pass over the
        /// columns, so every section lists the columns in the same order before the sections are
        /// concatenated.
        /// </summary>
        private void __gen(SysSetTable st)
        {
            StringBuilder sql = new StringBuilder();
            StringBuilder address = new StringBuilder();
            StringBuilder sqlSet = new StringBuilder();
            List<string> listProperty = new List<string>();
            List<string> listSnapshot = new List<string>();
            List<string> listEDT = new List<string>();
            List<string> listParam = new List<string>();
            List<string> listSqlUpdate = new List<string>();
            List<string> listUniqueKey = new List<string>();
            string pTableName = st.PhysicalTableName;
            // The physical name is converted to camel case with a capital first letter, and that
            // form is used in the balance, register and create-table lines. The raw physical name
            // is kept for the key statement.
            string pTableName2 = CaseConverter.UpperFirstLetter(CaseConverter.ToCamelCase(pTableName));

            StringBuilder sbFieldLine = new StringBuilder();

            // A column is skipped when the key list contains the separator followed by its
            // physical name, so key columns appear in no section. This is a substring test, so a
            // column whose name is a prefix of a listed key name is skipped as well.
            string strKeyList = DocMarkup.KeyColumnList();
            foreach (SysSetColumn sc in st.ColumnList)
            {
                string columnName = sc.PhysicalColumnName;
                if (strKeyList.Contains(DocMarkup.ListSeparator() + columnName))
                {
                    continue;
                }
                string columnName2 = sc.Name;
                string label = sc.Alias;

                // A column without an alias uses its logical name as its label in the declarations
                // and field lines.
                if (string.IsNullOrEmpty(label))
                {
                    label = columnName2;
                }

                DbCommonDataType dbCommonDataType = sc.ColumnDbType;
                // A new writer is made for each column. Its type spelling feeds the declarations
                // and, through MapToLanguageType, the property section.
                LanguageWriter cSharpWriter = new LanguageWriter(LanguageType.WinCSharp);
                string dataType = cSharpWriter.GetDbTypeSpelling(dbCommonDataType, false);
                string variableName = DocMarkup.FieldPrefix() + columnName2;

                sql.AppendLine(DocMarkup.FieldDeclarePrefix() + dataType + DocMarkup.WordGap() + variableName + DocMarkup.FieldDefaultOpen() + label + DocMarkup.FieldDefaultType() + dataType + DocMarkup.WordGap() + columnName2 + DocMarkup.FieldGetter() + variableName + DocMarkup.FieldSetter() + variableName + DocMarkup.FieldDeclareEnd());
                address.AppendLine(DocMarkup.AssignPrefix() + columnName2 + DocMarkup.AssignMiddle() + columnName2 + DocMarkup.StatementEnd());
                sqlSet.AppendLine(DocMarkup.PropertyPrefix() + columnName2 + DocMarkup.PropertyTypeOpen() + cSharpWriter.MapToLanguageType(dataType) + DocMarkup.PropertyNameSeparator() + columnName2 + DocMarkup.PropertySuffix());
                listSnapshot.Add(DocMarkup.SnapshotPrefix() + columnName + DocMarkup.SnapshotMiddle() + columnName2 + DocMarkup.StatementEnd());
                listProperty.Add(columnName2 + DocMarkup.ParamTypeSeparator() + CaseConverter.UpperFirstLetter(dataType) + DocMarkup.ParamColumnOpen() + columnName + DocMarkup.ParamColumnClose());
                string sqlColumnDefine = string.Empty;
                // Works out the size suffix of the column definition. TEXT, INT and BIGINT get
                // none. VARCHAR and CHAR get the length when it is positive. Other types get the
                // length if positive, otherwise precision and scale when either is positive.
                // Example: a NUMERIC with length 0, precision 18 and scale 2 yields separator, 18,
                // separator, 2.
                switch (dbCommonDataType)
                {
                    case DbCommonDataType.TEXT:
                    case DbCommonDataType.INT:
                    case DbCommonDataType.BIGINT:
                        sqlColumnDefine = string.Empty;
                        break;
                    case DbCommonDataType.VARCHAR:
                    case DbCommonDataType.CHAR:
                        if (sc.Length > 0)
                        {
                            sqlColumnDefine = DocMarkup.ListSeparator() + sc.Length.ToString();
                        }
                        break;
                    default:
                        if (sc.Length > 0)
                        {
                            sqlColumnDefine = DocMarkup.ListSeparator() + sc.Length.ToString();
                        }
                        else if (sc.Precision > 0 || sc.Scale > 0)
                        {
                            sqlColumnDefine = DocMarkup.ListSeparator() + sc.Precision.ToString() + DocMarkup.ListSeparator() + sc.Scale.ToString();
                        }
                        break;
                }

                // The enum name is lower-cased and then given a capital first letter, so VARCHAR
                // becomes Varchar. A literal quote closes the logical name before the size suffix.
                sqlColumnDefine = DocMarkup.ColumnDefinePrefix() + CaseConverter.UpperFirstLetter(dbCommonDataType.ToString().ToLower()) + DocMarkup.ColumnDefineMiddle() + columnName2 + "\"" + sqlColumnDefine + DocMarkup.StatementEnd();
                listSqlUpdate.Add(sqlColumnDefine);
                // VARCHAR and TEXT columns get the text key suffix, and INT, BIGINT and NUMERIC
                // columns get the number key suffix. Other types add no key entry, and if no
                // column qualifies, the create-key line is left out further down.
                if (dbCommonDataType == DbCommonDataType.VARCHAR || dbCommonDataType == DbCommonDataType.TEXT)
                {
                    listUniqueKey.Add(columnName + DocMarkup.TextKeySuffix());
                }
                switch (dbCommonDataType)
                {
                    case DbCommonDataType.INT:
                    case DbCommonDataType.BIGINT:
                    case DbCommonDataType.NUMERIC:
                        listUniqueKey.Add(columnName + DocMarkup.NumberKeySuffix());
                        break;
                }
                listEDT.Add("\"" + columnName + "\"");
                // Each parameter entry opens a quote before the logical name, and __yinhao picks
                // the closing suffix from the spelled type.
                listParam.Add("\"" + columnName2 + DocMarkup.QuotedValueSeparator() + this.__yinhao(dataType));
                sbFieldLine.AppendLine(DocMarkup.FieldLinePrefix() + label + DocMarkup.FieldLineLabelEnd() + columnName2 + DocMarkup.FieldLineMiddle() + columnName2 + DocMarkup.FieldLineValue() + columnName2 + DocMarkup.FieldLineEnd());
            }
            // The output runs in this order: declarations, assignments, properties, property list,
            // snapshots, quoted physical names, parameters and field lines. Then come the fixed
            // balance, register and footer lines, and after them the column definitions.
            sb.AppendLine(sql.ToString());
            sb.AppendLine(string.Empty);
            sb.AppendLine(string.Empty);
            sb.AppendLine(address.ToString());
            sb.AppendLine(string.Empty);
            sb.AppendLine(string.Empty);
            sb.AppendLine(sqlSet.ToString());
            sb.AppendLine(string.Empty);
            sb.AppendLine(string.Empty);
            sb.AppendLine(String.Join(DocMarkup.LineJoiner(), listProperty));
            sb.AppendLine(string.Empty);
            sb.AppendLine(string.Empty);
            sb.AppendLine(String.Join(DocMarkup.StatementJoiner(), listSnapshot));
            sb.AppendLine(string.Empty);
            sb.AppendLine(string.Empty);
            sb.AppendLine(String.Join(DocMarkup.LineJoiner(), listEDT));
            sb.AppendLine(string.Empty);
            sb.AppendLine(string.Empty);
            sb.AppendLine(String.Join(DocMarkup.LineJoiner(), listParam));
            sb.AppendLine(string.Empty);
            sb.AppendLine(string.Empty);
            sb.AppendLine(sbFieldLine.ToString());
            sb.AppendLine(string.Empty);
            sb.AppendLine(string.Empty);
            sb.AppendLine(string.Empty);
            sb.AppendLine(DocMarkup.BalancePrefix() + pTableName2 + DocMarkup.BalanceSuffix());
            sb.AppendLine(string.Empty);
            sb.AppendLine(DocMarkup.RegisterPrefix() + pTableName2 + DocMarkup.RegisterSuffix());
            sb.AppendLine(DocMarkup.BlockClose());
            sb.AppendLine(DocMarkup.ClassFooter());
            sb.AppendLine(DocMarkup.SectionClose());
            sb.AppendLine(string.Empty);
            sb.AppendLine(DocMarkup.SectionOpen());
            sb.AppendLine(String.Join(DocMarkup.StatementJoiner(), listSqlUpdate));
            sb.AppendLine(string.Empty);
            sb.AppendLine(DocMarkup.SectionClose());
            sb.AppendLine(string.Empty);
            // The property section is written a second time, after the column definitions.
            sb.AppendLine(sqlSet.ToString());
            sb.AppendLine(string.Empty);
            sb.AppendLine(DocMarkup.SectionOpen());
            sb.AppendLine(DocMarkup.CreateTablePrefix() + pTableName2 + DocMarkup.CreateTableSuffix());

            if (listUniqueKey.Count > 0)
            {
                sb.AppendLine(DocMarkup.CreateKeyPrefix() + pTableName + DocMarkup.CreateKeyMidfix() + String.Join(DocMarkup.ListSeparator(), listUniqueKey) + DocMarkup.CreateKeySubfix());
            }
            sb.AppendLine(DocMarkup.SqlTail());
            sb.AppendLine(string.Empty);
            sb.AppendLine(string.Empty);
            sb.AppendLine(string.Empty);
            // Both results are set to the whole accumulated buffer, so after repeated runs they
            // also contain the text from earlier tables.
            TestResult = sb.ToString();
            TestResultLast = TestResult;
        }
        public string TestResult { get { return __testResult; } set { __testResult = value; } }
        public string TestResultLast { get { return __testResultLast; } set { __testResultLast = value; } }

        /// <summary>
        /// Returns the boolean suffix only when the lower-cased type spelling equals the boolean
        /// type name. Every other type gets the other suffix.
        /// </summary>
        private string __yinhao(string inParamStr)
        {
            if (inParamStr.ToLower() == DocMarkup.BooleanTypeName())
            {
                return DocMarkup.BooleanValueSuffix();
            }
            else
            {
                return DocMarkup.OtherValueSuffix();
            }
        }
        public override string ToString()
        {
            return sb.ToString();
        }

        /// <summary>
        /// Runs the generator for the sample table and reads the text back on success. Nothing is
        /// returned or written out.
        /// </summary>
        internal static void RunSample()
        {
            GenFwkCode p = new GenFwkCode();
            StringBuilder sbrMsg = new StringBuilder();
            string tableName = DocMarkup.SampleTableName();
            bool startRet = p.StartCore(tableName, sbrMsg);
            if (startRet)
            {
                string resultMsg = p.ToString();
            }
        }
    }
}
