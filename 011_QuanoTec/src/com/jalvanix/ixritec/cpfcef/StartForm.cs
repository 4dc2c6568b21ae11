/*
 * Start form that points its webBrowser at the runtime's StartUrl once initialization finishes and
 * again whenever the home-page handler runs, and supplies no after-tabs buttons.
 */
using CPF;
using CPF.Controls;
using CPF.Input;
using CPF.Mvvm;
using CPF.Shapes;
using CPF.Threading;
using System.Collections.Generic;
using QuanoTec.ZMDataLib;
using QuanoTec.IxriTec;
using QuanoTec.IxriTec.AppCom.WinApp.XML;
using DispatcherTimer = CPF.Threading.DispatcherTimer;

namespace com.jalvanix.ixritec.cpfcef
{
    class StartForm : StartFormBase
    {
        public override Dictionary<string, string> GetAfterTabsBtnDictionary()
        {
            // A new empty dictionary on each call, so no buttons are added.
            Dictionary<string, string> dict = new Dictionary<string, string>();
            return dict;
        }
        protected override void OnInitialized()
        {
            // Base initialization runs before the URL is set.
            base.OnInitialized();
            webBrowser.Url = WebViewRunTime.Current.StartUrl;
        }

        public override void runHomePageClick(CpfObject obj, object eventArgs)
        {
            webBrowser.Url = WebViewRunTime.Current.StartUrl;
        }
    }
}
