/*
 * None is 0, MutiSelect is 3 and PcMutiSelect is 5.
 */
namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 列表多选框类型
    /// </summary>
    public enum ListCommonMutiSelectType
    {
        None,

        MutiSelect = 3,

        PcMutiSelect = 5
    }
}
