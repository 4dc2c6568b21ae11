/*
 * Statement block of kind "RecordSaveParam" that writes target.setValueByType(name, value); on a
 * new line. Here target is the looked-up key, name is the block name and value is the rendered
 * child. Its fallback name comes from ResourceKeys.IfKeyword().
 */
using ActionModels;
using App.Export;
using Core2;
using Nodes;
using Utilities;
using QuanoTec.Sys.GenCode;
using DallaRen;

namespace AndroidWriting;

internal class ElementWriter : NamedTripleNode
{
    [System.Runtime.CompilerServices.SpecialName]
    internal override string DefaultName()
    {
        return ResourceKeys.IfKeyword();
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal override string Kind
    {
    get
    {
        return "RecordSaveParam";
    }
    }

    internal override void EmitNamed(
        string value, string name, string target, LanguageWriter js, ItemCatalog mu, WriteOptions st)
    {
        js.WriteLine();
        // The variable named javaScript holds the name to write: unchanged for JavaScript output,
        // and passed through CaseConverter.UpperFirstLetter for any other language.
        var javaScript = name;
        if (js.Language != LanguageType.JavaScript)
        {
            javaScript = CaseConverter.UpperFirstLetter(name);
        }

        js.WriteString(target + ".setValueByType(" + javaScript + ", " + value + ");");
    }
}
