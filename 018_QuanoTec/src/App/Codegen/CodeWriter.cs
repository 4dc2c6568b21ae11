/*
 * Holds the state a code generator carries while it emits markup or script. That state is the
 * target language and template engine, the indent depth, values and loop-scope variables,
 * collected output lines and the names of referenced components. Output goes through the current
 * writer of the inherited writer stack, so the indent helpers expect a writer to be on that stack.
 * Loop variables are registered against the model item that declares them. They are removed
 * together, through that same item, when its scope ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Google.Protobuf;
using System.Xml.Linq;

using QuanoTec.Sys.Core;
using QuanoTec.Sys.Model;
using html = HtmlAgilityPack;

using Newtonsoft.Json;
using QuanoTec.ZmTemplate;
using QuanoTec.Design;
using DallaRen;
using Core;

namespace App.Codegen
{
    internal class CodeWriter : WriterStackBase
    {
        internal ReactWrapNodeType WrapNodeType;
        internal int IndentLevel;

        /// <summary>
        /// Defaults to Vue. GetRootElement gives a different result only when this is NetMvc and
        /// the language is one of the web framework languages.
        /// </summary>
        internal TemplateEngine Engine = TemplateEngine.Vue;
        internal Dictionary<string, Object> Values = new Dictionary<string, Object>();
        /// <summary>
        /// Keyed by variable name only, so declaring a name that is already present replaces the
        /// earlier entry and its target.
        /// </summary>
        internal Dictionary<string, ScopeVariableInfo> ScopeVariables = new Dictionary<string, ScopeVariableInfo>();

        public List<string> Lines = new List<string>();
        /// <summary>
        /// Component names in the order they were first seen, each listed at most once;
        /// TryAddReference fills this list.
        /// </summary>
        public List<string> ReferencedNames = new List<string>();

        /// <summary>
        /// 当前输出类型（如脚本类型），空为默认输出；子模型继承，最后一个子模型后重置
        /// </summary>
        internal string OutputMode = string.Empty;

        internal CodeWriter()
        {
            // A new writer targets WeiXinHtml until the caller sets Language.
            Language = LanguageType.WeiXinHtml;
        }

        internal bool IsWeiXinHtml
        {
            get
            {
                return Language == LanguageType.WeiXinHtml;
            }
        }

        internal bool IsWebFramework
        {
            get
            {
                return Language == LanguageType.WebVueHtml || Language == LanguageType.WebReactHtml;
            }
        }

        internal bool IsReactHtml
        {
            get
            {
                return Language == LanguageType.ReactNativeHtml || Language == LanguageType.WebReactHtml;
            }
        }

        internal bool IsComponentHtml
        {
            get
            {
                // Covers the web, mobile and desktop Vue variants plus web React. React Native is
                // excluded, so it counts as React in IsReactHtml but not as component HTML.
                return Language == LanguageType.WebVueHtml || Language == LanguageType.MobiVueHtml || Language == LanguageType.WinVueHtml|| Language == LanguageType.WebReactHtml;
            }
        }

        internal bool IsNativeHtml
        {
            get
            {
                return Language == LanguageType.WeexHtml || Language == LanguageType.ReactNativeHtml;
            }
        }

        internal bool IsNotNativeHtml
        {
            get
            {
                return !IsNativeHtml;
            }
        }

        internal string GetRootElement()
        {
            // Only NetMvc under WebVueHtml or WebReactHtml picks the render key. Every other
            // pairing, including NetMvc with any other language, gets the default key.
            if (IsWebFramework && Engine == TemplateEngine.NetMvc)
            {
                return CodeSpaceUtil.Fd1286Key_render;
            }
            return CodeSpaceUtil.Fd1286Key_V_5;
        }

        /// <summary>
        /// Writes go to CurrentWriter, so output is possible only while a writer is on the stack.
        /// </summary>
        internal bool CanWrite()
        {
            return WriterStack.Count > 0;
        }

        internal bool IsWinform
        {
            get
            {
                if (Language == LanguageType.Winform)
                {
                    return true;
                }
                return false;
            }
        }

        internal void WriteIndent()
        {
            var indent = BuildIndent();
            CurrentWriter().WriteString(indent);
        }

        internal string BuildIndent()
        {
            string indent = CodeSpaceUtil.Fd1286Key_Empty;
            // One indent unit is added per level, so at IndentLevel 3 the unit is joined three
            // times. A level of zero or below gives the empty result.
            for (int k = 0; k < IndentLevel; k++)
            {
                indent += CodeSpaceUtil.Fd1286Key_F9_0HT;
            }

            return indent;
        }

        internal void WriteNewLineIndent()
        {
            // The line break is written first, so the indent starts the new line instead of
            // trailing the old one.
            CurrentWriter().WriteLine();

            var indent = BuildIndent();
            CurrentWriter().WriteString(indent);
        }

        internal ScopeVariableInfo DeclareItemVariable(string name, BaseModel targetItem)
        {
            return Snapshot(name, targetItem, ScopeVariableType.ForItem);
        }

        private ScopeVariableInfo Snapshot(string name, BaseModel targetItem, ScopeVariableType scopeVariableType)
        {
            // Entries are looked up by name alone, so a repeated name overwrites the entry with
            // the newest target.
            var info = new ScopeVariableInfo()
            {
                Name = name,
                Target = targetItem,
            };

            if (ScopeVariables.ContainsKey(name))
            {
                ScopeVariables[name] = info;
            }
            else
            {
                ScopeVariables.Add(name, info);
            }

            return info;
        }

        internal ScopeVariableInfo DeclareIndexVariable(string name, BaseModel targetItem)
        {
            return Snapshot(name, targetItem, ScopeVariableType.ForIndex);
        }

        internal void RemoveScopeVariables(BaseModel targetItem)
        {
            // Matching keys are gathered first and removed in a second pass. Removing from a
            // Dictionary while enumerating its Keys throws InvalidOperationException.
            List<string> list = new List<string>();
            foreach (var key in ScopeVariables.Keys)
            {
                if (ScopeVariables[key].Target == targetItem)
                {
                    list.Add(key);
                }
            }

            foreach (var key in list)
            {
                ScopeVariables.Remove(key);
            }
        }

        internal bool TryAddReference(string componentName, ref string componentSerial)
        {
            // A null or empty name is rejected, and componentSerial keeps whatever value the
            // caller passed in.
            if (string.IsNullOrEmpty(componentName))
            {
                return false;
            }
            if (!ReferencedNames.Contains(componentName))
            {
                ReferencedNames.Add(componentName);
            }
            // The serial is simply the component name, whether or not the name was already listed.
            componentSerial = componentName;
            return true;
        }

    }
}
