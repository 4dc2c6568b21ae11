// Members the call sites in all parts use, one line a member.
// These classes hide the project's own strings; they are not in the tree, so each member returns its own name.
namespace com.jalvanix.ixritec.appcom.common.db.dbcom
{
    public static partial class Mobjstate
    {
        public static readonly string BILLNEW = "BILLNEW";
    }
}
