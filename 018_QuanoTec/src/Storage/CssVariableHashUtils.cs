/*
 * Parses CSS text into an ANTLR tree using the generated css3 lexer and parser. TryProcessCss is a
 * pass/fail check: it preprocesses Vue style text, extracts the wrapped styles, and parses them
 * only to see whether anything throws.
 */
using System;
using System.Text;

namespace Storage
{
    internal class CssParserHelper
    {
        internal static Antlr.Runtime.Tree.CommonTree ParseTree(string text)
        {

            // Builds the chain string stream → lexer → token stream → parser fresh on each call,
            // so no parser state carries over between calls. Parse exceptions propagate to the
            // caller.
            css3Parser parser = new css3Parser(
              new Antlr.Runtime.CommonTokenStream(
               new css3Lexer(
                new Antlr.Runtime.ANTLRStringStream(text))));
            Antlr.Runtime.Tree.CommonTree tree = parser.ParseStylesheet();

            return tree;

        }

        internal static bool TryProcessCss(string text, StringBuilder errorstr)
        {
            try
            {
                // Null or empty text counts as valid without running the preprocessor or the
                // parser.
                if (string.IsNullOrEmpty(text))
                    return true;
                string filterVue = Core.PreCompiler.PreprocessForDevice(text, DallaRen.LanguageType.WebVueCss);

                StringBuilder fixContent = new StringBuilder();
                StringBuilder errorKowWarning = new StringBuilder();
                ParseTree(DataAccess.CssTranslator.ExtractWrappedStyles(filterVue, fixContent, errorKowWarning));
                return true;
            }
            catch (Exception ex)
            {
                // An exception from any of the three steps is reported only by appending its
                // message to errorstr, and the method then returns false.
                errorstr.Append(ex.Message.ToString());
            }

            return false;
        }
    }

    internal class CssEmptyMarker
    {
    }
}
