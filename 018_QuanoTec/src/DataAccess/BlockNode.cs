/*
 * Defines the node types of a template tree, each overriding up to four hooks: Evaluate computes a
 * value against a DataNode context, Render writes text to a TextWriter, Matches tests a condition,
 * and Emit writes the node out through an ITemplateWriter with a WriterContext. Block, loop,
 * choose and while nodes drive their ChildTags in order. Pipeline, function-call and variable
 * nodes pass a value from one element to the next. During Emit, the shared WriterContext.ValueOpen
 * flag lets an outer node write the surrounding opening and closing output while nested
 * assignment, pipeline and variable nodes skip theirs. Partial and reference nodes resolve names
 * through resolvers on the context when those are set.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using Storage;
using Services;
using ActionRoutes;
using DataAccess;
using Bindings;

using a = Core2;
namespace DataAccess
{
    // IfTag : ZmIfTag
    internal partial class BlockNode : SerializerBase
    {
        /// <summary>
        /// Holds the condition tag. Matches delegates to it, and Emit writes it between the opening
        /// and the end tag unless the node is in block form.
        /// </summary>
        private Tag body;

        internal virtual Tag Body
        {
            get { return body; }
            set { body = value; }
        }

        /// <summary>
        /// A single child's value is returned as is, so it need not be a string. Any other count,
        /// including zero, renders the children into a StringWriter and returns the joined text, so
        /// no children gives an empty string.
        /// </summary>
        internal override object Evaluate(DataNode c)
        {
            if (ChildTags().Count == 1)
                return ChildTags()[0].Evaluate(c);

            using (System.IO.StringWriter i = new System.IO.StringWriter())
            {
                for (int l = 0; l < ChildTags().Count; l++)
                    ChildTags()[l].Render(c, i);
                return i.ToString();
            }
        }

        /// <summary>
        /// Writes every child in order without checking Matches. Whoever picks this block, such as
        /// a ChooseNode, decides whether it applies.
        /// </summary>
        internal override void Render(DataNode c, System.IO.TextWriter e)
        {
            for (int i = 0; i < ChildTags().Count; i++)
            {
                ChildTags()[i].Render(c, e);
            }
        }

        internal override void Emit(WriterContext c, ITemplateWriter e)
        {
            e.WriteLine();
            // IsBlockForm is checked before IsElseIf, so a block-form node never takes the else-if
            // key. The same string is later passed to WriteEndTag so the opening and closing
            // agree.
            string i = IsBlockForm ? a.ResourceKeys.ahvk() : IsElseIf ? a.ResourceKeys.ahvx() : a.ResourceKeys.bejs();
            e.WriteText(i);
            // While ValueOpen is true, nested assignment, pipeline and variable nodes skip their own
            // opening and closing output. It is cleared before the end tag so the children emitted
            // afterwards write theirs.
            c.ValueOpen = true;
            // In block form Body is never emitted, only an optional break and WriteValue.
            // AlwaysBlockNode is the subclass that turns this on.
            if (IsBlockForm)
            {
                e.WriteOptionalBreak();
                e.WriteValue();
            }
            else
            {
                // An else-if writes an end tag in place of the break and start tag that a plain
                // conditional writes before its text.
                if (IsElseIf)
                {
                    e.WriteEndTag();
                }
                else
                {
                    e.WriteOptionalBreak();
                    e.WriteStartTag();
                }
                e.WriteText();
                Body.Emit(c, e);
                e.WriteRaw();
            }
            e.WriteIndent();
            c.ValueOpen = false;
            e.WriteEndTag(i);
            e.WriteLine();
            int h;
            // Children are emitted after the end tag and after ValueOpen is cleared, so nested
            // nodes write their own opening and closing output.
            for (h = 0; h < ChildTags().Count; h++)
            {
                ChildTags()[h].Emit(c, e);
            }
        }

        /// <summary>
        /// The result comes entirely from the body tag. AlwaysBlockNode overrides this to return
        /// true.
        /// </summary>
        internal override bool Matches(DataNode c)
        {
            return this.body.Matches(c);
        }

        /// <summary>
        /// Subclasses override this. Returning true switches Emit to the first resource key and
        /// skips emitting Body.
        /// </summary>
        internal virtual bool IsBlockForm
        {
            get { return false; }
        }
    }

    /// <summary>
    /// Does nothing at run time: Evaluate returns null, Matches is false and Render writes nothing.
    /// Its Text only appears in Emit output.
    /// </summary>
    internal class LiteralNode : SerializerBase
    {
        private string text;

        internal override object Evaluate(DataNode c)
        {
            return null;
        }

        internal override bool Matches(DataNode c)
        {
            return false;
        }

        internal override void Render(DataNode c, System.IO.TextWriter e)
        {
        }

        internal string Text
        {
            get { return text; }
            set { text = value; }
        }

        internal override void Emit(WriterContext c, ITemplateWriter e)
        {
            e.WriteText(Text);
        }
    }

    /// <summary>
    /// Evaluates an expression. Each child's value becomes one token in child order, and TextNode2
    /// children are turned into operators. The token array goes through ReorderTokens and then
    /// EvaluatePostfix. For children that evaluate to 1, a TextNode2 "+", and 2, the array is [1,
    /// operator for "+", 2].
    /// </summary>
    internal class ListNode : SerializerBase
    {
        internal override object Evaluate(DataNode c)
        {
            object[] tokens = new object[ChildTags().Count];
            for (int i = 0; i < ChildTags().Count; i++)
            {
                // The TextNode2 value is its source text, trimmed only when the context's
                // IsTrimText is set. That text is then mapped by SymbolToOperator.
                if (ChildTags()[i] is TextNode2)
                    tokens[i] = OperatorMapper.SymbolToOperator(ChildTags()[i].Evaluate(c).ToString());
                else
                    tokens[i] = ChildTags()[i].Evaluate(c);
            }
            return ExpressionEvaluator.EvaluatePostfix(ExpressionEvaluator.ReorderTokens(tokens));
        }

        internal override void Emit(WriterContext c, ITemplateWriter e)
        {
            for (int i = 0; i < ChildTags().Count; i++)
            {
                // Operator text gets whitespace written on both sides, so emitted operators stay
                // apart from their operands.
                bool m = ChildTags()[i] is TextNode2;
                if (m)
                    e.WriteWhiteSpace();
                ChildTags()[i].Emit(c, e);
                if (m)
                    e.WriteWhiteSpace();
            }
        }
    }

    /// <summary>
    /// Loops over a collection taken from Body. For each item it binds Variable and a running
    /// counter, then renders the children.
    /// </summary>
    internal class ForEachNode : SerializerBase
    {
        private string variable;
        private Tag body;

        internal string Variable
        {
            get { return variable; }
            set { variable = value; }
        }

        internal Tag Body
        {
            get { return body; }
            set { body = value; }
        }

        /// <summary>
        /// Unlike AssignNode, this sets and clears ValueOpen unconditionally. Variable is written
        /// raw before Body and encoded after it. The children are emitted after the end tag with
        /// ValueOpen already false.
        /// </summary>
        internal override void Emit(WriterContext c, ITemplateWriter e)
        {
            e.WriteLine();
            e.WriteBreak();
            c.ValueOpen = true;

            e.WriteDefaultPrefix(c);

            e.WriteRaw(Variable);
            Body.Emit(c, e);
            e.WriteEncoded(Variable);

            c.ValueOpen = false;
            e.WriteEndTag(a.ResourceKeys.aift());

            for (int i = 0; i < ChildTags().Count; i++)
            {
                ChildTags()[i].Emit(c, e);
            }

            e.WriteValue(c);
        }

        /// <summary>
        /// A collection resolver on the context takes precedence over TemplateMembers.Enumerate.
        /// When the collection is null, nothing is written.
        /// </summary>
        private void GetForeachVariable(object value, DataNode c, System.IO.TextWriter e)
        {
            System.Collections.IEnumerable collection;
            if (c.GetCollectionResolver() != null)
            {
                collection = c.GetCollectionResolver()(c, value);
            }
            else
            {
                collection = TemplateMembers.Enumerate(value);
            }

            if (collection != null)
            {
                // One child context is created before the loop and reused. A value set in one pass
                // stays visible in the next until it is overwritten. The loop variables are set on
                // this child, not on c.
                var newContext = DataNode.CreateChild(c);
                var iterator = collection.GetEnumerator();
                var i = 0;
                while (iterator.MoveNext())
                {
                    // The counter is incremented before it is stored, so it is 1-based. Three
                    // items give the children counter values 1, 2 and 3.
                    i++;
                    newContext.GetVariables().Set(this.variable, iterator.Current);
                    newContext.GetVariables().Set(a.ResourceKeys.boku(), i);
                    for (int q = 0; q < ChildTags().Count; q++)
                    {
                        ChildTags()[q].Render(newContext, e);
                    }
                }
            }
        }

        //实现写入TextWriter
        internal override void Render(DataNode c, System.IO.TextWriter e)
        {
            // Without a Body nothing is rendered.
            if (Body != null)
            {
                GetForeachVariable(Body.Evaluate(c), c, e);
            }
        }

        //直接返回字符串
        internal override object Evaluate(DataNode c)
        {
            // Collects the loop output as a string. An empty collection yields an empty string.
            using (System.IO.StringWriter str = new System.IO.StringWriter())
            {
                GetForeachVariable(Body.Evaluate(c), c, str);
                return str.ToString();

            }
        }
    }

    internal class WhileNode : SerializerBase
    {
        private Tag init;
        private Tag condition;
        private Tag step;

        internal Tag Init
        {
            get { return init; }
            set { init = value; }
        }

        internal Tag Condition
        {
            get { return condition; }
            set { condition = value; }
        }

        internal Tag Step
        {
            get { return step; }
            set { step = value; }
        }

        internal override object Evaluate(DataNode c)
        {
            using (System.IO.StringWriter i = new System.IO.StringWriter())
            {
                Run(c, i);
                return i.ToString();
            }
        }

        internal override void Render(DataNode c, System.IO.TextWriter e)
        {
            Run(c, e);
        }

        /// <summary>
        /// Init is evaluated once, then the condition is tested before every pass. Each pass
        /// renders the children and then evaluates Step. If Condition matches on the first three
        /// tests and fails on the fourth, the children render three times and Step runs three
        /// times.
        /// </summary>
        private void Run(DataNode c, System.IO.TextWriter e)
        {
            // Init, the condition, the children and Step all share context c. Variables that Init
            // assigns are therefore visible to the condition and the body.
            init.Evaluate(c);
            // With no Condition the loop is not entered, and the children never render.
            bool running = condition != null && condition.Matches(c);
            while (running)
            {
                for (int l = 0; l < ChildTags().Count; l++)
                {
                    ChildTags()[l].Render(c, e);
                }
                if (step != null)
                {
                    step.Evaluate(c);
                }
                running = condition == null || condition.Matches(c);
            }
        }
    }

    internal class ChooseNode : SerializerBase
    {
        /// <summary>
        /// Returns the Evaluate result of the first child whose Matches is true, or null. With
        /// three children only the first two are tested. A lone child is never tested, so the
        /// result is null.
        /// </summary>
        internal override object Evaluate(DataNode c)
        {
            //只执行到if-tag[Count-1]
            for (int i = 0; i < ChildTags().Count - 1; i++)
            {
                if (ChildTags()[i].Matches(c))
                {
                    return ChildTags()[i].Evaluate(c);
                }
            }
            return null;
        }

        internal override void Emit(WriterContext c, ITemplateWriter e)
        {
            // Unlike Evaluate, every child is emitted, including the last one.
            for (int i = 0; i < ChildTags().Count; i++)
            {
                ChildTags()[i].Emit(c, e);
            }
        }
    }

    internal class JoinNode : SerializerBase
    {
        private Tag operand;

        internal Tag Operand
        {
            get { return operand; }
            set { operand = value; }
        }

        /// <summary>
        /// Uses the operand value's ToString as the partial name and the context culture to read
        /// the partial's text through PartialFiles.ReadPartial. A null value gives null.
        /// </summary>
        private string Exec(object value, DataNode c)
        {
            if (value != null)
            {
                IEnumerable<string> tempFormats;

                // A null or empty GetLayout() leaves the format list as PartialNameFormats() returns it. Otherwise the
                // list is narrowed with GetLayout().
                if (string.IsNullOrEmpty(c.GetLayout()))
                {
                    tempFormats = ComparisonOptions.PartialNameFormats();
                }
                else
                {
                    tempFormats = PartialFiles.InLayout(ComparisonOptions.PartialNameFormats(), c.GetLayout());
                }

                return PartialFiles.ReadPartial(tempFormats, value.ToString(), c.GetCulture());
            }

            return null;
        }

        internal override object Evaluate(DataNode c)
        {
            // The operand is evaluated against the current context before any lookup.
            object v = this.operand.Evaluate(c);

            return Exec(v, c);
        }
    }

    /// <summary>
    /// Evaluates to null, never matches, and prints as an empty string.
    /// </summary>
    internal class EmptyNode : SerializerBase
    {
        internal override object Evaluate(DataNode c)
        {
            return null;
        }

        internal override bool Matches(DataNode c)
        {
            return false;
        }

        public override string ToString()
        {
            return string.Empty;
        }
    }

    internal class AssignNode : SerializerBase
    {
        private string variableName;
        private Tag assignedValue;

        internal string VariableName
        {
            get { return variableName; }
            set { variableName = value; }
        }

        internal Tag Value
        {
            get { return assignedValue; }
            set { assignedValue = value; }
        }

        internal override object Evaluate(DataNode c)
        {
            // The right-hand side is evaluated first against the current context, so it can read
            // the variable's earlier value.
            object v = Value.Evaluate(c);
            // Define runs only when TryAssign reports false. The node yields null, so Render produces no
            // text.
            if (!c.GetVariables().TryAssign(VariableName, v))
            {
                c.GetVariables().Define(VariableName, v);
            }
            return null;
        }

        internal override void Render(DataNode c, System.IO.TextWriter e)
        {
            // The null from Evaluate is discarded, so rendering an assignment only changes
            // variables.
            Evaluate(c);
        }

        internal override void Emit(WriterContext c, ITemplateWriter e)
        {
            // Only a node that finds ValueOpen false writes the break and the closing part and then
            // resets ValueOpen. A nested assignment therefore leaves the enclosing state untouched.
            bool include = c.ValueOpen;
            if (!include)
            {
                e.WriteLine();
                e.WriteBreak();
                c.ValueOpen = true;
            }
            // The variable name goes to the writer both before and after the value's own output.
            e.WriteValue(this.variableName);
            Value.Emit(c, e);
            e.WriteStartTag(this.variableName);
            if (!include)
            {
                c.ValueOpen = false;
                e.WriteEncoded();
            }
        }
    }
}

namespace Bindings
{
    /// <summary>
    /// Always matches and reports block form, so its Emit writes neither the condition body nor an
    /// else-if end tag.
    /// </summary>
    internal class AlwaysBlockNode : BlockNode
    {
        internal override bool Matches(DataNode c)
        {
            return true;
        }

        internal override bool IsBlockForm
        {
            get { return true; }
        }
    }

    internal class FunctionCallNode : ElementContext
    {
        private string functionName;

        internal string FunctionName
        {
            get { return functionName; }
            set { functionName = value; }
        }

        /// <summary>
        /// All arguments are evaluated first, then the name is looked up among the context
        /// variables. Only a VariadicInvoker is called. A missing name or any other type gives
        /// null, and the arguments are still evaluated.
        /// </summary>
        internal override object Evaluate(DataNode context)
        {
            object[] args = new object[ChildTags().Count];
            for (int i = 0; i < ChildTags().Count; i++)
                args[i] = ChildTags()[i].Evaluate(context);

            var methodObj = context.GetVariables().Get(functionName);
            if (methodObj != null && methodObj is VariadicInvoker)
                return (methodObj as VariadicInvoker).Invoke(args);

            return null;
        }

        internal override void Emit(WriterContext c, ITemplateWriter e)
        {
            // When the writer's RenderTag reports true, it has handled the node and nothing else
            // is written.
            if (e.RenderTag(c, this)) return;

            this.EmitCall(c, e, this.FunctionName, this.ChildTags());
        }

        internal virtual void EmitCall(WriterContext c, ITemplateWriter e, string method, Collection<Tag> args)
        {
            // The flag from EmitPrefix is passed to EmitSuffix, so the two calls bracket the name
            // and the argument list.
            bool bIsMemberMethod = base.EmitPrefix(c, e);
            e.WriteString(method);
            e.WriteBegin();
            this.EmitArguments(c, e, args);
            e.WriteEnd();
            base.EmitSuffix(c, e, bIsMemberMethod);
        }

        /// <summary>
        /// Writes the arguments separated by commas. Three arguments produce a0, comma, a1, comma,
        /// a2. None produce nothing between WriteBegin and WriteEnd.
        /// </summary>
        internal virtual void EmitArguments(WriterContext c, ITemplateWriter e, Collection<Tag> args)
        {
            if (args.Count > 0)
            {
                args[0].Emit(c, e);
                for (int i = 1; i < args.Count; i++)
                {
                    e.WriteComma();
                    args[i].Emit(c, e);
                }
            }
        }

        /// <summary>
        /// The member-call form used by pipelines. CallMethod is tried first, and any non-null
        /// result is returned. A null result falls back to a member of that name, which is called
        /// only if it is a VariadicInvoker. A null from yields null.
        /// </summary>
        internal override object Evaluate(object from, DataNode context)
        {
            if (from != null)
            {
                object[] parameters = new object[this.ChildTags().Count];
                for (int i = 0; i < this.ChildTags().Count; i++)
                {
                    parameters[i] = this.ChildTags()[i].Evaluate(context);
                }

                object re = TemplateMembers.CallMethod(from, functionName, parameters);
                if (re != null)
                    return re;

                re = TemplateMembers.GetMember(from, functionName);
                if (re != null && re is VariadicInvoker)
                    return (re as VariadicInvoker).Invoke(parameters);
            }
            return null;
        }
    }

    internal class PartialNode : TextSerializer
    {
        private Tag target;

        internal Tag Target
        {
            get { return target; }
            set { target = value; }
        }

        internal override object Evaluate(DataNode c)
        {
            using (System.IO.StringWriter w = new System.IO.StringWriter())
            {
                Render(c, w);
                return w.ToString();
            }
        }

        /// <summary>
        /// Target gives the partial's name. Exec either writes the renderer output directly or
        /// stores text with SetOutputText, and then SerializeTo runs.
        /// </summary>
        internal override void Render(DataNode c, System.IO.TextWriter e)
        {
            object value = Target.Evaluate(c);
            Exec(value, c, e);
            base.SerializeTo(c, e);
        }

        private void Exec(object value, DataNode c, System.IO.TextWriter e)
        {
            // Every child is evaluated. Index 1 becomes the start separator and pairs from index 2
            // on become named arguments. Index 0 is not read here.
            object[] prarr = GetParameters(c);
            Dictionary<string, object> args = GetArgTagsDictionary(prarr);
            object startSeperator = null;
            if (prarr.Length > 1)
                startSeperator = prarr[1];
            if (value != null)
            {
                // The narrowed format list is only used by the ReadPartial branch. A partial
                // renderer on the context receives the raw name instead.
                IEnumerable<string> tempFormats;

                if (string.IsNullOrEmpty(c.GetLayout()))
                {
                    tempFormats = ComparisonOptions.PartialNameFormats();
                }
                else
                {
                    tempFormats = PartialFiles.InLayout(ComparisonOptions.PartialNameFormats(), c.GetLayout());
                }

                if (c.GetPartialRenderer() != null)
                {
                    string str = c.GetPartialRenderer()(c, value.ToString(), startSeperator, args);
                    e.Write(str);
                }
                else
                {
                    SetOutputText(PartialFiles.ReadPartial(tempFormats, value.ToString(), c.GetCulture()));
                }
            }
        }

        /// <summary>
        /// Pairs values from index 2 as name, value. [x, sep, "a", 1, "b", 2] gives {a:1, b:2}.
        /// With five values only index 2 and 3 pair, and index 4 is ignored. Fewer than four values
        /// give an empty map. A duplicate name makes Dictionary.Add throw, and a non-string name
        /// fails the cast.
        /// </summary>
        private Dictionary<string, object> GetArgTagsDictionary(object[] values)
        {
            Dictionary<string, object> argTags = new Dictionary<string, object>();
            if (values.Length >= 4)
                for (int i = 2; i < values.Length - 1; i += 2)
                {
                    string name = (string)values[i];
                    object o = values[i + 1];
                    argTags.Add(name, o);
                }
            return argTags;
        }

        /// <summary>
        /// Same index rule as the value version, but names come from StringValueNode constants. A
        /// name tag of any other type fails the cast.
        /// </summary>
        private Dictionary<string, Tag> GetArgTagsDictionary(Collection<Tag> tags)
        {
            Dictionary<string, Tag> argTags = new Dictionary<string, Tag>();
            if (tags.Count >= 4)
                for (int i = 2; i < tags.Count - 1; i += 2)
                {
                    string name = ((StringValueNode)tags[i]).GetConstant();
                    Tag t = tags[i + 1];
                    argTags.Add(name, t);
                }
            return argTags;
        }

        private object[] GetParameters(DataNode c)
        {
            object[] prarr = new object[this.ChildTags().Count];
            for (int i = 0; i < this.ChildTags().Count; i++)
            {
                prarr[i] = this.ChildTags()[i].Evaluate(c);
            }
            return prarr;
        }

        /// <summary>
        /// The name is evaluated and trimmed at emit time. It is added to PartialNames after the
        /// call is written, so later stages can find each referenced partial.
        /// </summary>
        internal override void Emit(WriterContext c, ITemplateWriter e)
        {
            string name = Target.Evaluate(c).ToString().Trim();
            Dictionary<string, Tag> args = GetArgTagsDictionary(this.ChildTags());
            Tag startSeperator = null;
            if (this.ChildTags().Count > 1)
                startSeperator = this.ChildTags()[1];

            e.WriteTagCall(c, name, startSeperator, args);
            c.PartialNames.Add(name);
        }
    }

    internal class ReferenceNode : TextSerializer
    {
        private Tag target;

        internal Tag Target
        {
            get { return target; }
            set { target = value; }
        }

        internal override object Evaluate(DataNode c)
        {
            using (System.IO.StringWriter w = new System.IO.StringWriter())
            {
                Render(c, w);
                return w.ToString();
            }
        }

        internal override void Render(DataNode c, System.IO.TextWriter e)
        {
            Exec(target, c, e);
            base.SerializeTo(c, e);
        }

        private void Exec(Tag tag, DataNode c, System.IO.TextWriter e)
        {
            // The name defaults to a fixed resource key when there is no target. Output is written
            // only when the context has a reference resolver. Otherwise Exec writes nothing.
            string name = a.ResourceKeys.ajxh();
            if (tag != null)
            {
                name = tag.Evaluate(c).ToString().Trim();
            }
            if (c.GetReferenceResolver() != null)
            {
                string str = c.GetReferenceResolver()(c, name);
                e.Write(str);
            }
        }

        internal override void Emit(WriterContext c, ITemplateWriter e)
        {
            // Picks the name the same way as Exec, so emitted and rendered references agree.
            string name = a.ResourceKeys.ajxh();
            if (Target != null)
            {
                name = Target.Evaluate(c).ToString().Trim();
            }
            e.WriteValue(c, name);
        }
    }

    internal class PipelineNode : ElementContext
    {
        /// <summary>
        /// The first child is evaluated normally, and each later child receives the previous value
        /// through Evaluate(from, c). A null stops the chain and is returned. For VariableNode
        /// children x then y, the result is member y of variable x.
        /// </summary>
        internal override object Evaluate(DataNode c)
        {
            if (ChildTags().Count > 0)
            {
                object value = ChildTags()[0].Evaluate(c);
                // Every child after the first must be an ElementContext, or the cast throws.
                for (int i = 1; i < ChildTags().Count && value != null; i++)
                {
                    value = ((ElementContext)ChildTags()[i]).Evaluate(value, c);
                }
                return value;
            }
            return null;
        }

        internal override object Evaluate(object from, DataNode c)
        {
            // When a starting value is given, every child, the first included, is treated as a
            // step on it.
            object value = from;
            for (int i = 0; i < ChildTags().Count && value != null; i++)
            {
                value = ((ElementContext)ChildTags()[i]).Evaluate(value, c);
            }
            return value;
        }

        internal override void Emit(WriterContext c, ITemplateWriter e)
        {
            // The same hasMarker is passed to WriteValue and WriteBoolCondition, so the opening
            // and closing match.
            bool hasMarker = SourceToken() != null && SourceToken().GetTokenType() == ComparisonOptions.TokenTypeOf(a.ResourceKeys.aptn());
            bool include = c.ValueOpen;
            if (!include)
            {
                e.WriteValue(hasMarker);
                c.ValueOpen = true;
            }
            if (ChildTags().Count > 0)
            {
                ChildTags()[0].Emit(c, e);
                for (int i = 1; i < ChildTags().Count; i++)
                {
                    ElementContext element = (ElementContext)ChildTags()[i];
                    // Sets IsMember on the node itself, and it stays set for later emits of the
                    // same tree.
                    if (element is VariableNode)
                    {
                        ((VariableNode)element).IsMember = true;
                    }
                    // Each element after the first is bracketed by WriteTypeDeclaration and
                    // WriteTypeEnd with the pipeline and the element.
                    e.WriteTypeDeclaration(this, element);
                    element.Emit(c, e);
                    e.WriteTypeEnd(this, element);
                }
            }
            if (!include)
            {
                c.ValueOpen = false;
                e.WriteBoolCondition(hasMarker);
            }
        }
    }

    internal partial class VariableNode : ElementContext
    {
        private string variableName;

        internal string VariableName
        {
            get { return variableName; }
            set { variableName = value; }
        }

        internal override object Evaluate(DataNode c)
        {
            // Looks the name up among the context variables.
            return c.GetVariables().Get(variableName);
        }

        internal override object Evaluate(object value, DataNode c)
        {
            // Member access for a pipeline step: a null input yields null without a lookup.
            if (value == null)
                return null;
            return TemplateMembers.GetMember(value, variableName);
        }

        internal override void Emit(WriterContext c, ITemplateWriter e)
        {
            bool hasMarker = SourceToken() != null && SourceToken().GetTokenType() == ComparisonOptions.TokenTypeOf(a.ResourceKeys.aptn());
            // Writes the opening and closing only when no enclosing node has opened a value.
            if (!c.ValueOpen)
            {
                e.WriteValue(hasMarker);
            }

            string varname = this.variableName;
            // When IsMember is true the name is written as stored, without mapping through the writer.
            if (!IsMember)
            {
                varname = e.GetVariable(this.variableName);
            }
            e.WriteString(varname);

            if (!c.ValueOpen)
            {
                e.WriteBoolCondition(hasMarker);
            }
        }
    }
}

namespace Services
{
    internal class ObjectValueNode : ConverterBase<ValueType>
    {
        /// <summary>
        /// Writes the constant's ToString. A null constant writes nothing.
        /// </summary>
        internal override void Emit(WriterContext c, ITemplateWriter e)
        {
            if (this.GetConstant() != null)
                e.WriteString(this.GetConstant().ToString());
        }
    }

    internal class StringValueNode : ConverterBase<string>
    {
        internal override bool Matches(DataNode c)
        {
            // True only for a non-null, non-empty string, so both "" and null fail as conditions.
            return !string.IsNullOrEmpty(this.GetConstant());
        }

        internal override void Emit(WriterContext c, ITemplateWriter e)
        {
            if (this.GetConstant() != null)
                e.WriteSection(c, this.GetConstant().ToString());
        }
    }
}

namespace ActionRoutes
{
    //文本或者注释
    internal class TextNode2 : Tag
    {
        internal override object Evaluate(DataNode c)
        {
            // When IsTrimText is set, the text is trimmed and a null ToString becomes an empty string.
            // Otherwise null may be returned.
            if (c.IsTrimText())
            {
                return (this.ToString() ?? string.Empty).Trim();
            }
            return this.ToString();
        }

        /// <summary>
        /// Applies the same trimming as Evaluate. A null text is passed to Write unchanged.
        /// </summary>
        internal override void Render(DataNode c, System.IO.TextWriter e)
        {
            var literalText = this.ToString();
            if (c.IsTrimText() && literalText != null)
            {
                literalText = literalText.Trim();
            }
            e.Write(literalText);
        }

        /// <summary>
        /// The text comes from the source token, so Evaluate, Render and Emit all start from the
        /// same string.
        /// </summary>
        public override string ToString()
        {
            return this.SourceToken().ToString();
        }

        internal override void Emit(WriterContext c, ITemplateWriter e)
        {
            // Trimming follows the WriterContext's IsTrimText, just as Render follows the
            // DataNode's.
            var literalText = this.ToString();
            if (c.IsTrimText() && literalText != null)
            {
                literalText = literalText.Trim();
            }
            e.WriteString(literalText);
        }
    }
}
