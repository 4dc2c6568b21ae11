namespace QuanoTec.AppTools
{
    /// <summary>
    /// 导出安装包的类型，顺序同导出窗口的下拉项
    /// </summary>
    public enum ExportSetupType
    {
        StandAlone = 0,
        OnLineClient = 1
    }
}
