/*
 * Passes script conversion straight through to CodeBuilder.ConvertScript, handing back its result
 * and arguments unchanged.
 */
using System.Text;
using App.Export;

namespace QuanoTec.Flow
{
    public class FlowScriptVisitorUtil
    {
        public static bool ConvertScript(string scriptTypeText, string codeText, StringBuilder sbrMsg)
        {
            return CodeBuilder.ConvertScript(scriptTypeText, codeText, sbrMsg);
        }
    }
}
