/*
 * Adapts CPF.Cef's WebBrowser to the ICommonWebView interface. When CEF asks for a client, the
 * view installs the CPF render, display, dialog, menu and load handlers plus
 * CefWebViewLifeSpanHandler, which sends popups to NewWindowRequested, and folds LoadEnd and
 * LoadError into one LoadCompleted routed event. Scripts run through ExecuteJavaScript, either
 * blocking for a string result or not waiting. Printing and PDF export report back through
 * CommonPrintSettings.OnPrintFinished, the latter via MyCefPdfPrintCallback.
 */
using CPF.Cef;
using System;
using CPF;

namespace com.jalvanix.ixritec.cpfcef
{
    internal class CefWebView:WebBrowser, ICommonWebView
    {

        /// <summary>
        /// 忽视用户的新开窗体浏览器的设置
        /// </summary>
        public BeforeNewWindowRequested NewWindowRequested { get; set; }


        /// <summary>
        /// Delegate fired by RaiseReceiveHtml; when it is unset the HTML is dropped.
        /// </summary>
        public ReceiveHtmlDel ReceiveHtml
        {
            get;
            set;
        }

        /// <summary>
        /// 静态核心触发框架获取到HTML
        /// </summary>
        /// <param name="html"></param>
        public void RaiseReceiveHtml(string html)
        {
            if (ReceiveHtml != null)
            {
                ReceiveHtml(html);
            }
        }


        /// <summary>
        /// Returns the name unchanged; subclasses can override it to map the name.
        /// </summary>
        public virtual string GetCallBackFunName(string shortName)
        {
         return shortName;
        }

        protected override CpfCefClient OnCreateWebBrowser(CefBrowserSettings settings)
        {
            // Pages that declare no charset are decoded as UTF-8.
            settings.DefaultEncoding = "utf-8";

            CpfCefClient r = new CpfCefClient(this);
            r.RenderHandler = new CpfCefRenderHandler();
            r.DisplayHandler = new CpfCefDisplayHandler();
            r.JSDialogHandler = new CpfCefJSDialogHandler();
            r.LifeSpanHandler = new CefWebViewLifeSpanHandler();
            r.ContextMenuHandler = new CpfCefContextMenuHandler();
            r.LoadHandler = new CpfCefLoadHandler();
            // Subscribed here, when the client is created, so no load is relayed as LoadCompleted
            // before this runs.
            this.LoadEnd += CefWebView_LoadEnd;
            this.LoadError += CefWebView_LoadError;
            return r;
        }

        private void CefWebView_LoadError(object sender, LoadErrorEventArgs e)
        {
            // A failed load raises LoadCompleted too, passing the LoadErrorEventArgs, so handlers
            // must inspect the argument type to tell success from failure.
            RaiseEvent(ref e, nameof(LoadCompleted));
        }

        private void CefWebView_LoadEnd(object sender, LoadEndEventArgs e)
        {
            RaiseEvent(ref e, nameof(LoadCompleted));
        }
        /// <summary>
        /// 加载完成事件
        /// </summary>
        public event EventHandler<EventArgs> LoadCompleted
        {
            add
            {
                // Handlers are kept under the event's name, the same key RaiseEvent uses in the
                // two relays above.
                this.AddHandler(value, nameof(LoadCompleted));
            }
            remove
            {
                this.RemoveHandler(value, nameof(LoadCompleted));
            }
        }

        public virtual string GetHtmlString()
        {
            return ExecJavaScriptReturnValue("document.getElementsByTagName('html')[0].outerHTML");
        }

        public virtual string ExecJavaScriptReturnValue(string script)
        {
            // .Result blocks the caller until the script finishes; a null result becomes an empty
            // string.
            object r= this.ExecuteJavaScript(script).Result;
            if (r!=null)
                return r.ToString();

            return "";
        }


        public virtual void ExecJavaScript(string script)
        {
            // Starts the script without waiting, and its result is discarded.
            this.ExecuteJavaScript(script);
        }

        public void Print(CommonPrintSettings printSettings)
        {
            // OnPrintFinished is called right after the print request is issued, with true and an
            // empty string, whatever the outcome of the print.
            this.BrowserHost.Print();
            if (printSettings != null)
            {
                if (printSettings.OnPrintFinished != null)
                {
                    printSettings.OnPrintFinished(true,"");//回个假消息。

                }

            }
        }

        public void PrintToPdf(string pdfFilePath, CommonPrintSettings printSettings)
        {
            // Default PDF settings are used; printSettings only supplies the completion callback.
            CefPdfPrintSettings pdfPrintSettings = new CefPdfPrintSettings();
            MyCefPdfPrintCallback printCallback = new MyCefPdfPrintCallback();
            printCallback.PrintSettings = printSettings;
            this.BrowserHost.PrintToPdf(pdfFilePath, pdfPrintSettings, printCallback);
        }

        /// <summary>
        /// The explicit interface members below forward to the WebBrowser's own members.
        /// </summary>
        string ICommonWebView.Url { get => Url; set => Url = value; }
        string ICommonWebView.Title
        {
            get
            {
               return Title;
            }
            set
            {
                Title = value;
            }
        }

        bool ICommonWebView.CanGoBack()
        {
            return CanGoBack();
        }

        void ICommonWebView.GoBack()
        {
        
            GoBack();
        }

        bool ICommonWebView.CanGoForward()
        {
           return CanGoForward();
        }

        void ICommonWebView.GoForward()
        {
            GoForward();
        }

        void ICommonWebView.Refresh()
        {
         Refresh();
        }

        void ICommonWebView.ShowDev()
        {
          
            ShowDev();
        }
    }


    public class MyCefPdfPrintCallback : CefPdfPrintCallback
    {

        public CommonPrintSettings PrintSettings { get; set; }


        protected override void OnPdfPrintFinished(string path, bool ok)
        {
           // Forwards CEF's result as (ok, path); with no settings or no callback the result is
           // dropped.
           if ( PrintSettings != null && PrintSettings.OnPrintFinished != null)
            {
                PrintSettings.OnPrintFinished(ok, path);
            }

        }
    }

    public class CommonPrintSettings
    {

        public CommonPrintFinished OnPrintFinished { get; set; }
    }
    
}
