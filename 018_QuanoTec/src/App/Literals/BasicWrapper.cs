/*
 * Holds one BasicData object behind a script object whose prototype comes from the caller;
 * CSharpOnlyFunction builds these with its own prototype, either empty or around data it is given.
 */
using DallaRen.Native;
using Bindings;
using App.Localization;

namespace App.Literals
{
    /// <summary>
    /// Script object holding basic data.
    /// </summary>
    internal class BasicWrapper : ScriptObjectBase
    {
        private BasicData data;

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="prototype"></param>
        internal BasicWrapper(JsObject prototype)
            : base(prototype)
        {
            // Starts with a fresh empty BasicData, so GetData has an object to return unless
            // SetData later stores null.
            SetData(new BasicData());
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="data"></param>
        /// <param name="prototype"></param>
        internal BasicWrapper(BasicData data, JsObject prototype)
            : base(prototype)
        {
            // Keeps the caller's object itself, not a copy, with no null check.
            SetData(data);
        }
        #endregion

        #region 数据相关
        internal virtual BasicData GetData()
        {
            return data;
        }

        internal virtual void SetData(BasicData value)
        {
            data = value;
        }
        #endregion
    }
}
