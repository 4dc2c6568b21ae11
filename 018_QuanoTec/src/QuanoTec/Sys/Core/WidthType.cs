using System;

namespace QuanoTec.Sys.Core
{
    /// <summary>
    /// WebSite中宽度分类要求
    /// </summary>
    public enum WidthType
    {
        /// <summary>
        /// 全宽
        /// </summary>
        Full,

        /// <summary>
        /// 3/4
        /// </summary>
        ThreeQuarters,

        /// <summary>
        /// 1/2
        /// </summary>
        Half,

        /// <summary>
        /// 1/4
        /// </summary>
        OneQuarters,

    }
}
