/*
 * A non-class declaration kind, written with its quoted name, an optional attribute and a summary
 * line of its own.
 */
using com.jalvanix.ixritec.appcom.common.framework;

namespace Nodes
{
    class MethodDeclaration : App.Export.Declaration
    {
        public MethodDeclaration(string c, bool e, string i, params App.Export.FieldEntry[] fieldList)
            : base(c, e, i, fieldList)
        {
        }

        public override string Kind() { return Core2.ResourceKeys.boau(); }
    }
}
