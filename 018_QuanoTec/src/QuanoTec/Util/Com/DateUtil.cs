namespace QuanoTec.Util.Com
{
    /// <summary>
    /// Date-time layouts used when dates are written into SQL text.
    /// </summary>
    public static class DateUtil
    {
        /// <summary>
        /// MySQL date-time layout, e.g. 2024-05-01 13:45:09.
        /// </summary>
        public const string DateTimeToString_Mysql = "yyyy-MM-dd HH:mm:ss";
    }
}
