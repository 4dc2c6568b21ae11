/*
 * Keeps named lookup tables, each a ZmHash from key string to value, in Tables and uses them to
 * translate values: a field of a ZmHash row, a member of each object in a list through
 * ReflectionAccessor, or a single value. It can also dump one table, or the list of tables, as
 * rows. Tables must be registered with AddTable before any lookup. A lookup that names a table not
 * in Tables changes nothing or returns a default.
 */
using System.Collections.Generic;
using com.jalvanix.ixritec.appcom.common.util;
using com.jalvanix.ixritec.appcom.common.framework;

namespace Storage
{
    internal class CodeTableLookup
    {
        internal ZmHash Tables=new  ZmHash();

        internal void AddTable(string c,ZmHash e)
        {
            Tables.Add(c, e);
        }

        internal void MapValue(ZmHash c,string e,string i,string l)
        {
            // Copies the table value for the code held in field e into field i of row c. If the
            // table, field e, a non-null code or a matching key is missing, field i keeps its old
            // value.
            if (Tables.ContainsKey(l) && c.ContainsKey(e))
            {
                string n = c.GetStringValue(e);
                ZmHash o = (ZmHash)Tables[l];
                if (n != null && o.ContainsKey(n))
                {
                    c.SetValue(i, o[n]);
                }
            }
        }

        internal void LoadTableRows(ZmHash c,string e)
        {
            ZmHashList i = new ZmHashList();
            // The list is added to c under name e even when the table is missing, so a caller gets
            // a list, possibly empty, at that key.
            if (Tables.ContainsKey(e))
            {
                ZmHash l = (ZmHash)Tables[e];
                foreach (string o in l.Keys)
                {
                    ZmHash p = new ZmHash();
                    // One row is made per table entry: the key goes under aknj() and its value
                    // under akni().
                    p.SetValue(Core2.ResourceKeys.aknj(), o);
                    p.SetValue(Core2.ResourceKeys.akni(), l[o]);
                    i.Add(p);
                }
            }
            c.Add(e, i);
        }

        internal void MapListValues<T>(List<T> c,string e,string i,string l,bool n)
        {
            if (c != null && Tables.ContainsKey(l))
            {
                ZmHash o = (ZmHash)Tables[l];
                foreach (T t in c)
                {
                    object q = t;
                    // Each element's member e is read as a string; an empty or unmatched value
                    // leaves member i untouched.
                    string s = ReflectionAccessor.GetMemberString(q,e);
                    if (!string.IsNullOrEmpty(s) && o.ContainsKey(s))
                    {
                        if (n)
                        {
                            ReflectionAccessor.SetMember(q,i, o[s]);
                        }
                        else
                        {
                            ReflectionAccessor.SetMember(q,i, o[s]);
                        }
                    }
                }
            }
        }
        internal string LookupValue(string c,object e)
        {
            if (Tables.ContainsKey(c))
            {
                ZmHash i = (ZmHash)Tables[c];
                // A null value is looked up under the ahpr() key. For example, LookupValue(t, 5)
                // reads key "5" from table t, and an unknown table name returns ahpr() itself.
                string l = e != null ? e.ToString() : null;
                if (l == null)
                {
                    l = Core2.ResourceKeys.ahpr();
                }
                return i.GetStringValue(l);
            }
            return Core2.ResourceKeys.ahpr();
        }

        public ZmHashList ListTables()
        {
            ZmHashList c = new ZmHashList();
            foreach (string i in Tables.Keys)
            {
                ZmHash l = new ZmHash();
                // The table name is written under both aknj() and akni(), the same row shape
                // LoadTableRows uses, with the whole table under ajdo().
                l.Add(Core2.ResourceKeys.aknj(), i);
                l.Add(Core2.ResourceKeys.akni(), i);
                l.Add(Core2.ResourceKeys.ajdo(), Tables.GetHashValue(i));
                c.Add(l);
            }
            return c;
        }
    }
}
