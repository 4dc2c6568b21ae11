/*
 * Drives the code-generation page of the main window. It fills combo-box lists from tables that
 * LoadGenData returns (pages, workflows, tables, apps and masters), restores and saves the user's
 * selections and target-language flags through ProjectConfig as a ZmHash, and turns button clicks
 * into LoadGenDataType requests. Most buttons go through LoadGenType, which resolves a key from
 * the selected row, and then through GenCodeCore or its progress-window variant GenCodeCoreTask.
 * Both of those call GenCodeTaskCore, which saves the current settings first and then hands the
 * language sets to LoadGenData.LoadData. GenCodeLoad needs the lists that GenCodeInit creates and
 * ends with LoadGen, which clamps restored indices to the freshly filled lists; further members
 * list loose script and style files for single-file generation and build document-export settings.
 */
using CPF;
using CPF.Controls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Text;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.Model;
using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.AppTools;
using DallaRen;
using System.Data.Common;
using QuanoTec.Tools.SoftInit;
using QuanoTec.Util;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.GenCode;
using QuanoTec.Upgrade;
using QuanoTec.Toolkit.Test;
using QuanoTec.Util.Com;
using com.jalvanix.ixritec.appcom.winapp.browser;
using QuanoTec.Sys.Formula;
using QuanoTec.FormLib.CommonTools;
using QuanoTec.WebApp.Service;
using DallaRen.Native;
using QuanoTec.Tools.Utils;
using EV = QuanoTec.Sys.Global.AppEnvironment;

namespace QuanoTec.FormLib
{
    partial class MainModel : CpfObject
    {

        /// <summary>
        /// Rows of the pages table filled by FillFunKey. Their positions match cb_funkeyItems, so
        /// the combo index is used directly as a row index in LoadGenType and in the upgrade and
        /// replace handlers.
        /// </summary>
        private DataTable table;
        /// <summary>
        /// Apps table loaded in GenCodeLoad. FillApps builds cb_appsItems and appHasFlowList in the
        /// same row order, and SelectApps reads AppName through the combo index.
        /// </summary>
        private DataTable appTable;
        /// <summary>
        /// Masters table. cmb_MasterItems follows its row order, which SelectMaster relies on when
        /// it reads Sno by index.
        /// </summary>
        private DataTable masterTable;

        /// <summary>
        /// Table list loaded by FillTables. btn_GenTable_Click indexes it with
        /// cb_TablesSelectedIndex to get the Sno key.
        /// </summary>
        private DataTable allTables;
        /// <summary>
        /// Workflow table loaded by FillWorkFlow. btn_GenWfCode_Click checks it for null and for no
        /// rows before indexing it.
        /// </summary>
        private DataTable wfTable;
        /// <summary>
        /// Folder name combined with WebStartPath when web scripts and styles are copied or merged.
        /// </summary>
        internal const string wwwroot = "wwwroot";

      

        /// <summary>
        /// Resolves the key for a generation type from the current selections and then calls
        /// GenCodeCore. The page combo is read first: its row supplies sno as the default key, and
        /// OnlyCurSelect is replaced by Form, FreePage or Report according to key_type. Any
        /// key_type other than Form or FreePage counts as Report. App-scoped types then replace the
        /// key with the selected AppName, and Master replaces it with the master's Sno. If the
        /// needed selection is missing, the method returns without generating and shows no message.
        /// Example: a row with key_type FreePage and the type OnlyCurSelect becomes FreePage with
        /// that row's sno.
        /// </summary>
        internal void LoadGenType(LoadGenDataType loadtype, string msg)
        {
            int selectCbIndex = cb_funkeySelectedIndex;
            string key = "";
            if (selectCbIndex >= 0)
            {
                key = table.Rows[selectCbIndex]["sno"].ToString();
                string keyType = table.Rows[selectCbIndex]["key_type"].ToString();
                // Only OnlyCurSelect is retyped. Every other type keeps its value and takes the
                // page sno as a provisional key, which the branches below may replace or clear.
                // With no page selected, the key stays empty and OnlyCurSelect is passed on
                // unchanged.
                if (loadtype == LoadGenDataType.OnlyCurSelect)
                {
                    if (keyType == "Form")
                    {
                        loadtype = LoadGenDataType.Form;
                    }
                    else if (keyType == "FreePage")
                    {
                        loadtype = LoadGenDataType.FreePage;
                    }
                    else
                    {
                        loadtype = LoadGenDataType.Report;
                    }
                }
            }

            // These types work per app, so the page key is replaced by the app name. Without an
            // app selection, SelectApps returns false and nothing is generated.
            if (
            loadtype == LoadGenDataType.FrameController ||
            loadtype == LoadGenDataType.FrameFlow ||
            loadtype == LoadGenDataType.FrameDao ||
            loadtype == LoadGenDataType.AppUtil ||
            loadtype == LoadGenDataType.SynAddressBook ||
            loadtype == LoadGenDataType.IsGenAll)
            {
                if (!SelectApps(ref key))
                {
                    return;
                }
            }
            if(loadtype == LoadGenDataType.Master)
            {
                if (!SelectMaster(ref key))
                {
                    return;
                }
            }

            // Theme CSS and all-components generation run without a key, so any page or app key
            // picked up above is cleared here.
            if (loadtype == LoadGenDataType.AppThemeCss || loadtype == LoadGenDataType.GenAllCompontents)
            {
                key = "";
            }

            GenCodeCore(loadtype, key, msg);
        }
        /// <summary>
        /// Runs generation inside a TaskShowForm dialog, so progress goes to the log writer the
        /// form supplies instead of DellogWriter. The delegate sets GlobalCacheDataUtil.IsCacheData
        /// for the duration of the run and clears it in finally, so the flag is reset even when
        /// generation throws. Errors are shown with MessageBox.ShowSync, and the form is closed
        /// after the try block in every case. The window that owns the clicked control is the
        /// dialog owner, and the dialog is opened only after the delegate is attached.
        /// </summary>
        internal void GenCodeCoreTask(Window win, LoadGenDataType loadtype, string key, string msg)
        {
            TaskShowFormModel navModel = new TaskShowFormModel();
          var  taskShowForm = TaskShowForm.NewWin(navModel);
            navModel.DelTaskshowProcess = (logWriter) =>
            {
                GlobalCacheDataUtil.IsCacheData = true;
                try
                {

                    StringBuilder sbrMsg = new StringBuilder();
                    GenCodeTaskCore(loadtype, key, msg, sbrMsg, logWriter);
                    // The final message joins the caller's label, the text LoadData appended to
                    // sbrMsg and a completion suffix; it goes both to the log and to a message
                    // box.
                    string msg2 = msg + " " + sbrMsg.ToString() + " 生成完成...";
                    WriteLogInfo(msg2);
                    MessageBox.ShowSync(msg2);
                }
                catch (JsException ex)
                {
                    // JsException carries its detail in Value rather than Message, so it is caught
                    // before the general handler and reported separately.
                    MessageBox.ShowSync(ex.Value.ToString());
                }
                catch (Exception ex)
                {
                    MessageBox.ShowSync(ex.Message.ToString());
                }
                finally
                {
                    GlobalCacheDataUtil.IsCacheData = false;
                }
                // Closing the form after the try/finally block means the window closes after
                // success and after failure alike.
                taskShowForm.closeWin(win);
            };
            taskShowForm.ShowDialogSync(win);
        }

        /// <summary>
        /// Shared core of both entry points. SaveGen writes the current screen state to the project
        /// config and returns that same hash, so generation uses what is on screen rather than an
        /// older saved file. The LanguagePathType flag set is read back from the hash and falls
        /// back to EV.DefaultLanguagePathType when the key is absent. SaveCodeLanguageSet turns the
        /// flags into back-end and UI language lists for the current project. LoadData then
        /// receives those lists with the type, key and log writer.
        /// </summary>
        internal void GenCodeTaskCore(LoadGenDataType loadtype, string key, string msg, StringBuilder sbrMsg, DelLogWriter logWriter)
        {

            var hashvalue = SaveGen();

            string key_LanguagePathType = "LanguagePathType";

            LanguagePathType LanguagePathType = EV.DefaultLanguagePathType;
            if (hashvalue.ContainsKey(key_LanguagePathType))
            {
                // SaveGenConfig stores the flags as an int, so the value is cast back to the flag
                // enum. Example: a stored value equal to WinJava | WebVue means a Java back end
                // with Vue web output.
                LanguagePathType = (LanguagePathType)hashvalue.GetIntValue(key_LanguagePathType);
            }
            List<GenCodeLanguageSet> listExport = new List<GenCodeLanguageSet>();
            List<GenCodeUILanguageSet> uilistExport = new List<GenCodeUILanguageSet>();
            LoadGenData.SaveCodeLanguageSet(listExport, uilistExport, LanguagePathType, EV.CurProject);


            LoadGenData loadGenData = new LoadGenData();
            // LoadData may append text to sbrMsg; both callers put that text into their completion
            // message.
            loadGenData.LoadData(loadtype, listExport, uilistExport, key, logWriter, ref sbrMsg);
        }
        /// <summary>
        /// Synchronous counterpart of GenCodeCoreTask. Generation runs inline with DellogWriter as
        /// the progress sink, results and errors are shown with MessageBox.Show instead of
        /// ShowSync, and no cache flag is set on this path.
        /// </summary>
        internal void GenCodeCore(LoadGenDataType loadtype, string key, string msg)
        {
            try
            {

                StringBuilder sbrMsg = new StringBuilder();
                GenCodeTaskCore(loadtype, key, msg, sbrMsg, DellogWriter);
                string msg2 = msg + " " + sbrMsg.ToString() + " GenCodeOK...";
                WriteLogInfo(msg2);
                MessageBox.Show(msg2);
            }
            catch (JsException ex)
            {
                MessageBox.Show(ex.Value.ToString());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString());
            }
        }
        /// <summary>
        /// Here the key is a file or folder path, and the same path doubles as the message label.
        /// </summary>
        internal void LoadSingleFile(LoadGenDataType loadtype, string key)
        {
            GenCodeCore(loadtype, key, key);
        }
        private void btn_CommonCssGenCode_Click(object sender)
        {
            LoadGenType(LoadGenDataType.AppCommonCss, "AppCommonCss");
        }

        private void button1_Click(object sender)
        {
            LoadGenType(LoadGenDataType.AppThemeCss, "ThemeCss");

        }

        private void btn_GenFlowApp_Click(object sender)
        {
            LoadGenType(LoadGenDataType.FrameFlow, "FrameFlow");
        }

        /// <summary>
        /// Full generation runs through the progress dialog owned by the window of the clicked
        /// control. The empty key goes straight to GenCodeCoreTask, so the app selection that
        /// LoadGenType would require for IsGenAll is not consulted here.
        /// </summary>
        private void btn_GenAll_Click(Control ctr)
        {
            Window win = ctr.Root as Window;
            GenCodeCoreTask(win, LoadGenDataType.IsGenAll, "", "全部生成");
        }

        /// <summary>
        /// OnlyCurSelect lets LoadGenType choose Form, FreePage or Report from the selected page
        /// row.
        /// </summary>
        private void btn_GenCode_Click(object sender)
        {
            LoadGenType(LoadGenDataType.OnlyCurSelect, "FormFreeReport");
        }
        /// <summary>
        /// Workflow generation bypasses LoadGenType. The key is the sno of the selected workflow
        /// row, and a missing selection or an empty table stops with a message before any indexing.
        /// </summary>
        private void btn_GenWfCode_Click(object sender)
        {
            int selectCbIndex = cb_wfkeySelectedIndex;
            if (selectCbIndex < 0 || wfTable == null || wfTable.Rows.Count < 1)
            {
                MessageBox.Show("没有选择要生成的工作流");
                return;
            }
            var wfkey = wfTable.Rows[selectCbIndex]["sno"].ToString();

            GenCodeCore(LoadGenDataType.WorkFlow, wfkey, "WorkFlow");

        }
        private void btn_FrameController_Click(object sender)
        {
            LoadGenType(LoadGenDataType.FrameController, "FrameController");
        }

        internal void btn_InitCopyProject_Click(object sender)
        {
            GenCodeCore(LoadGenDataType.CopyInitFiles, "", "CopyInitFiles");
        }
        internal void btn_InitCopyStaticStore_Click(object sender)
        {
            GenCodeCore(LoadGenDataType.CopyStaticStore, "", "CopyStaticStore");
        }
        internal void btn_CustomFonts_Click(object sender)
        {
            GenCodeCore(LoadGenDataType.CustomFonts, "", "CustomFonts");
        }
        internal void btn_CustomJs_Click(object sender)
        {
            GenCodeCore(LoadGenDataType.CustomJs, "", "CustomJs");
        }
        internal void btn_CustomCss_Click(object sender)
        {
            GenCodeCore(LoadGenDataType.CustomCss, "", "CustomCss");
        }
        internal void btn_AppDefaultCss_Click(object sender)
        {
            GenCodeCore(LoadGenDataType.AppDefaultCss, "", "AppDefaultCss");
        }

        internal void btn_AllJobs_Click(object sender)
        {
            GenCodeCore(LoadGenDataType.AllJobs, "", "AllJobs");
        }
        internal void btn_AppWebSocket_Click(object sender)
        {
            GenCodeCore(LoadGenDataType.AppWebSocket, "", "AppWebSocket");
        }
        internal void btn_GenPlugin_Click(object sender)
        {
            GenCodeCore(LoadGenDataType.PluginCode, "", "PluginCode");
        }
        internal void btn_AllConnectors_Click(object sender)
        {
            GenCodeCore(LoadGenDataType.AllConnector, "", "AllConnector");
        }
        internal void btn_AllPickLists_Click(object sender)
        {
            GenCodeCore(LoadGenDataType.AllPickList, "", "AllPickList");
        }
        internal void btn_AllWorkFlows_Click(object sender)
        {
            GenCodeCore(LoadGenDataType.AllWorkFlows, "", "AllWorkFlows");
        }
        internal void btn_CustomClass_Click(object sender)
        {
            GenCodeCore(LoadGenDataType.CustomCss, "", "CustomCss");
        }

        /// <summary>
        /// Turned off by GenCodeLoad when there are no projects, when the project state is not 9,
        /// or when loading fails. The two visibilities below are recomputed from it and switch
        /// between the generation controls and NotCanGenCodeMsg.
        /// </summary>
        internal bool CanGenCode { get; set; }
        [ComputedAttribute(nameof(CanGenCode))]
        internal Visibility MainGenControlVisibility
        {
            get
            {
                if (CanGenCode == false)
                {
                    return Visibility.None;
                }
                return Visibility.Visible;
            }
        }
        
        [ComputedAttribute(nameof(CanGenCode))]
        internal Visibility NotCanGenCodeMsgVisibility
        {
            get
            {
                if (CanGenCode == false)
                {
                    return Visibility.Visible;
                }
                return Visibility.None;
            }
        }
        internal string NotCanGenCodeMsg { get; set; }
        /// <summary>
        /// Creates the item lists so that GenCodeLoad can clear and refill them; GenCodeLoad calls
        /// Clear on these lists and would fail on null ones. cb_wfkeyItems is not created here
        /// because FillWorkFlow assigns a new list each time.
        /// </summary>
        internal void GenCodeInit()
        {

            cb_TablesItems = new List<string>();
           
            cb_appsItems = new List<string>();
            cb_funkeyItems = new List<string>();
            cmb_MasterItems = new List<string>();
            appHasFlowList = new List<bool>();
           
            GenDocInit();

           

        }

        /// <summary>
        /// Index into code_LanguageTypeList. Position 0 is the None entry, so every consumer treats
        /// values of 0 or less as no back-end language.
        /// </summary>
        internal int code_LanguageTypeSelectedIndex { get; set; }
        internal List<string> code_LanguageTypeItems { get; set; }
        internal List<LanguageType> code_LanguageTypeList { get; set; }
        /// <summary>
        /// Builds the parallel text and enum lists for the back-end language combo, with None at
        /// position 0 ahead of the languages from InitBackLanguageItems. Example: with IsFutureFun
        /// false the lists hold None, c#, java and php, so index 2 means Java.
        /// </summary>
        private void InitCodeLanguageTypeItems()
        {
            List<string> languageItems = new List<string>();
            List<LanguageType> languageList = new List<LanguageType>();

            languageItems.Add("无");
            languageList.Add(LanguageType.None);


            InitBackLanguageItems(languageItems, languageList);
            code_LanguageTypeItems = languageItems;
            code_LanguageTypeList = languageList;
        }
        
        /// <summary>
        /// Refreshes the page for the current project. The lists are cleared and CanGenCode is set
        /// to true first, so the lists cleared here stay empty when a check fails. With no
        /// projects, or when the project state is not 9 (the value a successful deploy stores), it
        /// stops and sets a message. The fill order matters: appTable must be loaded before
        /// FillApps reads it, and LoadGen runs last because it clamps restored indices against the
        /// lists just filled. A DbException gets its own message; any other error adds the
        /// exception text.
        /// </summary>
        internal void GenCodeLoad()
        {

            
            cb_TablesItems.Clear();
            cb_appsItems.Clear();
            cb_funkeyItems.Clear();
            cmb_MasterItems.Clear();
            appHasFlowList.Clear();
            InitCodeLanguageTypeItems();
            CanGenCode = true;

            if (NoProjects == true)
            {
                NotCanGenCodeMsg = "没有可以生成内容的项目！";
                CanGenCode = false;
                return;
            }

            if (CurProject.getProjectState() != 9)
            {
                NotCanGenCodeMsg = "当前项目不支持生成代码，只有部署完成的项目才能生成代码！";
                CanGenCode = false;
                return;
            }


            try
            {
                FillFunKey();
                FillWorkFlow();
                FillTables();
                appTable = LoadGenData.GetAllApps();
                FillApps();
                FillMaster();
                GenDocLoad();
                LoadGen();

            }
            catch (DbException ex)
            {
                NotCanGenCodeMsg = "加载项目出现了错误，可能是因为无法找到配置数据！";
                CanGenCode = false;
            }
            catch (Exception ex)
            {
                NotCanGenCodeMsg = "加载项目出现了错误，修正错误前不能生成代码！" + ex.Message;
                CanGenCode = false;
            }

        }

        /// <summary>
        /// Each item is NAME_ALIAS, kept in the row order of allTables so that the combo index
        /// finds the same row again.
        /// </summary>
        private void FillTables()
        {
            allTables = LoadGenData.GetAllTables(true, false);
            cb_TablesItems.Clear();
            foreach (DataRow row in allTables.Rows)
            {
                cb_TablesItems.Add(row["NAME"].ToString() + "_" + row["ALIAS"]);
            }

        }
        internal int cb_TablesSelectedIndex { get; set; }
        internal List<string> cb_TablesItems { get; set; }
        internal int cb_funkeySelectedIndex { get; set; }
        internal List<string> cb_funkeyItems { get; set; }
        internal int cb_wfkeySelectedIndex { get; set; }
        internal List<string> cb_wfkeyItems { get; set; }

        /// <summary>
        /// Item text joins key_type, app, category, fun_key, page name and title with underscores,
        /// in the table's row order. The list is built separately and assigned at the end, so the
        /// property receives a new list object rather than a refilled one.
        /// </summary>
        private void FillFunKey()
        {
            table = LoadGenData.GetAllPages();
            List<string> cb_funkeyItems1 = new List<string>();
            foreach (DataRow row in table.Rows)
            {
                string key_type = row["key_type"].ToString();
                string Page_name = row["page_name"].ToString();
                cb_funkeyItems1.Add(key_type + "_" + row["app_name"] + "_" + row["category_name"] + "_" + row["fun_key"]+"_"+ Page_name+"_"+row["title"]);
            }
            cb_funkeyItems=cb_funkeyItems1;
        }

        /// <summary>
        /// Same pattern as FillFunKey: items are name_alias in row order, assigned as a new list.
        /// </summary>
        private void FillWorkFlow()
        {
            wfTable = LoadGenData.GetAllFlows();
            List<string> cb_wfkeyItems1 = new List<string>();
            foreach (DataRow row in wfTable.Rows)
            {
                cb_wfkeyItems1.Add(row["name"].ToString() + "_" + row["alias"].ToString());
            }
            cb_wfkeyItems = cb_wfkeyItems1;
        }

        internal int cmb_MasterSelectedIndex { get; set; }
        internal List<string> cmb_MasterItems { get; set; }
        /// <summary>
        /// Appends to cmb_MasterItems without clearing it first; GenCodeLoad clears that list
        /// before calling this.
        /// </summary>
        private void FillMaster()
        {
            masterTable = LoadGenData.GetAllMasters();
            foreach (DataRow row in masterTable.Rows)
            {
                cmb_MasterItems.Add(row["AppName"] + "_" + row["NAME"].ToString() + "_" + row["ALIAS"].ToString());
            }
        }
        internal int cb_appsSelectedIndex { get; set; }
        internal List<string> cb_appsItems { get; set; }
        /// <summary>
        /// Fills the app names and, in the same order, one HasFlow flag per app. AllHasFlow becomes
        /// true when at least one app has HasFlow equal to 1. Example: apps with HasFlow 0, 1, 0
        /// give [false, true, false] and AllHasFlow true. Both lists are cleared first, so a
        /// repeated call does not duplicate entries.
        /// </summary>
        private void FillApps()
        {

            cb_appsItems.Clear();
            appHasFlowList.Clear();
            AllHasFlow = false;
            foreach (DataRow row in appTable.Rows)
            {
                cb_appsItems.Add(row["AppName"] + "_" + row["TITLE"]);
                bool hasFlow = DbUtil.GetRowIntValue(row, "HasFlow") == 1;
                appHasFlowList.Add(hasFlow);
                if (hasFlow == true)
                {
                    AllHasFlow = true;
                }
            }
           
        }

        internal List<bool> appHasFlowList { get; set; }

        internal bool AllHasFlow { get; set; }

        [ComputedAttribute(nameof(AllHasFlow))]
        internal Visibility AllHasFlowVisibility
        {
            get
            {
                if (AllHasFlow == false)
                {
                    return Visibility.None;
                }
                return Visibility.Visible;
            }
        }


        /// <summary>
        /// Visible only for a valid selection whose app has a flow. The bounds check covers no
        /// selection (-1), a null list and an index left over from a longer list.
        /// </summary>
        [ComputedAttribute(nameof(cb_appsSelectedIndex), nameof(appHasFlowList), nameof(AllHasFlow))]
        internal Visibility CurAppHasFlowVisibility
        {
            get
            {
                if (cb_appsSelectedIndex < 0 || appHasFlowList == null || cb_appsSelectedIndex >= appHasFlowList.Count)
                {
                    return Visibility.None;
                }

                if (appHasFlowList[cb_appsSelectedIndex] == false)
                {
                    return Visibility.None;
                }

                return Visibility.Visible;
            }
        }
        /// <summary>
        /// Writes the selected master's Sno into key and reports whether there was a selection;
        /// with a negative index, key keeps its old value.
        /// </summary>
        private bool SelectMaster(ref string key)
        {
            int selectCbIndex = cmb_MasterSelectedIndex;
            if (selectCbIndex >= 0)
            {
                key = masterTable.Rows[selectCbIndex]["Sno"].ToString();
                return true;
            }
            return false;
        }
        /// <summary>
        /// Like SelectMaster, but the key written is the AppName text rather than an id.
        /// </summary>
        private bool SelectApps(ref string key)
        {
            int selectCbIndex = cb_appsSelectedIndex;
            if (selectCbIndex >= 0)
            {
                key = appTable.Rows[selectCbIndex]["AppName"].ToString();
            }
            else
            {
                return false;
            }
            return true;
        }

        private void btn_FrameDao_Click(object sender)
        {
            LoadGenType(LoadGenDataType.FrameDao, "FrameDao");
        }

        private void btn_CommonConfig_Click(object sender)
        {
            LoadGenType(LoadGenDataType.CommonConfig, "CommonConfig");
        }

        private void btn_GenAppCommonJs_Click(object sender)
        {
            LoadGenType(LoadGenDataType.GenAppCommonJs, "GenAppCommonJs");
        }

        private void btn_AppUtil_Click(object sender)
        {
            LoadGenType(LoadGenDataType.AppUtil, "AppUtil");
        }
        private void btn_AddressBookApp_Click(object sender)
        {
            LoadGenType(LoadGenDataType.SynAddressBook, "SynAddressBook");
        }
        private void btn_Master_Click(object sender)
        {
            LoadGenType(LoadGenDataType.Master, "Master");
        }
        internal string FirstSpace
        {
            get
            {
                return txt_FirstSpaceText;
            }
        }
        internal string ProductSpace
        {
            get
            {
                return txt_ProdSpaceText;
            }
        }

        private void cbCSharp_CheckedChanged(object sender)
        {
          
        }

        /// <summary>
        /// Path of the back-end output folder for the selected language, recomputed when the
        /// language index or the C# path text changes.
        /// </summary>
        [ComputedAttribute(nameof(code_LanguageTypeSelectedIndex), nameof(txtPathSharpText))]
        internal string txt_PathCurBackSelectText
        {
            get
            {
                return GetCurBackSelectPath(code_LanguageTypeSelectedIndex);
            }
        }

        /// <summary>
        /// Maps the selected language to the path text that LoadGen filled. An index of 0 or less
        /// (None), and any language without a branch, returns an empty string.
        /// </summary>
        private string GetCurBackSelectPath(int languageTypeSelectedIndex)
        {
            if (languageTypeSelectedIndex <= 0)
            {
                return "";
            }
            LanguageType sel = code_LanguageTypeList[languageTypeSelectedIndex];
            if (sel == LanguageType.CSharp)
            {
                return txtPathSharpText;
            }
            else if (sel == LanguageType.Java)
            {
                return txtPathJavaText;
            }
            else if (sel == LanguageType.Php)
            {
                return txtPathPhpText;
            }
            else if (sel == LanguageType.Python)
            {
                return txtPathPythonText;
            }
            else if (sel == LanguageType.NodeJs)
            {
                return txtPathNodeJsText;
            } else if (sel == LanguageType.NodeTs)
            {
                return txtPathNodeTsText;
            }
            return "";

        }

        /// <summary>
        /// Output folder for Vue web code; it depends on the chosen back-end language through
        /// GetGenCodePath.
        /// </summary>
        [ComputedAttribute(nameof(code_LanguageTypeSelectedIndex), nameof(txtPathWeiXinAppText), nameof(cbCSharpChecked), nameof(cbJavaChecked), nameof(cb_PhpChecked), nameof(cbPythonChecked), nameof(cbNodeTsChecked), nameof(cbNodeJsChecked))]
        internal string txt_PathWebVueText
        {
            get
            {
                return GetGenCodePath(LanguagePathType.WebVue);
            }
        }
        [ComputedAttribute(nameof(code_LanguageTypeSelectedIndex), nameof(txtPathWeiXinAppText), nameof(cbCSharpChecked), nameof(cbJavaChecked), nameof(cb_PhpChecked), nameof(cbPythonChecked), nameof(cbNodeTsChecked), nameof(cbNodeJsChecked))]
        internal string txt_PathWebReactText
        {
            get
            {
                return GetGenCodePath(LanguagePathType.WebReact);
            }
        }

        /// <summary>
        /// Asks EV.GetGenCodePath for the given front-end path type paired with the back-end path
        /// type of the selected language. C# and any unlisted language fall through to WinCSharp.
        /// With no current project or no language selected (index 0), the result is an empty
        /// string.
        /// </summary>
        private string GetGenCodePath(LanguagePathType webVue)
        {
            if (CurProject == null || code_LanguageTypeSelectedIndex <= 0)
            {
                return "";
            }
            var languageType = code_LanguageTypeList[code_LanguageTypeSelectedIndex];
            if (languageType == LanguageType.Php)
            {
                return EV.GetGenCodePath(webVue, CurProject, LanguagePathType.WinPHP);
            }
            else if (languageType == LanguageType.Java)
            {
                return EV.GetGenCodePath(webVue, CurProject, LanguagePathType.WinJava);
            }
            else if (languageType == LanguageType.Python)
            {
                return EV.GetGenCodePath(webVue, CurProject, LanguagePathType.Python);
            }
            else if (languageType == LanguageType.NodeTs)
            {
                return  EV.GetGenCodePath(webVue, CurProject, LanguagePathType.NodeTs);
            }
            else if (languageType == LanguageType.NodeJs)
            {
                return  EV.GetGenCodePath(webVue, CurProject, LanguagePathType.NodeJs);
            }
            return  EV.GetGenCodePath(webVue, CurProject, LanguagePathType.WinCSharp);
        }

       

        internal bool cbCSharpChecked { get; set; }
        internal bool cbJavaChecked { get; set; }
        internal bool cbPythonChecked { get; set; }
        internal bool cbNodeTsChecked { get; set; }
        internal bool cbNodeJsChecked { get; set; }
        internal bool cb_PhpChecked { get; set; }

        private void cbJava_CheckedChanged(object sender)
        {
            if (cbJavaChecked == true)
            {

            }
           
        }

        private void cb_Php_CheckedChanged(object sender)
        {

            if (cb_PhpChecked == true)
            {

            }
          
        }
        internal string ProjectDisplayName { get; set; }
        internal string txt_FirstSpaceText { get; set; }
        internal string txt_projNameText { get; set; }
        internal string txt_ProdSpaceText { get; set; }
     
        internal bool txt_projNameEnabled { get; set; }
        internal bool txt_ProdSpaceEnabled { get; set; }
        internal bool txt_FirstSpaceEnabled { get; set; }

       
        internal bool cbWinVueChecked { get; set; }
        internal bool cbMobiVueChecked { get; set; }
        internal bool cbUniAppChecked { get; set; }
        internal bool cbWeexChecked { get; set; }
        internal bool cbReactNativeChecked { get; set; }
        internal bool cbWeiXinAppChecked { get; set; }
        internal bool cbWebVueChecked { get; set; }

        internal bool cbWebReactChecked { get; set; }
       

        /// <summary>
        /// Restores the page state from the project config hash and the current project. The stored
        /// flag set drives the language combo and the front-end checkboxes. The namespace and name
        /// boxes are filled from CurProject and disabled. Each path box gets its folder from
        /// EV.GetGenCodePath, and each saved combo index passes through SmallList. The item lists
        /// and code_LanguageTypeList must already be built, which GenCodeLoad does beforehand.
        /// </summary>
        private void LoadGen()
        {
            com.jalvanix.ixritec.appcom.common.framework.ZmHash hash = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
            ProjectConfig projectConfig = new ProjectConfig();
            hash = projectConfig.readconfigfileHash();




            string key_LanguagePathType = "LanguagePathType";

            LanguagePathType LanguagePathType = EV.DefaultLanguagePathType;
            // Without a stored value, EV.DefaultLanguagePathType decides both the checkboxes and
            // the language.
            if (hash.ContainsKey(key_LanguagePathType))
            {
                LanguagePathType = (LanguagePathType)hash.GetIntValue(key_LanguagePathType);
            }
            // Each call sets the index only when its bit is on, so with several back-end bits
            // stored the last match wins, in the order Python, NodeTs, NodeJs, CSharp, Java, Php.
            // Example: bits for WinCSharp and WinJava select Java. Languages missing from the list
            // when IsFutureFun is off are skipped. If no bit is set, the index keeps its previous
            // value.
            SetLanguagePathTypeSelect(LanguageType.Python, 0 != (LanguagePathType & LanguagePathType.Python));
            SetLanguagePathTypeSelect(LanguageType.NodeTs, 0 != (LanguagePathType & LanguagePathType.NodeTs));
            SetLanguagePathTypeSelect(LanguageType.NodeJs, 0 != (LanguagePathType & LanguagePathType.NodeJs));
            SetLanguagePathTypeSelect(LanguageType.CSharp, 0 != (LanguagePathType & LanguagePathType.WinCSharp));
            SetLanguagePathTypeSelect(LanguageType.Java, 0 != (LanguagePathType & LanguagePathType.WinJava));
            SetLanguagePathTypeSelect(LanguageType.Php, 0 != (LanguagePathType & LanguagePathType.WinPHP));

            cbWebVueChecked = 0 != (LanguagePathType & LanguagePathType.WebVue);
            cbWebReactChecked = 0 != (LanguagePathType & LanguagePathType.WebReact);
            cbWeiXinAppChecked = 0 != (LanguagePathType & LanguagePathType.WeiXinApp);
            cbWeexChecked = 0 != (LanguagePathType & LanguagePathType.Weex);
            cbReactNativeChecked = 0 != (LanguagePathType & LanguagePathType.ReactNative);
            cbUniAppChecked = 0 != (LanguagePathType & LanguagePathType.UniApp);
            cbWinVueChecked = 0 != (LanguagePathType & LanguagePathType.WinVue);
            cbMobiVueChecked = 0 != (LanguagePathType & LanguagePathType.MobiVue);


            txt_FirstSpaceText = CurProject.FirstSpace;
            txt_ProdSpaceText = CurProject.ProductSpace;
            txt_projNameText = CurProject.Name;

            ProjectDisplayName = DisplayNameByProject(CurProject);
            txt_FirstSpaceEnabled = false;
            txt_ProdSpaceEnabled = false;
            txt_projNameEnabled = false;
            LanguagePathEnabled = false;
            // LoadTextBox passes the same type as both the front and the back type, so each box
            // shows that type's own folder.
            txtPathJavaText = LoadTextBox(LanguagePathType.WinJava);
            txtPathPythonText = LoadTextBox(LanguagePathType.Python);
            txtPathNodeJsText = LoadTextBox(LanguagePathType.NodeJs);
            txtPathNodeTsText = LoadTextBox(LanguagePathType.NodeTs);
            txtPathPhpText = LoadTextBox(LanguagePathType.WinPHP);
            txtPathSharpText = LoadTextBox(LanguagePathType.WinCSharp);
            txtPathAppText = LoadTextBox(LanguagePathType.Weex);
            txtPathRnText = LoadTextBox(LanguagePathType.ReactNative);
            txtPathUniAppText = LoadTextBox(LanguagePathType.UniApp);
            txt_PathWinVueText = LoadTextBox(LanguagePathType.WinVue);
            txt_PathMobiVueText = LoadTextBox(LanguagePathType.MobiVue);
            txtPathWeiXinAppText = LoadTextBox(LanguagePathType.WeiXinApp);

            // Saved indices are read with a default of 0 and clamped, so an index saved for a
            // longer list falls back to the first item.
            cmb_MasterSelectedIndex = SmallList(cmb_MasterItems, LoadCombox(hash, "MasterIndex", 0));

            cb_appsSelectedIndex = SmallList(cb_appsItems, LoadCombox(hash, "AppIndex", 0));

            cb_funkeySelectedIndex = SmallList(cb_funkeyItems, LoadCombox(hash, "FunKeyIndex", 0));

            cb_wfkeySelectedIndex = SmallList(cb_wfkeyItems, LoadCombox(hash, "WfKeyIndex", 0));


            cb_TablesSelectedIndex = SmallList(cb_TablesItems, LoadCombox(hash, "TablesIndex", 0));

            
            // DocLoadGen resets the document-export selections and folder; it reads nothing from
            // the hash.
            DocLoadGen(hash);

            cbCSharp_CheckedChanged(null);

        }

        /// <summary>
        /// The check is index &gt; 0 rather than &gt;= 0, which skips both the None entry at
        /// position 0 and the -1 that IndexOf returns for a language not in the list.
        /// </summary>
        private void SetLanguagePathTypeSelect(LanguageType languageType, bool isTrue)
        {
            if (isTrue == true)
            {
                int index = code_LanguageTypeList.IndexOf(languageType);
                if (index > 0)
                {
                    code_LanguageTypeSelectedIndex = index;
                }

            }
        }

        /// <summary>
        /// Returns index when it is below list.Count, otherwise 0; an empty list always gives 0.
        /// Example: a saved 5 with 3 items gives 0, and a saved 2 gives 2. A negative value passes
        /// through unchanged when the list has items.
        /// </summary>
        private int SmallList(List<string> list, int index)
        {
            if (index >= list.Count)
            {
                return 0;
            }
            if (list.Count == 0)
            {
                return 0;
            }
            return index;
        }

        /// <summary>
        /// Format is Title(FirstSpace.ProductSpace.Name); InitProjectStringList and BindProject use
        /// the same text for the project lists.
        /// </summary>
        private string DisplayNameByProject(SysProject curProject)
        {
            return curProject.Title + "(" + curProject.FirstSpace + "." + curProject.ProductSpace + "." + curProject.Name + ")";
        }
        internal string txtPathSharpText { get; set; }
        internal string txtPathJavaText { get; set; }
        internal string txtPathPythonText { get; set; }
        internal string txtPathNodeJsText { get; set; }
        internal string txtPathNodeTsText { get; set; }
        internal string txtPathPhpText { get; set; }
        internal string txtPathWeiXinAppText { get; set; }
        internal string txtPathAppText { get; set; }
        internal string txtPathRnText { get; set; }
        internal string txtPathUniAppText { get; set; }
        internal string txt_PathWinVueText { get; set; }
        internal string txt_PathMobiVueText { get; set; }

        /// <summary>
        /// Returns the stored int for the key, or defaultIndex when the key is absent.
        /// </summary>
        private int LoadCombox(com.jalvanix.ixritec.appcom.common.framework.ZmHash hash, string key, int defaultIndex)
        {
            if (hash.ContainsKey(key))
            {
                return hash.GetIntValue(key);
            }
            else
            {
                return defaultIndex;
            }
        }
        internal bool LanguagePathEnabled { get; set; }
       

        /// <summary>
        /// Uses the same type for the front and back arguments, giving that type's own output
        /// folder for the current project.
        /// </summary>
        private string LoadTextBox(LanguagePathType LanguagePathType)
        {
            return EV.GetGenCodePath(LanguagePathType, CurProject, LanguagePathType);
        }

        private void btn_GenSave_Click(object sender)
        {
            SaveGen();
        }

        /// <summary>
        /// Builds a new hash from the current screen state and writes it through ProjectConfig.
        /// GenCodeTaskCore reads the language flags from the returned hash, so saving and
        /// generating always use the same values.
        /// </summary>
        private com.jalvanix.ixritec.appcom.common.framework.ZmHash SaveGen()
        {
            ProjectConfig projectConfig = new ProjectConfig();
            com.jalvanix.ixritec.appcom.common.framework.ZmHash hash = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
            SaveGenConfig(hash);
            SaveGenDocConfig(hash);

            projectConfig.writeconfigfile(hash);

            return hash;
        }

        /// <summary>
        /// Encodes the selections as a single LanguagePathType flag value. It starts from Lag2, ORs
        /// in each checked flag, and the final XOR removes Lag2 again, leaving only the chosen
        /// flags. The back-end language and the WebVue flag are stored only when a language other
        /// than None is chosen; the other front-end flags are always stored. Example: Java with
        /// WebVue and UniApp checked gives Lag2|WinJava|WebVue|UniApp, which becomes
        /// WinJava|WebVue|UniApp after the XOR.
        /// </summary>
        private void SaveGenConfig(ZmHash hash)
        {
            LanguagePathType LanguagePathType = LanguagePathType.Lag2;
            if (code_LanguageTypeSelectedIndex > 0)
            {
                var languageType = code_LanguageTypeList[code_LanguageTypeSelectedIndex];
                SaveCheckBox(ref LanguagePathType, LanguagePathType.WinCSharp, languageType == LanguageType.CSharp);
                SaveCheckBox(ref LanguagePathType, LanguagePathType.WinJava, languageType == LanguageType.Java);
                SaveCheckBox(ref LanguagePathType, LanguagePathType.Python, languageType == LanguageType.Python);
                SaveCheckBox(ref LanguagePathType, LanguagePathType.NodeTs, languageType == LanguageType.NodeTs);
                SaveCheckBox(ref LanguagePathType, LanguagePathType.NodeJs, languageType == LanguageType.NodeJs);
                SaveCheckBox(ref LanguagePathType, LanguagePathType.WinPHP, languageType == LanguageType.Php);
                SaveCheckBox(ref LanguagePathType, LanguagePathType.WebVue, cbWebVueChecked);
            }



            SaveCheckBox(ref LanguagePathType, LanguagePathType.WebReact, cbWebReactChecked);
            SaveCheckBox(ref LanguagePathType, LanguagePathType.WeiXinApp, cbWeiXinAppChecked);
            SaveCheckBox(ref LanguagePathType, LanguagePathType.Weex, cbWeexChecked);
            SaveCheckBox(ref LanguagePathType, LanguagePathType.ReactNative, cbReactNativeChecked);
            SaveCheckBox(ref LanguagePathType, LanguagePathType.UniApp, cbUniAppChecked);
            SaveCheckBox(ref LanguagePathType, LanguagePathType.WinVue, cbWinVueChecked);
            SaveCheckBox(ref LanguagePathType, LanguagePathType.MobiVue, cbMobiVueChecked);



            LanguagePathType = (LanguagePathType)((int)(LanguagePathType) ^ (int)(LanguagePathType.Lag2));
            string key_LanguagePathType = "LanguagePathType";
            hash.Set(key_LanguagePathType, (int)LanguagePathType);

            // Combo indices are saved as they are, including -1 for no selection; LoadGen passes
            // them through SmallList when it restores them.
            SaveCombox(hash, "MasterIndex", cmb_MasterSelectedIndex);
            SaveCombox(hash, "AppIndex", cb_appsSelectedIndex);
            SaveCombox(hash, "FunKeyIndex", cb_funkeySelectedIndex);
            SaveCombox(hash, "WfKeyIndex", cb_wfkeySelectedIndex);
            SaveCombox(hash, "TablesIndex", cb_TablesSelectedIndex);
        }

        private void SaveCombox(com.jalvanix.ixritec.appcom.common.framework.ZmHash hash, string key, int comboBoxSelectedIndex)
        {
            hash.Set(key, comboBoxSelectedIndex);
        }

        /// <summary>
        /// ORs the flag in when the box is checked. An unchecked box leaves the value as it was, so
        /// this never clears a bit.
        /// </summary>
        private void SaveCheckBox(ref LanguagePathType LanguagePathType, LanguagePathType winGenCodePath1, bool cbItemChecked)
        {
            if (cbItemChecked == true)
            {
                LanguagePathType = LanguagePathType | winGenCodePath1;
            }

        }

        /// <summary>
        /// Component generation runs in the progress dialog with an empty key; LoadGenType would
        /// also clear the key for this type.
        /// </summary>
        private void btn_GenAllComponts_Click(Control ctr)
        {
            Window win = ctr.Root as Window;
            GenCodeCoreTask(win, LoadGenDataType.GenAllCompontents, "", "所有组件");


        }

        /// <summary>
        /// Runtime script generation always uses the fixed key OnSysFunctionChanged, independent of
        /// any selection.
        /// </summary>
        private void btn_RunTimeScript_Click(object sender)
        {
            GenCodeCore(LoadGenDataType.RunTimeScript, "OnSysFunctionChanged", "RunTimeScript");
        }

        private void btn_DoDbBackUp_Click(object sender)
        {
            GenCodeCore(LoadGenDataType.DbBackUp, "", "DbBackUp");

        }

        private void btn_NetWin_Click(object sender)
        {
            GenCodeCore(LoadGenDataType.InitNetWin, "", "InitNetWin");
        }
        private void btn_WebApp_Click(object sender)
        {
            GenCodeCore(LoadGenDataType.InitWebApp, "", "InitWebApp");
        }
        private void btn_Electron_Click(object sender)
        {
            GenCodeCore(LoadGenDataType.InitElectron, "", "InitElectron");
        }
        private void btn_MobiNetWin_Click(object sender)
        {
            GenCodeCore(LoadGenDataType.InitMobiNetWin, "", "InitMobiNetWin");
        }

        private void btn_Task_Click(object sender)
        {

        }

        private void btn_WebConfig_Click(object sender)
        {
            LoadGenType(LoadGenDataType.WebConfig, "WebConfig");
        }

        /// <summary>
        /// Runs the upgrade directly, without GenCodeCore, and only for a selected page row whose
        /// key_type is Form. The outcome goes only to the log, not to a message box, and exceptions
        /// from UpgradeTool are not caught here.
        /// </summary>
        private void btn_FormDesignConfigUpgradeSingle_Click(object sender)
        {
            int selectCbIndex = cb_funkeySelectedIndex;
            string key = "";
            if (selectCbIndex >= 0)
            {
                key = table.Rows[selectCbIndex]["sno"].ToString();
                string keyType = table.Rows[selectCbIndex]["key_type"].ToString();
                if (keyType == "Form")
                {

                    var msg = "DesignConfigReplaceAll";
                    StringBuilder sbrMsg = new StringBuilder();
                    WriteLogInfo(msg + " GenCodeStart...");
                    new UpgradeTool().FormDesignConfigUpgradeSingleByKey(key, sbrMsg);
                    WriteLogInfo(msg + " " + sbrMsg.ToString() + " GenCodeOK...");
                }
                else
                {
                    MessageBox.Show("选择的内容不是表单表单");
                }

            }
            else
            {
                MessageBox.Show("没有选择要升级的表单");
            }
        }

        /// <summary>
        /// Upgrades the design configuration of all forms. Progress text goes to the log only, and
        /// exceptions are not caught.
        /// </summary>
        private void btn_FormDesignConfigUpgradeAll_Click(object sender)
        {
           

            var msg = "DesignConfigReplaceAll";
            WriteLogInfo(msg + " GenCodeStart...");
            StringBuilder sbrMsg = new StringBuilder();
            new UpgradeTool().FormDesignConfigUpgradeAll( sbrMsg);
            WriteLogInfo(msg + " " + sbrMsg.ToString() + " GenCodeOK...");

        }
        /// <summary>
        /// Same selection check as the single-form upgrade, but for FreePage rows. The replacement
        /// runs with EV.CultureTag and the row's sno, and its text goes to the log.
        /// </summary>
        private void btn_freePageGetSetDataReplace_Click(object sender)
        {
            var msg = "freePageGetSetDataReplace";


            int selectCbIndex = cb_funkeySelectedIndex;
            string key = "";
            if (selectCbIndex >= 0)
            {
                key = table.Rows[selectCbIndex]["sno"].ToString();
                string keyType = table.Rows[selectCbIndex]["key_type"].ToString();
                if (keyType == "FreePage")
                {

                   

                    StringBuilder sbrMsg = new StringBuilder();
                    WriteLogInfo(msg + " GenCodeStart...");
                   
                    LoadGenData.FreePageGetSetDataReplace(EV.CultureTag,key,sbrMsg);

                   
                    WriteLogInfo(msg + " " + sbrMsg.ToString() + " GenCodeOK...");
                }
                else
                {
                    MessageBox.Show("选择的内容不是自由页面");
                }

            }
            else
            {
                MessageBox.Show("没有选择要替换的自由页面");
            }
        }
        private void btn_DesignConfigReplace_Click(object sender)
        {
            var msg = "DesignConfigReplaceAll";


            int selectCbIndex = cb_funkeySelectedIndex;
            string key = "";
            if (selectCbIndex >= 0)
            {
                key = table.Rows[selectCbIndex]["sno"].ToString();
                string keyType = table.Rows[selectCbIndex]["key_type"].ToString();
                if (keyType == "FreePage")
                {

                    StringBuilder sbrMsg = new StringBuilder();
                    WriteLogInfo(msg + " GenCodeStart...");
                    LoadGenData loadGenData = new LoadGenData();
                    Dictionary<string, SysMaster> masterDic = new Dictionary<string, SysMaster>();

                    WriteLogInfo(msg + " " + sbrMsg.ToString() + " GenCodeOK...");
                }
                else
                {
                    MessageBox.Show("选择的内容不是表单自由页面");
                }

            }
            else
            {
                MessageBox.Show("没有选择要升级的自由页面");
            }
        }

        private void btn_DesignConfigReplaceAll_Click(object sender)
        {
            

           
            var msg = "DesignConfigReplaceAll";

                WriteLogInfo(msg + " GenCodeStart...");
                LoadGenData loadGenData = new LoadGenData();

                WriteLogInfo(msg + " GenCodeOK...");
        }

        /// <summary>
        /// The row is read inside the try block, so an invalid selection such as -1 makes the
        /// DataRowCollection indexer throw; that error is shown as a message instead of escaping
        /// the handler.
        /// </summary>
        private void btn_GenTable_Click(object sender)
        {
            try
            {
                DataRow curRow = allTables.Rows[cb_TablesSelectedIndex];
                GenCodeCore(LoadGenDataType.EntityMapperService, curRow["Sno"].ToString(), "EntityMapperService");
            }
            catch (JsException ex)
            {
                MessageBox.Show(ex.Value.ToString());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString());
            }
        }

        private void btn_DbContext_Click(object sender)
        {
            LoadGenType(LoadGenDataType.DbContext, "DbContext");
        }

        private void btn_StartUp_Click(object sender)
        {
            LoadGenType(LoadGenDataType.StartUp, "StartUp");
        }

        private void btn_WinConfigCommon_Click(object sender)
        {
            LoadGenType(LoadGenDataType.WinConfigCommon, "WinConfigCommon");
        }


        private void btn_GenRawFileScript_Click(object sender)
        {
            LoadGenType(LoadGenDataType.RawFileScript, "RawFileScript");
        }

        /// <summary>
        /// The folder comes from the clicked button's Tag. A missing or empty Tag, or a folder that
        /// does not exist, produces a message instead of opening explorer.
        /// </summary>
        private void btn_OpenPath_Click(object sender)
        {
            Button btn = sender as Button;

            if (btn != null)
            {
                string path = btn.Tag as string;
                if (string.IsNullOrEmpty(path) == false)
                {
                    if (Directory.Exists(path))
                    {
                        Process.Start("explorer.exe", path);
                    }
                    else
                    {
                        MessageBox.Show("路径不存在:" + path);
                    }
                }
                else
                {
                    MessageBox.Show("路径不存在");
                }
            }

        }

        private void btn_GenAllTable_Click(object sender)
        {
            LoadGenType(LoadGenDataType.AllEntityMapperService, "AllEntityMapperService");
        }


        /// <summary>
        /// Resolved four directory levels above the application base directory.
        /// DirectoryInfo.FullName collapses the .. segments into an absolute path, and the result
        /// is recomputed on each read.
        /// </summary>
        internal string WebCustomPagePath
        {
            get
            {
                return new DirectoryInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"../../../../WebCustomPage")).FullName;
            }
        }

        internal string WebStartPath
        {
            get
            {
                return new DirectoryInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"../../../../QuanoTec.WebStart")).FullName;
            }
        }


        /// <summary>
        /// Source folders under WebCustomPagePath for the single and raw script and style files
        /// that SingleFileLoad lists.
        /// </summary>
        internal string SingleJs { get { return Path.Combine(WebCustomPagePath, "zmjs"); } }

        internal string SingleCss { get { return Path.Combine(WebCustomPagePath, "zmcss"); } }
        internal string RawCss { get { return Path.Combine(WebCustomPagePath, "rawcss"); } }
        internal string RawJs { get { return Path.Combine(WebCustomPagePath, "rawjs"); } }

        /// <summary>
        /// Set by the first SingleFileLoad call. After that the file lists are not rebuilt, so
        /// files added later are not listed until this model is recreated.
        /// </summary>
        bool isSingleFileLoad;
        internal int cb_SelectRawCssSelectedIndex { get; set; }
        internal List<string> cb_SelectRawCssItems { get; set; }
        internal int cb_SelectRawJsSelectedIndex { get; set; }
        internal List<string> cb_SelectRawJsItems { get; set; }
        internal int cb_SelectSingleJsSelectedIndex { get; set; }
        internal List<string> cb_SelectSingleJsItems { get; set; }
        internal int cb_SelectSingleCssSelectedIndex { get; set; }
        internal List<string> cb_SelectSingleCssItems { get; set; }

        /// <summary>
        /// Builds the four file lists once per model. Each list holds paths relative to its own
        /// folder, which the single-file buttons append back to that folder.
        /// </summary>
        internal void SingleFileLoad()
        {
            if (isSingleFileLoad == true)
            {
                return;
            }
            isSingleFileLoad = true;

            cb_SelectSingleCssItems = new List<string>();
            cb_SelectRawCssItems = new List<string>();
            cb_SelectSingleJsItems = new List<string>();
            cb_SelectRawJsItems = new List<string>();

            FillSingleToCombox(cb_SelectSingleCssItems, SingleCss, SingleCss);
            FillSingleToCombox(cb_SelectRawCssItems, RawCss, RawCss);
            FillSingleToCombox(cb_SelectSingleJsItems, SingleJs, SingleJs);
            FillSingleToCombox(cb_SelectRawJsItems, RawJs, RawJs);
            
        }

        /// <summary>
        /// Recursively lists every file under filePath, removing the basePath prefix from each
        /// path; a folder's files come before those of its subfolders. The stored text keeps the
        /// leading separator, so handlers rebuild the full path by plain concatenation with the
        /// base folder. Example: base /w/zmjs and file /w/zmjs/a/b.js give /a/b.js. A missing
        /// folder makes Directory.GetFiles throw.
        /// </summary>
        private void FillSingleToCombox(List<string> comboBox, string filePath, string basePath)
        {
            string[] files = Directory.GetFiles(filePath);
            int removeStart = basePath.Length;
            foreach (string file in files)
            {
                comboBox.Add(file.Substring(removeStart));
            }
            string[] Directories = Directory.GetDirectories(filePath);
            foreach (string dir in Directories)
            {
                FillSingleToCombox(comboBox, dir, basePath);
            }
        }

        private void btn_SingleJsAll_Click(object sender) 
        {
            LoadSingleFile(LoadGenDataType.SingleJs, SingleJs);
        }

        private void btn_SingleCssAll_Click(object sender)
        {
            LoadSingleFile(LoadGenDataType.SingleCss, SingleCss);
        }

        /// <summary>
        /// Merges the files of the all/controls subfolder first, then runs single CSS generation
        /// over the whole folder.
        /// </summary>
        private void btn_SingleCssMergeAll_Click(object sender)
        {
            FileMerge.MergeByPath(Path.Combine(SingleCss, "all", "controls"));
            LoadSingleFile(LoadGenDataType.SingleCss, SingleCss);
        }

        /// <summary>
        /// The concatenation works because the items keep their leading separator; a negative index
        /// means no file is chosen.
        /// </summary>
        private void btn_SingleJs_Click(object sender)
        {
            if (cb_SelectSingleJsSelectedIndex >= 0)
            {
                LoadSingleFile(LoadGenDataType.SingleJs, SingleJs + cb_SelectSingleJsItems[cb_SelectSingleJsSelectedIndex]);
            }
            else
            {
                MessageBox.Show("没有选择文件！");
            }
        }

        private void btn_RawCss_Click(object sender)
        {
            if (cb_SelectRawCssSelectedIndex >= 0)
            {
                LoadSingleFile(LoadGenDataType.RawCss, RawCss + cb_SelectRawCssItems[cb_SelectRawCssSelectedIndex]);
            }
            else
            {
                MessageBox.Show("没有选择文件！");
            }
        }
        private void btn_RawCssAll_Click(object sender) 
        {
            LoadSingleFile(LoadGenDataType.RawCss, RawCss);
        }
        private void btn_RawJs_Click(object sender)
        {
            if (cb_SelectRawJsSelectedIndex >= 0)
            {
                LoadSingleFile(LoadGenDataType.RawJs, RawJs + cb_SelectRawJsItems[cb_SelectRawJsSelectedIndex]);
            }
            else
            {
                MessageBox.Show("没有选择文件！");
            }
        }
        private void btn_RawJsAll_Click(object sender) 
        {
            LoadSingleFile(LoadGenDataType.RawJs, RawJs);
        }


        /// <summary>
        /// Copies web scripts and styles, using the wwwroot folder under WebStartPath as the key.
        /// </summary>
        private void btn_CopyWebJsCss_Click(object sender)
        {
            string wwwRootPth = Path.Combine(WebStartPath, wwwroot);
            LoadSingleFile(LoadGenDataType.CopyWebJsCss, wwwRootPth);
        }

      

      


        private void btn_SingleCss_Click(object sender)
        {
            if (cb_SelectSingleCssSelectedIndex >= 0)
            {
                LoadSingleFile(LoadGenDataType.SingleCss, SingleCss + cb_SelectSingleCssItems[cb_SelectSingleCssSelectedIndex]);
            }
            else
            {
                MessageBox.Show("没有选择文件！");
            }
        }
        /// <summary>
        /// Merges the css/web files under the WebStart wwwroot folder, with no confirmation
        /// message.
        /// </summary>
        private void btn_FileMerge_Click(object sender)
        {
            string wwwRootPth = Path.Combine(WebStartPath, wwwroot, "css", "web");
            FileMerge.MergeByPath(wwwRootPth);
        }

        /// <summary>
        /// Merges the design style files under EV.WwwrootPath/Style and then shows a confirmation.
        /// </summary>
        private void btn_mergeDesignCss_Click(object sender)
        {
            string wwwRootPth = Path.Combine(EV.WwwrootPath, "Style");

            FileMerge.MergeByPath(wwwRootPth);
            MessageBox.Show("ok");
        }
        /// <summary>
        /// Merges the design Scripts folder with a per-file transform that joins lines continued
        /// with a trailing backslash. A line whose trimmed text ends in a backslash starts a run.
        /// Following lines are trimmed and appended after a space until one without a trailing
        /// backslash ends the run. Example: x\, y\ and z become x y z. Lines outside a run are
        /// copied unchanged, indentation included.
        /// </summary>
        private void btn_mergeDesignJs_Click(object sender)
        {
            string pth = Path.Combine(EV.WwwrootPath, "Scripts");


            FileMerge.MergeByPath(pth, (filePath) =>
            {
                string[] lines = File.ReadAllLines(filePath, Encoding.UTF8);
                StringBuilder sbr = new StringBuilder();
                for (int i = 0; i < lines.Length; i++)
                {
                    string line = lines[i];
                    string newLine = line.Trim();
                    if (true == newLine.EndsWith('\\'))
                    {
                        StringBuilder sb = new StringBuilder();
                        sb.Append(newLine.TrimEnd('\\'));
                        // Advancing i here consumes the continuation lines, so the outer loop
                        // resumes after the line that ended the run. A run still open at the end
                        // of the file is written out as it stands.
                        i++;
                        for (; i < lines.Length; i++)
                        {
                            string line2 = lines[i].Trim();
                            if (line2.EndsWith('\\'))
                            {
                                sb.Append(" " + line2.TrimEnd('\\'));
                            }
                            else
                            {
                                sb.Append(" " + line2);
                                break;
                            }
                        }
                        sbr.AppendLine(sb.ToString());
                    }
                    else
                    {
                        sbr.AppendLine(line);
                    }
                }
                return sbr.ToString();
            });
            MessageBox.Show("ok");
        }

        /// <summary>
        /// Runs the jobs in a cancellable progress dialog. The cancel delegate only sets
        /// jobTool.IsCancel and does not close the dialog; the dialog closes after ExecJobs
        /// returns.
        /// </summary>
        private void btn_execJobs_Click(Control ctr)
        {
            Window win = ctr.Root as Window;
            TaskShowFormModel navModel = new TaskShowFormModel();
            navModel.IsCancel = true;
            JobTool jobTool = new JobTool();

            var taskShowForm = TaskShowForm.NewWin(navModel);

            navModel.DelTaskcancelProcess = () =>
            {
                jobTool.IsCancel = true;
            };
            navModel.DelTaskshowProcess = (logWriter) =>
            {
                jobTool.ExecJobs(logWriter);
                taskShowForm.closeWin(win);
            };

            taskShowForm.ShowDialogSync(win);

        }

        internal void closeSingleFileWin(Window win)
        {
            win.Close();
        }
        internal void doNothing(object sender)
        {
           MessageBox.Show("doNothing");
        }

        internal int cb_DocExportTypeSelectedIndex { get; set; }
        internal List<string> cb_DocExportTypeItems { get; set; }

        /// <summary>
        /// The numbers are positions in cb_DocExportTypeItems, which GenDocCore casts straight to
        /// DocExportType; the language combo is shown only for positions 6 and 7.
        /// </summary>
        [ComputedAttribute(nameof(cb_DocExportTypeSelectedIndex))]
        internal Visibility LanguageTypeVisibility
        {
            get
            {
                if (cb_DocExportTypeSelectedIndex == 6 || cb_DocExportTypeSelectedIndex == 7)
                {
                    return Visibility.Visible;
                }
                return Visibility.None;
            }
        }

        internal int cb_LanguageTypeSelectedIndex { get; set; }
        internal List<string> cb_LanguageTypeItems { get; set; }

        internal List<LanguageType> cb_LanguageTypeList { get; set; }
        /// <summary>
        /// The range choice (all or user-created) is offered only for position 0 of the export type
        /// list.
        /// </summary>
        [ComputedAttribute(nameof(cb_DocExportTypeSelectedIndex))]
        internal Visibility RangeTypeVisibility
        {
            get
            {
                if (cb_DocExportTypeSelectedIndex == 0)
                {
                    return Visibility.Visible;
                }
                return Visibility.None;
            }
        }
        internal int cb_RangeTypeSelectedIndex { get; set; }
        internal List<string> cb_RangeTypeItems { get; set; }
        internal List<ExportRangeType> cb_RangeTypeList { get; set; }
        
        internal string defaultExportDocsPathText { get; set; }
        internal bool defaultExportDocsPathEnabled { get; set; }

        /// <summary>
        /// Collects the combo selections into a DocExportConfig and runs TaskTool.ExecGenDocCore
        /// with the export folder. On success, explorer opens config.ExportPath; otherwise the
        /// collected text is shown. The export type is the raw combo index cast to the enum, so the
        /// pick-list order must match DocExportType. The language index goes straight into
        /// cb_LanguageTypeList, which has no None entry, unlike the code-generation list.
        /// </summary>
        internal void GenDocCore(ExportFileType fileType, string msg)
        {
            StringBuilder sbr = new StringBuilder();

            string curLanguageTypeText = cb_DocExportTypeItems[cb_DocExportTypeSelectedIndex];
           
            TaskTool taskTool = new TaskTool();
            var config = new DocExportConfig();
            
            config.ExportType = (DocExportType)cb_DocExportTypeSelectedIndex;
            config.ExportTypeText = curLanguageTypeText;
            config.FileType = fileType;
            config.Languagelype = cb_LanguageTypeList[cb_LanguageTypeSelectedIndex];
            config.Rangelype = cb_RangeTypeList[cb_RangeTypeSelectedIndex];
            if (taskTool.ExecGenDocCore(config, defaultExportDocsPathText, sbr) == true)
            {
                Process.Start("explorer.exe", config.ExportPath);
            }
            else
            {
                MessageBox.Show("导出文档出错了 " + sbr.ToString());
            }
        }

        private void btn_GenDocJson_Click(object sender)
        {
            GenDocCore(ExportFileType.json, "导出json");
        }

        private void btn_GenDocWord_Click(object sender)
        {
            GenDocCore(ExportFileType.word, "导出Word");
        }

        private void btn_GenDocMd_Click(object sender)
        {
            GenDocCore(ExportFileType.md, "导出md");
        }

        /// <summary>
        /// Creates empty document lists before any load. GenDocLoad later replaces them, and the
        /// export path box stays read-only.
        /// </summary>
        internal void GenDocInit()
        {
            defaultExportDocsPathEnabled = false;
            cb_DocExportTypeItems = new List<string>();
            cb_LanguageTypeItems = new List<string>();
            cb_LanguageTypeList = new List<LanguageType>();
            cb_RangeTypeItems = new List<string>();
            cb_RangeTypeList = new List<ExportRangeType>();
        }


        /// <summary>
        /// Replaces every document list. The range lists hold exactly All and Create, paired by
        /// position with their display texts.
        /// </summary>
        internal void GenDocLoad()
        {
            
           
            cb_DocExportTypeItems = PickListUtil.GetPickTextArray(PickListUtil.DocExportType);
           
            cb_LanguageTypeItems=new List<string>();
           
            cb_LanguageTypeList = new List<LanguageType>();


            InitBackLanguageItems(cb_LanguageTypeItems, cb_LanguageTypeList);

            cb_RangeTypeItems = new List<string>();
            cb_RangeTypeList = new List<ExportRangeType>();
            cb_RangeTypeList.Add(ExportRangeType.All);
            cb_RangeTypeList.Add(ExportRangeType.Create);
            cb_RangeTypeItems.Add("导出所有");
            cb_RangeTypeItems.Add("导出用户创建的");
        }

        /// <summary>
        /// Appends enum values and display texts to two lists in the same order, and callers rely
        /// on equal positions. IsFutureFun adds Python, NodeTs and NodeJs after the three base
        /// languages. The lists are not cleared, so callers pass fresh or prefixed lists.
        /// </summary>
        internal void InitBackLanguageItems(List<string> languageTypeItems, List<LanguageType> languageTypeList)
        {
            languageTypeList.Add(LanguageType.CSharp);
            languageTypeList.Add(LanguageType.Java);
            languageTypeList.Add(LanguageType.Php);

            if (IsFutureFun == true)
            {

                languageTypeList.Add(LanguageType.Python);
                languageTypeList.Add(LanguageType.NodeTs);
                languageTypeList.Add(LanguageType.NodeJs);
            }
            
            languageTypeItems.Add("c#");
            languageTypeItems.Add("java");
            languageTypeItems.Add("php");
            if (IsFutureFun == true)
            {
                languageTypeItems.Add("python");
                languageTypeItems.Add("nodets");
                languageTypeItems.Add("nodejs");
            }
            
            
        }

        

        /// <summary>
        /// Resets every document selection to the first entry. The export folder is the default
        /// docs path plus the current project id.
        /// </summary>
        private void DocLoadGen(com.jalvanix.ixritec.appcom.common.framework.ZmHash hash)
        {
           cb_RangeTypeSelectedIndex=0;
            cb_LanguageTypeSelectedIndex = 0;
            cb_DocExportTypeSelectedIndex = 0;

            defaultExportDocsPathText = Path.Combine( EV.defaultExportDocsPath,EV.CurProjectId.ToString());
        }

        private void SaveGenDocConfig(com.jalvanix.ixritec.appcom.common.framework.ZmHash hash)
        {
           

        }
    }

}
