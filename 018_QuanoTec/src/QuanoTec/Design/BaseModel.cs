using System;
using System.Collections.Generic;
using HtmlAgilityPack;
using QuanoTec.Sys.GenCode;
using com.jalvanix.ixritec.appcom.common.framework;
using App.Codegen;
using Core;
using Core2;
using DataAccess2;
using Storage;
using Utilities;

namespace QuanoTec.Design
{
    /// <summary>
    /// 最基础的模型
    /// </summary>
    [Serializable]
    public class BaseModel : BaseAttr
    {
        /// <summary>
        /// Wrapper kind chosen by WriteControlFlow for this node. WriteControlFlowEnd reads it to
        /// pick the closing text and then copies it into the context's WrapNodeType, so the
        /// following sibling can tell whether it continues an if/else chain. It keeps its default,
        /// None, until WriteControlFlow runs, and that happens only in IsVueMode.
        /// </summary>
        internal ReactWrapNodeType WrapKind;

        /// <summary>
        /// Name of the generated variable for this node, set by HasBinding (WriteLoopBody passes a
        /// unique name from the writer's NameGenerator) and read by the Winform-style writers
        /// through GetVariableName and output.GetVariable.
        /// </summary>
        private string variableName;

        /// <summary>
        /// 当前设计tag的属性执行代码生成对像
        /// </summary>
        private CodeWriter transContext;

        /// <summary>
        /// String form of a ModelTagStyle value. SetTagStyle stores the enum's name and GetTagStyle
        /// parses it back case-insensitively, so an empty or unrecognised string reads as
        /// ModelTagStyle.None.
        /// </summary>
        internal string tagStyleName = string.Empty;

        internal string bindingName = string.Empty;

        internal ModelTagStyle GetTagStyle()
        {
            // Enum.TryParse with ignoreCase true accepts a member name in any casing. It also
            // accepts a numeric string and returns that number as the enum even when no member has
            // it. Anything else, including the empty default, falls to None.
            if (Enum.TryParse(tagStyleName, true, out ModelTagStyle _modelTagStyleEnum))
            {
                return _modelTagStyleEnum;
            }
            else
            {
                return ModelTagStyle.None;
            }
        }

        internal void SetTagStyle(ModelTagStyle value)
        {
            tagStyleName = value.ToString();
        }

        /// <summary>
        /// Entry point for generating this node. The context must be set first because the writers
        /// reach it through GetTransContext, which would otherwise return null. Both the writer and
        /// the config dictionary come from the context itself, so the model writes into whatever
        /// CurrentWriter the context holds at that moment.
        /// </summary>
        internal virtual void ApplyContext(CodeWriter transCode)
        {
            SetTransContext(transCode);
            WriteNode(transCode.CurrentWriter(), transCode.Values);
        }

        /// <summary>
        /// The order of emission matters. WriteDirectives rewrites bindings and may open a wrapper
        /// before anything else is written. The element body then uses the remaining bindings.
        /// WriteAttributes runs last and closes the wrapper. Winform output produces a declaration
        /// with a variable name, and every other language produces markup.
        /// </summary>
        internal virtual void WriteNode(UiTransWriter output, Dictionary<string, object> configData)
        {
            WriteDirectives(output, configData);
            if (GetTransContext().IsWinform)
            {
                // WriteLoopBody assigns variableName, so it has to come before
                // WriteVariableDeclaration, whose first step reads GetVariableName to build the
                // declaration.
                WriteLoopBody(output, configData);
                WriteVariableDeclaration(output, configData);
                WriteEmptyHook(output, configData);
                WriteExtras(output, configData);
            }
            else
            {
                // For markup, isEnabled comes from HtmlNode.Closed in ApplyNodeAttributes. When it
                // is false, WriteElement has already written the element as self-closing, and no
                // children hook or closing tag follows.
                WriteElement(output, configData);
                if (isEnabled)
                {
                    // The indent is raised only around WriteEmptyHook, where subclasses write
                    // nested content. It is lowered again before WriteClose so the closing tag
                    // lines up with the opening one.
                    GetTransContext().IndentLevel++;
                    WriteEmptyHook(output, configData);
                    GetTransContext().IndentLevel--;
                    WriteClose(output, configData);
                    output.WriteLine();
                }
            }
            // Runs for both branches. Outside IsVueMode it writes nothing; inside it, it closes
            // the wrapper that WriteControlFlow opened during WriteDirectives.
            WriteAttributes(output, configData);
        }

        internal bool IsVueMode()
        {
            // True exactly when the context reports IsReactHtml. The wrapper logic, JSX conversion
            // and TagTagMap lookups all depend on this test.
            return GetTransContext().IsReactHtml;
        }

        /// <summary>
        /// 针对某些语言的节点变化兼容
        /// </summary>
        /// <param name="output"></param>
        /// <param name="configData"></param>
        internal virtual void WriteDirectives(UiTransWriter output, Dictionary<string, object> configData)
        {
            // For WeiXinHtml and native HTML, the first binding accepted by AddSourceBinding is
            // folded into the node's if-condition through MergeCondition and then dropped, so it
            // is not written again as its own attribute. Stopping right after the removal keeps
            // the loop from moving on over the collection it has just changed, and means only one
            // such binding is merged.
            if (GetTransContext().Language == DallaRen.LanguageType.WeiXinHtml || GetTransContext().IsNativeHtml)
            {
                foreach (var key in bindings.Keys)
                {
                    BindingEntry itembind = bindings[key];
                    if (AddSourceBinding(itembind.GetBindingName()))
                    {
                        MergeCondition(itembind.GetPath());
                        bindings.Remove(key);
                        break;
                    }
                }
            }

            // For WeiXinHtml and UniAppHtml, when a node has both a binding matched by
            // AddVisibleBinding and one matched by IsForKey, the IsForKey binding is removed and
            // only the other reaches the output. The loop stops as soon as both have been seen. If
            // only one kind is present, nothing is removed.
            if (GetTransContext().Language == DallaRen.LanguageType.WeiXinHtml || GetTransContext().Language == DallaRen.LanguageType.UniAppHtml)
            {
                bool isexitIf = false;
                bool isexitFor = false;
                // Replaced only when a for-key binding is found. The removal below runs only when
                // both flags are set, so this starting value is never used as a key.
                string forKey = ResourceKeys.ahpr();
                foreach (var key in bindings.Keys)
                {
                    BindingEntry itembind = bindings[key];
                    if (AddVisibleBinding(itembind.GetBindingName()))
                    {
                        isexitIf = true;
                        if (isexitFor)
                        {
                            break;
                        }
                    }
                    else if (IsForKey(itembind.GetBindingName()))
                    {
                        isexitFor = true;
                        forKey = key;
                        if (isexitIf)
                        {
                            break;
                        }
                    }
                }
                if (isexitIf & isexitFor)
                {
                    bindings.Remove(forKey);
                }
            }

            // In IsVueMode the wrapper text is written here, before WriteElement, so the element
            // ends up inside the wrapper.
            if (IsVueMode())
            {
                WriteControlFlow(output, configData);
            }
        }

        internal virtual void WriteAttributes(UiTransWriter output, Dictionary<string, object> configData)
        {
            if (IsVueMode())
            {
                WriteControlFlowEnd(output, configData);
            }
        }

        /// <summary>
        /// 输出循环和条件的包裹代码
        /// </summary>
        internal virtual void WriteControlFlow(UiTransWriter output, Dictionary<string, object> configData)
        {
            // Resetting first means a node without loop or condition bindings reports None, even
            // if this instance has been written before.
            WrapKind = ReactWrapNodeType.None;
            ReactWrapNodeType targetReactWrapNodeType = GetTransContext().WrapNodeType;
            BindingEntry forvar = null;
            string forkey = null;
            // Every binding is checked, and a later match overwrites an earlier one. If a node has
            // a List binding followed in enumeration order by an if-key binding, WrapKind ends as
            // If and only the if-key binding is removed below. The list binding then stays for
            // WriteBindAttributes, which passes it to WriteForAttributes.
            foreach (var key in bindings.Keys)
            {
                BindingEntry itembind = bindings[key];

                if (itembind.Kind == DatasBindingType.List)
                {
                    WrapKind = ReactWrapNodeType.For;
                    forvar = itembind;
                    forkey = key;
                }
                else if (IsIfKey(itembind.GetBindingName()))
                {
                    WrapKind = ReactWrapNodeType.If;
                    forvar = itembind;
                    forkey = key;
                }
                else if (AddChangeBinding(itembind.GetBindingName()))
                {
                    WrapKind = ReactWrapNodeType.ElseIf;
                    forvar = itembind;
                    forkey = key;
                }
                else if (ConvertBindName(itembind.GetBindingName()))
                {
                    WrapKind = ReactWrapNodeType.Else;
                    forvar = itembind;
                    forkey = key;
                }
            }

            // The context's WrapNodeType holds the kind left by the last WriteControlFlowEnd, or
            // None after ResetWrapState. If that kind was If or ElseIf and this node does not
            // continue the chain with ElseIf or Else, ResourceKeys.bjny is written first.
            // WriteWrapPrefix applies a looser form of the same test.
            if (targetReactWrapNodeType == ReactWrapNodeType.If || targetReactWrapNodeType == ReactWrapNodeType.ElseIf)
            {
                if (WrapKind != ReactWrapNodeType.ElseIf && WrapKind != ReactWrapNodeType.Else)
                {
                    GetTransContext().WriteNewLineIndent();
                    output.WriteString(ResourceKeys.bjny());
                }
            }
            GetTransContext().WriteNewLineIndent();
            // Loop wrapper. The list path and item name go into the opening text, and the item
            // name and optional second name are declared on the context with this model as owner.
            // WriteControlFlowEnd releases them with RemoveScopeVariables(this), so nodes written
            // in between can resolve these names while their expressions are converted.
            if (WrapKind == ReactWrapNodeType.For)
            {
                // The item name comes from GetItemName and the optional second name from
                // GetFormatString. GetFilterValue is kept for the binding that is handed on below.
                string indexVar = forvar.GetItemName();
                string forlist = forvar.GetFilterValue();
                string listPath = forvar.GetPath();
                var forItemName = forvar.GetFormatString();
                output.WriteString(ResourceKeys.aiyn() + listPath + ResourceKeys.bjnz() + indexVar);
                GetTransContext().DeclareItemVariable(indexVar, this);
                if (!string.IsNullOrEmpty(forItemName))
                {
                    output.WriteString(ResourceKeys.aixa() + forItemName);
                    GetTransContext().DeclareIndexVariable(forItemName, this);
                }
                output.WriteString(ResourceKeys.bjoa());
                GetTransContext().WriteNewLineIndent();
                //移除属性
                bindings.Remove(forkey);
                // The list binding was removed just above so it is not also written as a loop
                // attribute. Its filter value goes to AddBinding under ResourceKeys.aknj with
                // double quotes. Because this runs inside WriteDirectives, before WriteElement,
                // whatever AddBinding stores is in place before the attribute pass.
                AddBinding(ResourceKeys.aknj(), forlist, AttributeValueQuote.DoubleQuote);
            }
            else if (WrapKind == ReactWrapNodeType.If)
            {
                // If, ElseIf and Else each write their own opening text from ResourceKeys and drop
                // the matched binding. Else has no path, so only its opening text is written.
                output.WriteString(ResourceKeys.aiyn() + forvar.GetPath() + ResourceKeys.bjob());
                GetTransContext().WriteNewLineIndent();
                //移除属性
                bindings.Remove(forkey);
            }
            else if (WrapKind == ReactWrapNodeType.ElseIf)
            {
                output.WriteString(ResourceKeys.bjoc() + forvar.GetPath() + ResourceKeys.bjob());
                GetTransContext().WriteNewLineIndent();
                //移除属性
                bindings.Remove(forkey);
            }
            else if (WrapKind == ReactWrapNodeType.Else)
            {
                output.WriteString(ResourceKeys.bjod());
                GetTransContext().WriteNewLineIndent();
                //移除属性
                bindings.Remove(forkey);
            }
            else
            {
                // No wrapper: only the newline and indent, matching the plain newline that
                // WriteControlFlowEnd writes for None.
                GetTransContext().WriteNewLineIndent();
            }
        }

        internal virtual void WriteControlFlowEnd(UiTransWriter output, Dictionary<string, object> configData)
        {
            // Only For and Else write closing text here. If and ElseIf add just a newline and
            // leave the continuation to the next sibling, which checks the stored kind in
            // WriteControlFlow.
            if (WrapKind == ReactWrapNodeType.For)
            {
                GetTransContext().WriteNewLineIndent();
                output.WriteString(ResourceKeys.bjoe());
                // Releases the item and index names that WriteControlFlow declared for this model,
                // pairing with DeclareItemVariable and DeclareIndexVariable.
                GetTransContext().RemoveScopeVariables(this);
            }
            else if (WrapKind == ReactWrapNodeType.If)
            {
                GetTransContext().WriteNewLineIndent();
            }
            else if (WrapKind == ReactWrapNodeType.ElseIf)
            {
                GetTransContext().WriteNewLineIndent();
            }
            else if (WrapKind == ReactWrapNodeType.Else)
            {
                GetTransContext().WriteNewLineIndent();
                output.WriteString(ResourceKeys.bjof());
            }
            else
            {
                GetTransContext().WriteNewLineIndent();
            }

            // Stored last so that the next sibling's WriteControlFlow or WriteWrapPrefix sees this
            // node's kind. ResetWrapState clears it back to None.
            GetTransContext().WrapNodeType = WrapKind;
        }

        /// <summary>
        /// 下面主要是输出修饰上一行的内容
        /// </summary>
        /// <param name="output"></param>
        /// <param name="configData"></param>
        /// <param name="istag"></param>
        internal void WriteWrapPrefix(UiTransWriter output, Dictionary<string, object> configData, bool istag)
        {
            // Same test as the first step of WriteControlFlow, but without the ElseIf/Else
            // exception. Any node that follows an If or ElseIf sibling gets ResourceKeys.bjny.
            ReactWrapNodeType nodeType = GetTransContext().WrapNodeType;
            if (nodeType == ReactWrapNodeType.If || nodeType == ReactWrapNodeType.ElseIf)
            {
                output.WriteString(ResourceKeys.bjny());
            }
        }

        /// <summary>
        /// Empty hook called last on the Winform path. Subclasses override it to write anything
        /// beyond the declaration.
        /// </summary>
        internal virtual void WriteExtras(UiTransWriter output, Dictionary<string, object> configData)
        { }

        /// <summary>
        /// Winform declaration. WriteTemplateBinding writes the field and the assignment, and
        /// WriteLineBreak ends the line. Both are virtual, so a subclass can replace either part.
        /// </summary>
        internal virtual void WriteVariableDeclaration(UiTransWriter output, Dictionary<string, object> configData)
        {
            WriteTemplateBinding(output, configData);
            WriteLineBreak(output, configData);
        }

        internal virtual void WriteLineBreak(UiTransWriter output, Dictionary<string, object> configData)
        {
            output.WriteLine();
        }

        internal virtual void WriteStringAttribute(string key, string val, UiTransWriter output, Dictionary<string, object> configData)
        {
            // Writes one property assignment on its own line for the Winform path: the variable
            // from GetVariable, the key, the value between two ResourceKeys.aiww, then a
            // semicolon.
            string keyCol = output.GetVariable(GetVariableName());
            output.WriteLine();
            output.WriteString(keyCol);
            output.WriteAlternateSeparator();
            output.WriteString(key);
            output.WriteTypeSeparator();
            output.WriteString(ResourceKeys.aiww() + val + ResourceKeys.aiww());
            output.WriteSemicolon();
        }

        /// <summary>
        /// Same layout as WriteStringAttribute, but the integer is written through ToString with no
        /// quoting.
        /// </summary>
        internal virtual void WriteNumericAttribute(string key, int val, UiTransWriter output, Dictionary<string, object> configData)
        {
            string keyCol = output.GetVariable(GetVariableName());
            output.WriteLine();
            output.WriteString(keyCol);
            output.WriteAlternateSeparator();
            output.WriteString(key);
            output.WriteTypeSeparator();
            output.WriteString(val.ToString());
            output.WriteSemicolon();
        }

        internal virtual void WriteTemplateBinding(UiTransWriter output, Dictionary<string, object> configData)
        {
            // One call writes to two places. The plain stream, output.plainWriter, gets an access
            // modifier, the variable name and a semicolon. The main stream gets the name, a type
            // separator and GetValueText as a return expression.
            string keyCol = output.GetVariable(GetVariableName());
            output.plainWriter.WriteLine();
            output.plainWriter.WriteAccessModifier();
            output.plainWriter.WriteString(keyCol);
            output.plainWriter.WriteSemicolon();
            output.WriteLine();
            output.WriteString(keyCol);
            output.WriteTypeSeparator();
            output.WriteReturnExpression(GetValueText(), null, null);
        }

        /// <summary>
        /// 针对某些语言的对象特殊处理
        /// </summary>
        internal virtual string GetTargetTag()
        {
            // Picks the base tag by language. FitHtml and every language not listed share
            // ResourceKeys.ajxi. For ReactNativeHtml, AddModuleOutput registers ResourceKeys.amcf
            // in the context's Outputs, where the first registration wins, and returns the same
            // key, so the tag and its import stay in step.
            if (GetTransContext().Language == DallaRen.LanguageType.FitHtml)
            {
                return ResourceKeys.ajxi();
            }
            else if (GetTransContext().Language == DallaRen.LanguageType.ReactNativeHtml)
            {
                return AddModuleOutput(ResourceKeys.amcf());
            }
            else if (GetTransContext().Language == DallaRen.LanguageType.WeiXinHtml)
            {
                return ResourceKeys.ausv();
            }
            else if (GetTransContext().Language == DallaRen.LanguageType.WinWPF)
            {
                return ResourceKeys.bjog();
            }
            else
            {
                return ResourceKeys.ajxi();
            }
        }

        /// <summary>
        /// 针对某些语言的特别变量处理
        /// </summary>
        /// <returns></returns>
        internal virtual string GetNodeTag()
        {
            // In IsVueMode a tag that already starts with an upper-case letter is returned as is.
            // Otherwise TagTagMap is consulted, but its mapping is applied only for
            // ReactNativeHtml; other languages keep the lower-case tag when it is a map key. A tag
            // missing from the map gets an upper-case first letter, so "view" would become "View".
            if (IsVueMode())
            {
                string _value = GetTargetTag();
                if (char.IsUpper(_value[0]))
                {
                    return _value;
                }
                var isReactNative = ToJsonText() == DallaRen.LanguageType.ReactNativeHtml;
                if (TagTagMap.ContainsKey(_value))
                {
                    if (isReactNative)
                    {
                        return TagTagMap[_value];
                    }
                    else
                    {
                        return _value;
                    }
                }
                else
                {
                    return CaseConverter.UpperFirstLetter(GetTargetTag());
                }
            }
            else
            {
                return GetTargetTag();
            }
        }

        internal virtual void WriteLoopBody(UiTransWriter output, Dictionary<string, object> configData)
        {
            // Picks a unique variable name based on GetNodeTag through the writer's NameGenerator
            // and stores it as variableName. WriteNode runs this before WriteVariableDeclaration
            // on the Winform path.
            HasBinding(output.NameGenerator.GetUniqueNameFromOne(GetNodeTag()));
        }

        internal virtual void WriteClose(UiTransWriter output, Dictionary<string, object> configData)
        {
            // The isEnabled guard repeats the one in WriteNode, so an override or a direct call
            // still writes no closing tag for a self-closed node. The closing tag is built from
            // three virtual pieces, so a subclass can replace any one of them.
            if (isEnabled)
            {
                WriteOpenTag(output);
                WriteTagName(output);
                WriteEndTag(output);
            }
        }

        internal virtual void WriteOpenTag(UiTransWriter output)
        {
            output.WriteText(ResourceKeys.ajtu());
        }

        internal virtual void WriteTagName(UiTransWriter output)
        {
            output.WriteText(GetNodeTag());
        }

        internal virtual void WriteEndTag(UiTransWriter output)
        {
            output.WriteText(ResourceKeys.aihj());
        }

        internal virtual void WriteSelfClose(UiTransWriter output)
        {
            output.WriteText(ResourceKeys.bjnr());
        }

        internal virtual void WriteTextContent(UiTransWriter output)
        {
            output.WriteText(ResourceKeys.aihh());
        }

        /// <summary>
        /// 节点的核心输出
        /// </summary>
        /// <param name="output"></param>
        /// <param name="configData"></param>
        internal virtual void WriteElement(UiTransWriter output, Dictionary<string, object> configData)
        {
            // Writes the opening tag: WriteTextContent's leading text, then the tag name, a header
            // hook, the bound attributes and the custom attributes. A node with a closing tag ends
            // with WriteEndTag and returns. Otherwise WriteSelfClose ends it, and WriteNode then
            // skips the children and the closing tag.
            WriteTextContent(output);
            WriteTagName(output);
            WriteHeaderHook(output, configData);
            WriteBindAttributes(output, configData);
            WriteCustomAttributes(output, configData);
            if (isEnabled)
            {
                WriteEndTag(output);
                return;
            }
            WriteSelfClose(output);
        }

        /// <summary>
        /// Empty hook between the tag name and the bound attributes, for subclasses.
        /// </summary>
        internal virtual void WriteHeaderHook(UiTransWriter output, Dictionary<string, object> configData)
        {
        }

        /// <summary>
        /// Empty hook written after the bound and layout attributes, for subclass-specific
        /// attributes.
        /// </summary>
        internal virtual void WriteCustomAttributes(UiTransWriter output, Dictionary<string, object> configData)
        {
        }

        /// <summary>
        /// Writes each binding that passes the prefix test, then builds the class and style output.
        /// WriteBinding may write nothing and instead move a binding into pendingNames,
        /// removedNames, KeyName or ValueText, which the two TransLayout methods read. Those calls
        /// therefore have to come after this loop.
        /// </summary>
        internal virtual void WriteBindAttributes(UiTransWriter output, Dictionary<string, object> configData)
        {
            List<string> all_tag_class;
            List<string> all_tag_style;
            foreach (string key in bindings.Keys)
            {
                // Keys starting with ResourceKeys.bjoh are left out, except under WeiXinHtml,
                // which writes them like any other binding.
                if (!key.StartsWith(ResourceKeys.bjoh()) || GetTransContext().Language == DallaRen.LanguageType.WeiXinHtml)
                {
                    BindingEntry attr = bindings[key];
                    // List bindings that WriteControlFlow did not remove are written as loop
                    // attributes. WriteControlFlow runs only in IsVueMode.
                    if (attr.Kind == DatasBindingType.List)
                    {
                        WriteForAttributes(attr, output, configData);
                    }
                    else
                    {
                        WriteBinding(attr, output, configData);
                    }
                }
            }
            // Class is resolved before style. As written here, both methods write their own
            // attributes and return empty lists outside IsVueMode. In IsVueMode they write nothing
            // and return expression fragments, which are merged below.
            all_tag_class = TransLayoutBindClassAttribute(output, configData);
            all_tag_style = TransLayoutBindStyleAttribute(output, configData);
            if (IsVueMode())
            {
                // Style fragments are appended to the class fragments, and all of them go under
                // ResourceKeys.ajvd as one brace attribute. Two or more are joined with commas
                // inside ResourceKeys.ajzs and ResourceKeys.apxo, a single one is written bare,
                // and none writes nothing. One class fragment plus one style fragment gives a
                // count of 2 and takes the joined form.
                all_tag_class.AddRange(all_tag_style);
                if (all_tag_class.Count > 1)
                {
                    WriteSpace(output);
                    WriteBraceAttribute(ResourceKeys.ajvd(), ResourceKeys.ajzs() + string.Join(',', all_tag_class) + ResourceKeys.apxo(), output, configData);
                }
                else if (all_tag_class.Count == 1)
                {
                    WriteSpace(output);
                    WriteBraceAttribute(ResourceKeys.ajvd(), all_tag_class[0], output, configData);
                }
            }
        }

        /// <summary>
        /// 执行为节点Tag指定Tag的样式信息
        /// </summary>
        /// <param name="outhtml"></param>
        /// <param name="configData"></param>
        protected virtual List<string> TransLayoutBindStyleAttribute(UiTransWriter outhtml, Dictionary<string, object> configData)
        {
            // Must run first. Outside IsVueMode it may move KeyName entries into removedNames,
            // which the rest of this method reads, and it rewrites KeyName itself.
            List<string> combscript = TransWeiXinStyle2Bindlist();

            // Holds the style text for output outside IsVueMode. It stays at this starting value
            // when removedNames is empty.
            string allstyle = ResourceKeys.ahpr();
            if (IsVueMode())
            {
                // Each removedNames entry becomes one fragment. An entry wrapped in
                // ResourceKeys.aiyn and ResourceKeys.ahoy is read as comma-separated key:value
                // pairs split at the first colon. Pairs whose colon is missing or at position 0
                // are dropped, keys are camel-cased, values are converted by VueXcxToJsxParser in
                // style mode, and the remaining pairs are wrapped again as one fragment. Any other
                // entry is converted whole and wrapped in ResourceKeys.bjoi and ResourceKeys.aixb.
                if (removedNames.Count > 0)
                {
                    foreach (string tr in removedNames)
                    {
                        var transtyle = tr.Trim();
                        if (!string.IsNullOrEmpty(transtyle))
                        {
                            if (transtyle.StartsWith(ResourceKeys.aiyn()) && transtyle.EndsWith(ResourceKeys.ahoy()))
                            {
                                var vstyots = new List<string>();
                                foreach (string ctr in transtyle.Substring(ResourceKeys.aiyn().Length, transtyle.Length - ResourceKeys.aiyn().Length - ResourceKeys.ahoy().Length).Split(','))
                                {
                                    var icc = ctr.IndexOf(':');
                                    if (icc > 0)
                                    {
                                        var skey = ctr.Substring(0, icc);
                                        var sval = ctr.Substring(icc + 1);
                                        var transsstyle = new VueXcxToJsxParser() { IsParserStyle = true, ScopeVariableInfoDic = GetTransContext().ScopeVariables }.Trans(TrunsJsxType.VueProp, sval, GetTransContext().Lines);
                                        var czls = CssNameConverter.ToCamelCase(skey);
                                        vstyots.Add(czls + ResourceKeys.aiyi() + transsstyle);
                                    }
                                }
                                // If every pair was dropped, no fragment is added for that entry.
                                if (vstyots.Count > 0)
                                {
                                    combscript.Add(ResourceKeys.aiyn() + string.Join(',', vstyots) + ResourceKeys.ahoy());
                                }
                            }
                            else
                            {
                                string valout = new VueXcxToJsxParser() { IsParserStyle = true, ScopeVariableInfoDic = GetTransContext().ScopeVariables }.Trans(TrunsJsxType.VueProp, transtyle, GetTransContext().Lines);
                                combscript.Add(ResourceKeys.bjoi() + valout + ResourceKeys.aixb());
                            }
                        }
                    }
                }
            }
            else
            {
                // Outside IsVueMode the entries go through Trans2WeixinStyle. With two or more,
                // WeiXinHtml joins them with ResourceKeys.aiyq, and other languages join them with
                // ResourceKeys.aixa inside ResourceKeys.bjoj and ResourceKeys.apxo. With one,
                // WeiXinHtml appends it directly and other languages append it after
                // ResourceKeys.aiym.
                if (removedNames.Count > 1)
                {
                    var blescriot = Trans2WeixinStyle(removedNames);
                    if (GetTransContext().Language == DallaRen.LanguageType.WeiXinHtml)
                    {
                        allstyle = string.Join(ResourceKeys.aiyq(), blescriot) ?? ResourceKeys.ahpr();
                    }
                    else
                    {
                        allstyle = ResourceKeys.bjoj() + string.Join(ResourceKeys.aixa(), blescriot) + ResourceKeys.apxo();
                    }
                }
                else if (removedNames.Count == 1)
                {
                    var blescriot = Trans2WeixinStyle(removedNames);
                    if (GetTransContext().Language == DallaRen.LanguageType.WeiXinHtml)
                    {
                        allstyle += blescriot[0];
                    }
                    else
                    {
                        allstyle = allstyle + ResourceKeys.aiym() + blescriot[0];
                    }
                }
            }
            // Attributes are written only outside IsVueMode. WeiXinHtml puts KeyName and the style
            // text together in one ResourceKeys.ajvd attribute, KeyName first with
            // ResourceKeys.aiym between them. Other languages write KeyName under
            // ResourceKeys.ajvd and the style text under ResourceKeys.bjok as two separate
            // attributes, each only when non-empty.
            if (!IsVueMode())
            {
                //放到普通属性中
                if (GetTransContext().Language == DallaRen.LanguageType.WeiXinHtml)
                {
                    if (!string.IsNullOrEmpty(GetKeyName()) || !string.IsNullOrEmpty(allstyle))
                    {
                        WriteSpace(outhtml);
                        string allscript = allstyle;
                        if (!string.IsNullOrEmpty(GetKeyName()))
                        {
                            allscript = GetKeyName() + ResourceKeys.aiym() + allscript;
                        }
                        WriteNonEmptyAttribute(ResourceKeys.ajvd(), allscript, outhtml, configData);
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(GetKeyName()))
                    {
                        WriteSpace(outhtml);
                        WriteNonEmptyAttribute(ResourceKeys.ajvd(), GetKeyName(), outhtml, configData);
                    }
                    if (!string.IsNullOrEmpty(allstyle))
                    {
                        WriteSpace(outhtml);
                        WriteNonEmptyAttribute(ResourceKeys.bjok(), allstyle, outhtml, configData);
                    }
                }
            }
            // Outside IsVueMode this list is empty, since TransWeiXinStyle2Bindlist adds entries
            // only in IsVueMode and the branch above adds none.
            return combscript;
        }

        /// <summary>
        /// 将微信的bind值转换为绑定列表
        /// </summary>
        /// <returns></returns>
        protected List<string> TransWeiXinStyle2Bindlist()
        {
            // __outslist collects the fragments returned to the caller. vvqlis collects key:value
            // pairs that are combined into one wrapped fragment at the end.
            var __outslist = new List<string>();
            var vvqlis = new List<string>();
            // Does nothing under WeiXinHtml or when KeyName is empty. Outside IsVueMode it also
            // needs KeyName to contain both ResourceKeys.aqcf and ResourceKeys.aqcg; otherwise
            // KeyName is left as it is.
            if (GetTransContext().Language != DallaRen.LanguageType.WeiXinHtml && !string.IsNullOrEmpty(GetKeyName()))
            {
                if (IsVueMode() || (!IsVueMode() && GetKeyName().Contains(ResourceKeys.aqcf()) && GetKeyName().Contains(ResourceKeys.aqcg())))
                {
                    var finalvql = new List<string>();
                    // KeyName is split on ';', and each entry is split at its first ':'. A value
                    // containing both markers is moved: in IsVueMode it is converted and added to
                    // vvqlis; otherwise TransWeiXinBind2VueBind rewrites it and it is pushed onto
                    // removedNames as a wrapped key:value entry for TransLayoutBindStyleAttribute.
                    // In IsVueMode plain values are moved too, quoted with ResourceKeys.aiyr.
                    var vvqs = GetKeyName().Split(';');
                    foreach (var vq in vvqs)
                    {
                        var _needmove = false;
                        var vindex = vq.IndexOf(':');
                        if (vindex > 0)
                        {
                            var vkey = vq.Substring(0, vindex);
                            var vsvalue = vq.Substring(vindex + 1);
                            if (vsvalue.Contains(ResourceKeys.aqcf()) && vsvalue.Contains(ResourceKeys.aqcg()))
                            {
                                var realkey = CssNameConverter.ToCamelCase(vkey);

                                if (IsVueMode())
                                {
                                    var transsstyle = new VueXcxToJsxParser() { IsParserStyle = true, ScopeVariableInfoDic = GetTransContext().ScopeVariables }.Trans(TrunsJsxType.XcxProp, vsvalue, GetTransContext().Lines);
                                    vvqlis.Add(realkey + ResourceKeys.aiyi() + transsstyle);
                                }
                                else
                                {
                                    var transstyle = TransWeiXinBind2VueBind(vsvalue, true);
                                    removedNames.Add(ResourceKeys.aiyn() + realkey + ResourceKeys.aiyi() + transstyle + ResourceKeys.ahoy());
                                }
                                _needmove = true;
                            }
                            else
                            {
                                if (IsVueMode())
                                {
                                    var realkey = CssNameConverter.ToCamelCase(vkey);
                                    var transsstyle = ResourceKeys.aiyr() + vsvalue + ResourceKeys.aiyr();
                                    vvqlis.Add(realkey + ResourceKeys.aiyi() + transsstyle);
                                    _needmove = true;
                                }
                            }
                        }

                        // Handles entries that were not moved. In IsVueMode an entry containing
                        // '|' goes through __trans2wxbind, and any other entry is wrapped with
                        // ResourceKeys.bjol, ResourceKeys.bjom and ResourceKeys.aixb. Outside
                        // IsVueMode the entry is kept in KeyName. Whitespace-only entries are
                        // dropped in both modes.
                        if (!_needmove)
                        {
                            var vitem_value = vq.Trim();
                            if (!string.IsNullOrEmpty(vitem_value))
                            {
                                if (IsVueMode())
                                {
                                    if (vitem_value.Contains('|'))
                                    {
                                        var vtransitemvalue = __trans2wxbind(vitem_value);
                                        __outslist.Add(vtransitemvalue);
                                    }
                                    else
                                    {
                                        var v_prop_name = ResourceKeys.bjol();
                                        __outslist.Add(v_prop_name + ResourceKeys.bjom() + vitem_value + ResourceKeys.aixb());
                                    }
                                }
                                else
                                {
                                    finalvql.Add(vq);
                                }
                            }
                        }
                    }
                    // KeyName is rebuilt from the kept entries, joined with ResourceKeys.aiyq. In
                    // IsVueMode nothing is kept, so KeyName becomes empty. Outside IsVueMode, for
                    // KeyName "a:1;b:X" where only X contains both markers, "b:X" moves to
                    // removedNames and KeyName becomes "a:1".
                    SetKeyName(string.Join(ResourceKeys.aiyq(), finalvql));
                }
            }

            // All pairs gathered in vvqlis become a single fragment, joined by commas and wrapped
            // in ResourceKeys.aiyn and ResourceKeys.ahoy.
            if (vvqlis.Count > 0)
            {
                __outslist.Add(ResourceKeys.aiyn() + string.Join(',', vvqlis) + ResourceKeys.ahoy());
            }
            return __outslist;
        }

        /// <summary>
        /// 替代的方法，可以被重构，尽量使多处室用且独立
        /// </summary>
        /// <param name="val"></param>
        /// <param name="replaceDot"></param>
        /// <returns></returns>
        protected string TransWeiXinBind2VueBind(string val, bool replaceDot)
        {
            // Only values that contain both ResourceKeys.aqcf and ResourceKeys.aqcg are rewritten;
            // anything else, null included, comes back unchanged. With replaceDot, inner
            // ResourceKeys.aiyr occurrences are first turned into ResourceKeys.akai, so afterwards
            // only the added wrapping uses ResourceKeys.aiyr.
            if (val != null && val.Contains(ResourceKeys.aqcf()) && val.Contains(ResourceKeys.aqcg()))
            {
                if (replaceDot)
                {
                    val = val.Replace(ResourceKeys.aiyr(), ResourceKeys.akai());
                }
                val = val.Trim();
                // The markers are replaced by ResourceKeys.bjon and ResourceKeys.bjoo, and the
                // whole value is then wrapped in ResourceKeys.aiyr. A value starting with
                // ResourceKeys.bjop loses its first three characters, and one ending with
                // ResourceKeys.bjoq loses its last three.
                val = val.Replace(ResourceKeys.aqcg(), ResourceKeys.bjon());
                val = val.Replace(ResourceKeys.aqcf(), ResourceKeys.bjoo());
                val = ResourceKeys.aiyr() + val + ResourceKeys.aiyr();
                if (val.StartsWith(ResourceKeys.bjop()))
                {
                    val = val.Substring(3);
                }

                if (val.EndsWith(ResourceKeys.bjoq()))
                {
                    val = val.Substring(0, val.Length - 3);
                }
                return val;
            }
            else
            {
                return val;
            }
        }

        /// <summary>
        /// 将div节点style转换为微信的class格式
        /// </summary>
        /// <param name="BindStylesList"></param>
        /// <returns></returns>
        protected List<string> Trans2WeixinStyle(List<string> BindStylesList)
        {
            // Turns each style entry into one class-list item. An entry counts as bound when its
            // trimmed form starts with ResourceKeys.aiyn and ends with ResourceKeys.ahoy. Braces
            // and spaces are then trimmed from both ends of the original entry before any
            // splitting.
            var tclass = new List<string>();
            foreach (string styleTag in BindStylesList)
            {
                bool isvueBind = false;
                string styleTags = styleTag.Trim();
                if (styleTags.StartsWith(ResourceKeys.aiyn()) && styleTags.EndsWith(ResourceKeys.ahoy()))
                {
                    isvueBind = true;
                }
                styleTags = styleTag.Trim(new[] { '{', '}', ' ' });

                // Comma lists: each part goes through __trans2wxbind. The results are joined with
                // ResourceKeys.aiyq under WeiXinHtml, or with ResourceKeys.aixa inside
                // ResourceKeys.aiyn and ResourceKeys.ahoy elsewhere. The comma test comes first,
                // so a bound entry with commas takes this branch whatever isvueBind says.
                if (styleTags.Contains(','))
                {
                    var iftarr = styleTags.Split(',');
                    var newiftarr = new List<string>();
                    Array.ForEach(iftarr, c =>
                    {
                        var sexprt = __trans2wxbind(c, true);
                        newiftarr.Add(sexprt);
                    });
                    if (GetTransContext().Language == DallaRen.LanguageType.WeiXinHtml)
                    {
                        tclass.Add(string.Join(ResourceKeys.aiyq(), newiftarr));
                    }
                    else
                    {
                        tclass.Add(ResourceKeys.aiyn() + string.Join(ResourceKeys.aixa(), newiftarr) + ResourceKeys.ahoy());
                    }
                }
                else
                {
                    // A single bound entry is wrapped again outside WeiXinHtml. An unbound entry
                    // is converted without wrapping.
                    if (isvueBind)
                    {
                        if (GetTransContext().Language == DallaRen.LanguageType.WeiXinHtml)
                        {
                            tclass.Add(__trans2wxbind(styleTags, true) ?? ResourceKeys.ahpr());
                        }
                        else
                        {
                            tclass.Add(ResourceKeys.aiyn() + __trans2wxbind(styleTags, true) + ResourceKeys.ahoy());
                        }
                    }
                    else
                    {
                        tclass.Add(__trans2wxbind(styleTags, false));
                    }
                }
            }
            return tclass;
        }

        /// <summary>
        /// Splits at the first ':' into key and value, and any further colons stay in the value, so
        /// "a:b:c" gives key "a" and value "b:c". The value goes through __doFitXCXAdaptClzEvent.
        /// Under WeiXinHtml the key is normalised by EnsureCamelCase and framed with
        /// ResourceKeys.bjor and ResourceKeys.bjos; elsewhere key and value are joined with
        /// ResourceKeys.aiyi. Text without a colon goes to the one-argument overload, and under
        /// WeiXinHtml the result is wrapped in ResourceKeys.aqcf and ResourceKeys.aqcg.
        /// </summary>
        private string __trans2wxbind(string sourceCSSClass, bool isTrans)
        {
            if (sourceCSSClass.Contains(':'))
            {
                var key = sourceCSSClass.Split(':')[0];
                var val = sourceCSSClass.Substring(sourceCSSClass.IndexOf(':') + 1);
                val = __doFitXCXAdaptClzEvent(val);
                if (GetTransContext().Language == DallaRen.LanguageType.WeiXinHtml)
                {
                    key = EnsureCamelCase(key);
                    return key + ResourceKeys.bjor() + val + ResourceKeys.bjos();
                }
                else
                {
                    return key + ResourceKeys.aiyi() + val;
                }
            }
            else
            {
                if (GetTransContext().Language == DallaRen.LanguageType.WeiXinHtml)
                {
                    return ResourceKeys.aqcf() + __trans2wxbind(sourceCSSClass) + ResourceKeys.aqcg();
                }
                else
                {
                    return __trans2wxbind(sourceCSSClass);
                }
            }
        }

        private string __trans2wxbind(string val)
        {
            // Returns the input unchanged when it is null, empty or has no '|'. Otherwise it is
            // split on ResourceKeys.ajsj, and only a split into exactly two parts is looked at
            // further; every other shape is returned as it came.
            if (string.IsNullOrEmpty(val) || !val.Contains('|'))
            {
                return val;
            }

            string[] _tempcc = val.Split(ResourceKeys.ajsj(), StringSplitOptions.None);
            if (_tempcc.Length == 2)
            {
                var valout = _tempcc[1].Trim();
                // Only when the trimmed second part equals ResourceKeys.bjot or ResourceKeys.bjou
                // is the first part kept and framed by language: ResourceKeys.bjov and
                // ResourceKeys.aixb for WeiXinHtml or IsVueMode, ResourceKeys.ajzs and
                // ResourceKeys.apxo for UniAppHtml, and bare otherwise. The first part is not
                // trimmed, so spaces around it stay.
                if (valout == ResourceKeys.bjot() || valout == ResourceKeys.bjou())
                {
                    if (GetTransContext().Language == DallaRen.LanguageType.WeiXinHtml || IsVueMode())
                    {
                        return ResourceKeys.bjov() + _tempcc[0] + ResourceKeys.aixb();
                    }
                    else if (GetTransContext().Language == DallaRen.LanguageType.UniAppHtml)
                    {
                        return ResourceKeys.ajzs() + _tempcc[0] + ResourceKeys.apxo();
                    }
                    else
                    {
                        return _tempcc[0];
                    }
                }
            }

            return val;
        }

        /// <summary>
        /// 替换值
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        private string __doFitXCXAdaptClzEvent(string val)
        {
            // When the value contains ResourceKeys.bjow or ResourceKeys.bjox, it is split on both
            // and the delimiters are dropped. Whitespace-only pieces are skipped, and each
            // remaining piece gets a language suffix: ResourceKeys.bjoy for WeiXinHtml and
            // ResourceKeys.bjpb for other non-component output.
            var le_block = ResourceKeys.bjow();
            var ge_block = ResourceKeys.bjox();
            if (val.Contains(le_block) || val.Contains(ge_block))
            {
                var outstring = ResourceKeys.ahpr();
                var vvc = val.Split(new string[] { le_block, ge_block }, StringSplitOptions.RemoveEmptyEntries);
                foreach (var top_v in vvc)
                {
                    if (!string.IsNullOrWhiteSpace(top_v))
                    {
                        if (GetTransContext().Language == DallaRen.LanguageType.WeiXinHtml)
                        {
                            outstring = outstring + top_v + ResourceKeys.bjoy();
                        }
                        else if (GetTransContext().IsComponentHtml)
                        {
                            // For component HTML, ResourceKeys.bjoz goes just before the last '+'
                            // when that '+' is after the first character, and otherwise at the
                            // end; ResourceKeys.bjpa follows. For a piece "a+b" the last '+' is at
                            // index 1, so the insert lands between "a" and "+b".
                            var _in = top_v;
                            int sindx = top_v.LastIndexOf('+');
                            if (sindx > 0)
                            {
                                _in = _in.Insert(sindx, ResourceKeys.bjoz());
                            }
                            else
                            {
                                _in += ResourceKeys.bjoz();
                            }
                            outstring = outstring + _in + ResourceKeys.bjpa();
                        }
                        else
                        {
                            outstring = outstring + top_v + ResourceKeys.bjpb();
                        }
                    }
                }
                return outstring;
            }
            else
            {
                return val;
            }
        }

        protected List<string> TransLayoutBindClassAttribute(UiTransWriter outhtml, Dictionary<string, object> configData)
        {
            // Must run first. Outside IsVueMode it may move ValueText tokens into pendingNames and
            // rewrite ValueText.
            List<string> combscript = __trans_bind_class_script();
            string allclazz = ResourceKeys.ahpr();
            // _listCls starts as the same list object as pendingNames. Only WeiXinHtml replaces it
            // with a converted copy, and pendingNames itself is left unchanged.
            List<string> _listCls = pendingNames;
            if (IsVueMode())
            {
                // In IsVueMode each pendingNames entry becomes fragments wrapped in
                // ResourceKeys.bjpc and ResourceKeys.apzl. An entry wrapped in ResourceKeys.ajzs
                // and ResourceKeys.apxo loses its first and last character, and each comma part is
                // converted separately, with empty parts skipped. Any other entry is converted
                // whole by VueXcxToJsxParser in class mode.
                foreach (string tr in pendingNames)
                {
                    var transtyle = tr.Trim();
                    if (!string.IsNullOrEmpty(transtyle))
                    {
                        if (transtyle.StartsWith(ResourceKeys.ajzs()) && transtyle.EndsWith(ResourceKeys.apxo()))
                        {
                            var vital = transtyle.Substring(1, transtyle.Length - 2);
                            foreach (var v in vital.Split(','))
                            {
                                var dv = v.Trim();
                                if (!string.IsNullOrEmpty(dv))
                                {
                                    var transsstyle = new VueXcxToJsxParser() { ScopeVariableInfoDic = GetTransContext().ScopeVariables, IsClassStyle = true }.Trans(TrunsJsxType.VueProp, dv, GetTransContext().Lines);
                                    combscript.Add(ResourceKeys.bjpc() + transsstyle + ResourceKeys.apzl());
                                }
                            }
                        }
                        else
                        {
                            var transsstyle = new VueXcxToJsxParser() { ScopeVariableInfoDic = GetTransContext().ScopeVariables, IsClassStyle = true }.Trans(TrunsJsxType.VueProp, transtyle, GetTransContext().Lines);
                            combscript.Add(ResourceKeys.bjpc() + transsstyle + ResourceKeys.apzl());
                        }
                    }
                }
            }
            else
            {
                if (GetTransContext().Language == DallaRen.LanguageType.WeiXinHtml)
                {
                    _listCls = __trans2wxbindcls(pendingNames, outhtml, configData);
                }

                // Outside IsVueMode the list becomes one class string. Two or more items are
                // joined with ResourceKeys.bjpe inside ResourceKeys.bjpd and ResourceKeys.aqcg for
                // WeiXinHtml, or with ResourceKeys.aixa inside ResourceKeys.bjoj and
                // ResourceKeys.apxo elsewhere. A single item is framed the WeiXinHtml way or the
                // native-HTML way, or otherwise just appended after ResourceKeys.aiym.
                if (_listCls.Count > 1)
                {
                    if (GetTransContext().Language == DallaRen.LanguageType.WeiXinHtml)
                    {
                        allclazz = ResourceKeys.bjpd() + string.Join(ResourceKeys.bjpe(), _listCls) + ResourceKeys.aqcg();
                    }
                    else
                    {
                        allclazz = ResourceKeys.bjoj() + string.Join(ResourceKeys.aixa(), _listCls) + ResourceKeys.apxo();
                    }
                }
                else if (_listCls.Count == 1)
                {
                    if (GetTransContext().Language == DallaRen.LanguageType.WeiXinHtml)
                    {
                        allclazz = allclazz + ResourceKeys.bjpd() + _listCls[0] + ResourceKeys.aqcg();
                    }
                    else if (GetTransContext().IsNativeHtml)
                    {
                        allclazz = allclazz + ResourceKeys.bjoj() + _listCls[0] + ResourceKeys.apxo();
                    }
                    else
                    {
                        allclazz = allclazz + ResourceKeys.aiym() + _listCls[0];
                    }
                }
                //存在两个级别的class
                if (GetTransContext().Language == DallaRen.LanguageType.WeiXinHtml)
                {
                    // WeiXinHtml writes ValueText and the built class string together under
                    // ResourceKeys.ahva, separated by ResourceKeys.aiym, when either one is
                    // non-empty. Other languages write ValueText under ResourceKeys.ahva and the
                    // class string under ResourceKeys.bjpf as two attributes, each only when
                    // non-empty.
                    if (!string.IsNullOrEmpty(GetValueText()) || !string.IsNullOrEmpty(allclazz))
                    {
                        WriteSpace(outhtml);
                        WritePlainAttribute(ResourceKeys.ahva(), GetValueText() + ResourceKeys.aiym() + allclazz, outhtml, configData);
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(GetValueText()))
                    {
                        WriteSpace(outhtml);
                        WritePlainAttribute(ResourceKeys.ahva(), GetValueText(), outhtml, configData);
                    }
                    if (!string.IsNullOrEmpty(allclazz))
                    {
                        WriteSpace(outhtml);
                        WritePlainAttribute(ResourceKeys.bjpf(), allclazz, outhtml, configData);
                    }
                }
            }
            // Non-empty only in IsVueMode. Outside it, nothing is added to this list either here
            // or in __trans_bind_class_script.
            return combscript;
        }

        private List<string> __trans_bind_class_script()
        {
            var __outslist = new List<string>();
            // Does for ValueText what TransWeiXinStyle2Bindlist does for KeyName. It is skipped
            // under WeiXinHtml or when ValueText is empty, and outside IsVueMode also unless
            // ValueText holds both ResourceKeys.aqcf and ResourceKeys.aqcg.
            if (GetTransContext().Language != DallaRen.LanguageType.WeiXinHtml && !string.IsNullOrEmpty(GetValueText()))
            {
                if (IsVueMode() || (!IsVueMode() && GetValueText().Contains(ResourceKeys.aqcf()) && GetValueText().Contains(ResourceKeys.aqcg())))
                {
                    var finalCSS = new List<string>();
                    // ValueText is split on single spaces, and empty tokens from repeated spaces
                    // are skipped. A token containing both markers is, in IsVueMode, wrapped in
                    // the markers again and converted into a ResourceKeys.bjpc/apzl fragment;
                    // otherwise TransWeiXinBind2VueBind turns it into a pendingNames entry. Plain
                    // tokens become fragments in IsVueMode and are kept otherwise.
                    var vvqcss = GetValueText().Split(' ');
                    foreach (var _c in vvqcss)
                    {
                        if (!string.IsNullOrEmpty(_c))
                        {
                            if (_c.Contains(ResourceKeys.aqcf()) && _c.Contains(ResourceKeys.aqcg()))
                            {
                                if (IsVueMode())
                                {
                                    var transsstyle = new VueXcxToJsxParser() { ScopeVariableInfoDic = GetTransContext().ScopeVariables, IsClassStyle = true }.Trans(TrunsJsxType.XcxProp, ResourceKeys.aqcf() + _c + ResourceKeys.aqcg(), GetTransContext().Lines);
                                    __outslist.Add(ResourceKeys.bjpc() + transsstyle + ResourceKeys.apzl());
                                }
                                else
                                {
                                    var newClazz = TransWeiXinBind2VueBind(_c, false);
                                    pendingNames.Add(newClazz);
                                }
                            }
                            else
                            {
                                if (IsVueMode())
                                {
                                    __outslist.Add(ResourceKeys.bjpc() + _c + ResourceKeys.apzl());
                                }
                                else
                                {
                                    finalCSS.Add(_c);
                                }
                            }
                        }
                    }

                    // ValueText keeps only the plain tokens, joined with ResourceKeys.aiym, which
                    // leaves it empty in IsVueMode. For ValueText "a X b" outside IsVueMode, with
                    // only X holding both markers, X moves to pendingNames and ValueText becomes
                    // "a" + ResourceKeys.aiym + "b".
                    SetValueText(string.Join(ResourceKeys.aiym(), finalCSS));
                }
            }

            return __outslist;
        }

        /// <summary>
        /// WeiXinHtml-only conversion of pendingNames into a new list. An entry wrapped in
        /// ResourceKeys.aiyn and ResourceKeys.ahoy loses its first and last character, and each
        /// comma part is converted; any other entry is converted whole. The comma parts are not
        /// trimmed.
        /// </summary>
        private List<string> __trans2wxbindcls(List<string> BindClasssList, UiTransWriter output, Dictionary<string, object> configData)
        {
            List<string> convertCodes = new List<string>();
            foreach (var _in in BindClasssList)
            {
                var tk = _in.Trim();
                if (tk.StartsWith(ResourceKeys.aiyn()) && tk.EndsWith(ResourceKeys.ahoy()))
                {
                    foreach (var v in tk.Substring(1, tk.Length - 2).Split(','))
                    {
                        convertCodes.Add(__doFitXCXAdaptClzOp(v));
                    }
                }
                else
                {
                    convertCodes.Add(__doFitXCXAdaptClzOp(tk));
                }
            }
            return convertCodes;
        }

        /// <summary>
        /// An entry containing '?' is returned unchanged. A key:value entry with exactly one colon
        /// is reordered so the value comes first: "on:flag" becomes "flag" + ResourceKeys.ajuf +
        /// "on" + ResourceKeys.bjpg. Entries with no colon or with more than one are returned as
        /// they are.
        /// </summary>
        private string __doFitXCXAdaptClzOp(string sourceCSSClass)
        {
            if (sourceCSSClass.Contains('?'))
            {
                return sourceCSSClass;
            }
            else if (sourceCSSClass.Contains(':'))
            {
                var keyval = sourceCSSClass.Split(':');
                if (keyval.Length == 2)
                {
                    return keyval[1] + ResourceKeys.ajuf() + keyval[0] + ResourceKeys.bjpg();
                }
                else
                {
                    return sourceCSSClass;
                }
            }
            else
            {
                return sourceCSSClass;
            }
        }

        /// <summary>
        /// Loop attributes for a List binding written in the attribute pass. Component, native and
        /// UniApp output write a ResourceKeys.avxq attribute that combines the item name, the
        /// optional format string and the path, plus a ResourceKeys.avxr attribute when there is a
        /// filter value. WeiXinHtml writes the path, item name, filter and format as separate
        /// attributes. Any other language writes nothing for the binding.
        /// </summary>
        private void WriteForAttributes(BindingEntry attr, UiTransWriter outhtml, Dictionary<string, object> configData)
        {
            if (GetTransContext().IsComponentHtml || GetTransContext().IsNativeHtml || GetTransContext().Language == DallaRen.LanguageType.UniAppHtml)
            {
                if (string.IsNullOrEmpty(attr.GetFormatString()))
                {
                    WriteSpace(outhtml);
                    WriteAttribute(ResourceKeys.avxq(), attr.GetItemName() + ResourceKeys.avxx() + attr.GetPath(), outhtml, configData, AttributeValueQuote.DoubleQuote);
                }
                else
                {
                    WriteSpace(outhtml);
                    WriteAttribute(ResourceKeys.avxq(), ResourceKeys.aiwz() + attr.GetItemName() + ResourceKeys.aixa() + attr.GetFormatString() + ResourceKeys.bjno() + attr.GetPath(), outhtml, configData, AttributeValueQuote.DoubleQuote);
                }
                if (!string.IsNullOrEmpty(attr.GetFilterValue()))
                {
                    WriteSpace(outhtml);
                    WriteAttribute(ResourceKeys.avxr(), attr.GetItemName() + ResourceKeys.aige() + attr.GetFilterValue(), outhtml, configData, AttributeValueQuote.DoubleQuote);
                }
            }
            else if (GetTransContext().Language == DallaRen.LanguageType.WeiXinHtml)
            {
                WriteSpace(outhtml);
                WriteAttribute(ResourceKeys.avxt(), ResourceKeys.aqcf() + attr.GetPath() + ResourceKeys.aqcg(), outhtml, configData, AttributeValueQuote.DoubleQuote);
                WriteSpace(outhtml);
                WriteAttribute(ResourceKeys.avxv(), attr.GetItemName(), outhtml, configData, AttributeValueQuote.DoubleQuote);
                if (!string.IsNullOrEmpty(attr.GetFilterValue()))
                {
                    WriteSpace(outhtml);
                    WriteAttribute(ResourceKeys.avxu(), attr.GetFilterValue(), outhtml, configData, AttributeValueQuote.DoubleQuote);
                }

                if (!string.IsNullOrEmpty(attr.GetFormatString()))
                {
                    WriteSpace(outhtml);
                    WriteAttribute(ResourceKeys.avxw(), attr.GetFormatString(), outhtml, configData, AttributeValueQuote.DoubleQuote);
                }
            }
        }

        /// <summary>
        /// 表达式中的单引用或者双引号内容转义
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        protected string EventConvert(string val)
        {
            // Returns its input unchanged. The tap, value, change and prefixed-event writers, and
            // the WriteBinding branch for event-like keys, all pass their value through here, so a
            // change here reaches every one of them.
            return val;
        }

        /// <summary>
        /// 属性输出
        /// </summary>
        /// <param name="attr"></param>
        /// <param name="outhtml"></param>
        /// <param name="configData"></param>
        internal virtual void WriteBinding(BindingEntry attr, UiTransWriter outhtml, Dictionary<string, object> configData)
        {
            // Dispatches on the binding name. The tests run in order and the first match wins, so
            // a name accepted by an earlier test never reaches a later branch. Several branches
            // write nothing and instead add to pendingNames, removedNames, ValueText or KeyName
            // for the TransLayout methods.
            if (LoadFromJsonText(attr.GetBindingName()))
            {
                WriteValueBinding(attr.GetBindingName(), attr.GetPath(), attr.Quote, outhtml, configData);
            }
            else if (SaveToFile(attr.GetBindingName()))
            {
                WriteChangeEvent(attr.GetBindingName(), attr.GetPath(), attr.Quote, outhtml, configData);
            }
            else if (AddEventBinding(attr.GetBindingName()))
            {
                WriteTapEvent(attr.GetBindingName(), attr.GetPath(), attr.Quote, outhtml, configData);
            }
            else if (attr.GetBindingName() == ResourceKeys.avxn() || attr.GetBindingName() == ResourceKeys.bjph() || attr.GetBindingName() == ResourceKeys.bjpi() || attr.GetBindingName() == ResourceKeys.bjig())
            {
                // For these keys, component and UniApp output in IsVueMode write an event
                // attribute under ResourceKeys.bjpj. Outside IsVueMode the name is prefixed with
                // the context's root element.
                var val = EventConvert(attr.GetPath());
                if (GetTransContext().IsComponentHtml || GetTransContext().Language == DallaRen.LanguageType.UniAppHtml)
                {
                    if (IsVueMode())
                    {
                        WriteEventAttribute(ResourceKeys.bjpj(), val, outhtml, configData);
                    }
                    else
                    {
                        WriteAttribute(GetTransContext().GetRootElement() + ResourceKeys.bjph(), val, outhtml, configData);
                    }
                }
                else if (GetTransContext().IsNativeHtml)
                {
                    WriteAttribute(ResourceKeys.avxp(), val, outhtml, configData);
                }
                else if (GetTransContext().Language == DallaRen.LanguageType.WeiXinHtml)
                {
                    WriteAttribute(ResourceKeys.bjig(), val, outhtml, configData);
                }
                else
                {
                    WriteAttribute(attr.GetBindingName(), val, outhtml, configData);
                }
            }
            else if (IsIfKey(attr.GetBindingName()))
            {
                // LoadFromFile strips the outer braces from condition values before they are
                // written, and the binding's original quote style is kept.
                WriteIfAttribute(attr.GetBindingName(), LoadFromFile(attr.GetPath()), attr.Quote, outhtml, configData);
            }
            else if (AddChangeBinding(attr.GetBindingName()))
            {
                WriteElseIfAttribute(attr.GetBindingName(), LoadFromFile(attr.GetPath()), attr.Quote, outhtml, configData);
            }
            else if (ConvertBindName(attr.GetBindingName()))
            {
                // Else carries no value, so a fixed ResourceKeys text for each language is written
                // straight to the output.
                if (GetTransContext().IsComponentHtml || GetTransContext().IsNativeHtml || GetTransContext().Language == DallaRen.LanguageType.UniAppHtml)
                {
                    outhtml.WriteString(ResourceKeys.bjpk());
                }
                else if (GetTransContext().Language == DallaRen.LanguageType.WeiXinHtml)
                {
                    outhtml.WriteString(ResourceKeys.bjpl());
                }
                else
                {
                    outhtml.WriteString(ResourceKeys.behi());
                }
            }
            else if (AddSourceBinding(attr.GetBindingName()))
            {
                if (GetTransContext().IsComponentHtml || GetTransContext().Language == DallaRen.LanguageType.UniAppHtml)
                {
                    WriteAttribute(ResourceKeys.bjpm(), attr.GetPath(), outhtml, configData);
                }
                else if (GetTransContext().Language == DallaRen.LanguageType.WeiXinHtml)
                {
                    WriteAttribute(ResourceKeys.bjpn(), ResourceKeys.aqcf() + attr.GetPath() + ResourceKeys.aqcg(), outhtml, configData);
                }
                else if (GetTransContext().IsNativeHtml)
                {
                    WriteAttribute(ResourceKeys.bjpo(), attr.GetPath(), outhtml, configData);
                }
                else
                {
                    WriteAttribute(attr.GetBindingName(), attr.GetPath(), outhtml, configData);
                }
            }
            else if (attr.GetBindingName() == ResourceKeys.bjnn() || attr.GetBindingName() == ResourceKeys.bjpp())
            {
                // In React output the path goes through TryAddReference, and the attribute is
                // written only when that call returns true, using the string it passes back.
                // UniAppHtml also writes the same path under a second key, ResourceKeys.ajwg.
                if (GetTransContext().IsReactHtml)
                {
                    string fors = ResourceKeys.ahpr();
                    if (GetTransContext().TryAddReference(attr.GetPath(), ref fors))
                    {
                        WriteBraceAttribute(ResourceKeys.bjnn(), fors, outhtml, configData);
                    }
                }
                else if (GetTransContext().IsComponentHtml || GetTransContext().Language == DallaRen.LanguageType.UniAppHtml || GetTransContext().IsNativeHtml)
                {
                    WriteAttribute(ResourceKeys.bjnn(), attr.GetPath(), outhtml, configData);
                    if (GetTransContext().Language == DallaRen.LanguageType.UniAppHtml)
                    {
                        WriteAttribute(ResourceKeys.ajwg(), attr.GetPath(), outhtml, configData);
                    }
                }
                else if (GetTransContext().Language == DallaRen.LanguageType.WeiXinHtml)
                {
                    WriteAttribute(ResourceKeys.ajwg(), attr.GetPath(), outhtml, configData);
                }
                else
                {
                    WriteAttribute(attr.GetBindingName(), attr.GetPath(), outhtml, configData);
                }
            }
            else if (attr.GetBindingName() == ResourceKeys.bjpf() || attr.GetBindingName() == ResourceKeys.bjpq() || attr.GetBindingName() == ResourceKeys.bjpr() || (attr.GetBindingName() == ResourceKeys.bjpr() && attr.Kind != DatasBindingType.Undefined))
            {
                // Added to pendingNames instead of being written. A filter value produces one
                // entry built from the path, item name and filter. A path containing both '[' and
                // ']' is split into several entries: "[a, b]" trims to "a, b" and yields "a" and "
                // b", with the leading space kept. Anything else is added as a single entry.
                if (!string.IsNullOrEmpty(attr.GetFilterValue()))
                {
                    string jsonstr = attr.GetPath() + ResourceKeys.bjps() + attr.GetItemName() + ResourceKeys.ahuc() + attr.GetFilterValue() + ResourceKeys.aiyr();
                    pendingNames.Add(jsonstr);
                }
                else if (attr.GetPath().Contains('[') && attr.GetPath().Contains(']'))
                {
                    string[] colobine = attr.GetPath().Trim().Trim('[', ']', ' ').Split(',');
                    pendingNames.AddRange(colobine);
                }
                else
                {
                    pendingNames.Add(attr.GetPath());
                }
            }
            else if (attr.GetBindingName() == ResourceKeys.ahva())
            {
                // The ValueText and KeyName branches append with ResourceKeys.aiym in between, so
                // repeated bindings add up instead of replacing each other. Starting from an empty
                // ValueText, the result begins with ResourceKeys.aiym.
                SetValueText(GetValueText() + ResourceKeys.aiym() + attr.GetPath());
            }
            else if (attr.GetBindingName() == ResourceKeys.bjok() || attr.GetBindingName() == ResourceKeys.bjpt() || attr.GetBindingName() == ResourceKeys.bjpu() || (attr.GetBindingName() == ResourceKeys.bjpu() && attr.Kind != DatasBindingType.Undefined))
            {
                // Style-like keys go to removedNames. A bracketed path is split the same way as in
                // the class case.
                if (attr.GetPath().Contains('[') && attr.GetPath().Contains(']'))
                {
                    string[] colobine = attr.GetPath().Trim().Trim('[', ']', ' ').Split(',');
                    removedNames.AddRange(colobine);
                }
                else
                {
                    removedNames.Add(attr.GetPath());
                }
            }
            else if (attr.GetBindingName() == ResourceKeys.ajvd())
            {
                SetKeyName(GetKeyName() + ResourceKeys.aiym() + attr.GetPath());
            }
            else if (attr.GetBindingName().StartsWith(ResourceKeys.avuo()) || attr.GetBindingName().StartsWith(ResourceKeys.apnz()) || attr.GetBindingName().StartsWith(ResourceKeys.bjns()))
            {
                // The event name is the binding name without its prefix: one character is dropped
                // when the name starts with ResourceKeys.apnz, and five otherwise.
                string realkey = attr.GetBindingName().StartsWith(ResourceKeys.apnz()) ? attr.GetBindingName().Substring(1) : attr.GetBindingName().Substring(5);
                WritePrefixedEvent(outhtml, realkey, attr.GetPath(), configData);
            }
            else if (attr.GetBindingName().StartsWith(ResourceKeys.avya()) || attr.GetBindingName().StartsWith(ResourceKeys.aiyi()))
            {
                // The attribute name is whatever follows the first ':'. When there is no ':',
                // IndexOf returns -1, so Substring(0) keeps the whole binding name.
                string realkey = attr.GetBindingName().Substring(attr.GetBindingName().IndexOf(':') + 1);
                if (GetTransContext().IsComponentHtml || GetTransContext().IsNativeHtml || GetTransContext().Language == DallaRen.LanguageType.UniAppHtml)
                {
                    // React output inside the component branch converts the path to JSX and writes
                    // a brace attribute. It returns early so the plain attribute below is not
                    // written as well.
                    if (GetTransContext().IsReactHtml)
                    {
                        WriteBraceAttribute(realkey, TransJsx(attr.GetPath(), TrunsJsxType.VueProp), outhtml, configData);
                        return;
                    }

                    WriteAttribute(ResourceKeys.aiyi() + realkey, attr.GetPath(), outhtml, configData);
                }
                else if (GetTransContext().Language == DallaRen.LanguageType.WeiXinHtml)
                {
                    WriteAttribute(realkey, ResourceKeys.aqcf() + attr.GetPath() + ResourceKeys.aqcg(), outhtml, configData);
                }
                else
                {
                    WriteAttribute(realkey, attr.GetPath(), outhtml, configData);
                }
            }
            else
            {
                // Any other name goes to WriteBoundValue, which decides by looking for the markers
                // in the value.
                WriteBoundValue(outhtml, attr.GetBindingName(), attr.GetPath(), configData);
            }
        }

        /// <summary>
        /// 专用的后台转换
        /// </summary>
        /// <param name="val"></param>
        /// <param name="uimodeType"></param>
        internal string TransJsx(string val, TrunsJsxType uimodeType)
        {
            // Creates a new VueXcxToJsxParser for each call, given the context's ScopeVariables
            // and Lines. Unlike the style and class conversions, it sets neither IsParserStyle nor
            // IsClassStyle.
            VueXcxToJsxParser leconvert = new VueXcxToJsxParser() { ScopeVariableInfoDic = GetTransContext().ScopeVariables };
            string valout = leconvert.Trans(uimodeType, val, GetTransContext().Lines);
            return valout;
        }

        /// <summary>
        /// 去除表达式外层的大括号
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        internal static string LoadFromFile(string code)
        {
            // Braces are stripped only when the code contains '}'. After whitespace is trimmed,
            // every trailing '}' and then every leading '{' is removed, and whitespace is trimmed
            // again, so "{{ x }}" becomes "x". Null, or text without '}', is returned unchanged.
            if (code != null && code.Contains('}'))
            {
                return code.Trim().Trim('}').Trim('{').Trim();
            }
            else
            {
                return code;
            }
        }

        internal virtual void WriteTapEvent(string key, string val, AttributeValueQuote _tagquot, UiTransWriter outhtml, Dictionary<string, object> configData)
        {
            // Chooses the event name by target. IsVueMode comes first, with ResourceKeys.bjpv as
            // an event attribute. Next come component output (root element + ResourceKeys.bjpw),
            // then native, WeiXinHtml and UniAppHtml, each with its own key. Any other language
            // keeps the original key.
            string _value = EventConvert(val);
            if (IsVueMode())
            {
                WriteEventAttribute(ResourceKeys.bjpv(), _value, outhtml, configData);
            }
            else if (GetTransContext().IsComponentHtml)
            {
                WriteAttribute(GetTransContext().GetRootElement() + ResourceKeys.bjpw(), _value, outhtml, configData);
            }
            else if (GetTransContext().IsNativeHtml)
            {
                WriteAttribute(ResourceKeys.bjpx(), _value, outhtml, configData);
            }
            else if (GetTransContext().Language == DallaRen.LanguageType.WeiXinHtml)
            {
                WriteAttribute(ResourceKeys.bjpy(), _value, outhtml, configData);
            }
            else if (GetTransContext().Language == DallaRen.LanguageType.UniAppHtml)
            {
                WriteAttribute(ResourceKeys.bjpz(), _value, outhtml, configData);
            }
            else
            {
                WriteAttribute(key, _value, outhtml, configData);
            }
        }

        internal virtual void WriteValueBinding(string key, string val, AttributeValueQuote _tagquot, UiTransWriter outhtml, Dictionary<string, object> configData)
        {
            string _value = EventConvert(val);
            // Component, native and UniApp output use an event attribute under ResourceKeys.bjqa
            // in IsVueMode, or a key prefixed with the root element otherwise. WeiXinHtml uses a
            // fixed key, and other languages keep the original key.
            if (GetTransContext().IsComponentHtml || GetTransContext().IsNativeHtml || GetTransContext().Language == DallaRen.LanguageType.UniAppHtml)
            {
                if (IsVueMode())
                {
                    WriteEventAttribute(ResourceKeys.bjqa(), _value, outhtml, configData);
                }
                else
                {
                    WriteAttribute(GetTransContext().GetRootElement() + ResourceKeys.bjnp(), _value, outhtml, configData);
                }
            }
            else if (GetTransContext().Language == DallaRen.LanguageType.WeiXinHtml)
            {
                WriteAttribute(ResourceKeys.avxl(), _value, outhtml, configData);
            }
            else
            {
                WriteAttribute(key, _value, outhtml, configData);
            }
        }

        internal virtual void WriteChangeEvent(string key, string val, AttributeValueQuote _tagquot, UiTransWriter outhtml, Dictionary<string, object> configData)
        {
            string _value = EventConvert(val);
            // Same branching as WriteValueBinding, with the same ResourceKeys.bjqa name in
            // IsVueMode. Only the root-element suffix and the WeiXinHtml key differ.
            if (GetTransContext().IsComponentHtml || GetTransContext().IsNativeHtml || GetTransContext().Language == DallaRen.LanguageType.UniAppHtml)
            {
                if (IsVueMode())
                {
                    WriteEventAttribute(ResourceKeys.bjqa(), _value, outhtml, configData);
                }
                else
                {
                    WriteAttribute(GetTransContext().GetRootElement() + ResourceKeys.bjqb(), _value, outhtml, configData);
                }
            }
            else if (GetTransContext().Language == DallaRen.LanguageType.WeiXinHtml)
            {
                WriteAttribute(ResourceKeys.avxm(), _value, outhtml, configData);
            }
            else
            {
                WriteAttribute(key, _value, outhtml, configData);
            }
        }

        internal virtual void WriteIfAttribute(string key, string val, AttributeValueQuote _tagquot, UiTransWriter outhtml, Dictionary<string, object> configData)
        {
            // Component, native and UniApp output write the bare value, and WeiXinHtml wraps it in
            // ResourceKeys.aqcf and ResourceKeys.aqcg. WriteElseIfAttribute below follows the same
            // pattern with its own keys.
            if (GetTransContext().IsComponentHtml || GetTransContext().IsNativeHtml || GetTransContext().Language == DallaRen.LanguageType.UniAppHtml)
            {
                WriteAttribute(ResourceKeys.bjpo(), val, outhtml, configData, _tagquot);
            }
            else if (GetTransContext().Language == DallaRen.LanguageType.WeiXinHtml)
            {
                WriteAttribute(ResourceKeys.bjpn(), ResourceKeys.aqcf() + val + ResourceKeys.aqcg(), outhtml, configData, _tagquot);
            }
            else
            {
                WriteAttribute(key, val, outhtml, configData, _tagquot);
            }
        }

        internal virtual void WriteElseIfAttribute(string key, string val, AttributeValueQuote _tagquot, UiTransWriter outhtml, Dictionary<string, object> configData)
        {
            if (GetTransContext().IsComponentHtml || GetTransContext().IsNativeHtml || GetTransContext().Language == DallaRen.LanguageType.UniAppHtml)
            {
                WriteAttribute(ResourceKeys.bjqd(), val, outhtml, configData, _tagquot);
            }
            else if (GetTransContext().Language == DallaRen.LanguageType.WeiXinHtml)
            {
                WriteAttribute(ResourceKeys.bjqe(), ResourceKeys.aqcf() + val + ResourceKeys.aqcg(), outhtml, configData, _tagquot);
            }
            else
            {
                WriteAttribute(key, val, outhtml, configData, _tagquot);
            }
        }

        internal virtual bool LoadFromJsonText(string key)
        {
            // The key tests below are plain equality checks against fixed ResourceKeys values.
            // Because they are virtual, a subclass can change which names fall into each category
            // of WriteBinding and WriteControlFlow.
            return key == ResourceKeys.bjqf() || key == ResourceKeys.bjnp() || key == ResourceKeys.bjqg() || key == ResourceKeys.avxl() || key == ResourceKeys.bjqh();
        }

        internal virtual bool SaveToFile(string key)
        {
            return key == ResourceKeys.bjqi() || key == ResourceKeys.bjqj() || key == ResourceKeys.bjqk() || key == ResourceKeys.bjql() || key == ResourceKeys.bjqm() || key == ResourceKeys.bjqn() || key == ResourceKeys.avxm() || key == ResourceKeys.bjqc() || key == ResourceKeys.bjqb();
        }

        internal virtual bool AddEventBinding(string key)
        {
            return IsPrefixedKey(key, ResourceKeys.awsv()) || IsPrefixedKey(key, ResourceKeys.ahwv()) || IsPrefixedKey(key, ResourceKeys.bjpw());
        }

        internal virtual bool IsPrefixedKey(string key, string val_attr_part)
        {
            // Matches val_attr_part behind any of four prefixes, but not on its own.
            // IsDirectiveKey below also accepts the bare name.
            return key == ResourceKeys.apnz() + val_attr_part || key == ResourceKeys.bjns() + val_attr_part || key == ResourceKeys.avxz() + val_attr_part || key == ResourceKeys.aiix() + val_attr_part;
        }

        internal virtual bool AddChangeBinding(string key)
        {
            return key == ResourceKeys.bjqo() || key == ResourceKeys.bjqp() || key == ResourceKeys.bjqq() || key == ResourceKeys.bjqr() || key == ResourceKeys.bjqs() || key == ResourceKeys.bjqd() || key == ResourceKeys.bjqe();
        }

        internal virtual bool IsIfKey(string key)
        {
            return key == ResourceKeys.bjqt() || key == ResourceKeys.ahvx() || key == ResourceKeys.bjqu() || key == ResourceKeys.bjpo() || key == ResourceKeys.bjpn();
        }

        internal virtual bool ConvertBindName(string key)
        {
            return key == ResourceKeys.bjqv() || key == ResourceKeys.ahvk() || key == ResourceKeys.bjqw() || key == ResourceKeys.bjqx() || key == ResourceKeys.bjqy();
        }

        internal virtual bool AddSourceBinding(string key)
        {
            return key == ResourceKeys.bjqz() || key == ResourceKeys.bjpm();
        }

        internal virtual bool AddVisibleBinding(string key)
        {
            return IsDirectiveKey(key, ResourceKeys.bjnn());
        }

        internal virtual bool IsForKey(string key)
        {
            return IsDirectiveKey(key, ResourceKeys.ajwg());
        }

        private bool IsDirectiveKey(string key, string val_attr_part)
        {
            // Accepts the bare name, or the name behind one of four prefixes.
            return key == ResourceKeys.apnz() + val_attr_part || key == val_attr_part || key == ResourceKeys.aiyi() + val_attr_part || key == ResourceKeys.avya() + val_attr_part || key == ResourceKeys.bjra() + val_attr_part;
        }

        internal virtual void MergeCondition(string condition)
        {
            // Folds an extra condition into the node's first if-key binding by stripping its
            // braces and appending ResourceKeys.ahwd plus the new condition. With no if-key
            // binding, the condition goes to AddDisplayBinding instead. For a path "{{a}}" and the
            // condition "b", the stored path becomes "a" + ResourceKeys.ahwd + "b".
            BindingEntry ifBinding = FindIfBinding();
            if (ifBinding == null)
            {
                AddDisplayBinding(condition);
                return;
            }
            string merged = LoadFromFile(ifBinding.GetPath());
            merged = merged + ResourceKeys.ahwd() + condition;
            ifBinding.SetPath(merged);
        }

        private BindingEntry FindIfBinding()
        {
            // Returns the first binding, in enumeration order, whose name IsIfKey accepts, or null
            // when there is none.
            foreach (string key in bindings.Keys)
            {
                BindingEntry itembind = bindings[key];
                if (IsIfKey(itembind.GetBindingName()))
                {
                    return itembind;
                }
            }
            return null;
        }

        internal virtual void WriteLanguageAttribute(UiTransWriter outhtml, string key, string val, Dictionary<string, object> configData, string languageKey, params DallaRen.LanguageType[] ifLanguages)
        {
            // Uses languageKey in place of the key when the current language is listed, then
            // writes through WriteBoundValue.
            if (IsLanguageIn(ifLanguages))
            {
                key = languageKey;
            }
            WriteBoundValue(outhtml, key, val, configData);
        }

        internal virtual void WriteLanguageAttribute(UiTransWriter outhtml, string key, string val, Dictionary<string, object> configData, string otherKey, DallaRen.LanguageType otherLanguage, string languageKey, params DallaRen.LanguageType[] ifLanguages)
        {
            // The listed languages take priority over otherLanguage. If neither applies, the
            // original key is used.
            if (IsLanguageIn(ifLanguages))
            {
                key = languageKey;
            }
            else if (GetTransContext().Language == otherLanguage)
            {
                key = otherKey;
            }
            WriteBoundValue(outhtml, key, val, configData);
        }

        internal virtual bool IsLanguageIn(params DallaRen.LanguageType[] ifLanguages)
        {
            // A null or empty list matches no language.
            if (ifLanguages == null || ifLanguages.Length == 0)
            {
                return false;
            }
            foreach (DallaRen.LanguageType language in ifLanguages)
            {
                if (language == GetTransContext().Language)
                {
                    return true;
                }
            }
            return false;
        }

        internal virtual void WriteBoundAttribute(string key, string val, UiTransWriter outhtml, Dictionary<string, object> configData)
        {
            WriteNonEmptyBoundValue(outhtml, key, val, configData);
        }

        internal virtual void WriteNonEmptyBoundValue(UiTransWriter outhtml, string key, string val, Dictionary<string, object> configData)
        {
            // Guards WriteBoundValue, which calls val.Contains and so needs a non-null value. Null
            // and empty values write nothing.
            if (!string.IsNullOrEmpty(val))
            {
                WriteBoundValue(outhtml, key, val, configData);
            }
        }

        internal virtual void WriteBoundValue(UiTransWriter outhtml, string key, string val, Dictionary<string, object> configData)
        {
            // A value holding both ResourceKeys.aqcf and ResourceKeys.aqcg is treated as a binding
            // expression. Component, native and UniApp output convert it: to JSX in a brace
            // attribute in IsVueMode, or through TransWeiXinBind2VueBind under a key prefixed with
            // ResourceKeys.aiyi otherwise. Every other case writes the key and value unchanged.
            if (val.Contains(ResourceKeys.aqcf()) && val.Contains(ResourceKeys.aqcg()))
            {
                if (GetTransContext().IsComponentHtml || GetTransContext().IsNativeHtml || GetTransContext().Language == DallaRen.LanguageType.UniAppHtml)
                {
                    if (IsVueMode())
                    {
                        WriteBraceAttribute(key, TransJsx(val, TrunsJsxType.XcxProp), outhtml, configData);
                    }
                    else
                    {
                        WriteAttribute(ResourceKeys.aiyi() + key, TransWeiXinBind2VueBind(val, true), outhtml, configData);
                    }
                }
                else
                {
                    WriteAttribute(key, val, outhtml, configData);
                }
            }
            else
            {
                WriteAttribute(key, val, outhtml, configData);
            }
        }

        internal virtual void WritePrefixedEvent(UiTransWriter outhtml, string key, string val, Dictionary<string, object> configData)
        {
            string _value = EventConvert(val);
            // Same routing as the value writers, except that WeiXinHtml puts ResourceKeys.avuo
            // back in front of the name that WriteBinding shortened.
            if (GetTransContext().IsComponentHtml || GetTransContext().IsNativeHtml || GetTransContext().Language == DallaRen.LanguageType.UniAppHtml)
            {
                if (IsVueMode())
                {
                    WriteEventAttribute(key, _value, outhtml, configData);
                }
                else
                {
                    WriteAttribute(GetTransContext().GetRootElement() + key, _value, outhtml, configData);
                }
            }
            else if (GetTransContext().Language == DallaRen.LanguageType.WeiXinHtml)
            {
                WriteAttribute(ResourceKeys.avuo() + key, _value, outhtml, configData);
            }
            else
            {
                WriteAttribute(key, _value, outhtml, configData);
            }
        }

        internal virtual bool IsEventKey(string key, string val_attr_part)
        {
            // Like IsPrefixedKey, but with ResourceKeys.avuo as the fourth prefix in place of
            // ResourceKeys.aiix.
            return key == ResourceKeys.apnz() + val_attr_part || key == ResourceKeys.bjns() + val_attr_part || key == ResourceKeys.avxz() + val_attr_part || key == ResourceKeys.avuo() + val_attr_part;
        }

        internal virtual bool IsBindKey(string key, string val_attr_part)
        {
            // Null-safe, and trims the key before comparing. Accepts the bare name and three
            // prefixed forms.
            if (string.IsNullOrEmpty(key))
            {
                return false;
            }
            string trimmed = key.Trim();
            return trimmed == ResourceKeys.aiyi() + val_attr_part || trimmed == ResourceKeys.avya() + val_attr_part || trimmed == val_attr_part || trimmed == ResourceKeys.avuo() + val_attr_part;
        }

        internal virtual void WriteSpace(UiTransWriter outhtml)
        {
            outhtml.WriteText(ResourceKeys.aiym());
        }

        /// <summary>
        /// 增加一个新的属性条目
        /// </summary>
        /// <param name="attrname"></param>
        /// <param name="attrvalue"></param>
        /// <param name="outhtml"></param>
        /// <param name="configData"></param>
        /// <param name="_tagquot"></param>
        internal virtual void WriteAttribute(string attrname, string attrvalue, UiTransWriter outhtml, Dictionary<string, object> configData, AttributeValueQuote _tagquot = AttributeValueQuote.DoubleQuote)
        {
            // Starts by writing a space. The name is lower-cased and trimmed only for the
            // comparison. ResourceKeys.ajvd goes through WriteNonEmptyAttribute, so an empty value
            // leaves only the space. ResourceKeys.ahva goes through WritePlainAttribute. Both of
            // these ignore _tagquot, and every other name is quoted.
            WriteSpace(outhtml);
            string key = attrname.ToLower().Trim();
            if (key == ResourceKeys.ajvd())
            {
                WriteNonEmptyAttribute(attrname, attrvalue, outhtml, configData);
            }
            else if (key == ResourceKeys.ahva())
            {
                WritePlainAttribute(attrname, attrvalue, outhtml, configData);
            }
            else
            {
                WriteQuotedAttribute(outhtml, attrname, attrvalue, _tagquot);
            }
        }

        internal virtual void WriteAttributeIfValue(string attrname, string attrvalue, UiTransWriter outhtml, Dictionary<string, object> configData, AttributeValueQuote _tagquot = AttributeValueQuote.DoubleQuote)
        {
            // Skips null and empty values entirely, so not even the leading space that
            // WriteAttribute writes appears.
            if (string.IsNullOrEmpty(attrvalue))
            {
                return;
            }
            WriteAttribute(attrname, attrvalue, outhtml, configData, _tagquot);
        }

        internal virtual void WriteQuotedAttribute(UiTransWriter outhtml, string key, string val, AttributeValueQuote quot = AttributeValueQuote.DoubleQuote)
        {
            // The name is normalised by EnsureCamelCase. DoubleQuote selects ResourceKeys.aiww and
            // any other quote selects ResourceKeys.aiyr, placed on both sides of the value.
            string attrkey = EnsureCamelCase(key);
            string _tagquot = quot == AttributeValueQuote.DoubleQuote ? ResourceKeys.aiww() : ResourceKeys.aiyr();
            outhtml.WriteText(attrkey + ResourceKeys.ahyg() + _tagquot + val + _tagquot);
        }

        internal virtual void WriteFlagAttribute(UiTransWriter outhtml, string key)
        {
            string attrkey = EnsureCamelCase(key);
            outhtml.WriteText(ResourceKeys.aiym() + attrkey);
        }

        /// <summary>
        /// 当为大驼峰下的js对象格式转换为.分割
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        internal virtual string EnsureCamelCase(string input)
        {
            // Null or empty input gives ResourceKeys.ahpr. A name with at least one upper-case
            // letter goes to CssNameConverter.NormalizeName, and the scan stops at the first one
            // found. An all-lower-case name is returned as is.
            if (string.IsNullOrEmpty(input))
            {
                return ResourceKeys.ahpr();
            }
            for (int i = 0; i < input.Length; i++)
            {
                if (char.IsUpper(input[i]))
                {
                    return CssNameConverter.NormalizeName(input);
                }
            }

            return input;
        }

        internal virtual void WriteEventAttribute(string key, string val, UiTransWriter outhtml, Dictionary<string, object> configData)
        {
            // The event, brace, plain and non-empty writers emit raw text and do not quote the
            // value themselves. The event and brace forms start with a space and the plain and
            // non-empty forms do not, so callers of the latter two write the space first.
            outhtml.WriteText(ResourceKeys.aiym() + key + ResourceKeys.bjrb() + val + ResourceKeys.bjrc());
        }

        internal virtual void WriteBraceAttribute(string key, string val, UiTransWriter outhtml, Dictionary<string, object> configData)
        {
            outhtml.WriteText(ResourceKeys.aiym() + key + ResourceKeys.bjrd() + val + ResourceKeys.axvw());
        }

        internal virtual void WritePlainAttribute(string key, string val, UiTransWriter outhtml, Dictionary<string, object> configData)
        {
            outhtml.WriteText(key + ResourceKeys.anhg() + val + ResourceKeys.aiww());
        }

        internal virtual void WriteNonEmptyAttribute(string key, string val, UiTransWriter outhtml, Dictionary<string, object> configData)
        {
            if (!string.IsNullOrEmpty(val))
            {
                outhtml.WriteText(key + ResourceKeys.anhg() + val + ResourceKeys.aiww());
            }
        }

        internal virtual bool IsExpressionKey(string key)
        {
            // True when the key contains any of five fixed substrings.
            return key.Contains(ResourceKeys.akej()) || key.Contains(ResourceKeys.akek()) || key.Contains(ResourceKeys.aksz()) || key.Contains(ResourceKeys.akta()) || key.Contains(ResourceKeys.auhi());
        }

        /// <summary>
        /// Empty hook for nested content. WriteNode calls it on both paths, one indent level deeper
        /// on the markup path.
        /// </summary>
        internal virtual void WriteEmptyHook(UiTransWriter output, Dictionary<string, object> configData)
        {
        }

        internal virtual void WriteStyleCall(UiTransWriter outhtml, BaseModel bindvar, Dictionary<string, object> configData)
        {
            // Writes a call to ResourceKeys.bjre on this node's variable, with the other model's
            // ValueText as the only argument.
            string keyCol = outhtml.GetVariable(GetVariableName());

            outhtml.WriteLine();
            outhtml.WriteQualifiedCall(ResourceKeys.bjre(), new ParamInfo[] { new ParamInfo(bindvar.GetValueText()) }, keyCol, true);
        }

        /// <summary>
        /// 当前组件变量名称
        /// </summary>
        /// <returns></returns>
        internal string GetVariableName()
        {
            return variableName;
        }

        internal void HasBinding(string _componentKeyCol)
        {
            variableName = _componentKeyCol;
        }

        /// <summary>
        /// 当前执行模型的设计代码生成器
        /// </summary>
        /// <returns></returns>
        internal CodeWriter GetTransContext()
        {
            return transContext;
        }

        internal void SetTransContext(CodeWriter transCode)
        {
            transContext = transCode;
        }

        /// <summary>
        /// 切换输出类型：后续写出（含子模型）按该类型输出
        /// </summary>
        internal void SetScriptType(string scriptType)
        {
            // Sets OutputMode on the shared context, so it stays in effect for every later write
            // through that context, other models' writes included, until it is changed.
            GetTransContext().OutputMode = scriptType;
        }

        /// <summary>
        /// The model has no context yet when it first inherits, so the context comes with the
        /// call; the output type is then kept.
        /// </summary>
        internal void SetOutputMode(UiTransWriter writer, string mode, CodeWriter context)
        {
            SetTransContext(context);
            SetOutputMode(writer, mode, true);
        }

        /// <summary>
        /// true keeps the given output type; false resets it to the default (empty) output.
        /// </summary>
        internal void SetOutputMode(UiTransWriter writer, string mode, bool inherit)
        {
            // When inherit is false, the mode argument is ignored.
            GetTransContext().OutputMode = inherit ? mode : string.Empty;
        }

        /// <summary>
        /// 登记本模型用到的组件名，生成时按引用导入（同名只记一次）
        /// </summary>
        internal void RegisterComponent(string componentName)
        {
            string componentSerial = componentName;
            // TryAddReference gets a copy of the name by ref, and whatever it writes back is not
            // used here.
            GetTransContext().TryAddReference(componentName, ref componentSerial);
        }

        /// <summary>
        /// 添加一个全局变量
        /// </summary>
        /// <param name="varName"></param>
        internal void AddUseOutput(string varName)
        {
            // AddUseOutput and AddBottomUseOutput store the name under different ResourceKeys
            // prefixes but under the same key, so whichever is called first for a name is the one
            // kept.
            AddOutput(varName, ResourceKeys.bjnw() + varName);
        }

        /// <summary>
        /// 底部全局依赖
        /// </summary>
        /// <param name="varName"></param>
        internal void AddBottomUseOutput(string varName)
        {
            AddOutput(varName, ResourceKeys.bjnx() + varName);
        }

        internal void AddMainOutput(string key, string main)
        {
            AddOutput(key, ResourceKeys.axhy() + main);
        }

        internal void AddOutput(string key, string main)
        {
            // Does nothing without a context or when the key is already present, so the first
            // registration for a key wins. AddUseOutput("x") followed by AddBottomUseOutput("x")
            // leaves the first value in place.
            if (GetTransContext() != null && !GetTransContext().Outputs.ContainsKey(key))
            {
                GetTransContext().Outputs.Add(key, main);
            }
        }

        internal string AddImportOutput(string key)
        {
            return AddOutputAndReturn(key, ResourceKeys.bjrf());
        }

        internal string AddModuleOutput(string key)
        {
            return AddOutputAndReturn(key, ResourceKeys.bjrg());
        }

        private string AddOutputAndReturn(string key, string main)
        {
            // Registers the key and returns it, so a caller can use the name inline, as
            // GetTargetTag does.
            AddOutput(key, main);
            return key;
        }

        /// <summary>
        /// 目标平台语言代码类型
        /// </summary>
        /// <returns></returns>
        internal DallaRen.LanguageType ToJsonText()
        {
            return GetTransContext().Language;
        }

        internal virtual void ParseNode(HtmlNode node, HtmlNodeProcessor processor, List<BaseModel> models)
        {
            // Attributes are applied before the model joins the list, so an exception in
            // ApplyNodeAttributes keeps it out of the list.
            ApplyNodeAttributes(node, processor);
            models.Add(this);
        }

        internal override void ApplyNodeAttributes(HtmlNode node, HtmlNodeProcessor processor)
        {
            // HtmlNode.Closed becomes isEnabled, which later decides between a self-closing tag
            // and an open/close pair. It is set before the base class applies the node's
            // attributes.
            isEnabled = node.Closed;
            base.ApplyNodeAttributes(node, processor);
        }

        internal virtual ZmHash CreateHashTree()
        {
            // The root hash comes from ReactVargOutCheck, and the item list from
            // AddDefaultBindings is stored under ResourceKeys.avki. Both steps are virtual, so
            // subclasses can add their own entries.
            ZmHash hash = new ZmHash();
            ReactVargOutCheck(hash);
            ZmHashList item_arrary = new ZmHashList();
            AddDefaultBindings(item_arrary, hash);
            hash.Add(ResourceKeys.avki(), item_arrary);
            return hash;
        }

        /// <summary>
        /// 初始化组件的数据绑定源
        /// </summary>
        /// <param name="item_arrary"></param>
        /// <param name="data_hash"></param>
        internal virtual void AddDefaultBindings(ZmHashList item_arrary, ZmHash data_hash)
        {
            // Two default entries that share the ResourceKeys.avuu variable name. Both pass
            // ResourceKeys.aipx and ResourceKeys.ajdw explicitly instead of using the parameter
            // defaults.
            string tpl = ResourceKeys.avuu();
            AddBindingItem(item_arrary, tpl, ResourceKeys.azrd(), ResourceKeys.bjrh(), ResourceKeys.ahpr(), ResourceKeys.aipx(), ResourceKeys.ajdw());
            AddBindingItem(item_arrary, tpl, ResourceKeys.bjng(), ResourceKeys.bjri(), ResourceKeys.bjrj(), ResourceKeys.aipx(), ResourceKeys.ajdw());
        }

        /// <summary>
        /// 添加绑定对象
        /// </summary>
        internal ZmHash AddBindingItem(ZmHashList col, string variablename, string public_model, string prop_model, string zm_type, string _idsname = "String", string _actionname = "prop")
        {
            // Each hash gets six entries, stored in a different order from the arguments:
            // public_model under ResourceKeys.ajsv, _actionname under ahqd, _idsname under aksl,
            // variablename under auzo, prop_model under akso and zm_type under aksp.
            ZmHash hashVar = new ZmHash();
            hashVar.Add(ResourceKeys.ajsv(), public_model);
            hashVar.Add(ResourceKeys.ahqd(), _actionname);
            hashVar.Add(ResourceKeys.aksl(), _idsname);
            hashVar.Add(ResourceKeys.auzo(), variablename);
            hashVar.Add(ResourceKeys.akso(), prop_model);
            hashVar.Add(ResourceKeys.aksp(), zm_type);
            col.Add(hashVar);
            return hashVar;
        }

        internal ZmHash AddBindingItem(ZmHashList col, string variablename, string public_model, string prop_model, string zm_type)
        {
            // C# prefers an overload that needs no default arguments, so a five-argument call
            // lands here and gets ResourceKeys.ahpr and ResourceKeys.aifs rather than the "String"
            // and "prop" defaults above. Those defaults apply only to calls with six arguments.
            return AddBindingItem(col, variablename, public_model, prop_model, zm_type, ResourceKeys.ahpr(), ResourceKeys.aifs());
        }

        internal virtual void ReactVargOutCheck(ZmHash hashVar)
        {
            // Root entries for the node itself. The value under ResourceKeys.ajwu comes from the
            // virtual GetEmptyValue, which subclasses can override.
            hashVar.Add(ResourceKeys.ajsv(), ResourceKeys.avuu());
            hashVar.Add(ResourceKeys.ahqd(), ResourceKeys.ahva());
            hashVar.Add(ResourceKeys.akso(), ResourceKeys.avuu());
            hashVar.Add(ResourceKeys.aksp(), ResourceKeys.ahpr());
            hashVar.Add(ResourceKeys.ajwu(), GetEmptyValue());
        }

        internal virtual string GetEmptyValue()
        {
            return ResourceKeys.ahpr();
        }

        internal void ResetWrapState(UiTransWriter output, Dictionary<string, object> configData, CodeWriter transCode)
        {
            // Clears the stored wrapper kind, so the next node does not get the ResourceKeys.bjny
            // prefix in WriteControlFlow or WriteWrapPrefix.
            transCode.WrapNodeType = ReactWrapNodeType.None;
        }

        public BaseModel()
        {
        }

        /// <summary>
        /// 节点标签转换对照
        /// </summary>
        internal static Dictionary<string, string> TagTagMap = new Dictionary<string, string>()
        {
            { ResourceKeys.ajxi(), ResourceKeys.amcf() },
            { ResourceKeys.ajuo(), ResourceKeys.ajto() },
            { ResourceKeys.alls(), ResourceKeys.ajto() },
            { ResourceKeys.ajxt(), ResourceKeys.ajto() },
            { ResourceKeys.ajvg(), ResourceKeys.ajto() },
            { ResourceKeys.ajys(), ResourceKeys.ajto() },
            { ResourceKeys.auha(), ResourceKeys.ajto() },
            { ResourceKeys.bjrk(), ResourceKeys.ajto() },
            { ResourceKeys.bjrl(), ResourceKeys.ajto() },
            { ResourceKeys.bjrm(), ResourceKeys.ajto() },
            { ResourceKeys.bjrn(), ResourceKeys.ajto() },
            { ResourceKeys.bjro(), ResourceKeys.ajto() },
            { ResourceKeys.bjrp(), ResourceKeys.ajto() },
            { ResourceKeys.bchg(), ResourceKeys.ajto() },
            { ResourceKeys.bjrq(), ResourceKeys.ajto() },
            { ResourceKeys.bcxq(), ResourceKeys.ajto() },
            { ResourceKeys.ajvf(), ResourceKeys.ajto() },
            { ResourceKeys.ajvv(), ResourceKeys.bjrr() },
            { ResourceKeys.amix(), ResourceKeys.bjrr() },
            { ResourceKeys.ajvm(), ResourceKeys.ampf() },
            { ResourceKeys.augz(), ResourceKeys.bjrs() },
            { ResourceKeys.ajvc(), ResourceKeys.amcf() },
            { ResourceKeys.aijc(), ResourceKeys.amcf() },
            { ResourceKeys.ajvy(), ResourceKeys.amcf() },
            { ResourceKeys.bjrt(), ResourceKeys.amcf() },
            { ResourceKeys.avbz(), ResourceKeys.amcf() },
            { ResourceKeys.avca(), ResourceKeys.amcf() },
            { ResourceKeys.bjru(), ResourceKeys.amcf() },
            { ResourceKeys.bjrv(), ResourceKeys.amcf() },
            { ResourceKeys.ajvx(), ResourceKeys.amcf() },
            { ResourceKeys.bjrw(), ResourceKeys.amcf() },
            { ResourceKeys.bjrx(), ResourceKeys.amcf() },
            { ResourceKeys.bjry(), ResourceKeys.amcf() },
            { ResourceKeys.bjrz(), ResourceKeys.amcf() },
            { ResourceKeys.bjsa(), ResourceKeys.amcf() },
            { ResourceKeys.akeq(), ResourceKeys.amcf() },
            { ResourceKeys.bjsb(), ResourceKeys.amcf() },
            { ResourceKeys.bjsc(), ResourceKeys.amcf() },
            { ResourceKeys.bjsd(), ResourceKeys.amcf() },
            { ResourceKeys.bjse(), ResourceKeys.amcf() },
            { ResourceKeys.bamc(), ResourceKeys.amcf() },
            { ResourceKeys.bamd(), ResourceKeys.amcf() },
            { ResourceKeys.ajvl(), ResourceKeys.amcf() },
            { ResourceKeys.bjsf(), ResourceKeys.amcf() },
            { ResourceKeys.ajwq(), ResourceKeys.amcf() },
            { ResourceKeys.ajwr(), ResourceKeys.amcf() },
            { ResourceKeys.ajxh(), ResourceKeys.amcf() },
            { ResourceKeys.ajwu(), ResourceKeys.amcf() },
            { ResourceKeys.ajvi(), ResourceKeys.amcf() },
            { ResourceKeys.ajvh(), ResourceKeys.amcf() },
            { ResourceKeys.ajvd(), ResourceKeys.amcf() },
            { ResourceKeys.ajvb(), ResourceKeys.amcf() },
            { ResourceKeys.ajca(), ResourceKeys.amcf() },
            { ResourceKeys.ajvk(), ResourceKeys.amcf() },
            { ResourceKeys.bjsg(), ResourceKeys.amcf() },
            { ResourceKeys.ajvp(), ResourceKeys.amcf() },
            { ResourceKeys.akno(), ResourceKeys.amcf() },
            { ResourceKeys.ajvo(), ResourceKeys.amcf() },
            { ResourceKeys.bjsh(), ResourceKeys.amcf() },
            { ResourceKeys.bjsi(), ResourceKeys.amcf() },
            { ResourceKeys.bccq(), ResourceKeys.amcf() },
            { ResourceKeys.avru(), ResourceKeys.amcf() },
            { ResourceKeys.bjsj(), ResourceKeys.amcf() },
            { ResourceKeys.ajvn(), ResourceKeys.amcf() },
        };
    }
}
