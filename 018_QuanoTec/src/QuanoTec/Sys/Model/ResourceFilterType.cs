/*
 * Three filters; All is 0 and therefore the default.
 */
namespace QuanoTec.Sys.Model
{
    public enum ResourceFilterType
    {
        All,

        Image,

        Vedio
    }
}
