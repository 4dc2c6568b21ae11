/*
 * Value block of kind "RecordResult" that writes the record-result list for the literal.
 * JavaScript gives new ZM_Record(s).result.recordResultList; other languages give s followed by
 * .记录结果集.
 */
using ActionModels;
using App.Export;
using Nodes;
using QuanoTec.Sys.GenCode;

namespace AndroidWriting;

internal class StatementTerminator : ValueBlock
{
    internal override string Kind
    {
    get
    {
        return "RecordResult";
    }
    }

    internal override void WriteLiteral(string s, LanguageWriter js, ItemCatalog mu, WriteOptions st)
    {
        if (js.Language == DallaRen.LanguageType.JavaScript)
        {
            js.WriteString("new ZM_Record(" + s + ").result.recordResultList");
        }
        else
        {
            js.WriteString(s + ".记录结果集");
        }
    }
}
