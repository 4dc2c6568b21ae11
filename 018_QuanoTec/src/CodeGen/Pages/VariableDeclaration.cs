/*
 * Describes a named, typed variable with a default value and a modifier, persisted under four
 * string keys ahead of the base operand fields. The modifier decides how WriteItem renders it:
 * nothing for a null or akjy() modifier, a form introduced by boec() for ajwr(), alpo() and
 * alpp(), and a form introduced by brbi() for anything else. WriteNamedItem builds the bracketed
 * output shared by both forms and delegates the value itself to the base WriteCode.
 */
using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.Sys.GenCode;

namespace CodeGen.Pages;

internal class VariableDeclaration : Nodes.Operand
{
    private string name;
    private string type;
    private string defaultValue;
    private string modifier;

    public string GetName()
    {
        return this.name;
    }
    public void SetName(string value)
    {
        this.name = value;
    }

    /// <summary>
    /// Declared with new, so it hides object.GetType only when called through a VariableDeclaration
    /// reference. Called through a base or object reference, it still returns the runtime type.
    /// </summary>
    public new string GetType()
    {
        return this.type;
    }
    public void SetType(string value)
    {
        this.type = value;
    }

    public string GetDefaultValue()
    {
        return this.defaultValue;
    }
    public void SetDefaultValue(string value)
    {
        this.defaultValue = value;
    }

    public string GetModifier()
    {
        return this.modifier;
    }
    public void SetModifier(string value)
    {
        this.modifier = value;
    }

    internal override void ReadFields(IGetData getData)
    {
        base.ReadFields(getData);
        this.name = getData.GetStringValue(Core2.ResourceKeys.aknj());
        this.type = getData.GetStringValue(Core2.ResourceKeys.ajwu());
        this.defaultValue = getData.GetStringValue(Core2.ResourceKeys.akso());
        this.modifier = getData.GetStringValue(Core2.ResourceKeys.aknn());
    }

    /// <summary>
    /// Own fields are written before the base ones, the reverse of ReadFields, which reads the base
    /// first.
    /// </summary>
    internal override void WriteFields(ISetData setData)
    {
        setData.SetValue(Core2.ResourceKeys.aknj(), this.name);
        setData.SetValue(Core2.ResourceKeys.ajwu(), this.type);
        setData.SetValue(Core2.ResourceKeys.akso(), this.defaultValue);
        setData.SetValue(Core2.ResourceKeys.aknn(), this.modifier);
        
        base.WriteFields(setData);
    }
    
    internal override void WriteCode(QuanoTec.Sys.GenCode.LanguageWriter writer, Nodes.ItemCatalog initMethod, App.Export.WriteOptions flowSetData)
    {
        base.WriteCode(writer, initMethod, flowSetData);
    }

    internal void WriteNamedItem(QuanoTec.Sys.GenCode.LanguageWriter writer, Nodes.ItemCatalog initMethod, App.Export.WriteOptions flowSetData, string okPara, string buttonPara)
    {
        writer.WriteExtendsStart();
        // A non-empty second argument is written first, followed by the aixa() separator. The
        // quoted okPara and another separator come next.
        if (!string.IsNullOrEmpty(buttonPara))
        {
            writer.WriteString(buttonPara);
            writer.WriteString(Core2.ResourceKeys.aixa());
        }
        writer.WriteQuote();
        writer.WriteString(okPara);
        writer.WriteQuote();
        writer.WriteString(Core2.ResourceKeys.aixa());
        // For the alpo() and alpp() modifiers, an extra wrapped segment is written containing the
        // modifier without its first four characters. For example, a nine-character modifier
        // contributes its last five.
        if (this.modifier == Core2.ResourceKeys.alpo() || this.modifier == Core2.ResourceKeys.alpp())
        {
            writer.WriteString(Core2.ResourceKeys.aiww());
            writer.WriteString(this.modifier.Substring(4));
            writer.WriteString(Core2.ResourceKeys.bouc());
            writer.WriteString(Core2.ResourceKeys.aiwx());
        }
        this.WriteCode(writer, initMethod, flowSetData);
        writer.WriteExtendsEnd();
        writer.WriteSemicolon();
    }

    /// <summary>
    /// Writes okPara, an assignment operator, the generated value and a terminating semicolon.
    /// </summary>
    internal void WriteItemBody(LanguageWriter writer, Nodes.ItemCatalog initMethod, App.Export.WriteOptions flowSetData, string okPara, string buttonPara)
    {
        writer.WriteString(okPara);
        writer.WriteAssignmentOperator();
        this.WriteCode(writer, initMethod, flowSetData);
        writer.WriteSemicolon();
    }

    internal void WriteItem(LanguageWriter writer, Nodes.ItemCatalog initMethod, App.Export.WriteOptions flowSetData, string okPara)
    {
        var that = this;
        // Returns before writing anything, not even the line break, when the modifier is null or
        // equals akjy().
        if (that.modifier == null || that.modifier == Core2.ResourceKeys.akjy()) return;

        writer.WriteLine();
        writer.WriteString(Core2.ResourceKeys.bkpn());
        writer.WriteAlternateSeparator();
        if (that.modifier == Core2.ResourceKeys.ajwr() || that.modifier == Core2.ResourceKeys.alpo() || that.modifier == Core2.ResourceKeys.alpp())
        {
            writer.WriteString(Core2.ResourceKeys.boec());
            var showMethod = that.name;
            // For alpo() and alpp() the quoted name becomes aklj() instead of the variable's own
            // name; for ajwr() the variable's name is kept.
            if (that.modifier == Core2.ResourceKeys.alpo() || that.modifier == Core2.ResourceKeys.alpp())
            {
                showMethod = Core2.ResourceKeys.aklj();
            }
            that.WriteNamedItem(writer, initMethod, flowSetData, showMethod, okPara);
        }
        else
        {
            writer.WriteString(Core2.ResourceKeys.brbi());
            that.WriteNamedItem(writer, initMethod, flowSetData, that.name, okPara);
        }
    }
}
