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
    }
}
