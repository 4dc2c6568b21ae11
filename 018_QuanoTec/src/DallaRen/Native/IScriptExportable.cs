namespace DallaRen.Native
{
    /// <summary>标记可导出其成员说明的脚本类</summary>
    public interface IScriptExportable
    {
    }
}
