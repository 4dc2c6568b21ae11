/*
 * Reads typed values from DataRow columns, treating null and DBNull as missing and returning a
 * caller's default, or a fixed one in the short overloads. It also writes booleans as the flags
 * "T" and "0", which GetRowBoolValue reads back. The string and bool getters and GetRowValue check
 * that the column exists; the int and long getters do not.
 */
using System;
using System.Data;

namespace QuanoTec.Util.Com
{
    public class DbUtil
    {
        /// <summary>
        /// 判断数据库返回值是否为空
        /// </summary>
        public static bool IsNull(object obj)
        {
            if (obj == System.DBNull.Value || obj == null)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 获取字符串数据, 如果为空返回默认
        /// </summary>
        public static string GetRowStringValue(DataRow row, string fieldName, string defaultValue)
        {
            if (row == null)
                return defaultValue;

            if (row.Table.Columns.Contains(fieldName))
            {
                if (IsNull(row[fieldName])) return defaultValue;
                // Whitespace-only text is not empty here, so it comes back as "" after Trim rather
                // than as the default.
                if (String.IsNullOrEmpty(row[fieldName].ToString())) return defaultValue;
                return row[fieldName].ToString().Trim();
            }
            else
                return defaultValue;
        }

        /// <summary>
        /// 获取字符串数据, 如果为空返回空字符串("")
        /// </summary>
        public static string GetRowStringValue(DataRow row, string fieldName)
        {
            return GetRowStringValue(row, fieldName, String.Empty);
        }

        public static bool GetRowBoolValue(DataRow row, string fieldName, bool defaultValue)
        {
            if (row == null)
                return defaultValue;

            if (row.Table.Columns.Contains(fieldName))
            {
                if (IsNull(row[fieldName])) return defaultValue;

                // Only the exact strings "T" and "1" count as true; "t", "True" or "Y" read as
                // false, not as the default.
                return (row[fieldName].ToString() == "T" || row[fieldName].ToString() == "1");
            }
            else
                return defaultValue;
        }

        public static bool GetRowBoolValue(DataRow row, string fieldName)
        {

            return GetRowBoolValue(row, fieldName, false);
        }

        /// <summary>
        /// The column must exist, since it is indexed without a Contains check, and its text must
        /// be a whole number; "3.5" makes Convert.ToInt32 throw FormatException.
        /// </summary>
        public static int GetRowIntValue(DataRow row, string fieldName, int defaultValue)
        {
            if (row == null)
                return defaultValue;

            if (IsNull(row[fieldName])) return defaultValue;

            return Convert.ToInt32(row[fieldName].ToString());
        }

        /// <summary>
        /// Same preconditions as GetRowIntValue, using Convert.ToInt64.
        /// </summary>
        public static long GetRowLongValue(DataRow row, string fieldName, long defaultValue)
        {
            if (row == null)
                return defaultValue;

            if (IsNull(row[fieldName])) return defaultValue;

            return Convert.ToInt64(row[fieldName].ToString());
        }

        public static long GetRowLongValue(DataRow row, string fieldName)
        {
            return GetRowLongValue(row, fieldName, 0);
        }

        public static int GetRowIntValue(DataRow row, string fieldName)
        {
            return GetRowIntValue(row, fieldName, 0);
        }

        public static string GetBool(bool v)
        {
            if (v == true)
            {
                return "T";
            }
            else
            {
                return "0";
            }
        }

        /// <summary>
        /// Null or empty-text values give "0". Otherwise Convert.ToBoolean decides, so a string
        /// must read True or False, and a number maps nonzero to "T".
        /// </summary>
        public static string SetRowBoolValue(object Value)
        {
            if (Value == null || string.IsNullOrEmpty(Value.ToString())) return "0";

            return GetBool(Convert.ToBoolean(Value));
        }

        /// <summary>
        /// Returns the raw cell, which may be DBNull.Value; null only means the row or column is
        /// absent.
        /// </summary>
        public static object GetRowValue(DataRow mRow, string fieldName)
        {
            if (mRow != null && mRow.Table.Columns.Contains(fieldName))
            {
                return mRow[fieldName];
            }
            return null;
        }
    }
}
