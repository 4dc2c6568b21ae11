// Members the call sites in all parts use, one line a member.
// These classes hide the project's own strings; they are not in the tree, so each member returns its own name.
namespace QuanoTec
{
    public static partial class GlobalConstant
    {
        public static readonly string BackupProjectTables = "BackupProjectTables";
        public static readonly string CoreName = "CoreName";
        public static readonly string CurrentVersion = "CurrentVersion";
        public static readonly string Edtype_Add = "Edtype_Add";
        public static readonly string ExportOtherPath = "ExportOtherPath";
        public static readonly string GetConvertProjectSqlName = "GetConvertProjectSqlName";
        public static readonly string GetPackageConvertToProjectTemplate = "GetPackageConvertToProjectTemplate";
        public static readonly string GetPackageConvertToProjectToRun = "GetPackageConvertToProjectToRun";
        public static readonly string ModelField = "ModelField";
        public static readonly string RawName = "RawName";
        public static readonly string StrEmpty = "StrEmpty";
        public static readonly string TextSeedsTmplZip = "TextSeedsTmplZip";
    }
}
