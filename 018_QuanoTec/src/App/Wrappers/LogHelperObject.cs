/*
 * Wraps a LogHelper instance as a script object built on the given prototype.
 */
using DallaRen;
using DallaRen.Native;
using DallaRen.Expressions;
using com.jalvanix.ixritec.appcom.common.db;
using com.jalvanix.ixritec.appcom.common.util;
using com.jalvanix.ixritec.appcom.common.framework;

namespace App.Wrappers
{
    internal class LogHelperObject : JsObject
    {
        private com.jalvanix.ixritec.appcom.common.util.LogHelper LogHelper;

        /// <summary>
        /// Creates its own LogHelper; the other constructor stores the caller's instance instead.
        /// Both constructors go through the virtual setter.
        /// </summary>
        internal LogHelperObject(JsObject prototype) : base(prototype) {
            SetLogHelper(new com.jalvanix.ixritec.appcom.common.util.LogHelper());
        }

        internal LogHelperObject(com.jalvanix.ixritec.appcom.common.util.LogHelper LogHelper, JsObject prototype) : base(prototype) {
            SetLogHelper(LogHelper);
        }

        internal virtual com.jalvanix.ixritec.appcom.common.util.LogHelper GetLogHelper() {
            return LogHelper;
        }
        internal virtual void SetLogHelper(com.jalvanix.ixritec.appcom.common.util.LogHelper value) {
            LogHelper = value;
        }
    }
}
