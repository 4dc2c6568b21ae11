// Members the call sites in all parts use, one line a member.
// These classes hide the project's own strings; they are not in the tree, so each member returns its own name.
namespace QuanoTec.Sys.Util
{
    public static partial class SysSetThemeCSW
    {
        public static readonly string Alias = "Alias";
        public static readonly string DataGrid = "DataGrid";
        public static readonly string EDT = "EDT";
        public static readonly string IDT = "IDT";
        public static readonly string IsPreset = "IsPreset";
        public static readonly string IsSystem = "IsSystem";
        public static readonly string Name = "Name";
        public static readonly string Remark = "Remark";
        public static readonly string SNO = "SNO";
        public static readonly string ThemeDefault = "ThemeDefault";
        public static readonly string ThemeDisable = "ThemeDisable";
        public static readonly string ThemeScript = "ThemeScript";
        public static readonly string ThemeStyle = "ThemeStyle";
    }

    public static partial class ConfValue
    {
        public static string VVS_ThemeUsing() => "VVS_ThemeUsing";
    }
}
