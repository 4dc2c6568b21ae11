/*
 * Script object holding one NativeMarker: the prototype-only constructor creates a new marker and
 * the other adopts the given one, and both store it through the virtual SetMarker so overrides see
 * the initial value.
 */
using DallaRen.Native;
using App.Caching;
using Bindings;
using App.Localization;
using Core2;
namespace Containers
{
    internal class MarkerWrapper : ScriptObjectBase
    {
        #region 元素
        private NativeMarker _Element;

        internal MarkerWrapper(JsObject prototype) : base(prototype)
        {
            SetMarker(new NativeMarker());
        }

        internal MarkerWrapper(NativeMarker marker, JsObject prototype) : base(prototype)
        {
            SetMarker(marker);
        }

        internal virtual NativeMarker GetMarker()
        {
            return _Element;
        }

        /// <summary>
        /// Replaces the held marker; a null argument is stored as given.
        /// </summary>
        internal virtual void SetMarker(NativeMarker marker)
        {
            this._Element = marker;
        }
        #endregion
    }
}
