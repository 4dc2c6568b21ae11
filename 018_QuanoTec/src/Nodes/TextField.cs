/*
 * A field whose content is always one fixed resource string, whatever its name or value.
 * WriteValue still appends the value after it.
 */
using com.jalvanix.ixritec.appcom.common.framework;

namespace Nodes
{
    class TextField : App.Export.FieldEntry
    {
        public TextField(string c, string e)
            : base(c, e)
        {
        }

        public override string Kind() { return Core2.ResourceKeys.boak(); }
        internal override void WriteContent(QuanoTec.Sys.GenCode.LanguageWriter c, App.Export.Declaration e, App.Export.GenerationContext i) { 
            c.WriteString(Core2.ResourceKeys.ahxn());
        }
    }
}
