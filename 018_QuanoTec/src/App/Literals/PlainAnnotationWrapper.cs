/*
 * Wraps one PlainAnnotationData object in a script object; JavaUsingFunction creates these with
 * its own prototype, empty through Construct or around data given to WrapJavaUsingData.
 */
using DallaRen.Native;
using Bindings;
using App.Localization;

namespace App.Literals
{
    /// <summary>
    /// Script object holding plain annotation data.
    /// </summary>
    internal class PlainAnnotationWrapper : ScriptObjectBase
    {
        private PlainAnnotationData data;

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="prototype"></param>
        internal PlainAnnotationWrapper(JsObject prototype)
            : base(prototype)
        {
            // A new empty PlainAnnotationData is stored when only a prototype is given.
            SetData(new PlainAnnotationData());
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="data"></param>
        /// <param name="prototype"></param>
        internal PlainAnnotationWrapper(PlainAnnotationData data, JsObject prototype)
            : base(prototype)
        {
            SetData(data);
        }
        #endregion

        #region 数据相关
        internal virtual PlainAnnotationData GetData()
        {
            return data;
        }

        /// <summary>
        /// Swaps the held reference; both constructors route through this virtual setter, so a
        /// subclass override also sees the initial value.
        /// </summary>
        internal virtual void SetData(PlainAnnotationData value)
        {
            data = value;
        }
        #endregion
    }
}
