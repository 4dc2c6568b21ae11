using System;

namespace DallaRen.Native
{
    /// <summary>
    /// 函数对象的种类。
    /// </summary>
    public enum FunctionTypeEnum
    {
        Normal,
        ProperityGet,
        ProperitySet
    }
}
