/*
 * Abstract base for a named script declaration whose Kind string comes from the subclass and whose
 * FieldEntry list is emitted in two ways. WriteDeclaration writes a header, an optional attribute,
 * every field via FieldEntry.WriteField, and a closing string. RenderFields writes one summary
 * line for the declaration and one per eligible field, and appends the scalar field names to the
 * caller's builder. Class declarations, detected by comparing Kind, omit their name and attribute.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using com.jalvanix.ixritec.appcom.common.framework;

namespace App.Export
{
    abstract class Declaration
    {
        public abstract string Kind();

        /// <summary>
        /// True only when Kind returns the same key that ClassDeclaration returns.
        /// </summary>
        public virtual bool IsClass() { return Kind() == Core2.ResourceKeys.bdeh(); }

        private readonly string name;
        private readonly bool hasAttribute;
        private readonly string attribute;
        public List<FieldEntry> Fields = new List<FieldEntry>();
        /// <summary>
        /// A null params array leaves Fields empty; otherwise the given fields are copied into the
        /// list in order.
        /// </summary>
        public Declaration(string c, bool e, string i, params FieldEntry[] fieldList)
        {
            name = c; hasAttribute = e; attribute = i;
            if (fieldList != null)
            {
                Fields.AddRange(fieldList);
            }
        }

        public string Name()
        {
            return name;
        }

        public bool HasAttribute()
        {
            return hasAttribute;
        }

        public string Attribute()
        {
            return attribute;
        }

        internal virtual void WriteDeclaration(QuanoTec.Sys.GenCode.LanguageWriter c, GenerationContext e)
        {
            string type_1 = Kind();
            c.WriteLine();
            // A class declaration gets a fixed resource string as its key. Every other kind gets
            // its name wrapped on both sides in the same resource string that QuotedAttribute
            // uses.
            string key_1 = IsClass() ? Core2.ResourceKeys.ahpr() : Core2.ResourceKeys.aiyr() + Name() + Core2.ResourceKeys.aiyr();
            c.WriteString(Core2.ResourceKeys.bdei() + type_1 + Core2.ResourceKeys.aiwz() + key_1 + Core2.ResourceKeys.aixb());
            // The attribute is written only for non-class declarations that have HasAttribute set.
            if (HasAttribute() && !IsClass())
            {
                string parentId = QuotedAttribute();
                c.WriteString(Core2.ResourceKeys.bdej() + parentId + Core2.ResourceKeys.aixb());
            }
            WriteFields(c, e);
            c.WriteString(Core2.ResourceKeys.aiyq());
        }

        internal void RenderFields(QuanoTec.Sys.GenCode.LanguageWriter c, StringBuilder e)
        {
            string type_1 = Kind();
            c.WriteLine();
            // Collects the names of ScalarField entries, each followed by a separator S. Fields
            // [scalar "a", scalar "b", an enum] give "aSbS".
            StringBuilder fieldsStr_1 = new StringBuilder();
            if (Fields != null && Fields.Count > 0)
            {
                foreach (FieldEntry field in Fields)
                {
                    if (field.Kind() == Core2.ResourceKeys.bddv())
                    {
                        fieldsStr_1.Append(field.Name() + Core2.ResourceKeys.aiym());
                    }
                }
            }
            if (!IsClass())
            {
                c.WriteLine();
                c.WriteString(Core2.ResourceKeys.bdek() + type_1 + Core2.ResourceKeys.aybv() + Name() + Core2.ResourceKeys.awkt() + fieldsStr_1.ToString() + Core2.ResourceKeys.awkn());
            }
            // Scalar and flag fields are skipped here. Every other field gets its own line with
            // its Kind and Value plus the same scalar-name list.
            if (Fields != null && Fields.Count > 0)
            {
                foreach (FieldEntry field in Fields)
                {
                    if (field.Kind() == Core2.ResourceKeys.bddv() || field.Kind() == Core2.ResourceKeys.bdel())
                    {
                        continue;
                    }
                    c.WriteLine();
                    c.WriteString(Core2.ResourceKeys.bdek() + field.Kind() + Core2.ResourceKeys.aybv() + field.Value() + Core2.ResourceKeys.awkt() + fieldsStr_1.ToString() + Core2.ResourceKeys.awkn());
                }
            }
            // The builder always receives the list plus one more separator, so "aSbS" becomes
            // "aSbSS". A declaration with no scalar fields still contributes a single S.
            e.Append(fieldsStr_1.ToString() + Core2.ResourceKeys.aiym());
        }

        internal virtual void WriteFields(QuanoTec.Sys.GenCode.LanguageWriter c, GenerationContext e)
        {
            if (Fields != null && Fields.Count > 0)
            {
                foreach (FieldEntry field in Fields)
                {
                    field.WriteField(c, this, e);
                }
            }
        }

        /// <summary>
        /// Returns a fixed resource string when HasAttribute is false or the attribute is null or
        /// empty, instead of an empty quoted pair.
        /// </summary>
        private string QuotedAttribute()
        {
            if (!HasAttribute())
            {
                return Core2.ResourceKeys.ahwp();
            }
            if (string.IsNullOrEmpty(Attribute()))
            {
                return Core2.ResourceKeys.ahwp();
            }
            return Core2.ResourceKeys.aiyr() + Attribute() + Core2.ResourceKeys.aiyr();
        }
    }
}
