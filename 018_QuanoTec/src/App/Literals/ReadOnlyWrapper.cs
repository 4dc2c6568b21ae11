/*
 * Holds one ReadOnlyData object behind a script object; JavaInstanceFunction creates these with
 * its prototype, empty from Construct or around data passed to WrapJavaInstanceData.
 */
using DallaRen.Native;
using Bindings;
using App.Localization;

namespace App.Literals
{
    /// <summary>
    /// Script object holding read-only data.
    /// </summary>
    internal class ReadOnlyWrapper : ScriptObjectBase
    {
        private ReadOnlyData data;

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="prototype"></param>
        internal ReadOnlyWrapper(JsObject prototype)
            : base(prototype)
        {
            // Default data is a new empty ReadOnlyData, so the field is set before the constructor
            // returns.
            SetData(new ReadOnlyData());
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="data"></param>
        /// <param name="prototype"></param>
        internal ReadOnlyWrapper(ReadOnlyData data, JsObject prototype)
            : base(prototype)
        {
            SetData(data);
        }
        #endregion

        #region 数据相关
        /// <summary>
        /// Returns the held reference, not a copy.
        /// </summary>
        internal virtual ReadOnlyData GetData()
        {
            return data;
        }

        internal virtual void SetData(ReadOnlyData value)
        {
            data = value;
        }
        #endregion
    }
}
