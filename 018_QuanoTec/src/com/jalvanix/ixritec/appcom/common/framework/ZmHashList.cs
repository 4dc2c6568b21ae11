/*
 * Holds a list of ZmHash rows and changes or filters them. It loads rows from a DataTable, sets a
 * field on every row, attaches child rows to parent rows and flattens those children back out.
 * Filters and joins put the same ZmHash objects into other lists rather than copies, so a change
 * made through one list shows in every list holding that row.
 */
using System;
using System.Collections.Generic;

using System.Data;
using System.Linq;
using System.Linq.Expressions;


using com.jalvanix.ixritec.appcom.common.util;

namespace com.jalvanix.ixritec.appcom.common.framework
{
	public class ZmHashList : ZmListBase<ZmHash>
	{
        /// <summary>
        /// Clears the list first. DBNull cells become null, so every row carries every column name.
        /// </summary>
        internal void FillFromDataTable(DataTable dataTable)
        {
            Clear();
            foreach (DataRow curRow in dataTable.Rows)
            {
                ZmHash curHash = new ZmHash();
                foreach (DataColumn dc in dataTable.Columns)
                {
                    if (curRow[dc] != DBNull.Value)
                        curHash.Add(dc.ColumnName, curRow[dc]);
                    else
                        curHash.Add(dc.ColumnName, null);
                }
                base.Add(curHash);
            }
        }

        internal void SetFieldOnAll(string key, object val)
        {
            foreach (ZmHash hash in this)
            {
                hash.Set(key, val);
            }
        }

        /// <summary>
        /// For each master row, reuses a list already stored under key or stores a new one. It then
        /// appends each row of otherData whose followKey text equals the master's masterKey text.
        /// Repeating the call appends the matches again, and a master and a follower that both lack
        /// their key match, since null equals null.
        /// </summary>
        internal void JoinByKey(string key, ZmHashList otherData, string masterKey, string followKey)
        {
            foreach (ZmHash hash in this)
            {
                string valOfMaster = hash.GetStringValue(masterKey);

                ZmHashList followList = new ZmHashList();
                if (hash.ContainsKey(key))
                    followList = (ZmHashList)hash[key];
                else
                    hash.Add(key, followList);

                foreach (ZmHash subHash in otherData)
                {
                    if (subHash.GetStringValue(followKey) == valOfMaster)
                        followList.Add(subHash);
                }
            }
        }

        /// <summary>
        /// Stamps each parent's subItemKey value onto its children under subKeyMasterKey, changing
        /// the children in place, and returns them in one flat list. Two parents with ids 1 and 2,
        /// each with two children, give four rows carrying 1, 1, 2, 2.
        /// </summary>
        internal ZmHashList CollectNestedLists(string belongListKey, string subItemKey, string subKeyMasterKey)
        {
            ZmHashList resOfAppend = new ZmHashList();
            foreach (ZmHash hash in this)
            {
                ZmHashList curListOfHash = hash.GetHashListValue(belongListKey);
                if (curListOfHash != null && curListOfHash.Count > 0)
                {
                    object curSerialNumberVal = hash.GetVal(subItemKey);
                    curListOfHash.SetFieldOnAll(subKeyMasterKey, curSerialNumberVal);
                    resOfAppend.AddRange(curListOfHash);
                }
            }
            return resOfAppend;
        }

        internal ZmHash GetItemAt(int i)
        {
            return base[i];
        }

        internal int CountItems()
        {
            return this.Count;
        }

        /// <summary>
        /// A missing or null field reads as 0, so searching for 0 also returns rows that lack the
        /// key.
        /// </summary>
        public ZmHashList FindByLongValue(string key, long val) {
            ZmHashList targetList = new ZmHashList();
            foreach (var hash in this) {
                if (hash.GetLongValue(key) == val) {
                    targetList.Add(hash);
                }
            }
            return targetList;
        }

        public ZmHashList FindByIntValue(string key, int val) {
            ZmHashList targetList = new ZmHashList();
            foreach (var hash in this) {
                if (hash.GetIntValue(key) == val) {
                    targetList.Add(hash);
                }
            }
            return targetList;
        }
        
        public ZmHashList FindByStringValue(string key, string val) {
            ZmHashList targetList = new ZmHashList();
            foreach (var hash in this) {
                if (StringUtil.Equal(hash.GetStringValue(key) , val)) {
                    targetList.Add(hash);
                }
            }
            return targetList;
        }
        
        public ZmHashList FindByContainsValue(string key, string val) {
            ZmHashList targetList = new ZmHashList();
            foreach (var hash in this) {
                if (StringUtil.Contains(hash.GetStringValue(key) , val)) {
                    targetList.Add(hash);
                }
            }
            return targetList;
        }

        // Methods
        public void RemoveItem(ZmHash item)
        {
            Remove(item);
        }

        public void ClearAll()
        {
            Clear();
        }
    }
}
