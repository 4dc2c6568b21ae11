/*
 * A field kind with no extra content, so only its kind header and value are written.
 */
using com.jalvanix.ixritec.appcom.common.framework;

namespace Nodes
{
    class RawField : App.Export.FieldEntry
    {
        public RawField(string c, string e)
            : base(c, e)
        {
        }

        public override string Kind() { return Core2.ResourceKeys.boat(); }
    }
}
