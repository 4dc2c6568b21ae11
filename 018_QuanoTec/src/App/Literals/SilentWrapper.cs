/*
 * Wraps one SilentData object in a script object; NonCSharpJavaFunction creates these with its
 * prototype, empty through Construct or around data given to WrapNonCSharpJavaData.
 */
using DallaRen.Native;
using Bindings;
using App.Localization;

namespace App.Literals
{
    /// <summary>
    /// Script object holding silent data.
    /// </summary>
    internal class SilentWrapper : ScriptObjectBase
    {
        private SilentData data;

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="prototype"></param>
        internal SilentWrapper(JsObject prototype)
            : base(prototype)
        {
            // With no data given, a new empty SilentData is stored.
            SetData(new SilentData());
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="data"></param>
        /// <param name="prototype"></param>
        internal SilentWrapper(SilentData data, JsObject prototype)
            : base(prototype)
        {
            // The given object is kept as passed, with no null check or copy.
            SetData(data);
        }
        #endregion

        #region 数据相关
        internal virtual SilentData GetData()
        {
            return data;
        }

        internal virtual void SetData(SilentData value)
        {
            data = value;
        }
        #endregion
    }
}
