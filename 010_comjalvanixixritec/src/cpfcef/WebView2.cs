using CPF;
using CPF.Controls;
using Microsoft.Web.WebView2.Core;
using System;
using System.Collections.Generic;

namespace com.jalvanix.ixritec.cpfcef
{
    /// <summary>
    /// CPF 中承载 WebView2 的浏览器控件。控件初始化时创建 CoreWebView2（用 WebView2Environment，没有时新建），
    /// 创建后调用 AfterCreateCoreWebView2，子类在那里挂接资源请求等处理；在此之前设置的 Url 创建后再导航。
    /// </summary>
    public class WebView2 : Control, ICommonWebView
    {
        /// <summary>
        /// 创建完成后的控制器，未创建时为 null
        /// </summary>
        protected CoreWebView2Controller _controller;

        public CoreWebView2Environment WebView2Environment { get; set; }

        public string UserAgent { get; set; }

        /// <summary>
        /// 新开窗体请求，返回 true 时不再打开新窗体
        /// </summary>
        public BeforeNewWindowRequested NewWindowRequested { get; set; }

        public ReceiveHtmlDel ReceiveHtml { get; set; }

        public string Url
        {
            get { return GetValue<string>(); }
            set
            {
                SetValue(value);
                if (_controller != null && !string.IsNullOrEmpty(value) && value != _controller.CoreWebView2.Source)
                {
                    _controller.CoreWebView2.Navigate(value);
                }
            }
        }

        public string Title
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }

        protected override void OnInitialized()
        {
            base.OnInitialized();
            CreateCoreWebView2();
        }

        private async void CreateCoreWebView2()
        {
            if (WebView2Environment == null)
            {
                WebView2Environment = await CoreWebView2Environment.CreateAsync();
            }
            var controller = await WebView2Environment.CreateCoreWebView2ControllerAsync(IntPtr.Zero);
            var core = controller.CoreWebView2;
            if (!string.IsNullOrEmpty(UserAgent))
            {
                core.Settings.UserAgent = UserAgent;
            }
            core.NewWindowRequested += (s, e) =>
            {
                if (NewWindowRequested != null)
                {
                    e.Handled = NewWindowRequested(e.Uri, this);
                }
            };
            core.DocumentTitleChanged += (s, e) => Title = core.DocumentTitle;
            core.NavigationCompleted += (s, e) =>
            {
                SetValue(core.Source, nameof(Url));
                var args = new EventArgs();
                RaiseEvent(ref args, nameof(LoadCompleted));
            };
            _controller = controller;
            AfterCreateCoreWebView2(controller);
            if (!string.IsNullOrEmpty(Url))
            {
                core.Navigate(Url);
            }
        }

        /// <summary>
        /// CoreWebView2 创建之后调用，重写时挂接事件
        /// </summary>
        public virtual void AfterCreateCoreWebView2(CoreWebView2Controller _controller)
        {
        }

        /// <summary>
        /// 加载完成事件
        /// </summary>
        public event EventHandler<EventArgs> LoadCompleted
        {
            add { AddHandler(value, nameof(LoadCompleted)); }
            remove { RemoveHandler(value, nameof(LoadCompleted)); }
        }

        public void RaiseReceiveHtml(string html)
        {
            if (ReceiveHtml != null)
            {
                ReceiveHtml(html);
            }
        }

        public bool CanGoBack()
        {
            return _controller != null && _controller.CoreWebView2.CanGoBack;
        }

        public void GoBack()
        {
            _controller?.CoreWebView2.GoBack();
        }

        public bool CanGoForward()
        {
            return _controller != null && _controller.CoreWebView2.CanGoForward;
        }

        public void GoForward()
        {
            _controller?.CoreWebView2.GoForward();
        }

        public void Refresh()
        {
            _controller?.CoreWebView2.Reload();
        }

        public void ShowDev()
        {
            _controller?.CoreWebView2.OpenDevToolsWindow();
        }

        public virtual string GetHtmlString()
        {
            return ExecJavaScriptReturnValue("document.getElementsByTagName('html')[0].outerHTML");
        }

        /// <summary>
        /// 脚本结果是JSON，字符串结果去掉引号返回；null 返回空串
        /// </summary>
        public virtual string ExecJavaScriptReturnValue(string script)
        {
            if (_controller == null)
            {
                return "";
            }
            string r = _controller.CoreWebView2.ExecuteScriptAsync(script).Result;
            if (string.IsNullOrEmpty(r) || r == "null")
            {
                return "";
            }
            if (r.StartsWith("\""))
            {
                return System.Text.Json.JsonSerializer.Deserialize<string>(r);
            }
            return r;
        }

        public virtual void ExecJavaScript(string script)
        {
            _controller?.CoreWebView2.ExecuteScriptAsync(script);
        }

        /// <summary>
        /// WebView2 没有直接送打印机的接口，打印结束按打印到PDF的结果回调
        /// </summary>
        public void Print(CommonPrintSettings printSettings)
        {
            PrintToPdf(System.IO.Path.GetTempFileName(), printSettings);
        }

        public async void PrintToPdf(string pdfFilePath, CommonPrintSettings printSettings)
        {
            bool ok = _controller != null && await _controller.CoreWebView2.PrintToPdfAsync(pdfFilePath);
            if (printSettings != null && printSettings.OnPrintFinished != null)
            {
                printSettings.OnPrintFinished(ok, pdfFilePath);
            }
        }
    }
}
