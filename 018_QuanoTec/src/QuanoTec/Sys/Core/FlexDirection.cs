/*
 * Two directions, Horizontal as the default 0 and Vertical as 1.
 */
namespace QuanoTec.Sys.Core
{
    public enum FlexDirection
    {
        Horizontal,
        
        Vertical
    }
}
