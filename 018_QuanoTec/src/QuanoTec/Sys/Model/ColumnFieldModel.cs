/*
 * Describes one column: an alias and a DbCommonDataType on top of the name and persistence handled
 * by RemarkModelBase. The physical snake-case name and a camel-case name are computed from the
 * inherited Name each time they are read. The data type decides whether SQL literals for the
 * column need single or double quotes, both through instance methods and through static helpers
 * that take the type directly. ReadData and WriteData extend the base persistence with the alias
 * and the data type, going through virtual LoadDataType and SaveDataType that subclasses can
 * override.
 */
using System;
using System.Xml.Serialization;
using Core2;
using Storage;
using Utilities;
using com.jalvanix.ixritec.appcom.common.framework;

namespace QuanoTec.Sys.Model
{
    [Serializable]
    public class ColumnFieldModel : RemarkModelBase
    {
        string alias;
        [XmlAttribute]
        public string  Alias 
        {
            get
            {
                return alias; 
            }
            set 
            {
                // Every assignment goes through TextHelper.TrimOrNull, so the stored alias can
                // differ from the value that was assigned.
                alias = TextHelper.TrimOrNull(value);
            }
        }

        /// <summary>
        /// Virtual, so subclasses can return something other than the alias. The base version
        /// returns Alias unchanged.
        /// </summary>
        public virtual string BindOrAlias
        {
            get
            {
                return Alias;
            }
        }

        DbCommonDataType dataType;
               
        [XmlAttribute]
        public virtual DbCommonDataType DataType
        {
            get
            {
                return dataType;
            }
            set
            {
                dataType = value;
            }
        }

        /// <summary>
        /// Recomputed from Name on every read and excluded from XML serialization, so it always
        /// follows the current Name.
        /// </summary>
        [XmlIgnore]
        public virtual string PhysicalColumnName
        {
            get
            {
                return CaseConverter.ToSnakeCase(Name);
            }
        }
        [XmlIgnore]
        internal string CamelCaseName
        {
            get
            {
                // Lowers only the first character and keeps the rest, so "OrderId" becomes
                // "orderId". Name must be non-null and non-empty, because Name[0] throws on an
                // empty string.
                return Name[0].ToString().ToLower() + Name.Substring(1);
            }
        }

        [XmlIgnore]
        internal string RawName
        {
            get
            {
                return Name;
            }
        }

        internal bool NeedsDot()
        {
            return IsDataTypeNeedDot(DataType);
        }

        /// <summary>
        /// Returns true for every type except INT, NUMERIC, BIGINT, DECIMAL and BOOL. For example,
        /// VARCHAR gives true and so gets quoted, while DECIMAL gives false.
        /// </summary>
        public static bool IsDataTypeNeedDot(DbCommonDataType dataType)
        {
            return (dataType != DbCommonDataType.INT && dataType != DbCommonDataType.NUMERIC && dataType != DbCommonDataType.BIGINT && dataType != DbCommonDataType.DECIMAL && dataType != DbCommonDataType.BOOL);
        }

        /// <summary>
        /// Numeric and bool types get empty text, and every other type gets a single quote to wrap
        /// SQL literal values.
        /// </summary>
        public static string GetSqlDotByDataType(DbCommonDataType dataType)
        {
            if (!IsDataTypeNeedDot(dataType))
            {
                return ResourceKeys.EmptyText();
            }
            return ResourceKeys.SingleQuote;
        }

        /// <summary>
        /// Same rule as GetSqlDotByDataType, but it returns a double quote for the types that need
        /// quoting.
        /// </summary>
        public static string GetDoubleQuoteByDataType(DbCommonDataType dataType)
        {
            if (!IsDataTypeNeedDot(dataType))
            {
                return ResourceKeys.EmptyText();
            }
            return ResourceKeys.DoubleQuote;
        }

        /// <summary>
        /// Instance form of GetSqlDotByDataType that uses this column's own DataType.
        /// </summary>
        internal string GetSqlDot()
        {
            if (!NeedsDot())
            {
                return ResourceKeys.EmptyText();
            }
            return ResourceKeys.SingleQuote;
        }

        internal override void ReadData(IGetData data)
        {
            // The base fields are read first, then the alias, then the data type. WriteData keeps
            // the same order.
            base.ReadData(data);
            Alias = data.GetStringValue(ResourceKeys.AliasKey());
            LoadDataType(data);
        }

        internal override void WriteData(ISetData data)
        {
            base.WriteData(data);
            data.SetValue(ResourceKeys.AliasKey(), Alias);
            SaveDataType(data);
        }

        /// <summary>
        /// DataType is assigned only when the stored text parses as a DbCommonDataType. A missing
        /// or unparsable value leaves the current type in place.
        /// </summary>
        internal virtual void LoadDataType(IGetData data)
        {
            DbCommonDataType dtype;
            if (base.TryReadEnum<DbCommonDataType>(data, ResourceKeys.DataTypeKey, out dtype))
            {
                DataType = dtype;
            }
        }

        internal virtual void SaveDataType(ISetData data)
        {
            base.WriteEnum(data, ResourceKeys.DataTypeKey, DataType);
        }

        /// <summary>
        /// Sets only the ref values that matter for the given type and leaves the others as the
        /// caller passed them. VARCHAR and CHAR set charLen to 50. DECIMAL sets 18 total digits
        /// with 6 decimals. NUMERIC sets 9 total digits with 4 decimals. Any other type changes
        /// nothing.
        /// </summary>
        internal static void GetDefaultSize(DbCommonDataType dataType, ref int charLen, ref int numericTotalLen, ref int numericDecimalLen)
        {
            if (dataType == DbCommonDataType.VARCHAR || dataType == DbCommonDataType.CHAR)
            {
                charLen = 50;
            }
            if (dataType == DbCommonDataType.DECIMAL)
            {
                numericTotalLen = 18;
                numericDecimalLen = 6;
            }
            if (dataType == DbCommonDataType.NUMERIC)
            {
                numericTotalLen = 9;
                numericDecimalLen = 4;
            }
        }
    }
}
