/*
 * Stores a caption string for a NodeBase node under the caption key. ReadFrom lets the base read
 * first and then takes the caption, WriteTo writes the caption before handing over to the base,
 * and SetupForPrint clears the caption to empty after the base setup.
 */
using com.jalvanix.ixritec.appcom.common.framework;
using App.Export;
using Tpl = Core2.ResourceKeys;

namespace App.Layouts
{
    internal class CaptionElement : NodeBase
    {
        public string Caption { get; set; }

        internal override void ReadFrom(IGetData data)
        {
            base.ReadFrom(data);
            Caption = data.GetStringValue(Tpl.caption);
        }

        internal override void WriteTo(ISetData data)
        {
            data.SetValue(Tpl.caption, Caption);
            base.WriteTo(data);
        }

        internal override void SetupForPrint(QuanoTec.Print.PrintCreateContext ctx)
        {
            base.SetupForPrint(ctx);
            Caption = Tpl.empty;
        }
    }
}
