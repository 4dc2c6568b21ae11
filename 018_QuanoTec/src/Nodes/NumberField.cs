/*
 * A field kind that adds no content, so WriteValue emits just its kind header and value.
 */
using com.jalvanix.ixritec.appcom.common.framework;

namespace Nodes
{
    class NumberField : App.Export.FieldEntry
    {
        public NumberField(string c, string e)
            : base(c, e)
        {
        }

        public override string Kind() { return Core2.ResourceKeys.boas(); }
    }
}
