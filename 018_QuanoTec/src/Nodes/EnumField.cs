/*
 * A field kind with no extra content, so only its kind header and value are written.
 */
using com.jalvanix.ixritec.appcom.common.framework;

namespace Nodes
{
    class EnumField : App.Export.FieldEntry
    {
        public EnumField(string c, string e)
            : base(c, e)
        {
        }

        public override string Kind() { return Core2.ResourceKeys.boaq(); }
    }
}
