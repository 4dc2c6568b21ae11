using System;

namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 用户权限定义类型
    /// </summary>
    [Serializable]
    public enum PermissionTagType
    {
        /// <summary>
        /// 系统权限 codeTag 分组，的 分类
        /// </summary>
        System = 0,

        /// <summary>
        /// 表单权限 codeTag 分组，的 分类
        /// </summary>
        Form = 1,

        /// <summary>
        /// 统计表权限 codeTag 分组，的 分类
        /// </summary>
        Report = 2,

        /// <summary>
        /// Url 权限 codeTag 分组，的 分类
        /// </summary>
        URL = 3,

        /// <summary>
        /// 打印权限 codeTag 分组，的 分类
        /// </summary>
        Print = 4
    }
}
