namespace DallaRen.Native
{
    /// <summary>读取属性值的本地委托</summary>
    public delegate JsInstance JsGetter(JsDictionaryObject that);
}
