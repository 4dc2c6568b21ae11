// Members the call sites in all parts use, one line a member.
// These classes hide the project's own strings; they are not in the tree, so each member returns its own name.
namespace QuanoTec.Allocator
{
    public static partial class NameSpaceConst
    {
        public static readonly string Common = "Common";
        public static readonly string Controller = "Controller";
        public static readonly string Default = "Default";
        public static readonly string Entity = "Entity";
        public static readonly string EntityInit = "EntityInit";
        public static readonly string Model = "Model";
        public static readonly string Service = "Service";
    }

    public static partial class SpecColumnConst
    {
        public static readonly string DispatchValueTextFlag = "DispatchValueTextFlag";
    }
}
