/*
 * XML-serializable name/value pairs grouped under an optional key. Each assigned name and value is
 * passed through Storage.TextHelper.TrimOrNull before it is stored, and the list converts its
 * items to a Hashtable or a NameValueCollection for lookup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Xml.Serialization;

namespace DataAccess2
{
    [Serializable]
    [XmlRoot("NameValue")]
    public class NameValueItem
    {
        private string _name;
        private string _value;

        [XmlAttribute]
        public string Name
        {
            get { return _name; }
            set { _name = Storage.TextHelper.TrimOrNull(value); }
        }

        [XmlAttribute]
        public string Value
        {
            get { return _value; }
            set { _value = Storage.TextHelper.TrimOrNull(value); }
        }
    }

    [Serializable]
    [XmlRoot("NameValueList")]
    public class NameValueList
    {
        private string _key;

        internal Hashtable ToHashtable()
        {
            Hashtable table = new Hashtable();
            if (Items != null)
            {
                foreach (NameValueItem item in Items)
                {
                    // A later item with the same name overwrites an earlier one, and an item whose
                    // name is null makes the Hashtable throw ArgumentNullException.
                    table[item.Name] = item.Value;
                }
            }
            return table;
        }

        internal NameValueCollection ToNameValueCollection()
        {
            NameValueCollection collection = new NameValueCollection();
            if (Items != null)
            {
                foreach (NameValueItem item in Items)
                {
                    // Unlike the Hashtable, NameValueCollection accepts a null name, and its
                    // indexer setter replaces any value already stored under that name.
                    collection[item.Name] = item.Value;
                }
            }
            return collection;
        }

        [XmlAttribute]
        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }

        /// <summary>
        /// Serialized as repeated Item elements; it is a public field that callers can replace, so
        /// both conversions check it for null.
        /// </summary>
        [XmlElement("Item")]
        public List<NameValueItem> Items = new List<NameValueItem>();
    }
}
