/*
 * Backs the export-setup window as a CPF-bound model: each bindable property is kept through
 * GetValue/SetValue, and the Computed properties derive display text and visibility from them.
 * Load fills the fields from the project's saved package config and the current SysGlobal record.
 * It then picks, for each of three images (startup loading gif, window title png, installer ico),
 * the per-project custom file if it exists, otherwise the default one. Importing or deleting an
 * image only changes in-memory state and the upload path; files are copied or deleted when
 * CheckAndSaveData runs. Both save actions go through CheckAndSaveData, and the export action then
 * runs ExportSetupTool inside a progress window.
 */
using com.jalvanix.ixritec.appcom.common.framework;
using CPF;
using CPF.Controls;
using CPF.Drawing;
using CPF.Styling;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using QuanoTec.AppTools;
using QuanoTec.Sys;
using QuanoTec.Sys.DAL;
using QuanoTec.Sys.Model;
using QuanoTec.Toolkit;
using QuanoTec.Util.Com;
using Global = QuanoTec.Sys.Global;

namespace QuanoTec.FormLib.CommonTools
{
    class FormExportSetupModel : CpfObject
    {
        /// <summary>
        /// Cast straight to ExportSetupType when a config is built, so the item order in
        /// ExportSetupTypeItemList must line up with that enum's numeric values.
        /// </summary>
        internal int ExportSetupTypeSelectIndex { get => GetValue<int>(); set => SetValue(value); }
        internal List<string> ExportSetupTypeItemList { get => GetValue<List<string>>(); set => SetValue(value); }

        /// <summary>
        /// Cast straight to ExportSetupPackageType when a config is built; the order of
        /// ExportSetupPackageTypeItemList must match that enum's numeric values.
        /// </summary>
        internal int ExportSetupPackageTypeSelectIndex { get => GetValue<int>(); set => SetValue(value); }
        internal List<string> ExportSetupPackageTypeItemList { get => GetValue<List<string>>(); set => SetValue(value); }

        /// <summary>
        /// Shown for any index past the first: with the two-item list, index 1 gives Visible and
        /// index 0 gives Hidden.
        /// </summary>
        [Computed(nameof(ExportSetupPackageTypeSelectIndex))]
        internal Visibility ExportSetupPackageTypePackageVisibility
        {
            get
            {
                if (ExportSetupPackageTypeSelectIndex > 0)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Hidden;
                }
            }
        }
        internal void cb_ExportSetupPackageType_SelectedIndexChanged(object win, object e)
        {
        }
        /// <summary>
        /// Preview image for the loading gif; CustomLoadingImage decides both the text and
        /// visibility below and whether saving copies the upload or deletes the custom file.
        /// </summary>
        internal Image LoadingImage { get => GetValue<Image>(); set => SetValue(value); }
        internal bool CustomLoadingImage { get => GetValue<bool>(); set => SetValue(value); }

        [Computed(nameof(CustomLoadingImage))]
        internal string LoadingImageText
        {
            get
            {
                if (!CustomLoadingImage)
                {
                    return "目前使用的是[系统默认]的加载图片，可以通过上方选择按钮上传800*450比例的gif图片,加载图片将出现在软件启动时候的加载页面上";
                }
                else
                {
                    return "目前使用的是[自定义]的加载图片，可以通过上方选择按钮上传800*450比例的gif图片,加载图片将出现在软件启动时候的加载页面上";
                }
            }
        }
        /// <summary>
        /// A cancelled dialog (null or empty result) leaves everything unchanged. Only the first
        /// selected path is used. If that path no longer exists, the upload path is still
        /// overwritten but the preview and flag stay as they were.
        /// </summary>
        internal async void importLoadingImage(Window win)
        {
            OpenFileDialog openFile = new OpenFileDialog();
            FileDialogFilter filter = new FileDialogFilter();
            filter.Name = "gif图片";
            filter.Extensions = "gif";
            openFile.Filters.Add(filter);
            var r = await openFile.ShowAsync(win);
            if (r != null && r.Length > 0)
            {
                LoadingImageUploadPath = r[0];
                if (File.Exists(LoadingImageUploadPath))
                {
                    LoadingImage = ResourceManager.GetImage(LoadingImageUploadPath).Result;
                    CustomLoadingImage = true;
                }
            }
        }
        /// <summary>
        /// Source file picked by the user. It stays null after Load finds an existing custom file,
        /// so a later save copies nothing and keeps that file as is.
        /// </summary>
        internal string LoadingImageUploadPath { get; set; }
        internal string LoadingImageDefaultPath
        {
            get
            {
                return Path.Combine(Global.AppEnvironment.AppDomainPath, "pc_loading.gif");
            }
        }
        /// <summary>
        /// Same file name as the default but under the current project's static store parent, so
        /// each project can override the default loading image.
        /// </summary>
        internal string LoadingImageCustomPath
        {
            get
            {
                return Path.Combine(Global.AppEnvironment.CurProjectStaticStoreParentPath, "pc_loading.gif");
            }
        }
        [Computed(nameof(CustomLoadingImage))]
        internal Visibility CustomLoadingImageVisibility
        {
            get
            {
                if (!CustomLoadingImage)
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
        /// Only resets the in-memory state to the default; the custom file on disk is removed later
        /// by SaveLoadingImage, because the flag is then false. The file stays if the window closes
        /// without saving.
        /// </summary>
        internal void deleteLoadingImage(Window win)
        {
            var r = MessageBox.ShowSync("确定要删除自定义的加载图片吗，删除后将恢复为系统默认图片？点击关闭为取消删除,OK为确定删除！");
            if (r != null && r is bool && (bool)r)
            {
                LoadDefaultLoadingImage();
            }
        }
        /// <summary>
        /// Called from Load; the presence of the custom file alone decides whether the image counts
        /// as custom.
        /// </summary>
        private void LoadLoadingImage()
        {
            if (File.Exists(LoadingImageCustomPath))
            {
                LoadingImage = ResourceManager.GetImage(LoadingImageCustomPath).Result;
                CustomLoadingImage = true;
            }
            else
            {
                LoadDefaultLoadingImage();
            }
        }
        /// <summary>
        /// Clearing the upload path keeps a later save from copying a previously chosen file.
        /// </summary>
        private void LoadDefaultLoadingImage()
        {
            LoadingImage = ResourceManager.GetImage(LoadingImageDefaultPath).Result;
            CustomLoadingImage = false;
            LoadingImageUploadPath = "";
        }
        /// <summary>
        /// The two branches exclude each other. Example: after importing a gif, the flag is true
        /// and the upload exists, so the gif is copied over the custom path and the config gets the
        /// custom path. After a delete, the flag is false, so the custom file is removed and the
        /// config gets the default path. With a custom file found at Load, the upload is null, so
        /// File.Exists is false and nothing is copied, yet the config still points at the custom
        /// path.
        /// </summary>
        private void SaveLoadingImage(ExportSetupConfig config)
        {
            string imgPath = LoadingImageCustomPath;
            if (CustomLoadingImage && File.Exists(LoadingImageUploadPath))
            {
                File.Copy(LoadingImageUploadPath, imgPath, true);
            }
            if (!CustomLoadingImage && File.Exists(LoadingImageCustomPath))
            {
                File.Delete(LoadingImageCustomPath);
            }
            config.CustomLoadingImage = CustomLoadingImage;
            config.LoadingImagePath = (CustomLoadingImage ? imgPath : LoadingImageDefaultPath);
        }



        /// <summary>
        /// Window title icon; the members down to SaveFormSmallPngImage follow the same load,
        /// import, delete and save rules as the loading image, with png files and the
        /// small_png_icon.png name.
        /// </summary>
        internal Image FormSmallPngImage { get => GetValue<Image>(); set => SetValue(value); }
        internal bool CustomFormSmallPngImage { get => GetValue<bool>(); set => SetValue(value); }

        [Computed(nameof(CustomFormSmallPngImage))]
        internal string FormSmallPngImageText
        {
            get
            {
                if (!CustomFormSmallPngImage)
                {
                    return "窗体标题图标会出现在窗体左上的标题位置，目前使用的是[系统默认]的图标，可以通过上方选择按钮上传100*100比例的png图片";
                }
                else
                {
                    return "窗体标题图标会出现在窗体左上的标题位置，目前使用的是[自定义]的图标，可以通过上方选择按钮上传100*100比例的png图片";
                }
            }
        }
        /// <summary>
        /// As with the gif import, only an existing first selection marks the icon as custom; the
        /// file is copied only at save time.
        /// </summary>
        internal async void importFormSmallPngImage(Window win)
        {
            OpenFileDialog openFile = new OpenFileDialog();
            FileDialogFilter filter = new FileDialogFilter();
            filter.Name = "pgn图片";
            filter.Extensions = "png";
            openFile.Filters.Add(filter);
            var r = await openFile.ShowAsync(win);
            if (r != null && r.Length > 0)
            {
                FormSmallPngImageUploadPath = r[0];
                if (File.Exists(FormSmallPngImageUploadPath))
                {
                    FormSmallPngImage = ResourceManager.GetImage(FormSmallPngImageUploadPath).Result;
                    CustomFormSmallPngImage = true;
                }
            }
        }
        internal string FormSmallPngImageUploadPath { get; set; }
        internal string FormSmallPngImageDefaultPath
        {
            get
            {
                return Path.Combine(Global.AppEnvironment.AppDomainPath, "small_png_icon.png");
            }
        }
        internal string FormSmallPngImageCustomPath
        {
            get
            {
                return Path.Combine(Global.AppEnvironment.CurProjectStaticStoreParentPath, "small_png_icon.png");
            }
        }
        [Computed(nameof(CustomFormSmallPngImage))]
        internal Visibility CustomFormSmallPngImageVisibility
        {
            get
            {
                if (!CustomFormSmallPngImage)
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
        /// Resets the in-memory state only; SaveFormSmallPngImage deletes the custom png when the
        /// flag is false.
        /// </summary>
        internal void deleteFormSmallPngImage(Window win)
        {
            var r = MessageBox.ShowSync("确定要删除自定义的窗体标题图标吗，删除后将恢复为系统默认图片？点击关闭为取消删除,OK为确定删除！");
            if (r != null && r is bool && (bool)r)
            {
                LoadDefaultFormSmallPngImage();
            }
        }
        private void LoadFormSmallPngImage()
        {
            if (File.Exists(FormSmallPngImageCustomPath))
            {
                FormSmallPngImage = ResourceManager.GetImage(FormSmallPngImageCustomPath).Result;
                CustomFormSmallPngImage = true;
            }
            else
            {
                LoadDefaultFormSmallPngImage();
            }
        }
        private void LoadDefaultFormSmallPngImage()
        {
            FormSmallPngImage = ResourceManager.GetImage(FormSmallPngImageDefaultPath).Result;
            CustomFormSmallPngImage = false;
            FormSmallPngImageUploadPath = "";
        }
        /// <summary>
        /// Copies the chosen png over the project copy, or deletes the project copy when the
        /// default is in use, then records the flag and the effective path in the config.
        /// </summary>
        private void SaveFormSmallPngImage(ExportSetupConfig config)
        {
            string imgPath = FormSmallPngImageCustomPath;
            if (CustomFormSmallPngImage && File.Exists(FormSmallPngImageUploadPath))
            {
                File.Copy(FormSmallPngImageUploadPath, imgPath, true);
            }
            if (!CustomFormSmallPngImage && File.Exists(FormSmallPngImageCustomPath))
            {
                File.Delete(FormSmallPngImageCustomPath);
            }
            config.CustomFormSmallPngImage = CustomFormSmallPngImage;
            config.FormSmallPngImagePath = (CustomFormSmallPngImage ? imgPath : FormSmallPngImageDefaultPath);
        }

        /// <summary>
        /// Installer desktop icon; same pattern as the other two images, using .ico files and the
        /// app_favicon.ico name.
        /// </summary>
        internal Image AppIcoImage { get => GetValue<Image>(); set => SetValue(value); }
        internal bool CustomAppIcoImage { get => GetValue<bool>(); set => SetValue(value); }

        [Computed(nameof(CustomAppIcoImage))]
        internal string AppIcoImageText
        {
            get
            {
                if (!CustomAppIcoImage)
                {
                    return "如果制作安装包的话安装桌面图标将出现在桌面上,目前使用的是[系统默认]的图标，通过选择按钮上传256*256比例的ico图片";
                }
                else
                {
                    return "如果制作安装包的话安装桌面图标将出现在桌面上，目前使用的是[自定义]的图标，通过选择按钮上传256*256比例的ico图片";
                }
            }
        }
        internal async void importAppIcoImage(Window win)
        {
            OpenFileDialog openFile = new OpenFileDialog();
            FileDialogFilter filter = new FileDialogFilter();
            filter.Name = "ico图片";
            filter.Extensions = "ico";
            openFile.Filters.Add(filter);
            var r = await openFile.ShowAsync(win);
            if (r != null && r.Length > 0)
            {
                AppIcoImageUploadPath = r[0];
                if (File.Exists(AppIcoImageUploadPath))
                {
                    AppIcoImage = ResourceManager.GetImage(AppIcoImageUploadPath).Result;
                    CustomAppIcoImage = true;
                }
            }
        }
        internal string AppIcoImageUploadPath { get; set; }
        internal string AppIcoImageDefaultPath
        {
            get
            {
                return Path.Combine(Global.AppEnvironment.AppDomainPath, "app_favicon.ico");
            }
        }
        internal string AppIcoImageCustomPath
        {
            get
            {
                return Path.Combine(Global.AppEnvironment.CurProjectStaticStoreParentPath, "app_favicon.ico");
            }
        }
        [Computed(nameof(CustomAppIcoImage))]
        internal Visibility CustomAppIcoImageVisibility
        {
            get
            {
                if (!CustomAppIcoImage)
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
        /// The custom ico is removed from disk only when SaveAppIcoImage later runs with the flag
        /// false.
        /// </summary>
        internal void deleteAppIcoImage(Window win)
        {
            var r = MessageBox.ShowSync("确定要删除自定义的安装桌面图标吗，删除后将恢复为系统默认图片？点击关闭为取消删除,OK为确定删除！");
            if (r != null && r is bool && (bool)r)
            {
                LoadDefaultAppIcoImage();
            }
        }
        private void LoadAppIcoImage()
        {
            if (File.Exists(AppIcoImageCustomPath))
            {
                AppIcoImage = ResourceManager.GetImage(AppIcoImageCustomPath).Result;
                CustomAppIcoImage = true;
            }
            else
            {
                LoadDefaultAppIcoImage();
            }
        }
        private void LoadDefaultAppIcoImage()
        {
            AppIcoImage = ResourceManager.GetImage(AppIcoImageDefaultPath).Result;
            CustomAppIcoImage = false;
            AppIcoImageUploadPath = "";
        }
        /// <summary>
        /// Same copy-or-delete step as the other images; the effective ico path ends up in
        /// config.AppIcoImagePath.
        /// </summary>
        private void SaveAppIcoImage(ExportSetupConfig config)
        {
            string imgPath = AppIcoImageCustomPath;
            if (CustomAppIcoImage && File.Exists(AppIcoImageUploadPath))
            {
                File.Copy(AppIcoImageUploadPath, imgPath, true);
            }
            if (!CustomAppIcoImage && File.Exists(AppIcoImageCustomPath))
            {
                File.Delete(AppIcoImageCustomPath);
            }
            config.CustomAppIcoImage = CustomAppIcoImage;
            config.AppIcoImagePath = (CustomAppIcoImage ? imgPath : AppIcoImageDefaultPath);
        }



        /// <summary>
        /// Collects every message passed to FromLogWriter over the model's lifetime; it is never
        /// cleared, so thisText grows with each line.
        /// </summary>
        StringBuilder sbLog = new StringBuilder();
        /// <summary>
        /// Sets the item lists and first-item defaults. Load may then replace the indexes with
        /// saved values.
        /// </summary>
        internal FormExportSetupModel()
        {
            ExportSetupPackageTypeItemList = new List<string>() { "绿色版安装包", "打包软件打安装包" };
            ExportSetupPackageTypeSelectIndex = 0;

            ExportSetupTypeItemList = new List<string>() { "导出独立安装包", "导出在线客户端" };
            ExportSetupTypeSelectIndex = 0;

        }
        internal string lb_dbText { get => GetValue<string>(); set => SetValue(value); }
        /// <summary>
        /// With no current project it only sets the label and returns, so no saved settings, global
        /// fields or images are loaded.
        /// </summary>
        internal void Load()
        {
            if (Global.AppEnvironment.CurProject == null)
            {
                lb_dbText = "没有项目";
                return;
            }
            else
            {
                lb_dbText = Global.AppEnvironment.CurProject.Name + " " + Global.AppEnvironment.CurProject.Title;
            }

            //这边加载下末次的配置赋值到窗体得了
            ZmHash packageConfig = ProjectConfig.ReadPackageConfigHash(Global.AppEnvironment.CurProject);
            // Each key is optional: a missing key leaves the constructor default (index 0,
            // HasCefRunTime false).
            if (packageConfig.ContainsKey("ExportSetupTypeSelectIndex"))
            {
                ExportSetupTypeSelectIndex = packageConfig.GetIntValue("ExportSetupTypeSelectIndex");
            }
            if (packageConfig.ContainsKey("ExportSetupPackageTypeSelectIndex"))
            {
                ExportSetupPackageTypeSelectIndex = packageConfig.GetIntValue("ExportSetupPackageTypeSelectIndex");
            }
            if (packageConfig.ContainsKey("ExportSetupHasCefRunTime"))
            {
                // Stored as an int, so any value above zero means true, matching the 1/0 written
                // by SavePackageConfig.
                HasCefRunTime = packageConfig.GetIntValue("ExportSetupHasCefRunTime") > 0;
            }

            SysGlobal sysGlobal = Global.AppEnvironment.CurGlobal;
            Manufacturer = sysGlobal.Manufacturer;
            WebsiteUrl = sysGlobal.WebsiteUrl;
            RunVersionCode = sysGlobal.RunVersionCode;

            LoadLoadingImage();
            LoadFormSmallPngImage();
            LoadAppIcoImage();
        }

        /// <summary>
        /// The config always gets the form values. The global record is written only when at least
        /// one of the three fields differs from the in-memory SysGlobal. The result is true when
        /// nothing changed, otherwise the result of dal.Update.
        /// </summary>
        private bool SaveCurProjectData(ExportSetupConfig config, StringBuilder sbrMsg)
        {
            SysGlobal g = Global.AppEnvironment.CurGlobal;
            bool isSave = false;
            config.Manufacturer = Manufacturer;
            if (g.Manufacturer != Manufacturer)
            {
                g.Manufacturer = Manufacturer;
                isSave = true;
            }
            config.WebsiteUrl = WebsiteUrl;
            if (g.WebsiteUrl != WebsiteUrl)
            {
                g.WebsiteUrl = WebsiteUrl;
                isSave = true;
            }
            config.RunVersionCode = RunVersionCode;
            if (g.RunVersionCode != RunVersionCode)
            {
                g.RunVersionCode = RunVersionCode;
                isSave = true;
            }
            if (isSave)
            {
                // Copies only the three edited fields onto a freshly selected record, so its other
                // fields keep what SelectSysGlobal returned.
                SysGlobal u = Global.AppEnvironment.SelectSysGlobal();
                u.Manufacturer = g.Manufacturer;
                u.WebsiteUrl = g.WebsiteUrl;
                u.RunVersionCode = g.RunVersionCode;
                //这边要取出数据集更新
                SysGlobalDal dal = new SysGlobalDal();
                return dal.Update(u, ref sbrMsg);
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Builds a new hash holding just these three keys, the same ones Load reads back. The CEF
        /// flag is written as 1 or 0.
        /// </summary>
        private void SavePackageConfig(ExportSetupConfig config)
        {
            ZmHash hash = new ZmHash();
            hash.Add("ExportSetupTypeSelectIndex", ExportSetupTypeSelectIndex);
            hash.Add("ExportSetupPackageTypeSelectIndex", ExportSetupPackageTypeSelectIndex);
            hash.Add("ExportSetupHasCefRunTime", HasCefRunTime ? 1 : 0);
            config.HasCefRunTime = HasCefRunTime;

            ProjectConfig.WritePackageConfigHash(hash, Global.AppEnvironment.CurProject);
        }


        /// <summary>
        /// Mirrors sbLog's full text after each FromLogWriter call.
        /// </summary>
        internal string thisText { get => GetValue<string>(); set => SetValue(value); }
        internal string Manufacturer { get => GetValue<string>(); set => SetValue(value); }
        internal string WebsiteUrl { get => GetValue<string>(); set => SetValue(value); }
        internal bool HasCefRunTime { get => GetValue<bool>(); set => SetValue(value); }
        internal string RunVersionCode
        {
            get => GetValue<string>(); set => SetValue(value);
        }
        /// <summary>
        /// Ignores the log type and percent; each message becomes one line of thisText.
        /// </summary>
        private void FromLogWriter(LogType logType, string Msg, int percent)
        {
            sbLog.AppendLine(Msg);
            thisText = sbLog.ToString();
        }
        internal void closeWin(Window win)
        {
            win.Close();
        }
        internal void setupToolSet(Window win)
        {
            FormSetupTool.NewWin().ShowDialog(win);
        }
        internal void cb_ExportSetupType_SelectedIndexChanged(object win, object e)
        {

        }
        /// <summary>
        /// Builds a config stamped with the current time from the two selected indexes and saves
        /// it; the success message is skipped only when CheckAndSaveData returns false.
        /// </summary>
        private void saveWin(Window win)
        {
            StringBuilder sbrMsg = new StringBuilder();
            ExportSetupConfig config = new ExportSetupConfig()
            {
                ExportType = (ExportSetupType)ExportSetupTypeSelectIndex,
                ExportDateTime = DateTime.Now,
                PackageType = (ExportSetupPackageType)ExportSetupPackageTypeSelectIndex
            };
            if (!CheckAndSaveData(config, sbrMsg))
            {
                return;
            }
            MessageBox.Show("保存成功！");
        }
        /// <summary>
        /// Saves first, exactly as saveWin does, so image files, package config and global data are
        /// written even if the tool check or the export below fails.
        /// </summary>
        private void saveAndExportWin(Window win)
        {
            StringBuilder sbrMsg = new StringBuilder();
            ExportSetupConfig config = new ExportSetupConfig()
            {
                ExportType = (ExportSetupType)ExportSetupTypeSelectIndex,
                ExportDateTime = DateTime.Now,
                PackageType = (ExportSetupPackageType)ExportSetupPackageTypeSelectIndex
            };
            if (!CheckAndSaveData(config, sbrMsg))
            {
                return;
            }

            // Only the ThirdParty package type needs the external tool path. A failed check shows
            // its message together with the collected details, and no export runs.
            if (config.PackageType == ExportSetupPackageType.ThirdParty)
            {
                string toolPath = "";
                if (ExportSetupTool.CheckAndGetToolPath(ref toolPath, sbrMsg))
                {
                    config.WixToolPath = toolPath;
                }
                else
                {
                    MessageBox.Show("打包工具路径检查失败，请点击打包工具设置进行设置！" + sbrMsg.ToString());
                    return;
                }
            }

            // The delegate receives a log writer from the task window and runs the export with it,
            // so progress is reported there.
            TaskShowFormModel taskShowFormModel = new TaskShowFormModel();
            TaskShowForm taskShowForm = TaskShowForm.NewWin(taskShowFormModel);
            taskShowFormModel.DelTaskshowProcess = delegate (DelLogWriter logWriter)
            {
                try
                {
                    if (ExportSetupTool.ExecExportSetup(Global.AppEnvironment.CultureTag, config, logWriter, Global.AppEnvironment.CurGlobal, sbrMsg))
                    {

                        // On success, opens Explorer on the folder held in
                        // config.ExportOutputPath.
                        System.Diagnostics.Process.Start("explorer.exe", config.ExportOutputPath);
                    }
                    else
                    {
                        MessageBox.Show("导出安装打包失败！" + sbrMsg.ToString());
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("导出安装打包过程中出现了异常！" + ex.Message + "   " + sbrMsg.ToString());
                }
                // Reached after success, failure or a caught exception, so the progress window is
                // closed in every case.
                taskShowForm.closeWin(win);
                return;
            };
            // Blocks until the task window closes.
            taskShowForm.ShowDialogSync(win);
        }
        /// <summary>
        /// Returns false only when there is no current project. The images are saved first so their
        /// paths are in the config, then the package settings and finally the global data.
        /// </summary>
        private bool CheckAndSaveData(ExportSetupConfig config, StringBuilder sbrMsg)
        {
            if (Global.AppEnvironment.CurProject == null)
            {
                MessageBox.Show("没有可以导出安装打包的项目");
                return false;
            }
            SaveLoadingImage(config);
            SaveAppIcoImage(config);
            SaveFormSmallPngImage(config);
            SavePackageConfig(config);
            SaveCurProjectData(config, sbrMsg);

            return true;
        }
        /// <summary>
        /// Returns true for any name.
        /// </summary>
        private bool checkNewName(string newName)
        {
            return true;
        }
    }
}
