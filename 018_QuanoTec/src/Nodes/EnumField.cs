using com.jalvanix.ixritec.appcom.data.sql;
using com.jalvanix.ixritec.appcom.data.sql;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.runtime;
using com.jalvanix.ixritec.appcom.scriptengine;
using com.jalvanix.ixritec.appcom.scriptengine.zmScript;
using QuanoTec.Script;
using QuanoTec.flexmodel;
using com.jalvanix.ixritec.appcom.scriptengine.uewScript;

namespace Nodes
{
    /// <summary>
    /// Field with no content of its own. WriteValue writes its kind and value, and RenderFields
    /// writes one line for it.
    /// </summary>
    class EnumField : App.Export.FieldEntry
    {
        public EnumField(string c, string e)
            : base(c, e)
        {
        }

        public override string Kind() { return Core2.ResourceKeys.boaq(); }
    }
}
