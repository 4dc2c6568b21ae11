using QuanoTec.Sys.Global;

namespace QuanoTec.WebStart.Controllers
{
    /// <summary>
    /// Key the run-time resources (common, default and theme css, common js, page scripts) are
    /// generated under. LoadGenData takes it as the culture tag of the data it loads, and these
    /// requests carry no session, so it is the application's own culture tag.
    /// </summary>
    internal static class GenDataResolver
    {
        internal static string GetPackagePath()
        {
            return AppEnvironment.CultureTag;
        }
    }
}
