/*
 * Acts as a host-neutral request and response base. Subclasses wrap a concrete web host by
 * overriding QueryString, the cookie, header and session methods, and ResponseWriteContent; here
 * most of these return empty values or throw NotImplementedException. The concrete helpers build
 * on those hooks. Device detection, paging, sorting and typed query reads all go through
 * QueryString, and every JSON response helper serializes first and then funnels into
 * ResponseWriteJson and ResponseWriteContent. Design-session values live in one static store keyed
 * by session id and shared by all requests.
 */
namespace com.jalvanix.ixritec.appcom.common.framework
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Web;
    using com.jalvanix.ixritec.appcom.common.util;
    using Core2;

    public class ZmActiveRequest
    {
        /// <summary>
        /// Route values for this request; each instance starts with an empty hash.
        /// </summary>
        public ZmHash RouteData = new ZmHash();
        public const string DesignSessionKey = "design_access_session_id";
        public const string HttpGet = "Get";
        public const string HttpPost = "Post";

        private string _FunKey;
        private string _Operator;
        private string _HttpMethod;

        private string __AppName;
        private string __Catagory;

        public string FunKey
        {
            get
            {
                return this._FunKey;
            }
            set
            {
                this._FunKey = value;
            }
        }
        public string Operator
        {
            get
            {
                return this._Operator;
            }
            set
            {
                this._Operator = value;
            }
        }
        public string HttpMethod
        {
            get
            {
                return this._HttpMethod;
            }
            set
            {
                this._HttpMethod = value;
            }
        }
        public virtual bool IsPost()
        {
            // Compares HttpMethod with the post method name, ignoring case.
            return StringUtil.NoCaseEqual(this.HttpMethod, ResourceKeys.HttpPostName());
        }
        /// <summary>
        /// Returns empty in the base class. GetPostHash, GetPostHashList, GetPostData and
        /// GetConditions therefore all parse an empty string unless a subclass supplies the body.
        /// </summary>
        public virtual string GetPostJson()
        {
            return string.Empty;
        }
        public virtual string GetPostString()
        {
            return this.GetPostJson();
        }

        /// <summary>
        /// Uses the detected device. A request without a device parameter counts as PC only when
        /// its user agent is not mobile.
        /// </summary>
        public bool IsRequestPc()
        {
            return this.GetRequestDevice() == ResourceKeys.DevicePc();
        }
        public bool IsRequestXcx()
        {
            string s = this.GetRequestDevice();
            return s == ResourceKeys.DeviceWxXcx() || s == ResourceKeys.DeviceTtXcx();
        }
        public bool IsRequestApp()
        {
            return this.GetRequestDevice() == ResourceKeys.DeviceApp();
        }
        /// <summary>
        /// Always starts with the capp entry and then adds five page types chosen by device. For a
        /// mini program device the result is capp, H5, PC, XCX list, XCX and App. Any device value
        /// not matched below, PC or unknown, falls to the last branch.
        /// </summary>
        public virtual ZmStringList GetRequestDeviceTypeList()
        {
            string p = this.GetRequestDevice();
            ZmStringList strs = new ZmStringList();
            strs.Add(ResourceKeys.ConfigCapp());
            if (p == ResourceKeys.DeviceWxXcx()
                || p == ResourceKeys.DeviceTtXcx())
            {
                strs.Add(ResourceKeys.PageTypeH5());
                strs.Add(ResourceKeys.PageTypePc());
                strs.Add(ResourceKeys.PageTypeXcxList());
                strs.Add(ResourceKeys.PageTypeXcx());
                strs.Add(ResourceKeys.PageTypeApp());
            }
            else if (p == ResourceKeys.DeviceWxBrowser() || p == ResourceKeys.DeviceMobileBrowser())
            {
                strs.Add(ResourceKeys.PageTypeH5());
                strs.Add(ResourceKeys.PageTypeBrowser());
                strs.Add(ResourceKeys.PageTypeMobile());
                strs.Add(ResourceKeys.PageTypeAppView());
                strs.Add(ResourceKeys.PageTypeApp());
            }
            else if (p == ResourceKeys.DeviceApp())
            {
                strs.Add(ResourceKeys.PageTypeH5());
                strs.Add(ResourceKeys.PageTypePc());
                strs.Add(ResourceKeys.PageTypeXcxList());
                strs.Add(ResourceKeys.PageTypeAppView());
                strs.Add(ResourceKeys.PageTypeAppMain());
            }
            else
            {
                //pc默认处理
                strs.Add(ResourceKeys.PageTypeDefault());
                strs.Add(ResourceKeys.PageTypeBrowser());
                strs.Add(ResourceKeys.PageTypeXcxList());
                strs.Add(ResourceKeys.PageTypeAppView());
                strs.Add(ResourceKeys.PageTypeApp());
            }
            return strs;
        }
        /// <summary>
        /// An explicit device query value wins, whatever it holds. Otherwise the user agent decides
        /// between mobile browser and PC, and the base GetUserAgent throws, so a subclass must
        /// supply it for this fallback.
        /// </summary>
        public virtual string GetRequestDevice()
        {
            string device_id = this.QueryString(ResourceKeys.UrlKeyDevice());
            if (string.IsNullOrEmpty(device_id))
            {
                #region 无固定字段               
                string agent = this.GetUserAgent();
                if (IsMobileDevice(agent))
                {
                    return ResourceKeys.DeviceMobileBrowser();
                }
                else
                {
                    return ResourceKeys.DevicePc();
                }
                #endregion
            }
            return device_id;
        }
        public virtual bool IsMobileDevice(string userAgent)
        {
            // The agent is lower-cased and the match also ignores case. A null agent throws on
            // ToLower.
            return Regex.IsMatch(userAgent.ToLower(), ResourceKeys.MobileAgentPattern(), RegexOptions.IgnoreCase);
        }
        public virtual string QueryString(string key)
        {
            return string.Empty;
        }
        public virtual void ResponseHsHash(ZmHash ZmHash)
        {
            string json = JsonHelper.ObjectToJson<ZmHash>(ZmHash);
            this.ResponseWriteJson(json);
        }
        public void ResponseHsHashList(ZmHashList ZmHashList)
        {
            string json = JsonHelper.ObjectToJson<ZmHashList>(ZmHashList);
            this.ResponseWriteJson(json);
        }

        /// <summary>
        /// Builds the JSON by splicing strings. The list, pager, name and key-value fragments are
        /// inserted just before the last '}' of the serialized apphash, led by a comma only when
        /// apphash has members. For example, {"a":1} with inserted text T becomes {"a":1,T}, and {}
        /// becomes {T}. If the serialized apphash contains no '}', LastIndexOf gives -1 and
        /// Substring throws.
        /// </summary>
        public void ResponseHsSearch(ZmHash apphash, ZmHashList list, ZmPager pager, ZmHash select__key__values)
        {
            string listjson = JsonHelper.ObjectToJson<ZmHashList>(list);
            string pgjson = JsonHelper.ObjectToJson<ZmPager>(pager);
            string skvsjson = JsonHelper.ObjectToJson<ZmHash>(select__key__values);
            string mapperjson = JsonHelper.ObjectToJson<ZmHash>(apphash);
            string cmd_key_pl_name = ResourceKeys.CommandPlNameHtml();
            // The fragments go in a fixed order: list, pager, pick-list name, then key values.
            string apps = ResourceKeys.JsonListPart() + listjson + ResourceKeys.JsonPagerPart() + pgjson + ResourceKeys.JsonPlNamePart() + cmd_key_pl_name + ResourceKeys.JsonKeyValuesPart() + skvsjson;
            int insertAt = mapperjson.LastIndexOf('}');
            // Checks the text before the final '}' to tell whether apphash serialized as an empty
            // object.
            if (mapperjson.Substring(0, insertAt).TrimEnd().EndsWith("{"))
            {
                apps = apps.TrimStart().TrimStart(',');
            }
            else if (!apps.TrimStart().StartsWith(","))
            {
                apps = "," + apps;
            }
            mapperjson = mapperjson.Insert(insertAt, apps);
            this.ResponseWriteJson(mapperjson);
        }
        /// <summary>
        /// Returns 1 when the page index is missing or not an integer. " 3 " gives 3 after
        /// trimming. Zero and negative values are returned as parsed.
        /// </summary>
        public int GetPageNo()
        {
            string pageind = this.QueryString(ResourceKeys.UrlKeyPageIndex());
            if (!string.IsNullOrEmpty(pageind))
            {
                int page = 1;
                if (int.TryParse(pageind.Trim(), out page))
                {
                    return page;
                }
            }
            return 1;
        }
        /// <summary>
        /// True when the cmd query value equals the edit path command, ignoring case.
        /// </summary>
        public bool IsCreateSave()
        {
            return StringUtil.NoCaseEqual(ResourceKeys.PathCmdEdit(), this.QueryString(ResourceKeys.UrlKeyCmd()));
        }
        /// <summary>
        /// Parses the posted JSON into a hash and lets data fill itself from it.
        /// </summary>
        public virtual void GetPostData(ModelBase data)
        {
            ZmHash jsonHash = JsonHelper.JsonToHash(this.GetPostJson());
            data.FormHash(jsonHash);
        }
        public virtual ZmHash GetPostHash()
        {
            ZmHash hash = JsonHelper.JsonToHash(this.GetPostJson());
            return hash;
        }
        public virtual ZmHashList GetPostHashList()
        {
            ZmHashList hashList = JsonHelper.ParseHashList(this.GetPostJson());
            return hashList;
        }
        /// <summary>
        /// The posted JSON list becomes query conditions through AddFromHashList.
        /// </summary>
        public ZmQueryConditionList GetConditions()
        {
            ZmHashList hashList = this.GetPostHashList();
            ZmQueryConditionList queryList = new ZmQueryConditionList();
            queryList.AddFromHashList(hashList);
            return queryList;
        }
        /// <summary>
        /// Reads up to three sort levels, and each level is read only when the one before it is
        /// present, so order2 without order1 is ignored. Each direction is taken as given from the
        /// query.
        /// </summary>
        public ZmSorterList GetRequestSorter()
        {
            ZmSorterList sorterList = new ZmSorterList();

            string order1 = this.QueryString(ResourceKeys.UrlKeyOrder1());

            if (!string.IsNullOrEmpty(order1))
            {
                sorterList.Add(new ZmSorter()
                {
                    FieldName = order1,
                    Direction = this.QueryString(ResourceKeys.UrlKeyOrder1Type())
                });

                string order2 = this.QueryString(ResourceKeys.UrlKeyOrder2());
                if (!string.IsNullOrEmpty(order2))
                {
                    sorterList.Add(new ZmSorter()
                    {
                        FieldName = order2,
                        Direction = this.QueryString(ResourceKeys.UrlKeyOrder2Type())
                    });

                    string order3 = this.QueryString(ResourceKeys.UrlKeyOrder3());

                    if (!string.IsNullOrEmpty(order3))
                    {
                        sorterList.Add(new ZmSorter()
                        {
                            FieldName = order3,
                            Direction = this.QueryString(ResourceKeys.UrlKeyOrder3Type())
                        });
                    }
                }
            }
            return sorterList;
        }
        /// <summary>
        /// Sorting from the query string wins over the defaults. Defaults come as name, direction
        /// pairs: ("Name","asc","Id","desc") gives two sorters. The array needs an even length,
        /// since each step also reads index i + 1.
        /// </summary>
        public ZmSorterList GetSorter(params string[] fieldOrders)
        {
            ZmSorterList sorterList = this.GetRequestSorter();

            if (sorterList != null && sorterList.Count > 0)
            {
                return sorterList;
            }
            if (fieldOrders != null && fieldOrders.Length > 0)
            {
                for (int i = 0; i < fieldOrders.Length; i += 2)
                {
                    sorterList.Add(new ZmSorter()
                    {
                        FieldName = fieldOrders[i],
                        Direction = fieldOrders[i + 1]
                    });
                }
            }
            return sorterList;
        }
        /// <summary>
        /// Missing values leave ZmPager's defaults. Convert.ToInt32 throws FormatException on a
        /// non-numeric page or page size.
        /// </summary>
        public ZmPager GetPager()
        {
            ZmPager pager = new ZmPager();
            string pageNumberstr = this.QueryString(ResourceKeys.UrlKeyPage());
            if (!string.IsNullOrEmpty(pageNumberstr))
            {
                pager.PageNumber = System.Convert.ToInt32(pageNumberstr);
            }
            string pageSizestr = this.QueryString(ResourceKeys.UrlKeyPageSize());
            if (!string.IsNullOrEmpty(pageSizestr))
            {
                pager.PageSize = System.Convert.ToInt32(pageSizestr);
            }

            return pager;
        }
        public string QuerySNO()
        {
            return this.QueryString(ResourceKeys.UrlKeySno());
        }
        /// <summary>
        /// Keeps the requested page number but sets the page size to 10000, so one page holds up to
        /// 10000 rows.
        /// </summary>
        public ZmPager GetAllPager()
        {
            ZmPager pager = this.GetPager();
            pager.PageSize = 10000;
            return pager;
        }
        /// <summary>
        /// A missing value gives -1. A non-numeric value gives 0, because TryParse sets the out
        /// value to 0 on failure. "12" gives 12.
        /// </summary>
        public int QueryInt(string key)
        {
            string val = this.QueryString(key);
            if (string.IsNullOrEmpty(val))
            {
                return -1;
            }
            int intval = -1;
            int.TryParse(val, out intval);
            return intval;
        }
        /// <summary>
        /// True for the one-text value in any case, or for the exact true text. Otherwise
        /// bool.TryParse decides: it accepts "TRUE" or "false" in any case and yields false for
        /// anything it cannot parse.
        /// </summary>
        public bool QueryBool(string key)
        {
            string val = this.QueryString(key);
            if (string.IsNullOrEmpty(val))
            {
                return false;
            }
            if (val.ToLower() == ResourceKeys.NumberOne() || val == ResourceKeys.TrueText())
            {
                return true;
            }
            bool boolval = false;
            bool.TryParse(val, out boolval);
            return boolval;
        }
        /// <summary>
        /// Compares trimmed, lower-cased values; an empty key or operator never matches.
        /// </summary>
        public bool IsOperator(string key)
        {
            if (string.IsNullOrEmpty(key) || string.IsNullOrEmpty(this.Operator))
            {
                return false;
            }
            return this.Operator.ToLower().Trim() == key.ToLower().Trim();
        }
        public string GetOperator()
        {
            return this.Operator;
        }
        public void ResponseReturnMsg(ZmReturnMsg msg)
        {
            string json = JsonHelper.ObjectToJson<ZmReturnMsg>(msg);
            this.ResponseWriteJson(json);
        }
        /// <summary>
        /// Adds the key values to the caller's hash before serializing, so the hash keeps that
        /// entry afterwards.
        /// </summary>
        public void ResponseHashAndKeyValues(ZmHash hash, ZmHash select__key__values)
        {
            hash.Add(ResourceKeys.TableKeyValues(), select__key__values);
            string json = JsonHelper.ObjectToJson<ZmHash>(hash);
            this.ResponseWriteJson(json);
        }
        /// <summary>
        /// Every JSON response in this class ends here. The base ResponseWriteContent does nothing,
        /// so any output depends on a subclass.
        /// </summary>
        public virtual void ResponseWriteJson(string json)
        {
            this.ResponseWriteContent(json, ResourceKeys.ContentTypeJson());
        }
        public virtual void ResponseWriteText(string text)
        {
            this.ResponseWriteContent(text, ResourceKeys.ContentTypeText());
        }
        public virtual void ResponseWriteContent(string text, string contentType)
        {

        }
        public virtual void ResponseSendFile(string filePath)
        {
        }

        public virtual void ResponseWriteBytes(byte[] bytes, int start, int length)
        {
            
        }

        public void ResponseReturnMsgOK(string msg)
        {
            this.ResponseReturnMsg(ZmReturnMsg.OkMsg(msg));
        }
        public void ResponseReturnMsgOKOther(string msg, string otherdata)
        {
            this.ResponseReturnMsg(ZmReturnMsg.OkMsgOther(msg, otherdata));
        }
        public void ResponseReturnMsgOKOther(string msg, int otherdata)
        {
            this.ResponseReturnMsgOKOther(msg, otherdata.ToString());
        }
        public void ResponseReturnMsgError(string msg, string otherdata)
        {
            ZmReturnMsg retMsg = ZmReturnMsg.ErrorMsg(msg);
            retMsg.OtherData = otherdata;
            this.ResponseReturnMsg(retMsg);
        }
        /// <summary>
        /// Responds with the list serialized as JSON through ResponseHsHashList.
        /// </summary>
        public void ExportFile(ZmActiveRequest ZmRequest, string title, ZmHashList list, ZmStr2StrHash strHash)
        {
            this.ResponseHsHashList(list);
        }

        /// <summary>
        /// Session values sit in the shared cache under prefix + token + key, so requests carrying
        /// the same token share values. An empty token leaves only the prefix and the key.
        /// </summary>
        public int GetSessionInt(string key)
        {
            return Storage.CacheAccess.GetInt(ResourceKeys.SessionPrefix() + this.GetTocken() + key);
        }
        public string GetSessionString(string key)
        {
            return Storage.CacheAccess.GetString(ResourceKeys.SessionPrefix() + this.GetTocken() + key);
        }
        public void SetSessionString(string key, string val)
        {
            Storage.CacheAccess.SetString(ResourceKeys.SessionPrefix() + this.GetTocken() + key, val);
        }
        /// <summary>
        /// Stores the int as text; GetSessionInt reads it back through the cache's int getter.
        /// </summary>
        public void SetSessionInt(string key, int val)
        {
            Storage.CacheAccess.SetString(ResourceKeys.SessionPrefix() + this.GetTocken() + key, (val.ToString() ?? ResourceKeys.EmptyText()));
        }
        /// <summary>
        /// Reads the token through QueryString, using the request-header token key.
        /// </summary>
        public string GetTocken()
        {
            return this.QueryString(ResourceKeys.RequestHeaderToken());
        }
        public string AppName
        {
            get
            {
                return this.__AppName;
            }
            set
            {
                this.__AppName = value;
            }
        }
        public string Catagory
        {
            get
            {
                return this.__Catagory;
            }
            set
            {
                this.__Catagory = value;
            }
        }
        /// <summary>
        /// These hooks throw NotImplementedException in the base class, so callers need a subclass
        /// that overrides them.
        /// </summary>
        public virtual string getRequestPathAndQuery()
        {
            throw (new NotImplementedException());
        }
        public virtual string getRequestPath()
        {
            throw (new NotImplementedException());
        }
        public virtual string getHostValue()
        {
            throw (new NotImplementedException());
        }
        public virtual string getRequestServerUrl()
        {
            throw (new NotImplementedException());
        }
        /// <summary>
        /// Uses the query string first, then the cookie of the same name when the query value is
        /// null or empty.
        /// </summary>
        public virtual string QueryOrCookie(string key)
        {
            string value = this.QueryString(key);
            if (string.IsNullOrEmpty(value))
            {
                return this.GetCookie(key);
            }
            return value;
        }
        /// <summary>
        /// Falls through query, cookie, then the posted hash, taking the first non-empty value.
        /// </summary>
        public virtual string QueryOrPostString(string key, ZmHash postHash)
        {
            string value = this.QueryOrCookie(key);
            if (string.IsNullOrEmpty(value))
            {
                return postHash.GetStringValue(key);
            }
            return value;
        }
        /// <summary>
        /// The cookie hooks all throw in the base class; GetDesignSessionId and QueryOrCookie
        /// depend on them.
        /// </summary>
        public virtual void SetCookieDomain(string cookieName, string cookieValue, string domain)
        {
            throw (new NotImplementedException());
        }
        public virtual void SetCookie(string cookieName, string cookieValue)
        {
            throw (new NotImplementedException());
        }
        public virtual void SetCookieDomainExpire(string cookieName, string cookieValue, string domain, int second)
        {
            throw (new NotImplementedException());
        }
        public virtual void ExpireCookie(string cookieName)
        {
            throw (new NotImplementedException());
        }
        public virtual string GetCookie(string cookieName)
        {
            throw (new NotImplementedException());
        }
        public virtual bool ExistCookie(string cookieName)
        {
            throw (new NotImplementedException());
        }
        /// <summary>
        /// The redirect and status hooks do nothing in the base class.
        /// </summary>
        public virtual void WebRedirect(string url)
        {
        }
        public virtual void WebBadRequest()
        {
        }
        public virtual void WebUnauthorized()
        {
        }
        public virtual void WebForbidden()
        {
        }
        public virtual string GetCurrentUserIp()
        {
            throw new NotImplementedException();
        }
        public virtual string GetUserAgent()
        {
            throw (new NotImplementedException());
        }
        public virtual string GetReferer()
        {
            throw new NotImplementedException();
        }
        public virtual void SetContentTypeAndEncoding(string contentType, string characterEncoding)
        {
        }
        public virtual void SetContentType(string contentType)
        {
            throw (new NotImplementedException());
        }
        public virtual void AddHeader(string key, string val)
        {
            throw (new NotImplementedException());
        }
        public virtual string QueryHeaderString(string key)
        {
            throw (new NotImplementedException());
        }
        public virtual ZmHashList GetUploadInfos()
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// 在页面直接输出到客户端
        /// </summary>
        /// <param name="fileTitleName">默认下载标题文件名</param>
        /// <param name="contentOutType">ContentTypeKeyNames.__Binary,etc</param>
        /// <param name="fileContent"></param>
        public virtual void ResponseFileBytes(string fileTitleName, string contentOutType, byte[] fileContent)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// 在页面直接输出到客户端
        /// </summary>
        /// <param name="fileTitleName">默认下载标题文件名</param>
        /// <param name="contentOutType">ContentTypeKeyNames.__Binary,etc</param>
        /// <param name="fileLocalPath"></param>
        public virtual void ResponseFilePath(string fileTitleName, string contentOutType, string fileLocalPath)
        {
            throw new NotImplementedException();
        }
        public virtual System.Collections.Generic.ICollection<string> GetAllQueryKeys()
        {
            throw new NotImplementedException();
        }
        public virtual string QueryFormString(string key)
        {
            return string.Empty;
        }
        public virtual string GetContentType()
        {
            return string.Empty;
        }
        public virtual bool IsHttpsRequest()
        {
            return false;
        }
        /// <summary>
        /// One static store of design-session dictionaries, shared by every request and keyed by
        /// session id.
        /// </summary>
        public static QuanoTec.Util.Com.ApplicationStatic DesignApplication = new QuanoTec.Util.Com.ApplicationStatic();
        public ZmActiveRequest OrgRequest
        {
            get;
            set;
        }
        public virtual string GetDesignSessionId()
        {
            string dbSessionID = this.GetCookie(ResourceKeys.DesignSessionCookieName());
            //注意，有些客户端不支持cookie无法跟踪
            if (string.IsNullOrEmpty(dbSessionID))
            {
                // A new id is the default prefix plus a new GUID string. It is set as a cookie so
                // later requests reuse it.
                dbSessionID = ResourceKeys.DefaultSessionIdPrefix() + StringUtil.NewGuidString();
                this.SetCookie(ResourceKeys.DesignSessionCookieName(), dbSessionID);
            }
            return dbSessionID;
        }
        /// <summary>
        /// Reads the session's dictionary and creates one when it is absent or of another type. It
        /// then sets the key and writes the dictionary back, which stores a newly created one. The
        /// id comes from GetSessionId, which the base class leaves to subclasses.
        /// </summary>
        public virtual void SetDesignSessionValue(string key, byte[] value)
        {
            string dbSessionID = this.GetSessionId();
            System.Collections.Generic.Dictionary<string, byte[]> dic = DesignApplication[dbSessionID] as System.Collections.Generic.Dictionary<string, byte[]>;
            if (dic == null)
            {
                dic = new System.Collections.Generic.Dictionary<string, byte[]>();
            }
            dic[key] = value;
            DesignApplication[dbSessionID] = dic;
        }
        /// <summary>
        /// Replaces the dictionary with an empty one only when one exists; otherwise nothing is
        /// created.
        /// </summary>
        public virtual void DesignSessionClear()
        {
            string dbSessionID = this.GetSessionId();
            if (DesignApplication[dbSessionID] is System.Collections.Generic.Dictionary<string, byte[]>)
            {
                DesignApplication[dbSessionID] = new System.Collections.Generic.Dictionary<string, byte[]>();
            }
        }
        /// <summary>
        /// Yields false and a null value when the session has no dictionary or lacks the key.
        /// </summary>
        public virtual bool TryGetDesignSessionValue(string key, out byte[] value)
        {
            string dbSessionID = this.GetSessionId();
            System.Collections.Generic.Dictionary<string, byte[]> dic = DesignApplication[dbSessionID] as System.Collections.Generic.Dictionary<string, byte[]>;
            if (dic == null || !dic.ContainsKey(key))
            {
                value = null;
                return false;
            }
            value = dic[key];
            return true;
        }
        public virtual void SetDesignSessionStringValue(string key, string val)
        {
            this.SetDesignSessionValue(key, Encoding.UTF8.GetBytes(val));
        }
        /// <summary>
        /// Returns null for a missing key. Values round-trip as UTF-8 with
        /// SetDesignSessionStringValue.
        /// </summary>
        public virtual string GetDesignSessionStringValue(string key)
        {
            string val = null;
            byte[] valbytes = null;
            if (this.TryGetDesignSessionValue(key, out valbytes))
            { 
                val = Encoding.UTF8.GetString(valbytes);
            }
            return val;
        }
        //页面Session
        public virtual string GetSessionId()
        {
            throw new NotImplementedException();
        }
        public virtual void SetSessionValue(string key, byte[] value)
        {
            throw new NotImplementedException();
        }
        public virtual void SessionClear()
        {
            throw new NotImplementedException();
        }
        public virtual void SetSessionStringValue(string key, string val)
        {
            throw new NotImplementedException();
        }
        public virtual string GetSessionStringValue(string key)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// The base class makes a new response on each call, linked back to this request so its
        /// methods forward here.
        /// </summary>
        public virtual ZmActiveResponse CreateOrGetResponse()
        {
            return new ZmActiveResponse() { Request = this };
        }
        //设计器
        public virtual void ResponseDesignViewResult(QuanoTec.WebStart.Controllers.DesignViewResult designViewResult
            , QuanoTec.WebStart.Controllers.DesignControllerBase instance
            , QuanoTec.WebApp.Service.ZmRouteConfiguration route)
        {
            throw new NotImplementedException();
        }

        public virtual void AddQueryStrings(ZmHash querys)
        {
            throw new NotImplementedException();        
        }

        public virtual object GetRawContext()
        {
            return null;
        }

        public virtual object GetRawRequest()
        {
            return null;
        }
        public virtual object GetRawResponse()
        {
            return null;
        }

        public virtual void serverSentEvents(ZmReturnMsg context, QuanoTec.Toolkit.TalreLio.common.framework.CommonInterfaceFunction callback, ZmHash options)
        {

        }
        /// <summary>
        /// Serializes the hash as one-line JSON and sends it as text through serverSentText.
        /// </summary>
        public virtual void serverSentHashJson(ZmReturnMsg callBackContext, ZmHash hash)
        {
            string json = JsonHelper.HashToJsonOneLine(hash);
            this.serverSentText(callBackContext, json);
        }
        public virtual void serverSentText(ZmReturnMsg callBackContext, string text)
        {
        }
        public virtual void serverSentRaw(ZmReturnMsg callBackContext, string raw)
        {
        }
        /// <summary>
        /// Marks the end of the stream by sending the end marker as an ordinary text message.
        /// </summary>
        public virtual void serverSentEndMsg(ZmReturnMsg callBackContext)
        {
            this.serverSentText(callBackContext, ResourceKeys.SseEndMarker());
        }
        /// <summary>
        /// The base versions give no callback context, and serverSentEventsNeedEnd returns false.
        /// </summary>
        public virtual ZmReturnMsg serverSentEventsBegin() {
            return null;
        }
        public virtual void serverSentEventsEnd(ZmReturnMsg callBackContext) { }
        public virtual bool serverSentEventsNeedEnd(ZmReturnMsg callBackContext) {
            return false;
        }
    }
}
