/*
 * Holds the WiX setup window's bound state and its command handlers. Load fills the project label
 * and the bin path before the window is built, the buttons call the handlers by name with the
 * window as argument, and saveWin passes the edited path to ExportSetupTool, closing the window
 * only when the check succeeds.
 */
using CPF;
using CPF.Controls;
using QuanoTec.AppTools;

namespace QuanoTec.FormLib.CommonTools
{
    internal class FormSetupToolModel : CpfObject
    {
        internal int SetupToolTypeSelectIndex { get => GetValue<int>(); set => SetValue(value); }

        internal FormSetupToolModel()
        {

            SetupToolTypeSelectIndex = 0;
        }

        internal string lb_dbText { get => GetValue<string>(); set => SetValue(value); }



        internal void Load()
        {
            // With no current project the label shows a placeholder; otherwise it shows the name
            // and title joined by a space.
            if (QuanoTec.Sys.Global.AppEnvironment.CurProject == null)
            { lb_dbText = "没有项目"; }
            else
            {
                lb_dbText = QuanoTec.Sys.Global.AppEnvironment.CurProject.Name + " " + QuanoTec.Sys.Global.AppEnvironment.CurProject.Title;
            }

            // Prefills the bound path box from ExportSetupTool.
            WixToolsetBinPath = ExportSetupTool.GetToolPathOrDefault();
        }








        internal string WixToolsetBinPath { get => GetValue<string>(); set => SetValue(value); }

        internal string thisText { get => GetValue<string>(); set => SetValue(value); }

        internal void closeWin(Window win)
        {
            win.Close();
        }

        internal void downhome(Window win)
        {
            OpenUrl("https://github.com/wixtoolset/wix3/releases/tag/wix3141rtm");
        }
        internal void downzhuma(Window win)
        {
            OpenUrl("https://downloads.example/soft/thirdPartyTools/wix314.exe");
        }
        internal void opengithubwix3(Window win)
        {
            OpenUrl("https://github.com/wixtoolset/wix3");
        }
        internal void openhome(Window win)
        {
            OpenUrl("https://wixtoolset.org/");
        }
        internal void OpenUrl(string url)
        {
            // On Windows the URL is passed to explorer.exe; elsewhere shell execution opens it
            // with the default handler.
            if (Sys.Global.AppEnvironment.IsWindows)
            {
                System.Diagnostics.Process.Start("explorer.exe", url);
            }
            else
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(url) { UseShellExecute = true });
        }

        private void saveWin(Window win)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // sb gathers the text shown on failure; on success a blocking message comes before
            // closing.
            if(ExportSetupTool.CheckAndSaveToolPath(WixToolsetBinPath, sb))
            {
                MessageBox.ShowSync("检查并保存成功！");
                win.Close();
            }
            else
            {
                MessageBox.Show(sb.ToString());
            }
        }
    }
}
