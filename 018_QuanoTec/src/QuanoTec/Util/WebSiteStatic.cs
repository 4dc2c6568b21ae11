/*
 * Two jobs share this class. An instance crawls a site breadth-first from a start URL: it fetches
 * each page over HTTP, records its URL, title and description, and queues every href and src link
 * it finds, until the queue empties or a page limit is reached; MainPoint runs one crawl and
 * prints the results. The static members turn a stored free-page definition into site URLs.
 * doDesignRun builds one URL with its parameter list, while genFreePageUrls expands parameters
 * from fixed values, database rows, dependent queries and row fields into every combination, then
 * builds one URL per combination. execOne and execOneRefUrls fetch a built URL, either to save it
 * to disk or to collect further page links from it. Crawl state lives in instance fields and is
 * never reset, so MainPoint uses a new instance for each run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;

using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;

using QuanoTec.Sys;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.GenCode;
using QuanoTec.Util.Com;

using Core;
using Services;

namespace QuanoTec.Util
{
    public class WebSiteStatic
    {
        /// <summary>
        /// Holds every URL already dequeued, whether its fetch worked or not; it is checked both
        /// before queueing and on dequeue, because one link can be queued several times before its
        /// first visit.
        /// </summary>
        private HashSet<string> visitedUrls = new HashSet<string>();
        /// <summary>
        /// The FIFO order makes the crawl breadth-first, so pages nearer the start URL are fetched
        /// first.
        /// </summary>
        private Queue<string> toVisitUrls = new Queue<string>();
        /// <summary>
        /// Pages collected so far; its count is what AddStaticPage compares against the limit.
        /// </summary>
        private HashSet<StaticPageInfo> staticPages = new HashSet<StaticPageInfo>();

        /// <summary>
        /// Despite the name, this holds the spinner phase used by PrintRunMessage, cycling 0, 1, 2,
        /// 3 and back to 0; it is not a page count.
        /// </summary>
        private int numberCrawled = 0;
        public bool IsCancel { get; set; } = false;

        /// <summary>
        /// Draws a one-character spinner: it moves the cursor up to the line written last time,
        /// blanks that line to the window width and writes the next glyph, so repeated calls
        /// animate in place instead of scrolling.
        /// </summary>
        private void PrintRunMessage()
        {
            // 控制台清除当前行
            if (Console.CursorTop > 0)
            {
                Console.SetCursorPosition(0, Console.CursorTop - 1);
            }
            Console.Write(new string(' ', Console.WindowWidth));
            Console.SetCursorPosition(0, Console.CursorTop);

            switch (numberCrawled)
            {
                case 0:
                    Console.WriteLine("-");
                    numberCrawled++;
                    break;
                case 1:
                    Console.WriteLine("\\");
                    numberCrawled++;
                    break;
                case 2:
                    Console.WriteLine("|");
                    numberCrawled++;
                    break;
                case 3:
                    Console.WriteLine("/");
                    numberCrawled = 0;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns true when the limit was already reached, and in that case the page is not
        /// stored. With max 2, the first two pages are added and the third call returns true
        /// without adding, so at most max pages are kept; a max of 0 or less stops on the first
        /// page with nothing stored.
        /// </summary>
        private bool AddStaticPage(StaticPageInfo kpi, int max)
        {
            if (staticPages.Count >= max)return true;
            staticPages.Add(kpi);     
            return false;
        }


      
        /// <summary>
        /// The loop ends when the queue runs dry or when AddStaticPage reports that numberLink
        /// pages are held.
        /// </summary>
        private void CrawlSite(string startUrl, int numberLink, int crawlDelay)
        {
            toVisitUrls.Enqueue(startUrl);

            while (toVisitUrls.Count > 0)
            {
                PrintRunMessage();

                string url = toVisitUrls.Dequeue();
                // A URL can sit in the queue more than once, so a later copy is skipped here once
                // an earlier copy has been handled.
                if (visitedUrls.Contains(url)) continue;

                // The URL is marked before fetching, so a page whose fetch fails is never retried.
                visitedUrls.Add(url);
                // Sleeps crawlDelay milliseconds before every fetch, including the first; a
                // skipped duplicate does not sleep.
                Thread.Sleep(crawlDelay); // 延迟，防止过度请求服务器

                string htmlContent;
                try
                {
                    htmlContent = GetHtmlContent(url);
                }
                catch (Exception)
                {
                    // Any fetch failure just drops this URL, and its links are never seen.
                    continue;
                }
                string title = ExtractTitle(htmlContent);
                string description = ExtractDescription(htmlContent);

                // 保存静态信息到内存
                StaticPageInfo kpi = new (url, title, description);
                // Hitting the limit ends the whole crawl at once, leaving any queued URLs
                // unvisited.
                if (AddStaticPage(kpi, numberLink)) return;

                // Links are resolved against this page's URL, so a relative path such as ../a.html
                // becomes absolute before it is queued.
                Uri baseUri = new Uri(url);
                // 提取href链接
                foreach (Match linkMatch in Regex.Matches(htmlContent, StaticVars.href))
                {
                    // Group 1 of StaticVars.href is taken as the link; resolving it first means
                    // the visited check compares absolute forms.
                    string link = new Uri(baseUri, linkMatch.Groups[1].Value).ToString();
                    if (!visitedUrls.Contains(link))
                    {
                        toVisitUrls.Enqueue(link);
                    }
                }

                // 提取src静态资源链接
                foreach (Match linkMatch in Regex.Matches(htmlContent, StaticVars.src))
                {
                    // src targets are queued just like pages, so they are fetched, recorded and
                    // counted toward the limit as well.
                    string link = linkMatch.Groups[1].Value;
                    string absoluteLink = new Uri(baseUri, link).ToString();
                    if (!visitedUrls.Contains(absoluteLink))
                    {
                        toVisitUrls.Enqueue(absoluteLink);
                    }
                }
            }
        }

        /// <summary>
        /// Holds the data for one crawled page. As a struct stored in a HashSet, it is compared
        /// field by field, so two entries with the same URL, title and description count only once.
        /// </summary>
        public struct StaticPageInfo
        {
            private readonly string _url;
            private readonly string _title;
            private readonly string _description;

            public StaticPageInfo(string url, string title, string description)
            {
                _url = url;
                _title = title;
                _description = description;
            }

            public readonly string Url => _url;
            public readonly string Title => _title;
            public readonly string Description => _description;

            /// <summary>
            /// The description is left out of the printed form.
            /// </summary>
            public override string ToString() =>  "Url: " + Url + "    Title: " + Title;
        }

        /// <summary>
        /// Creates a new HttpClient for each call and blocks on Result, so a failure surfaces as an
        /// AggregateException, which every caller here catches as Exception.
        /// </summary>
        private static string GetHtmlContent(string url)
        {
            using var httpClient = new HttpClient();
            return httpClient.GetStringAsync(url).Result;
        }

        private string ExtractTitle(string htmlContent)
        {
            // Group 1 of StaticVars.sitetitle is the title text, matched without regard to case.
            var match = Regex.Match(htmlContent, StaticVars.sitetitle, RegexOptions.IgnoreCase);
            // The found text is wrapped in StaticVars.doubleQuotes on both sides; when nothing
            // matches, StaticVars.Empty is returned without any wrapping.
            return match.Success ? StaticVars.doubleQuotes + match.Groups[1].Value + StaticVars.doubleQuotes : StaticVars.Empty;
        }

        private string ExtractDescription(string htmlContent)
        {
            var match = Regex.Match(htmlContent, StaticVars.sitedesc, RegexOptions.IgnoreCase);
            // Same shape as ExtractTitle, using the StaticVars.sitedesc pattern instead.
            return match.Success ? StaticVars.doubleQuotes + match.Groups[1].Value + StaticVars.doubleQuotes : StaticVars.Empty;
        }

        /// <summary>
        /// crawlDelay defaults to 1000 ms between fetches. Pages are printed only after the crawl
        /// ends, in HashSet enumeration order, which need not match crawl order.
        /// </summary>
        public static void MainPoint(string url, int numberLink, int crawlDelay = 1000)
        {
            WebSiteStatic webSiteStatic = new WebSiteStatic();
            webSiteStatic.CrawlSite(url, numberLink, crawlDelay);

            foreach (var staticPage in webSiteStatic.staticPages)
            {
                Console.WriteLine(staticPage);
            }
        }

        // 生成地址
        public static ZmHash doDesignRun(string id)
        {
            // Loads the free-page definition by serial number and throws
            // StaticVars.GetFreePageDefineErr if the fetch fails; AfterLoadScript, when present,
            // is parsed as the JSON list of query parameters, and an empty one leaves the list
            // empty.
            StringBuilder msg = new StringBuilder();

            SysFreePage quary = new SysFreePage { SerialNo = id };
            SysFreePage outobj;//输出对象，为了取出其他属性信息
            if (!BasicInstance<FreePageService>.Instance.FetchRecord(AppEnvironment.CultureTag, quary, out outobj,ref msg))
            {
                throw new Exception(StaticVars.GetFreePageDefineErr);
            }
            ZmHash result = new ZmHash();

            #region GenUrl
            string htmlParams = outobj.AfterLoadScript;
            ZmHashList QueryParams = new ZmHashList();
            if (!string.IsNullOrEmpty(htmlParams))
            {
                QueryParams = JsonHelper.ParseHashList(htmlParams);
            }

            string url = WebSiteStatic.getFreePageUrl(outobj, QueryParams);
            // The result carries the built URL, the parameter list it came from, and
            // StaticVars.GeneratedSites under the StaticVars.siteRootPath key.
            result.Add(StaticVars.url, url);
            result.Add(StaticVars.queryParamslist, QueryParams);
            result.Add(StaticVars.siteRootPath, StaticVars.GeneratedSites);
            #endregion

            outobj.WriteData(result);
            return result;
        }

        /// <summary>
        /// 生成所有的地址
        /// </summary>
        public static void genFreePageUrls(string id, ZmHash configHash, ZmHashList paramList, List<string> urlList)
        {
            // Appends one URL per parameter combination to urlList and never clears it. Each
            // paramList entry is a parameter definition whose fvaluetype decides where its values
            // come from: 0 is one fixed value, 1 is one value per database row, 2 is a dependent
            // query run per combination, and 3 is a field read from an earlier parameter's row.
            // Types 0 and 1 are combined first, then 2, then 3, so later kinds can see values set
            // by earlier ones. With no definitions at all, a single URL without parameters is
            // added.
            StringBuilder msg = new StringBuilder();
            SysFreePage quary = new SysFreePage { SerialNo = id };
            SysFreePage outobj;//输出对象，为了取出其他属性信息
            if (!BasicInstance<FreePageService>.Instance.FetchRecord(AppEnvironment.CultureTag, quary, out outobj, ref msg))
            {
                throw new Exception(StaticVars.GetFreePageDefineErr);
            }

            SysSetDatabase maindatabase = AppEnvironment.MainBusinessDb;
            if (paramList.Count > 0)
            {
                #region 根据查询SQL取到列表
                List<ZmHashList> paramlists = new List<ZmHashList>();
                foreach (var qp in paramList)
                {
                    string fname = qp.GetStringValue(StaticVars.fname);
                    string ftitle = qp.GetStringValue(StaticVars.ftitle);
                    string fvalue = qp.GetStringValue(StaticVars.fvalue);
                    string desc = qp.GetStringValue(StaticVars.desc);
                    int fvaluetype = qp.GetIntValue(StaticVars.fvaluetype);
                    string opentable = qp.GetStringValue(StaticVars.opentable);
                    string opencolumn = qp.GetStringValue(StaticVars.opencolumn);
                    int opencolumntype = qp.GetIntValue(StaticVars.opencolumntype);
                    string openidname = qp.GetStringValue(StaticVars.openidname);
                    int isenable = qp.GetIntValue(StaticVars.isenable);
                    string opensql = qp.GetStringValue(StaticVars.opensql);
                    string openparams = qp.GetStringValue(StaticVars.openparams);
                    string openlimit = qp.GetStringValue(StaticVars.openlimit);

                    // fvaluetype 1 builds a SELECT over opentable and collects one candidate value
                    // per returned row.
                    if (fvaluetype == 1)
                    {
                        #region 读取数据库
                        string key = opencolumn;
                        // With opencolumntype 2, the query keys on openidname, but the values are
                        // still read from opencolumn below.
                        if (opencolumntype == 2)
                        {
                            key = openidname; // 依赖列
                        }
                        string where = StaticVars.singleQuotes+ key + StaticVars.singleQuotes;
                        string wherecolumn = StaticVars.Empty;
                        string selecttop = StaticVars.Empty;
                        string selectlimit = StaticVars.Empty;
                        // isenable 0 means no filter: opensql goes into the top fragment on SQL
                        // Server and into the limit fragment on other databases, so at most one of
                        // selecttop and selectlimit is set.
                        if (isenable == 0)
                        {
                            if (maindatabase.DbType == DatabaseType.SqlServer)
                            {
                                selecttop = StaticVars.selecttop + opensql + StaticVars.space;
                            }
                            else
                            {
                                selectlimit = StaticVars.selectlimit + opensql + StaticVars.space;
                            }
                        }
                        else
                        {
                            // Otherwise the compared value is openparams wrapped in
                            // StaticVars.doubleQuotes, or opensql unwrapped when openparams is
                            // empty; isenable 2 compares with StaticVars.like, and any other
                            // non-zero value compares with StaticVars.iseqv.
                            string andsql = openparams;
                            if (string.IsNullOrEmpty(andsql))
                            {
                                andsql = opensql;
                            }
                            else
                            {
                                andsql = StaticVars.doubleQuotes + andsql + StaticVars.doubleQuotes;
                            }
                            if (isenable == 2)
                            {
                                wherecolumn = StaticVars.where + key + StaticVars.like + andsql + StaticVars.space;
                            }
                            else
                            {
                                wherecolumn = StaticVars.where + key + StaticVars.iseqv + andsql + StaticVars.space;
                            }
                        }

                        // Pieces are joined in a fixed order: select, top fragment, from, table,
                        // filter clause, quoted key, limit fragment.
                        string sql = StaticVars.select + selecttop + StaticVars.from + opentable + StaticVars.space + wherecolumn + StaticVars.space + where + selectlimit;
                        DataTable paramitemdt = LoadGenData.SelectSql(sql, maindatabase);

                        // 第二步：遍历所有行
                        ZmHashList ActiveParamList = new ZmHashList();
                        // Each row yields a copy of the definition whose fvalue is the row's
                        // opencolumn value, and the whole DataRow is kept under rowvalue for later
                        // type 3 lookups; a query with no rows gives an empty choice list.
                        foreach (DataRow row in paramitemdt.Rows)
                        {
                            ZmHash zm = new ZmHash();
                            zm.CopyFrom(qp);
                            object va = DbUtil.GetRowValue(row, opencolumn);
                            zm.SetValue(StaticVars.fvalue, va); // 替换默认值为数据库的值   
                            zm.SetValue(StaticVars.rowvalue, row);// 保存行的对象值
                            ActiveParamList.Add(zm);
                        }
                        paramlists.Add(ActiveParamList);
                        #endregion
                    }
                    else if (fvaluetype == 0)
                    {
                        // 一行 赋值
                        ZmHashList ActiveParamList = new ZmHashList();
                        // fvaluetype 0 contributes exactly one choice: the definition itself, with
                        // its stored fvalue. Types 2 and 3 add nothing at this stage.
                        ActiveParamList.Add(qp);
                        paramlists.Add(ActiveParamList);
                    }

                }

                #region 汇总列表

                // Folds each choice list into the running set of combinations through Flatten's
                // cross product, so lists of 2 and 3 choices give 6 combinations. If no definition
                // is of type 0 or 1, flattenList stays empty and no URL is produced.
                List<ZmHashList> flattenList = new List<ZmHashList>();
                foreach (var param in paramlists)
                {
                    flattenList = Flatten(param, flattenList);
                }

                #endregion
                #endregion

                #region 依赖值替换列表
                // fvaluetype 2 keeps SQL in fvalue and runs it once per combination, with that
                // combination's fname/fvalue pairs bound as parameters. Definitions of this type
                // are handled in paramList order, so each one sees the values added by earlier
                // ones.
                foreach (var qp in paramList)
                {
                    int fvaluetype = qp.GetIntValue(StaticVars.fvaluetype);
                    if (fvaluetype == 2)
                    {
                        string depands = qp.GetStringValue(StaticVars.fvalue);
                        List<ZmHashList> enflatlist = new List<ZmHashList>();

                        foreach (var item in flattenList)
                        {
                            // 获取值第一列
                            // 可能多值即流水号有多个
                            // 取值依赖SQL

                            DataTable enparamitemdt = SelectSqlParams(depands, maindatabase, item);
                            // Several rows split the combination: each row gets its own copy of
                            // the list plus one new entry, so a combination whose query returns 3
                            // rows becomes 3 combinations.
                            if (enparamitemdt.Rows.Count > 1)
                            {
                                foreach (DataRow row in enparamitemdt.Rows)
                                {
                                    object va = row[0];
                                    ZmHash zm = new ZmHash();
                                    zm.CopyFrom(qp);
                                    zm.SetValue(StaticVars.fvalue, va);
                                    zm.SetValue(StaticVars.rowvalue, row);
                                    ZmHashList newitem = new ZmHashList();
                                    newitem.AddRange(item);
                                    newitem.Add(zm);
                                    enflatlist.Add(newitem);
                                }
                            }
                            else if (enparamitemdt.Rows.Count == 1)
                            {
                                // A single row appends to the existing list in place, and the row
                                // is not stored under rowvalue.
                                ZmHash zm = new ZmHash();
                                zm.CopyFrom(qp);
                                zm.SetValue(StaticVars.fvalue, enparamitemdt.Rows[0][0]);
                                item.Add(zm);
                                enflatlist.Add(item);
                            }
                            else
                            {
                                // With no rows, the combination is kept and an empty value is
                                // appended.
                                ZmHash zm = new ZmHash();
                                zm.CopyFrom(qp);
                                zm.SetValue(StaticVars.fvalue, StaticVars.Empty); // 此处值不重要，有没有值已筛掉了
                                item.Add(zm);
                                enflatlist.Add(item);
                            }

                        }

                        // The expanded list replaces the old one before the next type 2 definition
                        // runs.
                        flattenList = enflatlist;
                    }
                }

                #endregion

                #region 文本替换
                foreach (var qp in paramList)
                {
                    int fvaluetype = qp.GetIntValue(StaticVars.fvaluetype);
                    if (fvaluetype == 3)
                    {
                        string fvalue = qp.GetStringValue(StaticVars.fvalue); // 取得规则词 value表0或1

                        // fvaluetype 3 expects fvalue in the form name.column, naming an earlier
                        // parameter and a column of its stored row; a value without '.' throws at
                        // temparr[1].
                        string[] temparr = fvalue.Split('.');
                        string filename = temparr[0];
                        string rowkey = temparr[1];

                        foreach (var item in flattenList)
                        {
                            // Each combination gets that column's value, or StaticVars.Empty when
                            // no matching row holds it.
                            object va = GetRowSpliValue(filename, rowkey, item);
                            ZmHash zm = new ZmHash();
                            zm.CopyFrom(qp);
                            zm.SetValue(StaticVars.fvalue, va);
                            item.Add(zm);
                        }
                    }
                }
                #endregion

                #region 替换文本

                foreach (var item in flattenList)
                {
                    // Every finished combination becomes one URL, added in combination order.
                    string dsturl = getFreePageUrl(outobj, item); // 查询带地址
                    urlList.Add(dsturl);
                }
                #endregion
            }
            else
            {
                // No definitions were given, so one URL is built from the empty list.
                string url = WebSiteStatic.getFreePageUrl(outobj, paramList);
                urlList.Add(url);
            }
        }

        /// <summary>
        /// 取到行里的某个值
        /// </summary>
        private static object GetRowSpliValue(string filename, string key, ZmHashList item)
        {
            // Scans in list order and returns the first entry named filename that kept a DataRow
            // with column key; an entry with that name but no stored row, or without the column,
            // is passed over.
            foreach (var it in item)
            {
                string _fname = it.GetStringValue(StaticVars.fname);
                if (_fname == filename)
                {
                    if (it.ContainsKey(StaticVars.rowvalue))
                    {
                        DataRow dr = it.GetValue<DataRow>(StaticVars.rowvalue);
                        if (dr.Table.Columns.Contains(key))
                        {
                            return dr[key];
                        }
                    }
                }
            }
            return StaticVars.Empty;
        }

        /// <summary>
        /// 拉平列表
        /// </summary>
        private static List<ZmHashList> Flatten(ZmHashList curparams, List<ZmHashList> fl)
        {
            // Performs one cross-product step: each new item is appended to a copy of each
            // existing combination, grouped by new item. From [[a1],[a2]] with items b1 and b2 it
            // yields [a1,b1], [a2,b1], [a1,b2], [a2,b2]. An empty fl is treated as the start,
            // giving one single-item list per item, so after an empty choice list wipes the
            // combinations, the next list starts afresh from its own items.
            List<ZmHashList> result = new List<ZmHashList>();
            foreach (var item in curparams)
            {
                if (fl.Count > 0)
                {
                    foreach (var t in fl)
                    {
                        ZmHashList temp = new ZmHashList();
                        temp.AddRange(t);
                        temp.Add(item);
                        result.Add(temp);
                    }
                }
                else
                {

                    ZmHashList temp = new ZmHashList();
                    temp.Add(item);
                    result.Add(temp);
                }
            }
            return result;
        }

        /// <summary>
        /// 查询参数不支持变量
        /// </summary>
        public static DataTable SelectSqlParams(string sql, SysSetDatabase database,ZmHashList openlistParam)
        {
            // 如创建参数
            var ipro = QuanoTec.Framework.ETL.ProviderFactory.CreateProvider(database);
            // Every entry's fname and fvalue are bound as string parameters, whether the SQL uses
            // them or not; only the first result table is returned.
            foreach (var param in openlistParam)
            {
                string fname = param.GetStringValue(StaticVars.fname);
                string fvalue = param.GetStringValue(StaticVars.fvalue);
                ipro.AddParameter(fname, fvalue);
            }
            return ipro.ExecDataSet(sql).Tables[0];
        }

        public static string getFreePageUrl(SysFreePage outObj, ZmHashList paramlist)
        {
            // When CustomScript is set, it is passed with the parameters to
            // ScriptPattern.ReplaceWithValues to form the route name, and no query string is
            // appended afterwards.
            string datavarCodeConfigJson = outObj.CustomScript;

            string url = StaticVars.Empty;
            // SinglePage URLs take the form: views prefix and AppName, then questMark and the app,
            // category, function key and page name joined with middleLine, then amp and the
            // fname/fvalue pairs joined by ScriptPattern.JoinHashes.
            if (outObj.GenerateType == GenerateTypeEnum.SinglePage)
            {
                // SinglePage
                string FreeName = outObj.AppName;
                url = StaticVars.views + FreeName;
                url = url + StaticVars.questMark + ZmNameSpace.JoinNotEmpty(StaticVars.middleLine, new string[]{outObj.AppCodeIgnoreName, outObj.CategoryCodeIgnoreName,outObj.FunKeyIgnoreName,outObj.Name});
                // 放进去的就是KV
                if (paramlist.Count > 0)
                {
                    string qp_all = ScriptPattern.JoinHashes(paramlist, "fname", "fvalue");
                    url += StaticVars.amp + qp_all;
                }
            }
            else
            {
                // Other page types carry the route in the path: the name parts are joined with
                // StaticVars.views, and VueServer pages get StaticVars.vue appended.
                string routename = outObj.Name; // 取设计的原来值，会被变量特殊替换哦
                if (!string.IsNullOrEmpty(datavarCodeConfigJson))
                {
                    routename = ScriptPattern.ReplaceWithValues(datavarCodeConfigJson, paramlist, "fname", "fvalue");
                }

                url = StaticVars.views + ZmNameSpace.JoinNotEmpty(StaticVars.views, new string[] { outObj.AppCodeIgnoreName,outObj.CategoryCodeIgnoreName, outObj.FunKeyIgnoreName, routename });
                if (outObj.ViewCodeType == ViewCodeTypeEnum.VueServer)
                {
                    url += StaticVars.vue;
                }
                // Parameters go into the query only when no CustomScript has already used them.
                if (string.IsNullOrEmpty(datavarCodeConfigJson) && paramlist.Count > 0)
                {
                    string qp_all = ScriptPattern.JoinHashes(paramlist, "fname", "fvalue");
                    url += StaticVars.amp + qp_all;
                }
            }
            return url;
        }

        /// <summary>
        /// Returns a new table with no columns or rows.
        /// </summary>
        public static DataTable SelectSiteStaticTable()
        {
            DataTable dt = new DataTable();
            return dt;
        }

        /// <summary>
        /// 执行一行
        /// </summary>
        public static ZmReturnMsg execOne(string url, string siteRootPath, string dstPath)
        {
            // Fetches siteRootPath + url over HTTP and saves the body under dstPath + url, so the
            // saved tree mirrors the URL paths; on Windows, forward slashes in the path are turned
            // into backslashes first.
            string httproot = siteRootPath + url;
            string srcPath = url;
            if (AppEnvironment.IsWindows)
            {
                srcPath = srcPath.Replace('/', '\\'); // 构建在Windows下有用，服务布署需改回去
            }

            string filepath = dstPath + srcPath;

            // The target folder is created before the fetch, so a failed fetch can still leave an
            // empty folder behind.
            FileInfo fi = new FileInfo(filepath);
            if (!fi.Directory.Exists)
            {
                fi.Directory.Create();
            }

            try
            {
                string content = GetHtmlContent(httproot);
                // Any existing file is overwritten, and the text is written as UTF-8.
                File.WriteAllText(filepath, content, Encoding.UTF8);
            }
            catch (System.Exception e)
            {
                // Errors come back as a message rather than an exception, leaving the caller to
                // decide whether to go on.
                return ZmReturnMsg.ErrorMsg(e.Message);
            }

            return ZmReturnMsg.OkMsg(StaticVars.Empty);
        }

        /// <summary>
        /// Fetches one page and adds to genUrlList every link matched by StaticVars.name that
        /// starts with StaticVars.views or siteRootPath and ends with StaticVars.vue, stored as a
        /// path relative to the site root.
        /// </summary>
        public static ZmReturnMsg execOneRefUrls(string url, List<string> genUrlList, string siteRootPath)
        {
            string httproot = siteRootPath + url;

            try
            {
                string content = GetHtmlContent(httproot);
                foreach (Match linkMatch in Regex.Matches(content, StaticVars.name))
                {
                    string link = linkMatch.Groups[1].Value;

                    string rpath = StaticVars.Empty;
                    // Links that already start with views are kept as they are, while absolute
                    // links under siteRootPath are cut to their relative part, so both forms of
                    // the same page map to one entry.
                    if (link.StartsWith(StaticVars.views))
                    {
                        rpath = link;
                    }
                    else if (link.StartsWith(siteRootPath))
                    {
                        rpath = link.Substring(siteRootPath.Length);

                    }

                    if (rpath.EndsWith(StaticVars.vue))
                    {
                        // List.Contains does a linear scan; it keeps each path once and leaves an
                        // existing entry where it is.
                        if (!genUrlList.Contains(rpath))
                        {
                            genUrlList.Add(rpath);
                        }
                    }
                }

            }
            catch (System.Exception e)
            {
                return ZmReturnMsg.ErrorMsg(e.Message);
            }

            return ZmReturnMsg.OkMsg(StaticVars.Empty);
        }
    }
}
