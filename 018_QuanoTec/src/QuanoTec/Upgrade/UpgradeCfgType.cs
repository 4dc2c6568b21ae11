namespace QuanoTec.Upgrade
{
    /// <summary>
    /// 配置升级的匹配方式
    /// </summary>
    public enum UpgradeCfgType
    {
        Id
    }
}
