/*
 * WebView2 view that serves the app's own scheme. It filters requests for the configured scheme
 * and domain, copies each one into a WebView2ResourceRequest and answers it from
 * ZmResourceHandler. Cookies pass between the browser's cookie manager and the request on the way
 * in and the way out. It also echoes string web messages back through an alert and exposes a COM
 * host object to page script.
 */
using com.jalvanix.ixritec.appcom.winapp.browser;
using com.jalvanix.ixritec.appcom.winapp.resource;
using CPF;
using CPF.Cef;
using CPF.Controls;
using CPF.Input;
using CPF.Mac;
using CPF.Shapes;
using CPF.Skia;
using CPF.Threading;
using CPF.Windows;
using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
namespace com.jalvanix.ixritec.cpfcef
{
    public class LannoMexView2 : WebView2
    {
        public void InvokeJS()
        {
            // Needs _controller to exist, so it only works after AfterCreateCoreWebView2 has run.
            this._controller.CoreWebView2.AddHostObjectToScript("myObject", new MyObject());
        }
        public override void AfterCreateCoreWebView2(CoreWebView2Controller _controller)
        {
            _controller.CoreWebView2.WebMessageReceived += CoreWebView2_WebMessageReceived;
            _controller.CoreWebView2.AddWebResourceRequestedFilter($"{appcom.winapp.browser.ZmCefApp.Instance.SchemeName}://{appcom.winapp.browser.ZmCefApp.Instance.CommonDomainName}" + "*", Microsoft.Web.WebView2.Core.CoreWebView2WebResourceContext.All);
            _controller.CoreWebView2.WebResourceRequested += CoreWebView2_WebResourceRequested;
            _controller.CoreWebView2.NavigationStarting += CoreWebView2_NavigationStarting;
            _controller.CoreWebView2.NavigationCompleted += CoreWebView2_NavigationCompleted;
            // Page script reaches this object through chrome.webview.hostObjects under the name
            // myObject.
            _controller.CoreWebView2.AddHostObjectToScript("myObject", new MyObject());
            // Handlers are wired before the base call so they are already in place for anything
            // the base setup triggers.
            base.AfterCreateCoreWebView2(_controller);
        }

        public object thisObject = new object();

        private void CoreWebView2_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
        {
           
        }

        private void CoreWebView2_NavigationStarting(object sender, CoreWebView2NavigationStartingEventArgs e)
        {
            
        }

        private async void CoreWebView2_WebResourceRequested(object sender, CoreWebView2WebResourceRequestedEventArgs e)
        {
            {
                var request = e.Request;
                // The deferral holds the request open across the awaits below. e.Response must be
                // set before the using block disposes it, or the browser gets no custom response.
                var deferral = e.GetDeferral();
                using (deferral)
                {
                    var newMethod = request.Method;

                    byte[] bodyData = null;

                    String[] accepts = null;

                    NameValueCollection formEntryList = new NameValueCollection();

                    // NameValueCollection.Add appends to an existing key, so repeated header names
                    // keep all their values under one key.
                    if (request.Headers != null)
                    {
                        foreach (var keyValuePair in request.Headers)
                        {
                            formEntryList.Add(keyValuePair.Key, keyValuePair.Value);
                        }
                    }

                    // Only POST bodies are read; any other method passes null body data.
                    if (newMethod == "POST" && request.Content != null)
                    {

                        var requestContent = request.Content;
                        using (var stream = new MemoryStream())
                        {

                            // Copy the content to the buffer

                            requestContent.CopyTo(stream);

                            bodyData = stream.ToArray();
                        }
                    }

                    // new Uri throws on a malformed request URI before any response is set.
                    var zmrequest = new WebView2ResourceRequest(new Uri(request.Uri), request.Method, formEntryList, bodyData, accepts, request);

                    // Cookies are fetched for the view's current Url, not for the requested
                    // resource's URI.
                    zmrequest.LoadCookieList(await this._controller.CoreWebView2.CookieManager.GetCookiesAsync(this.Url));

                    ZmResourceResponse zmresponse =  await ZmResourceHandler.GetResourceResponseStaticAsync(zmrequest);

                    // The numeric status comes from the enum value and the reason phrase from its
                    // name; headers start empty and are added below.
                    var coreResponse = this._controller.CoreWebView2.Environment.CreateWebResourceResponse(zmresponse.ContentStream, (int)zmresponse.HttpStatus, zmresponse.HttpStatus.ToString(), null);

                    if (zmresponse.Headers != null && zmresponse.Headers.Count > 0)
                    {

                        foreach (var headerKey in zmresponse.Headers.Keys)
                        {
                            var headerV = zmresponse.Headers[headerKey];
                            coreResponse.Headers.AppendHeader(headerKey, headerV);
                        }
                    }

                    // Cookies are written back only after the response is built, so changes made
                    // while handling the request reach the cookie manager.
                    zmrequest.SaveCookieList(this._controller.CoreWebView2.CookieManager);
                    e.Response = coreResponse;
                }

            }
            return;
        }

        private async void CoreWebView2_WebMessageReceived(object sender, CoreWebView2WebMessageReceivedEventArgs e)
        {
            string webMessage;
            try
            {
                // WebView2 throws ArgumentException when the posted message is not a string, for
                // example a JSON object. Such messages are ignored here.
                webMessage = e.TryGetWebMessageAsString();
            }
            catch (ArgumentException)
            {
                return;
            }
            if (String.IsNullOrEmpty(webMessage)) { 
                return;
            }
            // The 200 ms sleep runs on the thread pool, so the UI thread is not blocked. The await
            // then resumes on the captured context before script runs.
            await Task.Run(()=> {
                System.Threading.Thread.Sleep(200);
                    });
            // JsonConvert.ToString yields a quoted, escaped JavaScript string literal, so quotes
            // in the message stay inside the alert argument.
            await this._controller.CoreWebView2.ExecuteScriptAsync("alert(" + JsonConvert.ToString("Hi from the UI thread! I got a message from the browser: " + webMessage) + ")");
        }


        /// <summary>
        /// AddHostObjectToScript needs a COM-visible object. AutoDual exposes the public members
        /// below through IDispatch.
        /// </summary>
        [ClassInterface(ClassInterfaceType.AutoDual)]
        [ComVisible(true)]
        public class MyObject
        {
            public string MyProperty { get; set; } = "Hello, WebView2!";

            public string StringMethod(string param)
            {
                // For example, "x" returns "back x".
                return "back " + param;
            }

            public void MyMethod(string param)
            {
            }
        }
    }
}
