/*
 * Backs a window that produces static copies of the current project's site. It keeps bindable
 * selector, path and parameter values on a CpfObject and reads and writes JSON settings under a
 * folder for each project. Load is the entry point: it fills the free-page list from the database,
 * then LoadData restores saved settings and may change the page selection. Picking a page runs
 * ChangeOldTextByIndex, which merges that page's saved parameters with those from
 * WebSiteStatic.doDesignRun into StaticParamList. saveWin and saveStatic both validate with
 * CheckSaved and write settings through SaveDataCore. saveStatic then builds the URL list and
 * opens FormStaticUrls with it.
 */
using System.Collections.Generic;
using System.Text;
using CPF;
using CPF.Controls;
using CPF.Drawing;
using QuanoTec.AppTools;
using QuanoTec.FormLib.CommonTools;
using System.Data;
using QuanoTec.Util;
using QuanoTec.Util.Com;
using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.Toolkit;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Core;
using EV = QuanoTec.Sys.Global.AppEnvironment;

namespace QuanoTec.FormLib.CommonTools
{
    /// <summary>
    /// Each bindable property stores its value through CpfObject's GetValue and SetValue rather
    /// than a backing field.
    /// </summary>
    internal class FormSiteStaticModel : CpfObject
    {
        /// <summary>
        /// Holds the free-page query result, whose row order matches SiteStaticDataItemList, so
        /// SiteStaticDataSelectIndex indexes both. It stays null until FillSiteStaticData runs, and
        /// once it holds rows it is not queried again.
        /// </summary>
        private System.Data.DataTable pagesDataTable = null;

        /// <summary>
        /// Index into SiteStaticSaveTypeItemList: 0 sends output to StaticDistPath, while any value
        /// above 0 uses txt_dstPath, which CheckSaved then requires to be non-empty.
        /// </summary>
        internal int SiteStaticSaveTypeSelectIndex
        {
            get { return GetValue<int>(); }
            set { SetValue(value); }
        }

        internal List<string> SiteStaticSaveTypeItemList
        {
            get { return GetValue<List<string>>(); }
            set { SetValue(value); }
        }

        /// <summary>
        /// Index into SiteStaticBillTypeItemList: 0 generates one fixed URL from FixUrlPath, and
        /// above 0 generates URLs from the chosen free page. It drives both visibility properties
        /// and GenStaticUrls.
        /// </summary>
        internal int SiteStaticBillTypeSelectIndex
        {
            get { return GetValue<int>(); }
            set { SetValue(value); }
        }

        internal List<string> SiteStaticBillTypeItemList
        {
            get { return GetValue<List<string>>(); }
            set { SetValue(value); }
        }

        /// <summary>
        /// A negative index means no selection, so nothing is reloaded. Otherwise it asks
        /// FillSiteStaticData to refill the list at index 0, which returns without change once the
        /// table already holds rows.
        /// </summary>
        internal void cb_SiteStaticBillType_SelectedIndexChanged(object win, object e)
        {
            if (SiteStaticBillTypeSelectIndex < 0)
            {
                return;
            }
            FillSiteStaticData(0);
        }

        internal int SiteStaticDataSelectIndex
        {
            get { return GetValue<int>(); }
            set { SetValue(value); }
        }

        internal List<string> SiteStaticDataItemList
        {
            get { return GetValue<List<string>>(); }
            set { SetValue(value); }
        }

        /// <summary>
        /// Ignores a cleared selection (negative index), and otherwise reloads the parameter list
        /// and URL text for the newly picked page.
        /// </summary>
        internal void cb_SiteStaticData_SelectedIndexChanged(object win, object e)
        {
            if(SiteStaticDataSelectIndex <0)
            {
                return;
            }
            ChangeOldTextByIndex();
        }

        /// <summary>
        /// Recomputed whenever the bill-type index changes; for example, index 1 shows the
        /// free-page controls, and index 0 or -1 hides them.
        /// </summary>
        [CPF.Computed("SiteStaticBillTypeSelectIndex")]
        internal CPF.Visibility FreePageVisibility
        {
            get
            {
                if(SiteStaticBillTypeSelectIndex <= 0)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Mirror of FreePageVisibility: index 0 shows the fixed-path input and index 1 collapses
        /// it, so for any index exactly one of the two areas is visible.
        /// </summary>
        [CPF.Computed("SiteStaticBillTypeSelectIndex")]
        internal CPF.Visibility FixPathVisibility
        {
            get
            {
                if (SiteStaticBillTypeSelectIndex >= 1)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Shows the custom save path input only when a save type at index 1 or above is chosen.
        /// </summary>
        [CPF.Computed("SiteStaticSaveTypeSelectIndex")]
        internal CPF.Visibility CustomSavePathTypeVisibility
        {
            get
            {
                if (SiteStaticSaveTypeSelectIndex <= 0)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Collects every message passed to FromLogWriter for the life of this model; nothing here
        /// clears it.
        /// </summary>
        StringBuilder sbLog = new StringBuilder();

        /// <summary>
        /// Defaults are fixed-URL mode, the first page and the default save root. LoadData may
        /// overwrite the mode and save type from config.json.
        /// </summary>
        internal FormSiteStaticModel()
        {
            SiteStaticBillTypeItemList = new List<string>()
            {
                "指定url地址",
                "自由页面"
            };

            SiteStaticBillTypeSelectIndex =  0;

            SiteStaticDataSelectIndex = 0;

            SiteStaticSaveTypeItemList = new List<string>()
            {
                "默认根路径",
                "指定根路径"
            };
            SiteStaticSaveTypeSelectIndex = 0;
        }

        internal string lb_dbText
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }

        internal string lb_urlRole
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }

        internal string FixUrlPath
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }

        internal CPF.Collection<FormSiteStaticParamModel> StaticParamList
        {
            get { return GetValue<CPF.Collection<FormSiteStaticParamModel>>(); }
            set { SetValue(value); }
        }

        /// <summary>
        /// Settings folder, one per project, laid out as
        /// AppDomainPath/siteStaticConfig/&lt;ProjectId&gt;. It dereferences EV.CurProject, so it
        /// needs a current project.
        /// </summary>
        internal string StaticConfigPath
        {
            get
            {
                return System.IO.Path.Combine(EV.AppDomainPath, "siteStaticConfig", EV.CurProject.ProjectId.ToString());
            }
        }

        /// <summary>
        /// Default output folder that saveStatic uses when the save type index is 0; it follows the
        /// same per-project layout under siteStaticFiles.
        /// </summary>
        internal string StaticDistPath
        {
            get
            {
                return System.IO.Path.Combine(EV.AppDomainPath, "siteStaticFiles", EV.CurProject.ProjectId.ToString());
            }
        }

        /// <summary>
        /// Single file holding the window-level settings, written by SaveDataCore and read by
        /// LoadData.
        /// </summary>
        internal string StaticConfigFile
        {
            get
            {
                string configPath = StaticConfigPath;
                var jsonPath = System.IO.Path.Combine(configPath, "config.json");
                return jsonPath;
            }
        }

        /// <summary>
        /// Parameter file for one page; for example, sno "12" gives
        /// &lt;StaticConfigPath&gt;/free_12.json. SavePageData writes it and LoadPageData reads it.
        /// </summary>
        internal string StaticConfigFreeFile(string sno)
        {
            string configPath = StaticConfigPath;
            var jsonPath = System.IO.Path.Combine(configPath, "free_"+sno+".json");
            return jsonPath;
        }

        /// <summary>
        /// With no current project it sets a message label and stops, which also keeps LoadData
        /// from reading EV.CurProject.DomainRun on null. The page list must be filled before
        /// LoadData, because LoadData restores the saved page selection only when pagesDataTable
        /// has rows.
        /// </summary>
        internal void Load()
        {
            if (EV.CurProject == null)
            {
                lb_dbText = "没有项目";
                return;
            }
            lb_dbText = EV.CurProject.Name + " " + EV.CurProject.Title;

            FillSiteStaticData(0);

            LoadData();
        }

        /// <summary>
        /// Queries free pages that are not controls, in the listed sort order, and builds one label
        /// per row joined by underscores from app, category, fun_key, page name and title. An
        /// existing non-empty table ends the method at once, leaving the selector and its index
        /// untouched. An empty result gives an empty item list, and ChangeOldTextByIndex then
        /// clears the URL label.
        /// </summary>
        private void FillSiteStaticData(int selectIndex)
        {
            if (pagesDataTable != null && pagesDataTable.Rows.Count > 0)
            {
                return;
            }
            pagesDataTable = LoadGenData.GetAllPagesWhereOrderBy(" where key_type='FreePage' and is_control=0 order by app_ignore_name desc,category_ignore_name desc, app_name,category_name,fun_key,page_name ");
            List<string> pageItemList = new List<string>();
            if (pagesDataTable != null && pagesDataTable.Rows.Count > 0)
            {

                foreach (DataRow row in pagesDataTable.Rows)
                {
                    string sno = row["page_name"].ToString();
                    pageItemList.Add(row["app_name"].ToString() + "_" + row["category_name"].ToString() + "_" + row["fun_key"].ToString() + "_" + sno + "_" + row["title"]);
                }
            }
            SiteStaticDataItemList = pageItemList;
            SiteStaticDataSelectIndex = selectIndex;
            ChangeOldTextByIndex();
        }

        /// <summary>
        /// Acts only when the index lies inside the table; otherwise it just clears lb_urlRole. For
        /// a valid row it loads the page's saved parameters from free_&lt;sno&gt;.json, asks
        /// WebSiteStatic.doDesignRun for the page's URL and parameter list, merges both into
        /// StaticParamList and shows the URL.
        /// </summary>
        private void ChangeOldTextByIndex()
        {
            if (pagesDataTable != null && pagesDataTable.Rows.Count > SiteStaticDataSelectIndex && SiteStaticDataSelectIndex>=0)
            {
                var sno = DbUtil.GetRowStringValue(pagesDataTable.Rows[SiteStaticDataSelectIndex], "sno");
                ZmHash hash = LoadPageData(sno);
                // Saved parameters are read under the key paramList, as SavePageData writes them,
                // while the design-run result below is read under paramlist.
                var paramList = hash.GetHashListValue("paramList");
                ZmHash saveHash = QuanoTec.Util.WebSiteStatic.doDesignRun(sno);
                var oldUrl = saveHash.GetStringValue("url");
                var taskList = saveHash.GetHashListValue("paramlist");
                // The design-run list decides which parameters appear; saved entries only supply
                // values for names that match.
                BindProjectPoint(taskList,paramList);
                lb_urlRole = oldUrl;
            } else
            {
                lb_urlRole = "";
            }
        }

        /// <summary>
        /// A missing file yields an empty ZmHash rather than null, so callers can read keys without
        /// a null check.
        /// </summary>
        private ZmHash LoadPageData(string sno)
        {
            var jsonFileName = StaticConfigFreeFile(sno);
            ZmHash hash = new ZmHash();
            if (System.IO.File.Exists(jsonFileName))
            {
                hash = com.jalvanix.ixritec.appcom.common.util.JsonHelper.JsonToHash(System.IO.File.ReadAllText(jsonFileName, System.Text.Encoding.UTF8));
            }
            return hash;
        }
        internal string thisText
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }

        internal string txt_siteRootPath
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }

        internal string txt_dstPath
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }

        /// <summary>
        /// Appends each message on its own line and republishes the whole log to thisText, so the
        /// bound text shows all output so far.
        /// </summary>
        private void FromLogWriter(LogType logType, string Msg, int percent)
        {
            sbLog.AppendLine(Msg);
            thisText = sbLog.ToString();
        }

        internal void closeWin(CPF.Controls.Window win)
        {
            win.Close();
        }

       
        /// <summary>
        /// Validates, then writes config.json and the page file through SaveDataCore before
        /// building the URL list. parentHash receives the page's name and paramList from
        /// SavePageData and stays empty when no page row is available. Output goes to
        /// StaticDistPath unless siteSaveType is above 0; for example, save type 1 sends it to the
        /// path typed into txt_dstPath.
        /// </summary>
        internal void saveStatic(CPF.Controls.Window win)
        {
            if (!CheckSaved())
            {
                return;
            }
            ZmHash configHash = new ZmHash();
            ZmHash parentHash = new ZmHash();

            SaveDataCore(configHash, parentHash);
            List<string> genUrlList = new List<string>();

            GenStaticUrls(configHash, parentHash.GetHashListValue("paramList"),genUrlList);

            string siteRootPath = configHash.GetStringValue("siteRootPath");
            string savePath = StaticDistPath;
            if(configHash.GetIntValue("siteSaveType") > 0)
            {
                savePath = configHash.GetStringValue("siteSavePath");
            }
            var urlsModel = new FormStaticUrlsModel();
            urlsModel.Load();
            urlsModel.LoadData(genUrlList, siteRootPath, savePath);

            // The same urlsModel serves as both data and command context of the URL window, shown
            // as a dialog owned by win.
            var winPop = new FormStaticUrls()
            {
                DataContext = urlsModel,
                CommandContext = urlsModel
            };
            winPop.ShowDialog(win);
        }

        /// <summary>
        /// Fills genUrlList in place. Free-page mode passes the saved page sno and parameters to
        /// WebSiteStatic.genFreePageUrls; fixed mode adds only the configured fixUrlPath.
        /// </summary>
        private void GenStaticUrls(ZmHash configHash, ZmHashList paramList, List<string> genUrlList)
        {
            if (SiteStaticBillTypeSelectIndex > 0)
            {
                string staticPageSno = configHash.GetStringValue("staticPageSno");
                QuanoTec.Util.WebSiteStatic.genFreePageUrls(staticPageSno, configHash, paramList, genUrlList);
                return;
            }
            var fixUrlPath = configHash.GetStringValue("fixUrlPath");
            genUrlList.Add(fixUrlPath);

        }
        internal void cb_SiteStaticSaveType_SelectedIndexChanged(object win, object e)
        {
          
        }

        /// <summary>
        /// Saves settings only; the hashes built here are discarded once SaveDataCore has written
        /// them to disk.
        /// </summary>
        internal void saveWin(CPF.Controls.Window win)
        {
            if (!CheckSaved())
            {
                return;
            }
            ZmHash configHash = new ZmHash();
            ZmHash parentHash = new ZmHash();
            
            SaveDataCore(configHash, parentHash);
        }

        /// <summary>
        /// Builds configHash from the current inputs and writes it to config.json, replacing any
        /// earlier file and creating the folder if needed. When a page row is available, it also
        /// records staticPageSno and writes that page's parameters through SavePageData into
        /// parentHash. It returns the selected row, or null when no pages were loaded.
        /// </summary>
        private DataRow SaveDataCore(ZmHash configHash, ZmHash parentHash)
        {
            DataRow dataRow = null;
            configHash.Add("siteRootPath",txt_siteRootPath);
            configHash.Add("siteStaticType", SiteStaticBillTypeSelectIndex);
            configHash.Add("fixUrlPath", FixUrlPath);

            if (pagesDataTable != null && pagesDataTable.Rows.Count > 0 && SiteStaticDataSelectIndex >= 0)
            {
                dataRow = pagesDataTable.Rows[SiteStaticDataSelectIndex];
                var sno = DbUtil.GetRowStringValue(dataRow, "sno");
                configHash.Add("staticPageSno", sno);
                SavePageData(dataRow, sno, parentHash);
            }

            configHash.Add("siteSaveType", SiteStaticSaveTypeSelectIndex);
            configHash.Add("siteSavePath", txt_dstPath);

            if (!System.IO.Directory.Exists(StaticConfigPath))
            {
                System.IO.Directory.CreateDirectory(StaticConfigPath);
            }

            string json = com.jalvanix.ixritec.appcom.common.util.JsonHelper.HashToJson(configHash);
            System.IO.File.WriteAllText(StaticConfigFile, json, System.Text.Encoding.UTF8);

            return dataRow;
        }

        /// <summary>
        /// Gate for both save actions: it needs a current project, plus a non-empty destination
        /// path whenever the custom save type is selected. Each failure shows a message box and
        /// returns false.
        /// </summary>
        private bool CheckSaved()
        {
            if(EV.CurProject == null)
            {
                MessageBox.Show("没有可以静态化的项目");
                return false;
            }
            if(SiteStaticSaveTypeSelectIndex > 0 && string.IsNullOrEmpty(txt_dstPath))
            {
                MessageBox.Show("指定保存路径不能为空");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Copies each parameter row's TestParamItem into paramList, so values edited through
        /// btn_modifyrole_Click are the ones saved. A null or empty StaticParamList writes an empty
        /// list.
        /// </summary>
        private void SavePageData(DataRow row, string sno, ZmHash hash)
        {
            hash.Add("name", DbUtil.GetRowStringValue(row, "name"));
            ZmHashList li = new ZmHashList();
            if (StaticParamList != null && StaticParamList.Count > 0)
            {
                foreach (var pmod in StaticParamList)
                {
                    li.Add(pmod.TestParamItem);
                }
            }
            hash.Add("paramList", li);

            if (!System.IO.Directory.Exists(StaticConfigPath))
            {
                System.IO.Directory.CreateDirectory(StaticConfigPath);
            }

            string json = com.jalvanix.ixritec.appcom.common.util.JsonHelper.HashToJson(hash);
            System.IO.File.WriteAllText(StaticConfigFreeFile(sno), json, System.Text.Encoding.UTF8);
        }

        private void LoadData()
        {
            ZmHash configHash = new ZmHash();

            if (System.IO.File.Exists(StaticConfigFile))
            {
                configHash = com.jalvanix.ixritec.appcom.common.util.JsonHelper.JsonToHash(System.IO.File.ReadAllText(StaticConfigFile, System.Text.Encoding.UTF8));
            }

            if (configHash.ContainsKey("siteRootPath"))
            {
                txt_siteRootPath = configHash.GetStringValue("siteRootPath");
            } else
            {
                txt_siteRootPath = "http://"+EV.CurProject.DomainRun;
            }

            if(configHash.ContainsKey("siteStaticType"))
            {
                SiteStaticBillTypeSelectIndex = configHash.GetIntValue("siteStaticType");
            }
            FixUrlPath = configHash.GetStringValue("fixUrlPath");

            if (configHash.ContainsKey("siteSaveType"))
            {
                SiteStaticSaveTypeSelectIndex = configHash.GetIntValue("siteSaveType");
            }
            txt_dstPath = configHash.GetStringValue("siteSavePath");

            if (SiteStaticBillTypeSelectIndex > 0 && pagesDataTable != null && pagesDataTable.Rows.Count>0)
            {
                var staticPageSno = configHash.GetStringValue("staticPageSno");
                if (!string.IsNullOrEmpty(staticPageSno))
                {
                    // An sno no longer in the table falls back to index 0, the first page.
                    SiteStaticDataSelectIndex = FindPageIndexBySno(pagesDataTable, staticPageSno);
                    ChangeOldTextByIndex();
                }
            }
            
        }

        /// <summary>
        /// Linear scan that returns the row position of the first matching sno, or 0 when nothing
        /// matches, so a missing page and the first page give the same result.
        /// </summary>
        private int FindPageIndexBySno(DataTable pagesDataTable, string staticPageSno)
        {
            int i = 0;
            foreach(var row in pagesDataTable.Rows)
            {
                var sno = QuanoTec.Util.Com.DbUtil.GetRowStringValue((DataRow)row, "sno");
                if (sno == staticPageSno)
                {
                    return i;
                }
                i++;
            }
            return 0;
        }

        /// <summary>
        /// Builds one FormSiteStaticParamModel per taskList entry, in taskList order. A saved entry
        /// with the same name keeps its stored values but takes type and rtype from the task, while
        /// an unmatched task is used as it is. Saved entries with no matching task are dropped, and
        /// an empty result sets StaticParamList to null rather than to an empty collection.
        /// </summary>
        private void BindProjectPoint(ZmHashList taskList, ZmHashList saveParamList)
        {
            var POrules = new CPF.Collection<FormSiteStaticParamModel>();
            foreach (var task in taskList)
            {
                var name = task.GetStringValue("name");

                ZmHash saveParamHash = FindHashByName(saveParamList, name);

                if (saveParamHash != null)
                {
                    // Writes into the saved hash object itself, which then becomes the row's
                    // TestParamItem.
                    saveParamHash.SetValue("type", task.GetStringValue("type"));
                    saveParamHash.SetValue("rtype", task.GetStringValue("rtype"));
                } else
                {
                    saveParamHash = task;
                }

                var sltRule = new FormSiteStaticParamModel();
                sltRule.TestParamItem = saveParamHash;
                sltRule.LoadHash(saveParamHash);
                RefreshParamDisplay(sltRule);

                POrules.Add(sltRule);
            }
            StaticParamList = null;
            if (POrules != null && POrules.Count > 0)
            {
                StaticParamList = POrules;
            }
        }

        /// <summary>
        /// Returns the first entry whose name value equals name, or null when none does.
        /// </summary>
        private ZmHash FindHashByName(ZmHashList saveParamList, string name)
        {
            foreach(var item in saveParamList)
            {
                string hashName = item.GetStringValue("name");
                if (name == hashName)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Recomputes both display strings from the item's current hash; each LoadHash call is
        /// followed by this so the row text matches the data.
        /// </summary>
        private void RefreshParamDisplay(FormSiteStaticParamModel item)
        {
            item.ParamType_text =item.getParamTypeText();
            item.ParamValue_text =item.getParamValueText();
        }

        /// <summary>
        /// Removes only the displayed row; the page file changes on the next save, when
        /// SavePageData rewrites paramList from the rows that remain.
        /// </summary>
        internal void btn_deleteRule_Click(FormSiteStaticParamModel rolePointModel, FormSiteStatic win)
        {
            StaticParamList.Remove(rolePointModel);
        }

        /// <summary>
        /// Edits a new model that shares the row's TestParamItem, opened in Modify mode and shown
        /// synchronously. A null result leaves the row untouched; otherwise the row takes the
        /// dialog's SaveParamItem, reloads its fields and refreshes its display text.
        /// </summary>
        internal void btn_modifyrole_Click(FormSiteStaticParamModel rolePointModel, FormSiteStatic win)
        {
            FormSiteStaticParamModel dataMod = new FormSiteStaticParamModel();
            dataMod.TestParamItem = rolePointModel.TestParamItem;
            dataMod.Load();
            dataMod.Formstatus = FormStatus.Modify;

            var winPop = new FormSiteStaticParam()
            {
                DataContext = dataMod,
                CommandContext = dataMod
            };
            var result = winPop.ShowDialogSync(win);
            if (result != null)
            {
                var saveParamItem = (result as FormSiteStaticParamModel).SaveParamItem;
                rolePointModel.TestParamItem = saveParamItem;
                rolePointModel.LoadHash(saveParamItem);
                RefreshParamDisplay(rolePointModel);
            }

        }

    }
}
