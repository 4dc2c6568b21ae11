/*
 * Holds one column's metadata taken from a property declaration and its annotation: names, key and
 * identity flags, foreign key, type text, default value and comment. ApplyAnnotation fills
 * RawValue, DefaultValue, Comment, IsRequired and ForeignKey from the annotation's key/value
 * pairs. The Resolve and Get helpers derive names and keys from those fields, so ApplyAnnotation
 * must run first for them to see annotated values. Annotation must be set before ApplyAnnotation,
 * and Declaration before GetQualifiedKey.
 */
namespace Utilities
{
    internal class ColumnDefinition
    {
        private string label;
        private string caption;
        private string description;
        private DallaRen.Expressions.Annotation annotation;
        private DallaRen.Expressions.PropertyDeclarationExpression declaration;
        private bool isKey;
        private string tableIdType;
        private System.Collections.Generic.List<DallaRen.Expressions.MemType> memTypes;
        private string foreignKey;
        private bool isRequired;
        private bool isIdentity;
        private string rawValue;
        private string defaultValue;
        private string comment;

        internal string Label
        {
            get { return label; }
            set { label = value; }
        }

        /// <summary>
        /// Falls back to Label when Caption is null or empty.
        /// </summary>
        internal string DisplayName
        {
            get
            {
                if (string.IsNullOrEmpty(Caption))
                {
                    return Label;
                }
                return Caption;
            }
        }

        internal string Caption
        {
            get { return caption; }
            set { caption = value; }
        }

        internal string Description
        {
            get { return description; }
            set { description = value; }
        }

        internal DallaRen.Expressions.Annotation Annotation
        {
            get { return annotation; }
            set { annotation = value; }
        }

        internal DallaRen.Expressions.PropertyDeclarationExpression Declaration
        {
            get { return declaration; }
            set { declaration = value; }
        }

        internal bool IsKey
        {
            get { return isKey; }
            set { isKey = value; }
        }

        internal string TableIdType
        {
            get { return tableIdType; }
            set { tableIdType = value; }
        }

        public int GetKeyType()
        {
            // Maps TableIdType to a key type through SysSetColumn.
            return QuanoTec.Sys.Model.SysSetColumn.TableIdTypeToKeyType(TableIdType);
        }

        internal System.Collections.Generic.List<DallaRen.Expressions.MemType> MemTypes
        {
            get { return memTypes; }
            set { memTypes = value; }
        }

        internal string ForeignKey
        {
            get { return foreignKey; }
            set { foreignKey = value; }
        }

        /// <summary>
        /// True for any non-empty foreign key text.
        /// </summary>
        internal bool HasForeignKey
        {
            get { return !string.IsNullOrEmpty(ForeignKey); }
        }

        internal void ApplyAnnotation()
        {
            DallaRen.Expressions.Annotation current = Annotation;
            // Annotation must be non-null. Only annotations with more than one expression are
            // processed, so a single pair is ignored entirely.
            if (current.GetExpressions() != null && current.GetExpressions().Count > 1)
            {
                string rawText = Core2.ResourceKeys.EmptyValue();
                string commentText = Core2.ResourceKeys.EmptyValue();
                string defaultText = Core2.ResourceKeys.EmptyValue();
                string foreignKeyText = Core2.ResourceKeys.EmptyValue();
                // Each element is cast to AssignmentExpression, so an element of any other type
                // throws InvalidCastException.
                foreach (DallaRen.Expressions.AssignmentExpression item in current.GetExpressions())
                {
                    DallaRen.Expressions.ClassIdentifier key = item.GetTarget() as DallaRen.Expressions.ClassIdentifier;
                    DallaRen.Expressions.ValueExpression value = item.GetValue() as DallaRen.Expressions.ValueExpression;
                    // A pair whose target or value has an unexpected type ends the method at once.
                    // Because the collected values are stored only after the loop, nothing from
                    // earlier pairs is applied either.
                    if (key == null || value == null)
                    {
                        return;
                    }
                    string keyName = key.GetName();
                    string text = value.Value.ToString();
                    if (keyName == Core2.ResourceKeys.AnnotationDefaultKey())
                    {
                        defaultText = text;
                    }
                    else if (keyName == Core2.ResourceKeys.AnnotationTypeKey())
                    {
                        rawText = text;
                        // Only the last dotted segment is kept, so "a.b.Kind" becomes "Kind".
                        if (rawText.Contains('.'))
                        {
                            string[] parts = rawText.Split('.', System.StringSplitOptions.None);
                            rawText = parts[parts.Length - 1];
                        }
                    }
                    else if (keyName == Core2.ResourceKeys.AnnotationCommentKey())
                    {
                        commentText = text;
                    }
                    else if (keyName == Core2.ResourceKeys.AnnotationForeignKey())
                    {
                        foreignKeyText = text;
                    }
                }
                // All three of default, type and comment must be present. Otherwise none of the
                // four required fields is set. The foreign key is applied on its own, independent
                // of this check.
                if (!string.IsNullOrEmpty(defaultText) && !string.IsNullOrEmpty(rawText) && !string.IsNullOrEmpty(commentText))
                {
                    IsRequired = true;
                    RawValue = rawText;
                    DefaultValue = CaseConverter.LowerFirstLetter(defaultText);
                    Comment = commentText;
                }
                if (!string.IsNullOrEmpty(foreignKeyText))
                {
                    ForeignKey = foreignKeyText;
                }
            }
        }

        /// <summary>
        /// When useCaption is true, required columns still use Label and all other columns use
        /// DisplayName. When it is false, the result is always Label.
        /// </summary>
        internal string ResolveName(bool useCaption)
        {
            if (useCaption)
            {
                if (IsRequired)
                {
                    return Label;
                }
                return DisplayName;
            }
            return Label;
        }

        /// <summary>
        /// The useCaption argument is not used; the result is always DefaultValue.
        /// </summary>
        internal object ResolveValue(bool useCaption)
        {
            return DefaultValue;
        }

        internal string GetQualifiedKey()
        {
            // Declaration must be set, since its Name forms the key.
            return Core2.ResourceKeys.KeyPrefix() + CaseConverter.LowerFirstLetter(Declaration.Name);
        }

        internal string GetTextValue()
        {
            return CaseConverter.UpperFirstLetter(RawValue);
        }

        internal string GetPrefixedValue()
        {
            return Core2.ResourceKeys.KeyPrefix() + CaseConverter.LowerFirstLetter(RawValue);
        }

        internal bool IsRequired
        {
            get { return isRequired; }
            set { isRequired = value; }
        }

        internal bool IsIdentity
        {
            get { return isIdentity; }
            set { isIdentity = value; }
        }

        internal string RawValue
        {
            get { return rawValue; }
            set { rawValue = value; }
        }

        internal string DefaultValue
        {
            get { return defaultValue; }
            set { defaultValue = value; }
        }

        internal string Comment
        {
            get { return comment; }
            set { comment = value; }
        }

        public ColumnDefinition()
        {
        }
    }
}
