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
    /// Field with no content of its own. WriteValue writes only its kind and value around an empty
    /// body.
    /// </summary>
    class NumberField : App.Export.FieldEntry
    {
        public NumberField(string c, string e)
            : base(c, e)
        {
        }

        public override string Kind() { return Core2.ResourceKeys.boas(); }
    }
}
