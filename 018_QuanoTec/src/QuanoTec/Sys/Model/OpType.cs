namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 对于列表  如果运行在工具栏，则是指徐对表全部执行，如果是运行在行内，则只对该行执行
    /// </summary>
    public enum OpType
    {
        /// <summary>
        /// 全局的处理，未配置，默认为全局
        /// </summary>
        Global = 0,

        /// <summary>
        /// 针对某行进行操作 报表中不支持
        /// </summary>
        InRow = 1,

        /// <summary>
        /// 页内编辑 报表中不支持
        /// </summary>
        InEditRow = 2,

        /// <summary>
        /// 自定义编辑按钮 对于报表，则是指卡片悬浮按钮
        /// </summary>
        Edit = 3,

        /// <summary>
        /// 多选类型
        /// </summary>
        MutiSelect = 4,

        /// <summary>
        /// 虚拟操作
        /// </summary>
        Virtual = 5,
        Normal = 6,

        /// <summary>
        /// 子表操作 11 12 13 14 15 16
        /// </summary>
        Sub1 = 11,

        /// <summary>
        /// Sub2 to Sub6 count on from Sub1, giving 12 to 16.
        /// </summary>
        Sub2,

        Sub3,

        Sub4,

        Sub5,

        Sub6,

        /// <summary>
        /// 自定义操作 21 22 23 24 25 26
        /// </summary>
        Custom1 = 21,

        /// <summary>
        /// Custom2 to Custom6 count on from Custom1, giving 22 to 26.
        /// </summary>
        Custom2,

        Custom3,

        Custom4,

        Custom5,

        Custom6
    }
}
