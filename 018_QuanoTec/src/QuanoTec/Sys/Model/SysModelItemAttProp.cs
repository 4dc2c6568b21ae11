namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 字段: the model-item columns read by name from dependency rows (fna: the alias).
    /// </summary>
    public enum SysModelItemAttProp { fna }

    public static class SysModelItemAttPropExtensions
    {
        /// <summary>
        /// The hash key of the column; like the hidden keys, it is the member's own name.
        /// </summary>
        public static string getname(this SysModelItemAttProp p)
        {
            return p.ToString();
        }
    }
}
