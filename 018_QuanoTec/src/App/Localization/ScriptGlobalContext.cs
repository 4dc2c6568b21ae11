/*
 * Holds the log writer and SysGlobal for one script global object, and attaches itself to that
 * object's GlobalContext. CreateContext sets the context on the global object and copies the
 * global settings from a SystemDataCache, but sets no log writer. The static GetGlobal and
 * WriteLog helpers use the attached context only when it is a ScriptGlobalContext with a log
 * writer set. Otherwise they fall back to AppEnvironment.CurGlobal and LogHelper, so a context
 * whose writer was never set has no effect on either helper.
 */
using DallaRen.Expressions;
using DallaRen.Native;

using DataAccess2;
using QuanoTec.Sys.Global;

namespace App.Localization
{
    /// <summary>
    /// 工具包的全局环境
    /// </summary>
    class ScriptGlobalContext : IGlobalContext
    {
        private QuanoTec.Util.Com.DelLogWriter _WriteHandle;
        private QuanoTec.Sys.Model.SysGlobal _SysGlobal;
        public QuanoTec.Util.Com.DelLogWriter GetLogWriter()
        {
            return _WriteHandle;
        }
        public void SetLogWriter(QuanoTec.Util.Com.DelLogWriter value)
        {
            _WriteHandle = value;
        }
        public QuanoTec.Sys.Model.SysGlobal GetSysGlobal()
        {
            return _SysGlobal;
        }
        public void SetSysGlobal(QuanoTec.Sys.Model.SysGlobal value)
        {
            _SysGlobal = value;
        }
        /// <summary>
        /// 创建全局环境器件
        /// </summary>
        /// <param name="httpContext"></param>
        /// <param name="objGlobal"></param>
        /// <returns></returns>
        internal static ScriptGlobalContext CreateContext(SystemDataCache httpContext, IGlobal objGlobal)
        {
            var gc = new ScriptGlobalContext();
            // The context is attached before SysGlobal is filled in; the caller gets the same
            // instance that objGlobal now holds.
            objGlobal.GlobalContext = gc;
            gc.SetSysGlobal(httpContext.GetGlobalSettings());
            return gc;
        }
        internal static QuanoTec.Sys.Model.SysGlobal GetGlobal(IGlobal objGlobal)
        {
            var gc = objGlobal.GlobalContext as ScriptGlobalContext;
            // Both checks must pass. A context with SysGlobal set but no writer still falls
            // through to AppEnvironment.CurGlobal.
            if(gc!=null)
            {
                if(gc.GetLogWriter() != null)
                {
                    return gc.GetSysGlobal();
                }
            }
            return AppEnvironment.CurGlobal;
        }
        internal static void WriteLog(IGlobal objGlobal,string strInfo)
        {
            var gc = objGlobal.GlobalContext as ScriptGlobalContext;
            if (gc != null)
            {
                if (gc.GetLogWriter() != null)
                {
                    // Uses a fixed level of 50 instead of any per-context level.
                    gc.GetLogWriter()(QuanoTec.Util.Com.LogType.SystemInformation, strInfo, 50);
                    // Returning here means a message goes to the writer or to LogHelper, never to
                    // both, unlike DataContext.LogMessage.
                    return;
                }
            }
            com.jalvanix.ixritec.appcom.common.util.LogHelper.Write(strInfo);
        }
    }
}
