using System;

namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 对齐方式
    /// </summary>
    [Serializable]
    public enum AlignType
    {
        /// <summary>
        /// NA is 0 and differs from Left (1), so an unset alignment can be told apart from an
        /// explicit left.
        /// </summary>
        NA,

        /// <summary>
        /// 左
        /// </summary>
        Left,

        /// <summary>
        /// 中
        /// </summary>
        Center,

        /// <summary>
        /// 右
        /// </summary>
        Right,

        /// <summary>
        /// 充满
        /// </summary>
        Fill
    }
}
