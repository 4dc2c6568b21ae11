namespace App.Localization;

// Hidden field names of the resource model (the ResourceKeys pattern): each name returns its own name.
internal partial class SysResource
{
    internal static class Fields
    {
        internal static readonly string accesstime = "accesstime";
        internal static readonly string children = "children";
        internal static readonly string content = "content";
        internal static readonly string CreateDateTime = "CreateDateTime";
        internal static readonly string FileType = "FileType";
        internal static readonly string img = "img";
        internal static readonly string Name = "Name";
        internal static readonly string ResourceName = "ResourceName";
        internal static readonly string size = "size";
        internal static readonly string SNO = "SNO";
        internal static readonly string tabledata = "tabledata";
        internal static readonly string Type = "Type";
        internal static readonly string updatetime = "updatetime";
    }
}
