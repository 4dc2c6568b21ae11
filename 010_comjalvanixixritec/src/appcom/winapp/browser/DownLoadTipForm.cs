// 您的应用程序命名空间
namespace com.jalvanix.ixritec.appcom.winapp.browser
;
using System.Collections.Concurrent;
using System.Net.Http;
using System.Windows;

using CPF.Controls;
using CPF.Design;
using CPF.Drawing;
using CPF.Shapes;
using ICSharpCode.SharpZipLib.Zip;
public class DownLoadTipForm : CPF.Controls.Window
{
    /// <summary>
    /// Builds a fixed 600×400 frame whose text block binds to the model's MsgText and whose two
    /// buttons call the model's confirmTask and cancelTask by name, passing this window as Root.
    /// </summary>
    protected override void InitializeComponent()
    {
        base.LoadStyleFile("res://QuanoTec.CpfWebView/Stylesheet1.css");
        base.Title = "下载提示";
        this.Width = 600;
        this.Height = 400;
        this.Background = null;
        #region layout
        this.Children.Add(
            new CPF.Controls.WindowFrame(this,new CPF.Controls.Panel() {  Width = "100%",  Height = "100%", 
                Children = 
                {
                    new CPF.Controls.TextBlock() { MarginLeft=19,MarginTop=50,Height=260,Width=550,
                        Bindings = { { "Text","MsgText" } } },
                    new CPF.Controls.Button() { 
                        Classes = "primary",
                        Commands = {{ "Click","confirmTask",Root }},  
                        MarginLeft = 200,  Height = 38,  MarginTop = 315,  Width = 89, Content="自动下载", },
                     new CPF.Controls.Button() { 
                        Commands = {{ "Click","cancelTask",Root }},  
                        MarginLeft = 300,  Height = 38,  MarginTop = 315,  Width = 89, Content="退出程序", },
                    },}) {MinimizeBox=false});

        if (DesignMode)
        {

        }
        #endregion
    }

    /// <summary>
    /// Expects DataContext to be a DownLoadTipFormModel; a null or other context throws here.
    /// </summary>
    protected override void OnInitialized()
    {
        base.OnInitialized();

        ((DownLoadTipFormModel)DataContext).StartTask();
    }


    public static DownLoadTipForm NewWin()
    {
        return NewWin(new DownLoadTipFormModel());

    }

    /// <summary>
    /// Closes through the main-thread dispatcher, so the download task can call it from a non-UI
    /// thread.
    /// </summary>
    public void closeWin(CPF.Controls.Window win)
    {
     
        CPF.Threading.Dispatcher.MainThread.Invoke(() =>
        {
            this.Close();

        });

    }

    /// <summary>
    /// Load runs before the form is built, so the prompt text is already set when the binding first
    /// reads it.
    /// </summary>
    public static DownLoadTipForm NewWin(DownLoadTipFormModel mainModel)
    {
        mainModel.Load();
        DownLoadTipForm win = new DownLoadTipForm()
        {
            DataContext = mainModel,
            CommandContext=mainModel,

        };
        return win;
    }
}
