/*
 * Provides a code node whose body ends with a line break after the base output. It also has a
 * helper that renders a given node, or writes literal text when no node is given.
 */
using App.Export;
using Nodes;
using QuanoTec.Sys.GenCode;

namespace CodeGen.Pages
{
    internal class LineEndWriter : CodeNode
    {
        internal virtual void WriteElementOrText(LanguageWriter lwr, ItemCatalog ctx, WriteOptions targetInfo, NodeBase element, string text)
        {
            if (element != null)
            {
                element.GenerateBody(lwr, ctx, targetInfo);
                return;
            }
            lwr.WriteString(text);
        }

        internal override void GenerateBody(LanguageWriter lwr, ItemCatalog ctx, WriteOptions targetInfo)
        {
            base.GenerateBody(lwr, ctx, targetInfo);
            lwr.WriteLine();
        }
    }
}
