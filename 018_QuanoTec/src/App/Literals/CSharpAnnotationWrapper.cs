/*
 * Holds one CSharpAnnotationData object behind a script object with a caller-given prototype;
 * BasicFunction creates these, empty from Construct or around existing data through WrapBasicData.
 */
using DallaRen.Native;
using Bindings;
using App.Localization;

namespace App.Literals
{
    /// <summary>
    /// Script object holding C# annotation data.
    /// </summary>
    internal class CSharpAnnotationWrapper : ScriptObjectBase
    {
        private CSharpAnnotationData data;

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="prototype"></param>
        internal CSharpAnnotationWrapper(JsObject prototype)
            : base(prototype)
        {
            // A new empty CSharpAnnotationData is stored, so a wrapper built from a prototype
            // alone has data to read until SetData replaces it.
            SetData(new CSharpAnnotationData());
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="data"></param>
        /// <param name="prototype"></param>
        internal CSharpAnnotationWrapper(CSharpAnnotationData data, JsObject prototype)
            : base(prototype)
        {
            SetData(data);
        }
        #endregion

        #region 数据相关
        internal virtual CSharpAnnotationData GetData()
        {
            return data;
        }

        /// <summary>
        /// Replaces the stored reference; both constructors go through this virtual setter, so an
        /// override also runs during construction.
        /// </summary>
        internal virtual void SetData(CSharpAnnotationData value)
        {
            data = value;
        }
        #endregion
    }
}
