/*
 * Explicit odd values from 1 to 17 name the comparison relations, with None at 0; 13 is skipped
 * between LE and Contain.
 */
namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 比较运算，连接符
    /// </summary>
    public enum ConditionRelationType
    {
        None = 0,

        #region 1.1.1.1-常用的比较运算符，不能用作运算符

        Equal = 1,
        NotEqual = 3,
        BG = 5,
        BE = 7,
        LG = 9,
        LE = 11,
        Contain = 15,

        /// <summary>
        /// SQL 查询语句中属性名 betweenExpre
        /// </summary>
        Between = 17
        #endregion
    }
}
