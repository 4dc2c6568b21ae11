/*
 * Backs the code- and document-generation pages. It loads the project's saved generation settings,
 * builds pick lists of apps, pages, masters and tables from LoadGenData, and lists generation
 * tasks. Gen reads the saved hash through LoadGen, whose integer AppSel, PageSel, MasterSel and
 * TableSel values are row indexes passed to the four Set* helpers. Each helper adds a ...List of
 * Value/Display pairs and a ...Default entry to one shared hash, which is serialized to JSON for
 * the view. TaskList loads tasks for a state and the current project, then builds the client
 * reload script together with its posted-variable descriptor.
 */
using System.Collections.Generic;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Resources;
using QuanoTec.Sys.Service;
using QuanoTec.Util.Com;
using QuanoTec.WebApp.Models;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Core;
using QuanoTec.WebApp.PortalBase;
using System;
using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.AppTools;
using com.jalvanix.ixritec.appcom.common.util;
using System.Data;
using System.Text;
using QuanoTec.WebStart.Models;
using static Core2.ResourceKeys;

namespace QuanoTec.WebStart.Controllers
{
    /// <summary>
    /// 代码生成相关页面。
    /// </summary>
    [DesignRoute("ConfigTime/[action].aspx")]
    public class CodeController : SystemPage
    {
        /// <summary>
        /// 生成Doc
        /// </summary>
        public IDesignActionResult GenDoc()
        {
            System.Text.StringBuilder sbrMsg = new System.Text.StringBuilder();
            ViewData["CurrentProject"] = AppEnvironment.CurProject;
            // Nothing writes to sbrMsg here, so the warning message is an empty string.
            ViewData["warningMessage"] = sbrMsg.ToString();
            return View();
        }
        /// <summary>
        /// 生成代码的页面
        /// </summary>
        public IDesignActionResult Gen()
        {
            System.Text.StringBuilder sbrMsg = new System.Text.StringBuilder();
            ViewData["CurrentProject"] = AppEnvironment.CurProject;
            // LoadGen must run before the Set* calls, because it supplies the saved selection
            // indexes and also stores DefaultLanguagePathType in ViewData.
            ZmHash pHashVal = LoadGen();

            // This is a fresh hash, separate from the config hash, so only the list and default
            // entries the helpers add end up in DefaultSel.
            ZmHash hashVal = new ZmHash();
            SetApps(pHashVal.GetIntValue("AppSel"), hashVal);
            SetPages(pHashVal.GetIntValue("PageSel"), hashVal);
            SetMasters(pHashVal.GetIntValue("MasterSel"), hashVal);
            SetTables(pHashVal.GetIntValue("TableSel"), hashVal);

            ViewData["DefaultSel"] = JsonHelper.HashToJson(hashVal);
            ViewData["warningMessage"] = sbrMsg.ToString();
            return View();
        }

        /// <summary>
        /// 语句生成类型
        /// </summary>
        /// <param name="languagePathType"></param>
        /// <param name="curType"></param>
        /// <returns></returns>
        public static string GetLanguagePathTypeCheck(LanguagePathType languagePathType, LanguagePathType curType)
        {
            // This is a bitwise flag test. A stored value that combines several path types checks
            // the box for any type whose bit it contains, and no shared bit gives an empty string.
            if ((languagePathType & curType) != 0)
            {
                return "checked";
            }
            return "";
        }
        /// <summary>
        ///加载默认GenCode选项
        /// </summary>
        public ZmHash LoadGen()
        {
            ProjectConfig projectConfig = new ProjectConfig();
            ZmHash hash = projectConfig.readconfigfileHash();
            string FrameWorkLanguagePath = "FrameWorkLanguagePath";
            LanguagePathType languagePathType = AppEnvironment.DefaultLanguagePathType;
            // When the config lacks FrameWorkLanguagePath, the environment default stays.
            // Otherwise the stored integer is cast straight to the enum.
            if (hash.ContainsKey(FrameWorkLanguagePath))
            {
                languagePathType = (LanguagePathType)hash.GetIntValue(FrameWorkLanguagePath);
            }
            ViewData["DefaultLanguagePathType"] = languagePathType;
            return hash;
        }

        /// <summary>
        /// 加载配置表的最近生成HASHLIST
        /// </summary>
        private void SetTables(int selectIndx, ZmHash hash)
        {
            DataTable dataTable = LoadGenData.GetAllTables(true, false);
            ZmHash retHash = new ZmHash();
            foreach (DataRow row in dataTable.Rows)
            {
                string dbName = row["DbName"].ToString();
                // Keyed by TableName, and displayed as the database name and physical name joined
                // by SplitBetween.
                retHash.Add(row["TableName"].ToString(), dbName + SplitBetween + row["PhyName"].ToString());
            }
            string SelectValue = NullString;
            // The saved index points into the rows of this same query. A value outside 0..Count-1,
            // such as -1, leaves the default as NullString.
            if (selectIndx >= 0 && selectIndx < dataTable.Rows.Count)
            {
                SelectValue = dataTable.Rows[selectIndx]["TableName"].ToString();
            }
            hash.Add("TableList", SetTablesHashList(retHash));
            hash.Add("TableDefault", SelectValue);
        }
        /// <summary>
        /// 加载配置应用的最近生成HASHLIST
        /// </summary>
        private void SetApps(int selectIndx, ZmHash hash)
        {
            DataTable dataTable = LoadGenData.GetAllApps();
            ZmHash retHash = new ZmHash();
            foreach (DataRow row in dataTable.Rows)
            {
                string tablename = row["AppName"].ToString();
                retHash.Add(tablename, tablename + SplitBetween + row["CaptionLang"].ToString());
            }
            string SelectValue = NullString;
            if (selectIndx >= 0 && selectIndx < dataTable.Rows.Count)
            {
                SelectValue = dataTable.Rows[selectIndx]["AppName"].ToString();
            }
            hash.Add("AppList", SetTablesHashList(retHash));
            hash.Add("AppDefault", SelectValue);
        }

        /// <summary>
        /// 加载Master表单的最近生成HASHLIST
        /// </summary>
        private void SetMasters(int selectIndx, ZmHash hash)
        {
            DataTable dataTable = LoadGenData.GetAllMasters();
            ZmHash retHash = new ZmHash();
            foreach (DataRow row in dataTable.Rows)
            {
                // Keyed by TableName, and displayed as caption, app name and master name joined by
                // SplitBetween.
                retHash.Add(row["TableName"].ToString(), row["CaptionLang"].ToString() + SplitBetween + row["AppName"].ToString() + SplitBetween + row["MasterName"].ToString());
            }
            string SelectValue = NullString;
            if (selectIndx >= 0 && selectIndx < dataTable.Rows.Count)
            {
                SelectValue = dataTable.Rows[selectIndx]["TableName"].ToString();
            }
            hash.Add("MasterList", SetTablesHashList(retHash));
            hash.Add("MasterDefault", SelectValue);
        }

        /// <summary>
        /// SetTablesHashList
        /// </summary>
        /// <param name="retHash"></param>
        /// <returns></returns>
        private ZmHashList SetTablesHashList(ZmHash retHash)
        {
            // Turns a flat key-to-display hash into a list of {Value, Display} hashes, in the
            // order the hash enumerates its keys. All four Set* helpers share it.
            ZmHashList ret = new ZmHashList();
            foreach (string tableName in retHash.Keys)
            {
                ZmHash subHash = new ZmHash();
                subHash.Add("Value", tableName);
                subHash.Add("Display", retHash.GetStringValue(tableName));
                ret.Add(subHash);
            }
            return ret;
        }

        /// <summary>
        /// 加载单一Page的最近生成HASHLIST
        /// </summary>
        private void SetPages(int selectIndx, ZmHash hash)
        {
            DataTable dataTable = LoadGenData.GetAllPages();
            ZmHash retHash = new ZmHash();
            foreach (DataRow row in dataTable.Rows)
            {
                // Only the first row for each PageID is kept. selectIndx still counts raw rows, so
                // a default taken from a later duplicate row still names a PageID that is in the
                // list.
                if (!retHash.ContainsKey(row["PageID"].ToString()))
                {
                    retHash.Add(row["PageID"].ToString(), row["TitleLang"].ToString() + SplitBetween + row["AppName"].ToString() + SplitBetween + row["MasterName"].ToString() + SplitBetween + row["SubTableName"]?.ToString());
                }
            }
            string SelectValue = NullString;
            if (selectIndx >= 0 && selectIndx < dataTable.Rows.Count)
            {
                SelectValue = dataTable.Rows[selectIndx]["PageID"].ToString();
            }
            hash.Add("PageList", SetTablesHashList(retHash));
            hash.Add("PageDefault", SelectValue);
        }

        /// <summary>
        /// 作业生成代码
        /// </summary>
        public IDesignActionResult TaskList(string tstate)
        {
            System.Text.StringBuilder sbrMsg = new System.Text.StringBuilder();
            ViewData["CurrentProject"] = AppEnvironment.CurProject;

            // Without a state the list defaults to state 2. A non-numeric tstate makes
            // Convert.ToInt32 throw.
            if (StringUtil.IsNullOrEmpty(tstate))
            {
                tstate = "2";
            }

            SetTasks(Convert.ToInt32(tstate), AppEnvironment.CurProject.ProjectId);

            // Passing true keeps AppSel among the posted variables.
            string DataValue = GetDataValueString(Request, true);
            ViewData["DataValue"] = DataValue;

            // The reload URL carries tstate both before and after the DataValue fragment.
            string FormSubmit = "javascript:gvData.Reload({ url: '/code/TaskList?tstate=" + tstate + "&" + DataValue + "&tstate=" + tstate + "' });";
            ViewData["FormSubmit"] = FormSubmit;

            ViewData["warningMessage"] = sbrMsg.ToString();
            return View();
        }
        /// <summary>
        /// DataValue
        /// </summary>
        /// <param name="Request"></param>
        /// <returns></returns>
        protected static string GetDataValueString(ZmActiveRequest Request, bool CanAppEmpty)
        {
            // Builds parallel name and value lists, then emits backslash-escaped JSON text
            // prefixed by the #DataValue# marker, so it can sit inside another quoted string. With
            // CanAppEmpty true, VarName holds AppSel, PageSel, MasterSel and TableSel, and
            // VarValue holds four matching literal Request.Form entries. With CanAppEmpty false,
            // both lists drop to three.
            List<string> sVar = new List<string>();
            List<string> sVal = new List<string>();
            //1
            if (CanAppEmpty)
            {
                sVar.Add("AppSel");
                sVal.Add("Request.Form");
            }
            //2
            sVar.Add("PageSel");
            sVal.Add("Request.Form");
            //3
            sVar.Add("MasterSel");
            sVal.Add("Request.Form");
            //4
            sVar.Add("TableSel");
            sVal.Add("Request.Form");

            // Action is fixed at 1, and string.Join places the escaped quote-comma-quote sequence
            // between the items.
            return "#DataValue#\": \"{\\\"Action\\\":1,\\\"VarName\\\":[\\\"" + string.Join("\\\",\\\"", sVar) + "\\\"],\\\"VarValue\\\":[\\\"" + string.Join("\\\",\\\"", sVal) + "\\\"]}\"";
        }

        /// <summary>
        /// 加载列表
        /// </summary>
        private void SetTasks(int tstate, int projectId)
        {
            // Stores the task hash list for the given state and project in ViewData for the view
            // to render.
            TaskTool taskTool = new TaskTool();
            ZmHashList hashList = taskTool.GetALLTaskByProjectId(tstate, projectId);
            ViewData["TaskList"] = hashList;
        }
    }
}
