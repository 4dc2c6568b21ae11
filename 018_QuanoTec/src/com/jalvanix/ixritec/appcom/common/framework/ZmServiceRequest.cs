/*
 * Implements ZmActiveRequest for a request that arrives as a byte payload rather than a live HTTP
 * context, and gathers the response (status, headers, cookies, content) into fields that can be
 * serialized back to bytes. The static ToBytesData and FromBytesData pairs share one frame layout:
 * a 4-byte ProtocolType, a 4-byte total length, a 4-byte body length, the body bytes, then UTF-8
 * JSON metadata. A request rebuilt by ServiceRequestFromBytesData needs SetRequestDataFromRaw
 * before the query, form or upload accessors are used, because that call fills them. Session
 * values live in the static Application store, keyed by the session cookie.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using QuanoTec.Util.Com;
using QuanoTec.WebApp.Service;
using QuanoTec.WebStart.Controllers;
using TalreLio.Core;
using com.jalvanix.ixritec.appcom.common.util;

namespace com.jalvanix.ixritec.appcom.common.framework;

using Core2;

public class ZmServiceRequest : ZmActiveRequest
{
    /// <summary>
    /// Values for GetPostType. SetRequestDataFromRaw decodes 3 as a file list, 2 as form fields,
    /// and any other positive value, including 1, as UTF-8 text. Zero or less means no body.
    /// </summary>
    public const int GetPostTypeText = 1;
    public const int GetPostTypeForm = 2;
    public const int GetPostTypeFile = 3;

    /// <summary>
    /// Static, so every instance shares it. The session methods keep one dictionary per session id
    /// in it.
    /// </summary>
    public static ApplicationStatic Application = new();
    private int getPostType;

    private byte[] rawPostData;

    private ZmHashList postFileList;

    private string curPostJson;

    private ZmHash formData;
    /// <summary>
    /// Written as the first four bytes of each frame produced by ServiceResponseToBytesData and
    /// ServiceRequestToBytesData.
    /// </summary>
    public const int ProtocolType = 168332;

    private Uri requestUri;

    private ZmHash headers;

    private ZmHash queryStringData;

    /// <summary>
    /// Set to 1 by ResponseWriteBytes. It is carried in the response metadata.
    /// </summary>
    private int responseBytesType;

    private byte[] responseContentData;

    /// <summary>
    /// Set by every cookie set or expire call, and serialized with the response.
    /// </summary>
    protected bool CookieIsDirty;

    private string responseContentType;
    public const string SessionKey = "access_session_id";

    /// <summary>
    /// Cookies of this exchange. Names are matched with ordinal, case-sensitive equality, and the
    /// first match wins.
    /// </summary>
    public List<ZmCookie> CookieList = new();

    public ZmHash ResponseHeaders = new();

    /// <summary>
    /// Names removed by ExpireCookie. Once a name is here, SetCookieDomainExpire no longer adds or
    /// updates it locally.
    /// </summary>
    public List<string> DeleteCookieList = new();
    private HttpStatusCode httpStatus = HttpStatusCode.OK;

    public override string GetPostJson()
    {
        return CurPostJson;
    }

    public override string QueryString(string key)
    {
        string text = QueryStringData.GetStringValue(key);
        // The query string wins. Form data is used only for a POST when the query value is null or
        // empty. For example, with ?id= and a form field id=5, the query entry is stored as null,
        // so 5 is returned.
        if (string.IsNullOrEmpty(text) && IsPost() && FormData != null && FormData.Count > 0)
        {
            text = FormData.GetStringValue(key);
        }

        return text;
    }

    public override void SetCookieDomain(string cookieName, string cookieValue, string domain)
    {
        if (OrgRequest != null)
        {
            OrgRequest.SetCookieDomain(cookieName, cookieValue, domain);
        }

        // Passing -1 leaves Expires unset, so a new local cookie has no expiry.
        SetCookieDomainExpire(cookieName, cookieValue, domain, -1);
    }

    public override void SetCookie(string cookieName, string cookieValue)
    {
        if (OrgRequest != null)
        {
            OrgRequest.SetCookie(cookieName, cookieValue);
        }

        // Passes ResourceKeys.ahpr() as the domain. SetCookieDomainExpire switches to getHostValue
        // only when that string has length 0.
        SetCookieDomainExpire(cookieName, cookieValue, ResourceKeys.ahpr(), -1);
    }

    public override void SetCookieDomainExpire(string cookieName, string cookieValue, string domain, int second)
    {
        if (OrgRequest != null)
        {
            OrgRequest.SetCookieDomainExpire(cookieName, cookieValue, domain, second);
        }

        // The block lasts for the life of this object, so setting an expired name again is dropped
        // locally. The OrgRequest call above still happens.
        if (DeleteCookieList.Contains(cookieName))
        {
            return;
        }

        CookieIsDirty = true;
        string text = ResourceKeys.ahpr();
        // domain must not be null, because its Length is read directly. An empty domain falls back
        // to the host, with the port added when it is not 80 or 443.
        if (domain.Length > 0)
        {
            text = domain;
        }
        else
        {
            text = getHostValue();
        }

        // An existing cookie is updated in place. Value and domain change, while Path, IsCreate
        // and any earlier Expires stay as they were.
        ZmCookie zmCookie = GetCookieObject(cookieName);
        if (zmCookie == null)
        {
            zmCookie = new ZmCookie
            {
                Name = cookieName,
                Value = cookieValue,
                Domain = text,
                Path = ResourceKeys.ajsh()
            };
            zmCookie.IsCreate = true;
            CookieList.Add(zmCookie);
        }
        else
        {
            zmCookie.Value = cookieValue;
            zmCookie.Domain = text;
        }

        zmCookie.IsDirty = true;
        // Only a positive count sets an expiry, measured from local DateTime.Now. For example,
        // 3600 gives now plus one hour, and 0 or -1 leaves Expires unchanged.
        if (second > 0)
        {
            zmCookie.Expires = DateTime.Now.AddSeconds(second);
        }
    }

    public override void ExpireCookie(string cookieName)
    {
        if (OrgRequest != null)
        {
            OrgRequest.ExpireCookie(cookieName);
        }

        // CookieIsDirty is set even when no local cookie has that name. The name goes into
        // DeleteCookieList only when a local cookie was found and removed.
        CookieIsDirty = true;
        ZmCookie cookieObject = GetCookieObject(cookieName);
        if (cookieObject != null)
        {
            DeleteCookieList.Add(cookieObject.Name);
            CookieList.Remove(cookieObject);
        }
    }

    public override string GetCookie(string cookieName)
    {
        if (OrgRequest != null)
        {
            // When OrgRequest is set, the answer comes from it alone and CookieList is not
            // consulted.
            return OrgRequest.GetCookie(cookieName);
        }

        foreach (ZmCookie cookie in CookieList)
        {
            if (cookie.Name == cookieName)
            {
                return cookie.Value;
            }
        }

        // A missing cookie returns ResourceKeys.ahpr(), not null.
        return ResourceKeys.ahpr();
    }

    /// <summary>
    /// Linear search that returns the first cookie whose name is exactly equal, or null.
    /// </summary>
    public ZmCookie GetCookieObject(string cookieName)
    {
        foreach (ZmCookie cookie in CookieList)
        {
            if (cookie.Name == cookieName)
            {
                return cookie;
            }
        }

        return null;
    }

    public override bool ExistCookie(string cookieName)
    {
        if (OrgRequest != null)
        {
            return OrgRequest.ExistCookie(cookieName);
        }

        foreach (ZmCookie cookie in CookieList)
        {
            if (cookie.Name == cookieName)
            {
                return true;
            }
        }

        return false;
    }

    public override string GetCurrentUserIp()
    {
        // Reads only from OrgRequest, so it needs OrgRequest to be set.
        return OrgRequest.GetCurrentUserIp();
    }


    public int GetPostType
    {
        get
        {
            return getPostType;
        }
        set
        {
            getPostType = value;
        }
    }

    public byte[] RawPostData
    {
        get
        {
            return rawPostData;
        }
        set
        {
            rawPostData = value;
        }
    }

    public ZmHashList PostFileList
    {
        get
        {
            return postFileList;
        }
        set
        {
            postFileList = value;
        }
    }

    public string CurPostJson
    {
        get
        {
            return curPostJson;
        }
        set
        {
            curPostJson = value;
        }
    }

    public ZmHash FormData
    {
        get
        {
            return formData;
        }
        set
        {
            formData = value;
        }
    }

    public Uri RequestUri
    {
        get
        {
            return requestUri;
        }
        set
        {
            requestUri = value;
        }
    }

    public ZmHash Headers
    {
        get
        {
            return headers;
        }
        set
        {
            headers = value;
        }
    }

    public ZmHash QueryStringData
    {
        get
        {
            return queryStringData;
        }
        set
        {
            queryStringData = value;
        }
    }

    /// <summary>
    /// Converts RawPostData into the form chosen by GetPostType and parses the query from
    /// RequestUri. It needs RequestUri set, and RawPostData non-null when GetPostType is positive.
    /// HttpMethod starts as ResourceKeys.ajbi() and becomes ResourceKeys.aklr() for any positive
    /// post type.
    /// </summary>
    public virtual void SetRequestDataFromRaw()
    {
        HttpMethod = ResourceKeys.ajbi();
        if (GetPostType > 0)
        {
            HttpMethod = ResourceKeys.aklr();
            switch (GetPostType)
            {
                case 3:
                    PostFileList = BytesToPostFileListData(RawPostData);
                    break;
                case 2:
                    FormData = PostToFormData(RawPostData);
                    break;
                default:
                    CurPostJson = Encoding.UTF8.GetString(RawPostData);
                    break;
            }
        }

        // Replaces QueryStringData as a whole, so AddQueryStrings has to run after this call, not
        // before.
        QueryStringData = ProcessQueryString(RequestUri.Query);
    }

    /// <summary>
    /// Splits on '&amp;' and then '=', dropping empty pieces. 'a=1&amp;b&amp;c=x+y%21' gives a=1,
    /// b=null and c='x y!'. 'a=b=c' splits into three parts and is skipped, and '=5' becomes key 5
    /// with value null. Keys are not unescaped, and '+' is replaced before unescaping, so %2B stays
    /// a plus.
    /// </summary>
    public static ZmHash ProcessQueryString(string query)
    {
        ZmHash zmHash = new ZmHash();
        // Trim strips '?' from both ends, so a trailing '?' on the last value is removed as well.
        query = query.Trim('?');
        foreach (string item in query.Split(new char[]
                 {
                     '&'
                 }, StringSplitOptions.RemoveEmptyEntries))
        {
            string[] array = item.Split(new char[]
            {
                '='
            }, StringSplitOptions.RemoveEmptyEntries);
            if (array.Length == 2)
            {
                zmHash.Add(array[0], Uri.UnescapeDataString(array[1].Replace('+', ' ')));
            }
            else if (array.Length == 1)
            {
                zmHash.Add(array[0], null);
            }
        }

        return zmHash;
    }

    /// <summary>
    /// Parses the UTF-8 decoded body with the same rules as ProcessQueryString, so the examples
    /// there apply to form fields too. rawData must not be null.
    /// </summary>
    public static ZmHash PostToFormData(byte[] rawData)
    {
        string source = Encoding.UTF8.GetString(rawData);
        ZmHash zmHash = new ZmHash();
        string text = source.Trim('?');
        char[] separator = new char[]
        {
            '&'
        };
        foreach (string item in text.Split(separator, StringSplitOptions.RemoveEmptyEntries))
        {
            string[] array = item.Split(new char[]
            {
                '='
            }, StringSplitOptions.RemoveEmptyEntries);
            if (array.Length == 2)
            {
                zmHash.Add(array[0], Uri.UnescapeDataString(array[1].Replace('+', ' ')));
            }
            else if (array.Length == 1)
            {
                zmHash.Add(array[0], null);
            }
        }

        return zmHash;
    }

    public int ResponseBytesType
    {
        get
        {
            return responseBytesType;
        }
        set
        {
            responseBytesType = value;
        }
    }

    public byte[] ResponseContentData
    {
        get
        {
            return responseContentData;
        }
        set
        {
            responseContentData = value;
        }
    }

    public HttpStatusCode HttpStatus
    {
        get
        {
            return httpStatus;
        }
        set
        {
            httpStatus = value;
        }
    }

    public string ResponseContentType
    {
        get
        {
            return responseContentType;
        }
        set
        {
            responseContentType = value;
        }
    }

    /// <summary>
    /// Reverses ServiceResponseToBytesData. It reads the body length at offset 8, copies that many
    /// bytes from offset 12 as content, and parses the rest as JSON metadata. For example, 5
    /// content bytes and 40 JSON bytes give content at offsets 12 to 16 and JSON from offset 17 for
    /// 40 bytes.
    /// </summary>
    public static ZmServiceRequest ServiceResponseFromBytesData(byte[] bytes)
    {
        int num = 12;
        int num2 = BitConverter.ToInt32(bytes, 4);
        if (bytes.Length < num)
        {
            throw new InvalidDataException("Response data is too short.");
        }

        int num3 = BitConverter.ToInt32(bytes, 8);
        // Rejects a body length longer than the bytes that follow the 12-byte header.
        if (num3 > bytes.Length - num)
        {
            throw new InvalidDataException("Response content length exceeds data length.");
        }

        byte[] array = new byte[0];
        if (num3 > 0)
        {
            array = ByteArrayUtil.SubArray(bytes, num, num3);
            num += num3;
        }

        string json = ToUtf8String(bytes, num, bytes.Length - num);
        ZmHash zmHash = JsonHelper.JsonToHash(json);
        int intValue = zmHash.GetIntValue(ResourceKeys.befc());
        bool boolValue = zmHash.GetBoolValue(ResourceKeys.befd());
        string stringValue = zmHash.GetStringValue(ResourceKeys.befe());
        List<string> list = new();
        // Deleted cookie names are rebuilt by splitting on '|'. An empty stored string yields a
        // list with one empty entry.
        list.AddRange(stringValue.Split('|'));
        int intValue2 = zmHash.GetIntValue(ResourceKeys.beff());
        ZmHashList hashListValue = zmHash.GetHashListValue(ResourceKeys.befg());
        ZmHash hashValue = zmHash.GetHashValue(ResourceKeys.befh());
        List<ZmCookie> cookieList = ZmCookie.ListFormHashList(hashListValue);
        // The integer status is cast straight to HttpStatusCode, so a code with no named member is
        // kept as its number.
        return CreateServiceResponseData((HttpStatusCode)intValue, hashValue, boolValue, cookieList, list, intValue2,
            array);
    }

    /// <summary>
    /// Fills only the response-side fields. RequestUri, Headers and the request data stay unset on
    /// the result.
    /// </summary>
    public static ZmServiceRequest CreateServiceResponseData(HttpStatusCode httpStatus, ZmHash headers,
        bool cookieIsDirty, List<ZmCookie> cookieList, List<string> deleteCookieList, int responseBytesType,
        byte[] contentData)
    {
        return new ZmServiceRequest
        {
            HttpStatus = httpStatus,
            CookieIsDirty = cookieIsDirty,
            ResponseHeaders = headers,
            CookieList = cookieList,
            DeleteCookieList = deleteCookieList,
            ResponseBytesType = responseBytesType,
            ResponseContentData = contentData
        };
    }

    /// <summary>
    /// The total length at offset 4 counts the 12 header bytes, the content and the JSON. For
    /// example, 100 content bytes and 60 JSON bytes give a total of 172 and a body length of 100.
    /// contentData must be non-null, so pass an empty array for no content. Integers are in
    /// BitConverter's machine byte order.
    /// </summary>
    public static byte[] ServiceResponseToBytesData(HttpStatusCode httpStatus, ZmHash headers, bool cookieIsDirty,
        List<ZmCookie> cookieList, List<string> deleteCookieList, int responseBytesType, byte[] contentData)
    {
        ZmHashList value = ZmCookie.ListToHashList(cookieList);
        ZmHash zmHash = new ZmHash
        {
            {
                ResourceKeys.befc(), (int)httpStatus
            },
            {
                ResourceKeys.befh(), headers
            },
            {
                ResourceKeys.befd(), cookieIsDirty
            },
            {
                ResourceKeys.befe(), string.Join(ResourceKeys.ajsj(), deleteCookieList)
            },
            {
                ResourceKeys.befg(), value
            },
            {
                ResourceKeys.beff(), responseBytesType
            }
        };
        string s = JsonHelper.HashToJson(zmHash);
        byte[] bytes = Encoding.UTF8.GetBytes(s);
        int num = 12;
        int num2 = contentData.Length;
        num += num2;
        num += bytes.Length;
        List<byte[]> list = new();
        list.Add(BitConverter.GetBytes(ProtocolType));
        list.Add(BitConverter.GetBytes(num));
        list.Add(BitConverter.GetBytes(num2));
        list.Add(contentData);
        list.Add(bytes);
        return ByteArrayUtil.Join(null, list.ToArray());
    }

    /// <summary>
    /// Uses the same frame as the response reader. The body becomes RawPostData and the JSON
    /// carries URL, headers, cookies and post type. The result still needs SetRequestDataFromRaw.
    /// </summary>
    public static ZmServiceRequest ServiceRequestFromBytesData(byte[] bytes)
    {
        int num = 12;
        int num2 = BitConverter.ToInt32(bytes, 4);
        if (bytes.Length < num)
        {
            throw new InvalidDataException("Request data is too short.");
        }

        int num3 = BitConverter.ToInt32(bytes, 8);
        if (num3 > bytes.Length - num)
        {
            throw new InvalidDataException("Request post length exceeds data length.");
        }

        byte[] rawPostData = new byte[0];
        if (num3 > 0)
        {
            rawPostData = ByteArrayUtil.SubArray(bytes, num, num3);
            num += num3;
        }

        string json = ToUtf8String(bytes, num, bytes.Length - num);
        ZmHash zmHash = JsonHelper.JsonToHash(json);
        string stringValue = zmHash.GetStringValue(ResourceKeys.ajxu());
        int intValue = zmHash.GetIntValue(ResourceKeys.befi());
        ZmHashList hashListValue = zmHash.GetHashListValue(ResourceKeys.befg());
        ZmHash hashValue = zmHash.GetHashValue(ResourceKeys.befh());
        List<ZmCookie> cookieList = ZmCookie.ListFormHashList(hashListValue);
        return CreateServiceRequestData(stringValue, hashValue, cookieList, intValue, rawPostData);
    }

    /// <summary>
    /// new Uri(url) throws for a relative or malformed string, so url must be absolute.
    /// </summary>
    public static ZmServiceRequest CreateServiceRequestData(string url, ZmHash headers, List<ZmCookie> cookieList,
        int getPostType, byte[] rawPostData)
    {
        return new ZmServiceRequest
        {
            RequestUri = new Uri(url),
            Headers = headers,
            CookieList = cookieList,
            GetPostType = getPostType,
            RawPostData = rawPostData
        };
    }

    /// <summary>
    /// Writes the same 12-byte header layout as ServiceResponseToBytesData. rawPostData must be
    /// non-null, and an empty array means no body.
    /// </summary>
    public static byte[] ServiceRequestToBytesData(string url, ZmHash headers, List<ZmCookie> cookieList,
        int getPostType, byte[] rawPostData)
    {
        ZmHashList value = ZmCookie.ListToHashList(cookieList);
        ZmHash zmHash = new ZmHash
        {
            {
                ResourceKeys.ajxu(), url
            },
            {
                ResourceKeys.befh(), headers
            },
            {
                ResourceKeys.befg(), value
            },
            {
                ResourceKeys.befi(), getPostType
            }
        };
        string s = JsonHelper.HashToJson(zmHash);
        byte[] bytes = Encoding.UTF8.GetBytes(s);
        int num = 12;
        int num2 = rawPostData.Length;
        num += num2;
        num += bytes.Length;
        List<byte[]> list = new();
        list.Add(BitConverter.GetBytes(ProtocolType));
        list.Add(BitConverter.GetBytes(num));
        list.Add(BitConverter.GetBytes(num2));
        list.Add(rawPostData);
        list.Add(bytes);
        return ByteArrayUtil.Join(null, list.ToArray());
    }

    /// <summary>
    /// Each file becomes one chunk: a 4-byte chunk length, a 4-byte name length, the UTF-8 name,
    /// then the file bytes. JoinWithLengths then puts a length table in front of the chunks. For
    /// example, name 'a.txt' (5 bytes) with 10 content bytes gives a chunk of 4+4+5+10 = 23. Each
    /// hash needs a non-null byte array under ResourceKeys.befl().
    /// </summary>
    public static byte[] PostFileListToBytesData(ZmHashList postFileList)
    {
        int value = 0;
        if (postFileList == null || postFileList.Count == 0)
        {
            // Four zero bytes. BytesToPostFileListData returns an empty list for any input of four
            // bytes or fewer.
            return BitConverter.GetBytes(value);
        }

        List<byte[]> list = new();
        foreach (ZmHash hash in postFileList)
        {
            int num = 0;
            string stringValue = hash.GetStringValue(ResourceKeys.befj());
            byte[] byteArrayValue = hash.GetByteArrayValue(ResourceKeys.befl());
            byte[] arr = ToUtf8Bytes(stringValue);
            byte[] arr2 = BitConverter.GetBytes(arr.Length);
            num = num + 4 + 4 + arr.Length + byteArrayValue.Length;
            byte[] arr3 = BitConverter.GetBytes(num);
            byte[] item = ByteArrayUtil.Join(null, new byte[][] { arr3, arr2, arr, byteArrayValue });
            list.Add(item);
        }

        return JoinWithLengths(list);
    }

    /// <summary>
    /// Reads the JoinWithLengths layout: the total at offset 0 is not used, the count is at offset
    /// 4, then come count 4-byte lengths, then the chunks in order. Each hash gets the file name,
    /// the content length and the content bytes.
    /// </summary>
    public static ZmHashList BytesToPostFileListData(byte[] bytes)
    {
        ZmHashList zmHashList = new();
        if (bytes.Length > 4)
        {
            if (bytes.Length < 8)
            {
                throw new InvalidDataException("Post file data is too short.");
            }

            int num = BitConverter.ToInt32(bytes, 4);
            // Bounds the count so the length table fits. With 20 bytes, the most allowed is
            // (20-8)/4 = 3.
            if (num < 0 || num > (bytes.Length - 8) / 4)
            {
                throw new InvalidDataException("Post file count exceeds data length.");
            }

            int num2 = 8 + 4 * num;
            for (int i = 0; i < num; i++)
            {
                int num3 = BitConverter.ToInt32(bytes, 8 + 4 * i);
                // Each chunk needs at least its own 8-byte header and must fit in what is left
                // after the table and earlier chunks.
                if (num3 < 8 || num3 > bytes.Length - num2)
                {
                    throw new InvalidDataException("Post file length exceeds data length.");
                }

                byte[] bytes2 = ByteArrayUtil.SubArray(bytes, num2, num3);
                num2 += num3;
                BitConverter.ToInt32(bytes2, 0);
                int num4 = BitConverter.ToInt32(bytes2, 4);
                // The name length must fit inside the chunk after its 8 header bytes. What follows
                // the name is the file content.
                if (num4 < 0 || num4 > bytes2.Length - 8)
                {
                    throw new InvalidDataException("Post file name length exceeds data length.");
                }
                string text = ToUtf8String(bytes2, 8, num4);
                byte[] byteValue = ByteArrayUtil.SubArray(bytes2, 8 + num4, -1);
                ZmHash hash = new ZmHash();
                hash.Add(ResourceKeys.befj(), text);
                hash.Add(ResourceKeys.befk(), byteValue.Length);
                hash.Add(ResourceKeys.befl(), byteValue);
                zmHashList.Add(hash);
            }
        }

        return zmHashList;
    }
    /// <summary>
    /// Layout: a 4-byte sum of the chunk lengths, a 4-byte chunk count, one 4-byte length per
    /// chunk, then the chunks back to back. For example, chunks of 23 and 30 bytes give 53, 2, 23,
    /// 30, then 53 bytes, 69 bytes in all.
    /// </summary>
    private static byte[] JoinWithLengths(List<byte[]> chunks)
    {
        int num = 0;
        if (chunks == null || chunks.Count == 0)
        {
            return BitConverter.GetBytes(num);
        }

        List<byte[]> list = new();
        foreach (byte[] item in chunks)
        {
            byte[] bytes = BitConverter.GetBytes(item.Length);
            list.Add(bytes);
            num += item.Length;
        }

        List<byte[]> list2 = new();
        list2.Add(BitConverter.GetBytes(num));
        list2.Add(BitConverter.GetBytes(chunks.Count));
        list2.AddRange(list);
        list2.AddRange(chunks);
        return ByteArrayUtil.Join(null, list2.ToArray());
    }

    private static byte[] ToUtf8Bytes(string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            return new byte[0];
        }

        return Encoding.UTF8.GetBytes(text);
    }

    private static string ToUtf8String(byte[] data)
    {
        if (data == null || data.Length == 0)
        {
            return string.Empty;
        }

        return Encoding.UTF8.GetString(data);
    }

    /// <summary>
    /// Returns an empty string for null or empty data or a count of zero or less, so an empty JSON
    /// section parses from ''.
    /// </summary>
    private static string ToUtf8String(byte[] data, int offset, int count)
    {
        if (data == null || data.Length == 0 || count <= 0)
        {
            return string.Empty;
        }

        return Encoding.UTF8.GetString(data, offset, count);
    }

    public override void ResponseWriteContent(string text, string contentType)
    {
        // Stores the content UTF-8 encoded, replacing any earlier content, and leaves
        // ResponseBytesType unchanged.
        ResponseContentData = Encoding.UTF8.GetBytes(text);
        SetContentType(contentType);
    }

    public override void ResponseWriteBytes(byte[] bytes, int start, int length)
    {
        // Replaces any earlier content.
        ResponseContentData = ByteArrayUtil.SubArray(bytes, start, length);
        ResponseBytesType = 1;
    }

    public Uri Uri => RequestUri;

    public override string getRequestPathAndQuery()
    {
        return Uri.PathAndQuery;
    }

    public override string getRequestPath()
    {
        return Uri.LocalPath;
    }

    public override string getHostValue()
    {
        string text = Uri.Host;
        if (Uri.Port > 0 && Uri.Port != 80 && Uri.Port != 443)
        {
            text = text + ResourceKeys.aiyi() + Uri.Port;
        }

        return text;
    }

    public override string getRequestServerUrl()
    {
        return RequestUrl;
    }

    public string RequestUrl
    {
        get
        {
            // When the original string contains '?', it is cut at the index of
            // ResourceKeys.ajuf(). Otherwise it is returned whole.
            string originalString = Uri.OriginalString;
            if (originalString.Contains('?'))
            {
                return originalString[..originalString.IndexOf(ResourceKeys.ajuf())];
            }

            return originalString;
        }
    }

    public override void WebRedirect(string url)
    {
        // Status 302, with the target URL put into ResponseHeaders under ResourceKeys.befm().
        HttpStatus = HttpStatusCode.Found;
        ResponseHeaders.SetValue(ResourceKeys.befm(), url);
    }

    public override void WebBadRequest()
    {
        HttpStatus = HttpStatusCode.BadRequest;
    }

    public override void WebUnauthorized()
    {
        HttpStatus = HttpStatusCode.Unauthorized;
    }

    public override void WebForbidden()
    {
        HttpStatus = HttpStatusCode.Forbidden;
    }

    public override string GetUserAgent()
    {
        return Headers.GetStringValue(ResourceKeys.anhc());
    }

    public override string GetReferer()
    {
        return Headers.GetStringValue(ResourceKeys.ajzb());
    }

    public override void SetContentTypeAndEncoding(string contentType, string characterEncoding)
    {
        // Joins the content type, ResourceKeys.befn() and the encoding into one value.
        ResponseContentType = contentType + ResourceKeys.befn() + characterEncoding;
    }

    public override void SetContentType(string contentType)
    {
        ResponseContentType = contentType;
    }

    public override void AddHeader(string key, string val)
    {
        ResponseHeaders.Add(key, val);
    }

    public override string QueryHeaderString(string key)
    {
        return Headers.GetStringValue(key);
    }

    public override ZmHashList GetUploadInfos()
    {
        return PostFileList;
    }

    public override void ResponseFileBytes(string fileTitleName, string contentOutType, byte[] fileContent)
    {
    }

    public override void ResponseFilePath(string fileTitleName, string contentOutType, string fileLocalPath)
    {
    }

    /// <summary>
    /// ToList copies the keys, so changes to the returned list do not affect QueryStringData.
    /// </summary>
    public override ICollection<string> GetAllQueryKeys()
    {
        return QueryStringData.Keys.ToList();
    }

    public override string QueryFormString(string key)
    {
        // Returns ResourceKeys.ahpr() when no form body was parsed. Unlike QueryString, it never
        // looks at the query.
        if (FormData == null)
        {
            return ResourceKeys.ahpr();
        }

        return FormData.GetStringValue(key);
    }

    public override string GetContentType()
    {
        return Headers.GetStringValue(ResourceKeys.befo());
    }

    public override bool IsHttpsRequest()
    {
        return false;
    }

    public override string GetSessionId()
    {
        // Without OrgRequest, a newly made id goes into CookieList, so later calls on this object
        // return the same id. The id is ResourceKeys.akmw() followed by a new GUID string.
        string text = GetCookie(ResourceKeys.befp());
        if (string.IsNullOrEmpty(text))
        {
            text = ResourceKeys.akmw() + StringUtil.NewGuidString();
            SetCookie(ResourceKeys.befp(), text);
        }

        return text;
    }

    public override void SetSessionValue(string key, byte[] value)
    {
        string sessionId = GetSessionId();
        // Read, modify, write on the shared store. The dictionary is written back so that a newly
        // created one is kept, and an earlier value for key is overwritten.
        Dictionary<string, byte[]> dictionary = Application[sessionId] as Dictionary<string, byte[]>;
        if (dictionary == null)
        {
            dictionary = new Dictionary<string, byte[]>();
        }

        dictionary[key] = value;
        Application[sessionId] = dictionary;
    }

    public override void SessionClear()
    {
        string sessionId = GetSessionId();
        // Replaces an existing session dictionary only. When none is stored, nothing changes,
        // though GetSessionId may still have created a session cookie.
        if (Application[sessionId] is Dictionary<string, byte[]>)
        {
            Application[sessionId] = new Dictionary<string, byte[]>();
        }
    }

    public bool TryGetSessionValue(string key, out byte[] value)
    {
        string sessionId = GetSessionId();
        Dictionary<string, byte[]> dictionary = Application[sessionId] as Dictionary<string, byte[]>;
        // True means the key exists, even if the stored value is null.
        if (dictionary != null && dictionary.ContainsKey(key))
        {
            value = dictionary[key];
            return true;
        }

        value = null;
        return false;
    }

    public override void SetSessionStringValue(string key, string val)
    {
        // val must not be null, because Encoding.GetBytes throws on null.
        SetSessionValue(key, Encoding.UTF8.GetBytes(val));
    }

    public override string GetSessionStringValue(string key)
    {
        // Null means the key is absent, which is distinct from an empty stored string.
        string result = null;
        if (TryGetSessionValue(key, out var value))
        {
            result = Encoding.UTF8.GetString(value);
        }

        return result;
    }

    public ZmActiveResponse Response
    {
        get => response;
        set => response = value;
    }

    private ZmActiveResponse response;

    public override ZmActiveResponse CreateOrGetResponse()
    {
        // Creates the response once, on first call, and links it back to this request. Later calls
        // return the same object.
        if (Response == null)
        {
            ZmActiveResponse zmActiveResponse = new ZmActiveResponse();
            zmActiveResponse.Request = this;
            Response = zmActiveResponse;
        }

        return Response;
    }

    public override void ResponseDesignViewResult(DesignViewResult designViewResult, DesignControllerBase instance,
        ZmRouteConfiguration route)
    {
    }

    public override void AddQueryStrings(ZmHash querys)
    {
        // Merges the given keys into QueryStringData, which must already be set by
        // SetRequestDataFromRaw. Values are read through GetStringValue.
        if (querys != null && querys.Count > 0)
        {
            foreach (string key in querys.Keys)
            {
                QueryStringData.Add(key, querys.GetStringValue(key));
            }
        }
    }
}
