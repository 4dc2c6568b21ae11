/*
 * Turns template constructs into engine-specific text for a code generator. Each writer method
 * picks a fragment from ResourceKeys based on the Engine property, then either appends it through
 * the inherited WriteString or adds lines to the inherited header buffer. WriteTagCall is the main
 * path for data references. It splits the context's slash-separated ParamString and the key's
 * slash-separated field path, asks ResolvePathMatch how closely the two agree, and writes a
 * shorter or more fully qualified reference to match. ParsePath reuses the same resolution for
 * callers that only need the split segments. RenderTag returns true when it has written a
 * function-call node itself, and false when the caller must render it another way.
 */
#region

using System;
using System.Collections.Generic;
using Bindings;
using com.jalvanix.ixritec.appcom.common.util;
using Core2;
using DataAccess;
using Services;
using Utilities;
using QuanoTec.ZmTemplate;
using Storage;
using TemplateContext = Storage.WriterContext;
using DallaRen;

#endregion

namespace ActionRoutes;

/// <summary>
/// Every public write method branches on Engine. An engine that a method does not name explicitly
/// gets that method's final else branch, so adding an engine means checking each method's fallback.
/// </summary>
internal class TemplateCodeWriter : OutPutWriter, ITemplateWriter
{
    /// <summary>
    /// Describes how far a referenced field path agrees with the current context's path, segment by
    /// segment from the outermost compared segment inward. WriteTagCall and BuildScriptValue write
    /// a shorter reference the closer the match is.
    /// </summary>
    public enum PathMatch
    {
        /// <summary>
        /// Every compared segment matched, including the shield segment, or the path has one
        /// segment; the bare field name is enough.
        /// </summary>
        Exact = 0,

        /// <summary>
        /// All compared segments matched except the shield segment, or a two-segment path whose
        /// shield differs.
        /// </summary>
        SameClass = 1,

        /// <summary>
        /// The outer segment matched but the format segment did not; a three-segment path starts
        /// here because it has no convert segment to compare.
        /// </summary>
        SameModule = 2,

        /// <summary>
        /// The convert segment of a path with four or more segments did not match, so nothing
        /// narrower was tested.
        /// </summary>
        Unresolved = 3
    }

    /// <summary>
    /// Selects the branch in every write method and in the extension properties. It is set by the
    /// two-argument constructor and passed on by Clone.
    /// </summary>
    public TemplateEngine Engine { get; set; }

    public const string OpenDelimiter = "${$";

    public const string CloseDelimiter = "$}$";

    public const string RawDelimiter = "$__$";

    /// <summary>
    /// Leaves Engine and Language at their type defaults, so the caller must assign Engine before
    /// writing if another engine is wanted.
    /// </summary>
    public TemplateCodeWriter()
    {
    }

    /// <summary>
    /// Stores both values that Clone later passes to a new writer.
    /// </summary>
    public TemplateCodeWriter(LanguageType languageType, TemplateEngine ccTemplateEngine)
    {
        Engine = ccTemplateEngine;
        Language = languageType;
    }

    /// <summary>
    /// Writes the engine's opening code fragment. Many other methods fall back to this call for
    /// engines they do not handle themselves, so changing a fragment here changes all those
    /// fallbacks.
    /// </summary>
    public void WriteBreak()
    {
        if (Engine == TemplateEngine.NetMvc)
        {
            WriteString(ResourceKeys.AtIf());
        }
        else if (Engine == TemplateEngine.TpPhp)
        {
            WriteString(ResourceKeys.PhpIf());
        }
        else if (Engine == TemplateEngine.JFMaker)
        {
            WriteString(ResourceKeys.JfIf());
        }
        else if (Engine == TemplateEngine.Vue)
        {
            WriteString(ResourceKeys.VueIf());
        }
        else if (Engine == TemplateEngine.Mako)
        {
            WriteString(ResourceKeys.MakoIf());
        }
        else
        {
            WriteString(ResourceKeys.DefaultIf());
        }
    }

    /// <summary>
    /// Only NetMvc and Vue tell pair positions apart here. BeginPair and IdentifierChar are treated
    /// alike, and every other pairType value, and every other engine, gets WriteBreak.
    /// </summary>
    public void WriteInclude(string pairType)
    {
        if (Engine == TemplateEngine.NetMvc)
        {
            if (pairType == ResourceKeys.BeginPair() || pairType == ResourceKeys.IdentifierChar())
            {
                WriteString(ResourceKeys.AtInnerValue());
            }
            else if (pairType == ResourceKeys.EndPair())
            {
                WriteString(ResourceKeys.AtEndForEach());
            }
            else
            {
                WriteBreak();
            }
        }
        else if (Engine == TemplateEngine.Vue)
        {
            if (pairType == ResourceKeys.BeginPair() || pairType == ResourceKeys.IdentifierChar())
            {
                // Vue writes its for-each fragment and a line break before the opening fragment,
                // so the loop header sits on its own line.
                WriteString(ResourceKeys.VueForEach());
                WriteLine();
                WriteBreak();
            }
            else
            {
                WriteBreak();
            }
        }
        else
        {
            WriteBreak();
        }
    }

    /// <summary>
    /// Writes the text that closes or continues a paired block, depending on where pairType says
    /// the block is. For most engines this ends with WriteEncoded, the closing counterpart of
    /// WriteBreak.
    /// </summary>
    public void WriteText(string pairType)
    {
        if (Engine == TemplateEngine.NetMvc)
        {
            if (pairType == ResourceKeys.EndPair() || pairType == ResourceKeys.MiddlePair() ||
                pairType == ResourceKeys.EndPair2())
            {
                // Only the middle and second end markers step back one level first. For example,
                // on NetMvc, MiddlePair writes WriteEndToken then AtIfEnd, while EndPair writes
                // only AtIfEnd.
                if (pairType != ResourceKeys.EndPair())
                {
                    Outdent();
                }

                WriteEncoded();
            }
            else
            {
                WriteBreak();
            }
        }
        else if (Engine == TemplateEngine.JFMaker)
        {
            if (pairType == ResourceKeys.MiddlePair() || pairType == ResourceKeys.EndPair2())
            {
                WriteString(ResourceKeys.JfIfLess());
                WriteEncoded();
            }
            else if (pairType == ResourceKeys.EndPair())
            {
                WriteString(ResourceKeys.JfIfLess2());
                WriteEncoded();
            }
            else
            {
                WriteBreak();
            }
        }
        else if (Engine == TemplateEngine.Mako)
        {
            // Mako always writes its opening fragment first, then picks a closing form, so even an
            // unrecognised pairType produces an opened and closed fragment.
            WriteBreak();
            if (pairType == ResourceKeys.MiddlePair() || pairType == ResourceKeys.EndPair2())
            {
                WriteString(ResourceKeys.MakoIfLess());
                WriteEncoded();
            }
            else if (pairType == ResourceKeys.EndPair())
            {
                WriteString(ResourceKeys.MakoIfLess2());
                WriteEncoded();
            }
            else
            {
                WriteEncoded();
            }
        }
        else if (Engine == TemplateEngine.Vue)
        {
            // Vue treats all three pair positions the same way; any other pairType falls back to
            // WriteBreak alone.
            if (pairType == ResourceKeys.MiddlePair() || pairType == ResourceKeys.EndPair2() || pairType == ResourceKeys.EndPair())
            {
                WriteString(ResourceKeys.VueIfLess());
                WriteEncoded();
            }
            else
            {
                WriteBreak();
            }
        }
        else
        {
            // For unlisted engines this writes open, step back, then close, regardless of
            // pairType.
            WriteBreak();
            Outdent();
            WriteEncoded();
        }
    }

    /// <summary>
    /// isWhileTag changes the output only for NetMvc, where it picks the do-while fragment over the
    /// for-each end. Every other engine writes one fixed fragment.
    /// </summary>
    public void WriteValue(bool isWhileTag)
    {
        if (Engine == TemplateEngine.NetMvc)
        {
            if (isWhileTag)
            {
                WriteString(ResourceKeys.AtDoWhile());
            }
            else
            {
                WriteString(ResourceKeys.AtEndForEach());
            }
        }
        else if (Engine == TemplateEngine.TpPhp)
        {
            WriteString(ResourceKeys.PhpDo());
        }
        else if (Engine == TemplateEngine.Ets || Engine == TemplateEngine.Ejs)
        {
            WriteString(ResourceKeys.EtsDo());
        }
        else if (Engine == TemplateEngine.Mako)
        {
            WriteString(ResourceKeys.MakoDo());
        }
        else if (Engine == TemplateEngine.JFMaker)
        {
            WriteString(ResourceKeys.JfDoWhile());
        }
        else if (Engine == TemplateEngine.Vue)
        {
            WriteString(ResourceKeys.VueDo());
        }
        else
        {
            // Unlisted engines write the opening fragment followed by the inherited type separator
            // instead of a dedicated fragment.
            WriteBreak();
            WriteTypeSeparator();
        }
    }

    /// <summary>
    /// Writes the condition part of a loop; as in WriteValue, only NetMvc looks at isWhileTag.
    /// Engines without their own fragment get the closing fragment from WriteEncoded.
    /// </summary>
    public void WriteBoolCondition(bool isWhileTag)
    {
        if (Engine == TemplateEngine.NetMvc)
        {
            if (isWhileTag)
            {
                WriteString(ResourceKeys.AtWhileCondition());
            }
            else
            {
                WriteString(ResourceKeys.CcEmptyChar());
            }
        }
        else if (Engine == TemplateEngine.JFMaker)
        {
            WriteString(ResourceKeys.AtEndDataValue());
        }
        else if (Engine == TemplateEngine.Vue)
        {
            WriteString(ResourceKeys.VueWhileCondition());
        }
        else if (Engine == TemplateEngine.Mako)
        {
            WriteString(ResourceKeys.MakoForEach());
        }
        else
        {
            WriteEncoded();
        }
    }

    /// <summary>
    /// NetMvc and Vue have dedicated fragments; any other engine closes with WriteEncoded.
    /// </summary>
    public void WriteEndTag(string pairType)
    {
        if (Engine == TemplateEngine.NetMvc)
        {
            WriteString(ResourceKeys.AtInnerValue());
        }
        else if (Engine == TemplateEngine.Vue)
        {
            WriteString(ResourceKeys.VueEndPair());
        }
        else
        {
            WriteEncoded();
        }
    }

    /// <summary>
    /// Closing counterpart of WriteBreak. JFMaker and Vue share the VueEndPair fragment, and
    /// unlisted engines share the Ets/Ejs closing fragment.
    /// </summary>
    public void WriteEncoded()
    {
        if (Engine == TemplateEngine.NetMvc)
        {
            WriteString(ResourceKeys.AtIfEnd());
        }
        else if (Engine == TemplateEngine.TpPhp)
        {
            WriteString(ResourceKeys.PhpEnd());
        }
        else if (Engine == TemplateEngine.Ets || Engine == TemplateEngine.Ejs)
        {
            WriteString(ResourceKeys.EtsIfEnd());
        }
        else if (Engine == TemplateEngine.Mako)
        {
            WriteString(ResourceKeys.MakoEnd());
        }
        else if (Engine == TemplateEngine.JFMaker)
        {
            WriteString(ResourceKeys.VueEndPair());
        }
        else if (Engine == TemplateEngine.Vue)
        {
            WriteString(ResourceKeys.VueEndPair());
        }
        else
        {
            WriteString(ResourceKeys.EtsIfEnd());
        }
    }

    /// <summary>
    /// PHP and Mako open a body with their own fragment; every other engine writes the inherited
    /// name separator instead.
    /// </summary>
    public void WriteTypeDeclaration(PipelineNode pipelineNode, ElementContext elementContext)
    {
        if (Engine == TemplateEngine.TpPhp)
        {
            WriteString(ResourceKeys.PhpBodyStart());
        }
        else if (Engine == TemplateEngine.Mako)
        {
            WriteString(ResourceKeys.MakoBodyStart());
        }
        else
        {
            WriteNameSeparator();
        }
    }

    /// <summary>
    /// Writes nothing for any engine, so a type declaration needs no closing output.
    /// </summary>
    public void WriteTypeEnd(PipelineNode pipelineNode, ElementContext elementContext)
    {
    }

    /// <summary>
    /// PHP and JFMaker share the PHP while-start fragment; unlisted engines use the Ets form.
    /// </summary>
    public void WriteStartTag()
    {
        if (Engine == TemplateEngine.Vue)
        {
            WriteString(ResourceKeys.VueWhileStart());
        }
        else if (Engine == TemplateEngine.TpPhp || Engine == TemplateEngine.JFMaker)
        {
            WriteString(ResourceKeys.PhpWhileStart());
        }
        else if (Engine == TemplateEngine.Mako)
        {
            WriteString(ResourceKeys.MakoWhileStart());
        }
        else
        {
            WriteString(ResourceKeys.EtsWhileStart());
        }
    }

    /// <summary>
    /// Only Vue has its own while-end fragment; all others share WhileEnd.
    /// </summary>
    public void WriteEndTag()
    {
        if (Engine == TemplateEngine.Vue)
        {
            WriteString(ResourceKeys.VueWhileEnd());
        }
        else
        {
            WriteString(ResourceKeys.WhileEnd());
        }
    }

    /// <summary>
    /// Only Vue has its own do-end fragment; all others share DoEnd.
    /// </summary>
    public void WriteValue()
    {
        if (Engine == TemplateEngine.Vue)
        {
            WriteString(ResourceKeys.VueDoEnd());
        }
        else
        {
            WriteString(ResourceKeys.DoEnd());
        }
    }

    /// <summary>
    /// Vue and Mako write fixed fragments here. Other engines delegate through WriteEnd to the
    /// inherited WriteExtendsEnd.
    /// </summary>
    public void WriteRaw()
    {
        if (Engine == TemplateEngine.Vue)
        {
            WriteString(ResourceKeys.VueFor());
        }
        else if (Engine == TemplateEngine.Mako)
        {
            WriteString(ResourceKeys.CcEmptyChar());
        }
        else
        {
            WriteEnd();
        }
    }

    /// <summary>
    /// Mirror of WriteRaw(): the same Vue and Mako fragments, but other engines go through
    /// WriteBegin to WriteExtendsStart.
    /// </summary>
    public void WriteText()
    {
        if (Engine == TemplateEngine.Vue)
        {
            WriteString(ResourceKeys.VueFor());
        }
        else if (Engine == TemplateEngine.Mako)
        {
            WriteString(ResourceKeys.CcEmptyChar());
        }
        else
        {
            WriteBegin();
        }
    }

    /// <summary>
    /// Steps back one level only for engines that take explicit level tokens; JFMaker, Vue and Mako
    /// write nothing here.
    /// </summary>
    public void WriteOptionalBreak()
    {
        if (Engine != TemplateEngine.JFMaker && Engine != TemplateEngine.Vue && Engine != TemplateEngine.Mako)
        {
            Outdent();
        }
    }

    /// <summary>
    /// Counterpart of WriteOptionalBreak with the same three engines excluded, so paired calls stay
    /// balanced for every engine.
    /// </summary>
    public void WriteIndent()
    {
        if (Engine != TemplateEngine.JFMaker && Engine != TemplateEngine.Vue && Engine != TemplateEngine.Mako)
        {
            Indent();
        }
    }

    /// <summary>
    /// Maps to the inherited closing-token writer. Every call to Indent in this class, including
    /// WriteIndent, ends up there.
    /// </summary>
    public void Indent()
    {
        WriteClosingToken();
    }

    /// <summary>
    /// Maps to the inherited end-token writer. WriteText and WriteOptionalBreak reach it through
    /// this method.
    /// </summary>
    public void Outdent()
    {
        WriteEndToken();
    }

    public void WriteBegin()
    {
        WriteExtendsStart();
    }

    public void WriteEnd()
    {
        WriteExtendsEnd();
    }

    /// <summary>
    /// Surrounds the text with the inherited leading-space token on both sides.
    /// </summary>
    public void WriteQuoted(string text)
    {
        WriteLeadingSpace();
        WriteString(text);
        WriteLeadingSpace();
    }

    /// <summary>
    /// Surrounds the text with the inherited quote token on both sides.
    /// </summary>
    public void WriteSection(TemplateContext templateContext, string text)
    {
        WriteQuote();
        WriteString(text);
        WriteQuote();
    }

    /// <summary>
    /// Only NetMvc and Default get a prefix; any other engine writes nothing.
    /// </summary>
    public void WriteDefaultPrefix(TemplateContext templateContext)
    {
        if (Engine == TemplateEngine.NetMvc || Engine == TemplateEngine.Default)
        {
            WriteString(ResourceKeys.AtPrefix());
        }
    }

    /// <summary>
    /// NetMvc writes one fragment. Default writes a four-step sequence that wraps AtEndDataValue
    /// between an opening and a closing fragment. Other engines write nothing.
    /// </summary>
    public void WriteValue(TemplateContext templateContext)
    {
        if (Engine == TemplateEngine.NetMvc)
        {
            WriteString(ResourceKeys.AtEndDataValue());
        }
        else if (Engine == TemplateEngine.Default)
        {
            WriteString(ResourceKeys.AtInnerValue());
            WriteBreak();
            WriteString(ResourceKeys.AtEndDataValue());
            WriteEncoded();
        }
    }

    /// <summary>
    /// Writes a raw field output. PHP, Vue and the fallback embed the field name, Vue twice (once
    /// to open the value and once inside the conversion). JFMaker writes one fixed fragment.
    /// </summary>
    public void WriteRaw(string sqlField)
    {
        if (Engine == TemplateEngine.TpPhp)
        {
            WriteString(ResourceKeys.PhpOpenValue() + sqlField + ResourceKeys.PhpInnerValue());
            WriteString(ResourceKeys.PhpEndWrite());
        }
        else if (Engine == TemplateEngine.JFMaker)
        {
            WriteString(ResourceKeys.JfConvert());
        }
        else if (Engine == TemplateEngine.Vue)
        {
            WriteString(ResourceKeys.VueOpenValue() + sqlField + ResourceKeys.VueConvert() + sqlField + ResourceKeys.VueConvertEnd());
        }
        else
        {
            // The fallback is two writes: an opening value that names the field, then an
            // arrangement call that names it again.
            WriteString(ResourceKeys.AtOpenValue() + sqlField + ResourceKeys.PhpInnerValue());
            WriteString(ResourceKeys.AtBringStrToArrange() + sqlField + ResourceKeys.AtEndWrite());
        }
    }

    /// <summary>
    /// Writes a conditional that tests the given text. PHP and the fallback each write two
    /// fragments, the second naming the text again. Vue writes one fixed fragment.
    /// </summary>
    public void WriteEncoded(string text)
    {
        if (Engine == TemplateEngine.TpPhp)
        {
            WriteString(ResourceKeys.PhpIfMeet() + text + ResourceKeys.IfMeetEnd());
            WriteString(ResourceKeys.PhpOpenValue() + text + ResourceKeys.EndMeet());
        }
        else if (Engine == TemplateEngine.JFMaker)
        {
            WriteString(ResourceKeys.JfIfMeet() + text + ResourceKeys.JfIfEnd());
        }
        else if (Engine == TemplateEngine.Vue)
        {
            WriteString(ResourceKeys.VueIfMeet());
        }
        else
        {
            WriteString(ResourceKeys.IfMeetEnd());
            WriteString(ResourceKeys.AtInnerValue() + text + ResourceKeys.EndMeet());
        }
    }

    /// <summary>
    /// Wraps the text between an engine-specific opener and the shared ValueEnd; every engine
    /// except PHP and JFMaker uses the At opener.
    /// </summary>
    public void WriteValue(string text)
    {
        if (Engine == TemplateEngine.TpPhp)
        {
            WriteString(ResourceKeys.PhpOpenValue() + text + ResourceKeys.ValueEnd());
        }
        else if (Engine == TemplateEngine.JFMaker)
        {
            WriteString(ResourceKeys.JfDataValueNew() + text + ResourceKeys.ValueEnd());
        }
        else
        {
            WriteString(ResourceKeys.AtOpenValue() + text + ResourceKeys.ValueEnd());
        }
    }

    /// <summary>
    /// Output depends only on whether Engine is JFMaker; the text argument does not appear in what
    /// is written.
    /// </summary>
    public void WriteStartTag(string text)
    {
        if (Engine == TemplateEngine.JFMaker)
        {
            WriteString(ResourceKeys.JfProjectDataValue());
        }
        else
        {
            WriteString(ResourceKeys.ProjectDataValue());
        }
    }

    /// <summary>
    /// Writes a reference to a data field. The key's path is compared with the path in
    /// templateContext.ParamString, and the closer they match the shorter the reference. NetMvc and
    /// PHP build the reference inline; JFMaker, Mako and Ets/Ejs share BuildScriptValue. Vue and
    /// the fallback write the field directly and can hand the split parts to the context's
    /// IOnValueConvert callback.
    /// </summary>
    public void WriteTagCall(TemplateContext templateContext, string fullKey, Tag currentTag,
        Dictionary<string, Tag> allDataListTags)
    {
        // Only the part of fullKey before its first dot is used as the slash-separated field path,
        // trimmed. For example, "a/b.c" gives "a/b".
        var sqlField = fullKey.Split('.')[0].Trim();
        var paramArr = templateContext.ParamString.Split('/');
        // The convert segment is read at fixed index 3, but only when there are more than five
        // parts. Format is the second-to-last part when there are more than four, and shield is
        // always the last. For example, with seven parts p0..p6, convert=p3, format=p5, shield=p6;
        // with five parts, convert is empty, format=p3, shield=p4.
        var convertTo = paramArr.Length > 5 ? paramArr[3] : ResourceKeys.CcEmptyChar();
        var format = paramArr.Length > 4 ? paramArr[paramArr.Length - 2] : ResourceKeys.CcEmptyChar();
        var shield = paramArr[paramArr.Length - 1];

        // A leading underscore flags a segment and is stripped. For example, "_m_" gives "m" with
        // the flag true.
        var isConvert = TrimUnderscores(ref convertTo);
        var isFormat = TrimUnderscores(ref format);

        // These copies start from the context's own segments. ResolvePathMatch overwrites only
        // what the key's path supplies, so a one-segment path keeps the context's shield and uses
        // the whole path as the field.
        var formatStr = convertTo;
        var isFormatStr = format;
        var shieldStr = shield;
        var sqlStr = sqlField;
        // Checked after underscore trimming, so "_x" compares as "x".
        var IsDataValue = format == ResourceKeys.DataValue();
        var isConvert2 = isConvert;
        var isFormat2 = isFormat;
        var pathMatch = ResolvePathMatch(IsDataValue, sqlField, convertTo, format,
            shield, isConvert, isFormat, ref formatStr, ref isFormatStr, ref shieldStr, ref sqlStr, ref isConvert2,
            ref isFormat2);

        // Built from the context's flags, not the path's: both flags give CcEmptyChar, exactly one
        // gives CcOne, neither keeps CcTwo. The single | on bools gives the same result as ||.
        var syncOption = ResourceKeys.CcTwo();
        if (isConvert && isFormat)
        {
            syncOption = ResourceKeys.CcEmptyChar();
        }
        else if (isConvert | isFormat)
        {
            syncOption = ResourceKeys.CcOne();
        }

        if (Engine == TemplateEngine.NetMvc)
        {
            var whereOption = ResourceKeys.CcEmptyChar();
            // Qualifier for the reference. If both path segments are flagged it becomes CcOne; if
            // one is flagged, only the other segment is kept; if neither is flagged, both are
            // kept, each followed by ConcatPoint.
            var searchText = formatStr + ResourceKeys.SourceDot() + isFormatStr + ResourceKeys.ConcatPoint();
            if (isConvert2 && isFormat2)
            {
                searchText = ResourceKeys.CcOne();
            }
            else if (isConvert2)
            {
                searchText = isFormatStr + ResourceKeys.ConcatPoint();
            }
            else if (isFormat2)
            {
                searchText = formatStr + ResourceKeys.ConcatPoint();
            }

            var whereString = ResourceKeys.ConcatPoint() + shieldStr + ResourceKeys.ConcatPoint() + sqlStr;
            // The tests run in this order: a data value first, then an exact match (bare field),
            // then the same class (shield and field), then both context flags set. Only after all
            // these does the fully qualified form apply. A data value that is not SameClass always
            // takes the Where form.
            if (IsDataValue)
            {
                if (pathMatch == PathMatch.SameClass)
                {
                    whereOption = ResourceKeys.CcOne() + shieldStr + ResourceKeys.ConcatPoint() + sqlStr;
                }
                else
                {
                    whereOption = ResourceKeys.Where() + searchText + ResourceKeys.CcWhereData() + whereString;
                }
            }
            else if (pathMatch == PathMatch.Exact)
            {
                whereOption = sqlStr;
            }
            else if (pathMatch == PathMatch.SameClass)
            {
                whereOption = ResourceKeys.CcOne() + shieldStr + ResourceKeys.ConcatPoint() + sqlStr;
            }
            else if (isConvert && isFormat)
            {
                // Reached only when both context flags are set, in which case syncOption is
                // CcEmptyChar, so CcWhereValue stands in its place.
                whereOption = ResourceKeys.CcOne() + syncOption + ResourceKeys.CcWhereValue() + searchText +
                              ResourceKeys.CcField() + whereString;
            }
            else
            {
                whereOption = ResourceKeys.CcOne() + syncOption + searchText + ResourceKeys.CcField() + whereString;
            }

            WriteString(ResourceKeys.CcStart() + whereOption + ResourceKeys.CcEnd());
        }
        else if (Engine == TemplateEngine.TpPhp)
        {
            var whereOption = ResourceKeys.CcEmptyChar();
            // PHP references use the shield converted from camelCase to underscores, and this
            // applies to every branch below.
            shieldStr = StringUtil.camelCaseToUnderScore(shieldStr);
            var classText = isFormatStr + ResourceKeys.ConcatPoint();
            // A flagged path format segment drops the class qualifier from the non-data-value
            // forms.
            if (isFormat2)
            {
                classText = ResourceKeys.CcEmptyChar();
            }

            var whereString = shieldStr + ResourceKeys.ConcatPoint() + sqlStr;
            if (IsDataValue)
            {
                if (pathMatch == PathMatch.SameClass)
                {
                    whereOption = shieldStr + ResourceKeys.ConcatPoint() + sqlStr;
                }
                else if (pathMatch == PathMatch.SameModule)
                {
                    // Within a data value on the same module, a flagged convert segment drops the
                    // class qualifier; otherwise the reference is format, shield and field.
                    if (isConvert2)
                    {
                        whereOption = shieldStr + ResourceKeys.ConcatPoint() + sqlStr;
                    }
                    else
                    {
                        whereOption = isFormatStr + ResourceKeys.ConcatPoint() + shieldStr +
                                      ResourceKeys.ConcatPoint() + sqlStr;
                    }
                }
                else
                {
                    whereOption = ResourceKeys.CcOne() + formatStr + ResourceKeys.PhpModuleSeparator() + shieldStr +
                                  ResourceKeys.ConcatPoint() + sqlStr;
                }
            }
            else if (pathMatch == PathMatch.Exact)
            {
                // Exact, SameClass and SameModule all produce the same PHP text. Only an
                // unresolved path adds the module prefix with PhpModuleSeparator.
                whereOption = classText + whereString;
            }
            else if (pathMatch == PathMatch.SameClass)
            {
                whereOption = classText + whereString;
            }
            else if (pathMatch == PathMatch.SameModule)
            {
                whereOption = classText + whereString;
            }
            else
            {
                whereOption = ResourceKeys.CcTwo() + formatStr + ResourceKeys.PhpModuleSeparator() + isFormatStr +
                              ResourceKeys.ConcatPoint() + shieldStr + ResourceKeys.ConcatPoint() + sqlStr;
            }

            WriteString(ResourceKeys.PhpStartValue() + whereOption + ResourceKeys.PhpEndValue());
        }
        else if (Engine == TemplateEngine.JFMaker)
        {
            // The three script engines share one reference builder and differ only in the start
            // and end fragments around it.
            var whereOption = BuildScriptValue(formatStr, isFormatStr, shieldStr, sqlStr, IsDataValue, isConvert2,
                isFormat2, pathMatch, syncOption);
            WriteString(ResourceKeys.JfStartValue() + whereOption + ResourceKeys.JfEndValue());
        }
        else if (Engine == TemplateEngine.Mako)
        {
            var whereOption = BuildScriptValue(formatStr, isFormatStr, shieldStr, sqlStr, IsDataValue, isConvert2,
                isFormat2, pathMatch, syncOption);
            WriteString(ResourceKeys.MakoStartValue() + whereOption + ResourceKeys.MakoEndValue());
        }
        else if (Engine == TemplateEngine.Ejs || Engine == TemplateEngine.Ets)
        {
            var whereOption = BuildScriptValue(formatStr, isFormatStr, shieldStr, sqlStr, IsDataValue, isConvert2,
                isFormat2, pathMatch, syncOption);
            WriteString(ResourceKeys.EtsStartValue() + whereOption + ResourceKeys.EtsEndValue());
        }
        else if (Engine == TemplateEngine.Vue)
        {
            // Vue writes the field name, then one key/value entry per data list tag. Each tag
            // emits its own value back through this writer, so nested tags write into the same
            // output.
            WriteString(ResourceKeys.VueStartValue() + sqlStr + ResourceKeys.VueStartValueEnd());
            foreach (var key in allDataListTags.Keys)
            {
                WriteString(ResourceKeys.AtInnerValue() + key + ResourceKeys.VueColon());
                allDataListTags[key].Emit(templateContext, this);
                WriteString(ResourceKeys.AtInnerValue());
            }

            WriteString(ResourceKeys.VueEndValue() + sqlStr + ResourceKeys.VueEndPair());
            // The callback is optional. When set, it gets the original fullKey, the tag, and the
            // split segments, with flagged segments blanked.
            if (templateContext.IOnValueConvert != null)
            {
                var getParamData = BuildValueConvertData(formatStr, isFormatStr, shieldStr, sqlStr, isConvert2,
                    isFormat2);
                templateContext.IOnValueConvert.Invoke(templateContext, fullKey, currentTag, getParamData);
            }
        }
        else
        {
            // Unlisted engines write the field name twice inside dollar-style fragments and ignore
            // the path match for output.
            WriteString(ResourceKeys.CcDollar() + sqlStr + ResourceKeys.CcDollarGetFieldValueLeft() + sqlStr +
                        ResourceKeys.VueEndPair());
            if (templateContext.IOnValueConvert != null)
            {
                var getParamData = BuildValueConvertData(formatStr, isFormatStr, shieldStr, sqlStr, isConvert2,
                    isFormat2);
                templateContext.IOnValueConvert.Invoke(templateContext, fullKey, currentTag, getParamData);
            }
        }
    }

    /// <summary>
    /// Unlike the NetMvc form, both flags set give an empty qualifier, whereString has no leading
    /// ConcatPoint, and a data value always returns qualifier plus shield and field whatever the
    /// match. For example, with segments m, c, s, f, no flags, not a data value, and an Unresolved
    /// match, the result is CcOne, syncOption, then m, c, s, f, each followed by ConcatPoint except
    /// the last.
    /// </summary>
    private static string BuildScriptValue(string formatStr, string isFormatStr, string shieldStr, string sqlStr,
        bool isDataValue, bool isConvert2, bool isFormat2, PathMatch pathMatch, string syncOption)
    {
        var searchText = formatStr + ResourceKeys.ConcatPoint() + isFormatStr + ResourceKeys.ConcatPoint();
        if (isConvert2 && isFormat2)
        {
            searchText = ResourceKeys.CcEmptyChar();
        }
        else if (isConvert2)
        {
            searchText = isFormatStr + ResourceKeys.ConcatPoint();
        }
        else if (isFormat2)
        {
            searchText = formatStr + ResourceKeys.ConcatPoint();
        }

        var whereString = shieldStr + ResourceKeys.ConcatPoint() + sqlStr;
        if (isDataValue)
        {
            return searchText + whereString;
        }

        if (pathMatch == PathMatch.Exact)
        {
            return sqlStr;
        }

        if (pathMatch == PathMatch.SameClass)
        {
            return ResourceKeys.CcOne() + shieldStr + ResourceKeys.ConcatPoint() + sqlStr;
        }

        return ResourceKeys.CcOne() + syncOption + searchText + whereString;
    }

    /// <summary>
    /// Packs the four segments under fixed ResourceKeys names for the IOnValueConvert callback.
    /// Convert and format become CcEmptyChar when their path flag is set; shield and field are
    /// passed as they are.
    /// </summary>
    private static Dictionary<string, object> BuildValueConvertData(string formatStr, string isFormatStr,
        string shieldStr, string sqlStr, bool isConvert2, bool isFormat2)
    {
        var getParamData = new Dictionary<string, object>();
        getParamData.Add(ResourceKeys.AttachedCellValueKey(), isConvert2 ? ResourceKeys.CcEmptyChar() : formatStr);
        getParamData.Add(ResourceKeys.LastCellValueKey(), isFormat2 ? ResourceKeys.CcEmptyChar() : isFormatStr);
        getParamData.Add(ResourceKeys.ParamCellValueKey(), shieldStr);
        getParamData.Add(ResourceKeys.CellContentIndexKey(), sqlStr);
        return getParamData;
    }

    /// <summary>
    /// Returns true and strips underscores from both ends only when the text starts with '_'. For
    /// example, "__a_" gives "a" and true, while "a_" stays "a_" and gives false. Null or empty
    /// text is left alone and gives false.
    /// </summary>
    internal static bool TrimUnderscores(ref string text)
    {
        if (!string.IsNullOrEmpty(text) && text.StartsWith('_'))
        {
            text = text.Trim('_');
            return true;
        }

        return false;
    }

    /// <summary>
    /// Splits the context and key paths the same way WriteTagCall does, but returns the resolved
    /// segments through the ref parameters. Any segment the key's path does not supply keeps the
    /// value the caller passed in, including sqlField for a one-segment path.
    /// </summary>
    public static void ParsePath(string paramString, string fullKey, ref string convertTo, ref string format,
        ref string shield, ref string sqlField)
    {
        var fieldPath = fullKey.Split('.')[0].Trim();
        var paramArr = paramString.Split('/');
        var convertParam = paramArr.Length > 5 ? paramArr[3] : ResourceKeys.CcEmptyChar();
        var formatParam = paramArr.Length > 4 ? paramArr[paramArr.Length - 2] : ResourceKeys.CcEmptyChar();
        var shieldParam = paramArr[paramArr.Length - 1];

        var isConvert = TrimUnderscores(ref convertParam);
        var isFormat = TrimUnderscores(ref formatParam);
        var isDataValue = formatParam == ResourceKeys.DataValue();
        // These start from the context flags. For a one- or two-segment path that is not a data
        // value, ResolvePathMatch leaves them as they are, so a flagged context segment still
        // clears the output below.
        var isConvert2 = isConvert;
        var isFormat2 = isFormat;
        ResolvePathMatch(isDataValue, fieldPath, convertParam, formatParam, shieldParam, isConvert, isFormat,
            ref convertTo, ref format, ref shield, ref sqlField, ref isConvert2, ref isFormat2);
        if (isConvert2)
        {
            convertTo = ResourceKeys.CcEmptyChar();
        }

        if (isFormat2)
        {
            format = ResourceKeys.CcEmptyChar();
        }

        // For data values, the outer segments are cleared according to how many the key's path
        // had. One segment clears convert, format and shield; two clear convert and format; three
        // clear convert only.
        if (isDataValue)
        {
            var pathParts = fieldPath.Split('/');
            if (pathParts.Length == 1)
            {
                convertTo = ResourceKeys.CcEmptyChar();
                format = ResourceKeys.CcEmptyChar();
                shield = ResourceKeys.CcEmptyChar();
            }
            else if (pathParts.Length == 2)
            {
                convertTo = ResourceKeys.CcEmptyChar();
                format = ResourceKeys.CcEmptyChar();
            }
            else if (pathParts.Length == 3)
            {
                convertTo = ResourceKeys.CcEmptyChar();
            }
        }
    }

    /// <summary>
    /// Splits fieldPath on '/' and fills the ref segments from its right end, then compares them
    /// with the context segments to rank the match. The ref flags are set only where a path segment
    /// or a data value decides them; otherwise they keep the caller's values.
    /// </summary>
    public static PathMatch ResolvePathMatch(bool isDataValue, string fieldPath, string convertParam,
        string formatParam, string shieldParam, bool isConvert, bool isFormat, ref string convertTo,
        ref string format, ref string shield, ref string sqlField, ref bool isConvert2, ref bool isFormat2)
    {
        var result = PathMatch.Unresolved;
        var pathParts = fieldPath.Split('/');
        if (pathParts.Length == 1)
        {
            // A one-segment data value marks both outer segments as flagged, so the builders leave
            // them out of the qualifier.
            if (isDataValue)
            {
                isConvert2 = true;
                isFormat2 = true;
            }

            result = PathMatch.Exact;
        }
        else if (pathParts.Length == 2)
        {
            if (isDataValue)
            {
                isConvert2 = true;
                isFormat2 = true;
            }

            shield = pathParts[0];
            sqlField = pathParts[1];
            // A two-segment path can only be Exact or SameClass, decided by the shield comparison
            // alone.
            result = NamesEqual(shield, shieldParam) ? PathMatch.Exact : PathMatch.SameClass;
        }
        else if (pathParts.Length == 3)
        {
            // In a three-segment data value only the convert segment is forced as flagged, because
            // the path supplies its own format segment.
            if (isDataValue)
            {
                isConvert2 = true;
            }

            format = pathParts[0];
            isFormat2 = TrimUnderscores(ref format);
            shield = pathParts[1];
            sqlField = pathParts[2];
            result = PathMatch.SameModule;
            // Each match level is tested only if the previous one passed. For example, a format
            // that matches but a shield that differs gives SameClass.
            if (NamesEqual(format, formatParam))
            {
                result = PathMatch.SameClass;
                if (NamesEqual(shield, shieldParam))
                {
                    result = PathMatch.Exact;
                }
            }
        }
        else
        {
            // Four or more segments are read from the right: convert, format, shield, field. Extra
            // leading segments are ignored. For example, "_m/c/s/f" against context m, c, t gives
            // convert "m" flagged, then SameModule, then SameClass, and stops because s differs
            // from t.
            convertTo = pathParts[pathParts.Length - 4];
            isConvert2 = TrimUnderscores(ref convertTo);
            format = pathParts[pathParts.Length - 3];
            isFormat2 = TrimUnderscores(ref format);
            shield = pathParts[pathParts.Length - 2];
            sqlField = pathParts[pathParts.Length - 1];
            if (NamesEqual(convertTo, convertParam))
            {
                result = PathMatch.SameModule;
                if (NamesEqual(format, formatParam))
                {
                    result = PathMatch.SameClass;
                    if (NamesEqual(shield, shieldParam))
                    {
                        result = PathMatch.Exact;
                    }
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Compares two names ignoring case and surrounding whitespace. For example, " Name" equals
    /// "name ".
    /// </summary>
    public static bool NamesEqual(string first, string second)
    {
        return first.ToLower().Trim() == second.ToLower().Trim();
    }

    /// <summary>
    /// Text that is null, empty, or equal to NullText after lowercasing and trimming counts as
    /// empty. Only NetMvc writes anything for non-empty text. The other engines write their fixed
    /// data object only when the text is empty, each surrounded by line breaks, and Vue writes
    /// nothing.
    /// </summary>
    public void WriteValue(TemplateContext templateContext, string dataText)
    {
        var isEmpty = string.IsNullOrEmpty(dataText) || dataText.ToLower().Trim() == ResourceKeys.NullText();
        if (Engine == TemplateEngine.NetMvc)
        {
            WriteLine();
            if (isEmpty)
            {
                WriteString(ResourceKeys.AtDataEmpty());
            }
            else
            {
                WriteString(ResourceKeys.AtDataValue() + dataText + ResourceKeys.AtDataValueEnd());
            }

            WriteLine();
        }
        else if (Engine == TemplateEngine.TpPhp)
        {
            if (isEmpty)
            {
                WriteLine();
                WriteString(ResourceKeys.PhpDataObj());
                WriteLine();
            }
        }
        else if (Engine == TemplateEngine.JFMaker)
        {
            if (isEmpty)
            {
                WriteLine();
                WriteString(ResourceKeys.JfData());
                WriteLine();
            }
        }
        else if (Engine == TemplateEngine.Ets || Engine == TemplateEngine.Ejs)
        {
            if (isEmpty)
            {
                WriteLine();
                WriteString(ResourceKeys.EtsDataObj());
                WriteLine();
            }
        }
        else if (Engine == TemplateEngine.Mako)
        {
            if (isEmpty)
            {
                WriteLine();
                WriteString(ResourceKeys.MakoData());
                WriteLine();
            }
        }
        else if (Engine != TemplateEngine.Vue)
        {
            if (isEmpty)
            {
                WriteLine();
                WriteString(ResourceKeys.ZmTsData());
                WriteLine();
            }
        }
    }

    /// <summary>
    /// Appends to the header buffer rather than the body. NetMvc writes a four-line block and uses
    /// CcDollarData when no variable name is given. Vue adds nothing, and the other listed engines
    /// add only the CcEmptyChar fragment as a line.
    /// </summary>
    public void WriteDeclareBlock(string testCaseName, string arguments, string dataVariableName,
        string solutionName = "SiteMain")
    {
        if (Engine == TemplateEngine.NetMvc)
        {
            header.AppendLine(ResourceKeys.AtIf());
            header.AppendLine(ResourceKeys.AtExecTestBox());
            if (string.IsNullOrEmpty(dataVariableName))
            {
                dataVariableName = ResourceKeys.CcDollarData();
            }

            header.AppendLine(ResourceKeys.AtExecTestBoxLink() + dataVariableName + ResourceKeys.AtExecTestBoxLink2() +
                              dataVariableName + ResourceKeys.AtExecTestBoxLink3());
            header.AppendLine(ResourceKeys.AtEndDataValue());
        }
        else if (Engine == TemplateEngine.TpPhp)
        {
            header.AppendLine(ResourceKeys.CcEmptyChar());
        }
        else if (Engine == TemplateEngine.JFMaker)
        {
            header.AppendLine(ResourceKeys.CcEmptyChar());
        }
        else if (Engine == TemplateEngine.Ets || Engine == TemplateEngine.Ejs)
        {
            header.AppendLine(ResourceKeys.CcEmptyChar());
        }
        else if (Engine == TemplateEngine.Mako)
        {
            header.AppendLine(ResourceKeys.CcEmptyChar());
        }
        else if (Engine != TemplateEngine.Vue)
        {
            // Unlisted engines declare an exec line that names testCaseName twice around the
            // arguments.
            header.AppendLine(ResourceKeys.ZmTsDataExec() + testCaseName + ResourceKeys.ZmTsDataExecEnd() +
                              arguments + ResourceKeys.ListSeparator() + testCaseName + ResourceKeys.EtsEndValue());
            header.AppendLine(ResourceKeys.CcEmptyChar());
        }
    }

    public void WriteClassDeclaration(string testCaseName, string arguments, string dataVariableName,
        string solutionName = "SiteMain")
    {
        if (Engine == TemplateEngine.NetMvc)
        {
            header.AppendLine(ResourceKeys.AtIf());
            header.AppendLine(ResourceKeys.AtSolutionStart() + solutionName + ResourceKeys.AtSolutionEnd());
            header.AppendLine(ResourceKeys.AtEndDataValue());
            // NetMvc also replaces the default data name, not just an empty one, with
            // CcDollarData.
            if (string.IsNullOrEmpty(dataVariableName) || ResourceKeys.DefaultDataName() == dataVariableName)
            {
                dataVariableName = ResourceKeys.CcDollarData();
            }

            header.AppendLine(ResourceKeys.AtDataDeclare() + dataVariableName + ResourceKeys.AtDataDeclareEnd());
        }
        else if (Engine == TemplateEngine.TpPhp)
        {
            header.AppendLine(ResourceKeys.PhpSolutionStart() + solutionName + ResourceKeys.PhpSolutionEnd());
            header.AppendLine(ResourceKeys.CcEmptyChar());
        }
        else if (Engine == TemplateEngine.Ets || Engine == TemplateEngine.Ejs)
        {
            header.AppendLine(ResourceKeys.EtsSolutionStart() + solutionName + ResourceKeys.EtsSolutionEnd());
            header.AppendLine(ResourceKeys.CcEmptyChar());
        }
        else if (Engine == TemplateEngine.Mako)
        {
            header.AppendLine(ResourceKeys.MakoSolutionStart() + solutionName + ResourceKeys.MakoSolutionEnd());
            header.AppendLine(ResourceKeys.MakoSolutionBody());
            header.AppendLine(ResourceKeys.CcEmptyChar());
        }
        else if (Engine == TemplateEngine.JFMaker)
        {
            // arguments must contain ArgumentsStart, because the text after it is taken from index
            // 1 and then split on ListSeparator. The count of resulting parts picks the level
            // prefix: one part gives CcOne, three give CcThree, and any other count keeps CcTwo.
            var argumentParts = arguments.Split(ResourceKeys.ArgumentsStart(), StringSplitOptions.None)[1].Trim()
                .Split(ResourceKeys.ListSeparator(), StringSplitOptions.None);
            var levelPrefix = ResourceKeys.CcTwo();
            if (argumentParts.Length == 1)
            {
                levelPrefix = ResourceKeys.CcOne();
            }
            else if (argumentParts.Length == 3)
            {
                levelPrefix = ResourceKeys.CcThree();
            }

            header.Append(ResourceKeys.JfStartValue() + levelPrefix + solutionName + ResourceKeys.JfEndValue());
            header.AppendLine(ResourceKeys.CcEmptyChar());
        }
        else if (Engine != TemplateEngine.Vue)
        {
            // Unlisted engines write a class line that extends testCaseName, followed by a
            // solution line; each is finished with the CcEmptyChar fragment as a line.
            header.Append(ResourceKeys.ZmTsClassStart() + solutionName + ResourceKeys.ZmTsClassExtends() +
                          testCaseName + ResourceKeys.ZmTsClassArgs() + arguments + ResourceKeys.ListSeparator() +
                          testCaseName + ResourceKeys.EtsEndValue());
            header.AppendLine(ResourceKeys.CcEmptyChar());
            header.Append(ResourceKeys.ZmTsSolutionStart() + solutionName + ResourceKeys.ZmTsSolutionEnd());
            header.AppendLine(ResourceKeys.CcEmptyChar());
        }
    }

    public void WriteStatement(string testCaseName, string dataVariableName, string arguments)
    {
        // Only the part of testCaseName before its first dot is used, trimmed.
        var caseName = testCaseName.Split('.')[0].Trim();
        if (Engine == TemplateEngine.NetMvc)
        {
            // NetMvc declares the data variable, using CcDollarData when none is given. Only
            // unlisted engines write a statement line, and the other listed engines add nothing.
            if (string.IsNullOrEmpty(dataVariableName))
            {
                dataVariableName = ResourceKeys.CcDollarData();
            }

            header.AppendLine(ResourceKeys.AtDataDeclare() + dataVariableName + ResourceKeys.AtDataDeclareEnd());
        }
        else if (Engine != TemplateEngine.TpPhp && Engine != TemplateEngine.Mako &&
                 Engine != TemplateEngine.Ejs && Engine != TemplateEngine.Ets &&
                 Engine != TemplateEngine.JFMaker && Engine != TemplateEngine.Vue)
        {
            header.Append(ResourceKeys.ZmTsStatementStart() + caseName + ResourceKeys.CcController() + arguments +
                          ResourceKeys.ListSeparator() + caseName + ResourceKeys.EtsEndValue());
            header.AppendLine(ResourceKeys.CcEmptyChar());
        }
    }

    /// <summary>
    /// Passes only Language and Engine to the two-argument constructor.
    /// </summary>
    public TemplateCodeWriter Clone()
    {
        return new TemplateCodeWriter(Language, Engine);
    }

    public void WriteDefaultStatement(string testCaseName)
    {
        // Writes a lock statement only for engines not listed; every listed engine adds nothing to
        // the header.
        if (Engine != TemplateEngine.NetMvc && Engine != TemplateEngine.TpPhp &&
            Engine != TemplateEngine.Mako && Engine != TemplateEngine.Ejs &&
            Engine != TemplateEngine.Ets && Engine != TemplateEngine.JFMaker &&
            Engine != TemplateEngine.Vue)
        {
            header.Append(ResourceKeys.ZmTsLock() + testCaseName + ResourceKeys.CcController() + testCaseName +
                          ResourceKeys.EtsEndValue());
            header.AppendLine(ResourceKeys.CcEmptyChar());
        }
    }

    /// <summary>
    /// Differs from FallbackExtension only for Default, which gets the ZmTs form here. Mako, Ejs
    /// and Ets fall through to FallbackExtension.
    /// </summary>
    public string Extension
    {
        get
        {
            if (Engine == TemplateEngine.NetMvc)
            {
                return ResourceKeys.AtRequestSupport();
            }

            if (Engine == TemplateEngine.TpPhp)
            {
                return ResourceKeys.PhpOpenCode();
            }

            if (Engine == TemplateEngine.JFMaker)
            {
                return ResourceKeys.JfOpenCode();
            }

            if (Engine == TemplateEngine.Vue)
            {
                return ResourceKeys.VueOpenCode();
            }

            if (Engine == TemplateEngine.Default)
            {
                return ResourceKeys.ZmTsOpenCode();
            }

            return FallbackExtension;
        }
    }

    /// <summary>
    /// Mako shares PHP's extension and Ets shares Ejs's. Any engine not named, including Default,
    /// gets DefaultOpenCode.
    /// </summary>
    public string FallbackExtension => Engine == TemplateEngine.NetMvc
        ? ResourceKeys.AtRequestSupport()
        : Engine == TemplateEngine.TpPhp || Engine == TemplateEngine.Mako
            ? ResourceKeys.PhpOpenCode()
            : Engine == TemplateEngine.Ejs || Engine == TemplateEngine.Ets
                ? ResourceKeys.EjsOpenCode()
                : Engine == TemplateEngine.JFMaker
                    ? ResourceKeys.JfOpenCode()
                    : Engine == TemplateEngine.Vue
                        ? ResourceKeys.VueOpenCode()
                        : ResourceKeys.DefaultOpenCode();

    /// <summary>
    /// Differs from FallbackExtension only for Default, which gets the ZmJs form.
    /// </summary>
    public string TypedExtension => Engine == TemplateEngine.Default
        ? ResourceKeys.ZmJsOpenCode()
        : FallbackExtension;

    /// <summary>
    /// Writes a function-call node directly when this engine has a special form for it and returns
    /// true. It returns false when the caller must render the node itself. The Mako test comes
    /// first, so on Mako any named function is written as its name and none of the later branches
    /// apply.
    /// </summary>
    public bool RenderTag(TemplateContext templateContext, FunctionCallNode iCellAction)
    {
        var opValue = iCellAction.FunctionName;
        if (Engine == TemplateEngine.Mako && !string.IsNullOrEmpty(opValue))
        {
            var lastChar = opValue ?? ResourceKeys.CcEmptyChar();
            // When the first child is a string constant, it is appended between the two Mako
            // dividers. For example, name "f" with constant "x" gives f, divider, x, second
            // divider.
            if (iCellAction.ChildTags().Count > 0 && iCellAction.ChildTags()[0] is StringValueNode makoValue)
            {
                var database = makoValue.GetConstant();
                lastChar = string.Concat(lastChar, ResourceKeys.MakoActionDevider(), database,
                    ResourceKeys.MakoActionDevider2());
            }

            WriteString(lastChar);
            return true;
        }

        if (iCellAction.FunctionName == ResourceKeys.IfActionId() || iCellAction.FunctionName == ResourceKeys.SwitchActionId()
                                                                  || iCellAction.FunctionName ==
                                                                  ResourceKeys.LogIfCellActionId()
                                                                  || iCellAction.FunctionName == ResourceKeys.ForId()
                                                                  || iCellAction.FunctionName == ResourceKeys.ForId2()
                                                                  || iCellAction.FunctionName ==
                                                                  ResourceKeys.ForeachActionId())
        {
            // Control-flow functions get special handling only on Vue and JFMaker, and only with a
            // string constant as the first child. In that case the constant is written, with
            // JfDollarParamDollar2 appended on JFMaker; otherwise the method returns false.
            if ((Engine == TemplateEngine.Vue || Engine == TemplateEngine.JFMaker)
                && iCellAction.ChildTags().Count > 0 && iCellAction.ChildTags()[0] is StringValueNode ifValue)
            {
                var database = ifValue.GetConstant();
                if (Engine == TemplateEngine.JFMaker)
                {
                    database += ResourceKeys.JfDollarParamDollar2();
                }

                WriteString(database);
                return true;
            }
        }
        else if (iCellAction.FunctionName == ResourceKeys.ElseCellActionId())
        {
            // The else branch follows the same rule, but JFMaker appends JfDollarDollar instead.
            if ((Engine == TemplateEngine.Vue || Engine == TemplateEngine.JFMaker)
                && iCellAction.ChildTags().Count > 0 && iCellAction.ChildTags()[0] is StringValueNode elseValue)
            {
                var database = elseValue.GetConstant();
                if (Engine == TemplateEngine.JFMaker)
                {
                    database += ResourceKeys.JfDollarDollar();
                }

                WriteString(database);
                return true;
            }
        }
        else if (iCellAction.FunctionName == ResourceKeys.NameCaseActionId())
        {
            // Writes the first child's constant with its first letter upper-cased on NetMvc and
            // lower-cased on every other engine. It returns false if there is no string constant
            // child.
            if (iCellAction.ChildTags().Count > 0 && iCellAction.ChildTags()[0] is StringValueNode nameValue)
            {
                var database = nameValue.GetConstant();
                if (Engine == TemplateEngine.NetMvc)
                {
                    database = CaseConverter.UpperFirstLetter(database);
                }
                else
                {
                    database = CaseConverter.LowerFirstLetter(database);
                }

                WriteString(database);
                return true;
            }
        }
        else
        {
            // Call functions always return true. NetMvc emits a full call with AtCallPrefix, while
            // other engines emit only the arguments.
            if (opValue == ResourceKeys.CallActionId() || opValue == ResourceKeys.CallActionId2())
            {
                if (Engine == TemplateEngine.NetMvc)
                {
                    iCellAction.EmitCall(templateContext, this, ResourceKeys.AtCallPrefix(), iCellAction.ChildTags());
                    return true;
                }

                iCellAction.EmitArguments(templateContext, this, iCellAction.ChildTags());
                return true;
            }

            if (opValue == ResourceKeys.DataActionId() || opValue == ResourceKeys.DataActionId2() ||
                opValue == ResourceKeys.DataActionId3())
            {
                if (Engine == TemplateEngine.TpPhp)
                {
                    iCellAction.EmitCall(templateContext, this, ResourceKeys.PhpCallPrefix(), iCellAction.ChildTags());
                    return true;
                }

                if (Engine == TemplateEngine.JFMaker)
                {
                    // The value returned by EmitPrefix is passed to EmitSuffix, so the suffix
                    // follows from what the prefix step did. JfArgumentSeparator goes between the
                    // arguments and the suffix.
                    var prefixWritten = iCellAction.EmitPrefix(templateContext, this);
                    iCellAction.EmitArguments(templateContext, this, iCellAction.ChildTags());
                    WriteString(ResourceKeys.JfArgumentSeparator());
                    iCellAction.EmitSuffix(templateContext, this, prefixWritten);
                    return true;
                }

                iCellAction.EmitArguments(templateContext, this, iCellAction.ChildTags());
                return true;
            }
        }

        // Reached for unrecognised function names and for the control-flow, else and name-case
        // cases that lack a string constant child.
        return false;
    }

    /// <summary>
    /// Maps each engine to the language it generates. NetMvc, Vue, Default and any other unlisted
    /// engine map to WinCSharp.
    /// </summary>
    public static LanguageType LanguageOf(TemplateEngine templateEngine)
    {
        if (templateEngine == TemplateEngine.TpPhp)
        {
            return LanguageType.WinPHP;
        }
        else if (templateEngine == TemplateEngine.JFMaker)
        {
            return LanguageType.WinJava;
        }
        else if (templateEngine == TemplateEngine.Mako)
        {
            return LanguageType.Python;
        }
        else if (templateEngine == TemplateEngine.Ets)
        {
            return LanguageType.NodeTypeScript;
        }
        else if (templateEngine == TemplateEngine.Ejs)
        {
            return LanguageType.NodeJavaScript;
        }

        return LanguageType.WinCSharp;
    }
}
