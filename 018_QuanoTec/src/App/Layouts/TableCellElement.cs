/*
 * Maps ten NodeBase properties, in both directions, onto the font keys that AddPrinterFont writes.
 * The pairing follows the keys, not the property names: Key is fontName, Caption is anchor, Note
 * is fontStyle, Order is fontSize, Italic is wordWrap, Underline is italic, Wrap is underline and
 * FontSize is lineHeight, while Bold and Alignment match bold and textAlign.
 */
using com.jalvanix.ixritec.appcom.common.framework;
using App.Export;
using Tpl = Core2.ResourceKeys;

namespace App.Layouts
{
    internal class TableCellElement : NodeBase
    {
        public string Key { get; set; }
        public string Caption { get; set; }
        public string Note { get; set; }
        public int Order { get; set; }
        public bool Bold { get; set; }
        public bool Italic { get; set; }
        public bool Underline { get; set; }
        public bool Wrap { get; set; }
        public int FontSize { get; set; }
        public int Alignment { get; set; }

        internal override void ReadFrom(IGetData data)
        {
            base.ReadFrom(data);
            Key = data.GetStringValue(Tpl.fontName);
            Caption = data.GetStringValue(Tpl.anchor);
            Note = data.GetStringValue(Tpl.fontStyle);
            Order = data.GetIntValue(Tpl.fontSize);
            Bold = data.GetBoolValue(Tpl.bold);
            Italic = data.GetBoolValue(Tpl.wordWrap);
            Underline = data.GetBoolValue(Tpl.italic);
            Wrap = data.GetBoolValue(Tpl.underline);
            FontSize = data.GetIntValue(Tpl.lineHeight);
            Alignment = data.GetIntValue(Tpl.textAlign);
        }

        internal override void WriteTo(ISetData data)
        {
            data.SetValue(Tpl.fontName, Key);
            data.SetValue(Tpl.anchor, Caption);
            data.SetValue(Tpl.fontStyle, Note);
            data.SetValue(Tpl.fontSize, Order);
            data.SetValue(Tpl.bold, Bold);
            data.SetValue(Tpl.wordWrap, Italic);
            data.SetValue(Tpl.italic, Underline);
            data.SetValue(Tpl.underline, Wrap);
            data.SetValue(Tpl.lineHeight, FontSize);
            data.SetValue(Tpl.textAlign, Alignment);
            base.WriteTo(data);
        }

        /// <summary>
        /// Reproduces AddPrinterFont's defaults: an empty font name and style, a left anchor, all
        /// flags off, textAlign 0, and the context's DefaultFontSizePt for both fontSize (Order)
        /// and lineHeight (FontSize), just as AddPrinterFont writes one size into both keys.
        /// </summary>
        internal override void SetupForPrint(QuanoTec.Print.PrintCreateContext ctx)
        {
            base.SetupForPrint(ctx);
            Alignment = 0;
            FontSize = ctx.DefaultFontSizePt;
            Bold = false;
            Italic = false;
            Underline = false;
            Wrap = false;
            Caption = Tpl.left;
            Order = ctx.DefaultFontSizePt;
            Note = Tpl.empty;
            Key = Tpl.empty;
        }
    }
}
