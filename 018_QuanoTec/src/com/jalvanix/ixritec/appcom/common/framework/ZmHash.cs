/*
 * Provides a string-keyed dictionary of loose values with typed, null-tolerant getters. Reads
 * through GetVal match keys ignoring case by scanning every key. Writes and the ContainsKey-based
 * reads (GetHashValue, GetHashListValue, GetObjectListValue, hasAttr) match exact case. So a value
 * stored as "Name" is found by GetStringValue("NAME") but not by GetHashValue("NAME"), and
 * Set("NAME", x) adds a second entry beside "Name". The numeric getters turn a missing key, null
 * or DBNull into zero, while their nullable variants return null.
 */
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;


using com.jalvanix.ixritec.appcom.common.util;
using Storage;

namespace com.jalvanix.ixritec.appcom.common.framework
{
	public class ZmHash : ZmHashBase<string, object>, IGetData, ISetData, IModelData
	{

        private const long SerialVersionUid = 3369087255405789606L;
        // 隐藏字符串：各自返回自身键名
        internal const string bolTrue = "bolTrue";
        internal const string strFalse = "strFalse";

        /// <summary>
        /// Returns a string as it is and any other value through ToString, so a stored number 5
        /// comes back as "5".
        /// </summary>
        public string GetStringValue(string key)
        {
            object val = GetVal(key);
            if (val == null)
                return null;
            var _ = val as string;
            return _ == null ? val.ToString() : _;
        }

        /// <summary>
        /// Casts without conversion. A stored int read as long throws InvalidCastException, and a
        /// missing key yields null, which throws when T is a value type.
        /// </summary>
        public T GetValue<T>(string key)
        {
            object val = GetVal(key);
            return (T)val;
        }

        /// <summary>
        /// A linear scan comparing upper-cased keys. When two keys differ only in case, the one met
        /// first in enumeration wins, and every read costs time in proportion to the key count.
        /// </summary>
        public object GetVal(string key)
        {
            foreach (string it in base.Keys)
            {
                if (it.ToUpper() == key.ToUpper())
                {
                    return base[it];
                }
            }
            return null;
        }

        public object GetSerializableVal(string key)
        {
            return GetVal(key);
        }

        /// <summary>
        /// Unlike SetValue, a null value leaves the hash untouched and keeps any earlier value for
        /// the key.
        /// </summary>
        public void SetValueNotNull(string key, object val)
        {
            if (val == null)
                return;
            if (this.ContainsKey(key))
                base[key] = val;
            else
                this.Add(key, val);
        }

        public void SetValue(string key, object val)
        {
            if (this.ContainsKey(key))
                base[key] = val;
            else
                this.Add(key, val);
        }

        public void Set(string key, object val)
        {
            if (this.ContainsKey(key))
                base[key] = val;
            else
                this.Add(key, val);
        }

        /// <summary>
        /// A missing key gives a new empty list that is not stored. A key holding anything other
        /// than a ZmHashList gives null.
        /// </summary>
        public ZmHashList GetHashListValue(string key)
        {
            return this.ContainsKey(key) ? base[key] as ZmHashList : new ZmHashList();
        }

        public ZmObjectList GetObjectListValue(string key)
        {
            return this.ContainsKey(key) ? base[key] as ZmObjectList : new ZmObjectList();
        }

        public List<IGetData> GetIGetDataListValue(string key)
        {
            // A null or non-list value reads as an empty list, as a missing key does.
            ZmHashList hashList = this.GetHashListValue(key) ?? new ZmHashList();
            List<IGetData> iGetDatas = new List<IGetData>();
            foreach (ZmHash hash in hashList)
            {
                iGetDatas.Add(hash);
            }
            return iGetDatas;
        }

        /// <summary>
        /// A nested ZmHash counts, since ZmHash implements IModelData.
        /// </summary>
        public bool IsIGetDataValue(string key)
        {
            object val = this.GetVal(key);
            if (val == null)
                return false;
            return val is IModelData;
        }

        /// <summary>
        /// Any IList counts, so a ZmHashList, a ZmObjectList or a byte array is reported as a list.
        /// </summary>
        public bool IsIGetDataListValue(string key)
        {
            object val = this.GetVal(key);
            if (val == null)
                return false;
            return val is IList;
        }

        public bool IsStringValue(string key)
        {
            object val = this.GetVal(key);
            if (val == null)
                return false;
            return val is string;
        }

        public ISetData CreateISetData()
        {
            return new ZmHash();
        }

        public void SetISetDataValue(string key, ISetData val)
        {
            this.SetValue(key, val);
        }

        /// <summary>
        /// Checks every item before storing anything, so a non-ZmHash item throws and leaves this
        /// hash unchanged.
        /// </summary>
        public void SetISetListDataValue(string key, List<ISetData> val)
        {
            ZmHashList hashList = new ZmHashList();
            foreach (ISetData setData in val)
            {
                ZmHash hash = setData as ZmHash;
                if (hash == null)
                    throw new ArgumentException("val 参数必须是ZmHash以及ZmHash的子类！");
                hashList.Add(hash);
            }
            this.SetValue(key, hashList);
        }

        /// <summary>
        /// Convert.ToInt32 rounds a double to even (2.5 gives 2, 3.5 gives 4). It throws
        /// FormatException on a non-numeric string, including an empty one.
        /// </summary>
        public int GetIntValue(string key)
        {
            object val = this.GetVal(key);
            if (val == null || val == DBNull.Value)
                return 0;
            return Convert.ToInt32(val);
        }

        public long GetBigIntValue(string key)
        {
            object val = this.GetVal(key);
            if (val == null || val == DBNull.Value)
                return 0;
            return Convert.ToInt64(val);
        }

        public long GetLongValue(string key)
        {
            return GetBigIntValue(key);
        }
        /// <summary>
        /// A value ValueConverter cannot turn into a date, a missing key included, reads as the
        /// fixed default DateTime built below.
        /// </summary>
        public DateTime GetDateTimeValue(string key)
        {
            DateTime? v = ValueConverter.ToNullableDateTime(this.GetVal(key));
            if (v.HasValue)
            {
                return v.Value;
            }
            else
            {
                return new DateTime(1970, 1, 1);
            }
        }

        public float GetFloatValue(string key)
        {
            object val = this.GetVal(key);
            if (val == null ||val ==DBNull.Value)
                return 0;
            return Convert.ToSingle(val);
        }

        public double GetDoubleValue(string key)
        {
            object val = this.GetVal(key);
            if (val == null || val == DBNull.Value)
                return 0;
            return Convert.ToDouble(val);
        }

        public decimal GetDecimalValue(string key)
        {
            object val = this.GetVal(key);
            if (val == null || val == DBNull.Value)
                return 0;
            return Convert.ToDecimal(val);
        }

        /// <summary>
        /// A string value is taken as Base64 and decoded. Any other non-null value must already be
        /// a byte array, or the cast throws.
        /// </summary>
        public byte[] GetByteArrayValue(string key)
        {
            object val = this.GetVal(key);
            if (val == null || val == DBNull.Value)
                return null;
            var _ = val as string;
            if (_ != null)
                return Convert.FromBase64String(_);
            return (byte[])val;
        }

        public bool GetBoolValue(string key)
        {
            object val = this.GetVal(key);
            return (val == null || val == DBNull.Value) ? false : Convert.ToBoolean(val);
        }

        /// <summary>
        /// Uses Add, so a key already present throws ArgumentException. CopyFrom overwrites
        /// instead.
        /// </summary>
        public void FromHashtable(Hashtable table)
        {
            foreach (string it in table.Keys)
                this.Add(it, table[it]);
        }

        public void FromHashData(ZmHash table)
        {
            foreach (string it in table.Keys)
                this.Add(it, table[it]);
        }

        /// <summary>
        /// Same shape as GetHashListValue. A missing key gives a new empty hash that is not stored,
        /// and a value of the wrong type gives null.
        /// </summary>
        public ZmHash GetHashValue(string key)
        {
            return this.ContainsKey(key) ? base[key] as ZmHash : new ZmHash();
        }

        public int GetCount()
        {
            return this.Count;
        }

        public ZmStringList GetKeyList()
        {
            ZmStringList keyList = new ZmStringList();
            keyList.AddRange(Keys);
            return keyList;
        }

        #region 用于SimpleFill

        public IGetData GetIGetDataValue(string key)
        {
            return this.GetHashValue(key);
        }

        #endregion 用于SimpleFill

        #region IHashOper Members

        /// <summary>
        /// An empty string reads as null here, where GetIntValue would throw on it.
        /// </summary>
        public int? GetNullableIntValue(string key)
        {
            object val = this.GetVal(key);
            if (val == null || val == DBNull.Value)
                return null;
            if (string.IsNullOrEmpty(val.ToString()))
                return null;
            return Convert.ToInt32(val);
        }

        public long? GetNullableLongValue(string key)
        {
            object val = this.GetVal(key);
            if (val == null || val == DBNull.Value)
                return null;
            if (string.IsNullOrEmpty(val.ToString()))
                return null;
            return Convert.ToInt64(val);
        }

        public DateTime? GetNullableDateTimeValue(string key)
        {
            DateTime? v = ValueConverter.ToNullableDateTime(this.GetVal(key));
            if (v.HasValue)
            {
                return v;
            }
            else
            {
                return null;
            }
        }

        public float? GetNullableFloatValue(string key)
        {
            object val = this.GetVal(key);
            if (val == null || val == DBNull.Value)
                return null;
            return Convert.ToSingle(val);
        }

        public double? GetNullableDoubleValue(string key)
        {
            object val = this.GetVal(key);
            if (val == null || val == DBNull.Value)
                return null;
            return Convert.ToDouble(val);
        }

        public decimal? GetNullableDecimalValue(string key)
        {
            object val = this.GetVal(key);
            if (val == null || val == DBNull.Value)
                return null;
            return Convert.ToDecimal(val);
        }

        /// <summary>
        /// Strings are matched first. Empty gives false; "true" or "false" in any case, and the
        /// Chinese words 真 and 假, give their values. Anything else goes to Convert.ToBoolean, which
        /// treats a non-zero number as true and throws on most other strings.
        /// </summary>
        public bool? GetNullableBooleanValue(string key)
        {
            object val = this.GetVal(key);
            if (val == null || val == DBNull.Value)
                return null;
            if (val is string)
            {
                if (val.ToString() == "")
                {
                    return false;
                }
                if (val.ToString().ToLower() == "true" || val.ToString() == "真")
                {
                    return true;
                }
                if (val.ToString().ToLower() == "false" || val.ToString() == "假")
                {
                    return false;
                }
            }
            return Convert.ToBoolean(val);
        }

        public string GetNullableStringValue(string key)
        {
            object val = this.GetVal(key);
            if (val == null)
                return null;
            var _ = val as string;
            return _ == null ? val.ToString() : _;
        }

        /// <summary>
        /// An exact-case check, unlike getAttr, which reads ignoring case.
        /// </summary>
        public virtual bool hasAttr(string key)
        {
            return this.ContainsKey(key);
        }

        public virtual object getAttr(string key)
        {
            return this.GetVal(key);
        }

        public virtual void setAttr(string key, object val)
        {
            this.SetValue(key, val);
        }

        #endregion IHashOper Members

        // Methods
        public virtual string ToJsonString()
        {
            return JsonHelper.HashToJson(this);
        }

        public static bool IsNullOrEmpty(ZmHash hash)
        {
            if (hash == null)
                return true;
            return hash.Count == 0;
        }

        /// <summary>
        /// Parses ignoring case, and returns defaultValue for an empty or missing value or a failed
        /// parse. Enum.TryParse also accepts numeric strings, so "7" succeeds even when no member
        /// has that value.
        /// </summary>
        internal virtual T0 GetEnumValue<T0>(string key, T0 defaultValue) where T0 : struct {
			var strVal = this.GetStringValue(key);
			if (string.IsNullOrEmpty(strVal)) return defaultValue;

			var obj = defaultValue;
            if (Enum.TryParse<T0>(strVal, true, out obj)) {
                return obj;
            }
            return defaultValue;
		}

        public void RemoveByKey(string key)
        {
            Remove(key);
        }

        public void ClearAll()
        {
            Clear();
        }

        /// <summary>
        /// Overwrites keys already present, so the source's values win.
        /// </summary>
        internal void CopyFrom(ZmHash hash)
        {
            foreach (string key in hash.Keys)
            {
                SetValue(key, hash[key]);
            }
        }

        /// <summary>
        /// 关联字符串值，如果原先不存在，则默认为空再关联， 最终关联的值为设置值，并返回关联后的 结果。
        /// </summary>
        public string AppendStringValue(string key, string val)
        {
            // The presence check is exact-case, but the read ignores case, and a null stored value
            // counts as empty. With "a" stored, appending "b" stores and returns "ab"; with no
            // key, it stores "b".
            string sourceValue = "";
            if (ContainsKey(key))
            {
                sourceValue = GetStringValue(key);
            }

            sourceValue += val;
            SetValue(key, sourceValue);
            return sourceValue;
        }
    }
}
