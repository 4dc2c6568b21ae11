/*
 * Maps seven NodeBase properties onto the border and line keys that SetBorder and SetLineStyle
 * write. The four border flags become Checked, Visible, Editable and Locked; lineStyle becomes
 * Hint, lineColor becomes Prompt and lineWidth becomes Group. ReadFrom reads after the base, and
 * WriteTo writes before it.
 */
using com.jalvanix.ixritec.appcom.common.framework;
using App.Export;
using Tpl = Core2.ResourceKeys;

namespace App.Layouts
{
    internal class ToggleElement : NodeBase
    {
        public bool Checked { get; set; }
        public bool Visible { get; set; }
        public bool Editable { get; set; }
        public bool Locked { get; set; }
        public string Hint { get; set; }
        public string Prompt { get; set; }
        public int Group { get; set; }

        internal override void ReadFrom(IGetData data)
        {
            base.ReadFrom(data);
            Checked = data.GetBoolValue(Tpl.borderLeft);
            Visible = data.GetBoolValue(Tpl.borderTop);
            Editable = data.GetBoolValue(Tpl.borderRight);
            Locked = data.GetBoolValue(Tpl.borderBottom);
            Hint = data.GetStringValue(Tpl.lineStyle);
            Prompt = data.GetStringValue(Tpl.lineColor);
            Group = data.GetIntValue(Tpl.lineWidth);
        }

        internal override void WriteTo(ISetData data)
        {
            data.SetValue(Tpl.borderLeft, Checked);
            data.SetValue(Tpl.borderTop, Visible);
            data.SetValue(Tpl.borderRight, Editable);
            data.SetValue(Tpl.borderBottom, Locked);
            data.SetValue(Tpl.lineStyle, Hint);
            data.SetValue(Tpl.lineColor, Prompt);
            data.SetValue(Tpl.lineWidth, Group);
            base.WriteTo(data);
        }

        internal override void SetupForPrint(QuanoTec.Print.PrintCreateContext ctx)
        {
            // Clears all seven values after the base setup, setting the flags to false, the
            // strings to empty and lineWidth to 0, whereas SetLineStyle writes a solid style and
            // width 1.
            base.SetupForPrint(ctx);
            Group = 0;
            Prompt = Tpl.empty;
            Hint = Tpl.empty;
            Checked = false;
            Visible = false;
            Editable = false;
            Locked = false;
        }
    }
}
