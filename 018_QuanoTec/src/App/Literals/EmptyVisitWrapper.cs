/*
 * Wraps one EmptyVisitData object in a script object; ReadOnlyFunction creates these with its own
 * prototype, empty through Construct or around data given to WrapReadOnlyData.
 */
using DallaRen.Native;
using Bindings;
using App.Localization;

namespace App.Literals
{
    /// <summary>
    /// Script object holding empty visit data.
    /// </summary>
    internal class EmptyVisitWrapper : ScriptObjectBase
    {
        private EmptyVisitData data;

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="prototype"></param>
        internal EmptyVisitWrapper(JsObject prototype)
            : base(prototype)
        {
            // A new EmptyVisitData fills the slot when no data is given.
            SetData(new EmptyVisitData());
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="data"></param>
        /// <param name="prototype"></param>
        internal EmptyVisitWrapper(EmptyVisitData data, JsObject prototype)
            : base(prototype)
        {
            // Takes the caller's object as is, with no null check, so GetData returns exactly what
            // was passed.
            SetData(data);
        }
        #endregion

        #region 数据相关
        internal virtual EmptyVisitData GetData()
        {
            return data;
        }

        internal virtual void SetData(EmptyVisitData value)
        {
            data = value;
        }
        #endregion
    }
}
