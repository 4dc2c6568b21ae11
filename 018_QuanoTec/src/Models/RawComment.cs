/*
 * Holds a comment's text and writes it to the output verbatim, with no tag around it.
 */
namespace Models;

using QuanoTec.Design;
using QuanoTec.Sys.GenCode;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

internal class RawComment : BaseModel
{ 
    private string text;

    [SpecialName]
    internal string GetText()
    {
        return this.text;
    }

    [SpecialName]
    internal void SetText(string value)
    {
        this.text = value;
    }

    internal RawComment()
    {
        SetTagStyle(ModelTagStyle.RawComment);
    }

    internal RawComment(string value) 
        :this()
    {
        SetText(value);
    }

    /// <summary>
    /// Does not call base.WriteNode, so only the stored text is written.
    /// </summary>
    internal override void WriteNode(UiTransWriter writer, Dictionary<string,object> context)
    {
        writer.WriteString(GetText());
    }
}
