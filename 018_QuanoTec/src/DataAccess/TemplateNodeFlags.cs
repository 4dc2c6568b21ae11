namespace DataAccess
{
    internal partial class BlockNode
    {
        /// <summary>
        /// True when the block opens with the end-tag form instead of the start-tag form.
        /// </summary>
        internal bool IsElseIf;
    }
}

namespace Bindings
{
    internal partial class VariableNode
    {
        /// <summary>
        /// True when the name is a member of the previous pipeline value, so it is written as it is.
        /// </summary>
        internal bool IsMember;
    }
}
