using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using ActionRoutes;
using Bindings;
using DataAccess;
using QuanoTec.ZmTemplate;
using Services;

namespace Storage
{
    /// <summary>
    /// A template parsed from its text, with the context it renders against. Text outside the
    /// tags (TemplateCodeWriter.OpenDelimiter ... CloseDelimiter) is kept as text nodes. A tag
    /// holds a value (a variable, a dotted member path, a function or member call with arguments,
    /// a quoted string or a number, joined by the operators OperatorMapper knows), or one of the
    /// block words BlockNode.Emit writes as pair types: bejs (condition), ahvx (further
    /// condition), ahvk (otherwise), each followed by its blocks up to aift (end).
    /// </summary>
    internal class TemplateText
    {
        private readonly DataNode context;
        private readonly List<Tag> tags = new List<Tag>();

        internal TemplateText(DataNode context, string text)
        {
            this.context = context;
            Parse(text ?? string.Empty);
        }

        /// <summary>
        /// The context the template renders against; callers set its layout and resolvers.
        /// </summary>
        internal DataNode GetContext()
        {
            return context;
        }

        /// <summary>
        /// Renders the template with its context.
        /// </summary>
        internal string Render()
        {
            using (StringWriter writer = new StringWriter(CultureInfo.InvariantCulture))
            {
                foreach (Tag tag in tags)
                {
                    tag.Render(context, writer);
                }
                return writer.ToString();
            }
        }

        /// <summary>
        /// Emits the template as code of the writer's template engine.
        /// </summary>
        internal void Emit(WriterContext c, ITemplateWriter e)
        {
            foreach (Tag tag in tags)
            {
                tag.Emit(c, e);
            }
        }

        private void Parse(string text)
        {
            string open = TemplateCodeWriter.OpenDelimiter;
            string close = TemplateCodeWriter.CloseDelimiter;
            // Open conditions: each ChooseNode and the block its text currently goes to.
            Stack<KeyValuePair<ChooseNode, Tag>> openBlocks = new Stack<KeyValuePair<ChooseNode, Tag>>();
            int pos = 0;
            while (pos < text.Length)
            {
                int start = text.IndexOf(open, pos, StringComparison.Ordinal);
                int end = start < 0 ? -1 : text.IndexOf(close, start + open.Length, StringComparison.Ordinal);
                // Without a complete tag the rest is plain text.
                if (start < 0 || end < 0)
                {
                    AddText(Target(openBlocks), text.Substring(pos));
                    break;
                }
                AddText(Target(openBlocks), text.Substring(pos, start - pos));
                string inner = text.Substring(start + open.Length, end - start - open.Length);
                string whole = text.Substring(start, end + close.Length - start);
                pos = end + close.Length;
                int index = 0;
                SkipSpace(inner, ref index);
                int wordEnd = index;
                string word = ReadName(inner, ref wordEnd);
                if (word.Length > 0 && (word == Core2.ResourceKeys.bejs() || word == Core2.ResourceKeys.ahvx()))
                {
                    index = wordEnd;
                    Tag condition = ParseExpression(inner, ref index);
                    SkipSpace(inner, ref index);
                    bool further = word == Core2.ResourceKeys.ahvx();
                    if (condition != null && index == inner.Length && (!further || openBlocks.Count > 0))
                    {
                        BlockNode block = new BlockNode();
                        block.Body = condition;
                        block.IsElseIf = further;
                        if (further)
                        {
                            ChooseNode choose = openBlocks.Pop().Key;
                            choose.ChildTags().Add(block);
                            openBlocks.Push(new KeyValuePair<ChooseNode, Tag>(choose, block));
                        }
                        else
                        {
                            ChooseNode choose = new ChooseNode();
                            choose.ChildTags().Add(block);
                            Target(openBlocks).Add(choose);
                            openBlocks.Push(new KeyValuePair<ChooseNode, Tag>(choose, block));
                        }
                        continue;
                    }
                }
                else if (word.Length > 0 && inner.Substring(wordEnd).Trim().Length == 0)
                {
                    if (word == Core2.ResourceKeys.ahvk() && openBlocks.Count > 0)
                    {
                        ChooseNode choose = openBlocks.Pop().Key;
                        AlwaysBlockNode otherwise = new AlwaysBlockNode();
                        choose.ChildTags().Add(otherwise);
                        openBlocks.Push(new KeyValuePair<ChooseNode, Tag>(choose, otherwise));
                        continue;
                    }
                    if (word == Core2.ResourceKeys.aift() && openBlocks.Count > 0)
                    {
                        // The end closes the choice; ChooseNode never evaluates its last child.
                        openBlocks.Pop().Key.ChildTags().Add(new EmptyNode());
                        continue;
                    }
                }
                index = 0;
                Tag value = ParseExpression(inner, ref index);
                SkipSpace(inner, ref index);
                // A tag whose content is not one whole value stays as text.
                if (value == null || index < inner.Length)
                {
                    AddText(Target(openBlocks), whole);
                }
                else
                {
                    Target(openBlocks).Add(value);
                }
            }
            // Conditions left open at the end of the text are closed there.
            while (openBlocks.Count > 0)
            {
                openBlocks.Pop().Key.ChildTags().Add(new EmptyNode());
            }
        }

        /// <summary>
        /// Where the next node goes: the open block, or the template itself.
        /// </summary>
        private IList<Tag> Target(Stack<KeyValuePair<ChooseNode, Tag>> openBlocks)
        {
            if (openBlocks.Count > 0)
            {
                return openBlocks.Peek().Value.ChildTags();
            }
            return tags;
        }

        /// <summary>
        /// Values joined by operators (parentheses group them). One value stands alone; several
        /// become a ListNode whose operator children are text. Null when no value stands at i.
        /// </summary>
        private static Tag ParseExpression(string s, ref int i)
        {
            List<Tag> items = new List<Tag>();
            int depth = 0;
            while (true)
            {
                SkipSpace(s, ref i);
                while (i < s.Length && ReadOperator(s, i) == Operator.LeftParentheses)
                {
                    items.Add(OperatorText(s.Substring(i, 1)));
                    depth++;
                    i++;
                    SkipSpace(s, ref i);
                }
                Tag value = ParseValue(s, ref i);
                if (value == null)
                {
                    return null;
                }
                items.Add(value);
                SkipSpace(s, ref i);
                while (depth > 0 && i < s.Length && ReadOperator(s, i) == Operator.RightParentheses)
                {
                    items.Add(OperatorText(s.Substring(i, 1)));
                    depth--;
                    i++;
                    SkipSpace(s, ref i);
                }
                if (i >= s.Length)
                {
                    break;
                }
                Operator op = ReadOperator(s, i);
                if (op == Operator.None || op == Operator.LeftParentheses || op == Operator.RightParentheses)
                {
                    break;
                }
                int length = OperatorMapper.SymbolToOperator(SafeSub(s, i, 2)) == op ? 2 : 1;
                items.Add(OperatorText(s.Substring(i, length)));
                i += length;
            }
            if (depth != 0)
            {
                return null;
            }
            // A single value, bare or in parentheses, stands alone.
            if (items.Count == 1)
            {
                return items[0];
            }
            if (items.Count == 3 && items[0] is TextNode2 && items[2] is TextNode2)
            {
                return items[1];
            }
            ListNode list = new ListNode();
            foreach (Tag item in items)
            {
                list.ChildTags().Add(item);
            }
            return list;
        }

        /// <summary>
        /// The operator at i, the two-character form before the one-character form.
        /// </summary>
        private static Operator ReadOperator(string s, int i)
        {
            Operator op = OperatorMapper.SymbolToOperator(SafeSub(s, i, 2));
            if (op == Operator.None)
            {
                op = OperatorMapper.SymbolToOperator(SafeSub(s, i, 1));
            }
            return op;
        }

        private static string SafeSub(string s, int i, int length)
        {
            return i + length <= s.Length ? s.Substring(i, length) : null;
        }

        private static Tag OperatorText(string symbol)
        {
            TextNode2 node = new TextNode2();
            node.SourceToken(new TemplateToken(ComparisonOptions.TokenTypeOf(nameof(Operator)), symbol));
            return node;
        }

        private static void AddText(IList<Tag> target, string text)
        {
            if (text.Length > 0)
            {
                TextNode2 node = new TextNode2();
                node.SourceToken(new TemplateToken(ComparisonOptions.TokenTypeOf(nameof(TextNode2)), text));
                target.Add(node);
            }
        }

        private static void SkipSpace(string s, ref int i)
        {
            while (i < s.Length && char.IsWhiteSpace(s[i]))
            {
                i++;
            }
        }

        private static string ReadName(string s, ref int i)
        {
            int start = i;
            while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_'))
            {
                i++;
            }
            return s.Substring(start, i - start);
        }

        /// <summary>
        /// A value: a literal, or a name followed by member names and calls. Null when none
        /// stands at i.
        /// </summary>
        private static Tag ParseValue(string s, ref int i)
        {
            SkipSpace(s, ref i);
            if (i >= s.Length)
            {
                return null;
            }
            char ch = s[i];
            if (ch == '"' || ch == '\'')
            {
                StringBuilder sb = new StringBuilder();
                i++;
                while (i < s.Length && s[i] != ch)
                {
                    if (s[i] == '\\' && i + 1 < s.Length)
                    {
                        i++;
                    }
                    sb.Append(s[i]);
                    i++;
                }
                if (i >= s.Length)
                {
                    return null;
                }
                i++;
                StringValueNode str = new StringValueNode();
                str.SetConstant(sb.ToString());
                return str;
            }
            if (char.IsDigit(ch) || (ch == '-' && i + 1 < s.Length && char.IsDigit(s[i + 1])))
            {
                int start = i;
                i++;
                while (i < s.Length && (char.IsDigit(s[i]) || s[i] == '.'))
                {
                    i++;
                }
                string number = s.Substring(start, i - start);
                ObjectValueNode num = new ObjectValueNode();
                if (int.TryParse(number, NumberStyles.Integer, CultureInfo.InvariantCulture, out int n))
                {
                    num.SetConstant(n);
                }
                else if (double.TryParse(number, NumberStyles.Float, CultureInfo.InvariantCulture, out double d))
                {
                    num.SetConstant(d);
                }
                else
                {
                    return null;
                }
                return num;
            }
            List<ElementContext> elements = new List<ElementContext>();
            while (true)
            {
                SkipSpace(s, ref i);
                string name = ReadName(s, ref i);
                if (name.Length == 0)
                {
                    return null;
                }
                SkipSpace(s, ref i);
                if (i < s.Length && s[i] == '(')
                {
                    FunctionCallNode call = new FunctionCallNode();
                    call.FunctionName = name;
                    if (!ParseArguments(s, ref i, call))
                    {
                        return null;
                    }
                    elements.Add(call);
                }
                else
                {
                    VariableNode variable = new VariableNode();
                    variable.VariableName = name;
                    elements.Add(variable);
                }
                SkipSpace(s, ref i);
                if (i < s.Length && s[i] == '.')
                {
                    i++;
                    continue;
                }
                break;
            }
            if (elements.Count == 1)
            {
                return elements[0];
            }
            PipelineNode pipeline = new PipelineNode();
            foreach (ElementContext element in elements)
            {
                pipeline.ChildTags().Add(element);
            }
            return pipeline;
        }

        /// <summary>
        /// Reads "(a, b, ...)" at i into the call's children. False when the list is not closed.
        /// </summary>
        private static bool ParseArguments(string s, ref int i, FunctionCallNode call)
        {
            i++;
            SkipSpace(s, ref i);
            if (i < s.Length && s[i] == ')')
            {
                i++;
                return true;
            }
            while (true)
            {
                Tag arg = ParseExpression(s, ref i);
                if (arg == null)
                {
                    return false;
                }
                call.ChildTags().Add(arg);
                SkipSpace(s, ref i);
                if (i < s.Length && s[i] == ',')
                {
                    i++;
                    continue;
                }
                if (i < s.Length && s[i] == ')')
                {
                    i++;
                    return true;
                }
                return false;
            }
        }
    }
}
