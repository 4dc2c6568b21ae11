namespace DallaRen
{
    /// <summary>
    /// 解析引用脚本的回调：为名称 name（相对 owner）填充 item，已就绪时返回 true。
    /// </summary>
    internal delegate bool PropertyMatchHandler(Utilities.ScriptResolver resolver, Utilities.ScriptItem item, string name, Utilities.ScriptItem owner);
}
