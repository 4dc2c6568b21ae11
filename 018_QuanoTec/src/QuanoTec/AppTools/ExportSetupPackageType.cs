namespace QuanoTec.AppTools
{
    /// <summary>
    /// 安装包的打包方式，顺序同导出窗口的下拉项：绿色版、打包软件
    /// </summary>
    public enum ExportSetupPackageType
    {
        PackageVersion = 0,
        ThirdParty = 1
    }
}
