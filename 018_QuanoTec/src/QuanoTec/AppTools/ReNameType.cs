namespace QuanoTec.AppTools
{
    /// <summary>
    /// 改名方式，顺序同改名窗口的下拉项：0 改名并替换用到该名称的地方，1 只改当前数据的名称
    /// </summary>
    public enum ReNameType
    {
        ReNameAndReplaceSameAll = 0,
        Auto = ReNameAndReplaceSameAll
    }
}
