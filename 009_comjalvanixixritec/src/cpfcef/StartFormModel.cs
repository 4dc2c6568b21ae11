/*
 * Home button handler that points the main form's browser at ZmCefApp's home address.
 */
namespace com.jalvanix.ixritec.cpfcef
{
    public class StartFormModel : StartFormModelBase
    {

        public void btn_runHomePage_Click(object e)
        {
            MainForm.webBrowser.Url = appcom.winapp.browser.ZmCefApp.Instance.HomeRun;
        }
    }
}
