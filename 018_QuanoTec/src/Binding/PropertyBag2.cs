/*
 * Stores Descriptor values by name in a non-generic Hashtable and reads them back as typed values.
 * Reads use an as cast, so a missing name, or a stored value that is not a Descriptor, comes back
 * as null. Enumeration follows Hashtable order, not insertion order.
 */
using System.Collections;
using System.Collections.Generic;
using DallaRen;
using DallaRen.Native;

namespace Binding
{
    class PropertyBag2 : IPropertyBag, IEnumerable<KeyValuePair<string, Descriptor>>
    {
        private Hashtable items;

        internal PropertyBag2()
        {
            items = new Hashtable();
        }

        public Descriptor Put(string name, Descriptor descriptor)
        {
            // Hashtable.Add throws on a name already present or on a null name, so Put never
            // overwrites an entry; call Delete first to replace one.
            items.Add(name, descriptor);
            return descriptor;
        }

        public void Delete(string name)
        {
            items.Remove(name);
        }

        public Descriptor Get(string name)
        {
            return items[name] as Descriptor;
        }

        public bool TryGet(string name, out Descriptor descriptor)
        {
            descriptor = Get(name);
            // A name stored with a null descriptor also reports false here.
            return descriptor != null;
        }

        public int Count
        {
            get
            {
                return items.Count;
            }
        }

        public IEnumerable<Descriptor> Values
        {
            get
            {
                foreach (DictionaryEntry entry in items)
                {
                    yield return entry.Value as Descriptor;
                }
            }
        }

        public IEnumerator<KeyValuePair<string, Descriptor>> GetEnumerator()
        {
            foreach (DictionaryEntry entry in items)
            {
                yield return new KeyValuePair<string, Descriptor>(entry.Key as string, entry.Value as Descriptor);
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
