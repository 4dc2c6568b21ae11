/*
 * Extends ElementBase with the memo keys that AddMemo writes: displayMode as Title, dataField as
 * Caption and autoShrink as Required. SetupForPrint runs the ElementBase numbering first, then
 * sets Title to memoMode, Required to false and Caption to empty, which matches AddMemo apart from
 * the empty data field.
 */
using com.jalvanix.ixritec.appcom.common.framework;
using App.Layouts;
using Tpl = Core2.ResourceKeys;

namespace CodeGen.Pages
{
    internal class LabeledItem : ElementBase
    {
        public string Title { get; set; }
        public string Caption { get; set; }
        public bool Required { get; set; }

        internal override void ReadFrom(IGetData data)
        {
            base.ReadFrom(data);
            Title = data.GetStringValue(Tpl.displayMode);
            Caption = data.GetStringValue(Tpl.dataField);
            Required = data.GetBoolValue(Tpl.autoShrink);
        }

        internal override void WriteTo(ISetData data)
        {
            data.SetValue(Tpl.displayMode, Title);
            data.SetValue(Tpl.dataField, Caption);
            data.SetValue(Tpl.autoShrink, Required);
            base.WriteTo(data);
        }

        internal override void SetupForPrint(QuanoTec.Print.PrintCreateContext ctx)
        {
            base.SetupForPrint(ctx);
            Required = false;
            Caption = Tpl.empty;
            Title = Tpl.memoMode;
        }
    }
}
