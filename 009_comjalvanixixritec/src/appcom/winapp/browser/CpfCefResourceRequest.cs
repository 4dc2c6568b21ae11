/*
 * Two ZmResourceRequest subclasses give a request read, write and expire access to cookies, one
 * for the CEF browser and one for WebView2. The CEF variant works straight on the global CEF
 * cookie manager at each call; reads visit every cookie and match by name alone. The WebView2
 * variant works on an in-memory copy instead: LoadCookieList fills CookieList from engine cookies,
 * the setters and ExpireCookie record changes with dirty flags and a delete list, and
 * SaveCookieList writes them back. So LoadCookieList must run before reads or edits, and
 * SaveCookieList after them.
 */
using com.jalvanix.ixritec.appcom.cpf.webview;
using CPF;
using CPF.Cef;
using CPF.Drawing;
using CPF.Input;
using CPF.Mac;
using CPF.Linux;
using CPF.Windows;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using QuanoTec.StartViews;
using QuanoTec.Toolkit;
using static System.Net.Mime.MediaTypeNames;
using System.Linq;
using com.jalvanix.ixritec.appcom.common.framework;

namespace com.jalvanix.ixritec.appcom.winapp.browser
{
    public class CpfCefResourceRequest:ZmResourceRequest
    {
        internal CpfCefResourceRequest(Uri uri, string method, NameValueCollection headers, byte[] postData, string[] uploadFiles, Object cefRequest)
           : base(uri, method, headers, postData, uploadFiles, cefRequest)
        {

        }


        /// <summary>
        /// Collects each visited cookie into CookieList; setting delete to false leaves the cookie
        /// in the store, and returning true asks CEF to keep visiting.
        /// </summary>
        public class CookieVisitor : CefCookieVisitor
        {
            public void Dispose()
            {

            }
            public List<CefCookie> CookieList = new List<CefCookie>();
            protected override bool Visit(CefCookie cookie, int count, int total, out bool delete)
            {
                delete = false;
                CookieList.Add(cookie);
                return true;
            }
        }

        /// <summary>
        /// An empty domain leaves Domain unset and builds the URL from the request host; domain
        /// must not be null. A second value of zero or less leaves Expires unset, so the cookie has
        /// no expiry time.
        /// </summary>
        public override void SetCookieDomainExpire(string cookieName, string cookieValue, string domain, int second)
        {
            var cm = CefRequestContext.GetGlobalContext().GetCookieManager(null);
            CefCookie cc = new CefCookie();
            cc.Name = cookieName;
            cc.Value = cookieValue;
            if (domain.Length > 0)
            {
                cc.Domain = domain;
            }
            if (second > 0)
            {
                cc.Expires = DateTime.Now.AddSeconds(second);
            }
            cm.SetCookie("http://" + (domain.Length > 0 ? domain.TrimStart('.') : this.Uri.Host), cc, null);
        }
        public override void ExpireCookie(string cookieName)
        {
            CefCookieManager cm = CefRequestContext.GetGlobalContext().GetCookieManager(null);
            // Deletion is limited to cookies that apply to this request's URI.
            cm.DeleteCookies(this.Uri.OriginalString, cookieName, null);
        }

        /// <summary>
        /// Matches on name only, over cookies of every domain, and returns the first hit. An empty
        /// string means none was found, which a caller can't tell from an empty value; ExistCookie
        /// makes that distinction.
        /// </summary>
        public override string GetCookie(string cookieName)
        {
            CefCookieManager cm = CefRequestContext.GetGlobalContext().GetCookieManager(null);
            CookieVisitor cookieVisitor = new CookieVisitor();
            cm.VisitAllCookies(cookieVisitor);
            foreach (var tCookie in cookieVisitor.CookieList)
            {
                if (tCookie.Name == cookieName)
                {
                    return tCookie.Value;
                }
            }
            return "";
        }
        public override bool ExistCookie(string cookieName)
        {
            CefCookieManager cm = CefRequestContext.GetGlobalContext().GetCookieManager(null);
            CookieVisitor cookieVisitor = new CookieVisitor();
            cm.VisitAllCookies(cookieVisitor);
            foreach (var tCookie in cookieVisitor.CookieList)
            {
                if (tCookie.Name == cookieName)
                {
                    return true;
                }
            }
            return false;
        }
    }

    public class WebView2ResourceRequest : ZmResourceRequest
    {
        /// <summary>
        /// Engine cookies whose Expires is at or near this instant are taken as having no expiry in
        /// LoadCookieList.
        /// </summary>
        private static DateTime _unixEpoch = DateTime.SpecifyKind(new DateTime(1970, 1, 1), DateTimeKind.Utc);

        /// <summary>
        /// Gate for SaveCookieList: stays false until SetCookieDomainExpire or ExpireCookie runs,
        /// so an untouched request writes nothing back.
        /// </summary>
        protected  bool CookieIsDirty = false;
        public List<ZmCookie> CookieList = new List<ZmCookie>();
        /// <summary>
        /// Names queued by ExpireCookie; SaveCookieList deletes them after all additions and
        /// updates.
        /// </summary>
        public List<string> DeleteCookieList = new List<string>();

        internal WebView2ResourceRequest(Uri uri, string method, NameValueCollection headers, byte[] postData, string[] uploadFiles, Object cefRequest)
            : base(uri, method, headers, postData, uploadFiles, cefRequest)
        {

        }

        public void SaveCookieList(Microsoft.Web.WebView2.Core.CoreWebView2CookieManager cookieManager)
        {
            if (CookieIsDirty)
            {
                foreach (var tCookie in this.CookieList)
                {
                    if (tCookie.IsDirty)
                    {
                        // New cookies are built from the ZmCookie fields. Others are written
                        // through the original engine objects in OrgViewCookieList, which only
                        // LoadCookieList sets.
                        if (tCookie.IsCreate)
                        {
                            var tCookie2 = cookieManager.CreateCookie(tCookie.Name, tCookie.Value, tCookie.Domain, tCookie.Path);
                            if (tCookie.Expires != null)
                            {
                                tCookie2.Expires = tCookie.Expires.Value;
                            }
                            cookieManager.AddOrUpdateCookie(tCookie2);
                        }
                        else
                        {
                            foreach (var tempOrgViewCookie in this.OrgViewCookieList)
                            {
                                if (tempOrgViewCookie.Name == tCookie.Name)
                                {
                                    tempOrgViewCookie.Value = tCookie.Value;
                                    if (tCookie.Expires != null)
                                    {
                                        tempOrgViewCookie.Expires = tCookie.Expires.Value;
                                    }
                                }
                                cookieManager.AddOrUpdateCookie(tempOrgViewCookie);
                            }
                        }
                    }
                }
                // Deletion is scoped to this request's URI, so same-named cookies that don't apply
                // to it stay.
                foreach (var cookieName in DeleteCookieList)
                {
                    cookieManager.DeleteCookies(cookieName, this.Uri.OriginalString);
                }
            }
        }

        /// <summary>
        /// Keeps the engine objects for later write-back and appends one ZmCookie copy for each.
        /// </summary>
        public void LoadCookieList(List<Microsoft.Web.WebView2.Core.CoreWebView2Cookie> cookieList)
        {
            this.OrgViewCookieList = cookieList;
            foreach (var tCookie in cookieList)
            {
                ZmCookie tempCookie = new ZmCookie()
                {
                    Name = tCookie.Name,
                    Value = tCookie.Value,
                    Domain = tCookie.Domain,
                    Path = tCookie.Path,
                };
                // An Expires at the epoch, at most 0.1 seconds after it, or before it, gives a
                // null Expires; one second past the epoch already counts as a real expiry.
                if ((tCookie.Expires - _unixEpoch).TotalSeconds > 0.1)
                {
                    tempCookie.Expires = tCookie.Expires;
                }
                else
                {
                    tempCookie.Expires = null;
                }
                CookieList.Add(tempCookie);
            }
        }

        /// <summary>
        /// 对象比较耗内存，需要时才loadCookie
        /// </summary>
        public List<Microsoft.Web.WebView2.Core.CoreWebView2Cookie> OrgViewCookieList { get; internal set; }


        public override void SetCookieDomainExpire(string cookieName, string cookieValue, string domain, int second)
        {
            // A name expired earlier in this request can't be set again; the call is ignored.
            if (DeleteCookieList.Contains(cookieName)) {
                return ;
            }

            this.CookieIsDirty = true;
            string tempDomain = "";
            if(domain.Length>0)
            {
                tempDomain = domain;
            }
            else
            {
                // With no domain given, the domain comes from getHostValue.
                tempDomain = getHostValue();
            }

            // An existing entry keeps its IsCreate flag, so a cookie loaded from the engine is
            // still saved through its original object rather than created anew.
            var tempCookie = GetCookieObject(cookieName);
            if (tempCookie == null)
            {
                //新的 cookie
                tempCookie = new ZmCookie()
                {
                    Name = cookieName,
                    Value = cookieValue,
                    Domain = tempDomain,
                    Path = "/"
                };
                tempCookie.IsCreate = true;
                CookieList.Add(tempCookie);

            }
            else
            {
                tempCookie.Value = cookieValue;
                tempCookie.Domain = tempDomain;
            }
            tempCookie.IsDirty = true;
            // With second at zero or less, an existing cookie keeps its previous Expires and a new
            // one stays null.
            if (second > 0)
            {
                tempCookie.Expires = DateTime.Now.AddSeconds(second);
            }
        }
        /// <summary>
        /// Only a name now in CookieList is queued; removing it makes GetCookie return "" and
        /// ExistCookie false for it from then on.
        /// </summary>
        public override void ExpireCookie(string cookieName)
        {
            this.CookieIsDirty = true;
            var tempCookie = GetCookieObject(cookieName);
            if (tempCookie != null)
            {
                DeleteCookieList.Add(tempCookie.Name);
                CookieList.Remove(tempCookie);
            }
        }

        public override string GetCookie(string cookieName)
        {
            foreach (var zmCookie in this.CookieList)
            {
                if (zmCookie.Name == cookieName)
                {
                    return zmCookie.Value;
                }
            }
            return "";
        }
        /// <summary>
        /// First cookie with a matching name, or null if none; the setter and ExpireCookie use it
        /// to tell new cookies from existing ones.
        /// </summary>
        public ZmCookie GetCookieObject(string cookieName)
        {
            foreach (var zmCookie in this.CookieList)
            {
                if (zmCookie.Name == cookieName)
                {
                    return zmCookie;
                }
            }
            return null;
        }

        public override bool ExistCookie(string cookieName)
        {
            foreach (var zmCookie in this.CookieList)
            {
                if (zmCookie.Name == cookieName)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
