/*
 * Three container models for a form list, a search header bar and a function button. All three
 * derive from DataAccess.ChildContainerModel and override base hooks for attribute parsing and
 * code output. FormList2 reads a flag and two key names from node attributes into fields.
 * SearchHeadBar sets its value text only when its target tag is requested. FunctionButton stores
 * an action taken from attributes and writes it under a key that depends on the target language.
 * Its target tag depends on whether the context is component HTML.
 */
using System.Collections.Generic;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using HtmlAgilityPack;
using System;
using QuanoTec.Design;
using Core;
using Core2;
using com.jalvanix.ixritec.appcom.common.framework;


namespace Widgets
{
    /// <summary>
    /// 表单列表模型
    /// </summary>
    internal class FormList2 : DataAccess.ChildContainerModel
    {
        /// <summary>
        /// 类名描述
        /// </summary>
        internal const string FormListLabel = "表单列表";
        /// <summary>
        /// 是否手机使用
        /// </summary>
        internal bool collapsed;
        /// <summary>
        /// 数据事件处理'绑定'名称
        /// </summary>
        internal string primaryKey = ResourceKeys.ahvf();
        /// <summary>
        /// UIX事件处理绑定名称
        /// </summary>
        internal string secondaryKey = ResourceKeys.ahvf();

        /// <summary>
        /// 控件类型所在的命令空间
        /// </summary>
        internal override string GetEmptyValue()
        {
            return ResourceKeys.awar();
        }

        internal FormList2()
        {
            this.SetTagStyle(ModelTagStyle.FormList);
            this.SetValueText(ResourceKeys.avuc());
        }

        /// <summary>
        /// Three fields are tried in a fixed order: the flag keys almi and bsja, then bsjn for
        /// primaryKey, then bsji for secondaryKey. The first match assigns its field and returns.
        /// Only a key that matches none of them reaches the base.
        /// </summary>
        internal override void ApplyAttribute(string key, string value, HtmlAgilityPack.AttributeValueQuote quote, HtmlNode node, HtmlNodeProcessor errList)
        {
            string v = this.collapsed.ToString().ToLower();
            string on = this.primaryKey;
            string td = this.secondaryKey;
            if (this.TryMatchAttributeValue(key, value, ref v, new string[] { ResourceKeys.almi(), ResourceKeys.bsja() }))
            {
                // The flag is true only when the matched text equals ahxn. Any other value clears
                // it, as in FormEdit2.
                this.collapsed = v == ResourceKeys.ahxn();
                return;
            }
            else if (this.TryMatchAttributeValue(key, value, ref on, new string[] { ResourceKeys.bsjn() }))
            {
                this.primaryKey = on;
                return;
            }
            else if (this.TryMatchAttributeValue(key, value, ref td, new string[] { ResourceKeys.bsjo() }))
            {
                this.secondaryKey = td;
                return;
            }
            base.ApplyAttribute(key, value, quote, node, errList);
        }

        internal override void ReactVargOutCheck(ZmHash target)
        {
            base.ReactVargOutCheck(target);
            target.Set(ResourceKeys.ajsv(), ResourceKeys.amyw());
            target.Set(ResourceKeys.badi(), ResourceKeys.bafs());
            target.Set(ResourceKeys.akso(), ResourceKeys.bsiq());
        }
    }
    /// <summary>
    /// 表单查询条件
    /// </summary>
    internal class SearchHeadBar : DataAccess.ChildContainerModel
    {
        /// <summary>
        /// 类名描述
        /// </summary>
        internal const string SearchBarLabel = "顶部搜索";

        /// <summary>
        /// 控件类型所在的命令空间
        /// </summary>
        internal override string GetEmptyValue()
        {
            return ResourceKeys.awav();
        }

        /// <summary>
        /// No value text is set here. It stays at the base default until GetTargetTag assigns aruc.
        /// </summary>
        internal SearchHeadBar()
        {
            this.SetTagStyle(ModelTagStyle.FrameworkSearchHeadBar);
        }
        /// <summary>
        /// 生成代码的类名
        /// </summary>
        internal override string GetTargetTag()
        {
            // The value text and the returned tag are the same key. Asking for the tag therefore
            // also fixes the value text.
            this.SetValueText(ResourceKeys.aruc());
            return ResourceKeys.aruc();
        }

        internal override void WriteEmptyHook(QuanoTec.Sys.GenCode.UiTransWriter writer, System.Collections.Generic.Dictionary<string, object> attrDict)
        {
            base.WriteEmptyHook(writer, attrDict);
        }

        internal override void WriteBindAttributes(QuanoTec.Sys.GenCode.UiTransWriter writer, System.Collections.Generic.Dictionary<string, object> attrDict)
        {
            base.WriteBindAttributes(writer, attrDict);
        }
    }
    /// <summary>
    /// 表单功能按钮
    /// </summary>
    internal class FunctionButton : DataAccess.ChildContainerModel
    {
        /// <summary>
        /// 类名描述
        /// </summary>
        internal const string ButtonLabel = "功能按钮";

        /// <summary>
        /// Filled by ApplyAttribute from bsjs or bpib. When it is null or empty,
        /// WriteBindAttributes adds nothing of its own.
        /// </summary>
        internal string action;

        /// <summary>
        /// 控件类型所在的命令空间
        /// </summary>
        internal override string GetEmptyValue()
        {
            return ResourceKeys.avzg();
        }

        internal FunctionButton()
        {
            this.SetValueText(ResourceKeys.bsjp());
        }

        internal override void WriteBindAttributes(QuanoTec.Sys.GenCode.UiTransWriter writer, System.Collections.Generic.Dictionary<string, object> attrDict)
        {
            if (string.IsNullOrEmpty(this.action) == false)
            {
                // The WeiXinHtml and UniAppHtml targets take the action under bpib alone. Every
                // other language gets it under bsjq, plus a braced bjnp attribute with value bsjr.
                if (this.GetTransContext().Language == DallaRen.LanguageType.WeiXinHtml ||
                    this.GetTransContext().Language == DallaRen.LanguageType.UniAppHtml)
                {
                    this.WriteAttribute(ResourceKeys.bpib(), this.action, writer, attrDict);
                }
                else
                {
                    this.WriteAttribute(ResourceKeys.bsjq(), this.action, writer, attrDict);
                    this.WriteBraceAttribute(ResourceKeys.bjnp(), ResourceKeys.bsjr(), writer, attrDict);
                }
            }
            base.WriteBindAttributes(writer, attrDict);
        }
        internal override void WriteEmptyHook(QuanoTec.Sys.GenCode.UiTransWriter writer, System.Collections.Generic.Dictionary<string, object> attrDict)
        {
            base.WriteEmptyHook(writer, attrDict);
        }
        internal override void ApplyAttribute(string key, string value, HtmlAgilityPack.AttributeValueQuote quote, HtmlNode node, HtmlNodeProcessor errList)
        {
            // this.action is passed by ref, so a match stores the value directly into the field.
            // The base handles the attribute only when neither bsjs nor bpib matched.
            if (this.TryMatchAttributeValue(key, value, ref this.action, new string[] { ResourceKeys.bsjs(), ResourceKeys.bpib() }) == false)
            {
                base.ApplyAttribute(key, value, quote, node, errList);
            }
        }

        /// <summary>
        /// 生成代码的类名
        /// </summary>
        internal override string GetTargetTag()
        {
            // Component HTML contexts use ajtx. All other contexts use augz.
            if (this.GetTransContext().IsComponentHtml)
            {
                return ResourceKeys.ajtx();
            }
            return ResourceKeys.augz();
        }
    }
}
