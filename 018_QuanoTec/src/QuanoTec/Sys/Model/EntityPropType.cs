using System;

namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 数据栏目的类型
    /// </summary>
    /// <remarks>
    /// 
    ///  数据栏目类型定义 重要说明：业务字段类ZmField增加栏目类型 EntityPropType时，需要在模型型实体关系类modelentityfield.ts增加同名注解！
    /// </remarks>
    public enum EntityPropType
    {
        /// <summary>
        /// 单一数据栏目 如标题、创建时间等
        /// </summary>
        Single,

        /// <summary>
        /// 包含多个业务名称值对，可以是ts类对象，/或json格式字符串对象 如车辆类型、检验项目单项，检验完成状态 等
        /// </summary>
        NameValues,

        /// <summary>
        /// Reference = 2 equals its implicit position. Later members count on from it:
        /// RefNameValues 3 through Collection 8.
        /// </summary>
        Reference = 2,

        /// <summary>
        /// 包含多个业务名称值对,可以是ts类对象，/或json格式字符串对象，但同时包含参考对象 如预约/借用项目，需要存预约项清单，需要参考设备表 等
        /// </summary>
        RefNameValues,

        /// <summary>
        /// ValueText is 4.
        /// </summary>
        ValueText,

        /// <summary>
        /// 观察者模式，javascript window监听对象用
        /// </summary>
        Virtual,

        /// <summary>
        /// VirtualObject is 6, after Virtual (5).
        /// </summary>
        VirtualObject,

        /// <summary>
        /// 继承对象栏目
        /// </summary>
        Inherit,

        /// <summary>
        /// 物理集合
        /// </summary>
        Collection

    }
}
