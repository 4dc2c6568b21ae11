/*
 * Handles a routed request against the current ZmDataServiceProviderBase. ProcessRequest just
 * hands the request to the provider, answering 400 when none is set. ProcessRequestOld does the
 * work inline: it finds the route by path and POST flag, builds the controller by reflection with
 * constructor arguments resolved through the provider, and gives it a ZmActiveContext. It then
 * checks the access scope and TopPage session, binds action arguments from the JSON body or the
 * query and form, invokes the action and renders a DesignViewResult as a Razor view. The work runs
 * inside a scope opened and finished through HttpContextStatic.
 */
using QuanoTec.Sys.Global;
using QuanoTec.Toolkit;
using QuanoTec.Toolkit.TalreLio.common.framework;
using com.jalvanix.ixritec.appcom.common.framework;
using Microsoft.AspNetCore.Http;
using Microsoft.Net.Http.Headers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.AspNetCore.Http.Features;
using System.Text.Json;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.AspNetCore.Mvc.Controllers;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc;
using QuanoTec.WebStart.Controllers;
using System.Text.Json.Nodes;
using System.Web;
using QuanoTec.Util.Com;
using QuanoTec.WebApp.PortalBase;
using EV = QuanoTec.Sys.Global.AppEnvironment;


namespace QuanoTec.WebApp.Service
{
    public  class WebMyTestHandler
    {

        public void ProcessRequest(LannoMexRequest request)
        {
            ZmDataServiceProviderBase provider = ZmDataServiceProviderBase.Current;
            // With no provider the status becomes 400 and nothing is written to the body.
            if (null == provider)
            {
                request.WebBadRequest();
                return ;
            }           
            provider.ProcessRequest(request);

           


        }

        public void ProcessRequestOld(LannoMexRequest request)
        {
            var response = request.Response;
            ZmDataServiceProviderBase provider = ZmDataServiceProviderBase.Current;
            if (null == provider)
            {
                request.WebBadRequest();
                return;
            }
            string pathkey = request.Request.Path.Value;
            // Routes are keyed by the raw path value plus whether the method is POST; an unknown
            // pair also answers 400.
            ZmRouteConfiguration route = provider.FindRoute(pathkey, request.IsPost());
            if (null == route)
            {
                request.WebBadRequest();
                return;

            }

            try
            {
                var newRawRequest = request;
                using (var scope = com.jalvanix.ixritec.appcom.common.framework.HttpContextStatic.CreateScope())
                {
                    Type type = route.ControllerType;
                    MethodInfo methodInfo = route.ActionMethodInfo;

                    // Only the first public constructor is used, and each of its parameters is
                    // resolved by type through provider.GetAndCreateType; a type with no public
                    // constructor falls back to Activator.CreateInstance(type).
                    ConstructorInfo[] constructors = type.GetConstructors();
                    DesignControllerBase designInstance;

                    if (constructors.Length > 0)
                    {
                        ParameterInfo[] constructorParameters = constructors[0].GetParameters();

                        if (constructorParameters.Length > 0)
                        {
                            List<object> constructorArgs = new List<object>();
                            // 解析每一个构造函数的参数  
                            foreach (ParameterInfo parameter in constructorParameters)
                            {
                                object constructorArg = provider.GetAndCreateType(parameter.ParameterType);
                                constructorArgs.Add(constructorArg);
                            }
                            designInstance = (DesignControllerBase)Activator.CreateInstance(type, constructorArgs.ToArray());

                        }
                        else
                        {
                            designInstance = (DesignControllerBase)Activator.CreateInstance(type);
                        }

                    }
                    else
                    {
                        designInstance = (DesignControllerBase)Activator.CreateInstance(type);
                    }

                    // The controller sees the same request object, its response from
                    // CreateOrGetResponse and a session wrapping that request; this has to be in
                    // place before OnPreInit and the action run.
                    designInstance.HttpContext = new ZmActiveContext()
                    {
                        Request = newRawRequest,
                        Response = newRawRequest.CreateOrGetResponse(),
                        Session = new ZmActiveSession(newRawRequest),
                    };

                    // Short-circuit: SetCurProjectByDomain runs only when the page is not global;
                    // failing both sends the client to EV.setUpPage.
                    if (EV.IsGlobalPage(request) || EV.SetCurProjectByDomain(request))    //访问范围
                    {
                        //TopPage需要验证是否存在Session
                        var topPage = designInstance as TopPage;
                        if (topPage != null)
                        {
                            topPage.OnPreInit(designInstance.HttpContext);
                            // A TopPage that reports no session after OnPreInit is redirected to
                            // /Login.aspx and the action never runs.
                            if (topPage.RedirctNoSession)
                            {
                                request.Response.Redirect("/Login.aspx");
                                return;
                            }
                        }
                        ParameterInfo[] actionParameters = methodInfo.GetParameters();
                        object sourceResult = null;
                        if (actionParameters.Length > 0)
                        {
                            List<object> actionArgs = new List<object>();

                            foreach (ParameterInfo parameter in actionParameters)
                            {
                                // Parameters marked DesignFromBodyAttribute are deserialized from
                                // the POST JSON with case-insensitive names and numbers allowed as
                                // strings, so {"id":"5"} fills an int property Id with 5;
                                // GetPostJson caches the body, so several such parameters all read
                                // the same JSON.
                                var fromBody = parameter.GetCustomAttribute(typeof(DesignFromBodyAttribute));
                                if (fromBody != null)
                                {
                                    JsonSerializerOptions options = new JsonSerializerOptions
                                    {
                                        PropertyNameCaseInsensitive = true,
                                        PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
                                    };
                                    options.NumberHandling = System.Text.Json.Serialization.JsonNumberHandling.AllowReadingFromString;
                                    object Obj = System.Text.Json.JsonSerializer.Deserialize(request.GetPostJson(), parameter.ParameterType, options);
                                    actionArgs.Add(Obj);
                                }
                                else
                                {
                                    // Other parameters are bound by name from the query string,
                                    // falling back to the form on POST; the value is a string or
                                    // null, so a non-null string for a non-string parameter makes
                                    // Invoke throw ArgumentException.
                                    actionArgs.Add(request.QueryString(parameter.Name));
                                }
                            }
                            sourceResult = methodInfo.Invoke(designInstance, actionArgs.ToArray());
                        }
                        else
                        {
                            sourceResult = methodInfo.Invoke(designInstance, null);
                        }

                        // Only a DesignViewResult is rendered; any other return value is dropped
                        // and the response stays as the action left it.
                        if ((null != sourceResult) && (sourceResult is DesignViewResult))
                        {
                            var actionContext = new Microsoft.AspNetCore.Mvc.ActionContext
                            {
                                HttpContext = request.Httpcontext,
                                RouteData = new Microsoft.AspNetCore.Routing.RouteData(request.Request.RouteValues),
                                ActionDescriptor = new Microsoft.AspNetCore.Mvc.Controllers.ControllerActionDescriptor
                                {
                                    ControllerName = route.ControllerName,
                                    ActionName = route.MethodName
                                }
                            };
                            // The view data gets a copy of every entry the controller put in its
                            // ViewData, then the result's Model.
                            var viewData = new Microsoft.AspNetCore.Mvc.ViewFeatures.ViewDataDictionary(new Microsoft.AspNetCore.Mvc.ModelBinding.EmptyModelMetadataProvider(), actionContext.ModelState);
                            DesignViewResult designViewResult = (DesignViewResult)sourceResult;
                            if (designInstance.ViewData.Count > 0)
                            {
                                foreach (string key in designInstance.ViewData.Keys)
                                {
                                    viewData[key] = designInstance.ViewData[key];
                                }
                            }
                            viewData.Model = designViewResult.Model;
                            var viewResult = new Microsoft.AspNetCore.Mvc.ViewResult
                            {
                                ViewName = "/Views/" + route.ControllerName + "/" + route.MethodName + ".cshtml",
                                ViewData = viewData
                            };

                            // Blocks until the view has been written to the response.
                            viewResult.ExecuteResultAsync(actionContext).Wait();

                        }

                    }
                    else
                    {
                        request.Response.Redirect(EV.setUpPage);
                    }

                    // Reached only when the block runs to its end; the login redirect return and
                    // any exception leave through the using block's Dispose without it.
                    com.jalvanix.ixritec.appcom.common.framework.HttpContextStatic.FinishScope(scope);

                }


              
              

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }



    }
}
