using System.Reflection;
using CPF;
using CPF.Controls;
using com.jalvanix.ixritec.appcom.winapp.browser;
using com.jalvanix.ixritec.cpfcef;

namespace QuanoTec.CloudPrint
{
    /// <summary>
    /// 云打印主窗体：单页显示本程序的首页（打印机、监听地址、消息），打印任务在它的浏览器里打开打印页
    /// </summary>
    class StartForm : StartFormBase
    {
        protected override void OnInitialized()
        {
            base.OnInitialized();
            // 打印任务通过它加载打印页
            ZmCefApp.Instance.CurWebBrowser = webBrowser;
            webBrowser.Url = ZmCefApp.Instance.GetStartUrl();
        }

        public override void runHomePageClick(CpfObject obj, object eventArgs)
        {
            webBrowser.Url = ZmCefApp.Instance.GetStartUrl();
        }

        /// <summary>
        /// 执行主窗体上名为 name 的无参方法（页面通过 doCommand 调用），没有该方法时不做什么
        /// </summary>
        internal void doCommand(string name)
        {
            var method = GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
            method?.Invoke(this, null);
        }

        internal void showMessage(string msg)
        {
            MessageBox.Show(msg);
        }

        /// <summary>
        /// 打印设置
        /// </summary>
        internal void printSet()
        {
            FormPrintSet.NewWin().ShowDialog(this);
        }

        /// <summary>
        /// 打印日志
        /// </summary>
        internal void printLog()
        {
            FormPrintLog.NewWin().ShowDialog(this);
        }

        /// <summary>
        /// 通过本机的 WebSocket 服务发一个测试打印
        /// </summary>
        internal void testPrint()
        {
            ZmCefApp.Instance.testWebSocketClick();
        }
    }

    /// <summary>
    /// 主窗体模型：页面脚本可调用的打印功能
    /// </summary>
    class StartFormModel : StartFormModelBase
    {
        /// <summary>
        /// 当前打印页已准备好，打印成PDF后送打印机
        /// </summary>
        [CPF.Cef.JSFunction]
        public string nativePrint(string cfg)
        {
            return ZmCefApp.Instance.nativePrint(MainForm.webBrowser, cfg);
        }

        [CPF.Cef.JSFunction]
        public string queryMsgs(string options)
        {
            return ZmCefApp.Instance.queryMsgs(options);
        }

        [CPF.Cef.JSFunction]
        public string doCommand(string name)
        {
            return ZmCefApp.Instance.doCommand(name);
        }
    }
}
