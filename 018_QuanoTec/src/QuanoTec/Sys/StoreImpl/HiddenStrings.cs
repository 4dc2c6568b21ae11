// Members the call sites in all parts use, one line a member.
// These classes hide the project's own strings; they are not in the tree, so each member returns its own name.
namespace QuanoTec.Sys.StoreImpl
{
    public static partial class ZmStrNameSpace
    {
        public static readonly string aOGfield = "aOGfield";
        public static readonly string DataIns = "DataIns";
        public static readonly string EFormId = "EFormId";
        public static readonly string EMode = "EMode";
        public static readonly string EName = "EName";
        public static readonly string ENamespace = "ENamespace";
        public static readonly string ENote = "ENote";
        public static readonly string Iasasaasas = "Iasasaasas";
        public static readonly string ja = "ja";
        public static readonly string jb = "jb";
        public static readonly string KSQ = "KSQ";
        public static readonly string KSQS = "KSQS";
        public static readonly string KSQSM = "KSQSM";
        public static readonly string KSQSMX = "KSQSMX";
        public static readonly string OOAA = "OOAA";
        public static readonly string OOOpopopdopma = "OOOpopopdopma";
        public static readonly string XX = "XX";
    }

    public static partial class ZmFieldNames
    {
        public static readonly string ERNO = "ERNO";
        public static readonly string IconPathFormId = "IconPathFormId";
        public static readonly string JsonNodePath = "JsonNodePath";
        public static readonly string NativeNodePath = "NativeNodePath";
        public static readonly string ValueFieldInt = "ValueFieldInt";
    }

    public static partial class ZmPageNameSpaceBase
    {
        public static readonly string AppCodePageServiceNameSpave = "AppCodePageServiceNameSpave";
        public static readonly string Lc = "Lc";
    }

    public static partial class SysPickListMeta
    {
        public static readonly string SNO = "SNO";
    }
}
