/*
 * NamedValueNode2 subclass whose fallback name is ResourceKeys.IfKeyword(). It adds
 * WriteLineBreak, which writes only a line break and does not use its arguments.
 */
using ActionModels;
using App.Export;
using Core2;
using Nodes;
using QuanoTec.Sys.GenCode;

namespace AndroidWriting;

internal class LineBreak : NamedValueNode2
{
    internal override string DefaultName()
    {
        return ResourceKeys.IfKeyword();
    }

    internal virtual void WriteLineBreak(string parameter, string type, LanguageWriter js, ItemCatalog mu, WriteOptions st)
    {
        js.WriteLine();
    }
}
