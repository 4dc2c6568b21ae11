/*
 * A declaration whose Kind matches the key IsClass checks, so it is written without a quoted name,
 * attribute or summary line.
 */
using com.jalvanix.ixritec.appcom.common.framework;

namespace Nodes
{
    class ClassDeclaration : App.Export.Declaration
    {
        public ClassDeclaration(string c, bool e, string i, params App.Export.FieldEntry[] fieldList)
            : base(c, e, i, fieldList)
        {
        }

        public override string Kind() { return Core2.ResourceKeys.bdeh(); }
    }
}
