namespace DallaRen.Native
{
    /// <summary>标记可绑定到脚本全局对象的类</summary>
    public interface IScriptBinding
    {
    }
}
