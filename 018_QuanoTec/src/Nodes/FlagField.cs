/*
 * A field kind written normally by WriteField but skipped by Declaration.RenderFields.
 */
using com.jalvanix.ixritec.appcom.common.framework;

namespace Nodes
{
    class FlagField : App.Export.FieldEntry
    {
        public FlagField(string c, string e)
            : base(c, e)
        {
        }

        public override string Kind() { return Core2.ResourceKeys.bdel(); }
    }
}
