/*
 * An output visitor whose target language is NodeJavaScript; it hands its options unchanged to
 * OutputVisitorBase.
 */
using Bindings;
using Storage;
using DallaRen;
using DallaRen.Expressions;
using DallaRen.Native;

namespace App.Literals
{
    class NodeJsOutputVisitor : OutputVisitorBase
    {
        public override LanguageType OutLanguage
        {
            get
            {
                return LanguageType.NodeJavaScript;
            }
        }

        public NodeJsOutputVisitor(Options options)
            : base(options)
        {

        }
    }
}
