/*
 * Three drawing page kinds; List is 0 and so the default.
 */
namespace QuanoTec.Sys.Core
{
    public enum DrawingPageType
    {
        List,
        Edit,
        Free
    }
}
