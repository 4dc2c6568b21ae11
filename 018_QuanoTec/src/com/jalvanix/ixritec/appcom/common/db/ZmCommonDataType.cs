/*
 * Holds the type-name strings that TalreViaParam.DataType carries; SQLiteProvider compares them
 * with ==, so their exact spelling and case decide the SQLite type chosen.
 */
namespace com.jalvanix.ixritec.appcom.common.db
{
    public class ZmCommonDataType
    {
        public static string NA = "NA";
        public static string VARCHAR = "VARCHAR";
        public static string TEXT = "TEXT";
        public static string CHAR = "CHAR";
        public static string INT = "INT";
        public static string NUMERIC = "NUMERIC";
        public static string LOB = "LOB";
        public static string DATE = "DATE";
        public static string DATETIME = "DATETIME";
    }
}
