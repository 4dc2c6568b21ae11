namespace DallaRen.Expressions
{
    /// <summary>
    /// 属性表达式的用途：读取、写入或方法调用。
    /// </summary>
    public enum PropertyTypeEnum
    {
        PropertyGet,
        PropertySet,
        MethodCall
    }
}
