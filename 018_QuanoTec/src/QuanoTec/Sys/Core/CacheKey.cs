/*
 * Six kinds of cache key, numbered 0 to 5, List to Custom.
 */
using System.Collections.Generic;

namespace QuanoTec.Sys.Core
{
    public enum CacheKey
    {
        List,

        PL,

        Table,

        SNO,

        Name,

        Custom
    }
}
