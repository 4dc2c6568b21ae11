/*
 * The view model for a window that turns a stored or typed script into generated code. Load fills
 * the combo lists. Changing the table selection loads that table's columns and rows. Saving takes
 * the script text either from the chosen database cell or from typed text, converts it, and writes
 * the result back into CodeText. Column entries carry their script type as "column--type", and
 * CheckDb splits that tag so one selection yields both the column to read and the converter to
 * use.
 */
using System;
using CPF;
using CPF.Design;
using CPF.Drawing;
using CPF.Input;
using CPF.Controls;
using CPF.Shapes;
using CPF.Mvvm;
using SkiaSharp;
using System.Collections.Generic;
using System.Data;
using System.Text;
using QuanoTec.Util.Com;
using QuanoTec.Toolkit;
using QuanoTec.Sys.Global;
using QuanoTec.Flow;
using QuanoTec.Sys.Core;
using QuanoTec.Design;
using EV = QuanoTec.Sys.Global.AppEnvironment;

namespace QuanoTec.FormLib.CommonTools
{
    partial class FormScriptToGenCodeModel
    {
        /// <summary>
        /// These names pick the initial selections through DefaultOrZeroSelectIndex, and each falls
        /// back to index 0 when its name is absent from the list.
        /// </summary>
        public string DefaultTableName = "sys_set_form";
        public string DefaultColumnName = "page_finish_load_data";
        public string DefaultRecordName = "AppSysParam";

        /// <summary>
        /// Holds every message passed to FromLogWriter, one per line.
        /// </summary>
        StringBuilder sbLog = new StringBuilder();

        internal void Load()
        {
            if (EV.CurProject == null)
            {
                lb_dbText = "没有项目";
            }
            else
            {
                lb_dbText = EV.CurProject.Name + " " + EV.CurProject.Title;
            }

            List<string> convertTypeItemList = new List<string>();
            convertTypeItemList.Add("数据库数据");
            convertTypeItemList.Add("脚本文本");
            ConvertTypeItemList = convertTypeItemList;
            // Index 0 is database mode: the computed TableDataVisibility becomes Visible and
            // TextDataVisibility becomes Collapsed.
            ConvertTypeSelectIndex = 0;

            List<string> scriptTableItemList = new List<string>();
            Dictionary<string, List<string>> scriptTableFieldList = new Dictionary<string, List<string>>();
            List<string> convertTypeItemList2 = new List<string>();
            // One call fills all three lists: table names without duplicates, the table-to-columns
            // map, and the script type names in the order of the FillFieldTypeData calls, which
            // ScriptTypeSelectIndex indexes into.
            InitBySysFieldTypeData(scriptTableItemList, scriptTableFieldList, convertTypeItemList2);
            ScriptTypeItemList = convertTypeItemList2;
            ScriptTypeSelectIndex = 0;

            ScriptTableFieldList = scriptTableFieldList;
            ScriptTableItemList = scriptTableItemList;

            ScriptTableSelectIndex = DefaultOrZeroSelectIndex(scriptTableItemList, DefaultTableName);

            // The column list is still unset here; FillScriptData fills it when the table
            // selection change fires.
            ScriptColumnSelectIndex = 0;

            CodeText = "";
        }



        /// <summary>
        /// Returns the index of the first item equal to defaultName, or, for items containing '-',
        /// the first whose text before the first '-' equals it. For example, ["a","sys_set_form-x"]
        /// with "sys_set_form" gives 1. Returns 0 when nothing matches or the list is empty.
        /// </summary>
        private int DefaultOrZeroSelectIndex(List<string> list,string defaultName)
        {
            int index = 0;
            foreach (string item in list)
            {
                if (item.Contains('-'))
                {
                    if (item.Split('-')[0] == defaultName)
                    {
                        return index;
                    }
                }
                else if (item == defaultName)
                {
                    return index;
                }
                index++;
            }

            return 0;
        }

        /// <summary>
        /// Each FillFieldTypeData call adds one script type name, so the order of these calls sets
        /// the order of ScriptTypeItemList.
        /// </summary>
        private void InitBySysFieldTypeData(List<string> scriptTableItemList, Dictionary<string, List<string>> scriptTableFieldList, List<string> convertTypeItemList)
        {
            SysFieldTypeData sysFieldTypeData = new SysFieldTypeData();

            FillFieldTypeData(sysFieldTypeData.scriptClassFieldDic, "scriptClass", scriptTableItemList, scriptTableFieldList, convertTypeItemList);
            FillFieldTypeData(sysFieldTypeData.scriptMethodFieldDic, "scriptMethod", scriptTableItemList, scriptTableFieldList, convertTypeItemList);
            FillFieldTypeData(sysFieldTypeData.jsClassFieldDic, "jsClass", scriptTableItemList, scriptTableFieldList, convertTypeItemList);
            FillFieldTypeData(sysFieldTypeData.jsMethodFieldDic, "jsMethod", scriptTableItemList, scriptTableFieldList, convertTypeItemList);
            FillFieldTypeData(sysFieldTypeData.jsDataFieldDic, "jsData", scriptTableItemList, scriptTableFieldList, convertTypeItemList);
            FillFieldTypeData(sysFieldTypeData.getPageDesignConfigJsonField(), "designConfigJsonData", scriptTableItemList, scriptTableFieldList, convertTypeItemList);

            _ = sysFieldTypeData.scriptClassFieldDic.Count;
        }

        /// <summary>
        /// A table used by several script types appears once in scriptTableItemList, but its column
        /// list gathers entries from each type. The list already stored in the map is appended to
        /// in place. For example, column page_finish_load_data under scriptClass becomes
        /// "page_finish_load_data--scriptClass".
        /// </summary>
        private void FillFieldTypeData(Dictionary<string, List<string>> fieldDic,string scriptType,List<string>scriptTableItemList, Dictionary<string, List<string>> scriptTableFieldList, List<string> convertTypeItemList)
        {
            convertTypeItemList.Add(scriptType);

            foreach (var key in fieldDic.Keys)
            {
                if (!scriptTableItemList.Contains(key))
                {
                    scriptTableItemList.Add(key);
                }
                List<string> fieldList = new List<string>();
                if (scriptTableFieldList.ContainsKey(key))
                {
                    fieldList = scriptTableFieldList[key];
                }
                else
                {
                    scriptTableFieldList.Add(key, fieldList);
                }

                foreach (string item in fieldDic[key])
                {
                    fieldList.Add(item + "--" + scriptType);
                }
            }
        }

        /// <summary>
        /// Only the message is kept; logType and percent are ignored.
        /// </summary>
        private void FromLogWriter(LogType logType, string Msg, int percent)
        {
            sbLog.AppendLine(Msg);
        }

        internal void closeWin(Window win)
        {
            win.Close();
        }

        /// <summary>
        /// Loads the selected cell into CodeText without converting it; CheckDb shows its own
        /// messages, so its result is not needed here.
        /// </summary>
        void queryDbScript(Window win)
        {
            if (!CheckCommon())
            {
                return ;
            }

            CheckDb();
        }

        /// <summary>
        /// Checks the column and record selections, then reads the selected cell into CodeText and
        /// sets ScriptTypeText from the column's tag. On an invalid selection or empty text it
        /// shows a message and returns false. The record index can be used on RecordTable.Rows
        /// directly because FillRecordData builds the record list in row order.
        /// </summary>
        private bool CheckDb()
        {
            string tableName = ScriptTableItemList[ScriptTableSelectIndex];
            if (ScriptColumnItemList.Count < 0 || ScriptColumnSelectIndex < 0 || ScriptColumnItemList.Count <= ScriptColumnSelectIndex)
            {
                CPF.Controls.MessageBox.Show("列选择不正确");
                return false;
            }
            // Splitting on "--" gives [column, scriptType], matching the format built by
            // FillFieldTypeData.
            var columnNameData = ScriptColumnItemList[ScriptColumnSelectIndex].Split("--");
            var columnName = columnNameData[0];
            ScriptTypeText = columnNameData[1];

            if (ScriptRecordItemList.Count < 0 || ScriptRecordSelectIndex < 0 || ScriptRecordItemList.Count <= ScriptRecordSelectIndex)
            {
                CPF.Controls.MessageBox.Show("记录选择不正确");
                return false;
            }

            DataRow row = RecordTable.Rows[ScriptRecordSelectIndex];
            CodeText = DbUtil.GetRowStringValue(row, columnName);

            if (string.IsNullOrEmpty(CodeText))
            {
                CPF.Controls.MessageBox.Show("被转换的字符串不能为空");
                return false;
            }

            return true;
        }



        private bool CheckCommon()
        {
            if (EV.CurProject == null)
            {
                CPF.Controls.MessageBox.Show("没有可以替换的项目");
                return false;
            }
            return true;
        }

        /// <summary>
        /// In text mode the script type comes from the script type combo; in database mode CheckDb
        /// takes it from the column tag. On success CodeText is replaced by the generated code, so
        /// in text mode a second save would convert that output. On failure sbResult holds the
        /// error text that is shown.
        /// </summary>
        void saveWin(Window win)
        {
            if (!CheckCommon())
            {
                return;
            }

            if (ConvertTypeSelectIndex== 0)
            {
                if (!CheckDb())
                {
                    return;
                }
            }
            else
            {
                if (string.IsNullOrEmpty(CodeText))
                {
                    CPF.Controls.MessageBox.Show("被转换的字符串不能为空");
                    return;
                }

                ScriptTypeText = ScriptTypeItemList[ScriptTypeSelectIndex];
            }

            StringBuilder sbResult = new StringBuilder();

            var flag=false;
            // designConfigJsonData has its own converter; every other type goes to
            // FlowScriptVisitorUtil along with its type name.
            if (ScriptTypeText == "designConfigJsonData")
            {
                flag = DesignConfigToCodeUtil.ConvertToScript(CodeText, sbResult);
            }
            else
            {
                flag = FlowScriptVisitorUtil.ConvertScript(ScriptTypeText, CodeText, sbResult);
            }

            if (flag)
            {
                CodeText = sbResult.ToString();
                CPF.Controls.MessageBox.Show("操作完成！");
            }
            else
            {
                CPF.Controls.MessageBox.Show(sbResult.ToString());
            }
             
        }

        internal void cb_ScriptTable_SelectedIndexChanged(object win, object e)
        {
            // A negative index means nothing is selected, so nothing is loaded.
            if (ScriptTableSelectIndex < 0)
            {
                return;
            }
            FillScriptData();
        }

        //加载表格显示的数据
        private void FillScriptData()
        {
            // Switching tables replaces the column list, reselects the default column, queries
            // every row of the table, and rebuilds the record list, in that order.
            string tableName = ScriptTableItemList[ScriptTableSelectIndex];
            ScriptColumnItemList = ScriptTableFieldList[tableName];

            ScriptColumnSelectIndex= DefaultOrZeroSelectIndex(ScriptColumnItemList,DefaultColumnName);

            RecordTable = LoadGenData.SelectSql("select * from " + tableName);

            FillRecordData();
        }

        private void FillRecordData()
        {
            // This local hides the property of the same name, so the property is set through this
            // once the list is complete.
            List<string> ScriptRecordItemList = new List<string>();

            foreach (DataRow row in RecordTable.Rows)
            {
                string v = GetRecordValue(row, RecordTable.Columns);

                ScriptRecordItemList.Add(v);
            }

            this.ScriptRecordItemList = ScriptRecordItemList;
            ScriptRecordSelectIndex = DefaultOrZeroSelectIndex(ScriptRecordItemList, DefaultRecordName);
        }

        /// <summary>
        /// Builds a row label from the name and alias columns, joined by '-' in column order. For
        /// example, name "AppSysParam" with alias "Params" gives "AppSysParam-Params", which
        /// DefaultOrZeroSelectIndex matches by the part before '-'. If the table has neither
        /// column, sno is used instead.
        /// </summary>
        private string GetRecordValue(DataRow row,DataColumnCollection columns)
        {
            List<string> strList = new List<string>();

            foreach (DataColumn columnKey in columns)
            {
                if (columnKey.ColumnName == "name" || columnKey.ColumnName == "alias")
                {
                    strList.Add(DbUtil.GetRowStringValue(row, columnKey.ColumnName));
                }
            }

            if (strList.Count == 0)
            {
                strList.Add(DbUtil.GetRowStringValue(row, "sno"));
            }

            return string.Join('-',strList);
        }
    }
}
