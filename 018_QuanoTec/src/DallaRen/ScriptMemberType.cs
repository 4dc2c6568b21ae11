using System;

namespace DallaRen
{
    /// <summary>
    /// 脚本成员的种类。
    /// </summary>
    public enum ScriptMemberType
    {
        Class,
        Interface,
        Field,
        Propertity,
        Method
    }
}
