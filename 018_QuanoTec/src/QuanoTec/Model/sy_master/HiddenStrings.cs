// Members the call sites in all parts use, one line a member.
// These classes hide the project's own strings; they are not in the tree, so each member returns its own name.
namespace QuanoTec.Model.sy_master
{
    public static partial class SYSMASTER
    {
        public static readonly string Access = "Access";
        public static readonly string Action = "Action";
        public static readonly string Alias = "Alias";
        public static readonly string ApplyFuncRoleNOs = "ApplyFuncRoleNOs";
        public static readonly string ApplyRoleNOs = "ApplyRoleNOs";
        public static readonly string AppNO = "AppNO";
        public const string Author = "Author";
        public static readonly string Background = "Background";
        public static readonly string Binding = "Binding";
        public static readonly string Border = "Border";
        public static readonly string Brush = "Brush";
        public static readonly string Caption = "Caption";
        public static readonly string CfgExtendItem = "CfgExtendItem";
        public static readonly string Color = "Color";
        public static readonly string Columns = "Columns";
        public static readonly string Comment = "Comment";
        public static readonly string ConfigJson = "ConfigJson";
        public static readonly string Count = "Count";
        public static readonly string Css = "Css";
        public static readonly string CusNavLinkCfgInfo = "CusNavLinkCfgInfo";
        public static readonly string CusNavMenuCfgSet = "CusNavMenuCfgSet";
        public static readonly string Delay = "Delay";
        public static readonly string Density = "Density";
        public static readonly string DesignType = "DesignType";
        public static readonly string EntListRowSelectMode = "EntListRowSelectMode";
        public static readonly string EventName = "EventName";
        public static readonly string Flags = "Flags";
        public static readonly string Font = "Font";
        public static readonly string Footer = "Footer";
        public static readonly string GenerateType = "GenerateType";
        public static readonly string Group = "Group";
        public static readonly string Handler = "Handler";
        public static readonly string Header = "Header";
        public static readonly string Height = "Height";
        public static readonly string HideAppElementNOs = "HideAppElementNOs";
        public static readonly string HideFieldsGID = "HideFieldsGID";
        public static readonly string Hint = "Hint";
        public static readonly string Icon = "Icon";
        public static readonly string Index = "Index";
        public const string ItemRelationNOs = "ItemRelationNOs";
        public static readonly string Label = "Label";
        public static readonly string Layout = "Layout";
        public static readonly string Level = "Level";
        public static readonly string Limit = "Limit";
        public static readonly string Margin = "Margin";
        public static readonly string Markup = "Markup";
        public static readonly string MasterType = "MasterType";
        public static readonly string Maximum = "Maximum";
        public static readonly string MaxWidth = "MaxWidth";
        public static readonly string Minimum = "Minimum";
        public static readonly string MinWidth = "MinWidth";
        public static readonly string Mode = "Mode";
        public static readonly string Note = "Note";
        public static readonly string Offset = "Offset";
        public static readonly string Opacity = "Opacity";
        public static readonly string Order = "Order";
        public static readonly string Origin = "Origin";
        public static readonly string Padding = "Padding";
        public static readonly string Path = "Path";
        public static readonly string Placeholder = "Placeholder";
        public static readonly string Prefix = "Prefix";
        public static readonly string Ratio = "Ratio";
        public static readonly string Region = "Region";
        public static readonly string Remark4 = "Remark4";
        public static readonly string Revision = "Revision";
        public static readonly string Role = "Role";
        public static readonly string Route = "Route";
        public static readonly string Rows = "Rows";
        public static readonly string Scale = "Scale";
        public static readonly string Script = "Script";
        public static readonly string ScriptBody = "ScriptBody";
        public static readonly string Section = "Section";
        public static readonly string Segment = "Segment";
        public static readonly string Sequence = "Sequence";
        public static readonly string Shadow = "Shadow";
        public static readonly string Skin = "Skin";
        public static readonly string Source = "Source";
        public static readonly string Spacing = "Spacing";
        public static readonly string Step = "Step";
        public static readonly string StyleKind = "StyleKind";
        public static readonly string Suffix = "Suffix";
        public static readonly string Tag = "Tag";
        public static readonly string Target = "Target";
        public static readonly string Template = "Template";
        public static readonly string Theme = "Theme";
        public static readonly string Threshold = "Threshold";
        public static readonly string Tooltip = "Tooltip";
        public static readonly string Url = "Url";
        public static readonly string Variant = "Variant";
        public static readonly string ViewCodeType = "ViewCodeType";
        public static readonly string Weight = "Weight";
        public static readonly string Width = "Width";
        public static readonly string Zone = "Zone";
    }

    public static partial class SysTableFieldGID
    {
        public const string EntFunisherMasterPageLayoutList = "EntFunisherMasterPageLayoutList";
        public const string FuncSEOSubTitle = "FuncSEOSubTitle";
        public const string FuncSEOSubTitleSyntax = "FuncSEOSubTitleSyntax";
    }
}
