namespace QuanoTec.Enums.DbEnum
{
    /// <summary>
    /// 数据类型
    /// </summary>
    public enum DataTypeEnum
    {
        String
    }

    public static class DataTypeEnumExtensions
    {
        /// <summary>
        /// 空值: the value a field of this type holds when it is empty (empty text for String).
        /// </summary>
        public static object GetEmpty(this DataTypeEnum type)
        {
            return string.Empty;
        }
    }
}
