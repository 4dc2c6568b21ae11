using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;

namespace Storage
{
    /// <summary>
    /// Renders a partial template by name for the node being rendered.
    /// </summary>
    internal delegate string ValueFormatter(DataNode node, string name, object current, Dictionary<string, object> values);

    /// <summary>
    /// Resolves a referenced name to its text.
    /// </summary>
    internal delegate string StringResolver(DataNode node, string key);

    /// <summary>
    /// Turns a loop value into the items a foreach walks.
    /// </summary>
    internal delegate IEnumerable EnumerableResolver(DataNode node, object value);

    /// <summary>
    /// Told about every value lookup a writer emits, with the resolved path levels.
    /// </summary>
    internal delegate void ValueConvertHandler(WriterContext context, string fullKey, Tag tag, Dictionary<string, object> data);

    /// <summary>
    /// Variables of one template scope. Lookups go on to the enclosing scope when a name is not
    /// defined here.
    /// </summary>
    internal class VariableScope
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();
        private readonly VariableScope parent;

        internal VariableScope(VariableScope parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// The value of name in this or an enclosing scope, or null.
        /// </summary>
        internal object Get(string name)
        {
            for (VariableScope s = this; s != null; s = s.parent)
            {
                if (s.values.TryGetValue(name, out object value))
                {
                    return value;
                }
            }
            return null;
        }

        /// <summary>
        /// Sets name in this scope.
        /// </summary>
        internal void Set(string name, object value)
        {
            values[name] = value;
        }

        /// <summary>
        /// True when name is defined in this or an enclosing scope.
        /// </summary>
        internal bool IsDefined(string name)
        {
            for (VariableScope s = this; s != null; s = s.parent)
            {
                if (s.values.ContainsKey(name))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Assigns name in the scope that defines it. False when no scope does.
        /// </summary>
        internal bool TryAssign(string name, object value)
        {
            for (VariableScope s = this; s != null; s = s.parent)
            {
                if (s.values.ContainsKey(name))
                {
                    s.values[name] = value;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Defines name in this scope.
        /// </summary>
        internal void Define(string name, object value)
        {
            values[name] = value;
        }
    }

    /// <summary>
    /// The state a template renders against: its variables and the callbacks for partials,
    /// references and loop collections. A child context shares the callbacks and opens a new
    /// variable scope.
    /// </summary>
    internal class DataNode
    {
        private VariableScope variables;
        private bool trimText;
        private string layout;
        private ValueFormatter partialRenderer;
        private StringResolver referenceResolver;
        private EnumerableResolver collectionResolver;
        private CultureInfo culture = CultureInfo.InvariantCulture;

        internal DataNode()
        {
            variables = new VariableScope(null);
        }

        internal static DataNode CreateChild(DataNode parent)
        {
            DataNode child = new DataNode();
            child.variables = new VariableScope(parent.variables);
            child.trimText = parent.trimText;
            child.layout = parent.layout;
            child.partialRenderer = parent.partialRenderer;
            child.referenceResolver = parent.referenceResolver;
            child.collectionResolver = parent.collectionResolver;
            child.culture = parent.culture;
            return child;
        }

        /// <summary>
        /// Whether literal text is trimmed.
        /// </summary>
        internal bool IsTrimText()
        {
            return trimText;
        }

        internal void SetTrimText(bool value)
        {
            trimText = value;
        }

        internal void SetLayout(string value)
        {
            layout = value;
        }

        internal void SetPartialRenderer(ValueFormatter value)
        {
            partialRenderer = value;
        }

        internal void SetReferenceResolver(StringResolver value)
        {
            referenceResolver = value;
        }

        internal void SetCollectionResolver(EnumerableResolver value)
        {
            collectionResolver = value;
        }

        internal VariableScope GetVariables()
        {
            return variables;
        }

        /// <summary>
        /// The layout (namespace) name the template renders under.
        /// </summary>
        internal string GetLayout()
        {
            return layout;
        }

        internal ValueFormatter GetPartialRenderer()
        {
            return partialRenderer;
        }

        internal StringResolver GetReferenceResolver()
        {
            return referenceResolver;
        }

        internal EnumerableResolver GetCollectionResolver()
        {
            return collectionResolver;
        }

        internal CultureInfo GetCulture()
        {
            return culture;
        }
    }

    /// <summary>
    /// Context for emitting a template as code of another template engine.
    /// </summary>
    internal class WriterContext : DataNode
    {
        /// <summary>
        /// True while inside an expression whose opening and closing are already written.
        /// </summary>
        internal bool ValueOpen;

        /// <summary>
        /// Names of the partials the emitted template refers to.
        /// </summary>
        internal List<string> PartialNames = new List<string>();

        public string ParamString { get; set; }

        public ValueConvertHandler IOnValueConvert { get; set; }
    }

    /// <summary>
    /// Writes template nodes as the code of a target template engine.
    /// </summary>
    internal interface ITemplateWriter
    {
        void WriteLine();
        void WriteString(string text);
        void WriteWhiteSpace();
        void WriteComma();
        string GetVariable(string name);
        void WriteBreak();
        void WriteText(string pairType);
        void WriteText();
        void WriteOptionalBreak();
        void WriteValue();
        void WriteValue(bool isWhileTag);
        void WriteValue(string text);
        void WriteValue(WriterContext context);
        void WriteValue(WriterContext context, string dataText);
        void WriteBoolCondition(bool isWhileTag);
        void WriteStartTag();
        void WriteStartTag(string text);
        void WriteEndTag();
        void WriteEndTag(string pairType);
        void WriteRaw();
        void WriteRaw(string text);
        void WriteEncoded();
        void WriteEncoded(string text);
        void WriteIndent();
        void WriteBegin();
        void WriteEnd();
        void WriteDefaultPrefix(WriterContext context);
        void WriteSection(WriterContext context, string text);
        void WriteTagCall(WriterContext context, string fullKey, Tag currentTag, Dictionary<string, Tag> allDataListTags);
        bool RenderTag(WriterContext context, Bindings.FunctionCallNode node);
        void WriteTypeDeclaration(Bindings.PipelineNode pipeline, ElementContext element);
        void WriteTypeEnd(Bindings.PipelineNode pipeline, ElementContext element);
    }

    /// <summary>
    /// The source token a template node was parsed from.
    /// </summary>
    internal class TemplateToken
    {
        private readonly int type;
        private readonly string text;

        internal TemplateToken(int type, string text)
        {
            this.type = type;
            this.text = text;
        }

        internal int GetTokenType()
        {
            return type;
        }

        public override string ToString()
        {
            return text;
        }
    }

    /// <summary>
    /// A node of a parsed template. It can be evaluated to a value, rendered to text, tested as a
    /// condition, or emitted as code of another template engine.
    /// </summary>
    internal abstract class Tag
    {
        private readonly Collection<Tag> children = new Collection<Tag>();
        private TemplateToken token;

        internal Collection<Tag> ChildTags()
        {
            return children;
        }

        internal TemplateToken SourceToken()
        {
            return token;
        }

        internal void SourceToken(TemplateToken value)
        {
            token = value;
        }

        internal virtual object Evaluate(DataNode c)
        {
            return null;
        }

        /// <summary>
        /// Writes the value's text; a null value writes nothing.
        /// </summary>
        internal virtual void Render(DataNode c, TextWriter e)
        {
            object value = Evaluate(c);
            if (value != null)
            {
                e.Write(value.ToString());
            }
        }

        /// <summary>
        /// As a condition: false for null, false, zero and empty text.
        /// </summary>
        internal virtual bool Matches(DataNode c)
        {
            object value = Evaluate(c);
            if (value == null)
            {
                return false;
            }
            if (value is bool b)
            {
                return b;
            }
            if (value is string s)
            {
                return s.Length > 0;
            }
            if (value is int || value is long || value is double || value is decimal || value is float)
            {
                return System.Convert.ToDouble(value, CultureInfo.InvariantCulture) != 0d;
            }
            return true;
        }

        internal virtual void Emit(WriterContext c, ITemplateWriter e)
        {
            for (int i = 0; i < children.Count; i++)
            {
                children[i].Emit(c, e);
            }
        }
    }

    /// <summary>
    /// A node with children whose text output can also be captured as a string.
    /// </summary>
    internal abstract class SerializerBase : Tag
    {
        internal virtual object SerializeToString(DataNode node)
        {
            using (StringWriter writer = new StringWriter())
            {
                SerializeTo(node, writer);
                return writer.ToString();
            }
        }

        internal virtual void SerializeTo(DataNode node, TextWriter writer)
        {
            Render(node, writer);
        }
    }

    /// <summary>
    /// An element of a value pipeline: a name, a call or a member applied to the previous value.
    /// </summary>
    internal abstract class ElementContext : SerializerBase
    {
        /// <summary>
        /// The value of this element applied to a previous value.
        /// </summary>
        internal virtual object Evaluate(object from, DataNode c)
        {
            return null;
        }

        /// <summary>
        /// Opens a value output unless one is already open. True when this call opened it.
        /// </summary>
        internal bool EmitPrefix(WriterContext c, ITemplateWriter e)
        {
            if (c.ValueOpen)
            {
                return false;
            }
            e.WriteValue(false);
            c.ValueOpen = true;
            return true;
        }

        /// <summary>
        /// Closes the value output that EmitPrefix opened.
        /// </summary>
        internal void EmitSuffix(WriterContext c, ITemplateWriter e, bool opened)
        {
            if (opened)
            {
                c.ValueOpen = false;
                e.WriteBoolCondition(false);
            }
        }
    }

    /// <summary>
    /// A constant value node.
    /// </summary>
    internal abstract class ConverterBase<T> : Tag
    {
        private T value;

        internal T GetConstant()
        {
            return value;
        }

        internal void SetConstant(T v)
        {
            value = v;
        }

        internal virtual T GetValue(DataNode instance)
        {
            return value;
        }

        internal override object Evaluate(DataNode c)
        {
            return GetValue(c);
        }
    }

    /// <summary>
    /// The text a serializer produced, with the connection it was produced for. Handing it a
    /// writer copies the text out.
    /// </summary>
    internal class TextBuffer
    {
        private DataNode node;
        private string text;

        internal string ConnectionString { get; set; }

        internal string DataBaseType { get; set; }

        internal void SetText(string value)
        {
            text = value;
        }

        internal void SetValue(DataNode value)
        {
            node = value;
        }

        internal void SetValue(TextWriter writer)
        {
            if (writer != null && text != null)
            {
                writer.Write(text);
            }
        }
    }
}
