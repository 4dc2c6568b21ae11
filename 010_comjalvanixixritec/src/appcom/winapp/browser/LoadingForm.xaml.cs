// 您的应用程序命名空间
namespace com.jalvanix.ixritec.appcom.winapp.browser
;
using System.Collections.Concurrent;
using System.Net.Http;
using System.Windows;
using com.jalvanix.ixritec.cpfcef;

using CPF.Controls;
using CPF.Design;
using CPF.Drawing;
using CPF.Shapes;
using ICSharpCode.SharpZipLib.Zip;
public class LoadingForm : CPF.Controls.Window
{
    /// <summary>
    /// Reads the loading image and applies WebViewRunTime's resources before layout, then fills an
    /// 800×450 frame with that picture.
    /// </summary>
    protected override void InitializeComponent()
    {
       Image img= WebViewRunTime.Current.LoadingImage;
        WebViewRunTime.LoadResourceFormWindow(this);
        base.Title = "加载中...";
        this.Width = 800;
        this.Height = 450;
        this.Background = null;
        #region layout
        this.Children.Add(
            new CPF.Controls.WindowFrame(this,new CPF.Controls.Panel() {  Width = "100%",  Height = "100%", 
                Children = 
                {
                   new CPF.Controls.Picture(){  Width = "100%",  Height = "100%" ,  Source = img ,MarginTop=0,MarginLeft=0},
                     
                    },}) {MinimizeBox=false});

        if (DesignMode)
        {

        }
        #endregion
    }

    /// <summary>
    /// Requires a LoadingFormModel as DataContext; its StartTask does nothing.
    /// </summary>
    protected override void OnInitialized()
    {
        base.OnInitialized();

        ((LoadingFormModel)DataContext).StartTask();
    }


    public static LoadingForm NewWin()
    {
        return NewWin(new LoadingFormModel());

    }

    /// <summary>
    /// Dispatches Close to the main thread, so callers on other threads can close this window.
    /// </summary>
    public void closeWin(CPF.Controls.Window win)
    {
     
        CPF.Threading.Dispatcher.MainThread.Invoke(() =>
        {
            this.Close();

        });

    }

    /// <summary>
    /// Load runs before the form is built; for LoadingFormModel it does nothing.
    /// </summary>
    public static LoadingForm NewWin(LoadingFormModel mainModel)
    {
        mainModel.Load();
        LoadingForm win = new LoadingForm()
        {
            DataContext = mainModel,
            CommandContext=mainModel,

        };
        return win;
    }
}
