using System;

namespace DallaRen.Native
{
    /// <summary>
    /// 属性描述符的种类。
    /// </summary>
    public enum DescriptorType
    {
        Value,
        Accessor,
        Clr
    }
}
