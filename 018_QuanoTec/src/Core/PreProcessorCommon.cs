/*
 * Runs a conditional-compilation pass over generated source text and keeps only the parts whose
 * device conditions match the target language. Segments marked with the retain tag carry ifdef and
 * ifndef style device conditions that end at the NoteEnd delimiter. Preprocess builds a
 * PreCompiler, sets the text, the delimiters and the backend flag, and calls Render. Render splits
 * the text into flat text, directive and end nodes (SplitSegments) and nests them by pairing each
 * end with the nearest open directive (BuildConditionTree). It then flattens the tree back to text
 * for the language. The backend flag switches to backend-device matching and removes line prefixes
 * inside kept blocks, while Parse is a separate character scanner that toggles between text and
 * note states.
 */
using System;
using System.Collections.Generic;
using System.Text;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using QuanoTec.Sys.Service;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.Model;
using QuanoTec.Design;
using DallaRen;
using DataAccess2;

namespace Core
{
    internal class PreCompiler
    {
        internal const string IfdefTag = "ifdef";
        internal const string IfndefTag = "ifndef";
        internal const string EndifTag = "endif";
        internal const string RetainTag = "retain__";
        internal const string HtmlCommentOpen = "<!--";
        internal const string HtmlCommentClose = "-->";
        internal const string BlockCommentClose = "*/";
        internal const string BlockCommentOpen = "/*";
        internal const char DirectiveChar = '#';

        /// <summary>
        /// Holds the flat node sequence after SplitSegments. BuildConditionTree then replaces it
        /// with the top-level nodes of the nested tree.
        /// </summary>
        internal List<PreCompileNode> Nodes = new List<PreCompileNode>();
        private string m_text;
        private string m_key1;
        private string m_key2;
        private bool m_isActionClient = false;
        private char m_beforeCh;   //当前字符的前一个字符
        private char m_curCh;     //当前字符
        private int m_index;      //当前扫描到的大致坐标
        internal int Depth;
        internal QfPreCompileParseState ParseState;

        internal string Source
        {
            get
            {
                return m_text;
            }
            set
            {
                m_text = value;
            }
        }

        internal string NoteStart
        {
            get
            {
                return m_key1;
            }
            set
            {
                m_key1 = value;
            }
        }

        internal string NoteEnd
        {
            get
            {
                return m_key2;
            }
            set
            {
                m_key2 = value;
            }
        }

        /// <summary>
        /// The setter is private, but the static Preprocess writes the backing field directly. The
        /// flag is true only for calls made through PreprocessForBackend.
        /// </summary>
        public bool UseBackendDevice
        {
            get
            {
                return m_isActionClient;
            }
            private set
            {
                m_isActionClient = value;
            }
        }

        internal char PreviousChar
        {
            get
            {
                return m_beforeCh;
            }
            set
            {
                m_beforeCh = value;
            }
        }

        internal char CurrentChar
        {
            get
            {
                return m_curCh;
            }
            set
            {
                m_curCh = value;
            }
        }

        internal int Position
        {
            get
            {
                return m_index;
            }
            set
            {
                m_index = value;
            }
        }

        internal static string Preprocess(string str, LanguageType lang)
        {
            // Uses the action delimiter keys. The backend flag stays false, so conditions are
            // matched as page devices.
            return Preprocess(str, CodeSpaceUtil.PrepareKey1_Action, CodeSpaceUtil.PrepareKey2_Action, lang);
        }

        internal static string PreprocessForDevice(string str, LanguageType lang)
        {
            return Preprocess(str, CodeSpaceUtil.PrepareKey1_Page, CodeSpaceUtil.PrepareKey2_Page, lang);
        }

        internal static string PreprocessForBackend(string str, LanguageType lang)
        {
            // Uses the same delimiters as PreprocessForDevice and differs only in the backend
            // flag. That flag turns on backend device matching and prefix stripping inside kept
            // blocks.
            return Preprocess(str, CodeSpaceUtil.PrepareKey1_Page, CodeSpaceUtil.PrepareKey2_Page, lang, true);
        }

        /// <summary>
        /// 根据前置编译签名格式进行前置编译处理
        /// </summary>
        internal static string Preprocess(string str, string key1, string key2, LanguageType lang, bool useBlankHtmlNote = false)
        {
            var editor = new PreCompiler();
            editor.m_text = str;
            editor.m_key1 = key1;
            editor.m_key2 = key2;
            editor.m_isActionClient = useBlankHtmlNote;
            return editor.Render(lang);
        }

        internal string Render(LanguageType lang)
        {
            // Null or empty input is returned unchanged, so null stays null.
            if (string.IsNullOrEmpty(m_text))
            {
                return m_text;
            }

            // Without any retain tag there are no directives, so only the wrap markers are
            // converted.
            if (m_text.IndexOf(RetainTag) < 0)
            {
                return ConvertTextToDestLanguage(m_text);
            }

            ParseDirectives();

            string str = ConvertNodesToStr(Nodes, lang);

            return ConvertTextToDestLanguage(str);
        }

        private string ConvertTextToDestLanguage(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return str;
            }

            // The marker replacement runs only when the text contains PreMarkNotLine. Otherwise
            // the text is returned untouched, even if wrap markers appear in it.
            if (str.IndexOf(CodeSpaceUtil.PreMarkNotLine) < 0)
            {
                return str;
            }

            // Each marker of the first form becomes its second form. The three replacements run in
            // this order, each one on the result of the one before.
            str = str.Replace(CodeSpaceUtil.BeginWrap1, CodeSpaceUtil.BeginWrap0);
            str = str.Replace(CodeSpaceUtil.NextIsEndWrap1, CodeSpaceUtil.NextIsEndWrap0);
            str = str.Replace(CodeSpaceUtil.EndWrap1, CodeSpaceUtil.EndWrap0);
            return str;
        }

        /// <summary>
        /// 将节点列表转为最终的内容文本
        /// </summary>
        /// <param name="nodes">处理完的节点列表</param>
        /// <param name="lang">预编译签名为目标语言而处理</param>
        /// <param name="useBlankAsPreMark">true:客户端action用的特别注释预编译语法，使用空格替代</param>
        /// <returns>代码文本</returns>
        private string ConvertNodesToStr(List<PreCompileNode> nodes, LanguageType lang, bool useBlankAsPreMark = false)
        {
            StringBuilder sb = new StringBuilder();
            foreach (var node in nodes)
            {
                // A directive contributes its children only when its conditions match, and a
                // rejected directive drops its whole subtree. A directive that never met an end
                // keeps its empty child list and emits nothing.
                if (node.NodeType == QfPreCompileNodeType.Ifdef ||
                    node.NodeType == QfPreCompileNodeType.Ifndef)
                {
                    if (ShouldAddThisNode(node, lang))
                    {
                        // Children are rendered with the strip flag set, so prefixes are removed
                        // only inside kept conditional blocks and never from top-level text.
                        sb.Append(ConvertNodesToStr(node.Children, lang, true));
                    }
                }
                else
                {
                    // Stripping needs both the backend flag and being inside a kept block. Action
                    // and page calls append node text exactly as stored.
                    if (m_isActionClient && useBlankAsPreMark)
                    {
                        sb.Append(StripLinePrefixes(node.Text));
                    }
                    else
                    {
                        sb.Append(node.Text);
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// 为每行文本加上预编译前缀
        /// </summary>
        /// <param name="textInBlock"></param>
        /// <returns></returns>
        internal static string PrefixEachLine(string textInBlock)
        {
            // Empty or null input yields a single line-break value rather than an empty string.
            if (string.IsNullOrEmpty(textInBlock))
            {
                return CodeSpaceUtil.F9_0CR0LF;
            }

            string[] lines = StringUtil.SplitByLine(textInBlock).ToArray();
            StringBuilder sb = new StringBuilder();
            foreach (string line in lines)
            {
                // AppendLine ends every prefixed line with Environment.NewLine, including the last
                // one, so the result always finishes with a line break.
                string str = CodeSpaceUtil.PreMark + line;
                sb.AppendLine(str);
            }
            return sb.ToString();
        }

        /// <summary>
        /// 去掉每行文本开头的预编译前缀
        /// </summary>
        /// <param name="textInBlock"></param>
        /// <returns></returns>
        public string StripLinePrefixes(string textInBlock)
        {
            string[] lines = StringUtil.SplitByLine(textInBlock).ToArray();
            StringBuilder sb = new StringBuilder();
            foreach (string line in lines)
            {
                string str = line;
                // Only a line that starts with PreMark loses its first two characters; other lines
                // are kept as they are. Every line is rejoined with Environment.NewLine.
                if (str.StartsWith(CodeSpaceUtil.PreMark))
                {
                    str = str.Substring(2);
                }
                sb.AppendLine(str);
            }
            return sb.ToString();
        }

        /// <summary>
        /// 是否提取该节点文本
        /// </summary>
        /// <param name="node">节点</param>
        /// <param name="lang">目标语言</param>
        /// <returns></returns>
        private bool ShouldAddThisNode(PreCompileNode node, LanguageType lang)
        {
            // Backend mode matches against BackendDeviceType flags, and page mode matches against
            // DeviceType flags.
            if (m_isActionClient)
            {
                return DeviceDetector.IsBackendLanguageSupported(ToActionDevice(node), lang);
            }
            else
            {
                return DeviceDetector.IsLanguageSupported(ToPageDevice(node), lang);
            }
        }

        private BackendDeviceType ToActionDevice(PreCompileNode node)
        {
            var result = BackendDeviceType.None;
            // Every condition string is parsed and OR-ed into one flag set. With no conditions the
            // set stays None.
            foreach (var device in node.Conditions)
            {
                var curDevice = DeviceDetector.ParseBackendDeviceType(device);
                result = result | curDevice;
            }
            // Ifndef inverts the set within All. If the conditions parse to flags X and Y, an
            // Ifdef yields X|Y, while an Ifndef yields All with X and Y cleared. With no
            // conditions at all, an Ifndef yields All.
            if (node.NodeType == QfPreCompileNodeType.Ifndef)
            {
                result = BackendDeviceType.All & (~result);
            }
            return result;
        }

        private DeviceType ToPageDevice(PreCompileNode node)
        {
            // Combines conditions the same way as ToActionDevice, but over page device flags.
            var result = DeviceType.None;
            foreach (var device in node.Conditions)
            {
                var curDevice = DeviceDetector.ParseDeviceType(device);
                result = result | curDevice;
            }
            if (node.NodeType == QfPreCompileNodeType.Ifndef)
            {
                result = DeviceType.All & (~result);
            }
            return result;
        }

        /// <summary>
        /// 根据前置编译签名格式进行前置编译处理
        /// </summary>
        internal void ParseDirectives()
        {
            // Order matters here: BuildConditionTree works on the flat node sequence that
            // SplitSegments appends to Nodes.
            SplitSegments();

            BuildConditionTree();
        }

        /// <summary>
        /// 合并预编译签名
        /// </summary>
        /// 机制是 做 endif 和 ifdef 的平衡嵌套配对
        internal void BuildConditionTree()
        {
            // End nodes are never pushed; every other node is. Each end closes the nearest
            // directive above it that is still open.
            Stack<PreCompileNode> stack = new Stack<PreCompileNode>();
            foreach (var node in Nodes)
            {
                // Example: the flat list [T1, Ifdef, T2, Endif, T3] pushes T1, Ifdef and T2. The
                // end pops T2 into the temporary list, finds the open Ifdef, makes [T2] its
                // children, closes it and pushes it back. The result is [T1, Ifdef{T2}, T3].
                if (node.NodeType == QfPreCompileNodeType.Endif)
                {
                    List<PreCompileNode> tempList = new List<PreCompileNode>();
                    bool hasValidMatch = false;
                    while (stack.Count > 0)
                    {
                        var topNode = stack.Pop();
                        if (topNode.NodeType == QfPreCompileNodeType.Ifdef ||
                            topNode.NodeType == QfPreCompileNodeType.Ifndef)
                        {
                            if (!topNode.IsClosed)
                            {
                                topNode.Children = tempList;
                                topNode.IsClosed = true;
                                hasValidMatch = true;
                                stack.Push(topNode);
                                break;
                            }
                            else    //比如上一个预编译签名已经处理完了，对应的endif已经出现了，但第二个预编译标签也有个endif， 在处理第二个标签中又会碰到一个endif
                            {
                                // A closed directive is treated like text here, so it becomes a
                                // child of the next open directive further down; this is how
                                // blocks nest.
                                tempList.Insert(0, topNode);
                                continue;
                            }

                        }
                        else if (topNode.NodeType == QfPreCompileNodeType.Endif)
                        {
                            // Reached only if an end node sits on the stack. Since end nodes are
                            // never pushed, this path throws only in that case.
                            throw new Exception(Fd1286Key.Device_preprecompile_02);
                        }
                        else
                        {
                            tempList.Insert(0, topNode);  //入栈的反序 即是反向队列顺序  栈的后进先出即是队列的先进先出
                        }
                    }

                    // An end with no open directive below it makes the whole render fail with an
                    // exception.
                    if (!hasValidMatch)
                    {
                        throw new Exception(Fd1286Key.Device_preprecompile_02);
                    }
                }
                else
                {
                    stack.Push(node);
                }
            }

            //做一次上述逻辑的逆操作，重新回到最初数据
            Nodes.Clear();
            // Enumerating a Stack goes from top to bottom, so inserting each node at index 0
            // restores the original left-to-right order.
            foreach (var node in stack)
            {
                Nodes.Insert(0, node);
            }
        }

        internal void SplitSegments()
        {
            // Empty pieces are removed, so a retain tag at the very start or end of the text, or
            // two adjacent tags, adds no piece.
            var keyAndTexts = this.m_text.Split(new[] { RetainTag }, StringSplitOptions.RemoveEmptyEntries);
            if (keyAndTexts.Length < 2)
            {
                // With a single piece the whole text is kept as one text node.
                AddTextNode(this.m_text, false, false);
                return;
            }

            // Example: two retain tags give the pieces "A", "B" and "C". A and B are processed in
            // the loop, and C is added after a closing end node, trimmed up to and including its
            // first NoteEnd.
            var textAfterPosee = keyAndTexts[keyAndTexts.Length - 1];

            for (int i = 0; i < keyAndTexts.Length - 1; i++)
            {
                var curKeyAndText = keyAndTexts[i];
                // Within a piece, the part before the first comma is text. Each later comma part
                // names directives: the text before "=" is an ifdef key and each text after "=" is
                // an ifndef key. So the piece "x,a=b" gives the text "x", an ifdef "a" and an
                // ifndef "b".
                var keyAndValues = curKeyAndText.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                for (int j = 0; j < keyAndValues.Length; j++)
                {
                    var curKeyAndValue = keyAndValues[j];
                    var keyAndValue = curKeyAndValue.Split(new[] { "=" }, StringSplitOptions.RemoveEmptyEntries);
                    for (int k = 0; k < keyAndValue.Length; k++)
                    {
                        var curKey = keyAndValue[k];
                        if (k == 0)
                        {
                            if (j == 0)
                            {
                                // The first piece holds only text that comes before any directive,
                                // cut back to its last NoteStart. Each later piece first closes
                                // the previous block with an end node, then trims its text on both
                                // sides.
                                if (i == 0)
                                {
                                    AddTextNode(curKey, false, true);
                                }
                                else
                                {
                                    AddEndNode();
                                    AddTextNode(curKey, true, true);
                                }
                            }
                            else
                            {
                                AddPreNode(QfPreCompileNodeType.Ifdef, curKey);
                            }
                        }
                        else
                        {
                            AddPreNode(QfPreCompileNodeType.Ifndef, curKey);
                        }
                    }
                }
            }
            AddEndNode();

            AddTextNode(textAfterPosee, true, false);
        }

        void AddPreNode(QfPreCompileNodeType nodeType, string key)
        {
            // Used to rebuild the original wording when the key turns out not to be a directive.
            string oLanguage = Fd1286Key.PrePreprocessorIgnoreMark + (nodeType == QfPreCompileNodeType.Ifndef ? IfndefTag : IfdefTag);

            // A key without NoteEnd is not a directive. It is kept as literal text, prefixed with
            // the ignore mark and the tag.
            int index = key.IndexOf(m_key2);
            if (index < 0)
            {
                AddTextNode(oLanguage + key, false, true);
            }
            else
            {
                PreCompileNode node = new PreCompileNode();
                node.NodeType = nodeType;
                // The text before NoteEnd holds the comma-separated conditions. The text after it
                // is ordinary content and becomes the next text node.
                string language = key.Substring(0, index);
                if (ParseCode(node, language.Trim()))
                {
                    Nodes.Add(node);
                    var text = key.Substring(index + m_key2.Length);
                    AddTextNode(text, false, true);
                }
                else
                {
                    AddTextNode(oLanguage + key, false, true);
                }
            }
        }

        bool ParseCode(PreCompileNode node, string oKey)
        {
            // Empty comma parts are dropped, so "a,,b" gives two conditions.
            var arr = oKey.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            node.Conditions.AddRange(arr);

            return true;
        }

        void AddTextNode(string text, bool pickup, bool popdown)
        {
            // pickup drops everything up to and including the first NoteEnd, and popdown drops
            // everything from the last NoteStart onward. For example, with NoteStart "<!--" and
            // NoteEnd "-->", the text "x --> body <!-- y" with both flags set becomes " body ".
            if (pickup)
            {
                int index = text.IndexOf(m_key2);
                if (index >= 0)
                {
                    text = text.Substring(index + m_key2.Length);
                }
            }

            if (popdown)
            {
                int index = text.LastIndexOf(m_key1);
                if (index >= 0)
                {
                    text = text.Substring(0, index);
                }
            }

            var node = new PreCompileNode();
            node.NodeType = QfPreCompileNodeType.Text;
            node.Text = text;
            Nodes.Add(node);
        }

        void AddEndNode()
        {
            // End nodes carry no text; BuildConditionTree consumes them when it pairs them with
            // directives.
            var node = new PreCompileNode();
            node.NodeType = QfPreCompileNodeType.Endif;
            Nodes.Add(node);
        }

        internal void Parse()
        {
            // Starting at -1 lets the first GetNextChar land on index 0.
            m_index = -1;
            // The loop reads one character per pass and stops after the last index. An index jump
            // made by a state handler counts toward that limit.
            do
            {
                GetNextChar();
                switch (ParseState)
                {
                    case QfPreCompileParseState.Text:
                        ParseText();
                        break;
                    case QfPreCompileParseState.Notes:
                        ParseNotes();
                        break;
                }
            } while (m_index < this.m_text.Length - 1);
        }

        #region Notes

        bool ParseNotes()
        {
            if (m_curCh == DirectiveChar)
            {
                ParsePre();
            }
            // NoteEnd is tested by its first character and then matched in full at the current
            // position. On a match the scanner moves past it and returns to text state.
            if (m_curCh == m_key2[0] && ParseKey2())
            {
                IntoToText(m_key2.Length);
                ParseState = QfPreCompileParseState.Text;
                return true;
            }
            else
            {
                return false;
            }
        }

        bool ParsePre()
        {
            if (PreCheck(IfndefTag))
            {
                return true;
            }
            if (PreCheck(IfdefTag))
            {
                return true;
            }
            if (PreCheck(EndifTag))
            {
                return true;
            }

            return false;
        }

        bool PreCheck(string key)
        {
            bool found = true;
            for (int i = 0; i < key.Length; i++)
            {
                // Compares the key's characters with the text starting at Position and stops at
                // the first mismatch.
                if (key[i] != m_text[m_index + i])
                {
                    found = false;
                    break;
                }
            }

            if (found)
            {
                return true;
            }

            return false;
        }

        bool ParseKey2()
        {
            bool found = true;
            for (int i = 0; i < m_key2.Length; i++)
            {
                if (m_key2[i] != m_text[m_index + i])
                {
                    found = false;
                    break;
                }
            }

            if (found)
            {
                return true;
            }

            return false;
        }

        #endregion

        #region Text

        bool ParseText()
        {
            // Mirrors ParseNotes: a full NoteStart at the current position moves the scanner past
            // it and into note state.
            if (m_curCh == m_key1[0] && ParseKey1())
            {
                IntoToText(m_key1.Length);
                ParseState = QfPreCompileParseState.Notes;
                return true;
            }
            else
            {
                return false;
            }
        }

        void IntoToText(int incLen)
        {
            // After the jump, PreviousChar is the last delimiter character and CurrentChar is the
            // first character after it.
            m_index = m_index + incLen;
            m_beforeCh = m_text[m_index - 1];
            m_curCh = m_text[m_index];
        }

        bool ParseKey1()
        {
            bool found = true;
            for (int i = 0; i < m_key1.Length; i++)
            {
                if (m_key1[i] != m_text[m_index + i])
                {
                    found = false;
                    break;
                }
            }
            if (found)
            {
                return true;
            }

            return false;
        }

        #endregion

        void GetNextChar()
        {
            int tempIndex = m_index;
            m_index = tempIndex + 1;
            // The current character moves into PreviousChar before the next one is read.
            m_beforeCh = m_curCh;
            m_curCh = m_text[m_index];
        }

    }

    internal class PreCompileNode
    {
        private QfPreCompileNodeType m_nodeType;

        /// <summary>
        /// 描述一个预编译标签中多个同标准编译的标签
        /// </summary>
        internal List<string> Conditions = new List<string>();
        /// <summary>
        /// 当NodeType是Ifdef / Ifndef时 保存预编译表达式成立时 的代码文本
        /// </summary>
        internal List<PreCompileNode> Children = new List<PreCompileNode>();

        private string m_text;
        internal bool IsProcessed;
        /// <summary>
        /// Set by BuildConditionTree once a matching end has been paired. A closed directive is
        /// then nested like text under any outer open directive.
        /// </summary>
        internal bool IsClosed;

        internal QfPreCompileNodeType NodeType
        {
            get
            {
                return m_nodeType;
            }
            set
            {
                m_nodeType = value;
            }
        }

        internal string Text
        {
            get
            {
                return m_text;
            }
            set
            {
                m_text = value;
            }
        }
    }

    internal class PreCompileOptions
    {

    }

    internal class PreCompileWrapper
    {
        private JsonDesignLoader m_statement;

        internal JsonDesignLoader Item
        {
            get
            {
                return m_statement;
            }
            set
            {
                m_statement = value;
            }
        }
    }

}
