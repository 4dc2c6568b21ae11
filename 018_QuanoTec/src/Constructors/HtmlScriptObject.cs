/*
 * Exposes HTML/XML parsing and tree-editing helpers to scripts as static functions on a
 * constructor registered under the name ZmHtml. The constructor registers every function as a
 * non-enumerable property, and each one forwards to a static HtmlHelper method. Each wrapper
 * unpacks script arguments by position: HashObject becomes ZmHash, HashListObject becomes
 * ZmHashList, ReturnMsgObject becomes ZmReturnMsg, and other values are read as strings or ints.
 * Results are wrapped back for the script through HashScriptClass.WrapHash,
 * HashListClass.WrapListIn, StringClass.New, IntClass.CreateInstance or MessageClass.GetMessage.
 * Setter-style functions return the constructor itself, so script calls can be chained. Instances
 * made with new, or through GetHtmlDocument, are HtmlHelperObject values that share this
 * constructor's prototype.
 */
using Annotations;
using App.Caching;
using App.Literals;
using Bindings;
using Containers;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using System;
using System.Collections.Generic;
using DallaRen;
using DallaRen.Expressions;
using DallaRen.Native;
namespace Constructors
{
    /// <summary>
    /// Script constructor for ZmHtml; it holds no fields of its own beyond the shared name, and all
    /// state lives in the ZmHash node structures passed in by scripts.
    /// </summary>
    internal class HtmlScriptObject : JsConstructor
    {
        /// <summary>
        /// Supplies the class-level documentation record; Name and Type are both set from
        /// ClassName, so renaming the script class also changes this note.
        /// </summary>
        internal override ClassNote GetClassNote()
        {
            ClassNote note = new ClassNote { Name = ClassName, Type = ClassName };
            note.SetTypePackageUtil();
            note.Note = "数据html内部结构工具类，html内部结构简称html结构(支持dom和xml)\n请参考HtmlParseTest";
            return note;
        }

        /// <summary>
        /// Single source of the script-visible name: it is the function name, the ClassNote name
        /// and the key GetHtmlDocument uses to look the registered instance up in IGlobal, so all
        /// three must stay in step.
        /// </summary>
        internal static readonly string ClassName = "ZmHtml";
        /// <summary>
        /// Registers the whole static API in one pass; each MemberNote only describes a function
        /// for documentation, while the delegate passed to FunctionClass.Create is what actually
        /// runs.
        /// </summary>
        internal HtmlScriptObject(IGlobal global) : base(global)
        {
            // Sets the constructor's own function name before any properties are added, so the
            // registered functions hang off an object already named ZmHtml.
            SetFunctionName(ClassName);
            // parseHtml takes one argument, converts it with ToString and returns the ZmReturnMsg
            // wrapped as a script message. Scripts then read it with getParseReturnData and
            // getParseReturnErrorList.
            DefineFunctionProperty("parseHtml", global.FunctionClass.Create<JsDictionaryObject>(ParseHtmlText), new MemberNote
            {
                Type = "ZmReturnMsg",
                TypePackage = "com.jalvanix.ixritec.appcom.common.framework",
                Note = "静态-html解析函数，返回解析结果，它主要用来解析数据标签到html数据结构对象中",
                Parameters = new List<ParameterNote>
                {
                    new ParameterNote { Name = "strDataTag", Type = "string", Note = "html数据" }
                },
                ReturnNote = "返回解析结果"
            }, PropertyAttributes.DontEnum);
            // writeToHtml is bound to ToLowerHtmlText, so the serialized string comes back fully
            // lower-cased, not just the tag names.
            DefineFunctionProperty("writeToHtml", global.FunctionClass.Create<JsDictionaryObject>(ToLowerHtmlText), new MemberNote
            {
                Type = "string",
                Note = "静态-序列化html结构到html标签数据字符串-根据html结构序列化成html数据",
                Parameters = new List<ParameterNote>
                {
                    new ParameterNote { Name = "zmHtmlNode", Type = "ZmHash", TypePackage = "com.jalvanix.ixritec.appcom.common.framework", Note = "html结构节点" }
                },
                ReturnNote = "html数据"
            }, PropertyAttributes.DontEnum);

            // Reads the parsed document structure out of the message returned by parseHtml; the
            // argument must be a ReturnMsgObject or the cast in GetParseReturnData throws.
            DefineFunctionProperty("getParseReturnData", global.FunctionClass.Create<JsDictionaryObject>(GetParseReturnData), new MemberNote
            {
                Type = "ZmHash",
                TypePackage = "com.jalvanix.ixritec.appcom.common.framework",
                Note = "静态-获取解析返回值",
                Parameters = new List<ParameterNote>
                {
                    new ParameterNote { Name = "zmReturnMsg", Type = "ZmReturnMsg", Note = "解析返回对象" }
                },
                ReturnNote = "返回文档结构"
            }, PropertyAttributes.DontEnum);
            // Companion to getParseReturnData; returns the parser's error entries as a ZmHashList
            // instead of the document.
            DefineFunctionProperty("getParseReturnErrorList", global.FunctionClass.Create<JsDictionaryObject>(GetParseReturnErrorList), new MemberNote
            {
                Type = "ZmHashList",
                TypePackage = "com.jalvanix.ixritec.appcom.common.framework",
                Note = "静态-获取解析返回错误列表",
                Parameters = new List<ParameterNote>
                {
                    new ParameterNote { Name = "zmReturnMsg", Type = "ZmReturnMsg", Note = "解析返回对象" }
                },
                ReturnNote = "错误信息列表"
            }, PropertyAttributes.DontEnum);
            DefineFunctionProperty("getNodeName", global.FunctionClass.Create<JsDictionaryObject>(GetNodeName), new MemberNote
            {
                Type = "string",
                TypePackage = "com.jalvanix.ixritec.appcom.common.framework",
                Note = "静态-获取节点名称",
                Parameters = new List<ParameterNote>
                {
                    new ParameterNote { Name = "zmHtmlNode", Type = "ZmHash", Note = "html结构节点" }
                },
                ReturnNote = "节点名称"
            }, PropertyAttributes.DontEnum);
            // Returns the constructor rather than the node, so the renamed node has to be kept by
            // the caller from its own reference.
            DefineFunctionProperty("setNodeName", global.FunctionClass.Create<JsDictionaryObject>(SetNodeName), new MemberNote
            {
                Type = "ZmHtml",
                TypePackage = "com.jalvanix.ixritec.appcom.common.framework",
                Note = "静态-获取节点名称",
                Parameters = new List<ParameterNote>
                {
                    new ParameterNote { Name = "zmHtmlNode", Type = "ZmHash", Note = "html结构节点" },
                    new ParameterNote { Name = "strName", Type = "string", Note = "节点名称" }
                },
                ReturnNote = "当前html类"
            }, PropertyAttributes.DontEnum);
            // Takes no arguments; any values passed are ignored because CreateDocumentDataNode
            // never reads the array.
            DefineFunctionProperty("CreateDocumentDataNode", global.FunctionClass.Create<JsDictionaryObject>(CreateDocumentDataNode), new MemberNote
            {
                Type = "ZmHash",
                TypePackage = "com.jalvanix.ixritec.appcom.common.framework",
                Note = "静态-创建html文档，返回一个新建html文档",
                Parameters = new List<ParameterNote>
                {
                },
                ReturnNote = "html文档"
            }, PropertyAttributes.DontEnum);
            DefineFunctionProperty("CreateTextDataNode", global.FunctionClass.Create<JsDictionaryObject>(CreateTextDataNode), new MemberNote
            {
                Type = "ZmHash",
                TypePackage = "com.jalvanix.ixritec.appcom.common.framework",
                Note = "静态-创建html节点，返回一个新建html节点-text节点",
                Parameters = new List<ParameterNote>
                {
                    new ParameterNote { Name = "strNodeText", Type = "string", Note = "节点文本" }
                },
                ReturnNote = "html文本节点"
            }, PropertyAttributes.DontEnum);
            DefineFunctionProperty("CreateCommentDataNode", global.FunctionClass.Create<JsDictionaryObject>(CreateCommentDataNode), new MemberNote
            {
                Type = "ZmHash",
                TypePackage = "com.jalvanix.ixritec.appcom.common.framework",
                Note = "静态-创建html节点，返回一个新建comment注释节点-html提示节点",
                Parameters = new List<ParameterNote>
                {
                    new ParameterNote { Name = "strNodeText", Type = "string", Note = "节点文本" }
                },
                ReturnNote = "html注释节点"
            }, PropertyAttributes.DontEnum);
            DefineFunctionProperty("CreateElementDataNode", global.FunctionClass.Create<JsDictionaryObject>(CreateElementDataNode), new MemberNote
            {
                Type = "ZmHash",
                TypePackage = "com.jalvanix.ixritec.appcom.common.framework",
                Note = "静态-创建html节点，返回一个新建html节点-element元素节点",
                Parameters = new List<ParameterNote>
                {
                    new ParameterNote { Name = "strNodeName", Type = "string", Note = "节点名称" }
                },
                ReturnNote = "html元素节点"
            }, PropertyAttributes.DontEnum);
            // Same as CreateElementDataNode, but also takes a ZmHash of attributes, which must be
            // a HashObject in the second position.
            DefineFunctionProperty("CreateElementDataNodeAttr", global.FunctionClass.Create<JsDictionaryObject>(CreateElementDataNodeAttr), new MemberNote
            {
                Type = "ZmHash",
                TypePackage = "com.jalvanix.ixritec.appcom.common.framework",
                Note = "静态-创建html节点，返回一个新建html节点-element元素节点",
                Parameters = new List<ParameterNote>
                {
                    new ParameterNote { Name = "strNodeName", Type = "string", Note = "节点名称" },
                    new ParameterNote { Name = "zmParseAttrHashList", Type = "ZmHash", Note = "html属性列表" }
                },
                ReturnNote = "html元素节点"
            }, PropertyAttributes.DontEnum);
            // Returns the wrapped result of HtmlHelper.AppendDataChild; the documentation says it
            // is the child node, so calls can keep building beneath it.
            DefineFunctionProperty("AppendDataChild", global.FunctionClass.Create<JsDictionaryObject>(AppendDataChild), new MemberNote
            {
                Type = "ZmHash",
                TypePackage = "com.jalvanix.ixritec.appcom.common.framework",
                Note = "静态-添加子节点，往父节点下添加一个新子节点",
                Parameters = new List<ParameterNote>
                {
                    new ParameterNote { Name = "zmHtmlNode", Type = "ZmHash", Note = "父节点" },
                    new ParameterNote { Name = "zmHtmlChildNode", Type = "ZmHash", Note = "子节点" }
                },
                ReturnNote = "子节点"
            }, PropertyAttributes.DontEnum);


            // Looks up one attribute object on a node by name; the result is always wrapped
            // through WrapHash, whatever HtmlHelper returns for a missing key.
            DefineFunctionProperty("GetAttributeByKey", global.FunctionClass.Create<JsDictionaryObject>(GetAttributeByKey), new MemberNote
            {
                Type = "ZmHash",
                TypePackage = "com.jalvanix.ixritec.appcom.common.framework",
                Note = "静态-获取html节点的属性，根据属性名称获取属性对象",
                Parameters = new List<ParameterNote>
                {
                    new ParameterNote { Name = "zmHtmlNode", Type = "ZmHash", Note = "html结构节点" },
                    new ParameterNote { Name = "strName", Type = "string", Note = "属性名称" }
                },
                ReturnNote = "html节点属性对象"
            }, PropertyAttributes.DontEnum);

            // Takes three positional arguments (node, name, value) and returns the constructor,
            // not the attribute, so several additions can be chained.
            DefineFunctionProperty("addNodeAttrNameValue", global.FunctionClass.Create<JsDictionaryObject>(AddNodeAttrNameValue), new MemberNote
            {
                Type = "ZmHtml",
                Note = "静态-添加节点属性，往html节点上添加属性",
                Parameters = new List<ParameterNote>
                {
                    new ParameterNote { Name = "zmHtmlNode", Type = "ZmHash", Note = "html结构节点" },
                    new ParameterNote { Name = "attrName", Type = "string", Note = "属性名称" },
                    new ParameterNote { Name = "attrValue", Type = "string", Note = "属性值" }
                },
                ReturnNote = "当前html类"
            }, PropertyAttributes.DontEnum);
            // Strips the parse-time offset data from a node; per its note this is meant for
            // debugging output only.
            DefineFunctionProperty("clearNodeParseInfo", global.FunctionClass.Create<JsDictionaryObject>(ClearNodeParseInfo), new MemberNote
            {
                Type = "ZmHtml",
                TypePackage = "com.jalvanix.ixritec.appcom.common.framework",
                Note = "静态-清除节点解析信息，清除解析时的偏移位置信息，仅调试用",
                Parameters = new List<ParameterNote>
                {
                    new ParameterNote { Name = "zmHtmlNode", Type = "ZmHash", Note = "html结构节点" }
                },
                ReturnNote = "当前html类"
            }, PropertyAttributes.DontEnum);
            // Searches from a document hash and a boundary node by node name, attribute name and
            // value, starting at an offset. All six arguments are read by position, so callers
            // must pass every one.
            DefineFunctionProperty("FindNode", global.FunctionClass.Create<JsDictionaryObject>(FindNode), new MemberNote
            {
                Type = "ZmHashList",
                TypePackage = "com.jalvanix.ixritec.appcom.common.framework",
                Note = "静态-获取html节点的属性，根据属性名称获取属性对象",
                Parameters = new List<ParameterNote>
                {
                    new ParameterNote { Name = "zmHtmlNode", Type = "ZmHash", Note = "html文档节点" },
                    new ParameterNote { Name = "zmHashNode", Type = "ZmHash", Note = "html文档子节点-边界外部节点" },
                    new ParameterNote { Name = "strNodeName", Type = "string", Note = "节点名称" },
                    new ParameterNote { Name = "strAttrName", Type = "string", Note = "属性名称" },
                    new ParameterNote { Name = "strAttrValue", Type = "string", Note = "属性值" },
                    new ParameterNote { Name = "intFromIndex", Type = "int", Note = "节点数据序号相对html文档的指针偏移量" }
                },
                ReturnNote = "查找的节点列表"
            }, PropertyAttributes.DontEnum);

            // Same search as FindNode, but the first argument is a ZmHashList (a HashListObject)
            // instead of a single document hash.
            DefineFunctionProperty("FindNodes", global.FunctionClass.Create<JsDictionaryObject>(FindNodes), new MemberNote
            {
                Type = "ZmHashList",
                TypePackage = "com.jalvanix.ixritec.appcom.common.framework",
                Note = "静态-获取html节点的属性，根据属性名称获取属性对象",
                Parameters = new List<ParameterNote>
                {
                    new ParameterNote { Name = "strHtml", Type = "ZmHashList", Note = "html文档节点" },
                    new ParameterNote { Name = "zmHashNode", Type = "ZmHash", Note = "html文档子节点-边界外部节点" },
                    new ParameterNote { Name = "strNodeName", Type = "string", Note = "节点名称" },
                    new ParameterNote { Name = "strAttrName", Type = "string", Note = "属性名称" },
                    new ParameterNote { Name = "strAttrValue", Type = "string", Note = "属性值" },
                    new ParameterNote { Name = "intFromIndex", Type = "int", Note = "节点数据序号相对html文档的指针偏移量" }
                },
                ReturnNote = "查找的节点列表"
            }, PropertyAttributes.DontEnum);


            // Text accessors produce a getX/setX pair working on strings; for example, key
            // "NodeNodetype" registers getNodeNodetype and setNodeNodetype.
            DefineTextAccessors(global, "NodeNodetype", "NodeNodetype", "节点类型", "当前html类", HtmlHelper.getNodeNodetype, HtmlHelper.setNodeNodetype);
            DefineTextAccessors(global, "NodeText", "strNodeText", "节点文本", "节点的内容节点", HtmlHelper.getNodeText, HtmlHelper.setNodeText);

            // The compiler picks the DefineAccessors overload whose delegate types match the
            // HtmlHelper method groups passed here, which decides whether the pair works with int,
            // ZmHash or ZmHashList values.
            DefineAccessors(global, "NodeInnerlength", "NodeInnerlength", "内部长度", "当前html类", HtmlHelper.getNodeInnerlength, HtmlHelper.setNodeInnerlength);
            DefineAccessors(global, "NodeOuterlength", "NodeOuterlength", "外部长度", "当前html类", HtmlHelper.getNodeOuterlength, HtmlHelper.setNodeOuterlength);
            DefineAccessors(global, "NodeNamelength", "NodeNamelength", "名称长度", "当前html类", HtmlHelper.getNodeNamelength, HtmlHelper.setNodeNamelength);
            DefineAccessors(global, "NodeOuterstartindex", "NodeOuterstartindex", "外部开始指针", "当前html类", HtmlHelper.getNodeOuterstartindex, HtmlHelper.setNodeOuterstartindex);
            DefineAccessors(global, "NodeNamestartindex", "NodeNamestartindex", "名称开始指针", "当前html类", HtmlHelper.getNodeNamestartindex, HtmlHelper.setNodeNamestartindex);

            // Attribute and child lists go through the same accessor helpers, so their getters
            // wrap whatever the HtmlHelper getter returns and their setters cast the script value
            // to the matching wrapper type.
            DefineAccessors(global, "NodeAttributes", "NodeAttributes", "属性对象列表", "当前html类", HtmlHelper.getNodeAttributes, HtmlHelper.setNodeAttributes);

            DefineTextAccessors(global, "HtmlAttrName", "strName", "属性名称", "当前html类", HtmlHelper.getHtmlAttrName, HtmlHelper.setHtmlAttrName);
            DefineTextAccessors(global, "HtmlAttrValue", "HtmlAttrValue", "属性值", "当前html类", HtmlHelper.getHtmlAttrValue, HtmlHelper.setHtmlAttrValue);

            DefineAccessors(global, "NodeChildNodes", "NodeChildNodes", "子节点列表", "当前html类", HtmlHelper.getNodeChildNodes, HtmlHelper.setNodeChildNodes);

            // Parent-node accessors are registered like the others, so scripts can both read and
            // rewrite the parent link on a node.
            DefineAccessors(global, "NodeParentNode", "NodeParentNode", "父节点", "当前html类", HtmlHelper.getNodeParentNode, HtmlHelper.setNodeParentNode);

            // Prototype is defined last, after all static functions, and is read-only,
            // non-enumerable and non-deletable, so scripts cannot replace the prototype that
            // instances of ZmHtml share.
            DefineProperty(JsFunction.PrototypeKey, global.ObjectClass.CreatePrototype(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
        }

        /// <summary>
        /// Registers get+key and set+key for a string-valued node field. paramName and nLang only
        /// feed the setter's documentation, and the note text is built as a prefix plus nLang plus
        /// nNote, e.g. "静态-获取" + "节点文本" + "节点的内容节点" for NodeText.
        /// </summary>
        private void DefineTextAccessors(IGlobal global, String key, String paramName, String nLang, String nNote, Func<ZmHash, String> getFunc1, Action<ZmHash, String> setFunc1)
        {
            // Getter expects the node as its first argument; anything other than a HashObject
            // makes the cast throw InvalidCastException.
            DefineFunctionProperty(("get" + key), global.FunctionClass.Create<JsDictionaryObject>(delegate (JsDictionaryObject t, JsInstance[] values)
            {
                ZmHash zmHash = ((HashObject)values[0]).GetHash();
                // Wraps the helper's string result as a script string so the script receives a
                // native string value.
                return Global.StringClass.New(getFunc1(zmHash));
            }), new MemberNote()
            {
                Type = "string",
                TypePackage = "com.jalvanix.ixritec.appcom.common.framework",
                Note = "静态-获取" + nLang + nNote,
                Parameters = new List<ParameterNote>()
                {
                    new ParameterNote() { Name = "zmHtmlNode", Type = "ZmHash", Note = "html结构节点" }
                },
                ReturnNote = nLang
            }, PropertyAttributes.DontEnum);
            // Setter needs at least two arguments, the node then the new value; the value is
            // converted with AsString whatever its script type.
            DefineFunctionProperty(("set" + key), global.FunctionClass.Create<JsDictionaryObject>(delegate (JsDictionaryObject t, JsInstance[] values)
            {
                ZmHash zmHash = ((HashObject)values[0]).GetHash();
                String val = values[1].AsString();
                setFunc1(zmHash, val);
                // Returns the constructor, not the node, which matches the "ZmHtml" return type in
                // the note and allows chained calls.
                return this;
            }), new MemberNote()
            {
                Type = ("ZmHtml"),
                TypePackage = "com.jalvanix.ixritec.appcom.common.framework",
                Note = "静态-设置" + nLang + nNote,
                Parameters = new List<ParameterNote>()
                {
                    new ParameterNote() { Name = "zmHtmlNode", Type = "ZmHash", Note = "html结构节点" },
                    new ParameterNote() { Name = paramName, Type = "string", Note = nLang }
                },
                ReturnNote = "当前html类"
            }, PropertyAttributes.DontEnum);
        }
        /// <summary>
        /// Overload for fields holding a ZmHashList; same get/set naming and documentation pattern
        /// as DefineTextAccessors.
        /// </summary>
        private void DefineAccessors(IGlobal global, String key, String paramName, String nLang, String nNote, Func<ZmHash, ZmHashList> getFunc2, Action<ZmHash, ZmHashList> setFunc2)
        {
            DefineFunctionProperty(("get" + key), global.FunctionClass.Create<JsDictionaryObject>(delegate (JsDictionaryObject t, JsInstance[] values)
            {
                // Unwraps the node, reads the list through the supplied getter and wraps it with
                // HashListClass for the script.
                ZmHashList res = getFunc2(((HashObject)values[0]).GetHash());
                return HashListClass.WrapListIn(Global, res);
            }), new MemberNote()
            {
                Type = "ZmHashList",
                TypePackage = "com.jalvanix.ixritec.appcom.common.framework",
                Note = "静态-获取" + nLang + nNote,
                Parameters = new List<ParameterNote>()
                {
                    new ParameterNote() { Name = "zmHtmlNode", Type = "ZmHash", Note = "html结构节点" }
                },
                ReturnNote = nLang
            }, PropertyAttributes.DontEnum);
            DefineFunctionProperty(("set" + key), global.FunctionClass.Create<JsDictionaryObject>(delegate (JsDictionaryObject t, JsInstance[] values)
            {
                ZmHash zmHash = ((HashObject)values[0]).GetHash();
                // The second argument must be a script list object (HashListObject); a plain hash
                // or string here fails the cast.
                ZmHashList val = ((HashListObject)values[1]).HashList();
                setFunc2(zmHash, val);
                return this;
            }), new MemberNote()
            {
                Type = ("ZmHtml"),
                TypePackage = "com.jalvanix.ixritec.appcom.common.framework",
                Note = "静态-设置" + nLang + nNote,
                Parameters = new List<ParameterNote>()
                {
                    new ParameterNote() { Name = "zmHtmlNode", Type = "ZmHash", Note = "html结构节点" },
                    new ParameterNote() { Name = paramName, Type = "ZmHashList", Note = nLang }
                },
                ReturnNote = "当前html类"
            }, PropertyAttributes.DontEnum);
        }
        /// <summary>
        /// Overload for fields holding a single ZmHash, such as a linked node; both the node and
        /// the value must be HashObject instances.
        /// </summary>
        private void DefineAccessors(IGlobal global, String key, String paramName, String nLang, String nNote, Func<ZmHash, ZmHash> getFunc2, Action<ZmHash, ZmHash> setFunc2)
        {
            DefineFunctionProperty(("get" + key), global.FunctionClass.Create<JsDictionaryObject>(delegate (JsDictionaryObject t, JsInstance[] values)
            {
                ZmHash res = getFunc2(((HashObject)values[0]).GetHash());
                // Wraps the returned hash via HashScriptClass so the script sees it as a hash
                // object again.
                return App.Caching.HashScriptClass.WrapHash(Global, res);
            }), new MemberNote()
            {
                Type = "ZmHash",
                TypePackage = "com.jalvanix.ixritec.appcom.common.framework",
                Note = "静态-获取" + nLang + nNote,
                Parameters = new List<ParameterNote>()
                {
                    new ParameterNote() { Name = "zmHtmlNode", Type = "ZmHash", Note = "html结构节点" }
                },
                ReturnNote = nLang
            }, PropertyAttributes.DontEnum);
            DefineFunctionProperty(("set" + key), global.FunctionClass.Create<JsDictionaryObject>(delegate (JsDictionaryObject t, JsInstance[] values)
            {
                ZmHash zmHash = ((HashObject)values[0]).GetHash();
                // Value is cast to HashObject, so passing a list or string as the new value throws
                // rather than being converted.
                ZmHash val = ((HashObject)values[1]).GetHash();
                setFunc2(zmHash, val);
                return this;
            }), new MemberNote()
            {
                Type = ("ZmHtml"),
                TypePackage = "com.jalvanix.ixritec.appcom.common.framework",
                Note = "静态-设置" + nLang + nNote,
                Parameters = new List<ParameterNote>()
                {
                    new ParameterNote() { Name = "zmHtmlNode", Type = "ZmHash", Note = "html结构节点" },
                    new ParameterNote() { Name = paramName, Type = "ZmHash", Note = nLang }
                },
                ReturnNote = "当前html类"
            }, PropertyAttributes.DontEnum);
        }

        /// <summary>
        /// Overload for integer fields such as lengths and start offsets; the getter returns a
        /// script int and the setter reads its value with AsInt.
        /// </summary>
        private void DefineAccessors(IGlobal global, String key, String paramName, String nLang, String nNote, Func<ZmHash, int> getFunc2, Action<ZmHash, int> setFunc2)
        {
            DefineFunctionProperty(("get" + key), global.FunctionClass.Create<JsDictionaryObject>(delegate (JsDictionaryObject t, JsInstance[] values)
            {
                int res = getFunc2(((HashObject)values[0]).GetHash());
                // Wraps the number as a script int instance rather than a generic number.
                return Global.IntClass.CreateInstance(res);
            }), new MemberNote()
            {
                Type = ("int"),
                TypePackage = "com.jalvanix.ixritec.appcom.common.framework",
                Note = "静态-获取" + nLang + nNote,
                Parameters = new List<ParameterNote>()
                {
                    new ParameterNote() { Name = "zmHtmlNode", Type = "ZmHash", Note = "html结构节点" }
                },
                ReturnNote = nLang
            }, PropertyAttributes.DontEnum);

            DefineFunctionProperty(("set" + key), global.FunctionClass.Create<JsDictionaryObject>(delegate (JsDictionaryObject t, JsInstance[] values)
            {
                ZmHash zmHash = ((HashObject)values[0]).GetHash();
                // Non-int script values are coerced by AsInt, so the value stored in the node is
                // whatever that conversion yields.
                int val = values[1].AsInt();
                setFunc2(zmHash, val);
                return this;
            }), new MemberNote()
            {
                Type = ("ZmHtml"),
                TypePackage = "com.jalvanix.ixritec.appcom.common.framework",
                Note = "静态-设置" + nLang + nNote,
                Parameters = new List<ParameterNote>()
                {
                    new ParameterNote() { Name = "zmHtmlNode", Type = "ZmHash", Note = "html结构节点" },
                    new ParameterNote() { Name = paramName, Type = "int", Note = nLang }
                },
                ReturnNote = "当前html类"
            }, PropertyAttributes.DontEnum);
        }
        /// <summary>
        /// Called by the runtime after construction; it only calls GetPrototype and discards the
        /// result.
        /// </summary>
        internal override void Initialize(IGlobal global)
        {
            GetPrototype();
        }



        /// <summary>
        /// Backs writeToHtml: serializes the node tree through HtmlHelper.WriteToHtml and
        /// lower-cases the whole string, so "&lt;P&gt;Hi&lt;/P&gt;" comes back as
        /// "&lt;p&gt;hi&lt;/p&gt;".
        /// </summary>
        internal JsInstance ToLowerHtmlText(JsDictionaryObject target, JsInstance[] values)
        {
            return Global.StringClass.New(HtmlHelper.WriteToHtml(((HashObject)values[0]).GetHash()).ToLower());
        }
        /// <summary>
        /// Backs parseHtml: converts the first argument with ToString rather than AsString, so any
        /// script value is accepted and turned into text before parsing.
        /// </summary>
        internal JsInstance ParseHtmlText(JsDictionaryObject target, JsInstance[] values)
        {
            ZmReturnMsg zmReturnMsg = HtmlHelper.ParseHtml(values[0].ToString());
            // The parse result is handed back as a script message object, which the
            // ReturnMsgObject casts in GetParseReturnData and GetParseReturnErrorList expect
            // later.
            return MessageClass.GetMessage(Global, zmReturnMsg);
        }

        /// <summary>
        /// Creates an empty HtmlHelperObject that inherits from this constructor's prototype.
        /// </summary>
        internal HtmlHelperObject CreateHtmlDocument()
        {
            return new HtmlHelperObject(GetPrototype());
        }

        /// <summary>
        /// Wraps an existing HtmlHelper so host code can pass a ready-made helper into script with
        /// the same prototype as script-created instances.
        /// </summary>
        internal HtmlHelperObject CreateHtmlDocumentFromHelper(HtmlHelper instance)
        {
            return new HtmlHelperObject(instance, GetPrototype());
        }



        /// <summary>
        /// Handles new ZmHtml(...): constructor arguments, member types and the visitor are ignored
        /// and a fresh empty document object is returned.
        /// </summary>
        internal override JsObject Construct(JsInstance[] arguments, MemType[] mtypes, IZmScriptVisitor visit)
        {
            return CreateHtmlDocument();
        }
        /// <summary>
        /// Static entry for host code: looks up the registered ZmHtml constructor in the given
        /// global and wraps the helper through it.
        /// </summary>
        internal static HtmlHelperObject GetHtmlDocument(IGlobal zmGlobal, HtmlHelper instance)
        {
            // The as cast yields null if the name is registered to some other type, and the
            // following call then throws NullReferenceException.
            return ((zmGlobal.GetInstance(ClassName)) as HtmlScriptObject).CreateHtmlDocumentFromHelper(instance);
        }




        /// <summary>
        /// Unpacks the ZmReturnMsg from a script message and wraps the document hash that
        /// HtmlHelper extracts from it.
        /// </summary>
        private JsInstance GetParseReturnData(JsDictionaryObject target, JsInstance[] values)
        {
            return App.Caching.HashScriptClass.WrapHash(Global, HtmlHelper.getParseReturnData(((ReturnMsgObject)values[0]).ReturnMsg));
        }
        private JsInstance GetParseReturnErrorList(JsDictionaryObject target, JsInstance[] values)
        {
            // Returns the parse errors as a script list; its input comes from the same message
            // object as GetParseReturnData.
            return HashListClass.WrapListIn(Global, HtmlHelper.getParseReturnErrorList(((ReturnMsgObject)values[0]).ReturnMsg));
        }
        private JsInstance GetNodeName(JsDictionaryObject target, JsInstance[] values)
        {
            return Global.StringClass.New(HtmlHelper.getNodeName(((HashObject)values[0]).GetHash()));
        }
        /// <summary>
        /// Renames a node in place through HtmlHelper.setNodeName; the second argument is coerced
        /// with AsString.
        /// </summary>
        private JsInstance SetNodeName(JsDictionaryObject target, JsInstance[] values)
        {
            HashObject arg1 = (HashObject)values[0];
            String arg2 = values[1].AsString();
            HtmlHelper.setNodeName(arg1.GetHash(), arg2);
            // Returns the constructor so calls can be chained.
            return this;
        }
        private JsInstance CreateDocumentDataNode(JsDictionaryObject target, JsInstance[] values)
        {
            return App.Caching.HashScriptClass.WrapHash(Global, HtmlHelper.CreateDocumentDataNode());
        }
        private JsInstance CreateTextDataNode(JsDictionaryObject target, JsInstance[] values)
        {
            return App.Caching.HashScriptClass.WrapHash(Global, HtmlHelper.CreateTextDataNode(values[0].AsString()));
        }
        private JsInstance CreateCommentDataNode(JsDictionaryObject target, JsInstance[] values)
        {
            return App.Caching.HashScriptClass.WrapHash(Global, HtmlHelper.CreateCommentDataNode(values[0].AsString()));
        }
        private JsInstance CreateElementDataNode(JsDictionaryObject target, JsInstance[] values)
        {
            return App.Caching.HashScriptClass.WrapHash(Global, HtmlHelper.CreateElementDataNode(values[0].AsString()));
        }
        /// <summary>
        /// Builds an element from a name plus a hash of attributes; the second argument must be a
        /// HashObject.
        /// </summary>
        private JsInstance CreateElementDataNodeAttr(JsDictionaryObject target, JsInstance[] values)
        {
            var nodeName = values[0].AsString();
            HashObject arg2 = (HashObject)values[1];
            return App.Caching.HashScriptClass.WrapHash(Global, HtmlHelper.CreateElementDataNodeAttr(nodeName, arg2.GetHash()));
        }
        /// <summary>
        /// Both parent and child must be HashObject arguments; the wrapped result is whatever
        /// HtmlHelper.AppendDataChild returns.
        /// </summary>
        private JsInstance AppendDataChild(JsDictionaryObject target, JsInstance[] values)
        {
            HashObject arg1 = (HashObject)values[0];
            HashObject arg2 = (HashObject)values[1];
            return App.Caching.HashScriptClass.WrapHash(Global, HtmlHelper.AppendDataChild(arg1.GetHash(), arg2.GetHash()));
        }
        /// <summary>
        /// Reads an attribute by name from a node and wraps the resulting hash for the script.
        /// </summary>
        private JsInstance GetAttributeByKey(JsDictionaryObject target, JsInstance[] values)
        {
            HashObject arg1 = (HashObject)values[0];
            var arg2 = values[1].AsString();
            return App.Caching.HashScriptClass.WrapHash(Global, HtmlHelper.GetAttributeByKey(arg1.GetHash(), arg2));
        }
        /// <summary>
        /// Adds the attribute to the node through HtmlHelper.addNodeAttrNameValue; name and value
        /// are both coerced with AsString.
        /// </summary>
        private JsInstance AddNodeAttrNameValue(JsDictionaryObject target, JsInstance[] values)
        {
            HashObject arg1 = (HashObject)values[0];
            var attrName = values[1].AsString();
            var attrValue = values[2].AsString();
            HtmlHelper.addNodeAttrNameValue(arg1.GetHash(), attrName, attrValue);
            return this;
        }
        /// <summary>
        /// Declared without an access modifier, so it defaults to private like the other wrappers;
        /// the constructor still exposes it through clearNodeParseInfo.
        /// </summary>
        JsInstance ClearNodeParseInfo(JsDictionaryObject target, JsInstance[] values)
        {
            HtmlHelper.clearNodeParseInfo(((HashObject)values[0]).GetHash());
            return this;
        }
        /// <summary>
        /// Reads six positional arguments, with the first two as hashes, three strings and an int
        /// offset, passes them unchanged to HtmlHelper.FindNode and wraps the matches as a list.
        /// </summary>
        private JsInstance FindNode(JsDictionaryObject target, JsInstance[] values)
        {
            HashObject zmHashDocument = (HashObject)values[0];
            HashObject zmHashNode = (HashObject)values[1];
            var nodeName = values[2].AsString();
            var attrName = values[3].AsString();
            var attrValue = values[4].AsString();
            // The start offset is coerced with AsInt, so a fractional or string script value is
            // converted before the search uses it.
            var fromIndex = values[5].AsInt();
            ZmHashList zmHashList = HtmlHelper.FindNode(zmHashDocument.GetHash(),
                zmHashNode.GetHash(), nodeName, attrName, attrValue, fromIndex);
            return HashListClass.WrapListIn(Global, zmHashList);
        }
        /// <summary>
        /// Same as FindNode except the first argument is unwrapped from a HashListObject with
        /// HashList() and the search goes through HtmlHelper.FindNodes.
        /// </summary>
        private JsInstance FindNodes(JsDictionaryObject target, JsInstance[] values)
        {
            HashListObject html = (HashListObject)values[0];
            HashObject zmHashNode = (HashObject)values[1];
            var nodeName = values[2].AsString();
            var attrName = values[3].AsString();
            var attrValue = values[4].AsString();
            var fromIndex = values[5].AsInt();
            // Argument order and meaning match FindNode apart from the first, so a caller can
            // switch between the two by changing only the first value.
            ZmHashList zmHashList = HtmlHelper.FindNodes(html.HashList(),
                zmHashNode.GetHash(), nodeName, attrName, attrValue, fromIndex);
            return HashListClass.WrapListIn(Global, zmHashList);
        }

    }

}
