/*
 * Three key kinds: IntIdentity 0 as the default, LongIdentity 1 and Guid 2.
 */
using System;

namespace QuanoTec.Sys.Model
{
    public enum PrimaryKeyType
    {
        IntIdentity,

        LongIdentity,

        Guid
    }
}
