/*
 * Value node that writes its child's rendered text wrapped in a prefix and a suffix, choosing the
 * prefix by whether the writer targets JavaScript.
 */
using a = Core2;
namespace AndroidWriting
{
    /// <summary>
    ///* Value_Node_GenCodeAtKeyResult
    /// </summary>
    internal class QuotedValueBlock : ActionModels.ValueBlock
    {
        internal override string Kind
        {
        get
        {
            return a.ResourceKeys.aqjf();
        }
        }
        internal override void WriteLiteral(string resultValueNode, QuanoTec.Sys.GenCode.LanguageWriter ZmScriptWriter, Nodes.ItemCatalog GenCodeCommon, App.Export.WriteOptions GenCodeRunTimeInfo)
        {
            bool isJavaScript = ZmScriptWriter.Language == DallaRen.LanguageType.JavaScript;
            ZmScriptWriter.WriteString(WrapForLanguage(isJavaScript, resultValueNode));
        }

        /// <summary>
        /// Only the prefix depends on the language; both branches append the same suffix key around
        /// the unchanged value.
        /// </summary>
        internal static string WrapForLanguage(bool bJs, string value)
        {
            if (bJs)
            {
                return a.ResourceKeys.bvxj() + value + a.ResourceKeys.aixb();
            }
            return a.ResourceKeys.bvxk() + value + a.ResourceKeys.aixb();
        }




    }
}
