namespace QuanoTec.AppTools
{
    /// <summary>
    /// 初始化数据编号的前缀（成员名即前缀）
    /// </summary>
    public enum InitSnoKey
    {
        S,
        SO,
        SM,
        SF,
        SR,
        ST,
        SAP,
        SFC,
        SFP,
        SPF,
        SPL,
        SPLC,
        SRF,
        SSC,
        SSF,
        SSCOND,
        SysCategory,
        SysDatabase,
        SysForm,
        SysGlobal,
        SysMaster,
        SysReport,
        SysSetting,
        SysTable,
        SysUser
    }
}
