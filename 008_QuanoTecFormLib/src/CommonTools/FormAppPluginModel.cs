/*
 * Backs the plugin list window by building two parallel tab lists (display texts and numeric type
 * keys) from the Sys_AppPackageType pick list. It reads the registered plugin assemblies from
 * FrameRegister, wraps each one in a SysAppPluginModel row and publishes the rows through
 * AppPluginList. Tab changes map tabMainSelectedIndex through PackageTypeList to a type key before
 * the list is reloaded. Row buttons open a detail dialog, open a test dialog with its own
 * FormAppPluginTestModel, or delete the plugin after confirmation. Import picks a zip and runs
 * FrameRegister.ImportAppPlugin inside a TaskShowForm, and a successful delete or import calls
 * MainModel.RestartFormStart.
 */
using System;
using System.Collections.Generic;
using System.Text;
using com.jalvanix.ixritec.appcom.common.util;
using com.jalvanix.ixritec.appcom.common.framework;
using CPF;
using CPF.Controls;
using CPF.Drawing;
using CPF.Shapes;
using CPF.Mvvm;
using QuanoTec.Util;
using QuanoTec.AppTools;
using QuanoTec.Toolkit;
using System.ComponentModel;
using DallaRen.Native;
using QuanoTec.Util.Com;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Formula;

namespace QuanoTec.FormLib.CommonTools
{
    class FormAppPluginModel : CpfObject
    {
        #region 系统应用插件列表



        /// <summary>
        /// Builds both lists in lockstep, so display entry i and type key i describe the same tab
        /// and a tab index can be looked up directly in PackageTypeList. The extra leading entry
        /// "全部" is paired with 1000, the same value that Load and FormAppPluginLoad pass on
        /// startup.
        /// </summary>
        internal void InitSysAppPluginListModel()
        {
            List<string> displayList = new List<string>();
            displayList.Add("全部");
            displayList.AddRange(PickListUtil.GetPickTextArray(PickListUtil.Sys_AppPackageType));
            PackageTypeDisplayList = displayList;



            List<int> typeList = new List<int>();
            typeList.Add(1000);
            // Keys are parsed with Convert.ToInt32, so a non-numeric pick key throws
            // FormatException. In that case PackageTypeDisplayList has already been assigned while
            // PackageTypeList has not.
            foreach (string temp in PickListUtil.GetPickKeyArray(PickListUtil.Sys_AppPackageType))
            {
                typeList.Add(Convert.ToInt32(temp));
            }

            PackageTypeList = typeList;
        }


        /// <summary>
        /// Kept through CpfObject's GetValue/SetValue property store, like the other bindable
        /// properties of this model.
        /// </summary>
        internal List<string> PackageTypeDisplayList
        {
            get { return GetValue<List<string>>(); }
            set { SetValue(value); }
        }

        internal List<int> PackageTypeList
        {
            get { return GetValue<List<int>>(); }
            set { SetValue(value); }
        }

        /// <summary>
        /// Initialises the tab lists before the first load, because the tab handlers index
        /// PackageTypeList and would fail on an unset list.
        /// </summary>
        internal void Load()
        {
            this.InitSysAppPluginListModel();
            this.SelectAppPluginList(1000);
        }

        private void FormAppPluginLoad()
        {
            this.SelectAppPluginList(1000);
        }




        /// <summary>
        /// Holds null rather than an empty collection when no plugins are found, so bindings and
        /// callers must accept null.
        /// </summary>
        internal Collection<SysAppPluginModel> AppPluginList
        {
            get { return GetValue<Collection<SysAppPluginModel>>(); }
            set { SetValue(value); }
        }

        /// <summary>
        /// Each ZmPluginAssembly becomes one row, and the assembly itself is kept in sysAppPlugin
        /// so the detail, test and delete actions can reach it. HasTestMethod is true only when
        /// TestMethod is non-null, which the test dialog later dereferences.
        /// </summary>
        private void BindAppPlugin(List<ZmPluginAssembly> taskList)
        {
            Collection<SysAppPluginModel> arr = new Collection<SysAppPluginModel>();
            foreach (ZmPluginAssembly temp in taskList)
            {

                SysAppPluginModel model = new SysAppPluginModel()
                {

                    IconTypeText = "",
                    Name = temp.Name,
                    AppPluginParams = "",
                    PackageTypeText = temp.Namespace,
                    AppPluginMsg = "",
                    CreateTime = "",
                    AppPluginId = 0,
                    HasTestMethod=temp.TestMethod!=null,
                    Version=temp.Version
                };
                model.sysAppPlugin = temp;
                model.PackageType = 0;
                model.IconType = 0;
                model.Alias = temp.Description;

                arr.Add(model);
            }

            if (arr.Count > 0)
            {
                this.AppPluginList = arr;
            }
            else
            {
                this.AppPluginList = null;
            }
        }

        /// <summary>
        /// Uses the selected index directly as a list index. Before InitSysAppPluginListModel has
        /// run, or with an index past the end, the lookup throws instead of reloading.
        /// </summary>
        internal void tabMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            int packageType = this.PackageTypeList[this.tabMainSelectedIndex];
            this.SelectAppPluginList(packageType);

        }
        /// <summary>
        /// Same index-to-type lookup as the tab handler, used to reload the list on demand.
        /// </summary>
        internal void RefreshAppPluginList()
        {
            int packageType = this.PackageTypeList[this.tabMainSelectedIndex];
            this.SelectAppPluginList(packageType);
        }

        internal int tabMainSelectedIndex
        {
            get { return GetValue<int>(); }
            set { SetValue(value); }
        }




        /// <summary>
        /// Reads the full list from FrameRegister on every call, so a refresh reflects
        /// registrations that changed since the last load.
        /// </summary>
        private void SelectAppPluginList(int packageType)
        {
            List<ZmPluginAssembly> taskList = FrameRegister.GetPluginAssemblyList();
            TaskTool task_Tool = new TaskTool();

            List<ZmPluginAssembly> models = FilterPluginAssemblyByType(taskList, packageType);
            this.BindAppPlugin(models);
        }

        private List<ZmPluginAssembly> FilterPluginAssemblyByType(List<ZmPluginAssembly> pluginAssemblyList, int packageType)
        {
            return pluginAssemblyList;
        }

        #endregion

        #region 点击操作部分

        /// <summary>
        /// LoadDetail runs before ShowDialog so the dialog opens with detail data already loaded;
        /// the same row model serves as both data and command context.
        /// </summary>
        internal void btn_Detail_Click(SysAppPluginModel project, FormAppPlugin win)
        {
            FormAppPluginDetail appPluginForm = new FormAppPluginDetail();
            appPluginForm.DataContext = project;
            appPluginForm.CommandContext = project;

            project.LoadDetail();

            appPluginForm.ShowDialog();
        }

        /// <summary>
        /// Creates a fresh FormAppPluginTestModel on each click, so values typed into one test
        /// window carry into neither the next one nor the row model.
        /// </summary>
        internal void btn_Down_Click(SysAppPluginModel project, FormAppPlugin win)
        {

            FormAppPluginTestModel appPluginForm = new FormAppPluginTestModel();
            appPluginForm.InitByPlugin(project.sysAppPlugin);


            FormAppPluginTest app = new FormAppPluginTest();
            //隔离数据上下文
            app.DataContext = appPluginForm;
            app.CommandContext = appPluginForm;
            app.ShowDialog();
        }


        internal void btn_Export_Click(SysAppPluginModel project, FormAppPlugin win)
        {
            ZmPluginAssembly curAppPlugin = project.sysAppPlugin;
            TaskTool task_Tool = new TaskTool();



            StringBuilder sbMsg = new StringBuilder();
            TaskShowFormModel tfModel = new TaskShowFormModel();


            TaskShowForm logForm = TaskShowForm.NewWin(tfModel);

            tfModel.DelTaskshowProcess = delegate (DelLogWriter logWriter)
            {
                try
                {
                }
                catch (Exception ex)
                {

                    sbMsg.AppendLine(ex.ToString());
                    MessageBox.Show(sbMsg.ToString());
                }
            };


            logForm.ShowDialogSync(win);
        }


        /// <summary>
        /// Only a boxed true from ShowSync counts as confirmation; null or any other result
        /// cancels. When DeleteAppPlugin returns false, nothing further is shown.
        /// </summary>
        internal void btn_Delete_AppPlugin_Click(SysAppPluginModel project, FormAppPlugin win)
        {
            var resp = MessageBox.ShowSync("确定要删除当前插件吗？点击关闭为取消删除,OK为确定删除！");
            if (resp != null && resp is bool && (bool)resp)
            {
                bool flag = FrameRegister.DeleteAppPlugin(project.sysAppPlugin);
                if (flag)
                {
                    MessageBox.ShowSync("删除成功，重启程序生效，现在将重启程序！");

                    //重启程序
                    MainModel.RestartFormStart();
                        
                }
            }
        }

        void btn_CreateAppPlugin_Click(object sender)
        {
            TaskTool task_Tool = new TaskTool();

            StringBuilder sbMsg = new StringBuilder();
 
        }

        #endregion

        #region 导入部分
        /// <summary>
        /// Only the first selected path is imported. A cancelled dialog gives null or an empty
        /// array and leaves everything unchanged.
        /// </summary>
        private async void btn_Import_Click(Window win)
        {

            OpenFileDialog openFileDialog = new OpenFileDialog();
           


            FileDialogFilter fileFilter = new FileDialogFilter();
            fileFilter.Name = "zip压缩包";
            fileFilter.Extensions = "zip";
            openFileDialog.Filters.Add(fileFilter);

            string[] filepath = await openFileDialog.ShowAsync(win);
            if (filepath != null && filepath.Length > 0)
            {
                string pathVal = filepath[0];

                this.ImportDataByPath(pathVal, win);
            }

        }

        /// <summary>
        /// The import code lives in the delegate handed to the TaskShowFormModel, which receives a
        /// DelLogWriter for progress output. sbMsg collects the failure text from ImportAppPlugin
        /// or the exception text for the message box. The restart is reached only when
        /// ImportAppPlugin returns true.
        /// </summary>
        private void ImportDataByPath(string path, Window win)
        { 
            StringBuilder sbMsg = new StringBuilder();
            TaskShowFormModel tfModel = new TaskShowFormModel();


            TaskShowForm logForm = TaskShowForm.NewWin(tfModel);

            tfModel.DelTaskshowProcess = delegate (DelLogWriter logWriter) {
                try
                {
                    
                    if (!FrameRegister.ImportAppPlugin(path, sbMsg, logWriter))
                    {

                        MessageBox.Show(sbMsg.ToString());
                    }
                    else
                    {
                        MessageBox.ShowSync("导入成功，重启程序生效，现在将重启程序！");


                        //重启程序
                        MainModel.RestartFormStart();
                    }
                }
                catch (Exception ex)
                {
                    sbMsg.Append(ex.ToString());
                    MessageBox.Show(sbMsg.ToString());
                }
            };

            // Nothing in this method calls the delegate directly; it only opens the log window
            // over win.
            logForm.ShowDialogSync(win);

            
        }

        #endregion
    }
}
