/*
 * Resolves code values through database tables described by ConditionGroup entries: it builds SQL
 * text from Core2.ResourceKeys fragments and runs it through DbProvider. Each entry's CurrentItem
 * supplies Format, which QueryEntries also uses as the table name, the matched column FieldName,
 * the returned column Operator, and for FillFromEntry the extra columns and join settings.
 * FillFromEntry resolves one row with one query. ResolveColumnValues resolves a whole list with
 * one batched query, and its generic overload routes objects through it by copying members into
 * temporary rows. DbProvider must be assigned, and entries added with AddEntry, before any
 * resolving call, since those calls use it without a check.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using com.jalvanix.ixritec.appcom.common.db;
using com.jalvanix.ixritec.appcom.common.util;
using com.jalvanix.ixritec.appcom.common.framework;

namespace Storage
{
	//编码处理工具
	internal class EntityResolver
	{
        internal BaseProvider DbProvider;
        internal ZmHash Entries = new  ZmHash();

        internal void AddEntry(String key,ConditionGroup info)
        {
            this.Entries.Add(key, info);
        }

        /// <summary>
        /// Doubles each occurrence of the aiyr() string inside value; a null or empty value, or an
        /// empty aiyr(), returns the input unchanged. If aiyr() returned x, "axb" would become
        /// "axxb".
        /// </summary>
        private static String EscapeQuote(String value)
        {
            String quote = Core2.ResourceKeys.aiyr();
            if (String.IsNullOrEmpty(value) || String.IsNullOrEmpty(quote))
            {
                return value;
            }
            return value.Replace(quote, quote + quote);
        }

        public void FillFromEntry(ZmHash hash,String inputField, String outputField, String entField)
        {
            // Nothing is written unless both the entry and the input field exist.
            if(Entries.ContainsKey(entField) && hash.ContainsKey(inputField))
            {
                String codeValue = hash.GetStringValue(inputField);

                ConditionGroup info = (ConditionGroup)Entries[entField];
                Object outValue = null;

                // The escaped code sits between the akne() fragment and a trailing aiyr(), which
                // is why EscapeQuote doubles aiyr() inside it.
                String where = Core2.ResourceKeys.aknc() + this.DbProvider.ToDbName(info.CurrentItem.Format) + Core2.ResourceKeys.aknd() + this.DbProvider.ToDbName(info.CurrentItem.FieldName) + Core2.ResourceKeys.akne() + EscapeQuote(codeValue) + Core2.ResourceKeys.aiyr();

                String keyField = this.DbProvider.ToDbName(info.CurrentItem.Operator);
                // Kind selects the query shape: 0 or less reads only the Operator column as a
                // scalar, 1 adds Title, and 2 or more adds Title and Description. For example,
                // Kind = 2 gives aknf() + key + aixa() + Title + aixa() + Description + where.
                if(info.CurrentItem.Kind>0)
                {
                    ZmStringList vls = new ZmStringList();
                    vls.Add(this.DbProvider.ToDbName(info.CurrentItem.Title));
                    if(info.CurrentItem.Kind>1)
                    {
                        vls.Add(this.DbProvider.ToDbName(info.CurrentItem.Description));
                    }

                    String sql=Core2.ResourceKeys.aknf()+ keyField + Core2.ResourceKeys.aixa() + vls.Join(Core2.ResourceKeys.aixa()) + where;

                    ZmHash oneHash = DbProvider.ExecHash(sql);
                    Object key = oneHash.GetVal(keyField);

                    // vValues follows the order of vls, read back by the same db-converted column
                    // names.
                    List<Object> vValues=new List<Object>();
                    foreach (string vl in vls)
                    {
                        vValues.Add(oneHash.GetVal(vl));
                    }

                    // IsRequired picks JoinWrapValue, which also receives Note; otherwise
                    // JoinSplitValue combines the key and values with Tag alone.
                    if (info.CurrentItem.IsRequired)
                    {
                        outValue = StringUtil.JoinWrapValue(key, info.CurrentItem.Tag, info.CurrentItem.Note,vValues.ToArray());
                    }
                    else
                    {
                        outValue = StringUtil.JoinSplitValue(key, info.CurrentItem.Tag, vValues.ToArray());
                    }
                }
                else
                {
                    String sql = Core2.ResourceKeys.aknf() + keyField + where;
                    outValue = DbProvider.ExecScalar(sql);
                }

                // A null result leaves outputField as it was.
                if (outValue != null)
                {
                    hash.SetValue(outputField, outValue);
                }
            }

        }

        internal ZmHashList QueryEntries(String entField, ZmQueryConditionList qconds, ZmPager pager, ZmSorterList sorter)
        {
            ZmHashList mList = new  ZmHashList();
            if (Entries.ContainsKey(entField))
            {
                ConditionGroup info = (ConditionGroup)Entries[entField];
                // Format is both table name and alias. FieldName and Operator are exposed under
                // the aknh() and akni() names, and the caller's conditions, pager and sorter go
                // straight to SearchList.
                ZmQueryTable qtable=new  ZmQueryTable(info.CurrentItem.Format,info.CurrentItem.Format);

                ZmQueryTableList qtableList = new ZmQueryTableList();

                qtable.AddAliasedColumn(info.CurrentItem.FieldName, Core2.ResourceKeys.aknh());
                qtable.AddAliasedColumn(info.CurrentItem.Operator, Core2.ResourceKeys.akni());

                return DbProvider.SearchList(qtable, qtableList, qconds, pager, sorter);
            }
            return mList;
        }

        internal void ResolveColumnValues(ZmHashList hList, String inputField, String outputField, String entField, Boolean keepInputField)
        {
            if (Entries.ContainsKey(entField))
            {
                // The first pass collects distinct non-empty input values in first-seen order, so
                // each code is queried once: A, B, A and an empty value give [A, B].
                List<String> inValues=new  List<String>();
                foreach (ZmHash hash in hList)
                {
                    if (hash.ContainsKey(inputField))
                    {
                        String inValue = hash.GetStringValue(inputField);
                        if (!String.IsNullOrEmpty(inValue) && !inValues.Contains(inValue))
                        {
                            inValues.Add(inValue);
                        }
                    }
                }
                ConditionGroup info = (ConditionGroup)Entries[entField];

                ZmHash codeValueHash = new ZmHash();
                // With no codes, no query runs and codeValueHash stays empty.
                if (inValues.Count > 0)
                {
                    List<string> codeValues=new List<string>();
                    inValues.ForEach(delegate(string inValue)
					{
						codeValues.Add(Core2.ResourceKeys.aiyr() + EscapeQuote(inValue) + Core2.ResourceKeys.aiyr());
					});

                    // A single query covers all codes: it selects FieldName and Operator and
                    // filters FieldName against the quoted, escaped list placed after akng() and
                    // closed by aixb().
                    String sql=Core2.ResourceKeys.aknf()
                        + this.DbProvider.ToDbName(info.CurrentItem.FieldName)
                        + Core2.ResourceKeys.aixa()
                        + this.DbProvider.ToDbName(info.CurrentItem.Operator)

                       + Core2.ResourceKeys.aknc()
                        + this.DbProvider.ToDbName(info.CurrentItem.Format)

                        + Core2.ResourceKeys.aknd()
                        + this.DbProvider.ToDbName(info.CurrentItem.FieldName)

                        + Core2.ResourceKeys.akng()
                        + String.Join(Core2.ResourceKeys.aixa(), codeValues)
                        + Core2.ResourceKeys.aixb();

                    // Each result row maps a code (FieldName) to its resolved value (Operator).
                    this.DbProvider.ExecHsHashList(sql).ForEach(delegate(ZmHash o)
					{
						codeValueHash.Add(o.GetStringValue(this.DbProvider.ToDbName(info.CurrentItem.FieldName)),o.GetStringValue(this.DbProvider.ToDbName(info.CurrentItem.Operator)));
					});
                }

                // In the second pass, rows lacking inputField are left as they are. An empty input
                // gets ahpr(), and any other input gets its mapped value.
                foreach (ZmHash hash in hList)
                {
                    if (hash.ContainsKey(inputField))
                    {
						String inValue=hash.GetStringValue(inputField);
						
						String outValue=Core2.ResourceKeys.ahpr();
						if (!string.IsNullOrEmpty(inValue))
						{
							outValue=codeValueHash.GetStringValue(inValue);
						}
						
						// keepInputField overwrites the input field with the result instead of
						// writing outputField.
						if (keepInputField)
						{
							hash.SetValue(inputField,outValue);
						}
						else
						{
							hash.SetValue(outputField,outValue);
						}
                    }
                }
            }
        }

        /// <summary>
        /// The same lookup for a list of objects: each object's inputField member is resolved
        /// through a hash row, and the result is written back to the object's member.
        /// </summary>
        internal void ResolveColumnValues<T>(List<T> list, String inputField, String outputField, String entField, Boolean keepInputField)
        {
            if (list == null)
            {
                return;
            }
            ZmHashList rows = new ZmHashList();
            foreach (T item in list)
            {
                ZmHash row = new ZmHash();
                string inValue = ReflectionAccessor.GetMemberString(item, inputField);
                // A null member leaves the key out of the row, so the batch pass skips that row
                // and the object's member is not written.
                if (inValue != null)
                {
                    row.SetValue(inputField, inValue);
                }
                // One row per item, added in list order, keeps rows[index] aligned with
                // list[index] for the copy-back below.
                rows.Add(row);
            }
            ResolveColumnValues(rows, inputField, outputField, entField, keepInputField);
            // The batch writes either inputField or outputField, so only that member is copied
            // back to each object.
            string target = keepInputField ? inputField : outputField;
            for (int index = 0; index < list.Count; index++)
            {
                if (rows[index].ContainsKey(target))
                {
                    ReflectionAccessor.SetMember(list[index], target, rows[index].GetVal(target));
                }
            }
        }

        public ZmHashList ListEntries()
        {
            ZmHashList mList = new ZmHashList();
            // Each entry becomes a row with its name under both aknj() and akni(). An entry
            // holding a ConditionGroup is also written through WriteTo into a nested hash under
            // ajdo().
            foreach (string key in this.Entries.Keys)
            {
                ZmHash hash = new ZmHash();
                hash.Add(Core2.ResourceKeys.aknj(), key);
                hash.Add(Core2.ResourceKeys.akni(), key);
                ConditionGroup info = this.Entries[key] as ConditionGroup;
                if (info != null)
                {
                    ZmHash hash2 = new ZmHash();
                    info.WriteTo(hash2);
                    hash.Add(Core2.ResourceKeys.ajdo(), hash2);
                }
                mList.Add(hash);
            }
            return mList;
        }
    }
}
