/*
 * Three abstract component bases over ComponentModel2. NamedTag is a block component: during
 * parsing it reads a required/binding attribute plus wrapping and script markers, and when writing
 * it adds a binding id, a default script attribute and, if bound, a generated binding. TagBase
 * adds nothing, and TextContentTag writes its text content as an attribute. NamedTag's write sets
 * the inherited isEnabled flag to true and TextContentTag's sets it to false, each after its
 * attributes are written.
 */
using com.jalvanix.ixritec.appcom.common.framework;
using HtmlAgilityPack;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using QuanoTec.Design;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.Service;
using QuanoTec.Util.Com;
using DallaRen;
using Core2;

namespace Widgets
{
    /// <summary>
    /// 普通表单基类
    /// </summary>
    [Serializable]
    abstract class NamedTag : Models.ComponentModel2
    {
        /// <summary>
        /// Set from the context's IsNodeHidden result for the ResourceKeys.alho() attribute value;
        /// it gates the generated binding in WriteBindAttributes.
        /// </summary>
        bool isBound;

        /// <summary>
        /// 单据主表的外键ID
        /// 变量格式如 {FID}
        /// </summary>
        string bindingId;

        /// <summary>
        /// 单据主表的外键名称
        /// 变量格式如: {FID}
        /// </summary>
        string bindingName;

        bool required;

        /// <summary>
        /// Becomes true once a ResourceKeys.blvv() or ResourceKeys.bsnd() attribute is seen, which
        /// suppresses the default ResourceKeys.blvv() attribute on output.
        /// </summary>
        public bool hasCustomScript;

        public override bool IsBlock()
        {
            return true;
        }

        internal bool GetIsBound()
        {
            return isBound;
        }
        internal void SetIsBound(bool value)
        {
            isBound = value;
        }
        internal string GetBindingId()
        {
            return bindingId;
        }
        internal void SetBindingId(string value)
        {
            bindingId = value;
        }
        internal string GetBindingName()
        {
            return bindingName;
        }
        internal void SetBindingName(string value)
        {
            bindingName = value;
        }
        internal bool IsRequired()
        {
            return required;
        }
        internal void SetRequired(bool value)
        {
            required = value;
        }

        internal override void ApplyAttribute(string name, string value, AttributeValueQuote quote, HtmlNode node, Core.HtmlNodeProcessor processor)
        {
            // This attribute marks the field required and resolves binding data through the
            // processor's context using the attribute value. It is consumed here and not forwarded
            // to the base.
            if (name == ResourceKeys.alho())
            {
                SetRequired(true);
                string source = value;
                SetIsBound(processor.GetSourceData().GetContextInfo().IsNodeHidden(source));
                SetBindingId(processor.GetSourceData().GetContextInfo().GetTitle(source));
                return;
            }
            if (name == ResourceKeys.bowl() || name == ResourceKeys.blvr())
            {
                // isWrapped is set before the base call, so ComponentModel2 later skips its
                // generated template binding for this tag.
                isWrapped = true;
                base.ApplyAttribute(name, value, quote, node, processor);
                return;
            }
            if (name == ResourceKeys.blvv() || name == ResourceKeys.bsnd())
            {
                hasCustomScript = true;
                base.ApplyAttribute(name, value, quote, node, processor);
                return;
            }
            base.ApplyAttribute(name, value, quote, node, processor);
        }

        internal override void WriteBindAttributes(UiTransWriter writer, Dictionary<string, object> context)
        {
            // Base attributes, including any ComponentModel2 template binding, are written before
            // NamedTag's own.
            base.WriteBindAttributes(writer, context);
            if (!string.IsNullOrEmpty(GetBindingId()))
            {
                WriteAttribute(ResourceKeys.bkoq(), GetBindingId(), writer, context, AttributeValueQuote.DoubleQuote);
            }
            if (!hasCustomScript)
            {
                // Written only when no custom script attribute was parsed, so a parsed one is not
                // repeated by this default.
                WriteAttribute(ResourceKeys.blvv(), ResourceKeys.akni(), writer, context, AttributeValueQuote.DoubleQuote);
            }
            if (GetIsBound())
            {
                if (!string.IsNullOrEmpty(GetBindingId()) || !string.IsNullOrEmpty(GetBindingName()))
                {
                    NamedTag self = this;
                    Core.BindingEntry entry = new Core.BindingEntry();
                    entry.SetBindingName(ResourceKeys.bsne());
                    // A binding name takes priority. If one is set, the path is
                    // ResourceKeys.aqcf() + name + ResourceKeys.aqcg(); otherwise it is
                    // ResourceKeys.bsnf() + id + ResourceKeys.aqcg().
                    entry.SetPath(string.IsNullOrEmpty(GetBindingName()) ? ResourceKeys.bsnf() + GetBindingId() + ResourceKeys.aqcg() : ResourceKeys.aqcf() + GetBindingName() + ResourceKeys.aqcg());
                    self.WriteBinding(entry, writer, context);
                }
            }
            // Set after writing; TextContentTag sets the same inherited flag to false.
            isEnabled = true;
        }
    }
    /// <summary>
    /// 组合表单基类
    /// </summary>
    [Serializable]
    abstract class TagBase : Models.ComponentModel2
    {

    }
    /// <summary>
    /// 特殊的提交按钮基类，处理自动提交的关联关系
    /// 其他的交由扩展实现层处理
    /// </summary>
    [Serializable]
    abstract class TextContentTag : Models.ComponentModel2
    {
        internal override void WriteBindAttributes(UiTransWriter writer, Dictionary<string, object> context)
        {
            base.WriteBindAttributes(writer, context);
            // Empty or null text content writes no ResourceKeys.aqfc() attribute.
            if (!string.IsNullOrEmpty(GetTextContent()))
            {
                WriteAttribute(ResourceKeys.aqfc(), GetTextContent(), writer, context, AttributeValueQuote.DoubleQuote);
            }
            isEnabled = false;
        }
    }
}
