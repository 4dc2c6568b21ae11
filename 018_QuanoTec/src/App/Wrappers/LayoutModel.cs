/*
 * Five container models, all derived from DataAccess.ChildContainerModel, that stand for layout
 * and form elements in a design tree. Each constructor sets a tag style, and three of them also
 * set a default value text. ApplyAttribute overrides take their own attribute keys from parsed
 * HTML nodes and pass every other key to the base. ReactVargOutCheck overrides add three fixed
 * key/value pairs after the base has run. Write overrides add attributes, or change the value
 * text, before base writing. FitLayoutCell keeps a cellType that an attribute or ReadChild can
 * set, and WriteNode folds it into the value text.
 */
using System.Collections.Generic;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using HtmlAgilityPack;
using System;
using QuanoTec.Design;
using QuanoTec.Sys.Core;
using Core;
using Core2;
using Widgets;
using com.jalvanix.ixritec.appcom.common.framework;


namespace App.Wrappers
{
    /// <summary>
    /// 自适应容器模型
    /// </summary>
    internal class FitLayoutContainer : DataAccess.ChildContainerModel
    {
        /// <summary>
        /// 类名描述
        /// </summary>
        internal const string ContainerLabel = "自适应容器";

        /// <summary>
        /// 控件类型所在的命令空间
        /// </summary>
        internal override string GetEmptyValue()
        {
            return ResourceKeys.avzs();
        }

        internal FitLayoutContainer()
        {
            this.SetTagStyle(ModelTagStyle.Fitlayout);
            this.SetValueText(ResourceKeys.auhf());
        }

        /// <summary>
        /// The base entries go in first, then three pairs. The badi key always gets bafs here, as
        /// in the other container models. The ajsv and akso values differ from one model to the
        /// next.
        /// </summary>
        internal override void ReactVargOutCheck(ZmHash target)
        {
            base.ReactVargOutCheck(target);
            target.Set(ResourceKeys.ajsv(), ResourceKeys.bsip());
            target.Set(ResourceKeys.badi(), ResourceKeys.bafs());
            target.Set(ResourceKeys.akso(), ResourceKeys.bsiq());
        }
    }

    /// <summary>
    /// 自适应容器单元格模型
    /// </summary>
    internal class FitLayoutCell : DataAccess.ChildContainerModel
    {
        /// <summary>
        /// 类名描述
        /// </summary>
        internal const string CellLabel = "自适应容器单元格";

        /// <summary>
        /// 控件类型所在的命令空间
        /// </summary>
        internal override string GetEmptyValue()
        {
            return ResourceKeys.avzt();
        }

        /// <summary>
        /// 分割单元格规则
        /// </summary>
        internal string cellType = ResourceKeys.bsir();

        /// <summary>
        /// cellType starts at ResourceKeys.bsir(). WriteNode treats that value, like null or empty,
        /// as "no split rule".
        /// </summary>
        internal FitLayoutCell()
        {
            this.SetTagStyle(ModelTagStyle.FitlayoutCell);
            this.SetValueText(ResourceKeys.bsis());
        }

        internal override void ReactVargOutCheck(ZmHash target)
        {
            base.ReactVargOutCheck(target);
            target.Set(ResourceKeys.ajsv(), ResourceKeys.bsit());
            target.Set(ResourceKeys.badi(), ResourceKeys.bafs());
            target.Set(ResourceKeys.akso(), ResourceKeys.avzt());
        }
        /// <summary>
        /// The binding item added here uses avpz, the same attribute key that ApplyAttribute reads
        /// into cellType. Its name bsit is also the value this class sets for ajsv in
        /// ReactVargOutCheck.
        /// </summary>
        internal override void AddDefaultBindings(ZmHashList list, ZmHash hash)
        {
            base.AddDefaultBindings(list, hash);

            string name = ResourceKeys.bsit();
            AddBindingItem(list, name, ResourceKeys.avpz(), ResourceKeys.bsiu(), ResourceKeys.ahpr(), ResourceKeys.aipx(), ResourceKeys.ajdw());
        }
        /// <summary>
        /// This changes the stored value text in place. With value text V and a non-default
        /// cellType C, one call leaves V + bsiv + C. Each later call appends bsiv + C again before
        /// the base writes the node.
        /// </summary>
        internal override void WriteNode(QuanoTec.Sys.GenCode.UiTransWriter writer, Dictionary<string, object> attrDict)
        {
            if (string.IsNullOrEmpty(this.cellType) == false && this.cellType != ResourceKeys.bsir())
            {
                this.SetValueText(this.GetValueText() + ResourceKeys.bsiv() + this.cellType);
            }
            base.WriteNode(writer, attrDict);
        }
        internal override void ApplyAttribute(string key, string value, AttributeValueQuote quote, HtmlNode node, HtmlNodeProcessor errList)
        {
            // The avpz attribute is consumed here and returns early, so the base handler never
            // receives it.
            if (key == ResourceKeys.avpz())
            {
                this.cellType = value;
                return;
            }
            base.ApplyAttribute(key, value, quote, node, errList);
        }
        /// <summary>
        /// Only the last child read so far is checked. With no children, cellType keeps its current
        /// value.
        /// </summary>
        internal override void ReadChild(HtmlNode node, HtmlNode dom, HtmlNodeProcessor errList)
        {
            base.ReadChild(node, dom, errList);
            // 顶层作为自适应容器时处理指定默认值
            if (this.Children.Count > 0)
            {
                BaseModel model = this.Children[this.Children.Count - 1];
                if (model is TextAreaTag || model is RichEditorTag)
                {
                    // This replaces any earlier cellType, including one taken from the avpz
                    // attribute if that attribute was applied first.
                    this.cellType = ResourceKeys.ahvj();
                }
            }
        }
    }

    /// <summary>
    /// FlexBox弹性布局模型
    /// </summary>
    internal class FlexLayout : DataAccess.ChildContainerModel
    {
        /// <summary>
        /// 布局方向
        /// </summary>
        internal FlexDirection direction;

        internal FlexLayout()
        {
            this.SetTagStyle(ModelTagStyle.FlexLayout);
        }

        internal override void LoadBindingsJson(JObject jo, PreCompileWrapper errList)
        {
            base.LoadBindingsJson(jo, errList);
        }

        internal override void ApplyNodeAttributes(HtmlNode node, HtmlNodeProcessor errList)
        {
            base.ApplyNodeAttributes(node, errList);
        }

        /// <summary>
        /// direction is written after the base fields, as its integer enum value under key bsiw.
        /// </summary>
        internal override void SaveBindingsJson(JObject jo, PreCompileWrapper errList)
        {
            base.SaveBindingsJson(jo, errList);
            JsonHelper2.AddInt(errList, (int)this.direction, jo, ResourceKeys.bsiw());
        }

        internal override void WriteBindAttributes(QuanoTec.Sys.GenCode.UiTransWriter writer, Dictionary<string, object> attrDict)
        {
            // Only the WPF target gets this attribute. Vertical maps to bsiz and every other
            // direction maps to bsiy, and all of it is written before the base attributes.
            if (this.ToJsonText() == DallaRen.LanguageType.WinWPF)
            {
                this.WriteQuotedAttribute(writer,
                    ResourceKeys.bsix(),
                    this.direction == FlexDirection.Vertical ? ResourceKeys.bsiz() : ResourceKeys.bsiy(),
                    AttributeValueQuote.DoubleQuote);
            }
            base.WriteBindAttributes(writer, attrDict);
        }
    }

    /// <summary>
    /// 表单编辑模型
    /// </summary>
    internal class FormEdit2 : DataAccess.ChildContainerModel
    {
        /// <summary>
        /// 类名描述
        /// </summary>
        internal const string FormEditLabel = "表单编辑";
        /// <summary>
        /// 是否手机使用
        /// </summary>
        internal bool editable;

        /// <summary>
        /// 控件类型所在的命令空间
        /// </summary>
        internal override string GetEmptyValue()
        {
            return ResourceKeys.awat();
        }

        internal FormEdit2()
        {
            this.SetTagStyle(ModelTagStyle.FormEdit);
            this.SetValueText(ResourceKeys.avuh());
        }

        /// <summary>
        /// v starts as the current flag, rendered as "true" or "false" in lower case. It acts as
        /// the default passed by ref.
        /// </summary>
        internal override void ApplyAttribute(string key, string value, HtmlAgilityPack.AttributeValueQuote quote, HtmlNode node, HtmlNodeProcessor errList)
        {
            string v = this.editable.ToString().ToLower();
            if (this.TryMatchAttributeValue(key, value, ref v, new string[] { ResourceKeys.almi(), ResourceKeys.bsja() }))
            {
                // A match on either almi or bsja sets editable to true only when the resulting
                // text equals ahxn. Any other matched value sets it to false.
                this.editable = v == ResourceKeys.ahxn();
                return;
            }
            base.ApplyAttribute(key, value, quote, node, errList);
        }

        internal override void ReactVargOutCheck(ZmHash target)
        {
            base.ReactVargOutCheck(target);
            target.Set(ResourceKeys.ajsv(), ResourceKeys.brua());
            target.Set(ResourceKeys.badi(), ResourceKeys.bafs());
            target.Set(ResourceKeys.akso(), ResourceKeys.bsiq());
        }
    }

    /// <summary>
    /// 业务流程编辑页面模型
    /// </summary>
    internal class FormFlow : DataAccess.ChildContainerModel
    {
        /// <summary>
        /// 处理事件的模型
        /// </summary>
        private string prefix;
        /// <summary>
        /// 处理事件
        /// </summary>
        private string suffix;

        internal FormFlow()
        {
            this.SetTagStyle(ModelTagStyle.formflow);
        }
        /// <summary>
        /// Prefix and Suffix can be read publicly but set only inside the assembly. GetTargetTag
        /// combines the two.
        /// </summary>
        public string Prefix
        {
            get { return this.prefix; }
            internal set { this.prefix = value; }
        }
        public string Suffix
        {
            get { return this.suffix; }
            internal set { this.suffix = value; }
        }
        /// <summary>
        /// 生成代码的类名
        /// </summary>
        internal override string GetTargetTag()
        {
            // Each call registers an output again. With Prefix "P" and Suffix "S", the pair is
            // ("P", "S" + ajsh + "P"), and "P" is returned. A null part joins as an empty string.
            this.AddOutput(this.Prefix, this.Suffix + ResourceKeys.ajsh() + this.Prefix);
            return this.Prefix;
        }

        /// <summary>
        /// Eight attributes are written as plain values, then one as a braced object value. All of
        /// them come before the base attributes.
        /// </summary>
        internal override void WriteBindAttributes(QuanoTec.Sys.GenCode.UiTransWriter writer, Dictionary<string, object> attrDict)
        {
            // 有些参数直接指向外部对象
            this.WriteAttribute(ResourceKeys.blcm(), ResourceKeys.bsjb(), writer, attrDict);
            this.WriteAttribute(ResourceKeys.bqck(), ResourceKeys.bsjc(), writer, attrDict);
            this.WriteAttribute(ResourceKeys.blco(), ResourceKeys.bsjd(), writer, attrDict);
            this.WriteAttribute(ResourceKeys.blcx(), ResourceKeys.bsje(), writer, attrDict);
            this.WriteAttribute(ResourceKeys.bsjf(), ResourceKeys.bsjg(), writer, attrDict);
            this.WriteAttribute(ResourceKeys.blei(), ResourceKeys.bsjh(), writer, attrDict);
            this.WriteAttribute(ResourceKeys.bsji(), ResourceKeys.bsjj(), writer, attrDict);
            this.WriteAttribute(ResourceKeys.blci(), ResourceKeys.bsjk(), writer, attrDict);
            // 有些参数需要生成成对象值
            this.WriteBraceAttribute(ResourceKeys.bsjl(), ResourceKeys.bsjm(), writer, attrDict);

            base.WriteBindAttributes(writer, attrDict);
        }
        internal override void WriteEmptyHook(QuanoTec.Sys.GenCode.UiTransWriter writer, Dictionary<string, object> attrDict)
        {
            base.WriteEmptyHook(writer, attrDict);
        }
    }
}
