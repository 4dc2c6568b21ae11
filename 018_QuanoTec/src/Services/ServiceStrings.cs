// Members the call sites in all parts use, one line a member.
// These classes hide the project's own strings; they are not in the tree, so each member returns its own name.
namespace Services
{
    internal static partial class NoErr
    {
        internal const string _10001 = "_10001";
        internal const string _10003 = "_10003";
        internal const string _10004 = "_10004";
        internal const string _10005 = "_10005";
        internal const string _10006 = "_10006";
        internal const string _10009 = "_10009";
        internal const string _10010 = "_10010";
        internal const string _10062 = "_10062";
        internal const string _11001 = "_11001";
        internal const string _11040 = "_11040";
        internal const string _11041 = "_11041";
        internal const string _11042 = "_11042";
        internal const string _11043 = "_11043";
        internal const string _11044 = "_11044";
        internal const string _11064 = "_11064";
    }

    internal static partial class SQLKeyword
    {
        internal const string EDT = "EDT";
        internal const string ModelTemplateSNO = "ModelTemplateSNO";
        internal const string Name = "Name";
        internal const string ReFrom = "ReFrom";
        internal const string Remark = "Remark";
        internal const string SNO = "SNO";
        internal const string SysMaster = "SysMaster";
    }
}
