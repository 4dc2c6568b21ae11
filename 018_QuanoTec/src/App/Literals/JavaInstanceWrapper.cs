/*
 * Holds one JavaInstanceData object behind a script object whose prototype is supplied by the
 * caller, starting either empty or around existing data.
 */
using DallaRen.Native;
using Bindings;
using App.Localization;

namespace App.Literals
{
    /// <summary>
    /// Script object holding Java instance data.
    /// </summary>
    internal class JavaInstanceWrapper : ScriptObjectBase
    {
        private JavaInstanceData data;

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="prototype"></param>
        internal JavaInstanceWrapper(JsObject prototype)
            : base(prototype)
        {
            // Without data from the caller, a new empty JavaInstanceData is stored, so GetData has
            // an object to return.
            SetData(new JavaInstanceData());
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="data"></param>
        /// <param name="prototype"></param>
        internal JavaInstanceWrapper(JavaInstanceData data, JsObject prototype)
            : base(prototype)
        {
            SetData(data);
        }
        #endregion

        #region 数据相关
        internal virtual JavaInstanceData GetData()
        {
            return data;
        }

        /// <summary>
        /// Both constructors set data through this virtual setter, so a subclass override runs
        /// before that subclass's own constructor body.
        /// </summary>
        internal virtual void SetData(JavaInstanceData value)
        {
            data = value;
        }
        #endregion
    }
}
