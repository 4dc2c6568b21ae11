/*
 * Bundles a code node, its CodeBlock and a language type into one parameter passed down through
 * WriteTo, WriteDeclaration, WriteFields, WriteField and WriteContent. Values are set internally
 * and read through public getters.
 */
using com.jalvanix.ixritec.appcom.common.framework;

namespace App.Export
{
    class GenerationContext
    {
        public Nodes.CodeNode Element() { return element; }
        internal void Element(Nodes.CodeNode c) { element = c; }
        Nodes.CodeNode element;


        public CodeBlock Body() { return body; }
        internal void Body(CodeBlock c) { body = c; }
        CodeBlock body;


        public DallaRen.LanguageType Language() { return language; }
        internal void Language(DallaRen.LanguageType c) { language = c; }
        DallaRen.LanguageType language;
    }
}
