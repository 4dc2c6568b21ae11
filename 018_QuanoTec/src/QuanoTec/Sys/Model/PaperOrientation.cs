using System;

namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 打印页面方向
    /// </summary>
    [Serializable]
    public enum PaperOrientation
    {
        /// <summary>
        /// 纵向
        /// </summary>
        Portrait,

        /// <summary>
        /// 横向
        /// </summary>
        Landscape
    }
}
