/*
 * Builds generated UI markup on top of LanguageWriter's buffer, appending everything in call
 * order. Element helpers come in Open/Close pairs that write a start and an end for the same
 * resource key. Attribute helpers all funnel into WriteQuotedAttribute, and select, script and
 * style blocks use the base WriteClosingToken/WriteEndToken pair. The Build* methods return
 * template expression strings for the caller to place, while the marker Write* methods append them
 * directly. Lazily created inner, outer and attribute writers plus a plain writer give callers
 * separate buffers.
 */
using Core2;
using DataAccess2;
using DallaRen;

namespace QuanoTec.Sys.GenCode
{
    public class UiTransWriter : LanguageWriter
    {
        private UiTransWriter outerWriter;
        private UiTransWriter innerWriter;
        private UiTransWriter attrWriter;
        private UniqueNameGenerator nameGenerator;
        private string currentName;

        /// <summary>
        /// Created empty on first access and reused afterwards. OuterWriter and AttrWriter follow
        /// the same pattern, and each is an independent buffer.
        /// </summary>
        internal UiTransWriter InnerWriter
        {
            get
            {
                if (innerWriter == null)
                {
                    innerWriter = new UiTransWriter();
                }
                return innerWriter;
            }
        }

        internal UiTransWriter OuterWriter
        {
            get
            {
                if (outerWriter == null)
                {
                    outerWriter = new UiTransWriter();
                }
                return outerWriter;
            }
        }

        internal UiTransWriter AttrWriter
        {
            get
            {
                if (attrWriter == null)
                {
                    attrWriter = new UiTransWriter();
                }
                return attrWriter;
            }
        }

        /// <summary>
        /// A separate LanguageWriter created with every instance, so text written to it never lands
        /// in this writer's own output.
        /// </summary>
        internal LanguageWriter plainWriter = new LanguageWriter();

        internal UiTransWriter()
        {

        }

        /// <summary>
        /// Writes x at once, so the new writer starts with that text as its content.
        /// </summary>
        internal UiTransWriter(string x)
        {
            WriteString(x);
        }

        /// <summary>
        /// Sets only the inherited Scope; everything else keeps its defaults.
        /// </summary>
        internal UiTransWriter(OutScopeType DefOutScopeType)
        {
            this.Scope = DefOutScopeType;
        }

        internal UiTransWriter(LanguageType langtype) : base(langtype)
        {

        }

        internal void WriteText(string text)
        {
            WriteString(text);
        }

        /// <summary>
        /// Not created here, so it stays null until a caller assigns one. Writers given the same
        /// instance share its issued names.
        /// </summary>
        internal UniqueNameGenerator NameGenerator { get => nameGenerator; set => nameGenerator = value; }

        internal string CurrentName { get => currentName; set => currentName = value; }

        internal void WriteSeparator()
        {
            WriteString(ResourceKeys.bjnr());
        }

        internal void WriteIndent()
        {
            WriteGenericClose();
        }

        #region 元素

        /// <summary>
        /// Starts a new line, then writes an opening piece, the element key and a trailing piece.
        /// Every *Open method below goes through here.
        /// </summary>
        internal void WriteLineElement(string clz)
        {
            NewLine();
            WriteString(ResourceKeys.aihh());
            WriteString(clz);
            WriteString(ResourceKeys.aiym());
        }

        internal void NewLine()
        {
            WriteLine();
        }

        /// <summary>
        /// Writes the closing counterpart for an element key, with no line break before it. Each
        /// *Close method passes the same key as its *Open partner, so opening with one key and
        /// closing with another gives mismatched output.
        /// </summary>
        internal void WriteSpanElement(string clz)
        {
            WriteSpan(clz);
        }

        internal void WriteSpan(string clz)
        {
            WriteString(ResourceKeys.ajtu());
            WriteString(clz);
            WriteString(ResourceKeys.aihj());
        }

        #endregion

        #region 属性

        internal void WriteAttribute(string key, string val)
        {
            WriteQuotedAttribute(key, val, true);
        }

        internal void WriteAttributeUnquoted(string key, string val)
        {
            WriteQuotedAttribute(key, val, false);
        }

        /// <summary>
        /// Skips the attribute entirely when val is null or empty, rather than writing an empty
        /// value.
        /// </summary>
        internal void WriteAttributeIfNotEmpty(string key, string val)
        {
            if (!string.IsNullOrEmpty(val))
            {
                WriteQuotedAttribute(key, val, true);
            }
        }

        /// <summary>
        /// Same as WriteAttributeIfNotEmpty but takes val first, so callers must pass the arguments
        /// in this order.
        /// </summary>
        internal void WriteAttributeIfNotEmptySwapped(string val, string key)
        {
            if (!string.IsNullOrEmpty(val))
            {
                WriteQuotedAttribute(key, val, true);
            }
        }

        /// <summary>
        /// The value comes first here, and only positive values are written: 0 and negatives
        /// produce nothing.
        /// </summary>
        internal void WriteIntAttribute(int val, string key)
        {
            if (val > 0)
            {
                WriteQuotedAttribute(key, val.ToString(), true);
            }
        }

        /// <summary>
        /// Every attribute helper ends here. It writes a leading piece, the key and the base type
        /// separator. The value then goes between two WriteQuote calls, or between two
        /// WriteLeadingSpace calls when isQuote is false. The value is written as given, with no
        /// escaping in this method.
        /// </summary>
        internal void WriteQuotedAttribute(string key, string val, bool isQuote = true)
        {
            WriteString(ResourceKeys.aiym());
            WriteString(key);
            WriteTypeSeparator();
            if (isQuote)
            {
                WriteQuote();
            }
            else
            {
                WriteLeadingSpace();
            }
            WriteString(val);
            if (isQuote)
            {
                WriteQuote();
                return;
            }
            WriteLeadingSpace();
        }

        /// <summary>
        /// Joins all class names with the same piece that precedes attributes and writes them as
        /// one quoted attribute. An empty array writes the attribute with an empty value.
        /// </summary>
        internal void WriteClassAttribute(params string[] classList)
        {
            WriteQuotedAttribute(ResourceKeys.ahva(), string.Join(ResourceKeys.aiym(), classList), true);
        }

        #endregion

        internal void WriteHeaderOpen()
        {
            WriteLineElement(ResourceKeys.ajxi());
        }

        internal void WriteHeaderClose()
        {
            WriteSpanElement(ResourceKeys.ajxi());
        }

        internal void WriteStyleAttribute(string val)
        {
            WriteQuotedAttribute(ResourceKeys.ajwg(), val, true);
        }

        internal void WriteRowOpen()
        {
            WriteLineElement(ResourceKeys.ajxt());
        }

        /// <summary>
        /// Opens a row that already carries a fixed attribute pair from resource keys; close it
        /// with WriteRowClose like a plain row.
        /// </summary>
        internal void WriteRowWithClass()
        {
            WriteRowOpen();
            WriteQuotedAttribute(ResourceKeys.boui(), ResourceKeys.akfx(), true);
        }

        internal void WriteRowClose()
        {
            WriteSpanElement(ResourceKeys.ajxt());
        }

        internal void WriteCellOpen()
        {
            WriteLineElement(ResourceKeys.akno());
        }

        internal void WriteCellClose()
        {
            WriteSpanElement(ResourceKeys.akno());
        }

        internal void WriteListOpen()
        {
            WriteLineElement(ResourceKeys.ajys());
        }

        internal void WriteListClose()
        {
            WriteSpanElement(ResourceKeys.ajys());
        }

        internal void WriteIdAttribute(string val)
        {
            WriteQuotedAttribute(ResourceKeys.ajww(), val, true);
        }

        internal void WriteTableOpen()
        {
            WriteLineElement(ResourceKeys.bjrx());
        }

        internal void WriteTableClose()
        {
            WriteSpanElement(ResourceKeys.bjrx());
        }

        internal void WriteBodyOpen()
        {
            WriteLineElement(ResourceKeys.bjrz());
        }

        internal void WriteBodyClose()
        {
            WriteSpanElement(ResourceKeys.bjrz());
        }

        internal void WriteNameAttribute(string val)
        {
            WriteQuotedAttribute(ResourceKeys.ajwu(), val, true);
        }

        internal void WriteTitleAttribute(string val)
        {
            WriteQuotedAttribute(ResourceKeys.bdai(), val, true);
        }

        #region select

        /// <summary>
        /// The selector is a fixed prefix plus the index, so index 3 appends 3 to the prefix.
        /// WriteSelect uses the same prefix with a name, and WritePrefixedSelect uses a different
        /// prefix.
        /// </summary>
        internal void WriteIndexedSelect(int idx, params string[] selects)
        {
            WriteSelectBlock(ResourceKeys.aizb() + idx.ToString(), selects);
        }

        internal void WriteSelect(string attr, params string[] selects)
        {
            WriteSelectBlock(ResourceKeys.aizb() + attr, selects);
        }

        internal void WritePrefixedSelect(string attr, params string[] selects)
        {
            WriteSelectBlock(ResourceKeys.aige() + attr, selects);
        }

        /// <summary>
        /// Writes the selector on a new line and opens a block. It then writes one rule for each
        /// pair in selects, read as alternating name and value, and closes the block. The array
        /// must have an even length: an odd one reads past its end and throws
        /// IndexOutOfRangeException. For example, (a, 1, b, 2) writes two rules, a with 1 and b
        /// with 2.
        /// </summary>
        internal void WriteSelectBlock(string attr, params string[] selects)
        {
            WriteLine();
            WriteString(attr);
            WriteClosingToken();
            for (int i = 0; i < selects.Length; i += 2)
            {
                WriteString(selects[i] + ResourceKeys.aiyi() + selects[i + 1] + ResourceKeys.aiyq());
            }
            WriteEndToken();
        }

        /// <summary>
        /// Uses the same name/value pairing as WriteSelectBlock, with the same even-length
        /// requirement. The difference is that it joins all pairs into one string and writes it as
        /// a single quoted attribute.
        /// </summary>
        internal void WriteOptionsAttribute(params string[] selects)
        {
            string val = string.Empty;
            for (int i = 0; i < selects.Length; i += 2)
            {
                val = val + selects[i] + ResourceKeys.aiyi() + selects[i + 1] + ResourceKeys.aiyq();
            }
            WriteQuotedAttribute(ResourceKeys.ajvd(), val, true);
        }

        #endregion

        /// <summary>
        /// Script and style blocks open with the base WriteClosingToken and close with
        /// WriteEndToken, the pair WriteSelectBlock uses, so each Open needs its matching Close.
        /// </summary>
        internal void WriteScriptOpen()
        {
            WriteLine();
            WriteString(ResourceKeys.bouj());
            WriteClosingToken();
        }

        internal void WriteScriptClose()
        {
            WriteLine();
            WriteEndToken();
        }

        internal void WriteStyleOpen()
        {
            WriteLine();
            WriteString(ResourceKeys.bouk());
            WriteClosingToken();
        }

        internal void WriteStyleClose()
        {
            WriteLine();
            WriteEndToken();
        }

        internal void WriteFormOpen()
        {
            WriteLineElement(ResourceKeys.bedr());
        }

        internal void WriteFormClose()
        {
            WriteSpanElement(ResourceKeys.bedr());
        }

        internal void WriteFieldOpen()
        {
            WriteLineElement(ResourceKeys.ajuo());
        }

        internal void WriteFieldClose()
        {
            WriteSpanElement(ResourceKeys.ajuo());
        }

        internal void WriteLabelOpen()
        {
            WriteLineElement(ResourceKeys.boul());
        }

        internal void WriteLabelClose()
        {
            WriteSpanElement(ResourceKeys.boul());
        }

        internal void WriteGroupOpen()
        {
            WriteLineElement(ResourceKeys.auha());
        }

        internal void WriteGroupClose()
        {
            WriteSpanElement(ResourceKeys.auha());
        }

        internal void WriteItemOpen()
        {
            WriteLineElement(ResourceKeys.bjrk());
        }

        internal void WriteItemClose()
        {
            WriteSpanElement(ResourceKeys.bjrk());
        }

        internal void WriteEntryOpen()
        {
            WriteLineElement(ResourceKeys.amix());
        }

        internal void WriteEntryClose()
        {
            WriteSpanElement(ResourceKeys.amix());
        }

        /// <summary>
        /// Writes any int through WriteValue, including 0 and negatives, unlike WriteIntAttribute.
        /// </summary>
        internal void WriteNumber(int val)
        {
            WriteValue(val.ToString());
        }

        internal void WriteValue(string val)
        {
            WriteQuotedAttribute(ResourceKeys.boum(), val, true);
        }

        internal void WriteCaption(string val)
        {
            WriteQuotedAttribute(ResourceKeys.aizf(), val, true);
        }

        internal void WriteHint(string val)
        {
            WriteQuotedAttribute(ResourceKeys.aqfc(), val, true);
        }

        internal void WriteButtonOpen()
        {
            WriteLineElement(ResourceKeys.ajvv());
        }

        internal void WriteButtonClose()
        {
            WriteSpanElement(ResourceKeys.ajvv());
        }

        internal void WriteContentClose()
        {
            WriteSpanElement(ResourceKeys.augz());
        }

        internal void WriteContentOpen()
        {
            WriteLineElement(ResourceKeys.augz());
        }

        internal void WriteImageOpen()
        {
            WriteLineElement(ResourceKeys.akeh());
        }

        internal void WriteImageClose()
        {
            WriteSpanElement(ResourceKeys.akeh());
        }

        internal void WritePanelOpen()
        {
            WriteLineElement(ResourceKeys.ajtx());
        }

        internal void WritePanelClose()
        {
            WriteSpanElement(ResourceKeys.ajtx());
        }

        #region 转译

        /// <summary>
        /// The open marker begins every template construct below. OpenMarker returns the same text
        /// for use inside built strings.
        /// </summary>
        internal void WriteOpenMarker()
        {
            WriteString(ResourceKeys.aiyo());
        }

        internal string OpenMarker()
        {
            return ResourceKeys.aiyo();
        }

        internal string SeparatorMarker()
        {
            return ResourceKeys.aiyn();
        }

        internal string EndMarker()
        {
            return ResourceKeys.ahoy();
        }

        /// <summary>
        /// Writes the marker, a keyword, the item name, a joining piece and the source, then the
        /// closing piece the wrapped-text helpers also use. The body goes after this call, and
        /// WriteForeachEnd closes the loop.
        /// </summary>
        internal void WriteForeachLoop(string source, string item, string indexName = "foreachIndex")
        {
            WriteOpenMarker();
            WriteString(ResourceKeys.bjhu());
            WriteString(item);
            WriteString(ResourceKeys.avxx());
            WriteString(source);
            WriteString(ResourceKeys.aixb());
        }

        internal void WriteForeachEnd()
        {
            WriteOpenMarker();
            WriteString(ResourceKeys.aifr());
        }

        internal void WriteForeachBody(string content)
        {
            WriteOpenMarker();
            WriteString(content);
        }

        /// <summary>
        /// Builds the string rather than writing it. The result starts with the open marker, or
        /// with a plain piece when isMultiLine is true. When isHtmlTranslate is true, ctx and attr
        /// are framed by the separator and end markers; otherwise they are framed by plain pieces.
        /// The other Build* expression methods keep this frame and change only what surrounds ctx
        /// and attr.
        /// </summary>
        internal string BuildExpression(string ctx, string attr, bool isHtmlTranslate = false, bool isMultiLine = false)
        {
            return (isMultiLine ? ResourceKeys.ahpr() : OpenMarker())
                + (isHtmlTranslate ? SeparatorMarker() : ResourceKeys.ahpr()) + ctx + ResourceKeys.boun() + attr
                + ResourceKeys.apzl() + (isHtmlTranslate ? EndMarker() : ResourceKeys.ahpr());
        }

        /// <summary>
        /// Same frame as BuildExpression, with a different piece between ctx and attr.
        /// </summary>
        internal string BuildExpressionAlt(string ctx, string attr, bool isHtmlTranslate = false, bool isMultiLine = false)
        {
            return (isMultiLine ? ResourceKeys.ahpr() : OpenMarker())
                + (isHtmlTranslate ? SeparatorMarker() : ResourceKeys.ahpr()) + ctx + ResourceKeys.aqcd() + attr
                + ResourceKeys.apzl() + (isHtmlTranslate ? EndMarker() : ResourceKeys.ahpr());
        }

        /// <summary>
        /// A typed form of BuildCompositeExpression with a fixed type key. BuildTypedExpressionAlt
        /// and BuildNamedExpression differ only in which key they pass.
        /// </summary>
        internal string BuildTypedExpression(string ctx, string attr, bool isHtmlTranslate = false, bool isMultiLine = false)
        {
            return BuildCompositeExpression(ctx, attr, ResourceKeys.beni(), isHtmlTranslate, isMultiLine);
        }

        internal string BuildTypedExpressionAlt(string ctx, string attr, bool isHtmlTranslate = false, bool isMultiLine = false)
        {
            return BuildCompositeExpression(ctx, attr, ResourceKeys.benh(), isHtmlTranslate, isMultiLine);
        }

        /// <summary>
        /// Puts ctx first, then a separator, the type and attr. The Alt and Tail variants below put
        /// type first and ctx after it, and differ from each other only in the piece joining ctx
        /// and attr.
        /// </summary>
        internal string BuildCompositeExpression(string ctx, string attr, string type, bool isHtmlTranslate = false, bool isMultiLine = false)
        {
            return (isMultiLine ? ResourceKeys.ahpr() : OpenMarker())
                + (isHtmlTranslate ? SeparatorMarker() : ResourceKeys.ahpr()) + ctx + ResourceKeys.aige() + type
                + ResourceKeys.aybv() + attr + ResourceKeys.apzl() + (isHtmlTranslate ? EndMarker() : ResourceKeys.ahpr());
        }

        internal string BuildCompositeExpressionAlt(string ctx, string attr, string type, bool isHtmlTranslate = false, bool isMultiLine = false)
        {
            return (isMultiLine ? ResourceKeys.ahpr() : OpenMarker())
                + (isHtmlTranslate ? SeparatorMarker() : ResourceKeys.ahpr()) + type + ResourceKeys.aiwz() + ctx
                + ResourceKeys.aqcd() + attr + ResourceKeys.axpu() + (isHtmlTranslate ? EndMarker() : ResourceKeys.ahpr());
        }

        internal string BuildCompositeExpressionTail(string ctx, string attr, string type, bool isHtmlTranslate = false, bool isMultiLine = false)
        {
            return (isMultiLine ? ResourceKeys.ahpr() : OpenMarker())
                + (isHtmlTranslate ? SeparatorMarker() : ResourceKeys.ahpr()) + type + ResourceKeys.aiwz() + ctx
                + ResourceKeys.boun() + attr + ResourceKeys.axpu() + (isHtmlTranslate ? EndMarker() : ResourceKeys.ahpr());
        }

        internal string BuildNamedExpression(string ctx, string attr, bool isHtmlTranslate = false, bool isMultiLine = false)
        {
            return BuildCompositeExpression(ctx, attr, ResourceKeys.ajax(), isHtmlTranslate, isMultiLine);
        }

        /// <summary>
        /// Writes the same core as BuildExpressionAlt's default form, without its two plain pieces,
        /// straight to the buffer.
        /// </summary>
        internal void WriteNamedValue(string ctx, string attr)
        {
            WriteOpenMarker();
            WriteString(ctx);
            WriteString(ResourceKeys.aqcd());
            WriteString(attr);
            WriteString(ResourceKeys.apzl());
        }

        private void WriteWrapEnd()
        {
            WriteString(ResourceKeys.aixb());
        }

        internal void WriteWrappedText(string content)
        {
            WriteWrapStart();
            WriteString(content);
            WriteWrapEnd();
        }

        private void WriteWrapStart()
        {
            WriteOpenMarker();
            WriteString(ResourceKeys.axdq());
        }

        /// <summary>
        /// Starts like WriteSpanOpen but ends with WriteWrapEnd rather than WriteSpanClose, so the
        /// span is complete within this one call.
        /// </summary>
        internal void WriteWrappedSpan(string content)
        {
            WriteSpanOpen();
            WriteString(content);
            WriteWrapEnd();
        }

        internal void WriteSpanOpen()
        {
            WriteOpenMarker();
            WriteString(ResourceKeys.bouo());
        }

        /// <summary>
        /// Closes a span opened with WriteSpanOpen when the content in between is written by
        /// separate calls.
        /// </summary>
        internal void WriteSpanClose()
        {
            WriteOpenMarker();
            WriteString(ResourceKeys.ahvk());
        }

        /// <summary>
        /// Gives the open marker, then val with a fixed suffix. BuildValueSuffix gives the same
        /// string without the marker.
        /// </summary>
        internal string BuildOpenedValue(string val)
        {
            return OpenMarker() + BuildValueSuffix(val);
        }

        internal string BuildValueSuffix(string val)
        {
            return val + ResourceKeys.boup();
        }

        #endregion

        /// <summary>
        /// Puts a fixed prefix before the key and writes it as a quoted attribute. WriteIdValue
        /// does the same with another prefix, and WriteClassIdValue passes it a fixed key.
        /// </summary>
        internal void WriteClassValue(string key, string val)
        {
            WriteQuotedAttribute(ResourceKeys.aiyi() + key, val, true);
        }

        internal void WriteIdValue(string key, string val)
        {
            WriteQuotedAttribute(ResourceKeys.apnz() + key, val, true);
        }

        internal void WriteClassIdValue(string val)
        {
            WriteIdValue(ResourceKeys.bjnp(), val);
        }

        /// <summary>
        /// Returns one string in this order: the open marker, a keyword and the tag, then attr and
        /// value, then attr2 followed by the content and a closing piece. All parts are joined by
        /// fixed pieces.
        /// </summary>
        internal string BuildTagExpression(string tag, string attr, string value, string attr2, string content)
        {
            return OpenMarker() + ResourceKeys.bouq() + tag + ResourceKeys.apgl() + attr + ResourceKeys.apgm() + value
                + ResourceKeys.apgl() + attr2 + ResourceKeys.ahty() + content + ResourceKeys.apqo();
        }

        /// <summary>
        /// Returns a plain string with no open marker: target, then member, then arg, set between
        /// fixed pieces.
        /// </summary>
        internal string BuildInnerExpression(string target, string member, string arg)
        {
            return target + ResourceKeys.bjps() + member + ResourceKeys.ahuc() + arg + ResourceKeys.aiyr();
        }

        /// <summary>
        /// Joins all vals with one piece, wraps them between fixed start and end pieces, and writes
        /// the result as a single quoted attribute. With no values, only the wrapper is written.
        /// </summary>
        internal void WriteJoinedValues(params string[] vals)
        {
            WriteQuotedAttribute(ResourceKeys.bjpf(), ResourceKeys.ajzs() + string.Join(ResourceKeys.aixa(), vals) + ResourceKeys.apxo(), true);
        }

        internal void WriteBindingValue(string val)
        {
            WriteQuotedAttribute(ResourceKeys.bjpo(), val, true);
        }

        internal void WriteHandlerValue(string val)
        {
            WriteQuotedAttribute(ResourceKeys.bjqd(), val, true);
        }

        /// <summary>
        /// Writes one fixed key with the attribute-leading piece on both sides; no line break is
        /// written.
        /// </summary>
        internal void WriteBlankLine()
        {
            WriteString(ResourceKeys.aiym());
            WriteString(ResourceKeys.bjqx());
            WriteString(ResourceKeys.aiym());
        }
    }
}
