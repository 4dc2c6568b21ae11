using System;

namespace DallaRen
{
    /// <summary>
    /// 脚本数据的种类。
    /// </summary>
    public enum ScriptDataType
    {
        CallBack,
        File
    }
}
