// Members the call sites in all parts use, one line a member.
// These classes hide the project's own strings; they are not in the tree, so each member returns its own name.
namespace QuanoTec.Sys.Utils
{
    public static partial class dbtype
    {
        public static readonly string DBTABLE = "DBTABLE";
        public static readonly string MDES = "MDES";
        public static readonly string NAME = "NAME";
        public static readonly string PID = "PID";
        public static readonly string SEQNO = "SEQNO";
        public static readonly string SNO = "SNO";
        public static readonly string TYPE = "TYPE";
    }

    public static partial class JsonDB
    {
        public static readonly string Json = "Json";
    }

    public static partial class JsonDBType
    {
        public static readonly string Insert = "Insert";
    }
}
