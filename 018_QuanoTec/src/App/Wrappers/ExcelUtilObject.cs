/*
 * Four script-object wrappers, each holding one utility instance (ExcelUtil, SocketUtil,
 * ValidUtil, ZmUtil) in a private field. Every wrapper has two constructors: one creates a fresh
 * utility and one takes an existing instance. Both pass the prototype to the JsObject base, so the
 * wrapper picks up the functions registered on it. The field is only reached through a virtual
 * get/set pair, which the constructors also use.
 */
namespace App.Wrappers
{
    class ExcelUtilObject : DallaRen.Native.JsObject
    {
        /// <summary>
        /// Set by either constructor; the setter can replace it later.
        /// </summary>
        private com.jalvanix.ixritec.appcom.common.util.ExcelUtil excelUtil;

        internal ExcelUtilObject(DallaRen.Native.JsObject proto) : base(proto)
        {
            // Routed through the virtual setter, so a subclass override sees the new ExcelUtil,
            // and does so before any subclass constructor body runs.
            this.SetExcelUtil(new com.jalvanix.ixritec.appcom.common.util.ExcelUtil());
        }

        /// <summary>
        /// Keeps the caller's instance, so several wrappers built this way can share one ExcelUtil.
        /// </summary>
        internal ExcelUtilObject(com.jalvanix.ixritec.appcom.common.util.ExcelUtil value, DallaRen.Native.JsObject proto) : base(proto)
        {
            this.SetExcelUtil(value);
        }

        /// <summary>
        /// SpecialName only marks the method for tools; C# callers still call it as a plain method.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal virtual com.jalvanix.ixritec.appcom.common.util.ExcelUtil GetExcelUtil()
        {
            return excelUtil;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal virtual void SetExcelUtil(com.jalvanix.ixritec.appcom.common.util.ExcelUtil value)
        {
            excelUtil = value;
        }

        internal void SetActiveRequest(com.jalvanix.ixritec.appcom.common.framework.ZmActiveRequest request)
        {
        }
    }

    /// <summary>
    /// Same layout as ExcelUtilObject, holding a SocketUtil.
    /// </summary>
    class SocketUtilObject : DallaRen.Native.JsObject
    {
        private com.jalvanix.ixritec.appcom.common.util.SocketUtil socketUtil;

        internal SocketUtilObject(DallaRen.Native.JsObject proto) : base(proto)
        {
            // Each wrapper built this way owns a new SocketUtil.
            this.SetSocketUtil(new com.jalvanix.ixritec.appcom.common.util.SocketUtil());
        }

        internal SocketUtilObject(com.jalvanix.ixritec.appcom.common.util.SocketUtil value, DallaRen.Native.JsObject proto) : base(proto)
        {
            this.SetSocketUtil(value);
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal virtual com.jalvanix.ixritec.appcom.common.util.SocketUtil GetSocketUtil()
        {
            return socketUtil;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal virtual void SetSocketUtil(com.jalvanix.ixritec.appcom.common.util.SocketUtil value)
        {
            socketUtil = value;
        }
    }

    /// <summary>
    /// Same layout, holding a ValidUtil.
    /// </summary>
    class ValidUtilObject : DallaRen.Native.JsObject
    {
        private com.jalvanix.ixritec.appcom.common.util.ValidUtil validUtil;

        internal ValidUtilObject(DallaRen.Native.JsObject proto) : base(proto)
        {
            this.SetValidUtil(new com.jalvanix.ixritec.appcom.common.util.ValidUtil());
        }

        internal ValidUtilObject(com.jalvanix.ixritec.appcom.common.util.ValidUtil value, DallaRen.Native.JsObject proto) : base(proto)
        {
            this.SetValidUtil(value);
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal virtual com.jalvanix.ixritec.appcom.common.util.ValidUtil GetValidUtil()
        {
            return validUtil;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal virtual void SetValidUtil(com.jalvanix.ixritec.appcom.common.util.ValidUtil value)
        {
            validUtil = value;
        }
    }

    /// <summary>
    /// Same layout, holding a ZmUtil.
    /// </summary>
    class ZmUtilObject : DallaRen.Native.JsObject
    {
        private com.jalvanix.ixritec.appcom.common.util.ZmUtil zmUtil;

        internal ZmUtilObject(DallaRen.Native.JsObject proto) : base(proto)
        {
            this.SetZmUtil(new com.jalvanix.ixritec.appcom.common.util.ZmUtil());
        }

        /// <summary>
        /// Wraps the given ZmUtil without creating another.
        /// </summary>
        internal ZmUtilObject(com.jalvanix.ixritec.appcom.common.util.ZmUtil value, DallaRen.Native.JsObject proto) : base(proto)
        {
            this.SetZmUtil(value);
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal virtual com.jalvanix.ixritec.appcom.common.util.ZmUtil GetZmUtil()
        {
            return zmUtil;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal virtual void SetZmUtil(com.jalvanix.ixritec.appcom.common.util.ZmUtil value)
        {
            zmUtil = value;
        }
    }
}
