namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 母版页模板类型（默认值 DefaultMaster 即“未指定”）
    /// </summary>
    public enum MasterTemplateType
    {
        DefaultMaster,
        ManageMaster,
        DesignDefault,
        Portal
    }
}
