/*
 * Serializable field mappings, each with an explicit value: 0 to 9 for the basic kinds, then 20,
 * 30, 50 and 99. Reordering the lines therefore changes no value.
 */
using System;

namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 前端组件类型栏目在前端画面中的映射类型
    /// </summary>
    [Serializable]
    public enum FieldMappingType
    {
        /// <summary>
        /// 文本框
        /// </summary>
        NA = 0,

        PickList = 1,

        Image = 2,

        ProgressBar = 3,

        TrackingBar = 4,

        File = 5,

        CrossReference = 6,

        DynamicReference = 7,

        CheckBox = 8,

        TextArea = 9,


        PickListAndPopUpLink=20,

        //将主键当作弹出窗口的链接
        PopUpLink = 30,

        ClickFun = 50,

        /// <summary>
        /// 前端自定义控件
        /// </summary>
        CusControl = 99
        

    }
}
