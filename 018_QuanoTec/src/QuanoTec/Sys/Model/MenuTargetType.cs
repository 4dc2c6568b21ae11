/*
 * Serializable menu target kinds, from Nothing (0, the default) to EntityMapperService (5).
 */
using System;

namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 菜单目标类型
    /// </summary>
    [Serializable]
    public enum MenuTargetType
    {
        Nothing,

        Form,

        Url,

        Report,

        FreePage,

        EntityMapperService
    }
}
