namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 脚本类型
    /// </summary>
    public enum SetScriptType
    {
        GlobalCommon,
        AppCommon,
        Model,
        Entity
    }
}
