/*
 * Three layouts; Full is 0 and so the default.
 */
namespace QuanoTec.Sys.Model
{
    public enum GridViewLayoutType
    {
        Full,

        Auto,

        Fixed
    }
}
