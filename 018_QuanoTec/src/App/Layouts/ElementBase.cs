/*
 * Adds identity, position and size to NodeBase, using the same uid, type, index, x, y,
 * elementWidth and elementHeight keys that AddPrintElement in TemplateBuilder writes. ReadFrom and
 * WriteTo copy these between the node and a data source, with the base read first and written
 * last. SetupForPrint numbers the element from the shared context.
 */
using com.jalvanix.ixritec.appcom.common.framework;
using App.Export;
using Tpl = Core2.ResourceKeys;

namespace App.Layouts
{
    internal class ElementBase : NodeBase
    {
        public double X;
        public double Y;
        public double Width;
        public double Height;

        public string Id { get; set; }
        public string Label { get; set; }
        public int Index { get; set; }

        internal void SetBounds(double x, double y, double width, double height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        internal override void ReadFrom(IGetData data)
        {
            base.ReadFrom(data);
            // The uid is read as a string here, and the value of the type key goes into Label.
            Id = data.GetStringValue(Tpl.uid);
            Label = data.GetStringValue(Tpl.type);
            Index = data.GetIntValue(Tpl.index);
            X = data.GetDoubleValue(Tpl.x);
            Y = data.GetDoubleValue(Tpl.y);
            Width = data.GetDoubleValue(Tpl.elementWidth);
            Height = data.GetDoubleValue(Tpl.elementHeight);
        }

        internal override void WriteTo(ISetData data)
        {
            data.SetValue(Tpl.uid, Id);
            data.SetValue(Tpl.type, Label);
            data.SetValue(Tpl.index, Index);
            data.SetValue(Tpl.x, X);
            data.SetValue(Tpl.y, Y);
            data.SetValue(Tpl.elementWidth, Width);
            data.SetValue(Tpl.elementHeight, Height);
            base.WriteTo(data);
        }

        internal override void SetupForPrint(QuanoTec.Print.PrintCreateContext ctx)
        {
            base.SetupForPrint(ctx);
            Index = 1;
            // This is a post-increment on the shared context: if ctx.id is 7, this element gets
            // "7" and the next element set up with the same context gets "8".
            Id = (ctx.id++).ToString();
        }
    }
}
