/*
 * A field that writes an extra text value, wrapped on both sides in the same resource string,
 * between its kind header and its value. Text can be changed after construction, and a null text
 * writes just the two wrappers.
 */
using com.jalvanix.ixritec.appcom.common.framework;

namespace Nodes
{
    class QuotedField : App.Export.FieldEntry
    {
        private string text;

        public QuotedField(string c, string e, string i)
            : base(c, e)
        {
            Text(i);
        }

        public override string Kind() { return Core2.ResourceKeys.boar(); }
        public string Text() { return text; }
        public void Text(string c) { text = c; }
        internal override void WriteContent(QuanoTec.Sys.GenCode.LanguageWriter c, App.Export.Declaration e, App.Export.GenerationContext i)
        {
            c.WriteString(Core2.ResourceKeys.aiww() + Text() + Core2.ResourceKeys.aiww());
        }
    }
}
