namespace QuanoTec.Sys.Model
{
    public enum ColumnCustomType
    {
        None = 0,

        Common = 1,

        Refer = 2,

        Calc = 3,

        /// <summary>
        /// Values jump from 4 to 10, 20, 30 and 31, and the numbers in between match no member.
        /// </summary>
        Key = 4,


        //物理栏目集中赋值
        //此栏目计算默认值时，暂时保存值，并需要在页面分析完成后，集中赋值
        CollectionSetValue=10,

        //随监事件 增加备用
        PickListSetValue = 20,

        //随监事件 增加备用
        VirtualNumCalc=30,

        //随监事件 增加备用
        VirtualStringCalc=31
    }
}
