/*
 * Sends web requests to controller actions that are found by reflection, and decides before
 * routing whether a request is a static file, a rewritten page or a controller call. Register
 * scans this assembly for classes marked with DesignRouteAttribute and fills the route list of the
 * lazily created Current instance. For each request, WebControllerContitions runs ApplyReWriteRule
 * and stores the outcome as the "rewriteparam" item. ProcessRequest later reads that item to swap
 * the path and merge query values before FindRoute picks a ZmRouteConfiguration. ProcessRequest
 * then builds the controller through its constructor, binds arguments from the query or the JSON
 * body, invokes the action and writes a response that depends on the result type.
 * StaticFilesContitions and GetProcessStaticType separately locate per-project static files and
 * choose their content types.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections;
using System.IO;
using System.Linq;
using System.Text.Json;
using Microsoft.Extensions.DependencyInjection;

using QuanoTec.WebStart;
using QuanoTec.Sys;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.Global;
using QuanoTec.WebApp.PortalBase;
using QuanoTec.WebStart.Controllers;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using System.Reflection;
using QuanoTec.Sys.Service;
using QuanoTec.Sys.Model;
using Storage;
using Core2;

namespace QuanoTec.WebApp.Service
{
    public class ZmDataServiceProviderBase
    {
        /// <summary>
        /// Only add_Route adds to this list, and it skips paths already present, so each RoutePath
        /// is stored once under exact string comparison. The field is public and readonly, so the
        /// reference is fixed but outside code can still change the contents.
        /// </summary>
        public readonly List<ZmRouteConfiguration> _routes = new List<ZmRouteConfiguration>();
        private static ZmDataServiceProviderBase instance;
        protected static ZmDataServiceProviderBase current
        {
            get { return instance; }
            set { instance = value; }
        }
        /// <summary>
        /// 静态实现单列模式
        /// </summary>
        public static ZmDataServiceProviderBase Current
        {
            get
            {
                // The first read of Current creates the instance; its route list stays empty until
                // Register or ImportDataServiceAssembly runs on it.
                if (current == null)
                {
                    current = new ZmDataServiceProviderBase();
                }
                return current;
            }
        }
        /// <summary>
        /// 注册路由集合
        /// </summary>
        public IEnumerable<ZmRouteConfiguration> Routes
        {
            get
            {
                return _routes;
            }
        }


        /// <summary>
        /// 从文件中加载程序集并注册路由
        /// </summary>
        /// <param name="fileName">程序集DLL文件</param>
        public void ImportDataServiceAssembly(string fileName)
        {
            // A missing file is ignored: no exception is thrown and no routes are added.
            if (File.Exists(fileName))
            {
                Assembly assembly = Assembly.LoadFrom(fileName);
                ImportDataServiceAssembly(assembly);
            }
        }
        public void ImportDataServiceAssembly(Assembly assembly)
        {
            if (assembly == null)
            {
                throw new ArgumentNullException("assembly");
            }

            //读取程序集中标记了DesignRouteAttribute的类
            var types = assembly.GetTypes().Where(c => c.GetCustomAttribute(typeof(DesignRouteAttribute)) !=null);
            foreach (var c in types)
            {
                // LoadController turns only types whose name ends with Controller into routes;
                // other marked types pass through without effect.
                LoadController(c);
            }
        }
        /// <summary>
        /// 解析所有路由
        /// </summary>
        private void LoadController(Type type)
        {
            if (type.Name.EndsWith("Controller"))
            {
                // The controller name is the type name before its Controller suffix, e.g.
                // UserController gives User.
                string controllerName = type.Name.Substring(0, type.Name.LastIndexOf("Controller"));
                //查看Controller是否配置了路由，如果有则替代controller名称构成所有action的routepath
                string controllerRoute = controllerName;
                // With inherit set to false, only attributes declared on this type itself are
                // seen, and only the first one is used. Backslashes become slashes and outer
                // slashes are trimmed, so a RoutePath of /api/order/ becomes api/order. If no
                // attribute is found, the bare controller name stays as the route.
                object[] controllerMethodAttribute = type.GetCustomAttributes(typeof(DesignRouteAttribute), false);
                for (int i = 0; i < controllerMethodAttribute.Length; i++)
                {
                    controllerRoute = ((DesignRouteAttribute)controllerMethodAttribute[i]).RoutePath.Replace("\\", "/");
                    controllerRoute = controllerRoute.Trim('/');
                    break;
                }
                //获取其中的public method（action）
                var methods = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
                foreach (var m in methods)
                {
                    string methodName = m.Name;
                    // Methods whose names begin with Get or Post (case-sensitive) are skipped and
                    // never become routes.
                    if (methodName.StartsWith("Get") || methodName.StartsWith("Post")) continue;
                    add_Route(methodName, controllerRoute, controllerName, type, m);
                }
            }
        }
        private void add_Route(string methodName, string controllerRoute, string controllerName, Type type, MethodInfo m)
        {
            // The route path is the controller route with the ResourceKeys.apvy() piece replaced
            // by the method name. If the controller route lacks that piece, every action gets the
            // same path and only the first one passes the duplicate check.
            string routePath = controllerRoute.Replace(ResourceKeys.apvy(), methodName);
            // The duplicate check is exact and case-sensitive and keeps the earliest registration,
            // so import order decides which action owns a path.
            if (_routes.Any(c => c.RoutePath == routePath)) return; //过滤下重复路由

            // Method.None lets the route match any requested method in FindRoute.
            ZmRouteConfiguration route = new ZmRouteConfiguration(Method.None, routePath, controllerName, methodName, type, m);
            _routes.Add(route);
        }

        /// <summary>
        /// 进行路由匹配
        /// </summary>
        /// <param name="relativePath"></param>
        /// <param name="method"></param>
        /// <returns></returns>
        public ZmRouteConfiguration FindRoute(string relativePath, Method method)
        {
            // Slashes are trimmed from both ends so the path matches the trimmed form stored at
            // registration.
            string pr = relativePath.Trim('/');

            // Paths are compared ignoring case under the current culture. If more than one route
            // matches, SingleOrDefault throws instead of choosing one.
            var controller = Routes.SingleOrDefault(c => c.RoutePath.Equals(pr, StringComparison.CurrentCultureIgnoreCase) && (c.RouteMethod == method || c.RouteMethod == Method.None));
            if (controller == null)
            {
                //可能带了扩展名
                if (pr.Contains('.'))
                {
                    // The retry uses everything before the first dot, so home/index.html becomes
                    // home/index; a dot earlier in the path cuts there instead.
                    var items = pr.Split('.');
                    pr = items[0];
                    controller = Routes.SingleOrDefault(c => c.RoutePath.Equals(pr, StringComparison.CurrentCultureIgnoreCase) && (c.RouteMethod == method || c.RouteMethod == Method.None));
                }
            }
            return controller;
        }
        public ZmRouteConfiguration FindRoute(string relativePath, bool isPost)
        {
            return FindRoute(relativePath, Method.None);
        }
        /// <summary>
        /// 注册
        /// </summary>
        public void Register()
        {
            //注册Designapi的所有控制器
            this.ImportDataServiceAssembly(this.GetType().Assembly);
        }
        public void ProcessRequest(ZmActiveRequest request)
        {
            //查询参数分析
            var url = request.getRequestPath();
            // WebControllerContitions stores this item for the current request. When it is absent
            // or hasrewrite is false, the raw request path is routed unchanged.
            ZmHash ReWriteContext = HttpContextStatic.GetCurrentItem("rewriteparam") as ZmHash;
            if (ReWriteContext != null)
            {
                if (ReWriteContext.GetBoolValue("hasrewrite"))
                {
                    url = ReWriteContext.GetStringValue("path");
                    ZmHash paracontext = ReWriteContext.GetHashValue("querystrings");
                    // Query values made by the rewrite, such as pagename, are added to the request
                    // so that action parameters bound by name can read them.
                    request.AddQueryStrings(paracontext);
                }
            }
            var controller = this.FindRoute(url, request.IsPost());
            if (controller == null)
            {
                request.WebBadRequest();
                return;
            }
            try
            {
                ZmActiveRequest requestLocal = request;
                // The scope opens before the controller is built and is disposed when the using
                // block ends, including on the early return for a missing session.
                using (IServiceScope scope = HttpContextStatic.CreateScope())
                {
                    Type type = controller.ControllerType;
                    MethodInfo action = controller.ActionMethodInfo;

                    var controllerInstance1 = GetCtrlInstance(type);
                    // Every request gets a new controller and a new context that holds this
                    // request, its response and a session wrapper, so controller fields do not
                    // carry over between requests.
                    controllerInstance1.HttpContext = new ZmActiveContext();
                    controllerInstance1.HttpContext.Request = requestLocal;
                    controllerInstance1.HttpContext.Response = requestLocal.CreateOrGetResponse();
                    controllerInstance1.HttpContext.Session = new ZmActiveSession(requestLocal);
                    //先判断网站是否需要预处理
                    bool BlnGo = false;
                    // Project APIs and global pages run without resolving a project. Any other
                    // request must resolve a project from its domain; if that fails, it is
                    // redirected to the setup page below and the action does not run.
                    if (AppEnvironment.IsProjectApi)
                    {
                        BlnGo = true;
                    }
                    else if (AppEnvironment.IsGlobalPage(request))
                    {
                        BlnGo = true;
                    }
                    else
                    {
                        //设置项目上下文
                        BlnGo = AppEnvironment.SetCurProjectByDomain(request);
                    }
                    if (BlnGo)
                    {
                        var page = controllerInstance1 as PortalBase.TopPage;
                        if (page != null)
                        {
                            // OnPreInit runs before the action so that a page can fill its fields
                            // first. If it flags a missing session, the action is skipped and the
                            // browser is redirected to /admin/.
                            page.OnPreInit(controllerInstance1.HttpContext);
                            if (page.RedirctNoSession)
                            {
                                request.WebRedirect("/admin/");
                                return;
                            }
                        }
                        var parametersInfo = action.GetParameters();
                        object? viewResult = null;
                        if (parametersInfo != null && parametersInfo.Length > 0)
                        {
                            List<object> parmList = new List<object>();
                            foreach (var par in parametersInfo)
                            {
                                if (par.GetCustomAttribute(typeof(DesignFromBodyAttribute)) != null)
                                {
                                    var objectInhertitType = par.ParameterType;
                                    // A body parameter is read from the posted JSON with
                                    // case-insensitive property names, and numbers may arrive as
                                    // strings, so {"Count":"5"} fills an int property Count with
                                    // 5.
                                    JsonSerializerOptions options = new JsonSerializerOptions
                                    {
                                        PropertyNameCaseInsensitive = true,
                                        PropertyNamingPolicy = JsonNamingPolicy.CamelCase
                                    };
                                    options.NumberHandling = System.Text.Json.Serialization.JsonNumberHandling.AllowReadingFromString;
                                    var parmInstance = System.Text.Json.JsonSerializer.Deserialize(request.GetPostJson(), objectInhertitType, options);

                                    parmList.Add(parmInstance);
                                }
                                else
                                {
                                    // Other parameters bind by name from the query: Int32 through
                                    // QueryInt, Boolean through QueryBool, and every other type
                                    // gets the string from QueryString. Such a parameter must
                                    // accept a string, or Invoke throws.
                                    if (par.ParameterType.Name == "Int32" || par.ParameterType.Name == "int")
                                    {
                                        parmList.Add(request.QueryInt(par.Name));
                                    }
                                    else if (par.ParameterType.Name == "Boolean" || par.ParameterType.Name == "bool")
                                    {
                                        parmList.Add(request.QueryBool(par.Name));
                                    }
                                    else
                                    {
                                        parmList.Add(request.QueryString(par.Name));
                                    }
                                }
                            }
                            // Arguments are passed in declaration order, matching parametersInfo.
                            viewResult = action.Invoke(controllerInstance1, parmList.ToArray());
                        }
                        else
                        {
                            viewResult = action.Invoke(controllerInstance1, null);
                        }
                        // Only the four result kinds below write a response; a null result or any
                        // other return type writes nothing here.
                        if (viewResult != null)
                        {
                            if (viewResult is DesignViewResult)
                            {
                                DesignViewResult view = (DesignViewResult)viewResult;
                                request.ResponseDesignViewResult(view, controllerInstance1, controller);
                            }
                            else if (viewResult is DesignContentResult)
                            {
                                DesignContentResult view = (DesignContentResult)viewResult;
                                request.ResponseWriteContent(view.Content, view.ContentType);
                            }
                            else if (viewResult is RedirectDesignResult)
                            {
                                RedirectDesignResult view = (RedirectDesignResult)viewResult;
                                request.WebRedirect(view.RedirectPath);
                            }
                            else if (viewResult is ZmHash)
                            {
                                // A ZmHash result is turned into JSON text and written as a JSON
                                // response.
                                var outpath = JsonHelper.HashToJson((ZmHash)viewResult);

                                request.ResponseWriteJson(outpath);
                            }
                        }
                    }
                    else
                    {
                        // The domain resolved to no project, so the request goes to the setup
                        // page.
                        request.WebRedirect(AppEnvironment.setUpPage);
                    }
                    // Only normal completion reaches this call. The early returns above leave the
                    // using block without it, though the scope is still disposed.
                    HttpContextStatic.FinishScope(scope);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 根据参数获得类型实例
        /// </summary>
        /// <param name="parameterType"></param>
        /// <returns></returns>
        public object GetAndCreateType(System.Type parameterType)
        {
            // If the service registered for parameterType resolves to a Type object rather than an
            // instance, that type is built here, and each constructor argument is resolved by
            // calling this method again. The built object must derive from DesignControllerBase,
            // or the cast throws. Any other result, null included, is returned as is.
            var instance = HttpContextStatic.GetService(parameterType);
            if (instance is System.Type)
            {
                System.Type rawType = (System.Type)instance;
                DesignControllerBase rawInstance = null;
                // GetConstructors returns only public constructors, and only the first one it
                // returns is used.
                var ctors = rawType.GetConstructors();
                if (ctors.Length > 0)
                {
                    var CtorParms = ctors[0].GetParameters();
                    if (CtorParms.Length > 0)
                    {
                        List<object> parms = new List<object>();
                        foreach (var p in CtorParms)
                        {
                            var ele = GetAndCreateType(p.ParameterType);
                            parms.Add(ele);
                        }
                        rawInstance = (DesignControllerBase)Activator.CreateInstance(rawType, parms.ToArray());
                    }
                    else
                    {
                        rawInstance = (DesignControllerBase)Activator.CreateInstance(rawType);
                    }
                }
                else
                {
                    rawInstance = (DesignControllerBase)Activator.CreateInstance(rawType);
                }
                return rawInstance;
            }
            else
            {
                return instance;
            }
        }
        //获得实例
        private DesignControllerBase GetCtrlInstance(System.Type parameterType)
        {
            // The controller is built from its first public constructor, with each parameter
            // resolved through GetAndCreateType. With no parameters, or no public constructor, the
            // parameterless CreateInstance is used.
            var ctors = parameterType.GetConstructors();
            if (ctors.Length > 0)
            {
                var CtorParms = ctors[0].GetParameters();
                if (CtorParms.Length > 0)
                {
                    List<object> parms = new List<object>();
                    foreach (var p in CtorParms)
                    {
                        var ele = GetAndCreateType(p.ParameterType);
                        parms.Add(ele);
                    }
                    return (DesignControllerBase)Activator.CreateInstance(parameterType, parms.ToArray());
                }
                else
                {
                    return (DesignControllerBase)Activator.CreateInstance(parameterType);
                }
            }
            else
            {
                return (DesignControllerBase)Activator.CreateInstance(parameterType);
            }
        }
        //重写地址
        public bool ApplyReWriteRule(ZmActiveRequest request, ZmHash rewriteContext)
        {
            // Returns true only after writing path and querystrings into rewriteContext. On false,
            // rewriteContext is left unchanged and WebControllerContitions reports no match.
            string originalPath = request.getRequestPath();
            string originalHost = request.getHostValue();
            originalHost = originalHost.ToLower();
            var urlpath = originalPath;
            //判断请求类型
            if (AppEnvironment.IsGlobalPage(request))
            {
                // Global and ajax pages are never rewritten.
                return false;
            }
            else if (AppEnvironment.IsAjaxPage(request.QueryString("isajax"), originalPath))
            {
                return false;
            }
            else
            {
                //设置项目上下文 并确定系统动态处理方式
                if (!AppEnvironment.SetCurProjectByDomain(request))
                {
                    //没有可配置的项目
                    rewriteContext.Add("path", AppEnvironment.setUpPage);
                    // A domain without a project sends every other request to the setup page with
                    // an empty query set.
                    ZmHash paracontext = new ZmHash();
                    rewriteContext.Add("querystrings", paracontext);
                    return true;
                }
                else
                {
                    string lastAppendName = AppEnvironment.DmPageSuffixStr;

                    // The path needs at least one slash. With suffix S, /shop/detail becomes
                    // /shop/detailS. A last segment holding dotStr keeps its own extension, and a
                    // path ending in a slash has an empty last segment and is left alone.
                    var items = urlpath.Split('/');
                    if (items.Length > 1)
                    {
                        string pathLastName = items[^1];//最后一位文件名 (可能是文件名+query参数)
                        if (!string.IsNullOrEmpty(pathLastName))
                        {
                            var queryItems = pathLastName.Split('?');//默认第0位为文件名
                            pathLastName = queryItems[0];
                            //如果不存在 文件名扩展名,则考虑加载扩展名
                            if (!pathLastName.Contains(AppEnvironment.dotStr))
                            {
                                pathLastName = pathLastName + lastAppendName;
                                queryItems[0] = pathLastName;
                                items[^1] = string.Join(AppEnvironment.questionStr, queryItems);//最末尾元素 用?拼接
                                urlpath = string.Join(AppEnvironment.slashStr, items);
                            }
                        }
                    }

                    //先处理服务交互请求
                    if (urlpath.EndsWith(AppEnvironment.DmPageSuffixStr) || urlpath.EndsWith(AppEnvironment.dmvPageSuffixStr) || urlpath.EndsWith(AppEnvironment.fileJsSuffix) || urlpath.EndsWith(AppEnvironment.fileCssSuffix) || urlpath.EndsWith(AppEnvironment.fileImgJpgSuffix) || urlpath.EndsWith(AppEnvironment.fileImgGifSuffix))
                    {
                        //添加了动态前端数据API接口
                        if (urlpath.StartsWith(AppEnvironment.dataiPageUrl))
                        {
                            // Data API paths are tried before the static-file check. If that call
                            // returns false, processing continues below.
                            if (ProcessDataApiPage(request, rewriteContext, originalHost, urlpath))
                            {
                                return true;
                            }
                        }
                        // The leading slash is dropped and slashes become backslashes, so
                        // /js/app.js is looked for as js\app.js, first under the project's static
                        // store and then under the application base directory. A file that exists
                        // is not rewritten.
                        var dirPath = urlpath.Substring(1).Replace('/', '\\');
                        //1.当url中访问到静态资源目录的文件时直接跳过url的策略处理（如js、css等）
                        if (File.Exists(Path.Combine(AppEnvironment.CurProjectStaticStoreParentPath, dirPath)))
                        {
                            return false;
                        }
                        else if (File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dirPath)))
                        {
                            return false;
                        }
                        else
                        {
                            //按页面直接访问
                            string testpath = urlpath.ToLower().Trim();
                            if (testpath.EndsWith(lastAppendName))
                            {
                                // pagename is the path without its leading slash and appended
                                // suffix: /shop/detail plus suffix S gives shop/detail.
                                string pagename = urlpath.Substring(1, urlpath.Length - lastAppendName.Length - 1);
                                ProcessPageRouteRequest(request, rewriteContext, originalHost, pagename);
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        private bool ProcessDataApiPage(ZmActiveRequest request, ZmHash rewriteContext, string originalHost, string urlpath)
        {
            // Drops the first seven characters and then cuts at the last dot, so a remainder of
            // shop/list.x gives middlePath shop/list.
            var dataApiFullPath = urlpath.Substring(7);
            var lastPointIndex = dataApiFullPath.LastIndexOf('.');
            string middlePath = dataApiFullPath.Substring(0, lastPointIndex);

            //获取页面请求
            ZmHash selpara = new ZmHash();
            // The page row supplies the values that become the rewritten query. Without a row the
            // method returns false and the caller goes on to the static-file check.
            DataRow dr = LoadGenData.GetSinglePage(middlePath, selpara, false, ZmHash.bolTrue);
            if (dr != null)
            {
                string routetopjobj = dr["routetopjobj"].ToString();
                string dicname = dr["dicname"].ToString();
                string objname = dr["objname"].ToString();
                string pagename = dr["pagename"].ToString();
                var lastp = urlpath;
                // Image suffixes can reach this point but are not handled here, so they return
                // false.
                if ((lastp.EndsWith(AppEnvironment.DmPageSuffixStr) || lastp.EndsWith(AppEnvironment.dmvPageSuffixStr) || lastp.EndsWith(AppEnvironment.fileJsSuffix) || lastp.EndsWith(AppEnvironment.fileCssSuffix)))
                {
                    string urltype = ZmHash.strFalse;
                    string vuefixstr = ZmHash.strFalse;
                    // Both page suffixes map to the same target and the same hsflag value,
                    // DmPageSuffixStr; css and js each get a target path of their own.
                    if (lastp.EndsWith(AppEnvironment.DmPageSuffixStr) || lastp.EndsWith(AppEnvironment.dmvPageSuffixStr))
                    {
                        urltype = AppEnvironment.PortalAccessPathName;
                        vuefixstr = AppEnvironment.DmPageSuffixStr;
                    }
                    else if (lastp.EndsWith(AppEnvironment.fileCssSuffix))
                    {
                        urltype = AppEnvironment.VisitPortalPathName;
                        vuefixstr = AppEnvironment.fileCssSuffix;
                    }
                    else
                    {
                        urltype = AppEnvironment.SearchPortalPathName;
                        vuefixstr = AppEnvironment.fileJsSuffix;
                    }
                    rewriteContext.Add("path", urltype);
                    ZmHash paracontext = new ZmHash();
                    paracontext.Add("pj", routetopjobj);
                    paracontext.Add("pjor", dicname);
                    paracontext.Add(ResourceKeys.apfp(), objname);
                    paracontext.Add("page", pagename);
                    paracontext.Add("hsflag", vuefixstr); //页面后缀对应的标识
                    rewriteContext.Add("querystrings", paracontext);
                    return true;
                }
            }

            return false;
        }

        private void ProcessPageRouteRequest(ZmActiveRequest request, ZmHash rewriteContext, string originalHost, string pagename)
        {
            string processResult = AppEnvironment.PagesServerType;
            // Preview hosts are checked first, so a host that is both preview and design counts as
            // preview. A design host whose urlType query equals admitStr keeps the server type.
            if (AppEnvironment.IsPreviewHost(originalHost))
            {
                processResult = AppEnvironment.PagesPreviewType;
            }
            else if (AppEnvironment.IsDesignHost(originalHost) && request.QueryString(AppEnvironment.urlTypeStr) != AppEnvironment.admitStr)
            {
                processResult = AppEnvironment.PagesDesignType;
            }

            rewriteContext.Add("path", processResult);
            ZmHash paracontext = new ZmHash();
            paracontext.Add("pagename", pagename);
            rewriteContext.Add("querystrings", paracontext);
        }

        /// <summary>
        /// 静态文件请求处理
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public static bool StaticFilesContitions(ZmActiveRequest request)
        {
            // Matching uses the lowercased path, but the file path below is built from the
            // original casing.
            var urlLocal = request.getRequestPath().ToLower();
            //请求类型
            //1./static/.. 2./store/.. 3.js|css|font 资源
            string FilterPath = AppEnvironment.StaticPathName;
            // The first case covers paths under the static or store folder names. FilterPath stays
            // StaticPathName, so the file is looked up at the same relative path.
            bool res = urlLocal.StartsWith(AppEnvironment.slashStr + AppEnvironment.StaticPathName.ToLower() + AppEnvironment.slashStr) || urlLocal.StartsWith(AppEnvironment.slashStr + AppEnvironment.StorePathName.ToLower() + AppEnvironment.slashStr);
            if (!res)
            {
                //js                
                res = urlLocal.StartsWith(AppEnvironment.metaJs) && urlLocal.EndsWith(AppEnvironment.fileJsSuffix);
                if (res)
                {
                    FilterPath = AppEnvironment.CustomJsName;
                }
                else
                {
                    //font
                    res = urlLocal.StartsWith(AppEnvironment.metaFonts) && (urlLocal.EndsWith(AppEnvironment.fileCssSuffix) || urlLocal.EndsWith(AppEnvironment.fontExt1) || urlLocal.EndsWith(AppEnvironment.fontExt2) || urlLocal.EndsWith(AppEnvironment.fontExt3) || urlLocal.EndsWith(AppEnvironment.fontExt4) || urlLocal.EndsWith(AppEnvironment.fontExt5));
                    if (res)
                    {
                        FilterPath = AppEnvironment.CustomFontsName;
                    }
                    else
                    {
                        //css
                        res = urlLocal.StartsWith(AppEnvironment.metaCss) && urlLocal.EndsWith(AppEnvironment.fileCssSuffix);
                        {
                            if (res)
                            {
                                FilterPath = AppEnvironment.CustomCssName;
                            }
                        }
                    }
                }
            }
            if (res)
            {
                var filedirSp = Path.AltDirectorySeparatorChar.ToString();
                //一般按项目存放
                if (AppEnvironment.SetCurProjectByDomain(request))
                {
                    var fd = request.getRequestPath();
                    if (AppEnvironment.IsWindows)
                    {
                        fd = fd.Replace(AppEnvironment.slashStr, filedirSp);
                    }
                    string dfilename = AppEnvironment.CurProjectStaticStoreParentPath + fd;
                    //资源路径拼装
                    if (FilterPath == AppEnvironment.CustomFontsName)
                    {
                        // For fonts, the assets font-parent folder in the request path is replaced
                        // by the CustomFontsName folder in the store.
                        dfilename = AppEnvironment.CurProjectStaticStoreParentPath + fd.Replace(filedirSp + AppEnvironment.metaAssets + filedirSp + AppEnvironment.metaFontsParentPath + filedirSp, filedirSp + AppEnvironment.CustomFontsName + filedirSp);
                    }
                    else if (FilterPath == AppEnvironment.CustomJsName)
                    {
                        //js css 静态文件按 static下的目录存放
                        dfilename = AppEnvironment.CurProjectStaticStoreParentPath + filedirSp + AppEnvironment.CustomJsName + fd;
                    }
                    else if (FilterPath == AppEnvironment.CustomCssName)
                    {
                        //js css 静态文件按 static下的目录存放
                        dfilename = AppEnvironment.CurProjectStaticStoreParentPath + filedirSp + AppEnvironment.CustomCssName + fd;
                    }


                    // Only a file that exists counts; its full path is stored as the
                    // rewriteFilePath item for the current request.
                    var fi = new FileInfo(dfilename);
                    if (fi.Exists)
                    {
                        //设置静态文件请求信息
                        HttpContextStatic.SetCurrentItem("rewriteFilePath", dfilename);
                        return true;
                    }
                }
            }

            return false;
        }
        /// <summary>
        /// 获得过程文件的类型
        /// </summary>
        /// <param name="fullPath"></param>
        /// <returns></returns>
        public static string GetProcessStaticType(string fullPath)
        {
            // Suffix checks run in order and the first match wins, so PgPageSuffix is tested
            // before every other suffix.
            if (fullPath.EndsWith(AppEnvironment.PgPageSuffix))
            {
                return AppEnvironment.HtmlContentType;
            }
            else if (fullPath.EndsWith(AppEnvironment.fileCssSuffix))
            {
                return AppEnvironment.CssContentType;
            }
            else if (fullPath.EndsWith(AppEnvironment.fileJsSuffix))
            {
                return AppEnvironment.JsConentType;
            }
            else if (fullPath.EndsWith(AppEnvironment.fileImgJpgSuffix) || fullPath.EndsWith(AppEnvironment.fileImgPngSuffix) || fullPath.EndsWith(AppEnvironment.fileImgGifSuffix) || fullPath.EndsWith(AppEnvironment.fileImgBmpSuffix) || fullPath.EndsWith(AppEnvironment.fileImgBgSuffix))
            {
                // An image type is imgConentPre followed by the text after the last dot, e.g.
                // logo.png gives imgConentPre + png.
                string[] items1 = fullPath.Split('.');
                string ext = items1[items1.Length - 1];
                return AppEnvironment.imgConentPre + ext;
            }
            else if (fullPath.EndsWith(AppEnvironment.fontExt2))
            {
                return AppEnvironment.svgContentType;
            }
            else if (fullPath.EndsWith(AppEnvironment.fontExt3))
            {
                return AppEnvironment.ttfContentType;
            }
            else if (fullPath.EndsWith(AppEnvironment.fontExt1))
            {
                return AppEnvironment.woff2ContentType;
            }
            else if (fullPath.EndsWith(AppEnvironment.fontExt4))
            {
                return AppEnvironment.woffContentType;
            }
            else if (fullPath.EndsWith(AppEnvironment.fontExt5))
            {
                return AppEnvironment.eotContentType;
            }
            else
            {
                // Any other suffix is looked up by FileDownloadHelper using the text after the
                // last dotStr, with dotStr put back in front.
                string[] items1 = fullPath.Split(AppEnvironment.dotStr);
                string ext = items1[items1.Length - 1];
                return FileDownloadHelper.GetContentTypeByExtension(AppEnvironment.dotStr + ext);
            }

        }

        /// <summary>
        /// 判断请求是否符合处理
        /// </summary>
        /// <param name="webRequest"></param>
        /// <returns></returns>
        public static bool WebControllerContitions(ZmActiveRequest webRequest)
        {
            ZmHash ReWriteContext = new ZmHash();
            // Paths ending in PgExtraPoint go to the controllers with hasrewrite false, so
            // ProcessRequest routes the raw path. Other paths qualify only when ApplyReWriteRule
            // rewrites them; hasrewrite true then tells ProcessRequest to use the rewritten path
            // and query values.
            if (webRequest.getRequestPath().EndsWith(AppEnvironment.PgExtraPoint))
            {
                ReWriteContext.Add("hasrewrite", false);
                HttpContextStatic.SetCurrentItem("rewriteparam", ReWriteContext);
                return true;
            }
            else
            {
                if (Current.ApplyReWriteRule(webRequest, ReWriteContext))
                {
                    ReWriteContext.Add("hasrewrite", true);
                    HttpContextStatic.SetCurrentItem("rewriteparam", ReWriteContext);
                    return true;
                }
                else
                {
                    // No rewriteparam item is stored on this path.
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// A fixed route entry. add_Route uses the reflection constructor, which sets the controller
    /// type and action, while the delegate constructor sets only the method, path and handler.
    /// </summary>
    public class ZmRouteConfiguration
    {
        private readonly Method routeMethod;
        private readonly string routePath;
        private readonly Func<ZmActiveRequest, ZmActiveRequest> handler;
        private readonly string controllerName;
        private readonly string methodName;
        private readonly bool isVoidReturnType;

        public Method RouteMethod
        {
            get { return routeMethod; }
        }
        public string RoutePath
        {
            get { return routePath; }
        }
        public Type ControllerType { get; private set; }
        public MethodInfo ActionMethodInfo { get; private set; }
        public Func<ZmActiveRequest, ZmActiveRequest> RequestHandler
        {
            get { return handler; }
        }
        public ZmRouteConfiguration(Method routeMethod, string routePath, Func<ZmActiveRequest, ZmActiveRequest> handler)
        {
            this.routeMethod = routeMethod;
            this.routePath = routePath;
            this.handler = handler;
        }
        public string ControllerName
        {
            get { return controllerName; }
        }
        public string MethodName
        {
            get { return methodName; }
        }
        public bool IsVoidReturnType
        {
            get { return isVoidReturnType; }
        }
        public ZmRouteConfiguration(Method routeMethod, string routePath, string controllerName, string methodName, Type type, MethodInfo methodInfo)
        {
            this.routeMethod = routeMethod;
            this.routePath = routePath;
            ControllerType = type;
            ActionMethodInfo = methodInfo;
            this.controllerName = controllerName;
            this.methodName = methodName;
            // isVoidReturnType becomes true only when the return type's Name equals
            // ResourceKeys.apxh(); otherwise it stays false.
            if (methodInfo.ReturnType != null && methodInfo.ReturnType.Name == ResourceKeys.apxh())
            {
                isVoidReturnType = true;
            }
        }
        public ZmActiveRequest Execute(ZmActiveRequest request)
        {
            // Returns null when the route was built without a handler, which is the case for
            // routes made by add_Route.
            return RequestHandler?.Invoke(request);
        }
    }
}
