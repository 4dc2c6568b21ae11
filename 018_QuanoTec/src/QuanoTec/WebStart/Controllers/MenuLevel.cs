// Members the call sites in all parts use, one line a member.
namespace QuanoTec.WebStart.Controllers
{
    public enum MenuLevel
    {
        TopMenu = 0,
    }
}
