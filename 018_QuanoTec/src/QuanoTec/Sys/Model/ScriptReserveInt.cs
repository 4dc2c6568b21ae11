namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 脚本预留字段
    /// </summary>
    public enum ScriptReserveInt
    {
        /// <summary>
        /// None is 0 and InUse is 1.
        /// </summary>
        None,

        /// <summary>
        /// 生成指令回写文档后修改代码状态
        /// </summary>
        InUse
    }
}
