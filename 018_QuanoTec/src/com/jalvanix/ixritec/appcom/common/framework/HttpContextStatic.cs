/*
 * Gives static access to the process's IContextServiceProvider: every member forwards to the
 * provider stored by Configure, covering service lookup, scope creation and release, per-context
 * items and the root paths. Configure must run first, because until then the static field is null
 * and each forwarding call throws.
 */
using System;
using System.Collections.Generic;
using com.jalvanix.ixritec.appcom.common.util;
namespace com.jalvanix.ixritec.appcom.common.framework
{
    /// <summary>
    /// C#プロジェクトでstaticアクセスしたい時に使う
    /// 最初に Configure で IContextServiceProvider を登録してから利用します
    /// </summary>
    public static class HttpContextStatic
    {

        /// <summary>
        /// Set only by Configure; it is replaced, not merged, if Configure is called again.
        /// </summary>
        public static IContextServiceProvider ContextserviceProvider;

        public static void Configure(IContextServiceProvider serviceProvider)
        {
            /*これを最初に呼ぶ*/
            ContextserviceProvider = serviceProvider;
        }

        static Dictionary<string, Object> dictionary = new Dictionary<string, object>();

        public static Object GetService(Type t)
        {
            return ContextserviceProvider.GetService(t);
        }

        public static IEnumerable<Object> GetServices(Type t)
        {
            return ContextserviceProvider.GetServices(t);
        }

        public static Microsoft.Extensions.DependencyInjection.IServiceScope CreateScope()
        {
            return ContextserviceProvider.CreateScope();
        }

        /// <summary>
        /// Pairs with CreateScope; the shown LocalContextServiceProvider clears the calling
        /// thread's scoped override here.
        /// </summary>
        public static void FinishScope(Microsoft.Extensions.DependencyInjection.IServiceScope scope)
        {
            ContextserviceProvider.FinishScope(scope);
        }

        public static void SetCurrentItem(string key, Object val)
        {
            ContextserviceProvider.SetCurrentItem(key, val);
        }

        public static Object GetCurrentItem(string key)
        {
            return ContextserviceProvider.GetCurrentItem(key);
        }

        /// <summary>
        /// 基準フォルダ(コンテンツルート(Webとは限らない)フォルダベースパス)取得
        /// </summary>
        public static string ContentRootPath
        {
            get
            {
                return ContextserviceProvider.ContentRootPath;
            }
        }

        /// <summary>
        /// 基準フォルダ(Web ルート)フォルダベースパス取得
        /// </summary>
        public static string WebRootPath
        {
            get
            {
                return ContextserviceProvider.WebRootPath;
            }
        }
    }
}
