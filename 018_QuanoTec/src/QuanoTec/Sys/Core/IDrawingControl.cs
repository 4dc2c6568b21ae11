/*
 * One method that turns a drawing control and its config into bytes.
 */
namespace QuanoTec.Sys.Core
{
    public interface IDrawingControl
    {
        byte[] DrawControlCore(DrawingControlBase drawingControl, DrawingControlConfig config);
    }
}
