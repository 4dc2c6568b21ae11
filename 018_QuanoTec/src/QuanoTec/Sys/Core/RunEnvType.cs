// Members the call sites in all parts use, one line a member.
namespace QuanoTec.Sys.Core
{
    public enum RunEnvType
    {
        Preview = 0,
    }
}
