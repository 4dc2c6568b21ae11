/*
 * None is 0 and so the default; Delete is 1.
 */
namespace QuanoTec.Sys.Model
{
    public enum PackageFunOverrideType
    {
        None,

        /// <summary>
        /// 删除所有,但保留结构
        /// </summary>
        Delete
    }
}
