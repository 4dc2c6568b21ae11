/*
 * Abstract base for one named field with a value, where the subclass's Kind decides how it is
 * written. WriteField frames WriteValue. For the scalar kind WriteValue writes only the quoted
 * name; otherwise it writes Kind, the WriteContent hook and the value.
 */
using com.jalvanix.ixritec.appcom.common.framework;

namespace App.Export
{
    abstract class FieldEntry
    {
        public abstract string Kind();

        private readonly string name;
        private readonly string value;
        public FieldEntry(string c, string e)
        {
            name = c;
            value = e;
        }

        public string Name() { return name; }
        public string Value() { return value; }
        internal virtual void WriteField(QuanoTec.Sys.GenCode.LanguageWriter c, Declaration e, GenerationContext i)
        {
            c.WriteLine();
            c.WriteString(Core2.ResourceKeys.bddu());
            WriteValue(c, e, i);
            c.WriteString(Core2.ResourceKeys.aixb());
        }
        /// <summary>
        /// Scalar fields return early, so neither WriteContent nor Value is written for them.
        /// </summary>
        internal virtual void WriteValue(QuanoTec.Sys.GenCode.LanguageWriter c, Declaration e, GenerationContext i)
        {
            if (Kind() == Core2.ResourceKeys.bddv())
            {
                c.WriteString(Core2.ResourceKeys.aiww() + Name() + Core2.ResourceKeys.aiww());
                return;
            }

            c.WriteString(Core2.ResourceKeys.bddw() + Kind() + Core2.ResourceKeys.aiwz());
            WriteContent(c, e, i);
            c.WriteString(Core2.ResourceKeys.bddx() + Value() + Core2.ResourceKeys.aiww());
        }
        /// <summary>
        /// Writes nothing by default. DictionaryField, QuotedField and TextField override it to add
        /// content between the kind header and the value.
        /// </summary>
        internal virtual void WriteContent(QuanoTec.Sys.GenCode.LanguageWriter c, Declaration e, GenerationContext i)
        {
        }
    }
}
