/*
 * Four entity kinds, from Table 0 to CustomView 3.
 */
namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 实体类型
    /// </summary>
    public enum EntityTableType
    {
        Table,

        Virtual,

        View,
        CustomView
    }
}
