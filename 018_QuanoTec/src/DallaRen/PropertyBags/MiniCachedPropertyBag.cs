using System.Collections;
using System.Collections.Generic;
using DallaRen.Native;

namespace DallaRen.PropertyBags
{
    /// <summary>
    /// 字典存储的属性集，记住最近一次查找的名称与描述符。
    /// </summary>
    public class MiniCachedPropertyBag : IPropertyBag
    {
        private readonly Dictionary<string, Descriptor> bag = new Dictionary<string, Descriptor>();
        private string lastName;
        private Descriptor lastDescriptor;

        public Descriptor Put(string name, Descriptor descriptor)
        {
            bag[name] = descriptor;
            lastName = name;
            lastDescriptor = descriptor;
            return descriptor;
        }

        public void Delete(string name)
        {
            bag.Remove(name);
            if (lastName == name)
            {
                lastName = null;
                lastDescriptor = null;
            }
        }

        public Descriptor Get(string name)
        {
            Descriptor descriptor;
            TryGet(name, out descriptor);
            return descriptor;
        }

        public bool TryGet(string name, out Descriptor descriptor)
        {
            if (lastName != null && lastName == name)
            {
                descriptor = lastDescriptor;
                return true;
            }
            if (bag.TryGetValue(name, out descriptor))
            {
                lastName = name;
                lastDescriptor = descriptor;
                return true;
            }
            return false;
        }

        public int Count { get { return bag.Count; } }

        public IEnumerable<Descriptor> Values { get { return bag.Values; } }

        public IEnumerator<KeyValuePair<string, Descriptor>> GetEnumerator()
        {
            return bag.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return bag.GetEnumerator();
        }
    }
}
