namespace DallaRen.Native
{
    /// <summary>写入属性值的本地委托</summary>
    public delegate void JsSetter(JsDictionaryObject that, JsInstance value);
}
