using System.Collections.Generic;
using DallaRen.Native;

namespace DallaRen
{
    /// <summary>
    /// 对象属性（名称到描述符）的存储。
    /// </summary>
    public interface IPropertyBag : IEnumerable<KeyValuePair<string, Descriptor>>
    {
        Descriptor Put(string name, Descriptor descriptor);
        void Delete(string name);
        Descriptor Get(string name);
        bool TryGet(string name, out Descriptor descriptor);
        int Count { get; }
        IEnumerable<Descriptor> Values { get; }
    }
}
