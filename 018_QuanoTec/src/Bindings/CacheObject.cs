/*
 * Script object that carries a BaseCache for CacheConstructor's native methods, together with the
 * visitor that constructed it. The prototype-only constructor makes a new BaseCache, while the
 * other adopts the given one. Both constructors go through the virtual SetCache, so a subclass
 * override also sees the initial value. GetClassObject reads a class object from this object's own
 * properties and throws when it is absent.
 */
using System;
using DallaRen.Expressions;
using DallaRen.Native;
using com.jalvanix.ixritec.appcom.common.framework;
using App.Caching;
using Core2;

namespace Bindings
{
    internal class CacheObject : JsObject
    {
        #region 元素

        private com.jalvanix.ixritec.appcom.common.framework.BaseCache _Element;
        /// <summary>
        /// Stays null unless SetVisitor is called, as CacheConstructor.Construct does; objects made
        /// through Wrap do not set it.
        /// </summary>
        private DallaRen.Expressions.IZmScriptVisitor _Visitor;
        internal CacheObject(JsObject prototype) : base(prototype)
        {
            SetCache(new com.jalvanix.ixritec.appcom.common.framework.BaseCache());
        }

        internal CacheObject(com.jalvanix.ixritec.appcom.common.framework.BaseCache cache, JsObject prototype) : base(prototype)
        {
            SetCache(cache);
        }

        internal virtual com.jalvanix.ixritec.appcom.common.framework.BaseCache GetCache()
        {
            return _Element;
        }

        internal virtual void SetCache(com.jalvanix.ixritec.appcom.common.framework.BaseCache cache)
        {
            this._Element = cache;
        }

        internal DallaRen.Expressions.IZmScriptVisitor GetVisitor()
        {
            return _Visitor;
        }

        internal void SetVisitor(DallaRen.Expressions.IZmScriptVisitor visitor)
        {
            this._Visitor = visitor;
        }

        internal DallaRen.Native.ClassObject GetClassObject()
        {
            JsInstance value = null;
            // The result of TryGetValue is ignored. A missing key leaves value null, which fails
            // the ClassObject check just as a wrong type does, and both cases throw the same
            // exception.
            TryGetValue(ResourceKeys.bryq(), out value);
            DallaRen.Native.ClassObject cls = value as DallaRen.Native.ClassObject;
            if (cls == null)
            {
                throw new Exception(ResourceKeys.bryr());
            }
            return cls;
        }

        #endregion
    }
}
