/*
 * Defines a statement node that holds one chosen option, stored under btmm(), and writes one of
 * two fixed resource strings according to it. BuildProperties offers the choice as a dictionary
 * field with the options ahzo() and aiac(). GenerateBody writes btmt() only when the stored value
 * equals aiac().
 */
namespace PageGeneration;

using System.Collections.Generic;
using App.Export;
using CodeGen.Pages;
using Nodes;
using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.Sys.GenCode;
using static Core2.ResourceKeys;

internal class ScriptNode : LineEndWriter
{
    /// <summary>
    /// Option value, persisted in the extension section rather than the tail.
    /// </summary>
    private string value;

    [System.Runtime.CompilerServices.SpecialName]
    public string GetValue()
    {
        return value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetValue(string text)
    {
        value = text;
    }

    internal override void OnLoadExtension(IGetData data)
    {
        base.OnLoadExtension(data);
        SetValue(ReadString(data, btmm()));
    }

    internal override void OnSaveExtension(ISetData data)
    {
        base.OnSaveExtension(data);
        WriteString(data, btmm(), GetValue());
    }

    internal override void OnLoadTail(IGetData data)
    {
        base.OnLoadTail(data);
    }

    internal override void OnSaveTail(ISetData data)
    {
        base.OnSaveTail(data);
    }

    internal override void BuildProperties(CodeBlock block)
    {
        base.BuildProperties(block);
        block.Name(btmn());
        block.Category(btmo());
        block.Text(btmp());
        block.Fallback(btmq());
        block.HasSetter(false);
        block.HasGetter(true);
        block.Getter(ahpr());
        block.HasInit(false);
        block.AddDeclaration(new ClassDeclaration(ahpr(), false, ahpr(), new FieldEntry[]
        {
            new DictionaryField(ahzo(), btmm(), new Dictionary<string, string>
            {
                { ahzo(), btmr() }, { aiac(), btms() }
            })
        }));
    }

    internal override void GenerateBody(LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
    {
        base.GenerateBody(writer, catalog, options);
        string text = EnsureText(GetValue());
        writer.WriteLine();
        // Any other value selects bsyt(). That includes ahzo() and whatever EnsureText returns for
        // an unset value.
        if (text == aiac())
        {
            writer.WriteString(btmt());
            writer.WriteLine();
        }
        else
        {
            writer.WriteString(bsyt());
            writer.WriteLine();
        }
    }

    internal override string Kind => btmu();

    internal override void BuildLayout(ScriptGenerator generator)
    {
        base.BuildLayout(generator);
        // Lays out the option as a property under the same btmm() key that is used for storage.
        generator.AddProperty(btmm(), ahpr());
    }
}
