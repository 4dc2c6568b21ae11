/*
 * Script object holding one NativeRecord: the prototype-only constructor creates a new record and
 * the other adopts the given one, and both store it through the virtual SetRecord so overrides see
 * the initial value.
 */
using DallaRen.Native;
using App.Caching;
using Bindings;
using App.Localization;
using Core2;
namespace Containers
{
    internal class RecordWrapper : ScriptObjectBase
    {
        #region 元素
        private NativeRecord _Element;

        internal RecordWrapper(JsObject prototype) : base(prototype)
        {
            SetRecord(new NativeRecord());
        }

        internal RecordWrapper(NativeRecord record, JsObject prototype) : base(prototype)
        {
            SetRecord(record);
        }

        internal virtual NativeRecord GetRecord()
        {
            return _Element;
        }

        /// <summary>
        /// Replaces the held record; a null argument is stored as given.
        /// </summary>
        internal virtual void SetRecord(NativeRecord record)
        {
            this._Element = record;
        }
        #endregion
    }
}
