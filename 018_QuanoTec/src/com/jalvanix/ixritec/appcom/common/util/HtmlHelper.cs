/*
 * Parses HTML text into a tree of ZmHash nodes, writes such trees back out as markup, and searches
 * them by tag, attribute, class substring or text. ParseHtml runs ParseHtmlInternal on a fresh
 * instance. That method reads one character per step and dispatches on a string State. StartNewTag
 * opens nodes, FinishNewTag flushes them into the current Parent, and FinishTextNodeHtmlAnalyzer
 * with CloseNode matches end tags to open elements; these steps share CurrentNode, Parent,
 * Lastnodes, Position and State. Node data sits under Constants keys behind static get/set
 * helpers, and the Test methods fetch, save and mine pages with the parser.
 */
using System.Collections.Generic;
using System;
using System.IO;
using System.Threading;
using com.jalvanix.ixritec.appcom.common.framework;

namespace com.jalvanix.ixritec.appcom.common.util;

    /// <summary>
    /// Instance fields hold the state of a single parse and are reset by ParseHtmlInternal; the
    /// static members work on any node tree, including trees built by hand with the
    /// Create...DataNode methods and AppendDataChild.
    /// </summary>
    public class HtmlHelper
    {

        private const string StateText = "Text";
        private const string StateWhichTag = "WhichTag";
        private const string StateTag = "Tag";
        private const string StateBetweenAttributes = "BetweenAttributes";
        private const string StateEmptyTag = "EmptyTag";
        private const string StateAttributeName = "AttributeName";
        private const string StateAttributeBeforeEquals = "AttributeBeforeEquals";
        private const string StateAttributeAfterEquals = "AttributeAfterEquals";
        private const string StateAttributeValue = "AttributeValue";
        private const string StateComment = "Comment";
        private const string StateQuotedAttributeValue = "QuotedAttributeValue";
        private const string StateServerSideCode = "ServerSideCode";
        private const string StatePcData = "PcData";
        /// <summary>
        /// Node type values stored under node_type; WriteTo, CreateNode and FindNodesInternal
        /// branch on them, and NodeType__Text and NodeType__Comment also serve as parser State
        /// values.
        /// </summary>
        public const string NodeType__Comment = "Comment";
        public const string NodeType__Document = "Document";
        public const string NodeType__Text = "Text";
        public const string NodeType__Element = "Element";
        /// <summary>
        /// Names given to comment, document and text nodes at creation; a comment produced by the
        /// parser has its name replaced afterwards by the one-character span FinishNameTagName cuts
        /// from the source.
        /// </summary>
        public const string HtmlNodeTypeNameComment = "#comment";
        public const string HtmlNodeTypeNameDocument = "#document";
        public const string HtmlNodeTypeNameText = "#text";
        /// <summary>
        /// One-character string read from Text at Position just before Move, so while a state
        /// handles it, its index is Position - 1 and CurrentInput(Position) is the character after
        /// it.
        /// </summary>
        private string CurrentChar;
        /// <summary>
        /// Node being built: a text run, a comment, or an opening or end tag; StartNewTag replaces
        /// it and FinishNewTag flushes it into the tree.
        /// </summary>
        private ZmHash CurrentNode;
        private ZmHash Root;
        /// <summary>
        /// Set when the comment opener is followed by two Dash characters; a GtString then ends the
        /// comment only if two Dash characters come right before it.
        /// </summary>
        private bool runawayScript;
        /// <summary>
        /// Index of the next character to read; during a step it runs one ahead of the character
        /// being handled.
        /// </summary>
        private int Position;
        /// <summary>
        /// Node that new children are appended to; FinishNewTag moves it down to each opened
        /// element, and UpdateLastParentNode climbs it back past closed ones, falling back to Root.
        /// </summary>
        private ZmHash Parent;
        /// <summary>
        /// 1-based line and column of Position, kept by Move and MoveBack; TempLinePosition keeps
        /// the column from before the last Move so that MoveBack can undo one step across a line
        /// break.
        /// </summary>
        private int Line;
        private int LinePosition;
        private int TempLinePosition;
        /// <summary>
        /// Current parser state; its values are NodeType__Text, NodeType__Comment or one of the
        /// Constants.NodeTypeData__Element__ names.
        /// </summary>
        private string State;
        /// <summary>
        /// State to resume after a server-side code block; HandleLessThanChar and the quoted-value
        /// state save State here before switching.
        /// </summary>
        private string CurrentState;
        public string Text;
        private ZmHash CurrentAttribute;
        /// <summary>
        /// Start index of the attribute name being read; FinishAttribute cuts the name from here.
        /// </summary>
        private int StreamPosition;
        /// <summary>
        /// Start index of the attribute value being read; FinishAttributeValue cuts the value from
        /// here.
        /// </summary>
        private int TempStreamPosition;
        /// <summary>
        /// Maps each tag name to the most recent still-open element of that name; that element's
        /// prevwithsamename links to the earlier one, so together they form one stack per name that
        /// end tags pop.
        /// </summary>
        public ZmHash Lastnodes = new ZmHash();
        /// <summary>
        /// Errors collected by AddParseError; any entry makes ParseHtml report failure.
        /// </summary>
        private ZmHashList parseErrors = new ZmHashList();
        /// <summary>
        /// The name spans StreamPosition up to c, exclusive. The attribute joins CurrentNode's list
        /// now, still without a value, and FinishAttributeValue later writes the value into this
        /// same object through CurrentAttribute, so no StartAttribute may run in between.
        /// </summary>
        private void FinishAttribute(int c)
        {
            setHtmlAttrName(CurrentAttribute, FinNodeText(StreamPosition, c));
            getNodeAttributes(CurrentNode).Add(CurrentAttribute);
        }

        /// <summary>
        /// c is the index of the first name character; the new attribute is not attached to any
        /// node until FinishAttribute.
        /// </summary>
        private void StartAttribute(int c)
        {
            CurrentAttribute = CreateAttribute();
            StreamPosition = c;
        }

        /// <summary>
        /// The value spans TempStreamPosition up to c, exclusive. For a single-quoted value whose
        /// opening quote sits at index 5, StartAttributeValue got 6 (Position after reading the
        /// quote); with the closing quote at 8 this call gets 8, so the value is the two characters
        /// at 6 and 7, without quotes.
        /// </summary>
        private void FinishAttributeValue(int c)
        {
            setHtmlAttrValue(CurrentAttribute, FinNodeText(TempStreamPosition, c));
        }

        /// <summary>
        /// Starts an unquoted value at index c; passing the empty string leaves the single-quote
        /// flag unset, so WriteAttribute later wraps the value in double quotes.
        /// </summary>
        private void SetClosingAttributeValue(int c)
        {
            StartAttributeValue(c, Constants.EmptyString);
        }

        /// <summary>
        /// e is the quote that opened the value; only SingleQuote sets the flag, so double-quoted
        /// and unquoted values are both written back with double quotes.
        /// </summary>
        private void StartAttributeValue(int c, string e)
        {
            TempStreamPosition = c;
            if (StringUtil.Equal(e, Constants.SingleQuote))
            {
                setHtmlAttrQs(CurrentAttribute, true);
            }

        }

        /// <summary>
        /// 设置节点属性的名称
        /// </summary>
        /// <param name="attr"></param>
        /// <param name="name"></param>
        public static void setHtmlAttrName(ZmHash attr, string name)
        {
            // Attribute names share the attr_key key with node names (see getNodeName), so the
            // same lookup reads either.
            attr.SetValue(Constants.attr_key, name);
        }

        /// <summary>
        /// 获取属性的名称
        /// </summary>
        /// <param name="attr"></param>
        /// <returns></returns>
        public static string getHtmlAttrName(ZmHash attr)
        {
            return attr.GetStringValue(Constants.attr_key);
        }

        /// <summary>
        /// 设置节点属性的值
        /// </summary>
        /// <param name="attr"></param>
        /// <param name="value"></param>
        public static void setHtmlAttrValue(ZmHash attr, string value)
        {
            attr.SetValue(Constants.attr_value, value);
        }

        /// <summary>
        /// 获取节点属性的值
        /// </summary>
        /// <param name="attr"></param>
        /// <returns></returns>
        public static string getHtmlAttrValue(ZmHash attr)
        {
            return attr.GetStringValue(Constants.attr_value);
        }

        /// <summary>
        /// 设置属性的引用类型
        /// </summary>
        /// <param name="attr"></param>
        /// <param name="qs"></param>
        public static void setHtmlAttrQs(ZmHash attr, bool qs)
        {
            // The flag is set only for values that were single-quoted in the source;
            // WriteAttribute picks the quote character from it.
            attr.SetValue(Constants.attr_qs, qs);
        }

        /// <summary>
        /// 获取属性的应用类型
        /// </summary>
        /// <param name="attr"></param>
        /// <returns></returns>
        public static bool getHtmlAttrQs(ZmHash attr)
        {
            return attr.GetBoolValue(Constants.attr_qs);
        }

        /// <summary>
        /// The outer span starts at the node's first source character and covers the whole node;
        /// the inner span covers what lies between start tag and end tag. FinishNewTag sets the
        /// outer length of every flushed node and copies outer to inner for text and comment nodes,
        /// while CloseNode derives the inner values of elements.
        /// </summary>
        public static int getNodeInnerlength(ZmHash node)
        {
            return node.GetIntValue(Constants.node_innerlength);
        }

        public static void setNodeInnerlength(ZmHash node, int innerlength)
        {
            node.SetValue(Constants.node_innerlength, innerlength);
        }

        public static int getNodeOuterlength(ZmHash node)
        {
            return node.GetIntValue(Constants.node_outerlength);
        }

        public static void setNodeOuterlength(ZmHash node, int outerlength)
        {
            node.SetValue(Constants.node_outerlength, outerlength);
        }

        /// <summary>
        /// Name start and length are set by FinishClosingTag and FinishNameTagName; the Duplicate
        /// state uses the length to test for the matching end tag, and FinishNewTag uses both to
        /// read the raw name from Text.
        /// </summary>
        public static int getNodeNamelength(ZmHash node)
        {
            return node.GetIntValue(Constants.node_namelength);
        }

        public static void setNodeNamelength(ZmHash node, int namelength)
        {
            node.SetValue(Constants.node_namelength, namelength);
        }

        public static int getNodeOuterstartindex(ZmHash node)
        {
            return node.GetIntValue(Constants.node_outerstartindex);
        }

        public static void setNodeOuterstartindex(ZmHash node, int outerstartindex)
        {
            node.SetValue(Constants.node_outerstartindex, outerstartindex);
        }

        public static int getNodeNamestartindex(ZmHash node)
        {
            return node.GetIntValue(Constants.node_namestartindex);
        }

        public static void setNodeNamestartindex(ZmHash node, int namestartindex)
        {
            node.SetValue(Constants.node_namestartindex, namestartindex);
        }

        /// <summary>
        /// Source index recorded by StartNewTag; AddParseError copies it, with line and column,
        /// into each error.
        /// </summary>
        public static int getNodeStreamposition(ZmHash node)
        {
            return node.GetIntValue(Constants.node_streamposition);
        }

        public static void setNodeStreamposition(ZmHash node, int streamposition)
        {
            node.SetValue(Constants.node_streamposition, streamposition);
        }

        /// <summary>
        /// 获取节点的代码行数
        /// </summary>
        /// <param name="node">节点</param>
        /// <returns>代码行数</returns>
        public static int getNodeLine(ZmHash node)
        {
            return node.GetIntValue(Constants.node_line);
        }

        /// <summary>
        /// 设置节点的代码行数
        /// </summary>
        /// <param name="node">节点</param>
        /// <param name="line">代码行数</param>
        public static void setNodeLine(ZmHash node, int line)
        {
            node.SetValue(Constants.node_line, line);
        }

        public static int getNodeInnerstartindex(ZmHash node)
        {
            return node.GetIntValue(Constants.node_innerstartindex);
        }

        public static void setNodeInnerstartindex(ZmHash node, int innerstartindex)
        {
            node.SetValue(Constants.node_innerstartindex, innerstartindex);
        }

        public static int getNodeLineposition(ZmHash node)
        {
            return node.GetIntValue(Constants.node_lineposition);
        }

        public static void setNodeLineposition(ZmHash node, int lineposition)
        {
            node.SetValue(Constants.node_lineposition, lineposition);
        }

        /// <summary>
        /// True for an opening tag and false for an end tag, as set by FinishClosingTag;
        /// FinishNewTag only appends and registers nodes with this flag, and sends end tags
        /// straight to FinishTextNodeHtmlAnalyzer.
        /// </summary>
        public static bool getNodeStarttag(ZmHash node)
        {
            return node.GetBoolValue(Constants.node_starttag);
        }

        public static void setNodeStarttag(ZmHash node, bool starttag)
        {
            node.SetValue(Constants.node_starttag, starttag);
        }

        public static string getNodeNodetype(ZmHash node)
        {
            return node.GetStringValue(Constants.node_type);
        }

        public static void setNodeNodetype(ZmHash node, string nodetype)
        {
            node.SetValue(Constants.node_type, nodetype);
        }

        /// <summary>
        /// Strips the keys that link nodes to each other or to source lines: endnode, parentnode
        /// and prevwithsamename, which point back up the tree or, for endnode, possibly at the node
        /// itself, plus starttag, line and lineposition. Index and length keys stay. FindHtmlInfo
        /// calls it on a parsed document before HashToJson.
        /// </summary>
        public static void clearNodeParseInfo(ZmHash node)
        {
            if (node.ContainsKey(Constants.node_endnode))
            {
                node.RemoveByKey(Constants.node_endnode);
            }

            if (node.ContainsKey(Constants.node_parentnode))
            {
                node.RemoveByKey(Constants.node_parentnode);
            }

            if (node.ContainsKey(Constants.node_prevwithsamename))
            {
                node.RemoveByKey(Constants.node_prevwithsamename);
            }

            if (node.ContainsKey(Constants.node_starttag))
            {
                node.RemoveByKey(Constants.node_starttag);
            }

            if (node.ContainsKey(Constants.node_line))
            {
                node.RemoveByKey(Constants.node_line);
            }

            if (node.ContainsKey(Constants.node_lineposition))
            {
                node.RemoveByKey(Constants.node_lineposition);
            }

            if (node.ContainsKey(Constants.node_childrennodes))
            {
                // Descends only where a child list key exists, so reading the list here adds no
                // new key.
                foreach (var e in getNodeChildNodes(node))
                {
                    clearNodeParseInfo(e);
                }
            }
        }

        /// <summary>
        /// 获取节点的结束节点
        /// </summary>
        /// <param name="node">节点</param>
        /// <returns>节点的结束节点</returns>
        public static ZmHash getNodeEndnode(ZmHash node)
        {
            return node.GetHashValue(Constants.node_endnode);
        }

        /// <summary>
        /// 设置节点的结束节点
        /// </summary>
        /// <param name="node">节点</param>
        /// <param name="_endnode">节点的结束节点</param>
        public static void setNodeEndnode(ZmHash node, ZmHash _endnode)
        {
            node.SetValue(Constants.node_endnode, _endnode);
        }

        /// <summary>
        /// Previous open element with the same name, saved when FinishNewTag pushes a node onto
        /// Lastnodes; FinishTextNodeHtmlAnalyzer restores it as the Lastnodes entry when this node
        /// is closed.
        /// </summary>
        public static ZmHash getNodePrevwithsamename(ZmHash node)
        {
            return node.GetHashValue(Constants.node_prevwithsamename);
        }

        public static void setNodePrevwithsamename(ZmHash node, ZmHash _prevwithsamename)
        {
            node.SetValue(Constants.node_prevwithsamename, _prevwithsamename);
        }

        /// <summary>
        /// 获取节点的名称
        /// </summary>
        /// <param name="node">节点</param>
        /// <returns>节点的名称</returns>
        public static string getNodeName(ZmHash node)
        {
            return node.GetStringValue(Constants.attr_key);
        }

        /// <summary>
        /// 设置节点的名称
        /// </summary>
        /// <param name="node">节点</param>
        /// <param name="name">节点的名称</param>
        public static void setNodeName(ZmHash node, string name)
        {
            if (name == null)
            {
                node.RemoveByKey(Constants.attr_key);
            }

            node.SetValue(Constants.attr_key, name);
        }

        /// <summary>
        /// 判断节点有没有子节点
        /// </summary>
        /// <param name="node">节点</param>
        /// <returns>有没有子节点</returns>
        public static bool getNodeHasChildNodes(ZmHash node)
        {
            // Goes through getNodeChildNodes, so asking a node that has no child list adds the
            // child list key to it before reporting false.
            ZmHashList childrennodes = getNodeChildNodes(node);
            if (childrennodes == null)
            {
                return false;
            }

            if (childrennodes.CountItems() <= 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 判断节点是否关闭
        /// </summary>
        /// <param name="node">节点</param>
        /// <returns>是否关闭</returns>
        public static bool getNodeClosed(ZmHash node)
        {
            // A node counts as closed once it has a non-empty end node. CreateNode makes comment,
            // document and text nodes their own end node, so they are closed from the start;
            // elements stay open until CloseNode, and nodes from CreateDataNode carry no end node.
            ZmHash endnode = getNodeEndnode(node);
            if (endnode != null && endnode.GetCount() > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 获取属性列表
        /// </summary>
        /// <param name="node">节点</param>
        /// <returns>属性列表</returns>
        public static ZmHashList getNodeAttributes(ZmHash node)
        {
            // When the key is absent, whatever GetHashListValue returns for it is stored under the
            // key, so later calls and the Add in FinishAttribute reach the same list object.
            if (node.ContainsKey(Constants.node_attributes))
            {
                return node.GetHashListValue(Constants.node_attributes);
            }

            ZmHashList list = node.GetHashListValue(Constants.node_attributes);
            node.Add(Constants.node_attributes, list);
            return list;
        }

        /// <summary>
        /// 设置属性列表
        /// </summary>
        /// <param name="node">节点</param>
        /// <param name="attributes">属性列表</param>
        public static void setNodeAttributes(ZmHash node, ZmHashList attributes)
        {
            node.SetValue(Constants.node_attributes, attributes);
        }

        /// <summary>
        /// Appends without checking for an existing attribute of the same name, and leaves the
        /// quote flag unset.
        /// </summary>
        public static void addNodeAttrNameValue(ZmHash node, string attrKey, string attrValue)
        {
            ZmHashList list = getNodeAttributes(node);
            ZmHash ot = new ZmHash();
            setHtmlAttrName(ot, attrKey);
            setHtmlAttrValue(ot, attrValue);
            list.Add(ot);
        }

        /// <summary>
        /// 获取节点的父节点
        /// </summary>
        /// <param name="node">节点</param>
        /// <returns>节点的父节点</returns>
        public static ZmHash getNodeParentNode(ZmHash node)
        {
            return node.GetHashValue(Constants.node_parentnode);
        }

        /// <summary>
        /// 设置节点的父节点
        /// </summary>
        /// <param name="node">节点</param>
        /// <param name="parentNode">节点的父节点</param>
        public static void setNodeParentNode(ZmHash node, ZmHash parentNode)
        {
            node.SetValue(Constants.node_parentnode, parentNode);
        }

        /// <summary>
        /// 获取节点的子节点列表
        /// </summary>
        /// <param name="node">节点</param>
        /// <returns>节点的子节点列表</returns>
        public static ZmHashList getNodeChildNodes(ZmHash node)
        {
            // Same lazy pattern as getNodeAttributes: a read stores the child list key, so
            // searches and writers add that key to the leaf nodes they visit.
            if (node.ContainsKey(Constants.node_childrennodes))
            {
                return node.GetHashListValue(Constants.node_childrennodes);
            }

            ZmHashList list = node.GetHashListValue(Constants.node_childrennodes);
            node.Add(Constants.node_childrennodes, list);
            return list;
        }

        /// <summary>
        /// 设置节点的子节点列表
        /// </summary>
        /// <param name="node">节点</param>
        /// <param name="childNodes">节点的子节点列表</param>
        public static void setNodeChildNodes(ZmHash node, ZmHashList childNodes)
        {
            node.SetValue(Constants.node_childrennodes, childNodes);
        }

        /// <summary>
        /// 创建页面数据对象
        /// </summary>
        /// <returns>页面数据对象</returns>
        public static ZmHash CreateDocumentDataNode()
        {
            return CreateDataNode(NodeType__Document);
        }

        /// <summary>
        /// 创建文本数据对象
        /// </summary>
        /// <param name="text">文本传入值</param>
        /// <returns>文本数据对象</returns>
        public static ZmHash CreateTextDataNode(string text)
        {
            ZmHash node = CreateDataNode(NodeType__Text);
            setNodeText(node, text);
            return node;
        }

        /// <summary>
        /// 创建注释数据对象
        /// </summary>
        /// <param name="text">注释传入值</param>
        /// <returns>注释数据对象</returns>
        public static ZmHash CreateCommentDataNode(string text)
        {
            ZmHash node = CreateDataNode(NodeType__Comment);
            setNodeText(node, text);
            return node;
        }

        public static ZmHash CreateElementDataNode(string tag)
        {
            ZmHash node = CreateDataNode(NodeType__Element);
            setNodeName(node, tag);
            return node;
        }

        /// <summary>
        /// Builds one attribute per key of attrs, in GetKeyList order, each value read as a string;
        /// for null or empty attrs no attribute list is set on the node.
        /// </summary>
        public static ZmHash CreateElementDataNodeAttr(string tag, ZmHash attrs)
        {
            ZmHash node = CreateElementDataNode(tag);
            if (attrs != null && attrs.GetCount() > 0)
            {
                ZmHashList list = new ZmHashList();
                foreach (var key in attrs.GetKeyList())
                {
                    ZmHash attr = new ZmHash();
                    setHtmlAttrName(attr, key);
                    setHtmlAttrValue(attr, attrs.GetStringValue(key));
                    list.Add(attr);
                }

                setNodeAttributes(node, list);
            }

            return node;
        }

        /// <summary>
        /// For trees built by hand: sets only the type and default name, with no source index and
        /// no end node. Elements get their name from CreateElementDataNode.
        /// </summary>
        public static ZmHash CreateDataNode(string type)
        {
            ZmHash node = new ZmHash();
            setNodeNodetype(node, type);
            if (StringUtil.Equal(type, NodeType__Comment))
            {
                setNodeName(node, HtmlNodeTypeNameComment);
            }
            else if (StringUtil.Equal(type, NodeType__Document))
            {
                setNodeName(node, HtmlNodeTypeNameDocument);
            }
            else if (StringUtil.Equal(type, NodeType__Text))
            {
                setNodeName(node, HtmlNodeTypeNameText);
            }

            return node;
        }

        /// <summary>
        /// Parser variant: records the start index and makes comment, document and text nodes their
        /// own end node, so getNodeClosed treats them as closed at once. Element nodes stay open;
        /// CloseNode passes index -1 for the end nodes it synthesizes.
        /// </summary>
        public ZmHash CreateNode(string type, int index)
        {
            ZmHash node = new ZmHash();
            setNodeNodetype(node, type);
            setNodeOuterstartindex(node, index);
            if (StringUtil.Equal(type, NodeType__Comment))
            {
                setNodeName(node, HtmlNodeTypeNameComment);
                setNodeEndnode(node, node);
            }
            else if (StringUtil.Equal(type, NodeType__Document))
            {
                setNodeName(node, HtmlNodeTypeNameDocument);
                setNodeEndnode(node, node);
            }
            else if (StringUtil.Equal(type, NodeType__Text))
            {
                setNodeName(node, HtmlNodeTypeNameText);
                setNodeEndnode(node, node);
            }

            return node;
        }

        /// <summary>
        /// Adds to the child list only; the child gets no parentnode link, which the parser's
        /// AppendChild adds.
        /// </summary>
        public static ZmHash AppendDataChild(ZmHash node, ZmHash newChild)
        {
            getNodeChildNodes(node).Add(newChild);
            return newChild;
        }

        /// <summary>
        /// Sets the parent link that UpdateLastParentNode climbs and FindHtmlInfo reads.
        /// </summary>
        private ZmHash AppendChild(ZmHash node, ZmHash newChild)
        {
            AppendDataChild(node, newChild);
            setNodeParentNode(newChild, node);
            return newChild;
        }

        /// <summary>
        /// 闭合节点
        /// </summary>
        /// <param name="node">传入的节点</param>
        /// <param name="endnode">导入结束节点</param>
        public void CloseNode(ZmHash node, ZmHash endnode)
        {
            // Children are closed before the node, so closing an element also closes every
            // descendant still open, as with a start tag whose end tag never came before the
            // parent's end tag.
            ZmHashList childnodes = getNodeChildNodes(node);
            if (childnodes != null)
            {
                foreach (var item in childnodes)
                {
                    if (!getNodeClosed(item))
                    {
                        // A still-open child gets a synthesized end node of the parent's type with
                        // start index -1, made its own end node so it counts as closed; CloseNode
                        // then recurses into the child with it.
                        string cnodetype = getNodeNodetype(node);
                        ZmHash cloneendnode = CreateNode(cnodetype, -1);
                        setNodeEndnode(cloneendnode, cloneendnode);
                        CloseNode(item, cloneendnode);
                    }
                }
            }

            if (!getNodeClosed(node))
            {
                setNodeEndnode(node, endnode);
                string name = getNodeName(node);
                // When the node is the Lastnodes entry for its name, the entry is dropped and
                // Parent climbs past closed nodes.
                if (GetDictionaryValueOrNull(Lastnodes, name) == node)
                {
                    Lastnodes.RemoveByKey(name);
                    UpdateLastParentNode();
                }

                // A node closed with itself as end node, such as a self-closing tag or a name
                // IsClosedElement or IsEmptyElement accepts, gets no inner span computed.
                if (endnode == node)
                {
                    return;
                }

                // Lengths come from the start tag and the end node: with the start tag at 10 and
                // outer length 5, the inner start is 15; an end tag at 30 gives an inner length of
                // 15, and with the end tag's outer length of 6 the outer length becomes 30 + 6 -
                // 10 = 26.
                int outerstartindex = getNodeOuterstartindex(node);
                int outerlength = getNodeOuterlength(node);
                int innerstartindex = outerstartindex + outerlength;
                setNodeInnerstartindex(node, innerstartindex);
                int outerEndindex = getNodeOuterstartindex(endnode);
                int innerlength = outerEndindex - innerstartindex;
                setNodeInnerlength(node, innerlength);
                outerlength = outerEndindex + getNodeOuterlength(endnode) - outerstartindex;
                setNodeOuterlength(node, outerlength);
            }
        }

        /// <summary>
        /// Writes a leading space, the name, EqualString and the value between quotes; the quote is
        /// the double quote unless the attribute was single-quoted in the source. Values are
        /// written as stored.
        /// </summary>
        public static void WriteAttribute(ZmStringList outText, ZmHash att)
        {
            string str;
            string quote = StringUtil.GetDoubleQuote();
            if (getHtmlAttrQs(att))
            {
                quote = Constants.SingleQuote;
            }

            str = getHtmlAttrName(att);
            outText.Add(Constants.SpaceStr + str + Constants.EqualString + quote + getHtmlAttrValue(att) + quote);
        }

        /// <summary>
        /// 写入节点属性
        /// </summary>
        /// <param name="node">节点</param>
        /// <param name="outText">文字列表</param>
        /// <param name="closing">是否中断</param>
        public static void WriteAttributes(ZmHash node, ZmStringList outText, bool closing)
        {
            // With closing false the node's own attributes are written; with closing true the end
            // node's attributes are written instead, and nothing is written when the node has no
            // end node, is its own end node, or the end node has no attributes.
            ZmHashList atts = getNodeAttributes(node);
            if (!closing)
            {
                ZmHashList childnodes = getNodeChildNodes(node);
                if (atts != null)
                {
                    foreach (var item in atts)
                    {
                        WriteAttribute(outText, item);
                    }
                }
            }
            else
            {
                ZmHash endnode = getNodeEndnode(node);
                if (endnode == null || endnode == node)
                {
                    return;
                }

                ZmHashList clatts = getNodeAttributes(endnode);
                if (clatts.CountItems() < 1)
                {
                    return;
                }

                foreach (var item in clatts)
                {
                    WriteAttribute(outText, item);
                }
            }
        }

        /// <summary>
        /// 写入节点包括的内容信息
        /// </summary>
        /// <param name="node">节点</param>
        /// <param name="outText">文字列表</param>
        /// <param name="level">级别</param>
        public static void WriteContentTo(ZmHash node, ZmStringList outText, int level)
        {
            // Writes each child one level deeper; the node itself adds nothing here.
            ZmHashList childs = getNodeChildNodes(node);
            if (childs == null)
            {
                return;
            }

            foreach (var item in childs)
            {
                WriteTo(item, outText, level + 1);
            }
        }

        /// <summary>
        /// Joins the pieces with no separator, so the only line breaks are the ones WriteTo emits
        /// before each element.
        /// </summary>
        public static string WriteToHtml(ZmHash node)
        {
            ZmStringList outText = new ZmStringList();
            WriteTo(node, outText, 0);
            return outText.Join(Constants.EmptyString);
        }

        /// <summary>
        /// Comment and text nodes are written as their stored text, which for parsed comments
        /// already includes the delimiters; a document writes only its children; other node types
        /// write nothing.
        /// </summary>
        public static void WriteTo(ZmHash node, ZmStringList outText, int level)
        {
            string text;
            string nodetype = getNodeNodetype(node);
            if (StringUtil.Equal(nodetype, NodeType__Comment))
            {
                text = getNodeText(node);
                outText.Add(text);
            }
            else if (StringUtil.Equal(nodetype, NodeType__Document))
            {
                WriteContentTo(node, outText, level);
            }
            else if (StringUtil.Equal(nodetype, NodeType__Text))
            {
                text = getNodeText(node);
                outText.Add(text);
            }
            else if (StringUtil.Equal(nodetype, NodeType__Element))
            {
                string tagName = getNodeName(node);

                // Every element starts on a new line, so parsing this output back yields text
                // nodes holding the line separator between elements.
                outText.Add(StringUtil.GetLineSeparator());
                outText.Add(Constants.LtString + tagName);
                WriteAttributes(node, outText, false);

                // With children the element gets a full start and end tag; without children, names
                // IsEmptyElement accepts are written with SelfClosedTagString and all others as an
                // empty start and end tag pair.
                if (getNodeHasChildNodes(node))
                {
                    outText.Add(Constants.GtString);
                    WriteContentTo(node, outText, level);
                    outText.Add(Constants.LtSlashString + tagName);
                    outText.Add(Constants.GtString);
                }
                else
                {
                    if (IsEmptyElement(tagName))
                    {
                        outText.Add(Constants.SelfClosedTagString);
                    }
                    else
                    {
                        outText.Add(Constants.GtLtSlashString + tagName + Constants.GtString);
                    }
                }
            }
        }

        /// <summary>
        /// 根据属性名称获取属性
        /// </summary>
        /// <param name="node">节点</param>
        /// <param name="key">属性的名称</param>
        /// <returns>属性</returns>
        public static ZmHash GetAttributeByKey(ZmHash node, string key)
        {
            // Returns the first attribute whose name equals key, or null; later attributes of the
            // same name are never reached.
            foreach (var item in getNodeAttributes(node))
            {
                if (StringUtil.Equal(getHtmlAttrName(item), key))
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// 根据属性名称查找属性值
        /// </summary>
        /// <param name="node">节点</param>
        /// <param name="key">属性名</param>
        /// <returns>属性值</returns>
        public static string GetAttributeNotValueByKey(ZmHash node, string key)
        {
            // Gives the empty string both for a missing attribute and for a null value, so callers
            // cannot tell them apart.
            foreach (var item in getNodeAttributes(node))
            {
                if (StringUtil.Equal(getHtmlAttrName(item), key))
                {
                    string value = getHtmlAttrValue(item);
                    if (value == null)
                    {
                        return Constants.EmptyString;
                    }
                    return value;
                }
            }

            return Constants.EmptyString;
        }

        /// <summary>
        /// Returns the stored text of the first child only; an element as first child has no text
        /// key of its own.
        /// </summary>
        public static string GetChildTextValue(ZmHash node)
        {
            ZmHashList childnodes = getNodeChildNodes(node);
            if (childnodes.Count > 0)
            {
                return getNodeText(childnodes[0]);
            }

            return Constants.EmptyString;
        }

        public static string getNodeText(ZmHash node)
        {
            return node.GetStringValue(Constants.node_text);
        }

        public static void setNodeText(ZmHash node, string text)
        {
            node.SetValue(Constants.node_text, text);
        }

        /// <summary>
        /// Only the four characters tested count as whitespace, each compared as a one-character
        /// string.
        /// </summary>
        public static bool IsWhiteSpace(string c)
        {
            if (StringUtil.Equal(c, StringUtil.GetEscapeN()) || StringUtil.Equal(c, StringUtil.GetEscapeR()) || StringUtil.Equal(c, Constants.SpaceStr) || StringUtil.Equal(c, StringUtil.GetEscapeT()))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Each call parses on a new HtmlHelper instance, so no state carries over between calls.
        /// Any recorded parse error turns the result into an error message carrying the error list
        /// under HtmlParse_Error, and the tree is then not returned; otherwise the root document
        /// sits under HtmlParse_Return.
        /// </summary>
        public static ZmReturnMsg ParseHtml(string html)
        {
            ZmReturnMsg retMsg = ZmReturnMsg.OkMsg();
            HtmlHelper helper = new HtmlHelper();
            helper.ParseHtmlInternal(html);
            ZmHashList list = helper.getParseErrorList();
            if (list.CountItems() > 0)
            {
                retMsg = ZmReturnMsg.ErrorMsg(Constants.HtmlParse_Fail);
                retMsg.Add(Constants.HtmlParse_Error, list);
            }
            else
            {
                ZmHash root = helper.getRootDocument();
                retMsg.Add(Constants.HtmlParse_Return, root);
            }

            return retMsg;
        }

        /// <summary>
        /// Reads back the error list ParseHtml stored under HtmlParse_Error.
        /// </summary>
        public static ZmHashList getParseReturnErrorList(ZmReturnMsg retMsg)
        {
            return retMsg.GetHashListValue(Constants.HtmlParse_Error);
        }

        /// <summary>
        /// Reads back the root document ParseHtml stored under HtmlParse_Return.
        /// </summary>
        public static ZmHash getParseReturnData(ZmReturnMsg retMsg)
        {
            return retMsg.GetHashValue(Constants.HtmlParse_Return);
        }

        public ZmHash getRootDocument()
        {
            return Root;
        }

        public ZmHashList getParseErrorList()
        {
            return parseErrors;
        }

        /// <summary>
        /// p is a plain index into Text; with Position one ahead of CurrentChar,
        /// CurrentInput(Position) is the lookahead character.
        /// </summary>
        private string CurrentInput(int p)
        {
            return StringUtil.GetStringAtIndex(Text, p);
        }

        /// <summary>
        /// Single pass over text. Each step reads CurrentChar, calls Move, and lets the handler for
        /// State act; handlers call MoveBack to re-read a character in the next state. Nodes are
        /// flushed into the tree as their ends are found, so after the loop only the last node
        /// still needs flushing.
        /// </summary>
        private void ParseHtmlInternal(string text)
        {
            this.Text = text;
            // Root is its own end node, so getNodeClosed reports it closed; UpdateLastParentNode
            // climbs past it to its absent parent link and then falls back to Root.
            Root = CreateNode(NodeType__Document, 0);
            string quoteChar = Constants.EmptyString;
            Lastnodes = new ZmHash();
            CurrentChar = Constants.EmptyString;
            runawayScript = false;
            parseErrors = new ZmHashList();
            Line = 1;
            LinePosition = 1;
            TempLinePosition = 1;
            CurrentState = NodeType__Text;
            State = CurrentState;
            // Root's inner and outer lengths are both the whole input.
            int inputlength = StringUtil.StrLength(Text);
            setNodeInnerlength(Root, inputlength);
            setNodeOuterlength(Root, inputlength);
            Parent = Root;
            CurrentNode = CreateNode(NodeType__Text, 0);
            CurrentAttribute = null;
            Position = 0;
            StartNewTag(NodeType__Text, 0);
            while (Position < inputlength)
            {
                CurrentChar = CurrentInput(Position);
                // Position moves past CurrentChar before the state handles it, which is why
                // handlers pass Position - 1 for the current index and Position for the index
                // after it.
                Move();
                // Text is collected implicitly as the span from the text node's start; only an
                // LtString changes anything here.
                if (StringUtil.Equal(State, NodeType__Text))
                {
                    if (HandleLessThanChar())
                    {
                        continue;
                    }
                }
                else if (StringUtil.Equal(State, Constants.NodeTypeData__Element__General))
                {
                    if (!HandleLessThanChar())
                    {
                        if (StringUtil.Equal(CurrentChar, Constants.SlashString))
                        {
                            FinishClosingTag(false, Position);
                        }
                        else
                        {
                            FinishClosingTag(true, Position - 1);
                            MoveBack();
                        }

                        State = Constants.NodeTypeData__Element__Tag_Inner;
                    }
                }
                else if (StringUtil.Equal(State, Constants.NodeTypeData__Element__Tag_Inner))
                {
                    if (HandleLessThanChar())
                    {
                        continue;
                    }

                    if (IsWhiteSpace(CurrentChar))
                    {
                        FinishNameTagName(Position - 1);
                        if (StringUtil.Equal(State, Constants.NodeTypeData__Element__Tag_Inner))
                        {
                            State = Constants.NodeTypeData__Element__Tag_AfterName;
                        }
                    }
                    else if (StringUtil.Equal(CurrentChar, Constants.SlashString))
                    {
                        FinishNameTagName(Position - 1);
                        if (StringUtil.Equal(State, Constants.NodeTypeData__Element__Tag_Inner))
                        {
                            State = Constants.NodeTypeData__Element__Tag_SelfClosed;
                        }
                    }
                    else if (StringUtil.Equal(CurrentChar, Constants.GtString))
                    {
                        FinishNameTagName(Position - 1);
                        if (StringUtil.Equal(State, Constants.NodeTypeData__Element__Tag_Inner))
                        {
                            // FinishNewTag gets Position so that the GtString falls inside the
                            // node's outer length.
                            if (!FinishNewTag(Position, false))
                            {
                                Position = inputlength;
                                break;
                            }
                            else
                            {
                                // FinishNewTag switches State to Duplicate for ScriptString and
                                // StyleString elements; then no text node may start, because the
                                // Duplicate state needs CurrentNode to remain that element. The
                                // same check follows each FinishNewTag below.
                                if (StringUtil.Equal(State, Constants.NodeTypeData__Element__Tag_Inner))
                                {
                                    State = NodeType__Text;
                                    StartNewTag(NodeType__Text, Position);
                                }
                            }
                        }
                    }
                }
                else if (StringUtil.Equal(State, Constants.NodeTypeData__Element__Tag_AfterName))
                {
                    if (!HandleLessThanChar() && !IsWhiteSpace(CurrentChar))
                    {
                        if (StringUtil.Equal(CurrentChar, Constants.SlashString) || StringUtil.Equal(CurrentChar, Constants.BottomString))
                        {
                            State = Constants.NodeTypeData__Element__Tag_SelfClosed;
                        }
                        else if (StringUtil.Equal(CurrentChar, Constants.GtString))
                        {
                            if (!FinishNewTag(Position, false))
                            {
                                Position = inputlength;
                                break;
                            }
                            else
                            {
                                if (StringUtil.Equal(State, Constants.NodeTypeData__Element__Tag_AfterName))
                                {
                                    State = NodeType__Text;
                                    StartNewTag(NodeType__Text, Position);
                                }
                            }
                        }
                        else
                        {
                            StartAttribute(Position - 1);
                            State = Constants.NodeTypeData__Element__Tag_AttributeName;
                        }
                    }
                }
                else if (StringUtil.Equal(State, Constants.NodeTypeData__Element__Tag_SelfClosed))
                {
                    if (!HandleLessThanChar())
                    {
                        if (StringUtil.Equal(CurrentChar, Constants.GtString))
                        {
                            if (!FinishNewTag(Position, true))
                            {
                                Position = inputlength;
                                break;
                            }

                            if (StringUtil.Equal(State, Constants.NodeTypeData__Element__Tag_SelfClosed))
                            {
                                State = NodeType__Text;
                                StartNewTag(NodeType__Text, Position);
                            }
                        }
                        else if (!IsWhiteSpace(CurrentChar))
                        {
                            MoveBack();
                            State = Constants.NodeTypeData__Element__Tag_AfterName;
                        }
                        else
                        {
                            State = Constants.NodeTypeData__Element__Tag_AfterName;
                        }
                    }
                }
                else if (StringUtil.Equal(State, Constants.NodeTypeData__Element__Tag_AttributeName))
                {
                    if (!HandleLessThanChar())
                    {
                        if (IsWhiteSpace(CurrentChar))
                        {
                            FinishAttribute(Position - 1);
                            State = Constants.NodeTypeData__Element__Tag_AttributeBfEq;
                        }
                        else
                        {

                            if (StringUtil.Equal(CurrentChar, Constants.EqualString))
                            {
                                FinishAttribute(Position - 1);
                                State = Constants.NodeTypeData__Element__Tag_AttributeAfEq;
                            }
                            else
                            {

                                if (StringUtil.Equal(CurrentChar, Constants.GtString))
                                {
                                    FinishAttribute(Position - 1);
                                    if (!FinishNewTag(Position, false))
                                    {
                                        Position = inputlength;
                                        break;
                                    }

                                    if (StringUtil.Equal(State, Constants.NodeTypeData__Element__Tag_AttributeName))
                                    {
                                        State = NodeType__Text;
                                        StartNewTag(NodeType__Text, Position);
                                    }
                                }
                            }
                        }
                    }
                }
                else if (StringUtil.Equal(State, Constants.NodeTypeData__Element__Tag_AttributeBfEq))
                {
                    if (!HandleLessThanChar() && !IsWhiteSpace(CurrentChar))
                    {
                        if (StringUtil.Equal(CurrentChar, Constants.GtString))
                        {
                            if (!FinishNewTag(Position, false))
                            {
                                Position = inputlength;
                                break;
                            }

                            if (StringUtil.Equal(State, Constants.NodeTypeData__Element__Tag_AttributeBfEq))
                            {
                                State = NodeType__Text;
                                StartNewTag(NodeType__Text, Position);
                            }
                        }
                        else if (StringUtil.Equal(CurrentChar, Constants.EqualString))
                        {
                            State = Constants.NodeTypeData__Element__Tag_AttributeAfEq;
                        }
                        else
                        {
                            State = Constants.NodeTypeData__Element__Tag_AfterName;
                            MoveBack();
                        }
                    }
                }
                else if (StringUtil.Equal(State, Constants.NodeTypeData__Element__Tag_AttributeAfEq))
                {
                    if (!HandleLessThanChar() && !IsWhiteSpace(CurrentChar))
                    {
                        if (StringUtil.Equal(CurrentChar, Constants.SingleQuote) || StringUtil.Equal(CurrentChar, StringUtil.GetDoubleQuote()))
                        {
                            State = Constants.NodeTypeData__Element__Tag_AttributeValue_Quoted;
                            StartAttributeValue(Position, CurrentChar);
                            quoteChar = CurrentChar;
                        }
                        else if (StringUtil.Equal(CurrentChar, Constants.GtString))
                        {
                            if (!FinishNewTag(Position, false))
                            {
                                Position = inputlength;
                                break;
                            }

                            if (StringUtil.Equal(State, Constants.NodeTypeData__Element__Tag_AttributeAfEq))
                            {
                                State = NodeType__Text;
                                StartNewTag(NodeType__Text, Position);
                            }
                        }
                        else
                        {
                            SetClosingAttributeValue(Position - 1);
                            State = Constants.NodeTypeData__Element__Tag_AttributeValue;
                        }
                    }
                }
                else if (StringUtil.Equal(State, Constants.NodeTypeData__Element__Tag_AttributeValue))
                {
                    if (!HandleLessThanChar())
                    {
                        if (IsWhiteSpace(CurrentChar))
                        {
                            FinishAttributeValue(Position - 1);
                            State = Constants.NodeTypeData__Element__Tag_AfterName;
                        }
                        else if (StringUtil.Equal(CurrentChar, Constants.GtString))
                        {
                            FinishAttributeValue(Position - 1);
                            if (!FinishNewTag(Position, false))
                            {
                                Position = inputlength;
                                break;
                            }

                            if (StringUtil.Equal(State, Constants.NodeTypeData__Element__Tag_AttributeValue))
                            {
                                State = NodeType__Text;
                                StartNewTag(NodeType__Text, Position);
                            }
                        }
                    }
                }
                else if (StringUtil.Equal(State, Constants.NodeTypeData__Element__Tag_AttributeValue_Quoted))
                {
                    if (StringUtil.Equal(CurrentChar, quoteChar))
                    {
                        FinishAttributeValue(Position - 1);
                        State = Constants.NodeTypeData__Element__Tag_AfterName;
                    }
                    else if (StringUtil.Equal(CurrentChar, Constants.LtString) && Position < inputlength && StringUtil.Equal(CurrentInput(Position), Constants.QuestionMark))
                    {
                        CurrentState = State;
                        State = Constants.NodeTypeData__Element__ServerSide_Code;
                    }
                }
                else if (StringUtil.Equal(State, NodeType__Comment))
                {
                    if (StringUtil.Equal(CurrentChar, Constants.GtString) && (!runawayScript || StringUtil.Equal(CurrentInput(Position - 2), Constants.Dash) && StringUtil.Equal(CurrentInput(Position - 3), Constants.Dash)))
                    {
                        if (!FinishNewTag(Position, false))
                        {
                            Position = inputlength;
                            break;
                        }

                        State = NodeType__Text;
                        StartNewTag(NodeType__Text, Position);
                    }
                }
                else if (StringUtil.Equal(State, Constants.NodeTypeData__Element__ServerSide_Code))
                {
                    if (StringUtil.Equal(CurrentChar, Constants.QuestionMark))
                    {

                        if (Position < inputlength && StringUtil.Equal(CurrentInput(Position), Constants.GtString))
                        {
                            if (StringUtil.Equal(CurrentState, Constants.NodeTypeData__Element__Tag_AttributeAfEq))
                            {
                                State = Constants.NodeTypeData__Element__Tag_AttributeValue;
                            }

                            if (StringUtil.Equal(CurrentState, Constants.NodeTypeData__Element__Tag_AfterName))
                            {
                                FinishAttribute(Position + 1);
                                State = Constants.NodeTypeData__Element__Tag_AfterName;
                            }
                            else
                            {
                                State = CurrentState;
                            }

                            Move();
                        }
                    }
                    else if (StringUtil.Equal(CurrentState, Constants.NodeTypeData__Element__Tag_AttributeValue_Quoted) && StringUtil.Equal(CurrentChar, quoteChar))
                    {
                        State = CurrentState;
                        MoveBack();
                    }
                }
                else if (StringUtil.Equal(State, Constants.NodeTypeData__Element__Duplicate) && getNodeNamelength(CurrentNode) + 3 <= inputlength - (Position - 1) && StringUtil.NoCaseEqual(FinNodeText(Position - 1, Position - 1 + getNodeNamelength(CurrentNode) + 2), Constants.LtSlashString + getNodeName(CurrentNode)))
                {
                    string nextChar = CurrentInput(Position - 1 + 2 + getNodeNamelength(CurrentNode)) ?? Constants.EmptyString;
                    // The name must be followed by GtString or whitespace, so a longer name
                    // sharing the prefix does not end the content.
                    if (StringUtil.Equal(nextChar, Constants.GtString) || IsWhiteSpace(nextChar))
                    {
                        // The raw content becomes one text child of the element. With the start
                        // tag at 10, outer length 8, and the end tag's LtString at 40 (Position
                        // 41), the text covers indices 18 to 39, length 41 - 1 - 18 = 22.
                        ZmHash txtnode = CreateNode(NodeType__Text, getNodeOuterstartindex(CurrentNode) + getNodeOuterlength(CurrentNode));
                        setNodeOuterlength(txtnode, Position - 1 - getNodeOuterstartindex(txtnode));
                        string innerText = FinNodeText(getNodeOuterstartindex(txtnode), getNodeOuterstartindex(txtnode) + getNodeOuterlength(txtnode));
                        setNodeText(txtnode, innerText);
                        AppendChild(CurrentNode, txtnode);
                        // The end tag then begins as a closing element at 40 whose name starts at
                        // 42; Move skips the second character of LtSlashString so that the loop
                        // reads from 42 in Tag_Inner.
                        StartNewTag(NodeType__Element, Position - 1);
                        FinishClosingTag(false, Position - 1 + 2);
                        State = Constants.NodeTypeData__Element__Tag_Inner;
                        Move();
                    }
                }
            }

            // When the input ends inside a tag whose name start is above zero, the name is cut at
            // the end of input before the node is flushed.
            if (getNodeNamestartindex(CurrentNode) > 0)
            {
                FinishNameTagName(Position);
            }

            // Flushes the last node: trailing text becomes a child, and a cut-off tag is handled
            // as one ending at the input end. Elements still open at this point get no end node.
            FinishNewTag(Position, false);
            // Lastnodes is emptied so that the instance keeps no open-element map after the parse.
            Lastnodes.ClearAll();
        }

        /// <summary>
        /// Attributes are plain ZmHash objects filled in through the setHtmlAttr methods.
        /// </summary>
        public ZmHash CreateAttribute()
        {
            return new ZmHash();
        }

        /// <summary>
        /// Climbs from Parent through parent links while the node there is closed, stopping at the
        /// first open ancestor. A null or empty result resets Parent to Root: after closing a tag
        /// whose nearest open ancestor is a body element, Parent becomes that body; when no open
        /// ancestor remains, it becomes Root.
        /// </summary>
        public void UpdateLastParentNode()
        {
            do
            {
                if (getNodeClosed(Parent))
                {
                    Parent = getNodeParentNode(Parent);
                }
            } while (Parent != null && Parent.GetCount() > 0 && getNodeClosed(Parent));
            if (Parent == null || Parent.GetCount() == 0)
            {
                Parent = Root;
            }
        }

        /// <summary>
        /// c is the error code, e the node whose line, column and stream position locate the error,
        /// i the source text and l the reason text.
        /// </summary>
        private void AddParseError(string c, ZmHash e, string i, string l)
        {
            int line = getNodeLine(e);
            int lineposition = getNodeLineposition(e);
            int streamposition = getNodeStreamposition(e);
            ZmHash pt = new ZmHash();
            pt.Add(Constants.HtmlError_Code, c);
            pt.Add(Constants.node_line, line);
            pt.Add(Constants.HtmlError_LinePosition, lineposition);
            pt.Add(Constants.HtmlError_StreamPosition, streamposition);
            pt.Add(Constants.HtmlError_SourceText, i);
            pt.Add(Constants.HtmlError_Reason, l);
            parseErrors.Add(pt);
        }

        /// <summary>
        /// html解析者 html解析器 判断是否结束文本节点 并且结束文本节点上的写入和判断操作
        /// “//结束“节点”
        /// </summary>
        private void FinishTextNodeHtmlAnalyzer()
        {
            // Comment and text nodes are their own end nodes, so they return here; only element
            // tags go on to be matched.
            if (getNodeClosed(CurrentNode))
            {
                return;
            }

            bool flag = false;
            string nodename = getNodeName(CurrentNode);
            // lp is the most recent open element with the same name, or null.
            ZmHash lp = GetDictionaryValueOrNull(Lastnodes, nodename);
            if (lp == null)
            {
                // No open match for a name IsClosedElement accepts. Their start tags close at
                // once, so text and tags after them land as later siblings; the end tag then finds
                // the last same-name sibling without children and moves every later sibling under
                // it. For such an element followed by text and its end tag, the text ends up as
                // the element's child.
                if (IsClosedElement(nodename))
                {
                    CloseNode(CurrentNode, CurrentNode);
                    if (Parent != null)
                    {
                        ZmHash method = null;
                        ZmHashList methodList = new ZmHashList();
                        ZmHashList childs = getNodeChildNodes(Parent);
                        // Walks the children from the end, collecting them newest first until an
                        // empty sibling with the same name appears.
                        for (int i = childs.CountItems() - 1; i >= 0; i--)
                        {
                            ZmHash child = childs.GetItemAt(i);
                            if (StringUtil.Equal(getNodeName(child), nodename) && getNodeHasChildNodes(child) == false)
                            {
                                method = child;
                                break;
                            }

                            methodList.Add(child);
                        }

                        // Without such a sibling the closed end tag itself is added to Parent.
                        if (method != null && method.GetCount() > 0)
                        {
                            // methodList holds siblings newest first, so walking it backwards
                            // keeps their source order when they are moved.
                            for (int i = methodList.CountItems() - 1; i >= 0; i--)
                            {
                                ZmHash methodListOne = methodList.GetItemAt(i);
                                childs.RemoveItem(methodListOne);
                                AppendChild(method, methodListOne);
                            }
                        }
                        else
                        {
                            AppendChild(Parent, CurrentNode);
                        }
                    }
                }
                else if (CanOverlapElement(nodename))
                {
                    ZmHash duplicateClonedNode = CreateNode(NodeType__Text, getNodeOuterstartindex(CurrentNode));
                    setNodeOuterlength(duplicateClonedNode, getNodeOuterlength(CurrentNode));
                    setNodeText(duplicateClonedNode, FinNodeText(getNodeOuterstartindex(CurrentNode), getNodeOuterstartindex(CurrentNode) + getNodeOuterlength(CurrentNode)).ToLower());
                    if (Parent != null)
                    {
                        AppendChild(Parent, duplicateClonedNode);
                    }
                }
                else if (IsEmptyElement(nodename))
                {
                    AddParseError(Constants.HtmlParseErrorEmptyTag_Code, CurrentNode, getNodeName(CurrentNode), Constants.UnFinished_Tag_Error_Reason + nodename + Constants.UnFinished_Tag_Error_Suffix);
                }
                else
                {
                    // Any other end tag with no open element of that name is an InvalidXmlness
                    // error, and Parent is left where it is.
                    AddParseError(Constants.HtmlParseErrorInvalidXmlness_Code, CurrentNode, getNodeName(CurrentNode), Constants.NotClosed_Tag_Error_Reason + nodename + Constants.NotClosed_Tag_Error_Suffix);
                    flag = true;
                }
            }
            else if (!flag)
            {
                // Pops the per-name stack before CloseNode, so lp is no longer the Lastnodes entry
                // when CloseNode checks; UpdateLastParentNode below then moves Parent.
                Lastnodes.SetValue(nodename, getNodePrevwithsamename(lp));
                CloseNode(lp, CurrentNode);
            }

            if (!flag && Parent != null)
            {
                // Parent climbs after every handled tag except an end tag for a name
                // IsClosedElement accepts.
                if (!IsClosedElement(getNodeName(CurrentNode)) || getNodeStarttag(CurrentNode))
                {
                    UpdateLastParentNode();
                }
            }
        }

        /// <summary>
        /// Undoes one Move. At column 1 it returns to the previous line and restores the column
        /// saved in TempLinePosition; since only one column is saved, only one step can be undone
        /// exactly.
        /// </summary>
        private void MoveBack()
        {
            Position--;
            if (LinePosition == 1)
            {
                LinePosition = TempLinePosition;
                Line--;
            }
            else
            {
                LinePosition--;
            }
        }

        /// <summary>
        /// 移动操作 移动到下一个char
        /// </summary>
        private void Move()
        {
            // Advances past CurrentChar; a newline from GetEscapeN starts the next line at column
            // 1, and the old column is kept for MoveBack.
            Position++;
            TempLinePosition = LinePosition;
            if (StringUtil.Equal(CurrentChar, StringUtil.GetEscapeN()))
            {
                LinePosition = 1;
                Line++;
            }
            else
            {
                LinePosition++;
            }
        }

        /// <summary>
        /// Handles an LtString in every state that calls it and returns true whenever it acted. An
        /// LtString followed by QuestionMark enters server-side code; otherwise the current node is
        /// flushed at the LtString's index with e set, so an unfinished tag is closed as if
        /// self-closing, and a comment or element node starts there.
        /// </summary>
        private bool HandleLessThanChar()
        {
            if (!StringUtil.Equal(CurrentChar, Constants.LtString))
            {
                return false;
            }

            int ot = StringUtil.StrLength(Text);
            if (Position < ot && StringUtil.Equal(CurrentInput(Position), Constants.QuestionMark))
            {

                // Server code may stand in place of an attribute value, an attribute name or a tag
                // name, so the matching start is recorded before the state changes.
                if (StringUtil.Equal(State, Constants.NodeTypeData__Element__Tag_AttributeAfEq))
                {
                    SetClosingAttributeValue(Position - 1);
                }
                else if (StringUtil.Equal(State, Constants.NodeTypeData__Element__Tag_AfterName))
                {
                    StartAttribute(Position - 1);
                }
                else if (StringUtil.Equal(State, Constants.NodeTypeData__Element__General))
                {
                    FinishClosingTag(true, Position - 1);
                    State = Constants.NodeTypeData__Element__Tag_Inner;
                }

                CurrentState = State;
                State = Constants.NodeTypeData__Element__ServerSide_Code;
                return true;
            }

            if (!FinishNewTag(Position - 1, true))
            {
                Position = ot;
                return true;
            }

            State = Constants.NodeTypeData__Element__General;
            // The check makes sure a character exists at Position. A SpecialTagMark there starts a
            // comment node at the LtString, marked as a start tag and named by the one-character
            // span of the mark.
            if (Position - 1 <= ot - 2 && StringUtil.Equal(CurrentInput(Position), Constants.SpecialTagMark))
            {
                StartNewTag(NodeType__Comment, Position - 1);
                FinishClosingTag(true, Position);
                FinishNameTagName(Position + 1);
                State = NodeType__Comment;
                // Needs two more characters after the mark; when both are Dash, the comment must
                // end with two Dash characters before its GtString.
                if (Position < ot - 2)
                {
                    if (StringUtil.Equal(CurrentInput(Position + 1), Constants.Dash) && StringUtil.Equal(CurrentInput(Position + 2), Constants.Dash))
                    {
                        runawayScript = true;
                    }
                    else
                    {
                        runawayScript = false;
                    }
                }

                return true;
            }

            // Anything else starts an element at the LtString; the General state then decides
            // between an opening and an end tag.
            StartNewTag(NodeType__Element, Position - 1);
            return true;
        }

        /// <summary>
        /// 手机字符 收集加点
        /// exclusive 不包括最后一个indext的字符
        /// </summary>
        /// <param name="start">开始</param>
        /// <param name="exclusive">结束</param>
        /// <returns>截取区域的字符</returns>
        private string FinNodeText(int start, int exclusive)
        {
            // Returns exclusive - start characters from start: (3, 7) gives the characters at 3,
            // 4, 5 and 6.
            return StringUtil.SubString(Text, start, exclusive - start);
        }

        /// <summary>
        /// c is the exclusive end of the name; the name length and text are both taken from the
        /// recorded name start.
        /// </summary>
        private void FinishNameTagName(int c)
        {
            setNodeNamelength(CurrentNode, c - getNodeNamestartindex(CurrentNode));
            setNodeName(CurrentNode, FinNodeText(getNodeNamestartindex(CurrentNode), c));
        }

        /// <summary>
        /// c is the exclusive end of the node, and e asks for immediate closing. Text and comment
        /// nodes are attached when non-empty; opening tags are attached to Parent, pushed onto
        /// Lastnodes and become Parent; end tags and opening tags that close at once go through
        /// FinishTextNodeHtmlAnalyzer.
        /// </summary>
        private bool FinishNewTag(int c, bool e)
        {
            setNodeOuterlength(CurrentNode, c - getNodeOuterstartindex(CurrentNode));
            string nodetype = getNodeNodetype(CurrentNode);
            // A text or comment node of zero length, as between two adjacent tags, is dropped
            // rather than attached.
            if (StringUtil.Equal(nodetype, NodeType__Text) || StringUtil.Equal(nodetype, NodeType__Comment))
            {
                string text;
                if (getNodeOuterlength(CurrentNode) > 0)
                {
                    setNodeInnerlength(CurrentNode, getNodeOuterlength(CurrentNode));
                    setNodeInnerstartindex(CurrentNode, getNodeOuterstartindex(CurrentNode));
                    text = FinNodeText(getNodeOuterstartindex(CurrentNode), c);
                    setNodeText(CurrentNode, text);
                    if (Parent != null)
                    {
                        AppendChild(Parent, CurrentNode);
                    }
                }
            }
            else
            {
                // Comparing with Parent keeps a node from being appended to itself.
                if (getNodeStarttag(CurrentNode) && Parent != CurrentNode)
                {
                    if (Parent != null)
                    {
                        AppendChild(Parent, CurrentNode);
                    }

                    // Pushes the node on its name's stack: the old entry becomes prevwithsamename
                    // and the node becomes the new entry.
                    ZmHash lastNode = GetDictionaryValueOrNull(Lastnodes, getNodeName(CurrentNode));
                    setNodePrevwithsamename(CurrentNode, lastNode);
                    Lastnodes.Set(getNodeName(CurrentNode), CurrentNode);
                    // Only document and element nodes become Parent, so later content nests inside
                    // this tag until it closes.
                    if ((StringUtil.Equal(nodetype, NodeType__Document)) || (StringUtil.Equal(nodetype, NodeType__Element)))
                    {
                        Parent = CurrentNode;

                    }
                    // The raw name is read from Text by name start and length. For ScriptString
                    // and StyleString, State becomes Duplicate and the element stays open without
                    // matching, so its content is read raw.
                    if (IsCDataElement(StringUtil.SubString(Text, getNodeNamestartindex(CurrentNode), getNodeNamelength(CurrentNode))))
                    {
                        State = Constants.NodeTypeData__Element__Duplicate;
                        return true;
                    }

                    // Names IsClosedElement or IsEmptyElement accept close right away:
                    // FinishTextNodeHtmlAnalyzer finds this node as the Lastnodes entry, pops it
                    // and closes it with itself.
                    if (IsClosedElement(getNodeName(CurrentNode)) || IsEmptyElement(getNodeName(CurrentNode)))
                    {
                        e = true;
                    }
                }
            }

            if (e || !getNodeStarttag(CurrentNode))
            {
                FinishTextNodeHtmlAnalyzer();
            }

            return true;
        }

        /// <summary>
        /// Used for opening tags as well as end tags: e becomes the starttag flag and c the index
        /// where the name begins.
        /// </summary>
        private void FinishClosingTag(bool e, int c)
        {
            setNodeStarttag(CurrentNode, e);
            setNodeNamestartindex(CurrentNode, c);
        }

        /// <summary>
        /// 创建节点
        /// </summary>
        /// <param name="nodeName">类型</param>
        /// <param name="c">流下标</param>
        private void StartNewTag(string nodeName, int c)
        {
            // Records the start index, line and column of the new node.
            CurrentNode = CreateNode(nodeName, c);
            setNodeLine(CurrentNode, Line);
            setNodeLineposition(CurrentNode, LinePosition);
            if (StringUtil.Equal(nodeName, NodeType__Element))
            {
                // Elements start at the LtString Move has already passed, so the column is one
                // less: an LtString at column 7 leaves LinePosition at 8 and the element records
                // 7. Text nodes start at Position itself and keep LinePosition.
                setNodeLineposition(CurrentNode, LinePosition - 1);
            }

            setNodeStreamposition(CurrentNode, c);
        }

        /// <summary>
        /// A null key yields null instead of a lookup.
        /// </summary>
        public static ZmHash GetDictionaryValueOrNull(ZmHash lastnodes, string key)
        {
            if (key != null && lastnodes.ContainsKey(key))
            {
                return lastnodes.GetHashValue(key);
            }

            return null;
        }

        /// <summary>
        /// Only the aString name qualifies; FinishTextNodeHtmlAnalyzer turns its stray end tags
        /// into text.
        /// </summary>
        public static bool CanOverlapElement(string name)
        {
            if (name == null)
            {
                return false;
            }
            if (StringUtil.Equal(name, Constants.aString))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Names whose content the parser reads raw through the Duplicate state.
        /// </summary>
        public static bool IsCDataElement(string name)
        {
            if (name == null)
            {
                return false;
            }
            if (StringUtil.Equal(name, Constants.ScriptString) || StringUtil.Equal(name, Constants.StyleString))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Names whose start tags close at once and whose end tags gather the following siblings in
        /// FinishTextNodeHtmlAnalyzer.
        /// </summary>
        public static bool IsClosedElement(string name)
        {
            if (name == null)
            {
                return false;
            }
            if (StringUtil.Equal(name, Constants.LiString) || StringUtil.Equal(name, Constants.TdString))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Empty names and names starting with SpecialTagMark or BottomString count as empty, as do
        /// the listed names, LiString and TdString among them. WriteTo writes childless elements
        /// with these names using SelfClosedTagString, and the parser closes their opening tags at
        /// once.
        /// </summary>
        public static bool IsEmptyElement(string name)
        {
            if (name == null)
            {
                return false;
            }

            if (StringUtil.StrLength(name) == 0)
            {
                return true;
            }

            string c = StringUtil.GetStringAtIndex(name, 0);
            if (StringUtil.Equal(Constants.SpecialTagMark, c))
            {
                return true;
            }

            if (StringUtil.Equal(Constants.BottomString, c))
            {
                return true;
            }

            if (StringUtil.Equal(name, Constants.LiString) || StringUtil.Equal(name, Constants.TdString) || StringUtil.Equal(name, Constants.br) || StringUtil.Equal(name, Constants.link) || StringUtil.Equal(name, Constants.meta) || StringUtil.Equal(name, Constants.img) || StringUtil.Equal(name, Constants.input) || StringUtil.Equal(name, Constants.hr) || StringUtil.Equal(name, Constants.basefont) || StringUtil.Equal(name, Constants.embed) || StringUtil.Equal(name, Constants.area) || StringUtil.Equal(name, Constants.col) || StringUtil.Equal(name, Constants.menuitem) || StringUtil.Equal(name, Constants.param) || StringUtil.Equal(name, Constants.source) || StringUtil.Equal(name, Constants.track) || StringUtil.Equal(name, Constants.wbr) || StringUtil.Equal(name, Constants.font) || StringUtil.Equal(name, Constants.keygen) || StringUtil.Equal(name, Constants.frame) || StringUtil.Equal(name, Constants.isindex))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// findCount -1 means no limit; any other value caps the result count. Nodes are collected
        /// depth first, in document order.
        /// </summary>
        public static ZmHashList FindNodes(ZmHashList nodes, ZmHash attrFinds, string tagName, string textLikes, string classLikes, int findCount)
        {
            ZmHashList targetNodes = new ZmHashList();
            FindNodesInternal(targetNodes, nodes, attrFinds, tagName, textLikes, classLikes, findCount);
            return targetNodes;
        }

        public static ZmHashList FindNode(ZmHash node, ZmHash attrFinds, string tagName, string textLikes, string classLikes, int findCount)
        {
            ZmHashList targetNodes = new ZmHashList();
            FindNodesInternal(targetNodes, node, attrFinds, tagName, textLikes, classLikes, findCount);
            return targetNodes;
        }

        /// <summary>
        /// Stops entering further siblings once the cap is reached; a subtree already being
        /// searched checks the cap itself.
        /// </summary>
        private static void FindNodesInternal(ZmHashList targetNodes, ZmHashList nodes, ZmHash attrFinds, string tagName, string textLikes, string classLikes, int findCount)
        {
            foreach(var child in nodes)
            {
                if(findCount == -1 || findCount > targetNodes.CountItems())
                {

                    FindNodesInternal(targetNodes, child, attrFinds, tagName, textLikes, classLikes, findCount);
                }
            }
        }

        /// <summary>
        /// Text and comment nodes match only in a pure text search: textLikes set, tagName empty,
        /// no attrFinds, and their text contains textLikes. Element nodes match only when textLikes
        /// is empty.
        /// </summary>
        private static void FindNodesInternal(ZmHashList targetNodes, ZmHash node, ZmHash attrFinds, string tagName, string textLikes, string classLikes, int findCount)
        {
            string cType = getNodeNodetype(node);
            string cTagName = getNodeName(node);
            if(StringUtil.Equal(cType, NodeType__Comment) || StringUtil.Equal(cType, NodeType__Text))
            {
                // only find text
                if(!StringUtil.IsNullOrEmpty(textLikes) && StringUtil.IsNullOrEmpty(tagName) &&(attrFinds == null || attrFinds.GetCount() ==0) 
                    && StringUtil.Contains(getNodeText(node), textLikes) && (findCount ==-1 || findCount > targetNodes.CountItems()))
                {
                    targetNodes.Add(node);
                    return;
                }
            }
            else
            {
                if(StringUtil.IsNullOrEmpty(textLikes))
                {
                    // An empty tagName accepts every element.
                    if(StringUtil.IsNullOrEmpty(tagName) || StringUtil.Equal(tagName, cTagName))
                    {
                        // find attrib and tagName
                        bool attrbRight = true;
                        // Every key of attrFinds must be present on the element with an equal
                        // value; the first failing key ends the check.
                        if(attrFinds !=null && attrFinds.GetCount() > 0)
                        {
                            foreach(var key in attrFinds.GetKeyList())
                            {
                                ZmHash attrib = GetAttributeByKey(node, key);
                                if(attrib == null || attrib.GetCount() == 0)
                                {
                                    attrbRight = false;
                                    break;
                                }
                                string attribValue = getHtmlAttrValue(attrib);
                                string targetValue = attrFinds.GetStringValue(key);
                                if(!StringUtil.Equal(attribValue, targetValue))
                                {
                                    attrbRight = false;
                                    break;
                                }
                            }
                        }

                        // classLikes matches as a substring of the class attribute value, so a
                        // class list holding more names still matches.
                        bool classRight = false;
                        if(StringUtil.IsNullOrEmpty(classLikes))
                        {
                            classRight = true;
                        }
                        else
                        {
                            ZmHash classAttr = GetAttributeByKey(node, Constants.@class);
                            if(classAttr !=null && classAttr.GetCount() > 0)
                            {
                                string classValue = getHtmlAttrValue(classAttr);
                                if(!StringUtil.IsNullOrEmpty(classValue) && StringUtil.Contains(classValue, classLikes))
                                {
                                    classRight = true;
                                }
                            }
                        }

                        if(attrbRight && classRight)
                        {
                            if(findCount == -1 || findCount > targetNodes.CountItems())
                            {

                                targetNodes.Add(node);
                            }
                        }
                    }
                }
                // Children are searched whether or not the element matched, so nested matches
                // follow their ancestor in the result.
                ZmHashList childs = getNodeChildNodes(node);
                FindNodesInternal(targetNodes, childs, attrFinds, tagName, textLikes, classLikes, findCount);
            }

        }

        /// <summary>
        /// Round trip: builds SampleDataNodeTree, writes it with WriteToHtml, parses the text back,
        /// searches it with FindHtmlInfo and writes the parsed tree again, gathering output lines
        /// in a list.
        /// </summary>
        public static void Test()
        {
            ZmStringList output = new ZmStringList();
            string txt = WriteToHtml(SampleDataNodeTree());
            output.Add("输出填充样本进行找到和解析：");
            output.Add(txt);
            ZmReturnMsg ret = ParseHtml(txt);
            if (ret.IsStatusOk())
            {
                output.Add("解析成功");
                ZmHash parseDoc = getParseReturnData(ret);
                FindHtmlInfo(parseDoc, txt, output);
                string reSite = WriteToHtml(parseDoc);
                output.Add("解析后的样本输出");
                output.Add(reSite);
            }
            else
            {
                output.Add("解析失败");
                string retErrorList = JsonHelper.HashListToJson(getParseReturnErrorList(ret));
                output.Add("解析的错误信息：");
                output.Add(retErrorList);
            }

            output.Join(StringUtil.GetLineSeparator());
        }
        /// <summary>
        /// Finds the first element whose class contains divContainerClass, then searches at and
        /// below it for a font element whose keyname and id attributes equal the given values, and
        /// for pString elements whose class contains readContentClass.
        /// </summary>
        private static void FindHtmlInfo(ZmHash parseDoc, string txt, ZmStringList output)
        {
            ZmHashList findNodeList = FindNode(parseDoc, new ZmHash(), Constants.EmptyString, Constants.EmptyString, Constants.divContainerClass, 1);
            if (findNodeList.CountItems() > 0)
            {
                output.Add("找到。");
                ZmHash domNode = findNodeList.GetItemAt(0);
                ZmHash findAttrs = new ZmHash();
                findAttrs.Add(Constants.keyname, Constants.colors);
                findAttrs.Add(Constants.id, Constants.node_text);
                ZmHashList findfontNodeList = FindNode(domNode, findAttrs, Constants.font, Constants.EmptyString, Constants.EmptyString, 1);
                if (findfontNodeList.CountItems() > 0)
                {
                    output.Add("匹配到相似元素");
                }

                FindNode(domNode, new ZmHash(), Constants.pString, Constants.EmptyString, Constants.readContentClass, -1);
                if (findfontNodeList.CountItems() > 0)
                {
                    output.Add("匹配到相似元素 数量:" + findfontNodeList.CountItems().ToString());
                }

                // Outer start indices come from parsing txt, so they index txt directly.
                int findDivStartPos = getNodeOuterstartindex(domNode);
                int findDivEndPos = getNodeOuterstartindex(findfontNodeList.GetItemAt(0));
                ZmStringList splits = StringUtil.Split(StringUtil.SubStartEndIndexString(txt, findDivStartPos, findDivEndPos), Constants.readContentClass);
                output.Add("获得的外html：" + splits.Join(StringUtil.GetLineSeparator()));
                string parentNodeName = getNodeName(getNodeParentNode(domNode));
                output.Add("目标节点的父节点tag：" + parentNodeName);
                // Removes parent, end node and same-name links from the whole tree before
                // HashToJson, after the parent lookup above has used them.
                clearNodeParseInfo(parseDoc);
                string jsonStr = JsonHelper.HashToJson(parseDoc);
                output.Add("相关节点的信息jsonStr：");
                output.Add(jsonStr);
            }
            else
            {
                output.Add("没有找到。");
            }
        }

        /// <summary>
        /// Builds the sample page with the data-node helpers: a comment, then a head holding meta,
        /// title, link, two script elements and a comment, and a body whose container div holds a
        /// div of three pString elements and an aString element wrapping a font element.
        /// </summary>
        private static ZmHash SampleDataNodeTree()
        {
            ZmHash doc = CreateDocumentDataNode();
            AppendDataChild(doc, CreateCommentDataNode(Constants.SampleTestContent));
            ZmHash htmlNode = CreateElementDataNode(Constants.html);
            AppendDataChild(doc, htmlNode);
            ZmHash headNode = CreateElementDataNode(Constants.head);
            AppendDataChild(htmlNode, headNode);
            ZmHash a = new ZmHash();
            a.Add(Constants.httpContentType, Constants.httpContentTypeValue);
            ZmHash metaNode = CreateElementDataNodeAttr(Constants.meta, a);
            AppendDataChild(headNode, metaNode);
            ZmHash titleNode = CreateElementDataNode(Constants.title);
            AppendDataChild(titleNode, CreateTextDataNode(Constants.sampleTestTitle));
            AppendDataChild(headNode, titleNode);
            ZmHash linkNode = CreateElementDataNode(Constants.link);
            ZmHashList linkAttrs = getNodeAttributes(linkNode);
            ZmHash hrefAttr = new ZmHash();
            setHtmlAttrName(hrefAttr, Constants.href);
            setHtmlAttrValue(hrefAttr, Constants.sampleLinkHref);
            linkAttrs.Add(hrefAttr);
            ZmHash linkAttr = new ZmHash();
            setHtmlAttrName(linkAttr, Constants.sampleLinkAttrName);
            setHtmlAttrValue(linkAttr, Constants.sampleLinkAttrValue);
            linkAttrs.Add(linkAttr);
            ZmHash idAttr = new ZmHash();
            setHtmlAttrName(idAttr, Constants.id);
            setHtmlAttrValue(idAttr, Constants.sampleLinkId);
            linkAttrs.Add(idAttr);
            AppendDataChild(headNode, linkNode);
            ZmHash scriptRefNode = CreateElementDataNode(Constants.ScriptString);
            addNodeAttrNameValue(scriptRefNode, Constants.scriptAttrName, Constants.scriptAttrValue);
            AppendDataChild(headNode, scriptRefNode);
            // comment
            AppendDataChild(headNode, CreateCommentDataNode(Constants.SampleTestComment));
            ZmHash scriptNode = CreateElementDataNode(Constants.ScriptString);
            ZmStringList sl = new ZmStringList(){ Constants.ScriptInnerFunctionHolder, Constants.ScriptReturn1, Constants.ScriptReturn2, Constants.ScriptEndBrace };
            string jsFuncStr = sl.Join(StringUtil.GetLineSeparator());
            AppendDataChild(scriptNode, CreateTextDataNode(jsFuncStr));
            AppendDataChild(headNode, scriptNode);
            ZmHash bodyNode = CreateElementDataNode(Constants.body);
            AppendDataChild(htmlNode, bodyNode);
            ZmHash md = CreateElementDataNode(Constants.div);
            addNodeAttrNameValue(md, Constants.@class, Constants.divContainerClass);
            AppendDataChild(bodyNode, md);
            ZmHash me = CreateElementDataNode(Constants.div);
            addNodeAttrNameValue(me, Constants.@class, Constants.findDivClass);
            AppendDataChild(md, me);
            // Each pString element gets an index attribute equal to m and a text child ending in
            // m, for m from 0 to 2.
            for (int m = 0; m < 3; m++)
            {
                ZmHash pNode = CreateElementDataNode(Constants.pString);
                addNodeAttrNameValue(pNode, Constants.@class, Constants.readContentClass);
                addNodeAttrNameValue(pNode, Constants.index, m.ToString() ?? Constants.EmptyString);
                AppendDataChild(pNode, CreateTextDataNode(Constants.Test_Content_Container + m.ToString()));
                AppendDataChild(me, pNode);
            }

            ZmHash findData = CreateElementDataNode(Constants.aString);
            addNodeAttrNameValue(findData, Constants.@class, Constants.FindDivId2);
            AppendDataChild(md, findData);
            ZmHash findTo = CreateElementDataNode(Constants.font);
            addNodeAttrNameValue(findTo, Constants.id, Constants.node_text);
            addNodeAttrNameValue(findTo, Constants.@class, Constants.PageBody);
            addNodeAttrNameValue(findTo, Constants.keyname, Constants.colors);
            AppendDataChild(findData, findTo);
            return doc;
        }

        /// <summary>
        /// Downloads the page at CrawlTargetUrl and parses it. For each div whose class contains
        /// listparams, it reads the href and first child text of Cont_Name children and the first
        /// child text of DescTag children into one record per div.
        /// </summary>
        public static void TestCrawlWebPages()
        {
            ZmStringList outputHtml = new ZmStringList();
            string url = Constants.CrawlTargetUrl;
            ZmReturnMsg ret = HttpUtil.RequestByConfig(HttpUtil.ConfigGet(url, new ZmHash()));
            string responseStr = HttpUtil.GetResponseString(ret);
            outputHtml.Add("下载地址返回当前页面内容过程中：" + url + Constants.DownloadInfoSuffix);
            outputHtml.Add(responseStr);
            ret = ParseHtml(responseStr);
            if (!ret.IsStatusOk())
            {
                outputHtml.Add("解析失败");
                string retErrorList = JsonHelper.HashListToJson(getParseReturnErrorList(ret));
                outputHtml.Add("解析的错误信息：");
                outputHtml.Add(retErrorList);
                return;
            }

            ZmHashList findList = FindNode(getParseReturnData(ret), new ZmHash(), Constants.div, Constants.EmptyString, Constants.listparams, -1);
            outputHtml.Add("找到总数量：" + findList.CountItems().ToString());
            ZmHashList resultInfoList = new ZmHashList();
            foreach (ZmHash d in findList)
            {
                ZmHash info = new ZmHash();
                foreach (ZmHash child in getNodeChildNodes(d))
                {
                    string name = getNodeName(child);
                    if (StringUtil.Equal(name, Constants.Cont_Name))
                    {
                        ZmHash childAttr = GetAttributeByKey(child, Constants.href);
                        info.Add(Constants.homeURL, getHtmlAttrValue(childAttr));
                        ZmHashList contChilds = getNodeChildNodes(child);
                        if (contChilds.CountItems() > 0)
                        {
                            string t = getNodeText(contChilds.GetItemAt(0));
                            info.Add(Constants.node_text, t);
                        }
                    }
                    else if (StringUtil.Equal(name, Constants.DescTag))
                    {
                        ZmHashList dchilds = getNodeChildNodes(child);
                        if (dchilds.CountItems() > 0)
                        {
                            string t = getNodeText(dchilds.GetItemAt(0));
                            info.Add(Constants.desc, t);
                        }
                    }
                }

                resultInfoList.Add(info);
            }

            string resultJsonStr = JsonHelper.HashListToJson(resultInfoList);
            outputHtml.Add(Constants.TargetPageInfoStr);
            outputHtml.Add(resultJsonStr);
        }

        /// <summary>
        /// Downloads the page at Site_Filter_Url, parses it and writes the tree back out as markup.
        /// </summary>
        public static void Test2()
        {
            ZmHash doc = getParseReturnData(ParseHtml(HttpUtil.GetResponseString(HttpUtil.RequestByConfig(HttpUtil.ConfigGet(Constants.Site_Filter_Url, new ZmHash())))));
            ZmStringList output = new ZmStringList();
            WriteTo(doc, output, 0);
            output.Join(Constants.EmptyString);
        }

        /// <summary>
        /// Reads pages saved by TestzuZhuadata under TargetRoot and Site_Dir, named from prex,
        /// TdString and the page number, for numbers start to end inclusive. A missing file or a
        /// parse failure throws and ends the run.
        /// </summary>
        private static void TestzuIndexTake(List<string> sites, string prex, int start, int end)
        {
            for (int i = start; i <= end; i++)
            {
                string parentDir = Constants.TargetRoot;
                string siteDir = Constants.Site_Dir;
                string fileName = prex + Constants.TdString + i.ToString();
                string localFile = Path.Combine(parentDir, siteDir, fileName + Constants.HtmlExt);
                if (File.Exists(localFile))
                {
                    ZmReturnMsg ret = ParseHtml(File.ReadAllText(localFile));
                    if (ret.IsStatusOk())
                    {
                        ZmHashList tnodes = FindNode(ret.GetHashValue(Constants.HtmlParse_Return), new ZmHash(), Constants.Cont_Name, Constants.EmptyString, Constants.ehoup, -1);
                        foreach (ZmHash tn in tnodes)
                        {
                            // Keeps trimmed href values of Cont_Name elements whose class contains
                            // ehoup and that start with Site_Book_Link_Prefix, once each, in
                            // first-seen order.
                            string value = getHtmlAttrValue(GetAttributeByKey(tn, Constants.href)).Trim();
                            if (value.StartsWith(Constants.Site_Book_Link_Prefix) && !sites.Contains(value))
                            {
                                sites.Add(value);
                            }
                        }
                    }
                    else
                    {
                        throw new Exception("解析错误");
                    }
                }
                else
                {
                    throw new Exception("没有找到这个文档，继续下载之前获取");
                }
            }
        }

        /// <summary>
        /// Reads the JSON list Testzugetdata writes and exports it to one spreadsheet sheet,
        /// passing propertyData1 as the head and the list as the body.
        /// </summary>
        public static void Testzu()
        {
            ZmHash propertyData1 = new ZmHash();
            propertyData1.Add(Constants.Website, Constants.Site_Source_Link);
            propertyData1.Add(Constants.title, Constants.Site_Name);
            propertyData1.Add(Constants.author, Constants.Site_Channel_Content_Author);
            propertyData1.Add(Constants.txtfile, Constants.Site_Transform_TXT_File);
            ZmHashList listToday = JsonHelper.ParseHashList(File.ReadAllText(Path.Combine(Constants.TargetRoot, Constants.Site_Dir_List_File)));
            ExcelUtil.ExportSingleSheetHeadBodyToExcelFile(propertyData1, listToday, Constants.Site_Dir_Book_Sheet, new ZmHash(), Path.Combine(Constants.TargetRoot, Constants.Site_Bk_File));
        }

        /// <summary>
        /// Parses every file in Site_Sqc_Etrank and builds one record per file; a parse failure or
        /// a missing div, h3, pString or Cont_Name match throws and stops the run. The records are
        /// written as JSON to the file Testzu reads.
        /// </summary>
        public static void Testzugetdata()
        {
            string[] filenames = Directory.GetFiles(Constants.Site_Sqc_Etrank);
            ZmHashList resultList = new ZmHashList();
            foreach (string f in filenames)
            {
                ZmHash item = new ZmHash();
                // 获取书的简要信息
                FileInfo fnm = new FileInfo(f);
                // Record keys: Website holds the file name, title the first child text of the
                // first h3, author that of the first pString element with details_text, and
                // txtfile that of the first Cont_Name element with details_chaps.
                item.Add(Constants.Website, fnm.Name);
                ZmReturnMsg ret = ParseHtml(File.ReadAllText(f));
                if (ret.IsStatusOk())
                {
                    ZmHash doc = ret.GetHashValue(Constants.HtmlParse_Return);
                    ZmHashList hrefNodes = FindNode(doc, new ZmHash(), Constants.div, Constants.EmptyString, Constants.details_left, 1);
                    if (hrefNodes.Count < 1)
                    {
                        throw new Exception("没有找到books节点");
                    }

                    ZmHash parentNode = hrefNodes.GetItemAt(0);
                    ZmHashList bookNameNodes = FindNode(parentNode, new ZmHash(), Constants.h3, Constants.EmptyString, Constants.EmptyString, 1);
                    ZmHashList descNodes = FindNode(parentNode, new ZmHash(), Constants.pString, Constants.EmptyString, Constants.details_text, 1);
                    if (bookNameNodes.Count < 1)
                    {
                        throw new Exception("formobile_item_cont找到");
                    }

                    string bookName = getNodeText(getNodeChildNodes(bookNameNodes.GetItemAt(0)).GetItemAt(0));
                    item.Add(Constants.title, bookName);
                    if (descNodes.Count < 1)
                    {
                        throw new Exception("formobile_item_cont找到");
                    }

                    string desc = getNodeText(getNodeChildNodes(descNodes.GetItemAt(0)).GetItemAt(0));
                    item.Add(Constants.author, desc);
                    ZmHashList chapNodes = FindNode(doc, new ZmHash(), Constants.Cont_Name, Constants.EmptyString, Constants.details_chaps, 1);
                    if (chapNodes.Count < 1)
                    {
                        throw new Exception("details_chaps");
                    }

                    string cilpText = getNodeText(getNodeChildNodes(chapNodes.GetItemAt(0)).GetItemAt(0));
                    item.Add(Constants.txtfile, cilpText);
                    resultList.Add(item);
                }
                else
                {
                    throw new Exception("解析错误");
                }
            }

            string cr = Path.Combine(Constants.TargetRoot, Constants.Site_Dir_List_File);
            string res = JsonHelper.HashListToJson(resultList);
            File.WriteAllText(cr, res);
        }

        /// <summary>
        /// For every file name in Site_Sqc_Sqtxt, except names ending in Site_Re_Zz and names
        /// already present in Site_Source_fold, fetches the page of that name and saves it there.
        /// </summary>
        public static void TestzuGet()
        {
            string ofolder = Constants.Site_Sqc_Sqtxt;
            string sfolder = Constants.Site_Source_fold;
            foreach (string f in Directory.GetFiles(ofolder))
            {
                FileInfo fnm = new FileInfo(f);
                string fname = fnm.Name;
                if (fname.EndsWith(Constants.Site_Re_Zz))
                {
                    continue;
                }
                string sp = Path.Combine(sfolder, fname);
                if (File.Exists(sp))
                {
                    continue;
                }
                // A failed fetch is skipped silently and without the pause; after a successful one
                // the loop waits 5000 ms.
                try
                {
                    FindGet(fname, sp);
                    // 最小循环时间 防止ens
                    Thread.Sleep(5000);
                }
                catch (Exception)
                {
                }
            }
        }

        private static void FindGet(string tp, string svp)
        {
            string p = Constants.Site_Home_Url + tp;
            ZmHash headers = new ZmHash();
            headers.Add(Constants.dhttp_pragma, Constants.no_cache);
            headers.Add(Constants.http_Cache, Constants.cacheControlValue);
            headers.Add(Constants.http_Range, Constants.dmssr);
            string agent = Constants.http_userAgent;
            headers.Add(Constants.http_User_Agent, agent);
            ZmHash cfg = HttpUtil.ConfigGet(p, new ZmHash());
            HttpUtil.SetHeaderToConfig(cfg, headers);
            string res = HttpUtil.GetResponseString(HttpUtil.RequestByConfig(cfg));
            File.WriteAllText(svp, res);
        }

        /// <summary>
        /// Collects links from three saved index series of 16, 7 and 7 pages. For each link it
        /// creates a file in Site_Sqc_Sqtxt, named by the link's third SlashString-separated
        /// segment and holding the link itself; these names drive TestzuGet.
        /// </summary>
        public static void TestzuIndex()
        {
            string preP = Constants.TSCATEGORY_FileName;
            List<string> outs = new List<string>();
            TestzuIndexTake(outs, preP, 1, 16);
            preP = Constants.SeocateFileName;
            TestzuIndexTake(outs, preP, 1, 7);
            preP = Constants.HomeFooFileName;
            TestzuIndexTake(outs, preP, 1, 7);
            foreach (string o in outs)
            {
                string sfolder = Constants.Site_Sqc_Sqtxt;
                // A link splitting into x, y, z gives the file name z; a link with fewer than
                // three segments throws.
                string[] arr1 = o.Split(Constants.SlashString, StringSplitOptions.None);
                string sp = Path.Combine(sfolder, arr1[2]);
                if (!File.Exists(sp))
                {
                    File.WriteAllText(sp, o);
                }
            }
        }

        /// <summary>
        /// Downloads index pages 1 to 16 of the TSCATEGORY_FileName series.
        /// </summary>
        public static void TestzuZhuaQu()
        {
            TestzuZhuadata(Constants.TSCATEGORY_FileName, 1, 16);
        }

        /// <summary>
        /// Skips pages already saved, so a rerun only fetches missing ones; each fetch is followed
        /// by a 5000 ms pause. The saved paths are the ones TestzuIndexTake reads.
        /// </summary>
        private static void TestzuZhuadata(string prex, int start, int end)
        {
            for (int i = start; i <= end; i++)
            {
                string parentDir = Constants.TargetRoot;
                string siteDir = Constants.Site_Dir;
                string fileName = prex + Constants.TdString + i.ToString();
                string url = Constants.Site_Home_Url + fileName + Constants.SlashString;
                string localFile = Path.Combine(parentDir, siteDir, fileName + Constants.HtmlExt);
                if (File.Exists(localFile))
                {
                    continue;
                }
                ZmHash headers = new ZmHash();
                headers.Add(Constants.dhttp_pragma, Constants.no_cache);
                headers.Add(Constants.http_Cache, Constants.cacheControlValue);
                headers.Add(Constants.http_Range, Constants.dmssr);
                string agent = Constants.http_userAgent;
                headers.Add(Constants.http_User_Agent, agent);
                ZmHash cfg = HttpUtil.ConfigGet(url, new ZmHash());
                HttpUtil.SetHeaderToConfig(cfg, headers);
                string res = HttpUtil.GetResponseString(HttpUtil.RequestByConfig(cfg));
                File.WriteAllText(localFile, res);
                // 最小循环时间 防止ens
                Thread.Sleep(5000);
            }
        }

        /// <summary>
        /// Fetches the TypeHtml120009 page with the same headers, saves it under TargetRoot and
        /// Site_Dir, and parses it.
        /// </summary>
        public static void Testzulist()
        {
            string parentDir = Constants.TargetRoot;
            string siteDir = Constants.Site_Dir;
            string fileName = Constants.TypeHtml120009;
            string url = Constants.Site_Home_Url + fileName + Constants.SlashString;
            string localFile = Path.Combine(parentDir, siteDir, fileName + Constants.HtmlExt);
            ZmHash headers = new ZmHash();
            headers.Add(Constants.dhttp_pragma, Constants.no_cache);
            headers.Add(Constants.http_Cache, Constants.cacheControlValue);
            headers.Add(Constants.http_Range, Constants.dmssr);
            string agent = Constants.http_userAgent;
            headers.Add(Constants.http_User_Agent, agent);
            ZmHash cfg = HttpUtil.ConfigGet(url, new ZmHash());
            HttpUtil.SetHeaderToConfig(cfg, headers);
            string res = HttpUtil.GetResponseString(HttpUtil.RequestByConfig(cfg));
            File.WriteAllText(localFile, res);
            ParseHtml(res);
        }

        /// <summary>
        /// Fetches the Site_Style_Desc page with the same headers, saves it under TargetRoot and
        /// Site_Detail_Dir, and parses it.
        /// </summary>
        public static void TestzuDetail()
        {
            string parentDir = Constants.TargetRoot;
            string siteDir = Constants.Site_Detail_Dir;
            string fileName = Constants.Site_Style_Desc;
            string url = Constants.Site_Home_Url + fileName + Constants.HtmlExt;
            ZmHash headers = new ZmHash();
            headers.Add(Constants.dhttp_pragma, Constants.no_cache);
            headers.Add(Constants.http_Cache, Constants.cacheControlValue);
            headers.Add(Constants.http_Range, Constants.dmssr);
            string agent = Constants.http_userAgent;
            headers.Add(Constants.http_User_Agent, agent);
            ZmHash cfg = HttpUtil.ConfigGet(url, new ZmHash());
            HttpUtil.SetHeaderToConfig(cfg, headers);
            string res = HttpUtil.GetResponseString(HttpUtil.RequestByConfig(cfg));
            File.WriteAllText(Path.Combine(parentDir, siteDir, fileName + Constants.HtmlExt), res);
            ParseHtml(res);
        }
    }
