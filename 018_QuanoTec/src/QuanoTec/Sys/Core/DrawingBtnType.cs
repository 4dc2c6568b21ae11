/*
 * Main list, main edit, in-grid and custom buttons, numbered 0 to 3.
 */
namespace QuanoTec.Sys.Core
{
    public enum DrawingBtnType
    {
        ListMain,
        EditMain,
        InGrid,
        Custom
    }
}
