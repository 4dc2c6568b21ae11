using System;

namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 菜单的目标布局
    /// </summary>
    [Serializable()]
    public enum MenuTargetLayout
    {
        /// <summary>
        /// 普通菜单
        /// </summary>
        Default,

        /// <summary>
        /// TreeForm is 1.
        /// </summary>
        TreeForm
    }
}
