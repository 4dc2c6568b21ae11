namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// pcDefaultMobiCustom is the implicit 0, and every other member is explicit. Chart views use
    /// 53 to 69, unlike the chart numbers in ModelTagStyle (e.g. barChart 501 there), so convert by
    /// name.
    /// </summary>
    public enum ListViewTypeEnum
    {
        /// <summary>
        /// pc上默认类型，移动端上自定义类型
        /// </summary>
        pcDefaultMobiCustom,

        /// <summary>
        /// 俩端混合都为默认类型
        /// </summary>
        defaultAll = 1,

        /// <summary>
        /// pc上自定义类型，移动端上默认类型
        /// </summary>
        pcCustomMobiDefault = 2,

        /// <summary>
        /// 俩端混合都为自定义类型
        /// </summary>
        customAll = 3,

        /// <summary>
        /// 俩端混合都为可编辑表格
        /// </summary>
        editTableAll = 7,

        /// <summary>
        /// pc上可编辑表格，移动端上自定义类型
        /// </summary>
        pcEditTableMobiCustom = 9,

        /// <summary>
        /// pc上可编辑表格，移动端上默认类型
        /// </summary>
        pcEditTableMobiTable = 11,

        /// <summary>
        /// tree is 15. group to mainSub rise by 2 from 25 to 35, and the charts resume at 53 with
        /// 61 unused.
        /// </summary>
        tree = 15,

        /// <summary>
        /// 分组视图
        /// </summary>
        group = 25,

        /// <summary>
        /// 透视图
        /// </summary>
        pivot = 27,

        /// <summary>
        /// 日历视图
        /// </summary>
        calendar = 29,

        /// <summary>
        /// 甘特视图
        /// </summary>
        gantt = 31,

        /// <summary>
        /// 分类视图
        /// </summary>
        category = 33,

        /// <summary>
        /// 主子表
        /// </summary>
        mainSub = 35,

        /// <summary>
        /// 柱状统计表
        /// </summary>
        barChart = 53,

        /// <summary>
        /// 折线统计表
        /// </summary>
        lineChart = 55,

        /// <summary>
        /// 饼图统计表
        /// </summary>
        pieChart = 57,

        /// <summary>
        /// 雷达统计表
        /// </summary>
        radarChart = 59,

        /// <summary>
        /// 漏斗统计表
        /// </summary>
        funnelChart = 63,

        /// <summary>
        /// 仪表统计表
        /// </summary>
        gaugeChart = 65,

        /// <summary>
        /// 地图统计表
        /// </summary>
        mapChart = 67,

        /// <summary>
        /// 散点图
        /// </summary>
        scatterChart = 69
    }
}
