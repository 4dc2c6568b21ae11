/*
 * Holds one expression operand as five strings and dispatches on Kind in two ways. WriteCode emits
 * the operand directly as source text for the writer's language, while CreateFrom reads a stored
 * record and BuildModel turns it into a matching node created through the flow model register,
 * given registry defaults and the operand's values. Both dispatches compare Kind against fixed
 * keys in sequence and stop at the first match; an unrecognized Kind writes nothing or yields
 * null. Several kinds register Text as a variable in the TypeRegistry while building their node.
 */
using QuanoTec.Sys.GenCode;
using DallaRen;
using com.jalvanix.ixritec.appcom.common.framework;
using ActionModels;
using App.Export;
using CodeGen.Pages;
using Core2;
using DataAccess2;
using PageGeneration;
using NodeBase = CodeGen.Pages.NodeBase;

namespace Nodes
{
    /// <summary>
    /// 表达式操作数数据模型
    /// </summary>
    class Operand : ModelBase2
    {
        /// <summary>
        /// Kind selects the branch in both WriteCode and BuildModel; the other four fields are used
        /// or ignored depending on it.
        /// </summary>
        public string Kind { get; set; }

        public string Text { get; set; }

        public string Target { get; set; }

        public string FunctionName { get; set; }

        public string ScopeName { get; set; }

        internal override void ReadFields(IGetData data)
        {
            base.ReadFields(data);
            Kind = data.GetStringValue(ResourceKeys.anfy());
            Text = data.GetStringValue(ResourceKeys.aydk());
            Target = data.GetStringValue(ResourceKeys.boeo());
            FunctionName = data.GetStringValue(ResourceKeys.boep());
            ScopeName = data.GetStringValue(ResourceKeys.boeq());
        }

        internal override void WriteFields(ISetData data)
        {
            // Null or empty fields are saved as a fixed fallback string rather than null, and the
            // base fields are written after this class's own, the reverse of ReadFields, which
            // reads the base first.
            data.SetValue(ResourceKeys.anfy(), string.IsNullOrEmpty(Kind) ? ResourceKeys.ahpr() : Kind);
            data.SetValue(ResourceKeys.aydk(), string.IsNullOrEmpty(Text) ? ResourceKeys.ahpr() : Text);
            data.SetValue(ResourceKeys.boeo(), string.IsNullOrEmpty(Target) ? ResourceKeys.ahpr() : Target);
            data.SetValue(ResourceKeys.boep(), string.IsNullOrEmpty(FunctionName) ? ResourceKeys.ahpr() : FunctionName);
            data.SetValue(ResourceKeys.boeq(), string.IsNullOrEmpty(ScopeName) ? ResourceKeys.ahpr() : ScopeName);
            base.WriteFields(data);
        }

        internal virtual void WriteCode(LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
        {
            bool isJavaScript = writer.Language == LanguageType.JavaScript;
            // For this one kind outside JavaScript, a namespace built from ScopeName and
            // FunctionName is registered before any text; both must be non-empty.
            if (!isJavaScript && Kind == ResourceKeys.alqa() && !string.IsNullOrEmpty(ScopeName) && !string.IsNullOrEmpty(FunctionName))
            {
                writer.RegisterNameSpace(options.CreateNameSpace(ScopeName, FunctionName));
            }

            // These three kinds write Text unchanged.
            if (Kind == ResourceKeys.ajup() || Kind == ResourceKeys.alpx() || Kind == ResourceKeys.alfj())
            {
                writer.WriteString(Text);
                return;
            }
            if (Kind == ResourceKeys.alpw())
            {
                // This kind and the next wrap Text in a matching pair of delimiter strings, a
                // different pair for each kind.
                writer.WriteString(ResourceKeys.aiww() + Text + ResourceKeys.aiww());
                return;
            }
            if (Kind == ResourceKeys.bjsn())
            {
                writer.WriteString(ResourceKeys.aiyr() + Text + ResourceKeys.aiyr());
                return;
            }
            if (Kind == ResourceKeys.alpy() || Kind == ResourceKeys.alpz())
            {
                // JavaScript wraps Text in delimiters specific to each of the two kinds; other
                // languages write the name as qualified by the writer.
                if (isJavaScript)
                {
                    if (Kind == ResourceKeys.alpz())
                    {
                        writer.WriteString(ResourceKeys.bjwm() + Text + ResourceKeys.atbh());
                        return;
                    }
                    writer.WriteString(ResourceKeys.bjwl() + Text + ResourceKeys.apqo());
                    return;
                }
                writer.WriteString(writer.QualifyName(Text));
                return;
            }
            if (Kind == ResourceKeys.alqa())
            {
                // Emits a return expression naming FunctionName, with no further arguments.
                writer.WriteReturnExpression(FunctionName, null, null);
                return;
            }
            if (Kind == ResourceKeys.alqb())
            {
                writer.WriteKeyValue(Text, Target);
                return;
            }
            if (Kind == ResourceKeys.ajay())
            {
                // Target becomes the single call parameter, FunctionName the called name and Text
                // the third argument to WriteQualifiedCall.
                writer.WriteQualifiedCall(FunctionName, new ParamInfo[] { new ParamInfo(Target, true) }, Text, false);
                return;
            }
            if (Kind == ResourceKeys.awvw())
            {
                if (isJavaScript)
                {
                    writer.WriteString(ResourceKeys.boer());
                    return;
                }
                // Outside JavaScript the namespace is registered first, under the same key the
                // qualified access that follows uses.
                writer.RegisterNameSpace(options.CreateTertiaryNameSpace(ResourceKeys.auzn()));
                writer.WriteQualifiedAccess(ResourceKeys.bmzy(), null, ResourceKeys.auzn(), false);
                return;
            }
            // These two kinds write fixed strings regardless of Text.
            if (Kind == ResourceKeys.awuv())
            {
                writer.WriteString(ResourceKeys.ahxn());
                return;
            }
            if (Kind == ResourceKeys.boes())
            {
                writer.WriteString(ResourceKeys.ahvp());
                return;
            }
            // For this kind the language picks between two fixed strings.
            if (Kind == ResourceKeys.aitf())
            {
                if (isJavaScript)
                {
                    writer.WriteString(ResourceKeys.boet());
                    return;
                }
                writer.WriteString(ResourceKeys.boeu());
            }
        }

        /// <summary>
        /// Reads a stored operand record and converts it to a node; the result is null when Kind
        /// matches none of the recognized values.
        /// </summary>
        internal static NodeBase CreateFrom(IGetData data, TypeRegistry registry)
        {
            Operand operand = new Operand();
            operand.ReadFields(data);
            return BuildModel(operand, registry);
        }

        internal static NodeBase BuildModel(Operand operand, TypeRegistry registry)
        {
            // Each branch creates a shape by key, casts it with as, applies registry defaults,
            // then copies operand values in; for example, a Kind equal to this first key yields a
            // PlainText whose text is operand.Text.
            if (operand.Kind == ResourceKeys.ajup())
            {
                PlainText plainText = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.bcvw()) as PlainText;
                plainText.ApplyDefaults(registry);
                plainText.SetText(operand.Text);
                return plainText;
            }
            if (operand.Kind == ResourceKeys.alpx())
            {
                NamedValueNode namedValue = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
                namedValue.ApplyDefaults(registry);
                // Text is registered as a variable, and the node keeps the value returned by
                // GetOrAddVariable, not the raw Text.
                namedValue.SetValue(registry.GetOrAddVariable(operand.Text));
                return namedValue;
            }
            if (operand.Kind == ResourceKeys.alfj())
            {
                LiteralBlock literal = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqgn()) as LiteralBlock;
                literal.ApplyDefaults(registry);
                literal.SetValue(operand.Text);
                return literal;
            }
            if (operand.Kind == ResourceKeys.alpw())
            {
                TextValueNode2 textValue = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.ajtx()) as TextValueNode2;
                textValue.ApplyDefaults(registry);
                textValue.SetText(operand.Text);
                return textValue;
            }
            if (operand.Kind == ResourceKeys.bjsn())
            {
                QuotedValueNode quotedValue = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.bcyb()) as QuotedValueNode;
                quotedValue.ApplyDefaults(registry);
                quotedValue.SetValue(operand.Text);
                return quotedValue;
            }
            if (operand.Kind == ResourceKeys.alpy())
            {
                Identifier2 identifier = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.awrx()) as Identifier2;
                identifier.ApplyDefaults(registry);
                identifier.SetName(operand.Text);
                return identifier;
            }
            if (operand.Kind == ResourceKeys.alpz())
            {
                QuotedText quotedText = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.bcxw()) as QuotedText;
                quotedText.ApplyDefaults(registry);
                quotedText.SetText(operand.Text);
                return quotedText;
            }
            if (operand.Kind == ResourceKeys.alqa())
            {
                SingleStringNode2 single = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.bcux()) as SingleStringNode2;
                single.ApplyDefaults(registry);
                single.Value = operand.FunctionName;
                return single;
            }
            if (operand.Kind == ResourceKeys.alqb())
            {
                PairStringNode pair = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.awre()) as PairStringNode;
                pair.ApplyDefaults(registry);
                pair.FirstValue = operand.Target;
                // Target goes to the first value and the variable registered from Text to the
                // second.
                pair.SecondValue = registry.GetOrAddVariable(operand.Text);
                return pair;
            }
            if (operand.Kind == ResourceKeys.ajay())
            {
                // Three operand fields map to three setters: Target to payload, the registered
                // Text variable to key, FunctionName to title.
                StringTripleNode triple = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqia()) as StringTripleNode;
                triple.ApplyDefaults(registry);
                triple.SetPayload(operand.Target);
                triple.SetKey(registry.GetOrAddVariable(operand.Text));
                triple.SetTitle(operand.FunctionName);
                return triple;
            }
            if (operand.Kind == ResourceKeys.awvw())
            {
                EmptyExpression empty = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.bcxv()) as EmptyExpression;
                empty.ApplyDefaults(registry);
                return empty;
            }
            if (operand.Kind == ResourceKeys.awuv())
            {
                // This kind and the next share one shape key and differ only in whether the
                // default or the alternate value is set.
                TextValueNode defaultValue = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqgt()) as TextValueNode;
                defaultValue.ApplyDefaults(registry);
                defaultValue.SetDefaultValue();
                return defaultValue;
            }
            if (operand.Kind == ResourceKeys.boes())
            {
                TextValueNode alternateValue = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqgt()) as TextValueNode;
                alternateValue.ApplyDefaults(registry);
                alternateValue.SetAlternateValue();
                return alternateValue;
            }
            if (operand.Kind == ResourceKeys.aitf())
            {
                // Terminator and empty-expression nodes take no operand values, only registry
                // defaults.
                ScriptTerminatorNode terminator = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.awry()) as ScriptTerminatorNode;
                terminator.ApplyDefaults(registry);
                return terminator;
            }
            return null;
        }
    }
}
