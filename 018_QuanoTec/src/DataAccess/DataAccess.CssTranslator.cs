/*
 * Translates style-sheet text into target-specific output written through a UiTransWriter, and
 * builds extra style rules for page fields and operations. WriteCss trims and preprocesses the
 * text, removes marked segments with ExtractWrappedStyles, and parses the rest into an ANTLR tree
 * with CssParserHelper. ParseRuleSet walks each rule set and fills a shared selector-to-properties
 * dictionary; ParseValues turns each property's value nodes into three parallel lists (default,
 * web PC, web mobile), converting units according to ScriptLanguage(). The shorthand setters
 * expand those lists into per-side keys, and MergeIntoStyles folds them under every selector key
 * that CollectSelectors builds. The dictionary is then written either as style objects grouped
 * through StyleMerger for React targets, or as brace blocks for all others. The static builders
 * BuildStyleBody, BuildSelector and BuildRule produce rule text that AppendFieldStyles and
 * AppendOperateStyles append to a caller's StringBuilder.
 */
using Storage;
using DataAccess2;
using Core;
using Core2;
using Antlr.Runtime.Tree;
using System;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using DallaRen;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.GenCode;
using CodeGeneration;
using Utilities;

namespace DataAccess
{

    /// <summary>
    /// Css生成处理器
    /// 生成时是树状的，以及带大括号的，目前只有Css是这种格式
    /// 需要将Css树转换为平行结构
    /// </summary>
    internal class CssTranslator : OutputPathWriter
    {
        /// <summary>
        /// Node type codes compared against ITree.Type of parsed nodes; each decides which branch
        /// in WriteCss, ParseRuleSet or ParseValues a node takes, so changing one value reroutes
        /// every node of that type.
        /// </summary>
        private const int VariableTreeType = 23;
        private const int ImportTreeType = 14;
        private const int MediaTreeType = 7;
        private const int PropertyTreeType = 21;
        private const int SelectorSeparatorType = 34;
        private const int SelectorEndType = 19;
        private const int SelectorAppendType = 22;
        private const int SelectorItemType = 26;
        private const int SelectorPrefixType = 12;
        /// <summary>
        /// Nodes of this type are turned into a double by ConvertValue, and ParseValues then looks
        /// at the following node for a unit.
        /// </summary>
        private const int NumberType = 18;
        private const int UnitType = 27;
        private const int IdentifierType = 13;
        private const int StringType = 8;

        /// <summary>
        /// 每次只有一个Css类名，多个用空格隔开。
        /// </summary>
        internal string JoinSeparator = ResourceKeys.aiym();

        /// <summary>
        /// When true, WriteCss skips parsing and writes the text unchanged between the extracted
        /// before and after segments.
        /// </summary>
        internal bool FlatOutput = false;
        /// <summary>
        /// Joins a device prefix to a selector in CollectSelectors, CollectPrefixedSelectors and
        /// AddBreakpointSelector, and AddStyleRule splits keys on it again, so both sides depend on
        /// this one value.
        /// </summary>
        internal string Separator = ResourceKeys.ahpr();
        /// <summary>
        /// Prefixed to WebPc selectors in CollectSelectors and to the PC media selectors built in
        /// ParseRuleSet.
        /// </summary>
        internal string PcSelectorPrefix = ResourceKeys.botz();

        /// <summary>
        /// Prefixed to WebMobile selectors in CollectSelectors and to the mobile media selectors
        /// built in ParseRuleSet.
        /// </summary>
        internal string MobileSelectorPrefix = ResourceKeys.boua();

        /// <summary>
        /// When true, CollectSelectors joins all selectors of one rule set into a single key with
        /// ResourceKeys.aixa(); Weex, React Native and web React targets never merge.
        /// </summary>
        internal bool MergeRules = true;

        /// <summary>
        /// Backing field for LinePrefix; when set, WriteCss places it and ResourceKeys.asyq() in
        /// front of every text it receives.
        /// </summary>
        private string linePrefix = string.Empty;
        internal string LinePrefix
        {
            get { return linePrefix; }
            set { linePrefix = value; }
        }

        /// <summary>
        /// Runs the base initialization first and then writes ResourceKeys.bota() to the writer
        /// once.
        /// </summary>
        internal override void InitializeWriter()
        {
            base.InitializeWriter();
            Writer().WriteString(ResourceKeys.bota());
        }
        /// <summary>
        /// Rebuilt by WriteCss on each call for React targets; keyed by the type part of a
        /// selector, each StyleMerger gathers that type's default and device style groups.
        /// </summary>
        Dictionary<string, StyleMerger> styleRules = null;
        internal Dictionary<string, StyleMerger> StyleRules
        {
            get { return styleRules; }
            set { styleRules = value; }
        }
        /// <summary>
        /// Concatenates the non-empty pieces, each on its own line, and hands them to the string
        /// overload; for example ("a", null, "b") passes "a" and "b" on two lines, while an
        /// all-null or all-empty list writes nothing.
        /// </summary>
        internal void WriteCss(UiTransWriter c, params string[] codeList)
        {
            StringBuilder sb = new StringBuilder();
            bool hasCode = false;
            foreach (string item in codeList)
            {
                if (!string.IsNullOrEmpty(item))
                {
                    sb.AppendLine(item);
                    hasCode = true;
                }
            }
            //代码不为空时生成后续代码
            if (hasCode)
            {
                // Calls the single-string overload, which does the trimming, parsing and writing.
                WriteCss(c, sb.ToString());
            }
        }

        /// <summary>
        /// Writes the style sheet stored at url through WriteCss; a missing file writes nothing.
        /// </summary>
        internal void TranslateStyles(UiTransWriter c, string url)
        {
            if (!string.IsNullOrEmpty(url) && System.IO.File.Exists(url))
            {
                WriteCss(c, System.IO.File.ReadAllText(url));
            }
        }

        /// <summary>
        /// codeStr转换为scc参数化代码再生成代码
        /// </summary>
        /// <param name="c"></param>
        /// <param name="e">添加代码，处理css.val(css.N_A)这种用法的ZmScript脚本</param>
        internal void WriteCss(UiTransWriter c, string e)
        {
            // The prefix is added before the empty check, so a set LinePrefix lets even an empty
            // input go on to the length test below.
            if (!string.IsNullOrEmpty(LinePrefix))
            {
                e = LinePrefix + ResourceKeys.asyq() + e;
            }
            if (string.IsNullOrEmpty(e))
            {
                return;
            }
            // After trimming, text shorter than three characters is treated as having no rules and
            // writes nothing, not even the extracted segments.
            e = e.Trim().Trim('\r').Trim('\n');
            if (string.IsNullOrEmpty(e) || e.Length < 3)
            {
                return;
            }

            // Device preprocessing runs before extraction, so ExtractWrappedStyles and the parser
            // both see the preprocessed text.
            e = PreCompiler.PreprocessForDevice(e, ScriptLanguage());

            StringBuilder styleBefore = new StringBuilder();
            StringBuilder styleAfter = new StringBuilder();
            // Removes the marked segments from e and fills styleBefore and styleAfter, which are
            // written around the generated rules and never reach the parser.
            e = ExtractWrappedStyles(e, styleBefore, styleAfter);
            // Flat output writes the before segment, a line break, the remaining text and the
            // after segment, then returns without building any dictionary.
            if (FlatOutput)
            {
                WriteExtraStyles(c, styleBefore);
                c.WriteLine();
                c.WriteString(e);
                WriteExtraStyles(c, styleAfter);
                return;
            }
            // Any exception raised while parsing or writing is caught below and written into the
            // output as a message, so output already written for earlier rules stays in place.
            try
            {
                // The parsed tree's root is either a single rule node or a node whose children are
                // rule and import nodes.
                CommonTree tree = CssParserHelper.ParseTree(e);

                List<CssSourceSpan> selectorSorts = new List<CssSourceSpan>();

                // Maps each selector key to its property dictionary; ParseRuleSet fills it through
                // MergeIntoStyles, and a later rule set with the same key updates the same
                // dictionary in place.
                Dictionary<string, Dictionary<string, object>> classStyles = new Dictionary<string, Dictionary<string, object>>();

                //左侧样式排序
                List<CssSourceSpan> maySorts = new List<CssSourceSpan>();
                // A root with no children ends the call here, before the before and after segments
                // are written.
                if (tree.Children == null)
                {
                    return;
                }
                // vue3支持在sytle中写入--开头的变量，因此解析树根节点是--tree时需要单独处理
                if (tree.Type == VariableTreeType)
                {
                    //根节点为--tree时这么处理，以后便于扩展样式属性中包含--的逻辑时方便集中处理
                    ParseRuleSet(tree, e, selectorSorts, classStyles, maySorts);
                }
                else
                {
                    // Only variable-rule and import children are handled; children of any other
                    // type are skipped without output.
                    foreach (ITree child in tree.Children)
                    {
                        switch (child.Type)
                        {
                            // Each rule set is parsed and merged into classStyles; the writing
                            // happens after the loop.
                            case VariableTreeType:
                                // vue3支持在sytle中写入--开头的变量
                                ParseRuleSet(child, e, selectorSorts, classStyles, maySorts);
                                break;
                            // Imports are written at once, so they appear in the output ahead of
                            // every rule.
                            case ImportTreeType:
                                WriteImports(c, child, selectorSorts, classStyles, maySorts);
                                break;
                        }
                    }
                }
                //UI界面生成排除以DefaultStyle开头的
                bool showAllStyle = IsWebTarget || ScriptLanguage() == DallaRen.LanguageType.WinVueCss;


                // React targets regroup classStyles by the type part of each key and write style
                // objects; showAllStyle is true here only for WebReactCss, so device groups are
                // written for that target alone.
                if (ScriptLanguage() == LanguageType.ReactNativeCss || ScriptLanguage() == LanguageType.WebReactCss)
                {
                    // 一个属性项置空
                    StyleRules = new Dictionary<string, StyleMerger>();
                    // AddStyleRule splits each key on Separator and merges its properties into the
                    // StyleMerger for that type.
                    foreach (string selector in classStyles.Keys)
                    {
                        AddStyleRule(selector, classStyles[selector], StyleRules);
                    }
                    foreach (string selector in StyleRules.Keys)
                    {
                        StyleMerger dicClass = StyleRules[selector];
                        Dictionary<string, object> mainItems = dicClass.DefaultStyles;
                        // The default styles are written under the group key ResourceKeys.ahpr(),
                        // so JoinStyles receives that value as the device part.
                        WriteStyleObject(c, selector, mainItems, dicClass, ResourceKeys.ahpr());
                        // Each device group of the same type follows its default block, with the
                        // device selector passed to JoinStyles.
                        if (showAllStyle)
                        {
                            foreach (string deviceSelector in dicClass.StyleGroups.Keys)
                            {
                                WriteStyleObject(c, selector, dicClass.StyleGroups[deviceSelector], dicClass, deviceSelector);
                            }
                        }
                    }
                }
                else
                {
                    // Other targets write one brace block per selector key, with the before
                    // segment ahead of all blocks and the after segment behind them.
                    WriteExtraStyles(c, styleBefore);
                    foreach (string selector in classStyles.Keys)
                    {
                        c.WriteLine();
                        c.WriteString(selector);
                        c.WriteLine();
                        c.WriteClosingToken();
                        Dictionary<string, object> proStyle = classStyles[selector];
                        foreach (string key in proStyle.Keys)
                        {
                            c.WriteLine();
                            c.WriteString(key);
                            c.WriteString(ResourceKeys.aiyi());
                            // The stored value's ToString() is written, so a double such as 2.0
                            // appears as "2".
                            c.WriteString(proStyle[key].ToString());
                            c.WriteString(ResourceKeys.aiyq());
                        }
                        c.WriteLine();
                        c.WriteEndToken();
                    }

                    //styleAfter
                    WriteExtraStyles(c, styleAfter);
                }
            }
            catch (Exception exc)
            {
                // Writes the exception message between ResourceKeys.ahrd() and
                // ResourceKeys.ahre(), framed by two WriteStringLine calls.
                c.WriteStringLine(ResourceKeys.ahpr());          //只有css类名，无样式时
                c.WriteString(ResourceKeys.ahrd() + exc.Message + ResourceKeys.ahre());
                c.WriteStringLine(ResourceKeys.ahpr());
            }
        }
        /// <summary>
        /// A key made of prefix, Separator and body goes to group prefix and type body; a key
        /// without Separator goes to group ResourceKeys.ahpr() with the whole key as type.
        /// </summary>
        private void AddStyleRule(string c, Dictionary<string, object> e, Dictionary<string, StyleMerger> i)
        {
            string selector = ResourceKeys.ahpr();
            string type = c;
            // Only the first two pieces of the split are used, so text after a second Separator is
            // not part of the type.
            if (c.Contains(Separator))
            {
                string[] seArr = c.Split(Separator, StringSplitOptions.None);
                if (seArr.Length > 1)
                {
                    selector = seArr[0].Trim();
                    type = seArr[1].Trim();
                }
            }
            // A new StyleMerger is kept only when the type is not yet in i; otherwise the existing
            // one receives the merge.
            StyleMerger fw = new StyleMerger();
            if (!i.ContainsKey(type))
            {
                i.Add(type, fw);
            }
            else
            {
                fw = i[type];
            }
            // Merges the properties into the group named by the selector part within the type's
            // StyleMerger.
            fw.MergeStyleGroup(selector, e);
        }
        /// <summary>
        /// Writes one style object: the joined selector, then one camel-cased property per
        /// non-empty value, then a closing ResourceKeys.aksf() line.
        /// </summary>
        private void WriteStyleObject(UiTransWriter c, string e, Dictionary<string, object> i, StyleMerger l, string n)
        {

            // Combines the type e with the device group n into the object's selector text.
            string selector = StyleMerger.JoinStyles(e, n);
            c.WriteStringLine(ResourceKeys.ahpr());
            c.WriteString(ResourceKeys.aiym() + selector + ResourceKeys.botb());
            foreach (string key in i.Keys)
            {
                // Property names are converted by CaseConverter.ToCamelCaseWithHyphen before
                // writing.
                string proStr = CaseConverter.ToCamelCaseWithHyphen(key);
                string val = i[key].ToString();
                if (!string.IsNullOrEmpty(val))
                {
                    c.WriteLine();
                    c.WriteString(ResourceKeys.apuv() + proStr);
                    c.WriteString(ResourceKeys.aiyi());
                    string le = ResourceKeys.aiyr();
                    // Values are wrapped in ResourceKeys.aiyr() on both sides, except for the
                    // property ResourceKeys.awir() or values containing ResourceKeys.bbno(), which
                    // are written bare.
                    if (proStr == ResourceKeys.awir() || val.Contains(ResourceKeys.bbno()))
                    {
                        le = ResourceKeys.ahpr();
                    }
                    c.WriteString(ResourceKeys.aiym() + le + val + le);
                    c.WriteString(ResourceKeys.aixa());
                }
            }

            // After the loop a line with ResourceKeys.ahpr() is written, then ResourceKeys.aksf()
            // closes the object.
            c.WriteStringLine(ResourceKeys.ahpr());

            c.WriteStringLine(ResourceKeys.aksf());
        }
        /// <summary>
        /// 生成输出内容
        /// </summary>
        /// <param name="c"></param>
        /// <param name="e">选择器</param>
        /// <param name="i">属性集合</param>
        private void WriteStyleBlock(UiTransWriter c, string e, Dictionary<string, object> i)
        {
            // Writes a selector line, the closing token, one "name aiyi value aiyq" line per
            // property and the end token, in the same layout as the non-React branch of WriteCss.
            c.WriteLine();
            c.WriteString(e);
            c.WriteLine();
            c.WriteClosingToken();
            foreach (string key in i.Keys)
            {
                c.WriteLine();
                c.WriteString(key);
                c.WriteString(ResourceKeys.aiyi());
                c.WriteString(i[key].ToString());
                c.WriteString(ResourceKeys.aiyq());
            }
            c.WriteLine();
            c.WriteEndToken();
        }

        /// <summary>
        /// 代码生成用语句，高代码添加用语句
        /// </summary>
        /// <param name="c"></param>
        /// <param name="e"></param>
        private void WriteExtraStyles(UiTransWriter c, StringBuilder e)
        {
            // An empty builder writes nothing, not even the leading line break.
            if (e.Length > 0)
            {
                c.WriteLine();
                StringBuilder resultSb = e;
                // 这里如果不开始时处理过，这里在处理
                if (ScriptLanguage() == DallaRen.LanguageType.UniAppCss && e.ToString().Contains(ResourceKeys.botc()))
                {
                    // For UniAppCss text that contains ResourceKeys.botc(), the tokens are
                    // replaced in a new builder; the caller's builder is not changed.
                    resultSb = ReplaceSpecialTokens(resultSb);
                }
                c.WriteBuilder(resultSb);
            }
        }

        /// <summary>
        /// 将参数中的#和/参数转为actual格式
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public static StringBuilder ReplaceSpecialTokens(StringBuilder c)
        {
            // The three replacements run in a fixed order, so text produced by one Replace can be
            // matched by a later one.
            string strResult = c.ToString();
            strResult = strResult.Replace(ResourceKeys.botd(), ResourceKeys.aiyx());
            strResult = strResult.Replace(ResourceKeys.bote(), ResourceKeys.aiyw());
            strResult = strResult.Replace(ResourceKeys.botf(), ResourceKeys.aiyy());
            StringBuilder resultSb = new StringBuilder();
            resultSb.Append(strResult);
            return resultSb;
        }

        #region 在整个语句生成前后添加xaml样式，如datagrid特殊处理

        /// <summary>
        /// Pulls the segments between ResourceKeys.botg() and ResourceKeys.both() into e and those
        /// between ResourceKeys.boti() and ResourceKeys.botj() into i, returning the remaining
        /// text; null or empty input is returned as it is.
        /// </summary>
        internal static string ExtractWrappedStyles(string c, StringBuilder e, StringBuilder i)
        {
            if (string.IsNullOrEmpty(c))
            {
                return c;
            }
            string sbLeftRightLast = ResourceKeys.botg();
            string sbLeftRightFirst = ResourceKeys.both();
            string sbLeftLeft = ResourceKeys.boti();
            string sbLeftRight = ResourceKeys.botj();

            // A pair is processed only when both of its markers occur somewhere in the text; a
            // lone marker leaves the text unchanged.
            if (c.Contains(sbLeftRightLast) && c.Contains(sbLeftRightFirst))
            {
                c = ExtractBetween(c, e, sbLeftRightLast, sbLeftRightFirst);
            }
            // The second pair is searched in text from which the first pair's segments have
            // already been removed.
            if (c.Contains(sbLeftLeft) && c.Contains(sbLeftRight))
            {
                c = ExtractBetween(c, i, sbLeftLeft, sbLeftRight);
            }
            return c;
        }
        /// <summary>
        /// The text before the first opening marker stays in the template. Every later piece is
        /// split at the closing marker: the part before it goes to sb and the part after it goes
        /// back into the template. For example, "xAyBz" with markers A and B leaves "xz" and
        /// appends "y" to sb. A piece without a closing marker goes wholly to sb.
        /// </summary>
        internal static string ExtractBetween(string str, StringBuilder sb, string first, string last)
        {
            // Split always yields at least one element, so arr[0] exists even when the opening
            // marker is absent and the text comes back whole.
            StringBuilder templateSb = new StringBuilder();
            string[] arr = str.Split(first, StringSplitOptions.None);
            templateSb.Append(arr[0]);
            for (int i = 1; i < arr.Length; i++)
            {
                // Within one piece only the text before the first closing marker and the text
                // right after it are used; for "xAyBzBw" the piece "yBzBw" gives y to sb and z to
                // the template, and w is not kept.
                string[] arrLoop = arr[i].Split(last, StringSplitOptions.None);
                sb.Append(arrLoop[0]);
                if (arrLoop.Length > 1)
                {
                    templateSb.Append(arrLoop[1]);
                }
            }

            return templateSb.ToString();
        }
        #endregion
        /// <summary>
        /// Writes one import line per child of the import node, in child order, using each child's
        /// raw text.
        /// </summary>
        internal virtual void WriteImports(UiTransWriter c, ITree e, List<CssSourceSpan> i, Dictionary<string, Dictionary<string, object>> l, List<CssSourceSpan> n)
        {
            for (int m = 0; m < e.ChildCount; m++)
            {
                ITree get = e.GetChild(m);
                WriteImport(c, get.Text);
            }
        }
        /// <summary>
        /// Writes ResourceKeys.ahqj(), a ResourceKeys.aiyr() quote, the name without its extension,
        /// ResourceKeys.aige() plus the writer's language file extension, the closing quote and
        /// ResourceKeys.aiyq().
        /// </summary>
        internal virtual void WriteImport(UiTransWriter c, string e)
        {
            c.WriteLine();
            c.WriteString(ResourceKeys.ahqj());
            c.WriteString(ResourceKeys.aiyr());

            // Surrounding whitespace and single or double quotes are trimmed, so "'base.css'"
            // reaches WriteImportName as base.css.
            WriteImportName(c, e.Trim().Trim(new char[] { '\'', '\"' }));
            c.WriteString(ResourceKeys.aige());
            // The extension comes from the current writer, so the import points at the generated
            // file for the target language rather than the source sheet.
            c.WriteString(Writer().GetLanguageFileExtension());
            c.WriteString(ResourceKeys.aiyr());
            c.WriteString(ResourceKeys.aiyq());
        }
        internal virtual void WriteImportName(UiTransWriter c, string e)
        {
            // The test lowercases e, but Replace then only matches the original casing; an
            // occurrence at position 0 does not count because the index must be greater than zero.
            if (e.ToLower().IndexOf(ResourceKeys.avap()) > 0)
            {
                e = e.Replace(ResourceKeys.avap(), ResourceKeys.apwy());
            }
            // 将名称中的.ttf替换为空
            if (e.LastIndexOf('.') > 0)
            {
                // Cuts at the last dot, so "a.b.css" becomes "a.b"; a name whose only dot is at
                // position 0 keeps its dot.
                e = e.Substring(0, e.LastIndexOf('.'));
            }
            c.WriteString(e);
        }
        /// <summary>
        /// Walks the children of one rule node: selector nodes build one ScriptBuilder per
        /// comma-separated selector, and property nodes fill three property dictionaries;
        /// afterwards the selectors are collected and the dictionaries are merged into l.
        /// </summary>
        private void ParseRuleSet(ITree c, string e, List<CssSourceSpan> i, Dictionary<string, Dictionary<string, object>> l, List<CssSourceSpan> n)
        {
            //最后的css生成树
            ScriptBuilder get = new ScriptBuilder();
            // 所有属性主条件
            Dictionary<string, object> mainItems = new Dictionary<string, object>();
            //PC
            Dictionary<string, object> dicWebPc = new Dictionary<string, object>();

            Dictionary<string, object> webMobileItems = new Dictionary<string, object>();
            //selector顺序，其中包含所有的selector
            List<ScriptBuilder> list = new List<ScriptBuilder>();
            // Children are read in order, so selector nodes and property nodes contribute in the
            // sequence the parser produced them.
            for (int c7 = 0; c7 < c.ChildCount; c7++)
            {
                ITree get2 = c.GetChild(c7);
                // Media nodes pass their first child's text to the current selector builder
                // through ParseMediaSelector.
                if (get2.Type == MediaTreeType)
                {
                    //设备Responsive类型@media screen，PC，手机
                    ParseMediaSelector(get, get2);
                }
                //@media screen and(max-width:768px)
                else if (get2.Type == 0)
                {
                    //输入错误，未识别出Selector括号
                    CommonErrorNode node = get2 as CommonErrorNode;
                    // Only an error node whose text equals ResourceKeys.botk() is handled, by
                    // adding the ResourceKeys.akls() line to the current builder; other error
                    // nodes are ignored.
                    if (node != null && node.Text == ResourceKeys.botk())
                    {
                        //添加到容错标记list中
                        get.ParseLine(ResourceKeys.akls());
                    }
                }
                else if (get2.Type == PropertyTreeType)
                {
                    if (get2.ChildCount < 2)
                    {
                        // A property node with fewer than two children ends the whole rule set
                        // here, so nothing collected for it is merged into l.
                        return;
                    }
                    string text = get2.GetChild(0).Text;
                    // Shorthand names are tested before the general case, and each continue moves
                    // on to the next child so the property is not also stored by ParseProperty.
                    if (text == ResourceKeys.aksy())
                    {
                        ParseCornerProperty(text, get2, e, mainItems, dicWebPc, webMobileItems);
                        continue;
                    }
                    // Two property names share the four-side expansion in ParseBoxProperty.
                    if (text == ResourceKeys.aksz() || text == ResourceKeys.akta())
                    {
                        ParseBoxProperty(text, get2, e, mainItems, dicWebPc, webMobileItems);
                        continue;
                    }
                    // These five names share the up-to-three-part expansion in
                    // ParseTripleProperty.
                    if (text == ResourceKeys.bkgk() || text == ResourceKeys.bkgl() || text == ResourceKeys.bkgm() || text == ResourceKeys.bkgn() || text == ResourceKeys.bkgo())
                    {
                        ParseTripleProperty(text, get2, e, mainItems, dicWebPc, webMobileItems);
                        continue;
                    }
                    // This name is routed to ParseBorderWidthProperty, which can store a single
                    // value under a suffixed key.
                    if (text == ResourceKeys.botl())
                    {
                        ParseBorderWidthProperty(text, get2, e, mainItems, dicWebPc, webMobileItems);
                        continue;
                    }
                    // 其它属性
                    ParseProperty(text, get2, e, mainItems, dicWebPc, webMobileItems);
                }
                else if (get2.Type == SelectorSeparatorType)
                {
                    //比如.forminputsupercontrol, .forminputexpress{},两个selector合用一套属性情况
                    if (get.lines.Count > 0)
                    {
                        // A separator ends the current selector: a non-empty builder is kept and a
                        // new one is started, so empty selectors never reach the list.
                        list.Add(get);
                    }
                    get = new ScriptBuilder();
                }
                else if (get2.Type == SelectorEndType)
                {
                    // Marks the end of the current selector line in the builder.
                    get.AppendLineEnd();
                }
                else if (get2.Type == SelectorAppendType)
                {
                    // Appends the child's text to the builder's last line instead of starting a
                    // new one.
                    get.AppendToLastLine(get2.GetChild(0).Text);
                }
                else if (get2.Type == SelectorItemType)
                {
                    // Starts a new line in the builder with the child's text.
                    get.AddLine(get2.GetChild(0).Text);
                }
                else if (get2.Type == SelectorPrefixType)
                {
                    // Starts a new prefixed line in the builder with the child's text.
                    get.AddPrefixedLine(get2.GetChild(0).Text);
                }
            }

            //防止list中有时为空
            if (get.lines.Count > 0)
            {
                // The builder still open after the loop holds the last selector and is kept only
                // when it has lines.
                list.Add(get);
            }
            List<string> list2 = new List<string>();
            // CollectSelectors turns the builders into selector keys for the current target, and
            // the default properties are then merged under each key.
            CollectSelectors(list, list2);
            //混合
            MergeIntoStyles(list2, mainItems, l);
            //vue3试支持/deep样式穿透，导致vue特殊处理的代码出现&销坏现象，这里尽量采取解决措施
            if (ScriptLanguage() == DallaRen.LanguageType.WebVueCss || ScriptLanguage() == DallaRen.LanguageType.WinVueCss)
            {
                // PC and mobile keys are merged only for Vue web targets and only when the PC
                // dictionary has entries; with an empty PC dictionary the mobile entries are not
                // merged either.
                if (dicWebPc.Count > 0)
                {
                    list2 = new List<string>();
                    // Each builder contributes PcSelectorPrefix, Separator and its joined lines,
                    // and the PC values go under those keys.
                    CollectPrefixedSelectors(list, list2, PcSelectorPrefix);
                    MergeIntoStyles(list2, dicWebPc, l);

                    list2 = new List<string>();
                    // The mobile merge works the same way with MobileSelectorPrefix and the mobile
                    // value list.
                    CollectPrefixedSelectors(list, list2, MobileSelectorPrefix);
                    MergeIntoStyles(list2, webMobileItems, l);
                }
            }
        }

        /// <summary>
        /// aaa {name:value}
        /// </summary>
        /// <param name="c">属性名称</param>
        /// <param name="e">属性节点</param>
        /// <param name="i"></param>
        /// <param name="l">主属性</param>
        /// <param name="n">PC属性</param>
        /// <param name="o">手机属性</param>

        private void ParseProperty(string c, ITree e, string i, Dictionary<string, object> l, Dictionary<string, object> n, Dictionary<string, object> o)
        {
            // Parses the value nodes into default, PC and mobile lists; isHasMediaAnd becomes true
            // only when ParseValues met a unit that yields different device values.
            bool isHasMediaAnd = false;
            List<object>[] result = ParseValues(e, ref isHasMediaAnd, i);

            // The default value is always stored, joined into a single value when there are
            // several parts.
            SetJoinedValue(l, c, result[0]);
            if (isHasMediaAnd)
            {
                // Device values are stored only for web and WinVue targets, even when the flag is
                // set.
                if (IsWebTarget || ScriptLanguage() == DallaRen.LanguageType.WinVueCss)
                {
                    SetJoinedValue(n, c, result[1]);
                    SetJoinedValue(o, c, result[2]);
                }
            }
        }
        /// <summary>
        /// Joins the parts with ResourceKeys.aiym() and stores the result through SetStyleValue
        /// under the property name e.
        /// </summary>
        private void SetJoinedValue(Dictionary<string, object> c, string e, List<object> i)
        {
            //Winform不需要设置为空格
            object o = JoinValues(i, ResourceKeys.aiym());
            SetStyleValue(c, e, o);
        }
        /// <summary>
        /// Several parts become one string joined by e, with null parts written as
        /// ResourceKeys.ahpr(); one part is returned as the object itself, such as a double; no
        /// parts give string.Empty. For example [2.0, "solid"] gives "2", the separator and
        /// "solid".
        /// </summary>
        private object JoinValues(List<object> c, string e = " ")
        {
            //是否有多属性值的情况
            if (c.Count > 1)
            {
                List<string> strings = new List<string>();
                foreach (object item in c)
                {
                    if (item == null)
                    {
                        strings.Add(ResourceKeys.ahpr());
                    }
                    else
                    {
                        strings.Add(item.ToString());
                    }
                }

                return string.Join(e, strings);
            }
            //仅有一个属性值
            else if (c.Count == 1)
            {
                // The single part keeps its own type, so a number stays a double for
                // SetStyleValue.
                return c[0];
            }
            else
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// Returns three lists built in step: default, web PC and web mobile values, reading
        /// children from index l (1 by default so child 0, the property name, is skipped); e is set
        /// to true when a value gets different device forms.
        /// </summary>
        private List<object>[] ParseValues(ITree c, ref bool e, string i, int l = 1)
        {
            List<object> n = new List<object>();
            List<object> o = new List<object>();
            List<object> p = new List<object>();

            // 从1开始是0的内容是属性名称
            for (int q = l; q < c.ChildCount; q++)
            {
                // Each branch below adds the same number of entries to n, o and p, keeping the
                // three lists aligned position by position.
                ITree childItem = c.GetChild(q);
                //100px
                if (childItem.Type == NumberType)
                {
                    // All three strings start from ResourceKeys.ahpr(), and the number and unit
                    // are appended to them.
                    string defaultPx = ResourceKeys.ahpr();
                    string devWeb = defaultPx;
                    string devWebMobi = defaultPx;
                    // ConvertValue returns a double for a number node that parses, which
                    // ScaleValue casts directly.
                    object obj = ConvertValue(childItem);
                    //aaa/**/
                    int nextIndex = q + 1;
                    //aaa/**/默认媒体才解析下一个
                    bool hasIsMediaAnd = false;
                    // A unit node right after the number is combined with it and consumed; any
                    // other following node is left for the next loop step.
                    if (nextIndex < c.ChildCount)
                    {
                        ITree tempCT = c.GetChild(nextIndex);
                        if (tempCT.Type == UnitType)
                        {
                            string nextTxt = ConvertValue(tempCT).ToString();
                            // For the unit ResourceKeys.ahra(), Vue targets divide by 75, so 150
                            // becomes 2 followed by ResourceKeys.botm(); WeiXin, UniApp, React and
                            // other targets each use their own suffix or wrapper.
                            if (nextTxt == ResourceKeys.ahra())
                            {
                                if (ScriptLanguage() == LanguageType.WebVueCss || ScriptLanguage() == LanguageType.MobiVueCss || ScriptLanguage() == LanguageType.WinVueCss)
                                {
                                    defaultPx = defaultPx + ScaleValue(obj, 1) + ResourceKeys.botm();
                                }
                                else
                                {
                                    //WeiXin
                                    if (ScriptLanguage() == DallaRen.LanguageType.WeiXinCss)
                                    {
                                        defaultPx += obj;
                                        defaultPx += ResourceKeys.auhh();
                                    }
                                    else if (ScriptLanguage() == DallaRen.LanguageType.UniAppCss)
                                    {
                                        defaultPx += obj;
                                        defaultPx += ResourceKeys.botn();
                                    }
                                    else if (IsReactTarget)
                                    {
                                        // React targets wrap the number between
                                        // ResourceKeys.boto() and ResourceKeys.aixb() instead of
                                        // appending a unit.
                                        defaultPx = defaultPx + ResourceKeys.boto() + obj + ResourceKeys.aixb();
                                    }
                                    else
                                    {
                                        defaultPx += obj;
                                        defaultPx += ResourceKeys.ahqn();
                                    }
                                }
                            }
                            else if (nextTxt == ResourceKeys.ahrb())
                            {
                                // On Vue web targets this unit gives three different values: the
                                // PC value is scaled by 2/75 and the mobile and default values by
                                // 1/75, so 150 gives 4 for PC and 2 for mobile and default.
                                if (ScriptLanguage() == DallaRen.LanguageType.WebVueCss || ScriptLanguage() == DallaRen.LanguageType.WinVueCss)
                                {//vue
                                    hasIsMediaAnd = true;
                                    // The flag reaches the caller by ref and tells it to store the
                                    // PC and mobile lists as well.
                                    e = true;

                                    devWeb = devWeb + defaultPx + ScaleValue(obj, 2) + ResourceKeys.botm();
                                    devWebMobi = devWebMobi + defaultPx + ScaleValue(obj, 1) + ResourceKeys.botm();

                                    defaultPx = defaultPx + ScaleValue(obj, 1) + ResourceKeys.botm();
                                }
                                else
                                {
                                    //WeiXin
                                    if (ScriptLanguage() == DallaRen.LanguageType.WeiXinCss)
                                    {
                                        defaultPx += obj;
                                        defaultPx += ResourceKeys.auhh();
                                    }
                                    else if (ScriptLanguage() == DallaRen.LanguageType.UniAppCss)
                                    {
                                        defaultPx += obj;
                                        defaultPx += ResourceKeys.botn();
                                    }
                                    else if (IsReactTarget)
                                    {
                                        //增加web/native的的px支持
                                        defaultPx = defaultPx + ResourceKeys.botp() + obj + ResourceKeys.aixb();
                                    }
                                    else
                                    {
                                        defaultPx += obj;
                                        defaultPx += ResourceKeys.ahqn();
                                    }
                                }
                            }
                            else if (nextTxt == ResourceKeys.ahqn())
                            {
                                // weex
                                if (ScriptLanguage() == LanguageType.WeexCss)
                                {
                                    // Weex appends ResourceKeys.aleo() for this unit, React wraps
                                    // the number with ResourceKeys.botq() and ResourceKeys.aixb(),
                                    // and other targets keep the unit as written.
                                    defaultPx += obj;
                                    defaultPx += ResourceKeys.aleo();
                                }
                                else if (IsReactTarget)
                                {
                                    defaultPx = defaultPx + ResourceKeys.botq() + obj + ResourceKeys.aixb();
                                }
                                else
                                {
                                    defaultPx += obj;
                                    defaultPx += nextTxt;
                                }
                            }
                            else
                            {
                                // Any other unit is appended unchanged after the number.
                                defaultPx += obj;
                                defaultPx += nextTxt;
                            }
                            // Skips the unit node so the loop does not handle it again as a value
                            // of its own.
                            q++;
                        }
                        else if (tempCT.Type == IdentifierType)
                        {
                            // An identifier after a number counts as a unit only when it is
                            // ResourceKeys.auhh() or ResourceKeys.botn() after lowercasing;
                            // otherwise the number stands alone and the identifier is handled on
                            // the next step.
                            string ss = ConvertValue(tempCT).ToString().ToLower();
                            if (ss == ResourceKeys.auhh() || ss == ResourceKeys.botn())
                            {
                                defaultPx += obj;
                                defaultPx += ss;
                                q++;
                            }
                            else
                            {
                                defaultPx += obj;
                            }
                        }
                        else
                        {
                            defaultPx += obj;
                        }
                    }
                    else
                    {
                        defaultPx += obj;
                    }
                    //默认其它平台一致
                    if (!hasIsMediaAnd)
                    {
                        // Without a device split, both device values equal the default, so all
                        // three lists get the same text.
                        devWeb = defaultPx;
                        devWebMobi = defaultPx;
                    }

                    //判断是否包含运算符，包含不处理，否则会把+ - * /与左右操作合并报错
                    //某些情况不能添加空格如:aa:first-child，或.index>Text{}
                    if (c.ChildCount >= q + 2)
                    {
                        // When the node after the number is one of four operator texts, the rest
                        // of the children is parsed recursively from q + 2, and its first entry
                        // becomes "left, ResourceKeys.aiym(), operator, ResourceKeys.aiym(),
                        // right" in each list; for children [name, 10, op, 5] the first entry
                        // joins 10 and 5 around op.
                        if (c.GetChild(q + 1).Text == ResourceKeys.aiwx() || c.GetChild(q + 1).Text == ResourceKeys.ahpo() || c.GetChild(q + 1).Text == ResourceKeys.ajsi() || c.GetChild(q + 1).Text == ResourceKeys.ajsh())
                        {
                            List<object>[] result = ParseValues(c, ref e, i, q + 2);
                            result[0][0] = defaultPx + ResourceKeys.aiym() + c.GetChild(q + 1).Text + ResourceKeys.aiym() + result[0][0].ToString();
                            result[1][0] = devWeb + ResourceKeys.aiym() + c.GetChild(q + 1).Text + ResourceKeys.aiym() + result[1][0].ToString();
                            result[2][0] = devWebMobi + ResourceKeys.aiym() + c.GetChild(q + 1).Text + ResourceKeys.aiym() + result[2][0].ToString();
                            n.AddRange(result[0]);
                            o.AddRange(result[1]);
                            p.AddRange(result[2]);
                            break;
                        }
                    }
                    // Reached only when no operator followed; adds the number's three forms.
                    n.Add(defaultPx);
                    o.Add(devWeb);
                    p.Add(devWebMobi);
                }
                else if (childItem.Type == IdentifierType)
                {

                    //判断是否包含运算符
                    if (c.ChildCount >= q + 2)
                    {
                        // An identifier followed by ResourceKeys.aiwz() is read as a call: the
                        // name and that text start the value, the arguments up to
                        // ResourceKeys.aixb() are parsed recursively, joined with
                        // ResourceKeys.aixa() and closed with ResourceKeys.aixb().
                        if (c.GetChild(q + 1).Text.Trim() == ResourceKeys.aiwz())
                        {
                            //子运算，复杂情况，例子1/(24 /((25 - 17 ) /((26 -17) /(27 - 17)))) * 2 + 23,其中包括0%-99%，0.5,1/2都保持原有格式不变
                            //防止解析报错，转换为字符串格式，将0%-99%，0.5,1/2都保持原有格式不变，原字符串进行拼接
                            //以/开头，(:括号，:表达式，兼容混合情况的处理
                            //防止(前%**等数字类型开头，强制转换为字符串，前提实现后续字符串运算
                            var tempVal = ConvertValue(childItem);
                            // For the name ResourceKeys.botr(), the raw source text from this
                            // token to the end of the last child is copied into all three lists
                            // and the loop stops, so nothing inside is converted.
                            if (tempVal != null && tempVal is string && tempVal.ToString() == ResourceKeys.botr())
                            {
                                CommonTree ct = childItem as CommonTree;
                                CommonTree stopTree = c.GetChild(c.ChildCount - 1) as CommonTree;
                                // The substring runs from this token's start index to the last
                                // child's stop index inclusive, hence the + 1 in the length.
                                string tempProStr1 = ct.Token.InputStream.Substring(ct.Token.StartIndex, stopTree.Token.StopIndex + 1 - ct.Token.StartIndex);
                                n.Add(tempProStr1);
                                o.Add(tempProStr1);
                                p.Add(tempProStr1);
                                break;
                            }
                            tempVal = tempVal + c.GetChild(q + 1).Text;
                            int s = q + 2;
                            CommonTree temp = new CommonTree();
                            temp.AddChild(childItem);
                            // Child 0 of temp is the function name, which the recursive
                            // ParseValues skips because it starts at index 1; if no closing node
                            // is found, s reaches ChildCount.
                            for (; s < c.ChildCount; s++)
                            {
                                if (c.GetChild(s).Text == ResourceKeys.aixb())
                                {
                                    break;
                                }
                                temp.AddChild(c.GetChild(s));
                            }
                            List<object>[] result = ParseValues(temp, ref e, i);
                            n.Add(tempVal + JoinValues(result[0], ResourceKeys.aixa()).ToString() + ResourceKeys.aixb());
                            o.Add(tempVal + JoinValues(result[1], ResourceKeys.aixa()).ToString() + ResourceKeys.aixb());
                            p.Add(tempVal + JoinValues(result[2], ResourceKeys.aixa()).ToString() + ResourceKeys.aixb());
                            // q is set to the closing node, and the loop's q++ then steps past it.
                            q = s;
                        }
                        else
                        {
                            // An identifier followed by any other text is copied unchanged into
                            // all three lists.
                            n.Add(ConvertValue(childItem));
                            o.Add(ConvertValue(childItem));
                            p.Add(ConvertValue(childItem));
                        }
                    }
                    else
                    {
                        n.Add(ConvertValue(childItem));
                        o.Add(ConvertValue(childItem));
                        p.Add(ConvertValue(childItem));
                    }
                }
                else if (childItem.Type == IdentifierType || childItem.Type == StringType)
                {
                    // String nodes are copied unchanged into all three lists.
                    n.Add(ConvertValue(childItem));
                    o.Add(ConvertValue(childItem));
                    p.Add(ConvertValue(childItem));
                }
                else
                {
                    // Any other node type goes in as its text, since ConvertValue converts only
                    // number nodes.
                    n.Add(ConvertValue(childItem));
                    o.Add(ConvertValue(childItem));
                    p.Add(ConvertValue(childItem));
                }
            }
            // Callers read index 0 as default, 1 as web PC and 2 as web mobile.
            return new List<object>[]
            {
                n,o,p
            };
        }
        /// <summary>
        /// Builds prefix plus Separator plus joined lines for each builder that matches the
        /// target's device; these keys are never merged into one, unlike those from
        /// CollectSelectors, and other targets add none.
        /// </summary>
        private void CollectPrefixedSelectors(List<ScriptBuilder> c, List<string> e, string i)
        {
            List<string> ct = new List<string>();
            foreach (ScriptBuilder builder in c)

            {

                switch (ScriptLanguage())
                {
                    case LanguageType.WebVueCss:
                    case LanguageType.WebReactCss:
                        // Web Vue and web React require deviceType to be exactly All or Web here,
                        // while the WinVue and mobile Vue cases accept any value containing their
                        // flag.
                        if (builder.deviceType == DeviceType.All || builder.deviceType == DeviceType.Web)
                        {
                            ct.Add(i + Separator + builder.JoinLines());
                        }
                        break;
                    case LanguageType.WinVueCss:
                        if (builder.deviceType == DeviceType.All || builder.deviceType.HasFlag(DeviceType.WinPc))
                        {
                            ct.Add(i + Separator + builder.JoinLines());
                        }
                        break;
                    case LanguageType.MobiVueCss:
                        if (builder.deviceType == DeviceType.All || builder.deviceType.HasFlag(DeviceType.WebApp))
                        {
                            ct.Add(i + Separator + builder.JoinLines());
                        }
                        break;
                    default:
                        break;

                }

            }
            // Only a non-empty set of keys is added to e.
            if (ct.Count > 0)
            {
                e.AddRange(ct);
            }
        }
        /// <summary>
        /// 将选择器列表与属性合并到样式表中
        /// </summary>
        /// <param name="c">选择器列表</param>
        /// <param name="e">属性集合</param>
        /// <param name="i">样式表</param>
        private void MergeIntoStyles(List<string> c, Dictionary<string, object> e, Dictionary<string, Dictionary<string, object>> i)
        {
            // Keys ending with ResourceKeys.bots() mark clearing: the marker is stripped, matching
            // properties are removed from an existing entry, and no new entry is created; other
            // keys are created if needed and get every property, replacing equal names.
            if (c.Count > 0 && e.Count > 0)
            {
                foreach (string item in c)
                {
                    Dictionary<string, object> temp = new Dictionary<string, object>();
                    //去掉||||transparent，标记为需要清空的样式
                    string tempKey = item;
                    bool isClear = false;
                    // The marker is removed wherever it occurs in the key, not only at its end.
                    if (item.EndsWith(ResourceKeys.bots()))
                    {
                        tempKey = item.Replace(ResourceKeys.bots(), ResourceKeys.ahpr());
                        isClear = true;
                    }
                    if (i.ContainsKey(tempKey))
                    {
                        // The stored dictionary is updated in place, so every earlier rule set
                        // that wrote to this key sees the change.
                        temp = i[tempKey];
                    }
                    else
                    {
                        //不生成的样式，不生成到codesort
                        if (isClear)
                        {
                            continue;
                        }
                        i.Add(tempKey, temp);
                    }
                    foreach (string key2 in e.Keys)
                    {
                        // For an existing property a clear key removes it and a normal key
                        // overwrites the value, so the last rule set wins.
                        if (temp.ContainsKey(key2))
                        {
                            //清空属性
                            if (isClear)
                            {
                                temp.Remove(key2);
                            }
                            else
                            {
                                //key相同，值不同,值替换
                                temp[key2] = e[key2];
                            }
                        }
                        else
                        {
                            //不生成的样式
                            if (isClear)
                            {
                                continue;
                            }
                            //之前没有赋值过
                            temp.Add(key2, e[key2]);
                        }
                    }
                }
            }
            //删除属性
            else if (c.Count > 0)
            {
                // With selectors but no properties, a clear-marked key removes the whole entry
                // from the style sheet; normal keys do nothing.
                foreach (string item in c)
                {
                    if (item.EndsWith(ResourceKeys.bots()))
                    {
                        string tempKey = item.Replace(ResourceKeys.bots(), ResourceKeys.ahpr());
                        if (i.ContainsKey(tempKey))
                        {
                            i.Remove(tempKey);
                        }
                    }
                }

            }
        }
        /// <summary>
        /// Divides the double c by 75 and multiplies by e; for example 150 with factor 2 gives 4.0.
        /// </summary>
        private object ScaleValue(object c, int e)
        {
            return 1d * (double)c / 75.0 * e;
        }

        /// <summary>
        /// Builds ResourceKeys.aige(), then the non-empty namespace, category, page type and base
        /// name joined by ResourceKeys.akgy(), then ResourceKeys.aiym().
        /// </summary>
        internal string BuildFileName()
        {
            string id = ResourceKeys.aige() + ZmNameSpace.JoinNotEmpty(ResourceKeys.akgy(), new string[]
            {
               RootNamespaceName(),
                CategoryName(),
                GetPageTypeName(),
                FileBaseName()
            }) + ResourceKeys.aiym();
            return id;
        }
        /// <summary>
        /// 生成中括号前面的样式名称，后续在生成大括号内的内容
        /// </summary>
        /// <param name="c"></param>
        /// <param name="e"></param>
        private void CollectSelectors(List<ScriptBuilder> c, List<string> e)
        {
            // Each target keeps only builders carrying its device flag; web targets also add
            // device-prefixed keys, and web and WinVue targets add breakpoint keys through
            // AddBreakpointSelector.
            List<string> ls = new List<string>();
            foreach (ScriptBuilder builder in c)
            {
                LanguageType lanType = ScriptLanguage();
                switch (lanType)
                {
                    case LanguageType.WebVueCss:
                    case LanguageType.WebReactCss:
                        // A builder for All or Web gets Separator plus its lines; otherwise a
                        // WebPc or WebMobile builder gets the matching prefix, so AddStyleRule
                        // later finds an empty or prefixed group part before Separator.
                        if (builder.deviceType == DeviceType.All || builder.deviceType.HasFlag(DeviceType.Web))
                        {
                            //don't add bbb
                            ls.Add(Separator + builder.JoinLines());
                        }
                        else if (builder.deviceType.HasFlag(DeviceType.WebPc))
                        {
                            ls.Add(PcSelectorPrefix + Separator + builder.JoinLines());
                        }
                        else if (builder.deviceType.HasFlag(DeviceType.WebMobile))
                        {
                            ls.Add(MobileSelectorPrefix + Separator + builder.JoinLines());
                        }
                        this.AddBreakpointSelector(builder, ls, lanType);
                        break;
                    case LanguageType.WinVueCss:
                        // WinVue keys are the joined lines alone, without Separator or prefix.
                        if (builder.deviceType.HasFlag(DeviceType.WinPc))
                        {//don't add bbb
                            ls.Add(builder.JoinLines());
                        }
                        this.AddBreakpointSelector(builder, ls, lanType);
                        break;
                    case LanguageType.MobiVueCss:
                        if (builder.deviceType.HasFlag(DeviceType.WebApp))
                        {//don't add bbb
                            ls.Add(builder.JoinLines());
                        }
                        break;
                    case LanguageType.WeiXinCss:
                        if (builder.deviceType.HasFlag(DeviceType.WeiXinXcx))
                        {
                            ls.Add(builder.JoinLines());
                        }
                        break;
                    case LanguageType.UniAppCss:
                        if (builder.deviceType.HasFlag(DeviceType.UniApp))
                        {
                            ls.Add(builder.JoinLines());
                        }
                        break;
                    case LanguageType.WeexCss:
                    case LanguageType.ReactNativeCss:
                        if (builder.deviceType.HasFlag(DeviceType.NApp))
                        {
                            ls.Add(builder.JoinLines());
                        }
                        break;
                    // These targets produce no selector keys, so their rule sets add nothing to
                    // the style sheet.
                    case LanguageType.WeiXinJson:
                    case LanguageType.Winform:
                    case LanguageType.WinWPF:
                    case LanguageType.ZmScript:
                        break;
                    default:
                        break;
                }

            }
            // An empty key list leaves e unchanged, and MergeIntoStyles then does nothing for this
            // rule set.
            if (ls.Count > 0)
            {
                // Merging applies to Vue, WeiXin and UniApp targets when MergeRules is set; Weex,
                // React Native and web React always keep one key per selector.
                if (MergeRules && ScriptLanguage() != LanguageType.WeexCss && ScriptLanguage() != LanguageType.ReactNativeCss && ScriptLanguage() != LanguageType.WebReactCss)
                { // vue3环境里，返回给scc.style("propName")时，产生独立的多层嵌套情况，取不到属性值，因此需要取消合并
                    e.Add(string.Join(ResourceKeys.aixa(), ls));
                }
                else
                {
                    e.AddRange(ls);
                }
            }
        }

        /// <summary>
        /// Adds a key made of ResourceKeys.bott(), the breakpoint key from
        /// DeviceDetector.GetBreakpointKey, ResourceKeys.aiym(), Separator and the joined lines; a
        /// builder without a breakpoint key adds nothing.
        /// </summary>
        private void AddBreakpointSelector(ScriptBuilder c, List<string> e, LanguageType i)
        {
            // CSS在js中的类型添加，为了下面默认类型生成时将类型做为指定类型基础再生成
            string classType = DeviceDetector.GetBreakpointKey(c.deviceType);
            if (!string.IsNullOrEmpty(classType))
            {
                e.Add(ResourceKeys.bott() + classType + ResourceKeys.aiym() + Separator + c.JoinLines());
            }
        }

        /// <summary>
        /// Passes the media node's first child text to the builder's ParseLine.
        /// </summary>
        private void ParseMediaSelector(ScriptBuilder c, ITree e)
        {
            string v1 = e.GetChild(0).Text;
            c.ParseLine(v1);
        }

        /// <summary>
        /// 类型转换
        /// 200类型int,200.2类型double,200px类型string
        /// </summary>
        private object ConvertValue(ITree c)
        {
            // Number text that parses becomes a double; for example "200" and "200.2" both come
            // back as doubles.
            if (c.Type == NumberType)
            {
                double number = 0;
                if (double.TryParse(c.Text, out number))
                {
                    return number;
                }
                else
                {
                    // Unparsable number text returns a boxed int 0 rather than a double.
                    return 0;
                }
            }
            // Every other node type returns its text unchanged.
            return c.Text;
        }

        private void SetStyleValue(Dictionary<string, object> c, string e, object i)
        {
            // Asks CssPropertyMappings.CreateDeclaration for a declaration built from the name and
            // the value's text, and stores only when that declaration's value is an int or a
            // string.
            CssDeclaration res = CssPropertyMappings.CreateDeclaration(e, i.ToString());
            //返回类型不匹配则会错误
            if (res.Value.GetType() == typeof(int) || res.Value.GetType() == typeof(string))
            {
                // The key already exists after this assignment, so the branch below replaces it
                // with the original value i, and i is what stays in the dictionary.
                c[e] = res.Value;
                //有重复属性时，会添加进来
                if (c.ContainsKey(e))
                {
                    c[e] = i;
                }
                else
                {
                    c.Add(e, i);

                }
            }
        }

        /// <summary>
        /// Parses the values once and expands the default list; PC and mobile lists are expanded
        /// only for web and WinVue targets when ParseValues reported a device split.
        /// </summary>
        private void ParseTripleProperty(string c, ITree e, string i, Dictionary<string, object> l, Dictionary<string, object> n, Dictionary<string, object> o)
        {
            bool isHasMediaAnd = false;
            List<object>[] result = ParseValues(e, ref isHasMediaAnd, i);
            List<object> dtMain = result[0];
            // Up to three parts are stored under the name plus ResourceKeys.bkha(),
            // ResourceKeys.bkgy() and ResourceKeys.bkgz().
            SetTripleValues(c, dtMain, l);
            // media and(max-width:300px) 解析
            // UI生成排除以DefaultStyle开头的样式
            if ((IsWebTarget || ScriptLanguage() == LanguageType.WinVueCss) & isHasMediaAnd)
            {
                // The condition uses the non-short-circuit &, which gives the same result here
                // because both operands are plain booleans.
                SetTripleValues(c, result[1], n);
                SetTripleValues(c, result[2], o);
            }
        }

        /// <summary>
        /// True for web React and web Vue; WinVue is tested separately wherever device values are
        /// stored.
        /// </summary>
        internal bool IsWebTarget
        {
            get { return ScriptLanguage() == LanguageType.WebReactCss || ScriptLanguage() == LanguageType.WebVueCss; }
        }

        /// <summary>
        /// True for web React and React Native; ParseValues uses it to wrap numbers instead of
        /// appending unit suffixes.
        /// </summary>
        internal bool IsReactTarget
        {
            get { return ScriptLanguage() == LanguageType.WebReactCss || ScriptLanguage() == LanguageType.ReactNativeCss; }
        }

        /// <summary>
        /// One value sets the first suffix only, two set the first two, and three or more set all
        /// three; extra values are ignored and an empty list stores nothing.
        /// </summary>
        private void SetTripleValues(string c, List<object> e, Dictionary<string, object> i)
        {
            if (e.Count == 1)
            {
                SetStyleValue(i, c + ResourceKeys.bkha(), e[0]);
            }
            else if (e.Count == 2)
            {
                SetStyleValue(i, c + ResourceKeys.bkha(), e[0]);
                SetStyleValue(i, c + ResourceKeys.bkgy(), e[1]);
            }
            else if (e.Count >= 3)
            {
                SetStyleValue(i, c + ResourceKeys.bkha(), e[0]);
                SetStyleValue(i, c + ResourceKeys.bkgy(), e[1]);
                SetStyleValue(i, c + ResourceKeys.bkgz(), e[2]);
            }
        }

        /// <summary>
        /// Same flow as ParseTripleProperty, but with the four-side expansion of SetBoxValues.
        /// </summary>
        private void ParseBoxProperty(string c, ITree e, string i, Dictionary<string, object> l, Dictionary<string, object> n, Dictionary<string, object> o)
        {
            bool isMedia = false;
            List<object>[] result = ParseValues(e, ref isMedia, i);
            List<object> dtMain = result[0];
            SetBoxValues(c, dtMain, l);

            if ((IsWebTarget || ScriptLanguage() == LanguageType.WinVueCss) & isMedia)
            {
                SetBoxValues(c, result[1], n);
                SetBoxValues(c, result[2], o);
            }
        }
        private void SetBoxValues(string c, List<object> e, Dictionary<string, object> i)
        {
            // Follows the CSS one-to-four value shorthand pattern, with ResourceKeys.aktc(),
            // aktd(), akte() and aktf() suffixes taking the first to fourth positions; one value
            // fills all four.
            if (e.Count == 1)
            {
                SetStyleValue(i, c + ResourceKeys.aktc(), e[0]);
                SetStyleValue(i, c + ResourceKeys.aktd(), e[0]);
                SetStyleValue(i, c + ResourceKeys.akte(), e[0]);
                SetStyleValue(i, c + ResourceKeys.aktf(), e[0]);
            }
            else if (e.Count == 2)
            {
                // Two values alternate, so the first and third suffixes get e[0] and the second
                // and fourth get e[1].
                SetStyleValue(i, c + ResourceKeys.aktc(), e[0]);
                SetStyleValue(i, c + ResourceKeys.aktd(), e[1]);
                SetStyleValue(i, c + ResourceKeys.akte(), e[0]);
                SetStyleValue(i, c + ResourceKeys.aktf(), e[1]);
            }
            else if (e.Count == 3)
            {
                // Three values leave the fourth suffix equal to the second, as in the CSS
                // shorthand.
                SetStyleValue(i, c + ResourceKeys.aktc(), e[0]);
                SetStyleValue(i, c + ResourceKeys.aktd(), e[1]);
                SetStyleValue(i, c + ResourceKeys.akte(), e[2]);
                SetStyleValue(i, c + ResourceKeys.aktf(), e[1]);
            }
            else if (e.Count > 3)
            {
                // Four or more values map in order, and anything after the fourth is ignored.
                SetStyleValue(i, c + ResourceKeys.aktc(), e[0]);
                SetStyleValue(i, c + ResourceKeys.aktd(), e[1]);
                SetStyleValue(i, c + ResourceKeys.akte(), e[2]);
                SetStyleValue(i, c + ResourceKeys.aktf(), e[3]);
            }
        }

        /// <summary>
        /// border-width属性特殊处理
        /// </summary>
        /// <param name="c">属性名称</param>
        /// <param name="e">属性节点</param>
        /// <param name="i"></param>
        /// <param name="l">主属性</param>
        /// <param name="n">PC属性</param>
        /// <param name="o">手机属性</param>
        private void ParseBorderWidthProperty(string c, ITree e, string i, Dictionary<string, object> l, Dictionary<string, object> n, Dictionary<string, object> o)
        {
            // Same flow as ParseProperty, but each list goes through SetBorderWidthValue.
            bool hasMediaType = false;
            List<object>[] result = ParseValues(e, ref hasMediaType, i);
            SetBorderWidthValue(l, c, result[0]);
            if (hasMediaType)
            {

                if (IsWebTarget || ScriptLanguage() == LanguageType.WinVueCss)
                {//web平台

                    SetBorderWidthValue(n, c, result[1]);
                    SetBorderWidthValue(o, c, result[2]);
                }
            }
        }

        /// <param name="c">属性集合</param>
        /// <param name="e">属性名称</param>
        /// <param name="i">属性值列表</param>
        private void SetBorderWidthValue(Dictionary<string, object> c, string e, List<object> i)
        {
            //width:100px(例如此处的border-width情况)，以px单位发现无法设置值的话，首先添加主属性-width
            if (i.Count == 1 && i[0] != null && i[0].ToString() != null && !i[0].ToString().Contains(ResourceKeys.ajxu()) && !string.IsNullOrEmpty(i[0].ToString()))
            {
                // A single non-empty value that does not contain ResourceKeys.ajxu() is stored
                // under the name plus ResourceKeys.bkgz(); anything else, such as two values, is
                // joined and stored under the name itself.
                SetStyleValue(c, e + ResourceKeys.bkgz(), i[0]);
            }
            else
            {
                // 结果中包含初始化属性-1等待计算中时不能这么处理，否则会导致属性被覆盖
                SetJoinedValue(c, e, i);
            }

        }

        /// <summary>
        /// Same flow as the other shorthand parsers, expanding the lists through SetCornerValues.
        /// </summary>
        private void ParseCornerProperty(string c, ITree e, string i, Dictionary<string, object> l, Dictionary<string, object> n, Dictionary<string, object> o)
        {
            bool hasMediaType = false;
            List<object>[] result = ParseValues(e, ref hasMediaType, i);
            List<object> dtMain = result[0];
            SetCornerValues(c, dtMain, l);
            if ((IsWebTarget || ScriptLanguage() == LanguageType.WinVueCss) & hasMediaType)
            {
                //web平台
                SetCornerValues(c, result[1], n);
                SetCornerValues(c, result[2], o);

            }
        }
        /// <summary>
        /// One value fills all four suffixes. Two, three or four values map in order onto the aktg,
        /// akth, akti and aktj suffixes, and values beyond four are ignored.
        /// </summary>
        private void SetCornerValues(string c, List<object> e, Dictionary<string, object> i)
        {
            // An empty value list stores nothing.
            if (e.Count == 1)
            {
                SetStyleValue(i, c + ResourceKeys.aktg(), e[0]);
                SetStyleValue(i, c + ResourceKeys.akth(), e[0]);
                SetStyleValue(i, c + ResourceKeys.akti(), e[0]);
                SetStyleValue(i, c + ResourceKeys.aktj(), e[0]);
            }
            else if (e.Count == 2)
            {
                SetStyleValue(i, c + ResourceKeys.aktg(), e[0]);
                SetStyleValue(i, c + ResourceKeys.akth(), e[1]);
            }
            else if (e.Count == 3)
            {
                SetStyleValue(i, c + ResourceKeys.aktg(), e[0]);
                SetStyleValue(i, c + ResourceKeys.akth(), e[1]);
                SetStyleValue(i, c + ResourceKeys.akti(), e[2]);
            }
            else if (e.Count > 3)
            {
                SetStyleValue(i, c + ResourceKeys.aktg(), e[0]);
                SetStyleValue(i, c + ResourceKeys.akth(), e[1]);
                SetStyleValue(i, c + ResourceKeys.akti(), e[2]);
                SetStyleValue(i, c + ResourceKeys.aktj(), e[3]);
            }
        }
        /// <summary>
        /// 添加代码的处理
        /// </summary>
        /// <param name="c"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        internal static string JoinPrefix(string c, string e)
        {
            // A null or empty c returns e unchanged; otherwise c and e are joined by
            // ResourceKeys.aiym().
            if (!string.IsNullOrEmpty(c))
            {
                return c + ResourceKeys.aiym() + e;
            }
            return e;
        }
        /// <summary>
        /// {name:value;name1:value1}
        /// //包含多空格的都会用""包含{name:value;name1:value1;name2:value2}
        /// </summary>
        /// <param name="nameValues"></param>
        /// <returns></returns>
        internal static string BuildStyleBody(params string[] nameValues)
        {
            // Reads the arguments as name/value pairs and wraps the kept pairs in
            // ResourceKeys.botu() and ResourceKeys.botv(), joined by ResourceKeys.baip().
            List<string> properties = new List<string>();
            // The i + 1 bound ignores a trailing name without a value.
            for (int i = 0; i + 1 < nameValues.Length; i += 2)
            {
                string name = nameValues[i];
                string val = nameValues[i + 1];
                // A pair with an empty name or value is dropped; for ("a", "1", "b", "") only the
                // first pair is kept.
                if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(val))
                {
                    properties.Add(name + ResourceKeys.aiyi() + val + ResourceKeys.aiyq());
                }
            }
            // With no kept pairs, ResourceKeys.ahpr() is returned instead of an empty wrapper.
            if (properties.Count > 0)
            {
                return ResourceKeys.botu() + string.Join(ResourceKeys.baip(), properties) + ResourceKeys.botv();
            }
            else
            {
                return ResourceKeys.ahpr();
            }
        }
        /// <summary>
        /// Normalizes e with CaseConverter.NormalizeWithHyphen and inserts ResourceKeys.ahpo()
        /// between c and e and between e and i, only where e does not already start or end with it.
        /// </summary>
        internal static string BuildSelector(string c, string e, string i)
        {
            //当只有一个样式名称时，需要做空格处理
            string str = CaseConverter.NormalizeWithHyphen(e);
            // Keeps a single ResourceKeys.ahpo() at the join instead of doubling it.
            if (str.StartsWith(ResourceKeys.ahpo()))
            {
                //webform时，html用空格分隔的几个名称zm-bbb.zm-kk.aa，zm-bbb与aa需要添加空格
                str = c + str;
            }
            else
            {
                //webform时，html用空格分隔的几个名称zm-bbb.zm-kk.aa，zm-bbb...添加空格
                str = c + ResourceKeys.ahpo() + str;
            }
            // A trailing ResourceKeys.ahpo() already separates e from i, so only i is appended.
            if (str.EndsWith(ResourceKeys.ahpo()))
            {
                str += i;
            }
            else
            {
                str = str + ResourceKeys.ahpo() + i;
            }
            return str;
        }
        /// <summary>
        /// Prefixes the selector with ResourceKeys.aige() and appends the property body directly.
        /// </summary>
        internal static string BuildRule(string c, string e)
        {
            return ResourceKeys.aige() + c + e;
        }
        /// <summary>
        /// 增加各种样式的生成应用
        /// </summary>
        /// <param name="c"></param>
        /// <param name="e"></param>
        protected void AppendFieldStyles(PageViewModel c, StringBuilder e)
        {
            // Each form field adds its rules with the field's display name, looked up by serial
            // number, as the selector part.
            foreach (string sPropName in c.FormFieldMap().Keys)
            {
                SysSetFormField current1 = c.FormFieldMap()[sPropName];
                string text = c.GetDisplayName(current1.SerialNo);
                AppendFieldStyle(e, c, current1, c.Form(), text, current1.Name);
            }


        }
        /// <summary>
        /// A null model writes nothing; print settings are all appended, while operations are
        /// filtered by page type.
        /// </summary>
        protected void AppendOperateStyles(PageViewModel c, StringBuilder e, OpPageType i)
        {
            if (c == null)
            {
                return;
            }
            //$ztpz:columntitletext:style#top@#none@1px solid@#e4e7ed@#00baff
            if (c.PrintSets != null && c.PrintSets().Count > 0)
            {
                // Each print setting goes through the same AppendOperateStyle as an operation.
                foreach (SysPrintSet op in c.PrintSets())
                {
                    AppendOperateStyle(c, op, e, i);
                }
            }
            //$caordercolumn:columntitletext:style#top@#none@3px solid@#ff0000 ,$bdopc:btnedit:style#.1em solid #FF00FF@none,$bdopc:btnlist:BoxShadowValue#0 1px 10px 4px  #000
            if (c.Operates != null && c.Operates().Count > 0)
            {
                foreach (SysOperate op in c.Operates())
                {
                    // A List page skips Edit operations and an Edit page skips List operations;
                    // operations of any other page type pass on both.
                    if (i == OpPageType.List && op.PageType == OpPageType.Edit)
                    {
                        continue;
                    }
                    if (i == OpPageType.Edit && op.PageType == OpPageType.List)
                    {
                        continue;
                    }
                    AppendOperateStyle(c, op, e, i);
                }
            }
        }
        /// <summary>
        /// Appends width rules when the operation has width styles, then one rule with its handler,
        /// parameter and tooltip pairs; each rule is framed by ResourceKeys.ahpr() lines.
        /// </summary>
        private void AppendOperateStyle(PageViewModel c, SysCommonOperate e, StringBuilder i, OpPageType l)
        {
            List<string> list;
            // Width rules use WidthCssName as the selector name; the WidthMode decides how many
            // are written.
            if (e.HasWidthStyles)
            {
                string widthCssName = e.WidthCssName;
                // PcMobiWidth writes two separate rules, prefixed with ResourceKeys.botw() and
                // ResourceKeys.botx(), each written only when its value is greater than zero.
                if (e.WidthMode == SysOperateWidthType.PcMobiWidth)
                {
                    // The body holds the single pair ResourceKeys.akej() and the value followed by
                    // ResourceKeys.ahra(); for WidthValue 120 the value is "120" plus that unit.
                    if (e.WidthValue > 0)
                    {
                        string content = BuildStyleBody(new string[]
                        {
                            ResourceKeys.akej(),
                            e.WidthValue.ToString() + ResourceKeys.ahra()
                        });
                        i.AppendLine(ResourceKeys.ahpr());
                        i.AppendLine(ResourceKeys.botw() + widthCssName + content);
                        i.AppendLine(ResourceKeys.ahpr());
                    }
                    // The second rule takes its number from Height2 and uses the same property
                    // name and unit as the first.
                    if (e.Height2 > 0)
                    {
                        string content2 = BuildStyleBody(new string[]
                        {
                            ResourceKeys.akej(),
                            e.Height2.ToString() + ResourceKeys.ahra()
                        });
                        i.AppendLine(ResourceKeys.ahpr());
                        i.AppendLine(ResourceKeys.botx() + widthCssName + content2);
                        i.AppendLine(ResourceKeys.ahpr());
                    }
                }
                else if (e.WidthMode == SysOperateWidthType.AllWidth && e.WidthValue > 0)
                {
                    // AllWidth writes one rule prefixed with ResourceKeys.aige(), only when
                    // WidthValue is greater than zero.
                    string content3 = BuildStyleBody(new string[]
                    {
                        ResourceKeys.akej(),
                        e.WidthValue.ToString() + ResourceKeys.ahra()
                    });
                    i.AppendLine(ResourceKeys.ahpr());
                    i.AppendLine(ResourceKeys.aige() + widthCssName + content3);
                    i.AppendLine(ResourceKeys.ahpr());
                }
            }
            // Only non-empty handler, parameter and tooltip values are added, each after its
            // property name.
            list = new List<string>();
            if (!string.IsNullOrEmpty(e.Handler))
            {
                list.Add(ResourceKeys.awzt());
                list.Add(e.Handler);
            }
            if (!string.IsNullOrEmpty(e.Parameter))
            {
                list.Add(ResourceKeys.boty());
                list.Add(e.Parameter);
            }
            if (!string.IsNullOrEmpty(e.Tooltip))
            {
                list.Add(ResourceKeys.aqza());
                list.Add(e.Tooltip);
            }
            // No pairs means no rule for StyleCssName.
            if (list.Count > 0)
            {
                string content4 = BuildStyleBody(list.ToArray());
                i.AppendLine(ResourceKeys.ahpr());
                i.AppendLine(ResourceKeys.aige() + e.StyleCssName + content4);
                i.AppendLine(ResourceKeys.ahpr());
            }
        }
        /// <summary>
        /// 生成列信息，包括：列宽，前景色，背景色，隐藏，表头颜色等
        /// </summary>
        /// <param name="c"></param>
        /// <param name="e"></param>
        /// <param name="i"></param>
        /// <param name="l"></param>
        /// <param name="n"></param>
        /// <param name="o"></param>
        protected void AppendFieldStyle(StringBuilder c, PageViewModel e, ReportFormFieldModel i, ListModelBase l, string n, string o)
        {
            // Writes six rules for one field, each under its own suffix key; a rule whose values
            // are all empty is skipped by AppendColumnRule.
            AppendColumnRule(l, n, ResourceKeys.awzx(), c, new string[]
            {
                ResourceKeys.aqza(),
                i.PropClickFunTitle,
                ResourceKeys.awzt(),
                i.PropClickFunCellValue
            });
            AppendColumnRule(l, n, ResourceKeys.awzy(), c, new string[]
            {
                ResourceKeys.aqza(),
                i.PropClickFunSearchValue,
                ResourceKeys.awzt(),
                i.PropSearchValue
            });
            AppendColumnRule(l, n, ResourceKeys.awzz(), c, new string[]
            {
                ResourceKeys.aqza(),
                i.PropSearchValueFormat,
                ResourceKeys.awzt(),
                i.PropSearchOptions
            });
            // The last three rules each carry a single pair under the ResourceKeys.awzt() name.
            AppendColumnRule(l, n, ResourceKeys.awzs(), c, new string[]
            {
                ResourceKeys.awzt(),
                i.PropSearchBindFormat
            });
            AppendColumnRule(l, n, ResourceKeys.awzu(), c, new string[]
            {
                ResourceKeys.awzt(),
                i.PropSearchName
            });
            AppendColumnRule(l, n, ResourceKeys.awzv(), c, new string[]
            {
                ResourceKeys.awzt(),
                i.PropSearchAjaxBind
            });
        }
        /// <summary>
        /// Builds the body from the pairs and writes a rule only when the body is non-empty, framed
        /// by ResourceKeys.ahpr() lines.
        /// </summary>
        protected void AppendColumnRule(ListModelBase c, string e, string i, StringBuilder l, params string[] nameValues)
        {
            string properties = BuildStyleBody(nameValues);
            if (!string.IsNullOrEmpty(properties))
            {
                // The selector joins ResourceKeys.aqyj(), the list name followed by the field name
                // e, and the suffix i through BuildSelector.
                string selector = BuildSelector(ResourceKeys.aqyj(), c.Name + e, i);
                l.AppendLine(ResourceKeys.ahpr());
                l.AppendLine(BuildRule(selector, properties));
                l.AppendLine(ResourceKeys.ahpr());
            }
        }

    }
}
