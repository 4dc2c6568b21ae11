using System;

namespace QuanoTec.Sys.Model
{
    [Serializable]
    public enum DbCommonDataType
    {
        /// <summary>
        /// 未指定
        /// </summary>
        NA,

        /// <summary>
        /// NA is 0, so an unset column type is unspecified.
        /// </summary>
        VARCHAR,

        TEXT,

        CHAR,

        INT,

        NUMERIC,//numeric 同decimal
        //decimal[(p[, s])] 固定精度和比例的数字。
        //使用最大精度时，有效值的范围为 - 10 ^ 38 +1到10 ^ 38–1。decimal 的 ISO 同义词为 dec 和 dec(p, s)。
        //numeric 功能上等同于 decimal。



        LOB,

        /// <summary>
        /// MySql Sqlite Access 只有时分是不会存的，两个属性共用
        /// </summary>
        DATE,

        /// <summary>
        /// DATETIME is 8 and TIMESTAMP 12, counted in declaration order.
        /// </summary>
        DATETIME,

        BOOL,

        BIGINT,

        DECIMAL,

        TIMESTAMP,

        // Other names the callers use for DATE and DATETIME (same values).
        DbDate = DATE,
        DbDateTime = DATETIME

    }
}
