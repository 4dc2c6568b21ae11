using System;

namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 图片料号类型
    /// </summary>
    [Serializable]
    public enum PickListType
    {
        /// <summary>
        /// 静态数据源
        /// </summary>
        Static,

        /// <summary>
        /// 动态数据源
        /// </summary>
        Table
    }
}
