// Stand-in for the CPF UI framework's shapes and SVG picture (CPF.Shapes: Shape, Line; CPF.Svg.SVG):
// geometry values only, nothing is drawn.
using CPF.Drawing;

namespace CPF.Shapes
{
    public class Shape : UIElement
    {
        public ViewFill StrokeFill { get => GetValue<ViewFill>(); set => SetValue(value); }
        public Stroke StrokeStyle { get => GetValue<Stroke>(); set => SetValue(value); }
        public bool IsAntiAlias { get => GetValue<bool>(); set => SetValue(value); }
        public ViewFill Fill { get => GetValue<ViewFill>(); set => SetValue(value); }
    }

    public class Line : Shape
    {
        public Point StartPoint { get => GetValue<Point>(); set => SetValue(value); }
        public Point EndPoint { get => GetValue<Point>(); set => SetValue(value); }
    }
}

namespace CPF.Drawing
{
    /// <summary>A stroke: its width ("2").</summary>
    public struct Stroke
    {
        public float Width;
        public Stroke(float width) { Width = width; }
        public static implicit operator Stroke(string s) => new Stroke(float.Parse(s.Trim(), System.Globalization.CultureInfo.InvariantCulture));
        public static implicit operator Stroke(float width) => new Stroke(width);
    }
}

namespace CPF.Svg
{
    /// <summary>An SVG picture given by url (res://...) or by its markup; not rendered.</summary>
    public class SVG : UIElement
    {
        public string Source { get => GetValue<string>(); set => SetValue(value); }
        public ViewFill Fill { get => GetValue<ViewFill>(); set => SetValue(value); }
        public bool IsAntiAlias { get => GetValue<bool>(); set => SetValue(value); }
        public CPF.Controls.Stretch Stretch { get => GetValue<CPF.Controls.Stretch>(); set => SetValue(value); }
    }
}
