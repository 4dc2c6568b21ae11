namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 列表功能项目类型
    /// </summary>
    public enum BillFunctionType
    {
        /// <summary>
        /// none is the implicit 0. All other members carry explicit numbers 1 to 11, so reordering
        /// them leaves their values unchanged.
        /// </summary>
        none,

        picklist = 1,
        /// <summary>
        /// 输入表单 
        /// </summary>
        form = 2,

        /// <summary>
        /// 报表
        /// </summary>
        report = 3,

        /// <summary>
        /// 自运行数据文件
        /// </summary>
        freeController = 4,

        /// <summary>
        /// freePage is 5.
        /// </summary>
        freePage = 5,

        /// <summary>
        /// app客户端安装包
        /// </summary>
        appPackage = 6,

        /// <summary>
        /// 配置数据 暂时不支持，描述见 同名 enum
        /// </summary>
        settingData = 7,

        /// <summary>
        /// 全局和数据 暂时不支持，描述见 同名 enum
        /// </summary>
        globalData = 8,

        /// <summary>
        /// db 表
        /// </summary>
        table = 9,

        /// <summary>
        /// 树型菜单
        /// </summary>
        menu = 10,


        /// <summary>
        /// 页面模板
        /// </summary>
        master = 11,

    }
}
