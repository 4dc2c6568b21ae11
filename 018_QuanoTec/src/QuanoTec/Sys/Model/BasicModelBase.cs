/*
 * Base class for the model objects, holding the shared record fields (enabled flag, serial number,
 * name, row number, version, created and edited times, flags) and a hash of extension fields.
 * WriteData and ReadData move the core fields to and from a ResourceKeys-keyed hash, then call the
 * virtual sub-data and extra-data hooks. Those hooks are empty here, so subclasses can add their
 * own fields in the same pass. DeepCopy, ToHashData, ToHashList and writeToDataPublic all build on
 * WriteData, and DeepCopy pairs it with the target's ReadData.
 */
using System;
using System.Collections.Generic;

using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using Storage;
using ResourceKeys = Core2.ResourceKeys;

namespace QuanoTec.Sys.Model
{
    [Serializable()]
    public class BasicModelBase
    {
        /// <summary>
        /// Copies by round-tripping through a new ZmHash: this object's WriteData fills it and
        /// toObj's ReadData consumes it. Only values those overrides handle are copied, and in the
        /// base pair CreatedTime, EditTime, Flags and EcHash are not among them. A null toObj
        /// throws only after the hash has been filled.
        /// </summary>
        public void DeepCopy(BasicModelBase toObj)
        {
            ZmHash pZmHash = new ZmHash();
            this.WriteData(pZmHash);
            toObj.ReadData(pZmHash);
        }

        private bool _IsEnabled;
        /// <summary>
        /// 是否可用
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public bool IsEnabled
        {
            get { return _IsEnabled; }
            set { _IsEnabled = value; }
        }

        private DateTime? _CreatedTime;
        /// <summary>
        /// 记录生成日期
        /// </summary>
        public DateTime? CreatedTime
        {
            get { return _CreatedTime; }
            set { _CreatedTime = value; }
        }


        private string _SerialNo;
        /// <summary>
        /// 编号
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public string SerialNo
        {
            get { return _SerialNo; }
            set { _SerialNo = TextHelper.TrimOrNull(value); }
        }

        /// <summary>
        /// 编号 (callers' short name for SerialNo)
        /// </summary>
        [System.Xml.Serialization.XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public string SNO { get { return SerialNo; } set { SerialNo = value; } }

        /// <summary>
        /// 记录生成日期 / 修改日期 (callers' short column names for CreatedTime and EditTime)
        /// </summary>
        [System.Xml.Serialization.XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public DateTime? IDT { get { return CreatedTime; } set { CreatedTime = value; } }
        /// <summary>
        /// Both serializers skip these aliases, so each value is emitted once, under its full-name
        /// property.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public DateTime? EDT { get { return EditTime; } set { EditTime = value; } }

        private string _Name;
        /// <summary>
        /// 名称
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public string Name
        {
            get { return _Name; }
            set { _Name = TextHelper.TrimOrNull(value); }
        }

        private int _RowNo;
        /// <summary>
        /// 排序号
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public int RowNo
        {
            get { return _RowNo; }
            set { _RowNo = value; }
        }

        private DateTime? _EditTime;
        /// <summary>
        /// 记录更新日期
        /// </summary>
        public DateTime? EditTime
        {
            get { return _EditTime; }
            set { _EditTime = value; }
        }

        private int _Version;
        /// <summary>
        /// 数据库版本
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public int Version
        {
            get { return _Version; }
            set { _Version = value; }
        }

        /// <summary>
        /// Reads the five core keys, then ReadSubData, then ReadExtraData, in the same order
        /// WriteData writes them. SerialNo and Name go through their setters here, so they get the
        /// same TrimOrNull treatment as any other assignment.
        /// </summary>
        internal virtual void ReadData(IGetData pZmHash)
        {
            IsEnabled = pZmHash.GetBoolValue(ResourceKeys.asmk());
            SerialNo = pZmHash.GetStringValue(ResourceKeys.akms());
            Name = pZmHash.GetStringValue(ResourceKeys.akez());
            RowNo = pZmHash.GetIntValue(ResourceKeys.asml());
            Version = pZmHash.GetIntValue(ResourceKeys.asmm());

            this.ReadSubData(pZmHash);
            this.ReadExtraData(pZmHash);
        }

        internal virtual void ReadExtraData(IGetData pZmHash)
        {
        }
        internal virtual void ReadSubData(IGetData pZmHash)
        {
        }
        internal virtual void WriteExtraData(ISetData pZmHash)
        {
        }
        internal virtual void WriteSubData(ISetData pZmHash)
        {
        }
        public virtual void writeToDataPublic(ISetData hash)
        {
            this.WriteData(hash);
        }


        /// <summary>
        /// Writes the same five keys ReadData reads, then the subclass hooks. Any field added to
        /// one side must be added to the other under the same key, or DeepCopy and hash round trips
        /// drop it.
        /// </summary>
        internal virtual void WriteData(ISetData pZmHash)
        {

            pZmHash.SetValue(ResourceKeys.asmk(), IsEnabled);
            pZmHash.SetValue(ResourceKeys.akms(), SerialNo);
            pZmHash.SetValue(ResourceKeys.akez(), Name);
            pZmHash.SetValue(ResourceKeys.asml(), RowNo);
            pZmHash.SetValue(ResourceKeys.asmm(), Version);
            this.WriteSubData(pZmHash);
            this.WriteExtraData(pZmHash);

        }

        /// <summary>
        /// Returns the Name of each item in list order, one entry per item, including null names; a
        /// null list throws at the foreach.
        /// </summary>
        internal static List<string> GetNames<T>(List<T> pList)
            where T : BasicModelBase

        {
            List<String> pItems = new List<string>();
            foreach (T item in pList)
            {
                BasicModelBase pArea = item;
                pItems.Add(pArea.Name);
            }
            return pItems;
        }
        /// <summary>
        /// Stores the enum member name rather than its number, which is the form TryReadEnum and
        /// ReadEnum parse back.
        /// </summary>
        internal virtual void WriteEnum(ISetData pZmHash, string pKey, Enum pValue)
        {
            pZmHash.SetValue(pKey, pValue.ToString());
        }

        /// <summary>
        /// Parses ignoring case; on failure it returns false and pValue is default(T). As with
        /// Enum.TryParse generally, a numeric string such as "3" also succeeds even when no member
        /// has that value.
        /// </summary>
        internal virtual bool TryReadEnum<T>(IGetData pZmHash, string pKey, out T pValue)
            where T : struct
        {
            return Enum.TryParse<T>(pZmHash.GetStringValue(pKey), true, out pValue);

        }

        /// <summary>
        /// pValue is the fallback when the key is empty or the text doesn't parse. Example: stored
        /// "active" for an enum with member Active returns Active, since parsing ignores case,
        /// while stored "xyz" returns the supplied pValue.
        /// </summary>
        internal virtual T ReadEnum<T>(IGetData pZmHash, string pKey, T pValue)
            where T : struct
        {
            string pText = pZmHash.GetStringValue(pKey);
            if (string.IsNullOrEmpty(pText))
            {
                return pValue;
            }
            T pData = pValue;
            if (Enum.TryParse<T>(pText, true, out pData))
            {
                return pData;
            }
            return pValue;
        }

        private Int32 _Flags;
        public virtual Int32 Flags
        {
            get { return _Flags; }
            set { _Flags = value; }
        }

        private ZmHash _EcHash;
        /// <summary>
        /// 扩展字段转ZmHash
        /// </summary>
        public virtual String ExtraJson
        {
            // A null hash and an empty hash both give ResourceKeys.ahpr() instead of being
            // serialized, so the two cases yield the same text.
            get
            {
                if (EcHash == null || EcHash.Count == 0)
                {
                    return ResourceKeys.ahpr();
                }
                return JsonHelper.HashToJson(EcHash);
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    EcHash = new ZmHash();
                }
                else
                {
                    EcHash = JsonHelper.JsonToHash(value);
                }
            }
        }
        /// <summary>
        /// 扩展字段转ZmHash
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public virtual ZmHash EcHash
        {
            get { return _EcHash; }
            set { _EcHash = value; }
        }
        [System.Xml.Serialization.XmlIgnore]
        public virtual ZmHash EcNotNullHash
        {
            // The getter has a side effect: the first read of a null EcHash stores a new empty
            // ZmHash on the object, which later EcHash reads also see.
            get
            {
                if (EcHash == null)
                {
                    EcHash = new ZmHash();
                }
                return EcHash;
            }
        }
        /// <summary>
        /// Builds one hash per item, in list order, through ToHashData, so each entry holds what
        /// that item's WriteData writes.
        /// </summary>
        internal static ZmHashList ToHashList<T>(List<T> pList)
            where T : BasicModelBase
        {
            ZmHashList pHashList = new ZmHashList();
            foreach (T item in pList)
            {
                BasicModelBase pArea = item;
                pHashList.Add(pArea.ToHashData());
            }
            return pHashList;
        }



        public ZmHash ToHashData()
        {
            ZmHash pZmHash = new ZmHash();
            this.WriteData(pZmHash);
            return pZmHash;
        }

    }
}
