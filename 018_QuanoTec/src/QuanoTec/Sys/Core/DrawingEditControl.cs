/*
 * Adds nothing to DrawingControlBase and lays out with the inherited rules.
 */
namespace QuanoTec.Sys.Core
{
    public class DrawingEditControl : DrawingControlBase
    {
    }
}
