/*
 * Stores descriptors under string names in two parallel lists, so the name at index i always pairs
 * with the value at index i. Insertion order is kept. Put appends without checking for the name,
 * so a duplicate name adds a second entry and lookups only ever find the first. Get, TryGet and
 * Delete find a name by linear search. TryGet is the form that reports a missing name rather than
 * indexing with -1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DallaRen;
using DallaRen.Native;
using DallaRen.Expressions;
using Newtonsoft.Json;


namespace Binding
{
    internal class PropertyBag : IPropertyBag, IEnumerable<KeyValuePair<string, Descriptor>>
    {
        /// <summary>
        /// Parallel to values: every add and remove changes both lists at the same index.
        /// </summary>
        private IList<string> keys;
        private IList<Descriptor> values;
        internal PropertyBag()
        {
            this.keys = new List<string>(5);
            this.values = new List<Descriptor>(5);
        }
        public Descriptor Put(string name, Descriptor descriptor)
        {
            // Only Put takes this lock; the other members read and remove without it.
            lock (this.keys)
            {
                this.keys.Add(name);
                this.values.Add(descriptor);
            }
            return descriptor;
        }
        public void Delete(string name)
        {
            int c = this.keys.IndexOf(name);
            // IndexOf gives -1 for an unknown name, and RemoveAt(-1) throws
            // ArgumentOutOfRangeException.
            this.keys.RemoveAt(c);
            this.values.RemoveAt(c);
        }
        public Descriptor Get(string name)
        {
            int c = this.keys.IndexOf(name);
            // An unknown name gives index -1, so the indexer throws; use TryGet when the name may
            // be absent.
            return this.values[c];
        }
        public bool TryGet(string name, out Descriptor descriptor)
        {
            int c = this.keys.IndexOf(name);
            if (c < 0)
            {
                descriptor = null;
                return false;
            }
            descriptor = this.values[c];
            return true;
        }
        public int Count { get { return this.keys.Count; } }
        public IEnumerable<Descriptor> Values { get { return this.values; } }
        public IEnumerator<KeyValuePair<string, Descriptor>> GetEnumerator()
        {
            // Each pair is built from both lists at the same index, so enumeration follows
            // insertion order.
            for (int i = 0; i < this.keys.Count; ++i)
                yield return new KeyValuePair<string, Descriptor>(this.keys[i], this.values[i]);
        }
        IEnumerator IEnumerable.GetEnumerator()
        { return this.GetEnumerator(); }
    }
}
