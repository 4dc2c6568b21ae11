/*
 * A field kind without a content override, so only its kind header and value are written.
 */
using com.jalvanix.ixritec.appcom.common.framework;

namespace Nodes
{
    class ListField : App.Export.FieldEntry
    {
        public ListField(string c, string e)
            : base(c, e)
        {
        }

        public override string Kind() { return Core2.ResourceKeys.boap(); }
    }
}
