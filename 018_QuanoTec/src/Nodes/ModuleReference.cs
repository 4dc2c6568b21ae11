/*
 * Describes a reference to a module member through seven fields, all starting empty or false, that
 * round-trip through ReadFields and WriteFields. The static factories fix the kind and the
 * operation, then delegate to Create. Create builds a qualified name and a script access path from
 * the variable, sheet and condition parts. WriteScript later emits either the member name or the
 * stored script, depending on the kind.
 */
using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.Sys.GenCode;

namespace Nodes;

internal class ModuleReference : App.Export.ModelBase2
{
    internal string target = string.Empty;
    internal string qualifiedName = string.Empty;
    internal string memberName = string.Empty;
    internal bool isEnabled = false;
    internal string kind = string.Empty;
    internal string alias = string.Empty;
    internal string script = string.Empty;

    internal override void WriteFields(ISetData setData)
    {
        base.WriteFields(setData);
        // Empty strings are saved as the ahpr() value, while the flag is written unchanged as a
        // bool.
        setData.SetValue(Core2.ResourceKeys.bjuu(), string.IsNullOrEmpty(this.target) ? Core2.ResourceKeys.ahpr() : this.target);
        setData.SetValue(Core2.ResourceKeys.bjuv(), string.IsNullOrEmpty(this.qualifiedName) ? Core2.ResourceKeys.ahpr() : this.qualifiedName);
        setData.SetValue(Core2.ResourceKeys.bjuw(), string.IsNullOrEmpty(this.memberName) ? Core2.ResourceKeys.ahpr() : this.memberName);
        setData.SetValue(Core2.ResourceKeys.bjux(), this.isEnabled);
        setData.SetValue(Core2.ResourceKeys.bjuy(), string.IsNullOrEmpty(this.kind) ? Core2.ResourceKeys.ahpr() : this.kind);
        setData.SetValue(Core2.ResourceKeys.bjuz(), string.IsNullOrEmpty(this.alias) ? Core2.ResourceKeys.ahpr() : this.alias);
        setData.SetValue(Core2.ResourceKeys.ajxu(), string.IsNullOrEmpty(this.script) ? Core2.ResourceKeys.ahpr() : this.script);
    }
    
    internal override void ReadFields(IGetData getData)
    {
        base.ReadFields(getData);
        this.target = getData.GetStringValue(Core2.ResourceKeys.bjuu());
        this.qualifiedName = getData.GetStringValue(Core2.ResourceKeys.bjuv());
        this.memberName = getData.GetStringValue(Core2.ResourceKeys.bjuw());
        this.isEnabled = getData.GetBoolValue(Core2.ResourceKeys.bjux());
        this.kind = getData.GetStringValue(Core2.ResourceKeys.bjuy());
        this.alias = getData.GetStringValue(Core2.ResourceKeys.bjuz());
        this.script = getData.GetStringValue(Core2.ResourceKeys.ajxu());
    }

    internal void WriteScript(LanguageWriter writer, ItemCatalog initMethod, App.Export.WriteOptions flowSetData)
    {
        var that = this;
        // The ajvb() kind writes only the member name between line breaks. Every other kind writes
        // the script wrapped in boen() and awkn().
        if (that.kind == Core2.ResourceKeys.ajvb())
        {
            writer.WriteLine();
            writer.WriteString(that.memberName);
            writer.WriteLine();
        }
        else
        {
            writer.WriteLine();
            writer.WriteString(Core2.ResourceKeys.boen() + that.script + Core2.ResourceKeys.awkn());
            writer.WriteLine();
        }
    }

    /// <summary>
    /// The four factories differ only in the kind and operation they pass to Create. CreateSimple
    /// and CreateExport share the ajvc() kind but differ in operation, aqcn() versus amcn().
    /// CreateSimple and CreateImport share the aqcn() operation. Only CreateWithTarget lets the
    /// caller choose the operation.
    /// </summary>
    internal static ModuleReference CreateWithTarget(string varName, string sheet, string condSheet, string suby, string doPara, string keyChannel)
    {
        return Create(Core2.ResourceKeys.anbj(), varName, sheet, condSheet, suby, doPara, keyChannel);
    }

    internal static ModuleReference CreateSimple(string varName, string sheet, string condSheet, string doPara, string keyChannel)
    {
        return Create(Core2.ResourceKeys.ajvc(), varName, sheet, condSheet, Core2.ResourceKeys.aqcn(), doPara, keyChannel);
    }

    internal static ModuleReference CreateExport(string varName, string sheet, string condSheet, string doPara, string keyChannel)
    {
        return Create(Core2.ResourceKeys.ajvc(), varName, sheet, condSheet, Core2.ResourceKeys.amcn(), doPara, keyChannel);
    }
    internal static ModuleReference CreateImport(string varName, string sheet, string condSheet, string doPara, string keyChannel)
    {
        return Create(Core2.ResourceKeys.ambh(), varName, sheet, condSheet, Core2.ResourceKeys.aqcn(), doPara, keyChannel);
    }

    /// <summary>
    /// Create leaves isEnabled false. The qualified name joins variable, sheet and condition with
    /// akgy(). The script joins the same three parts plus the operation with ajsh(), then adds
    /// ajsh() in front and ajna() at the end.
    /// </summary>
    private static ModuleReference Create(string typeName, string varName, string sheet, string condSheet, string operateType, string doPara, string keyChannel)
    {
        var fc = new ModuleReference();
        fc.kind = typeName;
        fc.target = doPara;
        fc.alias = keyChannel;
        fc.memberName = operateType;
        fc.qualifiedName = QuanoTec.Sys.GenCode.ZmNameSpace.JoinNotEmpty(Core2.ResourceKeys.akgy(), new[] { varName, sheet, condSheet });
        var accessPathDesigner = Core2.ResourceKeys.ajsh() + QuanoTec.Sys.GenCode.ZmNameSpace.JoinNotEmpty(Core2.ResourceKeys.ajsh(), new[] { varName, sheet, condSheet, operateType }) + Core2.ResourceKeys.ajna();
        // When doPara is non-empty it is appended after ajuf(). Either way, doPara is also stored
        // as the target.
        if (!string.IsNullOrEmpty(doPara))
        {
            accessPathDesigner = accessPathDesigner + Core2.ResourceKeys.ajuf() + doPara;
        }
        fc.script = accessPathDesigner;
        return fc;
    }
}
