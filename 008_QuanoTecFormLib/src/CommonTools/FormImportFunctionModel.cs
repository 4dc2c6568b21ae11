/*
 * Backs an import dialog that reads an Excel file into a chosen application, category, master and
 * package. Load fills raw lists of settings, categories, masters and packages through DAL calls.
 * It then derives the display lists and default indexes that the dialog's combo boxes use.
 * Category and master indexes count positions within the selected app's filtered items, not within
 * the full lists, so each display list and its lookup helpers must filter in the same order. The
 * two app-change handlers rebuild those filtered lists. doFindOrReplace turns the current
 * selections back into objects and runs the import inside a task window. Load must run first,
 * because the handlers and doFindOrReplace index the lists it fills.
 */
using com.jalvanix.ixritec.appcom.common.framework;

using CPF;
using CPF.Controls;

using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

using QuanoTec.Design;
using QuanoTec.Sys.Model;
using QuanoTec.Util.Com;
using QuanoTec.Sys.DAL;
using QuanoTec.Sys;

namespace QuanoTec.FormLib.CommonTools
{
    internal class FormImportFunctionModel : CpfObject
    {
        /// <summary>
        /// Position in ImportTemplateTypeItemList; the constructor sets it to 0, the first of the
        /// three entries.
        /// </summary>
        internal int ImportTemplateTypeSelectIndex { get { return GetValue<int>(); } set { SetValue(value); } }

        internal List<string> ImportTemplateTypeItemList { get { return GetValue<List<string>>(); } set { SetValue(value); }}
        
        internal FormImportFunctionModel()
        {
            ImportTemplateTypeItemList = new List<string>() { "表单导入模板", "实体表导入模板", "全部导入模板" };
            this.ImportTemplateTypeSelectIndex = 0;
        }
        /// <summary>
        /// Label text: the current project's name and title joined by a space, or a fixed message
        /// when there is no project.
        /// </summary>
        internal string lb_dbText { get { return this.GetValue<string>(); } set { this.SetValue(value); } }

        /// <summary>
        /// Stays null unless the settings query in Load succeeds; GetSysSettingIndexBySno and the
        /// handlers index into it directly.
        /// </summary>
        internal List<SysSetting> AllSysSettingList { get; set; }
        
        internal List<SysCategory> AllSysCategoryList { get; set; }
        
        internal List<SysMaster> AllSysMasterList { get; set; }

        /// <summary>
        /// Index into AllSysSettingList, whose order matches AllSysSettingStringList; -1 when the
        /// category's app number is not among the settings.
        /// </summary>
        internal int FormAppSelectIndex { get { return this.GetValue<int>(); } set { this.SetValue(value); } }
        
        internal int TableAppSelectIndex { get { return this.GetValue<int>(); } set { this.SetValue(value); } }
        
        internal List<string> AllSysSettingStringList { get { return this.GetValue<List<string>>(); } set { this.SetValue(value); } }
        

        /// <summary>
        /// Position within the categories of the table app only, as built by
        /// SysCategoryToListString.
        /// </summary>
        internal int TableCategorySelectIndex { get { return this.GetValue<int>(); } set { this.SetValue(value); } }
        
        internal List<string> TableCategoryStringList { get { return this.GetValue<List<string>>(); } set { this.SetValue(value); } }
        
        
        internal int FormCategorySelectIndex { get { return this.GetValue<int>(); } set { this.SetValue(value); } }
        
        internal List<string> FormCategoryStringList { get { return this.GetValue<List<string>>(); } set { this.SetValue(value); } }

        /// <summary>
        /// Runs the queries in a fixed order: settings, then categories, then masters. The table
        /// defaults need AllSysSettingList, and the form defaults need all three lists.
        /// </summary>
        internal void Load()
        {
            if (QuanoTec.Sys.Global.AppEnvironment.CurProject == null)
            {
                lb_dbText = "没有项目";
            }
            else
            {
                this.lb_dbText = QuanoTec.Sys.Global.AppEnvironment.CurProject.Name + " " + QuanoTec.Sys.Global.AppEnvironment.CurProject.Title;
            }
            string cultureTag = QuanoTec.Sys.Global.AppEnvironment.CultureTag;
            // One message buffer is shared by every DAL call here and passed on to PackageCommon,
            // so messages accumulate rather than reset.
            StringBuilder sbrMsg = new StringBuilder();
            List<SysSetting> retSysSettingList = new List<SysSetting>();
            SysSettingDal sysSettingDal = new SysSettingDal();
            // If the query fails, AllSysSettingList and AllSysSettingStringList keep their
            // previous values.
            if (sysSettingDal.SelectList(out retSysSettingList, ref sbrMsg))
            {
                this.AllSysSettingList = retSysSettingList;
                this.AllSysSettingStringList = this.SysSettingToListString(retSysSettingList);
            }

            List<SysCategory> retCategoryList = null;
            SysCategoryDal sysCategoryDal = new SysCategoryDal();
            if (sysCategoryDal.SelectListOrderByIgnoreName(out retCategoryList, ref sbrMsg))
            {
                this.AllSysCategoryList = retCategoryList;
                if (retCategoryList.Count > 0)
                {
                    // The table side defaults to the first category in the order the DAL returns,
                    // whatever its IgnoreName value.
                    SysCategory defCategory = retCategoryList[0];
                    this.TableAppSelectIndex = this.GetSysSettingIndexBySno(defCategory.AppNO);
                    this.TableCategoryStringList = this.SysCategoryToListString(this.AllSysCategoryList, defCategory.AppNO);
                    this.TableCategorySelectIndex = this.GetSysCategoryIndexBySno(AllSysCategoryList, defCategory.AppNO, defCategory.SNO);
                }
            }
            List<SysMaster> retMasterList = null;
            SysMasterDal masterDal = new SysMasterDal();
            if (masterDal.SelectList(out retMasterList, ref sbrMsg))
            {
                this.AllSysMasterList = retMasterList;
            }

            // The form side instead prefers the first category with IgnoreName false, falling back
            // to element 0 when every category has it true. For example, with [A(true), B(false)]
            // the form default is B.
            if (retCategoryList != null && retCategoryList.Count > 0)
            {
                SysCategory defCategory = retCategoryList[0];
                foreach(SysCategory tmpCategory in retCategoryList)
                {
                    if (!tmpCategory.IgnoreName)
                    {
                        defCategory = tmpCategory;
                        break;
                    }
                }
                // The form app is found from the chosen category's AppNO. The form category and
                // master lists are then filtered by that app's SNO.
                SysSetting defApp = SysSetting.FindSettingBySNO(retSysSettingList, defCategory.AppNO);

                this.FormAppSelectIndex = this.GetSysSettingIndexBySno(defApp.SNO);
                this.FormCategoryStringList = this.SysCategoryToListString(this.AllSysCategoryList, defApp.SNO);
                this.FormCategorySelectIndex = this.GetSysCategoryIndexBySno(AllSysCategoryList, defApp.SNO, defCategory.SNO);

                this.MasterStringList = this.SysMasterToListString(this.AllSysMasterList, defApp.SNO);
                // Selects the app's own MasterNO within that app's masters; gives -1 when it is
                // not among them.
                this.MasterSelectedIndex = this.GetSysMasterIndexBySno(AllSysMasterList, defApp.SNO, defApp.MasterNO);
            }
            // The database list holds only the main business database, so index 0 is its sole
            // entry.
            List<String> dbStrList = new List<string>();
            dbStrList.Add(QuanoTec.Sys.Global.AppEnvironment.MainBusinessDb.Name);
            this.DatabaseStringList = dbStrList;
            this.DatabaseSelectedIndex = 0;
            PackageCommon(sbrMsg);
        }


        internal int AppPackageSelectIndex { get { return this.GetValue<int>(); } set { this.SetValue(value); } }

        internal List<string> AppPackageStringList { get { return this.GetValue<List<string>>(); } set { this.SetValue(value); } }
        public List<SysAppPackage> AppPackageList { get; set; }

        /// <summary>
        /// Inserts a default entry with an empty SNO at position 0, so package index 0 means no
        /// package. Nothing changes when the query fails. Being virtual, an override replaces this
        /// package loading.
        /// </summary>
        protected virtual void PackageCommon(StringBuilder sbrMsg)
        {
            List<SysAppPackage> appPackage = null;
            SysAppPackageDal appPackageDal = new SysAppPackageDal();
            if (appPackageDal.SelectList(out appPackage, ref sbrMsg))
            {
                appPackage.Insert(0,
                    new SysAppPackage() { SNO = "", Name = "默认", Alias = "默认" ,Remark = "默认"});
                this.AppPackageList = appPackage;
                List<string> list = new List<string>();
                foreach (SysAppPackage package in appPackage)
                {
                    // Each display entry is "Name Remark", so the entry at index i describes
                    // AppPackageList[i].
                    list.Add(package.Name + " " + package.Remark);
                }
                this.AppPackageStringList = list;
                this.AppPackageSelectIndex = 0;
            }
        }
        /// <summary>
        /// Collects the SNOs of the masters belonging to appNO in list order and returns the
        /// position of sno. For example, with masters for app X of [M1, M2], sno M2 gives 1, and an
        /// unknown sno gives -1.
        /// </summary>
        private int GetSysMasterIndexBySno(List<SysMaster> allSysMasterList, string appNO, string sno)
        {
            List<string> tmpStrList = new List<string>();
            foreach (SysMaster tmpItem in allSysMasterList)
            {
                if (tmpItem.AppNO == appNO)
                {
                    tmpStrList.Add(tmpItem.SNO);
                }
            }
            return tmpStrList.IndexOf(sno);
        }
        /// <summary>
        /// Uses the same filter and order as GetSysMasterIndexBySno and getSysMasterByIndex, so a
        /// combo index maps back to the same master.
        /// </summary>
        private List<string> SysMasterToListString(List<SysMaster> allSysMasterList, string appNO)
        {
            List<string> tmpStrList = new List<string>();
            foreach (SysMaster tmpItem in allSysMasterList)
            {
                if (tmpItem.AppNO == appNO)
                {
                    tmpStrList.Add(tmpItem.Alias);
                }
            }
            return tmpStrList;
        }
        /// <summary>
        /// Same filtered-position rule as the category lookup; a master index of -1 from
        /// GetSysMasterIndexBySno gives null.
        /// </summary>
        private SysMaster getSysMasterByIndex(List<SysMaster> allSysMasterList, string appNO, int index)
        {
            List<SysMaster> tmpCategoryList = new List<SysMaster>();
            foreach (SysMaster tmpItem in allSysMasterList)
            {
                if (tmpItem.AppNO == appNO)
                {
                    tmpCategoryList.Add(tmpItem);
                }
            }
            return index >= 0 && index < tmpCategoryList.Count ? tmpCategoryList[index] : null;
        }

        /// <summary>
        /// The index is a position within this app's filtered categories, not within
        /// AllSysCategoryList; -1 or a value past the end gives null.
        /// </summary>
        private SysCategory getSysCategoryByIndex(List<SysCategory> allSysCategoryList, string appNO, int index)
        {
            List<SysCategory> tmpCategoryList = new List<SysCategory>();
            foreach (SysCategory tmpItem in allSysCategoryList)
            {
                if (tmpItem.AppNO == appNO)
                {
                    tmpCategoryList.Add(tmpItem);
                }
            }
            return index >= 0 && index < tmpCategoryList.Count ? tmpCategoryList[index] : null;
        }
        /// <summary>
        /// Position counts only categories with a matching AppNO; -1 when sno is not among them.
        /// </summary>
        private int GetSysCategoryIndexBySno(List<SysCategory> allSysCategoryList, string appNO, string sno)
        {
            List<string> tmpStrList = new List<string>();
            foreach(SysCategory tmpItem in allSysCategoryList)
            {
                if(tmpItem.AppNO == appNO)
                {
                    tmpStrList.Add(tmpItem.SNO);
                }
            }
            return tmpStrList.IndexOf(sno);
        }

        /// <summary>
        /// Aliases of appNO's categories, in the order the index helpers also use.
        /// </summary>
        private List<string> SysCategoryToListString(List<SysCategory> allSysCategoryList, string appNO)
        {
            List<string> tmpStrList = new List<string>();
            foreach (SysCategory tmpItem in allSysCategoryList)
            {
                if (tmpItem.AppNO == appNO)
                {
                    tmpStrList.Add(tmpItem.Alias);
                }
            }
            return tmpStrList;
        }

        /// <summary>
        /// Returns the category objects in the same filtered order as SysCategoryToListString, so
        /// positions in both lists refer to the same category.
        /// </summary>
        private List<SysCategory> SysCategoryByApp(List<SysCategory> allSysCategoryList, string appNO)
        {
            List<SysCategory> tmpList = new List<SysCategory>();
            foreach (SysCategory tmpItem in allSysCategoryList)
            {
                if (tmpItem.AppNO == appNO)
                {
                    tmpList.Add(tmpItem);
                }
            }
            return tmpList;
        }

        /// <summary>
        /// Returns the position of the first setting whose SNO equals appNO, or -1. It reads
        /// AllSysSettingList, so Load must have set it first.
        /// </summary>
        private int GetSysSettingIndexBySno(string appNO)
        {
            int cIndex = 0;
            foreach (SysSetting setting in this.AllSysSettingList)
            {
                if (setting.SNO == appNO)
                {
                    return cIndex;
                }
                cIndex++;
            }
            return -1;
        }
        /// <summary>
        /// Names in list order, so a selected index here is also an index into the settings list.
        /// </summary>
        private List<string> SysSettingToListString(List<SysSetting> tmpSysSettingList)
        {
            List<string> items = new List<string>();
            foreach (SysSetting setting in tmpSysSettingList)
            {
                items.Add(setting.Name);
            }
            return items;
        }



        /// <summary>
        /// Set by findImportFile; doFindOrReplace requires it to be non-empty and to name an
        /// existing file.
        /// </summary>
        internal string txt_importFile { get { return this.GetValue<string>(); } set { this.SetValue(value); } }


        internal int MasterSelectedIndex { get { return this.GetValue<int>(); } set { this.SetValue(value); } }

        internal List<string> MasterStringList { get { return this.GetValue<List<string>>(); } set { this.SetValue(value); } }

        internal List<string> DatabaseStringList { get { return this.GetValue<List<string>>(); } set { this.SetValue(value); } }

        internal int DatabaseSelectedIndex { get { return this.GetValue<int>(); } set { this.SetValue(value); } }

        internal void closeWin(Window win) { win.Close(); }

        internal void cb_ImportTemplateType_SelectedIndexChanged(object win, object e)
        {

        }
        /// <summary>
        /// Uses the table app's selected index as a direct index into AllSysSettingList. It
        /// rebuilds the category list and picks the first category with IgnoreName true.
        /// </summary>
        internal void cb_TableAppSelect_SelectedIndexChanged(object win, object e)
        {
            SysSetting tmpSysApp = AllSysSettingList[this.TableAppSelectIndex];
            this.TableCategoryStringList = SysCategoryToListString(AllSysCategoryList, tmpSysApp.SNO);
            List<SysCategory> newCategories = this.SysCategoryByApp(this.AllSysCategoryList, tmpSysApp.SNO);
            this.TableCategorySelectIndex = this.SysCategoryIndexByIgnoreName(newCategories,true);
        }
        /// <summary>
        /// Returns 0 rather than -1 when nothing matches. With an empty list, 0 still makes
        /// getSysCategoryByIndex return null, which leads to the "no category" message later.
        /// </summary>
        private int SysCategoryIndexByIgnoreName(List<SysCategory> categories, bool ignoreName)
        {
            for (int i = 0; i < categories.Count; i++)
            {
                if (categories[i].IgnoreName == ignoreName)
                {
                    return i;
                }
            }
            return 0;
        }
        /// <summary>
        /// Same as the table handler, but it prefers IgnoreName false. It also rebuilds the master
        /// list and reselects the app's MasterNO.
        /// </summary>
        internal void cb_FormAppSelect_SelectedIndexChanged(object win, object e)
        {
            SysSetting tmpSysApp = AllSysSettingList[this.FormAppSelectIndex];
            this.FormCategoryStringList = SysCategoryToListString(AllSysCategoryList, tmpSysApp.SNO);
            List<SysCategory> newCategories = this.SysCategoryByApp(this.AllSysCategoryList, tmpSysApp.SNO);
            this.FormCategorySelectIndex = this.SysCategoryIndexByIgnoreName(newCategories,false);
            this.MasterStringList = this.SysMasterToListString(this.AllSysMasterList, tmpSysApp.SNO);
            this.MasterSelectedIndex = this.GetSysMasterIndexBySno(AllSysMasterList, tmpSysApp.SNO, tmpSysApp.MasterNO);
        }

        /// <summary>
        /// Filters the dialog to .xlsx files and keeps the first chosen path. If the dialog returns
        /// null or an empty array, the previous path stays.
        /// </summary>
        private async void findImportFile(Window win)
        {
            OpenFileDialog openFile = new OpenFileDialog();
            FileDialogFilter filter = new FileDialogFilter();
            filter.Name = "Excel文件";
            filter.Extensions = "xlsx";
            openFile.Filters.Add(filter);
            var result = await openFile.ShowAsync(win);
            if (result != null && result.Length > 0)
            {
                this.txt_importFile = result[0];
            }

        }
        /// <summary>
        /// Passes false for isfind and starts the import through doFindOrReplace.
        /// </summary>
        private void saveWin(Window win)
        {
            doFindOrReplace(win, false);
        }
        /// <summary>
        /// Checks, in order, the project, the file path, that the file exists, the table category,
        /// the form category, the master and the database lookup. Each failure shows a message and
        /// returns before any import starts.
        /// </summary>
        private void doFindOrReplace(Window win, bool isfind)
        {
            if (QuanoTec.Sys.Global.AppEnvironment.CurProject == null)
            {
                MessageBox.Show($"没有可以替换的项目", window: null);
                return;
            }
            if (string.IsNullOrEmpty(this.txt_importFile))
            {
                MessageBox.Show("Excel文件不能为空", window: null);
                return;
            }
            if(!File.Exists(this.txt_importFile))
            {
                MessageBox.Show("Excel文件不存在", window: null);
                return;
            }
            
            // The selected app index is used directly against AllSysSettingList. The category
            // index is then resolved within that app's filtered categories.
            SysSetting tableApp = AllSysSettingList[this.TableAppSelectIndex];
            SysCategory tableCategory = getSysCategoryByIndex(this.AllSysCategoryList, tableApp.SNO, this.TableCategorySelectIndex);
            if (tableCategory == null)
            {
                MessageBox.Show("没有可用的分类", window: null);
                return;
            }
            SysSetting formApp = AllSysSettingList[this.FormAppSelectIndex];
            SysCategory fromCategory = getSysCategoryByIndex(this.AllSysCategoryList, formApp.SNO, this.FormCategorySelectIndex);
            if (fromCategory == null)
            {
                MessageBox.Show("没有可用的分类", window: null);
                return;
            }

            SysMaster formMaster = getSysMasterByIndex(this.AllSysMasterList, formApp.SNO, this.MasterSelectedIndex);
            if (formMaster == null)
            {
                MessageBox.Show("没有可用的母版", window: null);
                return;
            }

            SysSetDatabase targetDatabase = null;
            SysSetDatabaseDal sysSetDatabaseDal = new SysSetDatabaseDal();
            // Looks up the database record by the main business database's name, the only entry
            // Load offered.
            SysSetDatabase queryDb = new SysSetDatabase() { Name = QuanoTec.Sys.Global.AppEnvironment.MainBusinessDb.Name};
            StringBuilder sbrMsg = new StringBuilder();
            if (!sysSetDatabaseDal.SelectByName(queryDb,out targetDatabase, ref sbrMsg))
            {
                MessageBox.Show($"查找物理表所在的数据库失败{sbrMsg.ToString()}", window: null);
                return;
            }
            var database = targetDatabase;
            string appPackageNo = "";
            // Index 0 is the default entry that PackageCommon inserted, so appPackageNo stays
            // empty for it.
            if (this.AppPackageSelectIndex > 0)
            {
                appPackageNo = AppPackageList[this.AppPackageSelectIndex].SNO;
            }

            TaskShowFormModel fm = new TaskShowFormModel();
            TaskShowForm taskShowForm = TaskShowForm.NewWin(fm);

            // The delegate receives a log writer and runs the import with the resolved selections.
            // An exception is logged in full to sbrMsg and turned into an error result carrying
            // its message.
            fm.DelTaskshowProcess = (logWriter) => {
                ZmReturnMsg ret = ZmReturnMsg.OkMsg();
                try
                {
                    ret = ExcelImportExportUtil.ImportFunctionData(QuanoTec.Sys.Global.AppEnvironment.CultureTag, this.txt_importFile, tableApp, tableCategory,
                            database, formApp, fromCategory, formMaster, appPackageNo, sbrMsg,logWriter);
                }
                catch (Exception e)
                {
                    sbrMsg.AppendLine(e.ToString());
                    ret = ZmReturnMsg.ErrorMsg(e.Message);
                }
                // On success it shows a message and closes both the task window and this window.
                // On failure it shows the error and closes only the task window, so the import
                // window stays open with its selections.
                if (ret.IsStatusOk())
                {
                    MessageBox.ShowSync("导入成功！");
                    taskShowForm.closeWin(win);
                    this.closeWin(win);
                }
                else
                {
                    MessageBox.ShowSync(ret.MsgContent);
                    taskShowForm.closeWin(win);
                    return;
                }
            };

            // The delegate is assigned above before the task window is shown over win.
            taskShowForm.ShowDialogSync(win);

        }
    }
}
