/*
 * Value block of kind "RecordNew" that writes the literal wrapped as a new data record. WrapText
 * is static and is shared with EchoStatement.
 */
using ActionModels;
using App.Export;
using Nodes;
using QuanoTec.Sys.GenCode;

namespace AndroidWriting;

internal class WrappedValue : ValueBlock
{
    internal override string Kind
    {
    get
    {
        return "RecordNew";
    }
    }

    internal override void WriteLiteral(string s, LanguageWriter js, ItemCatalog mu, WriteOptions st)
    {
        var javaScript = js.Language == DallaRen.LanguageType.JavaScript;
        js.WriteString(WrapText(javaScript, s));
    }

    /// <summary>
    /// For JavaScript, s is quoted inside new ZM_Record().createDataRecord(...). Other languages
    /// append .createDataRecord() to s unquoted, so s = "r" gives r.createDataRecord().
    /// </summary>
    internal static string WrapText(bool javaScript, string s)
    {
        if (javaScript)
        {
            return "new ZM_Record().createDataRecord(\"" + s + "\")";
        }

        return s + ".createDataRecord()";
    }
}
