using System;

namespace com.jalvanix.ixritec.cpfcef
{
    /// <summary>
    /// 新开窗体请求：返回 true 表示已处理（不再打开浏览器自己的窗体）
    /// </summary>
    public delegate bool BeforeNewWindowRequested(string url, object context);

    /// <summary>
    /// 页面传回的HTML
    /// </summary>
    public delegate void ReceiveHtmlDel(string html);

    /// <summary>
    /// 打印结束：isOk 是否成功，msg 为文件路径或出错消息
    /// </summary>
    public delegate void CommonPrintFinished(bool isOk, string msg);

    /// <summary>
    /// 浏览器控件的共同操作，CEF（CefWebView）和 WebView2 都实现它，窗体只通过它操作当前页
    /// </summary>
    public interface ICommonWebView
    {
        string Url { get; set; }
        string Title { get; set; }
        ReceiveHtmlDel ReceiveHtml { get; set; }
        /// <summary>
        /// 加载完成事件
        /// </summary>
        event EventHandler<EventArgs> LoadCompleted;
        void RaiseReceiveHtml(string html);
        bool CanGoBack();
        void GoBack();
        bool CanGoForward();
        void GoForward();
        void Refresh();
        void ShowDev();
        string GetHtmlString();
        string ExecJavaScriptReturnValue(string script);
        void ExecJavaScript(string script);
        void Print(CommonPrintSettings printSettings);
        void PrintToPdf(string pdfFilePath, CommonPrintSettings printSettings);
    }
}
