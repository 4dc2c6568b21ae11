/*
 * A CPF view-model behind the dialog that edits one site static parameter. Load fills the table
 * list from the main business database, reads the chosen table's column schema, and then copies
 * values from TestParamItem into the bound properties. The Computed Visibility properties show or
 * hide input panels from ParamTypeSelectIndex, UpdateFieldTypeSelectIndex and GenDataType; the
 * combo-box handlers and onTableChanged keep GenDataType current. saveWin checks the required
 * fields, builds a fresh SaveParamItem from TestParamItem plus the current selections, hands the
 * model back as the window's DialogResult and closes the window. TestParamItem must be assigned
 * before Load, saveWin or the get*Text methods run.
 */
using com.jalvanix.ixritec.appcom.common.framework;
using CPF;
using CPF.Controls;
using CPF.Drawing;
using System;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using QuanoTec.AppTools;
using QuanoTec.Framework.ETL;
using QuanoTec.Sys.Model;


namespace QuanoTec.FormLib.CommonTools
{
    /// <summary>
    /// Bound properties are stored through CpfObject's GetValue/SetValue under their own names,
    /// which is what the Computed attributes below refer to when they list dependencies.
    /// </summary>
    class FormSiteStaticParamModel : CpfObject
    {

        internal string Name { get => GetValue<string>(); set => SetValue(value); }
        internal int UpdateFieldType { get => GetValue<int>(); set => SetValue(value); }
        internal List<string> UpdateFieldTypeItemList { get => GetValue<List<string>>(); set => SetValue(value); }
        internal int UpdateFieldTypeSelectIndex { get => GetValue<int>(); set => SetValue(value); }

        internal string UpdateFieldType_text { get => GetValue<string>(); set => SetValue(value); }

        internal string DataType { get => GetValue<string>(); set => SetValue(value); }
        internal int ParamType { get => GetValue<int>(); set => SetValue(value); }
        internal int ParamTypeSelectIndex { get => GetValue<int>(); set => SetValue(value); }

        /// <summary>
        /// Visible only for the table-field parameter type (index 1) combined with the
        /// other-field-of-current-table update mode (index 2). For example, indexes 1 and 1 give
        /// Hidden.
        /// </summary>
        [Computed("UpdateFieldTypeSelectIndex", "ParamTypeSelectIndex")]
        internal Visibility UpdateColumnVisibility
        {
            get
            {
                if ((ParamTypeSelectIndex != 1) || (UpdateFieldTypeSelectIndex != 2))
                {
                    return Visibility.Hidden;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Each of the three ParamType panels below is visible for exactly one index: 1 for table
        /// field, 2 for SQL and 3 for a reference to another parameter.
        /// </summary>
        [Computed("ParamTypeSelectIndex")]
        internal Visibility ParamTypeTableFieldVisibility
        {
            get
            {
                if (ParamTypeSelectIndex != 1)
                {
                    return Visibility.Hidden;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
        }
        [Computed("ParamTypeSelectIndex")]
        internal Visibility ParamTypeSqlVisibility
        {
            get
            {
                if (ParamTypeSelectIndex != 2)
                {
                    return Visibility.Hidden;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
        }
        [Computed("ParamTypeSelectIndex")]
        internal Visibility ParamTypeOtherParamValueVisibility
        {
            get
            {
                if (ParamTypeSelectIndex != 3)
                {
                    return Visibility.Hidden;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
        }
        /// <summary>
        /// Unlike the others, this one tests for less than 1, so the fixed-value panel also shows
        /// when the index is negative, for example -1 with nothing selected.
        /// </summary>
        [Computed("ParamTypeSelectIndex")]
        internal Visibility ParamTypeFixValueVisibility
        {
            get
            {
                if (ParamTypeSelectIndex >= 1)
                {
                    return Visibility.Hidden;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
        }


        internal string ParamValue_text { get => GetValue<string>(); set => SetValue(value); }
        internal string ParamType_text { get => GetValue<string>(); set => SetValue(value); }
        internal List<string> ParamTypeItemList { get => GetValue<List<string>>(); set => SetValue(value); }
        internal int GenType { get => GetValue<int>(); set => SetValue(value); }
        internal int GenTypeSelectIndex { get => GetValue<int>(); set => SetValue(value); }

        internal string GenType_text { get => GetValue<string>(); set => SetValue(value); }
        internal List<string> GenTypeItemList { get => GetValue<List<string>>(); set => SetValue(value); }
        internal string ParamValue { get => GetValue<string>(); set => SetValue(value); }

        internal string InitJsonConfig { get => GetValue<string>(); set => SetValue(value); }
        internal bool ParamValueEnabled { get => GetValue<bool>(); set => SetValue(value); }
        internal string Note { get => GetValue<string>(); set => SetValue(value); }
        internal string rtype { get => GetValue<string>(); set => SetValue(value); }
        internal bool IsComplicated { get => GetValue<bool>(); set => SetValue(value); }
        internal bool HasCategoryData { get => GetValue<bool>(); set => SetValue(value); }
        internal bool HasTypeData { get => GetValue<bool>(); set => SetValue(value); }
        internal bool HasLevelData { get => GetValue<bool>(); set => SetValue(value); }
        internal bool HasUcHome { get => GetValue<bool>(); set => SetValue(value); }
        internal bool HasModifyPwd { get => GetValue<bool>(); set => SetValue(value); }


        internal FormStatus Formstatus;


        internal DateTime? GenSelectedDate { get => GetValue<DateTime?>(); set => SetValue(value); }

        internal string GenDataType { get => GetValue<string>(); set => SetValue(value); }


        /// <summary>
        /// Under the table-field type, this date panel and the number panel below are mutually
        /// exclusive. Whether GenDataType equals "date" decides which one is shown, and any other
        /// type hides both.
        /// </summary>
        [Computed("GenDataType", "ParamTypeSelectIndex")]
        internal Visibility GenDataTypeDateVisibility
        {
            get
            {
                if ((ParamTypeSelectIndex != 1) || GenDataType != "date")
                {
                    return Visibility.Hidden;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
        }
        [Computed("GenDataType", "ParamTypeSelectIndex")]
        internal Visibility GenDataTypeNumberVisibility
        {
            get
            {
                if ((ParamTypeSelectIndex != 1) || GenDataType == "date")
                {
                    return Visibility.Hidden;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
        }

        internal string GenTypeValue { get => GetValue<string>(); set => SetValue(value); }

        internal int TableSelectIndex { get => GetValue<int>(); set => SetValue(value); }
        internal List<string> TableItemList { get => GetValue<List<string>>(); set => SetValue(value); }
        internal int ColumnSelectIndex { get => GetValue<int>(); set => SetValue(value); }
        internal List<string> ColumnItemList { get => GetValue<List<string>>(); set => SetValue(value); }
        internal int UpdateColumnSelectIndex { get => GetValue<int>(); set => SetValue(value); }
        internal List<string> UpdateColumnItemList { get => GetValue<List<string>>(); set => SetValue(value); }
        /// <summary>
        /// A plain property outside the CPF store. Its entries are index-aligned with
        /// ColumnItemList and UpdateColumnItemList, so the selection indexes can be used against it
        /// directly.
        /// </summary>
        internal List<SysSetColumn> CurTableColumnList { get; set; }

        /// <summary>
        /// Rebuilds both column lists for the selected table. The schema comes from wrapping the
        /// table in a "select * from" query and letting PhysicalFactory fill that query's
        /// ColumnList from the main business database. If the lookup fails, the method returns and
        /// the previous lists and CurTableColumnList stay unchanged.
        /// </summary>
        private void onTableChanged()
        {
            // A null or too-short table list leaves everything as it was, including GenDataType.
            if (TableItemList != null && TableItemList.Count > TableSelectIndex)
            {
                string curTable = TableItemList[TableSelectIndex];
                StringBuilder buf = new StringBuilder();
                Dictionary<string, object> param = new Dictionary<string, object>();
                var tableSql = new SysSetTable() { Name = "select * from " + curTable };
                if (!PhysicalFactory.FillTableBySchemaCore(ref tableSql, Sys.Global.AppEnvironment.MainBusinessDb, param, ref buf, true, false))
                {
                    return;
                }
                CurTableColumnList = tableSql.ColumnList;
                int PrimarySelectIndex = 0;
                List<string> tempName = new List<string>();
                for (int i = 0; i < CurTableColumnList.Count; i++)
                {
                    SysSetColumn col = CurTableColumnList[i];
                    // The loop overwrites the index on every key column, so the last one wins.
                    // With columns id (key), name and code (key), the column selection becomes 2,
                    // and with no key column it stays 0.
                    if (col.KeyType > 0)
                    {
                        PrimarySelectIndex = i;
                    }
                    tempName.Add(col.Name);
                }
                ColumnItemList = tempName;
                ColumnSelectIndex = PrimarySelectIndex;
                // Both item lists receive the same List instance.
                UpdateColumnItemList = tempName;
                UpdateColumnSelectIndex = 0;
                // Runs last because the update column index has just been reset and the derived
                // data type depends on it.
                onGenRefreshDataType();
            }
        }

        /// <summary>
        /// Matches on PhysicalColumnName. A missing name, a null list or an empty list all give 0,
        /// so an unknown saved name falls back to the first column.
        /// </summary>
        private int FindColumnIndexByName(List<SysSetColumn> columnList, string colName)//找某个字段的INDEX
        {
            int index = 0;
            foreach (SysSetColumn col in columnList ?? new List<SysSetColumn>())
            {
                if (col.PhysicalColumnName == colName)
                {
                    return index;
                }
                index++;
            }
            return 0;
        }
        /// <summary>
        /// Returns "" for a null or empty list or an out-of-range index such as -1. SaveControls
        /// then stores an empty column name.
        /// </summary>
        private string GetColumnNameByIndex(List<SysSetColumn> columnList, int index)
        {
            if (columnList != null && columnList.Count > 0 && index >= 0 && columnList.Count > index)
            {
                return columnList[index].PhysicalColumnName;
            }
            return "";
        }


        /// <summary>
        /// All three selection handlers do the same thing: they re-derive GenDataType so the date
        /// and number panels follow the new choice.
        /// </summary>
        internal void cb_GenType_SelectedIndexChanged(object sender, EventArgs e)
        {
            onGenRefreshDataType();
        }
        internal void cb_UpdateColumn_SelectedIndexChanged(object sender, EventArgs e)
        {
            onGenRefreshDataType();
        }
        internal void cb_UpdateFieldType_SelectedIndexChanged(object sender, EventArgs e)
        {
            onGenRefreshDataType();
        }

        private void onGenRefreshDataType()
        {
            GenDataType = GenRefreshDataType();
        }
        /// <summary>
        /// Gives "date" only when the type is table field, the generation type is greater-than or
        /// less-than (index above 0), the update mode is other field (index 2), and the chosen
        /// update column is DbDateTime or DbDate. Every other combination yields "number". For
        /// example, with type 1 and generation index 0 the result is "number".
        /// </summary>
        private string GenRefreshDataType()
        {
            if (ParamTypeSelectIndex != 1)
            {
                return "number";
            }
            if (GenTypeSelectIndex > 0)//指定数据范围时
            {
                //如果是表字段，非其他表字段时
                if (UpdateFieldTypeSelectIndex == 2)
                {
                    if (CurTableColumnList != null && CurTableColumnList.Count > UpdateColumnSelectIndex)
                    {
                        SysSetColumn updateColumnModel = CurTableColumnList[UpdateColumnSelectIndex];//取更新字段的数据类型
                        if (updateColumnModel.DataType == DbCommonDataType.DbDateTime || updateColumnModel.DataType == DbCommonDataType.DbDate)
                        {
                            return "date";
                        }
                    }
                }
            }
            return "number";//提取某个特定数量时
        }








        /// <summary>
        /// Switching tables rereads the schema. This resets both column selections and the derived
        /// data type.
        /// </summary>
        internal void cb_TableSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            onTableChanged();
        }
        private void FillTables()
        {
            TableItemList = PhysicalFactory.GetAllTables(Sys.Global.AppEnvironment.MainBusinessDb);
        }
        /// <summary>
        /// The list positions are the indexes the Visibility properties and GenRefreshDataType
        /// test. Parameter types run 0 fixed value, 1 table field, 2 SQL statement and 3 another
        /// parameter's data. Update field types run 0 default, 1 current field and 2 another field
        /// of the current table.
        /// </summary>
        internal FormSiteStaticParamModel()
        {
            //提取类型，0、最新多少条，1、大于多少，2、小于多少
            GenTypeItemList = new List<string>() { "最新多少条", "大于多少", "小于多少" };
            ParamTypeItemList = new List<string>() { "固定值", "表字段", "sql语句", "引用其它参数数据" };
            UpdateFieldTypeItemList = new List<string>() { "默认", "当前字段", "当前表的其它字段" };
        }
        /// <summary>
        /// Reads the index stored in TestParamItem rather than ParamTypeSelectIndex, so it shows
        /// the loaded value and not unsaved edits. An out-of-range index gives "".
        /// </summary>
        internal string getParamTypeText()
        {
            int paramTypeIndex = TestParamItem.GetIntValue("paramTypeIndex");
            if (paramTypeIndex >= 0 && paramTypeIndex < ParamTypeItemList.Count)
            {
                return ParamTypeItemList[paramTypeIndex];
            }
            return "";
        }
        /// <summary>
        /// For the table-field type, the displayed value is the stored table name. Every other type
        /// shows ParamValue.
        /// </summary>
        internal string getParamValueText()
        {
            if (TestParamItem.GetIntValue("paramTypeIndex") == 1)
            {
                return TestParamItem.GetStringValue("tableName");
            }
            return ParamValue;
        }

        /// <summary>
        /// Shown only when AI use is switched on in the application environment and an initial JSON
        /// configuration is present. If either is missing, the panel is hidden.
        /// </summary>
        [Computed("InitJsonConfig")]
        internal Visibility UseAiReserveTextVisibility
        {
            get
            {
                if (!Sys.Global.AppEnvironment.useAi || string.IsNullOrEmpty(InitJsonConfig))
                {
                    return Visibility.Hidden;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Kept out of the CPF property store. This is the parameter hash the dialog loads from,
        /// and getParamTypeText and getParamValueText read it as well.
        /// </summary>
        [NotCpfProperty]
        internal ZmHash TestParamItem { get; set; }

        /// <summary>
        /// The result hash built by saveWin. The caller gets it through the model that is set as
        /// DialogResult.
        /// </summary>
        [NotCpfProperty]
        internal ZmHash SaveParamItem { get; set; }

        internal void saveWin(FormSiteStaticParam win)
        {
            //必填项
            if (NotNull(Name, "参数名称")
                && NotNull(DataType, "数据类型")
        )
            {
                if (!CheckSaved())
                {
                    return;
                }
                // A new hash is built on each save, so keys held in TestParamItem do not carry
                // over unless SaveHash or SaveControls writes them.
                SaveParamItem = new ZmHash();
                // SaveHash uses Add and SaveControls uses SetValue. The two write disjoint keys
                // into the empty hash.
                SaveHash(SaveParamItem, TestParamItem);
                SaveControls(SaveParamItem, TestParamItem);
                win.DialogResult = this;
                closeWin(win);
            }
        }

        /// <summary>
        /// Returns true unconditionally, so saving goes ahead whenever both required fields are
        /// filled.
        /// </summary>
        private bool CheckSaved()
        {
            return true;
        }


        internal void closeWin(FormSiteStaticParam win)
        {
            win.Close();
        }



        /// <summary>
        /// Shows a "cannot be empty" message that names the field and returns false for null or "".
        /// A string of only spaces passes.
        /// </summary>
        private bool NotNull(string txt, string title)
        {
            if (string.IsNullOrEmpty(txt))
            {
                MessageBox.Show($"{title}不能为空！");
                return false;
            }
            return true;
        }



        /// <summary>
        /// FillTables must come first because onTableChanged needs the list. The first
        /// onTableChanged uses the current TableSelectIndex, and LoadControls may then switch to
        /// the saved table.
        /// </summary>
        internal void Load()
        {
            FillTables();
            onTableChanged();
            LoadControls(TestParamItem);
        }
        private void LoadControls(ZmHash paramItem)
        {
            LoadHash(paramItem);
            // Set before the table is restored, so the table-field panels already reflect the
            // saved type.
            ParamTypeSelectIndex = paramItem.GetIntValue("paramTypeIndex");
            string tname = paramItem.GetStringValue("tableName");
            if (!string.IsNullOrEmpty(tname))
            {
                // The saved table is looked up by name. If it is not found, the table and columns
                // chosen earlier in Load stay selected.
                int tableIndex = TableItemList.IndexOf(tname);
                if (tableIndex >= 0)
                {
                    TableSelectIndex = tableIndex;
                    onTableChanged();
                }
            }

            string col = paramItem.GetStringValue("columnName");
            // Column indexes are restored only after onTableChanged. That call resets both
            // selections, so doing this first would lose the saved columns.
            ColumnSelectIndex = FindColumnIndexByName(CurTableColumnList, col);


            UpdateFieldTypeSelectIndex = paramItem.GetIntValue("updateFieldTypeIndex");
            string ucol = paramItem.GetStringValue("updateColumnName");
            UpdateColumnSelectIndex = FindColumnIndexByName(CurTableColumnList, ucol);

            GenTypeSelectIndex = paramItem.GetIntValue("genTypeSelectIndex");
            GenTypeValue = paramItem.GetStringValue("GenTypeValue");
            // SaveControls writes this key as yyyy-MM-dd. A missing or unparseable value leaves
            // GenSelectedDate as it was.
            string sdate = paramItem.GetStringValue("GenTypeDate");
            if (!string.IsNullOrEmpty(sdate))
            {
                if (DateTime.TryParse(sdate, out DateTime dt))
                {
                    GenSelectedDate = dt;
                }
            }

            Note = paramItem.GetStringValue("notes");
        }

        /// <summary>
        /// Writes the keys LoadControls reads back. Table and columns are saved by name, and the
        /// two type selections by index.
        /// </summary>
        private void SaveControls(ZmHash saveParamItem, ZmHash testParamItem)
        {
            string tableName = "";
            // Falls back to an empty table name when the list is null or the index is past its
            // end.
            if (TableItemList != null && TableItemList.Count > TableSelectIndex)
            {
                tableName = TableItemList[TableSelectIndex];
            }
            saveParamItem.SetValue("tableName", tableName);
            saveParamItem.SetValue("paramTypeIndex", ParamTypeSelectIndex);

            string colname = GetColumnNameByIndex(CurTableColumnList, ColumnSelectIndex);
            saveParamItem.SetValue("columnName", colname);


            saveParamItem.SetValue("updateFieldTypeIndex", UpdateFieldTypeSelectIndex);
            string ucolname = GetColumnNameByIndex(CurTableColumnList, UpdateColumnSelectIndex);
            saveParamItem.SetValue("updateColumnName", ucolname);

            saveParamItem.SetValue("genTypeSelectIndex", GenTypeSelectIndex);
            saveParamItem.SetValue("GenTypeValue", GenTypeValue);
            if (GenSelectedDate.HasValue)
            {
                // Only the date part is kept, so any time of day is dropped.
                string sdate = GenSelectedDate.Value.ToString("yyyy-MM-dd");
                saveParamItem.SetValue("GenTypeDate", sdate);
            }

            saveParamItem.SetValue("notes", Note);
        }

        /// <summary>
        /// From the input hash, only the name and type entries are copied. val and rtype are then
        /// taken from the current properties.
        /// </summary>
        private void SaveHash(ZmHash saveParamItem, ZmHash loadParamItem)
        {
            foreach (string k in loadParamItem.Keys)
            {
                if (k == "name" || k == "type")
                {
                    saveParamItem.Add(k, loadParamItem[k]);
                }
            }

            saveParamItem.Add("val", ParamValue);
            saveParamItem.Add("rtype", rtype);
        }

        /// <summary>
        /// Reads the four keys that SaveHash writes: name, type, val and rtype.
        /// </summary>
        internal void LoadHash(ZmHash hash)
        {
            Name = hash.GetStringValue("name");
            DataType = hash.GetStringValue("type");
            ParamValue = hash.GetStringValue("val");
            rtype = hash.GetStringValue("rtype");
        }
        internal void InsertDefault(int projid)
        {
        }
    }

}
