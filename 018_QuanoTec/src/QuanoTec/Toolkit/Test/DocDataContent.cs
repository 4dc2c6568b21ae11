/*
 * Keeps an in-memory registry of form tables, databases, static and dynamic picklists, reports,
 * app templates and main/sub relations, reached through the shared static instance Current, along
 * with the data classes those registries hold. Name and alias generators test each candidate
 * against a reserved list and add the one they return, so every call also reserves its result. A
 * dynamic picklist binds to a table by choosing a key column and a display column, falling back
 * step by step when a preferred column is missing. Cloning a picklist deep-copies its table,
 * renames the copy, rebinds it by the original column names and registers both in Current.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuanoTec.Sys.Model;
using QuanoTec.Toolkit;
 
namespace QuanoTec.Toolkit.Test
{
    public class DocReportFieldData
    {
        string nameField;
        public string name
        {
            get { return nameField; }
            set { nameField = value; }
        }
        string aliasField;
        public string alias
        {
            get { return aliasField; }
            set { aliasField = value; }
        }
        string statisticsTypeField;
        public string statisticsType
        {
            get { return statisticsTypeField; }
            set { statisticsTypeField = value; }
        }
        int rnoField;
        public int rno
        {
            get { return rnoField; }
            set { rnoField = value; }
        }

        bool QuickSearchField;
        public bool QuickSearch
        {
            get { return QuickSearchField; }
            set { QuickSearchField = value; }
        }
        bool DisplayField;
        public bool Display
        {
            get { return DisplayField; }
            set { DisplayField = value; }
        }
        DbCommonDataType DataTypeField;
        public DbCommonDataType DataType
        {
            get { return DataTypeField; }
            set { DataTypeField = value; }
        }
    }

    public class DocReportData
    {
        string nameField;
        public string name
        {
            get { return nameField; }
            set { nameField = value; }
        }
        string aliasField;
        public string alias
        {
            get { return aliasField; }
            set { aliasField = value; }
        }
        string sqlField;
        public string sql
        {
            get { return sqlField; }
            set { sqlField = value; }
        }
        string remarkField;
        public string remark
        {
            get { return remarkField; }
            set { remarkField = value; }
        }
        string packageField;
        public string package
        {
            get { return packageField; }
            set { packageField = value; }
        }
        string menuTextField;
        public string menuText
        {
            get { return menuTextField; }
            internal set { menuTextField = value; }
        }
        /// <summary>
        /// Initialised here, so a new report starts with an empty field list rather than null.
        /// </summary>
        public List<DocReportFieldData> fields = new List<DocReportFieldData>();
    }

    public class DocDataContent
    {
        /// <summary>
        /// Shared instance; CloneDyPicklist writes into this object even when it is called on
        /// another instance.
        /// </summary>
        public static DocDataContent Current = new DocDataContent();

        /// <summary>
        /// Form
        /// </summary>
        public Dictionary<string, QuanoTec.Sys.Model.SysSetTable> formTable = new Dictionary<string, SysSetTable>();

        /// <summary>
        /// Matches only on the dictionary key, which may differ from a table's Alias;
        /// Dictionary.ContainsKey throws on a null key.
        /// </summary>
        public bool containFormTable(string tablename)
        {
            if (formTable.ContainsKey(tablename))
            {
                return true;
            }
            return false;
        }

        public Dictionary<string, QuanoTec.Sys.Model.SysSetDatabase> DataBaseList = new Dictionary<string, SysSetDatabase>();

        /// <summary>
        /// Appends the suffix again on each pass until the name is free, then reserves it in the
        /// list it was given. With suffix "S" and the list holding "T" and "TS", "T" becomes "TS",
        /// then "TSS", which is added and returned.
        /// </summary>
        internal string MakeUniqueName(string tableName, string suffix, List<string> tableAliasList)
        {
            string newTableName = tableName;
            if (tableAliasList.Contains(newTableName))
            {
                newTableName += suffix;
                return MakeUniqueName(newTableName, suffix, tableAliasList);
            }
            else
            {
                tableAliasList.Add(newTableName);
                return newTableName;
            }
        }

        /// <summary>
        /// Tries the name as is, then the name plus each single suffix character in order. Only
        /// when every one of those is taken does it append the suffix and recurse. After the loop,
        /// newTableName holds the last candidate tried. With chars "ab", suffix "S" and the list
        /// holding "T", "Ta" and "Tb", the next round starts from "TbS". If chars is empty, the
        /// next round starts from "TS".
        /// </summary>
        internal static string MakeUniqueNameFromChars(string tableName, string suffix, List<string> tableAliasList)
        {
            string chars = DocMarkup.SuffixChars();


            string newTableName = tableName;
            if (tableAliasList.Contains(newTableName))
            {
                for (int i = 0; i < chars.Length; i++)
                {
                    char charPart = chars[i];
                    newTableName = tableName + charPart.ToString();
                    if (!tableAliasList.Contains(newTableName))
                    {
                        tableAliasList.Add(newTableName);
                        return newTableName;
                    }
                }


                newTableName += suffix;
                return MakeUniqueNameFromChars(newTableName, suffix, tableAliasList);
            }
            else
            {
                tableAliasList.Add(newTableName);
                return newTableName;
            }
        }
        /// <summary>
        /// Reserved picklist names and aliases; NextPlName and NextPlAlias add to them, so their
        /// contents grow with each call.
        /// </summary>
        public List<string> allPlNameList = new List<string>();
        public List<string> allPlAliasList = new List<string>();

        /// <summary>
        /// Reserved table names and aliases, filled the same way by NextTableName and
        /// NextTableAlias.
        /// </summary>
        public List<string> alltableNameList = new List<string>();
        public List<string> alltableAliasList = new List<string>();
        /// <summary>
        /// CloneDyPicklist keys entries by the picklist alias.
        /// </summary>
        public Dictionary<string, DyPicklist> DyPicklistList = new Dictionary<string, DyPicklist>();
        /// <summary>
        /// Static Picklist
        /// </summary>
        public Dictionary<string, StaticPicklist> StaticDicList = new Dictionary<string, StaticPicklist>();

        /// <summary>
        /// Keyed by report alias through AddDocReport.
        /// </summary>
        public Dictionary<string, DocReportData> DocReportDataDic = new Dictionary<string, DocReportData>();

        /// <summary>
        /// appTemplates
        /// </summary>
        public Dictionary<string, string> appTemplates = new Dictionary<string, string>();

        /// <summary>
        /// Picklist names go through the single-character generator, while table names and aliases
        /// use the plain suffix generator.
        /// </summary>
        internal string NextPlName(string tableName)
        {
            return MakeUniqueNameFromChars(tableName, DocMarkup.PlNameSuffix(), allPlNameList);
        }
        internal string NextPlAlias(string tableName)
        {
            return MakeUniqueNameFromChars(tableName, DocMarkup.PlAliasSuffix(), allPlAliasList);
        }

        internal string NextTableName(string tableName)
        {
            return MakeUniqueName(tableName, DocMarkup.TableNameSuffix(), alltableNameList);
        }
        internal string NextTableAlias(string tableName)
        {
            return MakeUniqueName(tableName, DocMarkup.TableAliasSuffix(), alltableAliasList);
        }
        /// <summary>
        /// Compares each table's Alias property rather than the dictionary key, returning the first
        /// match in enumeration order, or null when none matches.
        /// </summary>
        internal SysSetTable FindTableByAlias(string alias)
        {
            foreach (string key in this.formTable.Keys)
            {
                if (formTable[key].Alias == alias)
                {
                    return formTable[key];
                }
            }
            return null;
        }

        /// <summary>
        /// The first content stored under a name is kept; later calls with the same name are
        /// ignored.
        /// </summary>
        internal void AddAppTemplate(string templeteName, string content)
        {
            if (!appTemplates.ContainsKey(templeteName))
            {
                appTemplates.Add(templeteName, content);
            }
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException when a report with the same alias is already
        /// registered.
        /// </summary>
        internal void AddDocReport(DocReportData zrr)
        {
            DocReportDataDic.Add(zrr.alias, zrr);
        }

        /// <summary>
        /// Expects the source to be bound, since keycol and valuecol are read for their column
        /// names and would throw if null. The name part is appended to Name and PhysicalName, while
        /// the alias part is appended to Alias. Rebinding by the original column names picks the
        /// matching columns in the copied table, so the clone mirrors the source binding. If either
        /// lookup fails, automatic binding takes over.
        /// </summary>
        internal DyPicklist CloneDyPicklist(DyPicklist dyPicklist, string newnamesplit, string newaliassplit)
        {
            SysSetTable newsst = new SysSetTable();

            dyPicklist.table.DeepCopy(newsst);
            newsst.Name = newsst.Name + newnamesplit;
            newsst.Alias = newsst.Alias + newaliassplit;
            newsst.PhysicalName = newsst.PhysicalName + newnamesplit;

            DyPicklist newpl = new DyPicklist()
            {
                name = dyPicklist.name + newnamesplit,
                alias = dyPicklist.alias + newaliassplit,
                package = dyPicklist.package,
                remark = dyPicklist.remark,
                table = newsst
            };

            newpl.BindWithColumnNames(newsst, dyPicklist.keycol.ColumnDbName, dyPicklist.valuecol.ColumnDbName);

            // Both adds throw if the new alias is already registered. If the second add throws,
            // the table from the first add stays registered.
            Current.formTable.Add(newsst.Alias, newsst);
            Current.DyPicklistList.Add(newpl.alias, newpl);

            return newpl;
        }

        /// <summary>
        /// Linear scan on the alias property; returns the first match or null.
        /// </summary>
        internal StaticPicklist FindStaticPicklistByAlias(string alias)
        {
            foreach (string key in StaticDicList.Keys)
            {
                StaticPicklist SDC = StaticDicList[key];
                if (SDC.alias == alias)
                {
                    return SDC;
                }
            }
            return null;
        }
        /// <summary>
        /// Same alias scan as for static picklists, over the dynamic picklist registry.
        /// </summary>
        internal DyPicklist FindDyPicklistByAlias(string alias)
        {
            foreach (string key in DyPicklistList.Keys)
            {
                DyPicklist DPL = DyPicklistList[key];
                if (DPL.alias == alias)
                {
                    return DPL;
                }
            }
            return null;
        }
        /// <summary>
        /// Main/sub table pairings for forms, each linked through one column on each side.
        /// </summary>
        public List<MainSubRelation> FormMainSubRelationList = new List<MainSubRelation>();
    }


    public class MainSubRelation
    {
        SysSetTable mainTableField;
        public SysSetTable MainTable
        {
            get { return mainTableField; }
            set { mainTableField = value; }
        }
        SysSetTable subTableField;
        public SysSetTable SubTable
        {
            get { return subTableField; }
            set { subTableField = value; }
        }
        SysSetColumn mainColField;
        public SysSetColumn MainCol
        {
            get { return mainColField; }
            set { mainColField = value; }
        }
        SysSetColumn subColField;
        public SysSetColumn SubCol
        {
            get { return subColField; }
            set { subColField = value; }
        }
        string TmpDetailTableNameField;
        public string TmpDetailTableName
        {
            get { return TmpDetailTableNameField; }
            internal set { TmpDetailTableNameField = value; }
        }

        /// <summary>
        /// Matches on ColumnDbName alone and uses no instance state. Returns the first column in
        /// the list with that database name, or null.
        /// </summary>
        internal SysSetColumn FindMatchingColumn(List<SysSetColumn> columnList, SysSetColumn column)
        {
            foreach (SysSetColumn item in columnList)
            {
                if (item.ColumnDbName == column.ColumnDbName)
                {
                    return item;
                }
            }
            return null;
        }
    }

    public class DictModel
    {
        string keyField;
        public string key
        {
            get { return keyField; }
            set { keyField = value; }
        }
        string valueField;
        public string value
        {
            get { return valueField; }
            set { valueField = value; }
        }
    }

    public class BasePicklist
    {
        string nameField;
        /// <summary>
        /// 字典名称
        /// </summary>
        public string name
        {
            get { return nameField; }
            set { nameField = value; }
        }
        string aliasField;
        /// <summary>
        /// 别名
        /// </summary>
        public string alias
        {
            get { return aliasField; }
            set { aliasField = value; }
        }
        string remarkField;
        /// <summary>
        /// 字典备注
        /// </summary>
        public string remark
        {
            get { return remarkField; }
            set { remarkField = value; }
        }
        string packageField;
        /// <summary>
        /// 字典包 一级目录也
        /// </summary>
        public string package
        {
            get { return packageField; }
            set { packageField = value; }
        }

        /// <summary>
        /// Points every referencing column's RefSno at this picklist's current alias, overwriting
        /// earlier values. An empty list changes nothing.
        /// </summary>
        internal void PropagateAliasToRefColumns()
        {
            foreach (SysSetColumn sysSetColumn in refColList)
            {
                sysSetColumn.RefSno = this.alias;
            }
        }


        /// <summary>
        /// The first referencing column with a non-empty Alias supplies the picklist alias. If none
        /// has one, the picklist alias is left unchanged.
        /// </summary>
        internal void TakeAliasFromRefColumns()
        {
            foreach (SysSetColumn sysSetColumn in refColList)
            {
                if (!string.IsNullOrEmpty(sysSetColumn.Alias))
                {
                    this.alias = sysSetColumn.Alias;
                    return;
                }
            }
        }

        /// <summary>
        /// Runs only when the picklist has an alias. It fills blank column aliases and keeps the
        /// ones already set.
        /// </summary>
        internal void FillMissingRefColumnAliases()
        {
            if (!string.IsNullOrEmpty(alias))
            {
                foreach (SysSetColumn sysSetColumn in refColList)
                {
                    if (string.IsNullOrEmpty(sysSetColumn.Alias))
                    {
                        sysSetColumn.Alias = alias;
                    }
                }
            }
        }
        /// <summary>
        /// 引用列
        /// </summary>
        public List<SysSetColumn> refColList = new List<SysSetColumn>();
    }

    /// <summary>
    /// 静态字典 code type 自己独享
    /// </summary>
    public class StaticPicklist : BasePicklist
    {
        List<DictModel> dictField;
        public List<DictModel> dict
        {
            get { return dictField; }
            set { dictField = value; }
        }

        /// <summary>
        /// Overwrites every key with its zero-based position, so three entries get "0", "1" and
        /// "2". A null dict throws when enumerated.
        /// </summary>
        internal void AssignDictKeys()
        {
            int i = 0;
            foreach (DictModel model in dict)
            {
                model.key = i.ToString();
                i++;
            }
        }
    }
    /// <summary>
    /// 动态参照 实际上是表头元数据
    /// </summary>
    public class DyPicklist : BasePicklist
    {
        /// <summary>
        /// pl表
        /// </summary>
        SysSetTable tableField;


        /// <summary>
        /// pl表名称 真实的表名
        /// </summary>
        public string tablename
        {
            // Read through table, so this throws until a table has been bound.
            get { return table.PhysicalName; }
        }

        SysSetColumn keycolField;
        public string keycolname
        {
            get { return keycol.ColumnDbName; }
        }

        SysSetColumn valuecolField;
        public string textcolname
        {
            get { return valuecol.ColumnDbName; }
        }

        public SysSetTable table
        {
            get { return tableField; }
            internal set { tableField = value; }
        }
        public SysSetColumn keycol
        {
            get { return keycolField; }
            internal set { keycolField = value; }
        }

        /// <summary>
        /// 最终显示文本来自哪里
        /// </summary>
        public SysSetColumn valuecol
        {
            get { return valuecolField; }
            internal set { valuecolField = value; }
        }


        /// <summary>
        /// Joins physical table name, key column name and text column name with the markup
        /// separator. For table P, key K and text T, with separator "|", the result is "P|K|T".
        /// </summary>
        internal string BuildCompositeKey()
        {
            return tablename + DocMarkup.KeySeparator() + keycolname + DocMarkup.KeySeparator() + textcolname;
        }

        /// <summary>
        /// The table is assigned before the primary-key check, so when the check throws, the
        /// picklist already points at the new table. The key is the first key column. The display
        /// column is chosen from four preferred names in order, then the first VARCHAR column, then
        /// the key column itself. After a normal return, valuecol is therefore never null.
        /// </summary>
        internal void BindFromTable(SysSetTable sysSetTable)
        {
            this.table = sysSetTable;

            List<SysSetColumn> pks = SysSetColumn.ListKeyColumns(sysSetTable.ColumnList);
            if (pks.Count < 1)
            {
                throw new Exception(DocMarkup.NoPrimaryKeyError());
            }
            this.keycol = pks[0];


            SysSetColumn sysSetColumn = SysSetColumn.FindColumnByName(sysSetTable.ColumnList, (DocMarkup.PreferredTextColumn1()));
            if (sysSetColumn == null)
            {
                sysSetColumn = SysSetColumn.FindColumnByName(sysSetTable.ColumnList, (DocMarkup.PreferredTextColumn2()));
                if (sysSetColumn == null)
                {
                    sysSetColumn = SysSetColumn.FindColumnByName(sysSetTable.ColumnList, (DocMarkup.PreferredTextColumn3()));
                    if (sysSetColumn == null)
                    {
                        sysSetColumn = SysSetColumn.FindColumnByName(sysSetTable.ColumnList, (DocMarkup.PreferredTextColumn4()));
                    }
                }
            }

            if (sysSetColumn == null)
            {
                foreach (SysSetColumn column in sysSetTable.ColumnList)
                {
                    if (column.DataType == DbCommonDataType.VARCHAR)
                    {
                        sysSetColumn = column;
                        break;
                    }
                }
            }


            if (sysSetColumn == null)
            {
                sysSetColumn = keycol;
            }
            valuecol = sysSetColumn;
        }

        /// <summary>
        /// When both names are empty, it binds automatically. Otherwise it looks up both columns by
        /// database name, and if either lookup returns null, automatic binding replaces both the
        /// key and display choices.
        /// </summary>
        internal void BindWithColumnNames(SysSetTable sysSetTable, string keycolname, string textcolname)
        {
            this.table = sysSetTable;
            if (string.IsNullOrEmpty(keycolname) && string.IsNullOrEmpty(textcolname))
            {
                BindFromTable(sysSetTable);
            }
            else
            {
                this.keycol = SysSetColumn.FindColumnByDbName(table.ColumnList, keycolname);

                SysSetColumn sysSetColumn = SysSetColumn.FindColumnByDbName(table.ColumnList, textcolname);
                valuecol = sysSetColumn;
                if (sysSetColumn == null || keycol == null)
                {
                    BindFromTable(sysSetTable);
                }
            }
        }
    }
}
