/*
 * default(CommonThemeType) is None at 0, not the member named Default.
 */
namespace QuanoTec.Sys.Model
{
    public enum CommonThemeType
    {
        None,

        Default
    }
}
