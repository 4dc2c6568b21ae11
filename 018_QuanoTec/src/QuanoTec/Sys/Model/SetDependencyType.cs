namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 依赖类型 (stored as its number; read back by cast and by TryReadEnum)
    /// </summary>
    public enum SetDependencyType
    {
    }
}
