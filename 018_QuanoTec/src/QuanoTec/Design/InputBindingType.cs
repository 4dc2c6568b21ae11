namespace QuanoTec.Design
{
    /// <summary>
    /// 输入绑定模式 of a binding entry (BindingEntry.InputKind), stored in JSON by its text and
    /// read back with Enum.Parse. No mode is named by the callers, so an entry keeps the default 0.
    /// </summary>
    public enum InputBindingType
    {
    }
}
