using System;

namespace DallaRen
{
    /// <summary>
    /// 按全名查找 CLR 类型。
    /// </summary>
    public interface ITypeResolver
    {
        Type ResolveType(string fullname);
    }
}
