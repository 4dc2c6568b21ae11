/*
 * Records which physical table, and which of its columns, fill fixed roles: key, serial number,
 * parent, name, value, state and extra. It also records the data types of the key, name and extra
 * columns, an enabled flag and a retention value. LoadFromTable derives all of this from a
 * SysSetTable definition, using each column's key flag or matching its SerialNo against role
 * numbers supplied by a SysGlobal object. BuildHash then copies the thirteen settings into a fresh
 * ZmHash, so LoadFromTable must run first or the hash carries nulls and default enum values.
 */
using System;
using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.Sys.Model;
using ResourceKeys = Core2.ResourceKeys;

namespace DataAccess2
{
    /// <summary>
    /// [Serializable] marks the type for runtime serializers, and XmlRootAttribute names its root
    /// element AppLogConfigData when an XmlSerializer is used on it.
    /// </summary>
    [Serializable]

    //根路径
    [System.Xml.Serialization.XmlRootAttribute("AppLogConfigData")]
    internal class AppLogConfig
    {
        /// <summary>
        /// Backing fields for the properties below. LoadFromTable fills them and nothing in this
        /// class resets them, so a role not found in a later load keeps its earlier value.
        /// </summary>
        private bool _Enabled;
        private int _Retention;
        private string _KeyColumn;
        private DbCommonDataType _KeyDataType;
        private string _TableName;
        private string _SnoColumn;
        private string _ParentColumn;
        private string _NameColumn;
        private DbCommonDataType _NameDataType;
        private string _ValueColumn;
        private string _StateColumn;
        private string _ExtraColumn;
        private DbCommonDataType _ExtraDataType;


        [System.Xml.Serialization.XmlAttributeAttribute()]
        internal bool Enabled
        {
            get
            {
                return this._Enabled;
            }
            set
            {
                this._Enabled = value;
            }
        }
        /// <summary>
        /// Retention comes from pSysGlobal.GetIndex() in LoadFromTable, not from the table
        /// definition.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        internal int Retention
        {
            get
            {
                return this._Retention;
            }
            set
            {
                this._Retention = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        internal string KeyColumn
        {
            get
            {
                return this._KeyColumn;
            }
            set
            {
                this._KeyColumn = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        internal DbCommonDataType KeyDataType
        {
            get
            {
                return this._KeyDataType;
            }
            set
            {
                this._KeyDataType = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        internal string TableName
        {
            get
            {
                return this._TableName;
            }
            set
            {
                this._TableName = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        internal string SnoColumn
        {
            get
            {
                return this._SnoColumn;
            }
            set
            {
                this._SnoColumn = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        internal string ParentColumn
        {
            get
            {
                return this._ParentColumn;
            }
            set
            {
                this._ParentColumn = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        internal string NameColumn
        {
            get
            {
                return this._NameColumn;
            }
            set
            {
                this._NameColumn = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        internal DbCommonDataType NameDataType
        {
            get
            {
                return this._NameDataType;
            }
            set
            {
                this._NameDataType = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        internal string ValueColumn
        {
            get
            {
                return this._ValueColumn;
            }
            set
            {
                this._ValueColumn = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        internal string StateColumn
        {
            get
            {
                return this._StateColumn;
            }
            set
            {
                this._StateColumn = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        internal string ExtraColumn
        {
            get
            {
                return this._ExtraColumn;
            }
            set
            {
                this._ExtraColumn = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        internal DbCommonDataType ExtraDataType
        {
            get
            {
                return this._ExtraDataType;
            }
            set
            {
                this._ExtraDataType = value;
            }
        }


        /// <summary>
        /// Enabled is forced to true and TableName comes from PhysicalTableName, then each column
        /// is classified once, in list order. Example: a column with KeyType 1 becomes the key
        /// column even if its SerialNo equals GetBeta(), because the key test runs first.
        /// </summary>
        internal void LoadFromTable(QuanoTec.Sys.Model.SysSetTable pSetTable, QuanoTec.Sys.Model.SysGlobal pSysGlobal)
        {
            Enabled = true;
            Retention = pSysGlobal.GetIndex();
            TableName = pSetTable.PhysicalTableName;
            foreach (SysSetColumn pSetColumn in pSetTable.ColumnList)
            {
                // Any positive KeyType marks a key column. If several columns qualify, the last
                // one in ColumnList wins, since each overwrites KeyColumn and KeyDataType.
                if (pSetColumn.KeyType > 0)
                {
                    KeyColumn = pSetColumn.PhysicalColumnName;
                    KeyDataType = pSetColumn.DataType;
                }
                else
                {
                    // Non-key columns are matched by SerialNo against the SysGlobal role numbers
                    // in a fixed order: GetBeta, GetDelta, GetEpsilon, GetGamma, GetZeta, GetEta.
                    // The first equal value decides the role, so if two of these return the same
                    // number the earlier role takes the column. A column matching none of them is
                    // skipped.
                    if (pSetColumn.SerialNo == pSysGlobal.GetBeta())
                    {
                        SnoColumn = pSetColumn.PhysicalColumnName;
                    }
                    else
                    {
                        if (pSetColumn.SerialNo == pSysGlobal.GetDelta())
                        {
                            // Only the name, key and extra roles also record the column's
                            // DataType; the other roles keep just the physical column name.
                            NameColumn = pSetColumn.PhysicalColumnName;
                            NameDataType = pSetColumn.DataType;
                        }
                        else if (pSetColumn.SerialNo == pSysGlobal.GetEpsilon())
                        {
                            ValueColumn = pSetColumn.PhysicalColumnName;
                        }
                        else if (pSetColumn.SerialNo == pSysGlobal.GetGamma())
                        {
                            ParentColumn = pSetColumn.PhysicalColumnName;
                        }
                        else if (pSetColumn.SerialNo == pSysGlobal.GetZeta())
                        {
                            StateColumn = pSetColumn.PhysicalColumnName;
                        }
                        else if (pSetColumn.SerialNo == pSysGlobal.GetEta())
                        {
                            ExtraColumn = pSetColumn.PhysicalColumnName;
                            ExtraDataType = pSetColumn.DataType;

                        }

                    }

                }
            }

        }

        /// <summary>
        /// Returns a new ZmHash on each call, holding all thirteen settings under ResourceKeys
        /// keys. KeyDataType and NameDataType go in as their enum names via ToString, so readers
        /// get text for those two.
        /// </summary>
        internal ZmHash BuildHash()
        {
            return new ZmHash(){
                    {ResourceKeys.akhn(), Enabled }
                    ,   {ResourceKeys.akhr(),TableName}
                    ,   {ResourceKeys.akhp(),Retention}
                    ,   {ResourceKeys.akhs(),KeyColumn}
                    ,   {ResourceKeys.akht(),KeyDataType.ToString()}
                    ,   {ResourceKeys.akhu(),NameColumn}
                    ,   {ResourceKeys.akhv(),NameDataType.ToString()}
                    ,   {ResourceKeys.akhw(),ExtraColumn}
                    ,   {ResourceKeys.akhx(),ExtraDataType}
                    ,   {ResourceKeys.akhy(),ParentColumn}
                    ,   {ResourceKeys.akhz(),SnoColumn}
                    ,   {ResourceKeys.akia(),StateColumn}
                    ,   {ResourceKeys.akib(),ValueColumn}
        };
        }

    }
}
