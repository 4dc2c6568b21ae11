// Stand-in for the CPF UI framework's drawing types (CPF.Drawing: DrawingFactory, ViewFill, Color):
// values only, nothing is drawn.
using System;
using System.Globalization;

namespace CPF.Drawing
{
    /// <summary>Creates the renderer's brushes and images; nothing is drawn here.</summary>
    public abstract class DrawingFactory
    {
    }

    public struct Color
    {
        public byte A, R, G, B;

        public Color(byte r, byte g, byte b, byte a = 255) { R = r; G = g; B = b; A = a; }

        /// <summary>Parses "#RGB", "#RRGGBB" or "#RRGGBBAA".</summary>
        public static Color Parse(string s)
        {
            s = s.Trim();
            if (s.Contains(','))
            {
                var n = s.Split(',');
                byte B(int i) => byte.Parse(n[i].Trim());
                return n.Length >= 4 ? new Color(B(0), B(1), B(2), B(3)) : new Color(B(0), B(1), B(2));
            }
            s = s.TrimStart('#');
            if (s.Length == 3) s = string.Concat(s[0], s[0], s[1], s[1], s[2], s[2]);
            byte H(int i) => byte.Parse(s.Substring(i, 2), NumberStyles.HexNumber);
            return s.Length >= 8 ? new Color(H(0), H(2), H(4), H(6)) : new Color(H(0), H(2), H(4));
        }

        public static implicit operator Color(string s) => Parse(s);
        public static Color Red => new Color(255, 0, 0);
        public static Color Gray => new Color(128, 128, 128);
        public static Color Wheat => new Color(245, 222, 179);
        public override string ToString() => $"#{R:X2}{G:X2}{B:X2}{A:X2}";
    }

    /// <summary>A fill: a color (or "#RRGGBB" text) here.</summary>
    public class ViewFill
    {
        public ViewFill(Color color) { Color = color; }
        public Color Color { get; }
        public static implicit operator ViewFill(string s) => s == null ? null : new ViewFill(Color.Parse(s));
        public static implicit operator ViewFill(Color c) => new ViewFill(c);
        public override string ToString() => Color.ToString();
    }
}

namespace CPF.Drawing
{
    public struct Size
    {
        public float Width, Height;
        public Size(float width, float height) { Width = width; Height = height; }
    }

    public struct Rect
    {
        public float X, Y, Width, Height;
        public Rect(float x, float y, float width, float height) { X = x; Y = y; Width = width; Height = height; }
    }

    public struct Point
    {
        public float X, Y;
        public Point(float x, float y) { X = x; Y = y; }
    }

    public struct PixelPoint
    {
        public int X, Y;
        public PixelPoint(int x, int y) { X = x; Y = y; }
    }

    /// <summary>What a control draws on; nothing is drawn here.</summary>
    public class DrawingContext
    {
    }

    /// <summary>An image kept as its encoded bytes (or file path); not decoded.</summary>
    public class Image : IDisposable
    {
        public byte[] Data { get; private set; }
        public string Path { get; private set; }

        public static Image FromBuffer(byte[] buffer) => new Image { Data = buffer };
        public static implicit operator Image(string path) => path == null ? null : new Image { Path = path };
        public void Dispose() { }
    }
}
