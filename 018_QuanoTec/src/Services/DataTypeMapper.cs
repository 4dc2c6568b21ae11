using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.Model;

namespace Services
{
    /// <summary>
    /// Rules and names that depend only on a column's common data type.
    /// </summary>
    internal static class DataTypeMapper
    {
        /// <summary>
        /// Text types need a positive length; decimals need a precision of 1 to 38 and a scale
        /// from 0 up to the precision. Other types take any size.
        /// </summary>
        internal static bool IsValidLength(DbCommonDataType dataType, int length, int precision, int scale)
        {
            switch (dataType)
            {
                case DbCommonDataType.VARCHAR:
                case DbCommonDataType.CHAR:
                    return length > 0;
                case DbCommonDataType.DECIMAL:
                    return precision > 0 && precision <= 38 && scale >= 0 && scale <= precision;
                default:
                    return true;
            }
        }

        /// <summary>
        /// The language-independent type name of the data type.
        /// </summary>
        internal static string ToTypeName(DbCommonDataType dataType)
        {
            return LanguageWriter.MapDbTypeName(dataType);
        }

        /// <summary>
        /// Maps a database column type name (any case, size suffix ignored) to the common data
        /// type. A MySQL tinyint of length 1 is a bool; an unknown name gives NA.
        /// </summary>
        internal static DbCommonDataType ParseDbType(string type, DatabaseType dbType, int length, int precision, int scale)
        {
            if (string.IsNullOrEmpty(type))
            {
                return DbCommonDataType.NA;
            }
            string name = type.Trim().ToLower();
            int pos = name.IndexOfAny(new char[] { '(', ' ' });
            if (pos > 0)
            {
                name = name.Substring(0, pos);
            }
            switch (name)
            {
                case "varchar":
                case "nvarchar":
                case "varchar2":
                case "nvarchar2":
                    return DbCommonDataType.VARCHAR;
                case "char":
                case "nchar":
                    return DbCommonDataType.CHAR;
                case "text":
                case "ntext":
                case "tinytext":
                case "mediumtext":
                case "longtext":
                case "clob":
                case "nclob":
                    return DbCommonDataType.TEXT;
                case "tinyint":
                    return dbType == DatabaseType.MySql && length == 1 ? DbCommonDataType.BOOL : DbCommonDataType.INT;
                case "int":
                case "integer":
                case "smallint":
                case "mediumint":
                    return DbCommonDataType.INT;
                case "bigint":
                    return DbCommonDataType.BIGINT;
                case "numeric":
                    return DbCommonDataType.NUMERIC;
                case "decimal":
                case "number":
                case "money":
                case "smallmoney":
                case "float":
                case "double":
                case "real":
                    return DbCommonDataType.DECIMAL;
                case "bit":
                case "bool":
                case "boolean":
                    return DbCommonDataType.BOOL;
                case "date":
                    return DbCommonDataType.DATE;
                case "datetime":
                case "datetime2":
                case "smalldatetime":
                case "datetimeoffset":
                case "time":
                    return DbCommonDataType.DATETIME;
                case "timestamp":
                    return DbCommonDataType.TIMESTAMP;
                case "blob":
                case "tinyblob":
                case "mediumblob":
                case "longblob":
                case "image":
                case "binary":
                case "varbinary":
                    return DbCommonDataType.LOB;
                default:
                    return DbCommonDataType.NA;
            }
        }
    }
}
