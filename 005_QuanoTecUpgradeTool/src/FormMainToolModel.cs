/*
 * Supplies the model behind the main tool window. NewWin creates and loads a FormMainToolModel,
 * then sets it as both DataContext and CommandContext, so the buttons' click commands reach the
 * model's methods of the same names. genFileUpdateConfig writes a JSON file dictionary for the
 * "all" and "x64" subfolders of one root folder, then a version config at that root.
 */
using CPF;
using CPF.Controls;
using System.IO;
using QuanoTec.UpgradeCommon;

namespace QuanoTec.UpgradeTool
{
    partial class FormMainTool
    {
        internal static FormMainTool NewWin()
        {
            var model = new FormMainToolModel();
            // Load runs before the window exists, so lb_dbText already holds its placeholder text
            // when the window is shown.
            model.Load();
            return new FormMainTool()
            {
                DataContext = model,
                CommandContext = model
            };
        }
    }

    class FormMainToolModel : CpfObject
    {
        internal FormMainToolModel()
        {
        }

        internal string lb_dbText
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }

        internal void Load()
        {
            lb_dbText = "没有项目";
        }

        internal string thisText
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }
        internal string txt_oldText
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }
        internal string txt_newText
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }

        internal void closeWin(Window win)
        {
            win.Close();
        }

        private void genFileUpdateConfig(Window win)
        {
            string rootDir = "D:\\Project\\upftp";
            // 目录由设置给出：环境变量 QUANOTEC_UPGRADE_ROOT，未设置时为原目录
            rootDir = System.Environment.GetEnvironmentVariable("QUANOTEC_UPGRADE_ROOT") ?? rootDir;
            FileUpdateConfig fileUpdateConfig = new FileUpdateConfig();
            fileUpdateConfig.DirPath = Path.Combine(rootDir, "all");

            var fileDic = fileUpdateConfig.GenFileHashDic();
            fileUpdateConfig.SaveJson(fileDic);

            fileUpdateConfig = new FileUpdateConfig();
            fileUpdateConfig.DirPath = Path.Combine(rootDir, "x64");
            fileDic = fileUpdateConfig.GenFileHashDic();
            fileUpdateConfig.SaveJson(fileDic);

            var configInfo = new ConfigInfo();
            // fileUpdateConfig was reassigned above, so DirPath here is the x64 folder and the
            // version is read from rootDir\x64 joined with VersionFileName.
            configInfo.SetVersionByFilePath(Path.Combine(fileUpdateConfig.DirPath, ConfigInfo.VersionFileName));
            configInfo.SaveJson(rootDir);

            MessageBox.Show("完成", null, null);
        }

        private void apputilToMd(Window win)
        {
            MessageBox.Show("完成", null, null);
        }

        private void downWin(Window win)
        {
            FileUpdateConfig fileUpdateConfig = new FileUpdateConfig();
            fileUpdateConfig.DirPath = "F:\\test";
            // Reads the saved dictionary back from a fixed folder and takes its entry count.
            var dic = fileUpdateConfig.LoadJson();
            var i = dic.Count;
        }
    }
}
