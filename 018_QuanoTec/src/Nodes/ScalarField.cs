/*
 * A field kind written as just its quoted name and collected by RenderFields into the scalar-name
 * list.
 */
using com.jalvanix.ixritec.appcom.common.framework;

namespace Nodes
{
    class ScalarField : App.Export.FieldEntry
    {
        public ScalarField(string c, string e)
            : base(c, e)
        {
        }

        public override string Kind() { return Core2.ResourceKeys.bddv(); }
    }
}
