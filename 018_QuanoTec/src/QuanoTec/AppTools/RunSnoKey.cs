namespace QuanoTec.AppTools
{
    /// <summary>
    /// 运行数据编号的前缀（成员名即前缀）
    /// </summary>
    public enum RunSnoKey
    {
        SACD,
        SACG,
        SAL,
        SALC,
        SAOC,
        SAP,
        SBS,
        SCF
    }
}
