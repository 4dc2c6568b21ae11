/*
 * Wraps one NonCSharpJavaData object in a script object; JavaPairFunction creates these with its
 * prototype, empty from Construct or around data passed to WrapJavaPairData.
 */
using DallaRen.Native;
using Bindings;
using App.Localization;

namespace App.Literals
{
    /// <summary>
    /// Script object holding Java-only data.
    /// </summary>
    internal class NonCSharpJavaWrapper : ScriptObjectBase
    {
        private NonCSharpJavaData data;

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="prototype"></param>
        internal NonCSharpJavaWrapper(JsObject prototype)
            : base(prototype)
        {
            // Starts from a new empty NonCSharpJavaData rather than from null.
            SetData(new NonCSharpJavaData());
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="data"></param>
        /// <param name="prototype"></param>
        internal NonCSharpJavaWrapper(NonCSharpJavaData data, JsObject prototype)
            : base(prototype)
        {
            // Stores the given reference itself, unchecked, so a null argument leaves GetData
            // returning null until SetData is called again.
            SetData(data);
        }
        #endregion

        #region 数据相关
        internal virtual NonCSharpJavaData GetData()
        {
            return data;
        }

        internal virtual void SetData(NonCSharpJavaData value)
        {
            data = value;
        }
        #endregion
    }
}
