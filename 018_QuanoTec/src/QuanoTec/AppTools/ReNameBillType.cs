namespace QuanoTec.AppTools
{
    /// <summary>
    /// 改名的单据类型，顺序同改名窗口的下拉项：角色终端、业务类别、表实体、表单、报表
    /// </summary>
    public enum ReNameBillType
    {
        SysSetting = 0,
        SysCategory = 1,
        SysSetTable = 2,
        SysSetForm = 3,
        SysReportMain = 4,
        BusineName = SysCategory,
        DbName = SysSetTable,
        FrmName = SysSetForm,
        RptName = SysReportMain
    }
}
