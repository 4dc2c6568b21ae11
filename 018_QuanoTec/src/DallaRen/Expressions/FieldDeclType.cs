namespace DallaRen.Expressions
{
    /// <summary>
    /// 字段声明的种类。
    /// </summary>
    public enum FieldDeclType
    {
        InterfaceField = 1
    }
}
