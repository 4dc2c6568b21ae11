/*
 * Models a hover tip element. It saves and loads title, hint, footer, body and open-script
 * settings. On render it resolves three names, for title, hint and footer, that feed a single
 * open-script call. Hint and footer each come either from a binding captured by RenderNamedChild
 * or from a literal ModeAttr value, so in the binding case RenderNamedChild must run before
 * OnRenderAfter. The body follows a script-or-default-text rule, and the bindings are written as
 * class values at the end.
 */
using System;
using Newtonsoft.Json.Linq;
using AndroidWriting;
using App.Codegen;
using Core;
using Core2;
using QuanoTec.Design;

namespace App.Scripting
{
    /// <summary>
    /// 悬停提示框模板标签设计类
    /// </summary>
    internal class TipWindowDesigner : BoundInputDesigner
    {
        #region "样式提供外部使用 默认采用配置文件"
        /// <summary>
        /// 设计标签类型 提示框
        /// </summary>
        internal const string tagName = "提示框";

        /// <summary>
        /// 实例化一个设计对象并取得配置表格中所有属性
        /// </summary>
        /// <returns>返回配置表格中属性和值</returns>
        internal static TipWindowDesigner GetTipWindowDesigner()
        {
            // The as cast returns null if the registry creates a different model for this tag
            // style.
            TipWindowDesigner tDesigner = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.tipwinDesigner) as TipWindowDesigner;
            return tDesigner;
        }

        #endregion

        /// <summary>
        /// Chooses how the title name is found: first mode reads TextBinding, otherwise Value is
        /// the name itself.
        /// </summary>
        internal ModeAttr TitleAttr = new ModeAttr();
        internal string DefaultText = ResourceKeys.Empty();
        internal ScriptAttr BodyAttr = new ScriptAttr();
        /// <summary>
        /// Visibility binding stored under the Visible key; in first mode its script text also
        /// supplies the title name.
        /// </summary>
        internal BoolBindingAttr TextBinding = new BoolBindingAttr();
        internal ScriptAttr InitScript = new ScriptAttr();
        /// <summary>
        /// Hint and footer modes work like TitleAttr, but in first mode they take the primary and
        /// secondary binding paths instead.
        /// </summary>
        internal ModeAttr HintAttr = new ModeAttr();
        internal ModeAttr FooterAttr = new ModeAttr();

        /// <summary>
        /// Filled by RenderNamedChild; null means no binding arrived for that name.
        /// </summary>
        private BindingEntry primaryValue;
        private BindingEntry secondaryValue;

        #region 基本属性赋值和读取

        /// <summary>
        /// 让代码生成器直接获取标签类型的内置变量
        /// </summary>
        /// <returns>如果子类override的此方法，则设计的类型中，内置变量名必然相同</returns>
        internal override string GetTagName()
        {
            return ResourceKeys.TipWindowTag();
        }

        /// <summary>
        /// 从json中读取当前类对象的属性
        /// </summary>
        /// <param name="json"></param>
        /// <param name="context"></param>
        internal override void LoadBindingsJson(JObject json, PreCompileWrapper context)
        {
            // This class's keys are read before the base load, and SaveBindingsJson likewise
            // writes them before the base save.
            TitleAttr = JsonHelper2.GetAttrOrNew<ModeAttr>(context, json, ResourceKeys.Title());
            HintAttr = JsonHelper2.GetAttrOrNew<ModeAttr>(context, json, ResourceKeys.Hint());
            FooterAttr = JsonHelper2.GetAttrOrNew<ModeAttr>(context, json, ResourceKeys.Footer());
            DefaultText = JsonHelper2.GetString(context, json, ResourceKeys.BodyText());
            BodyAttr = JsonHelper2.GetAttrOrNew<ScriptAttr>(context, json, ResourceKeys.BodyScript());
            TextBinding = BoolBindingAttr.ReadFrom(context, json, ResourceKeys.Visible());
            InitScript = JsonHelper2.GetAttrOrNew<ScriptAttr>(context, json, ResourceKeys.OpenScript());
            base.LoadBindingsJson(json, context);
        }

        /// <summary>
        /// 把当前类对象的属性写入json
        /// </summary>
        /// <param name="json"></param>
        /// <param name="context"></param>
        internal override void SaveBindingsJson(JObject json, PreCompileWrapper context)
        {
            JsonHelper2.AddAttrAlways(context, TitleAttr, json, ResourceKeys.Title());
            JsonHelper2.AddAttrAlways(context, HintAttr, json, ResourceKeys.Hint());
            JsonHelper2.AddAttrAlways(context, FooterAttr, json, ResourceKeys.Footer());
            JsonHelper2.AddString(context, DefaultText, json, ResourceKeys.BodyText());
            JsonHelper2.AddAttrAlways(context, BodyAttr, json, ResourceKeys.BodyScript());
            JsonHelper2.AddAttrAlways(context, TextBinding, json, ResourceKeys.Visible());
            JsonHelper2.AddAttrAlways(context, InitScript, json, ResourceKeys.OpenScript());
            base.SaveBindingsJson(json, context);
        }

        #endregion

        internal BindingEntry GetPrimaryValue()
        {
            return primaryValue;
        }

        internal void SetPrimaryValue(BindingEntry value)
        {
            primaryValue = value;
        }

        internal BindingEntry GetSecondaryValue()
        {
            return secondaryValue;
        }

        internal void SetSecondaryValue(BindingEntry value)
        {
            secondaryValue = value;
        }

        /// <summary>
        /// 按参数名保存对应的绑定值
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="parameterName"></param>
        /// <param name="value"></param>
        internal override void RenderNamedChild(HtmlPageWriter writer, string parameterName, BindingEntry value)
        {
            // Only the primary and secondary names are kept. Any other parameter name is ignored:
            // nothing is written and the base is not called.
            if (parameterName == ResourceKeys.PrimaryBinding())
            {
                SetPrimaryValue(value);
                return;
            }
            if (parameterName == ResourceKeys.SecondaryBinding())
            {
                SetSecondaryValue(value);
            }
        }

        internal override void OnRenderAfter(HtmlPageWriter writer)
        {
            base.OnRenderAfter(writer);

            // For example, ScriptText ":tipShow" yields titleText "tipShow". A script name equal
            // to Yes or No in lower case leaves titleText empty.
            string titleText = ResourceKeys.Empty();
            if (TitleAttr.IsFirstMode())
            {
                if (!string.IsNullOrEmpty(TextBinding.ScriptText))
                {
                    WriteBinding(writer, ResourceKeys.Visible(), TextBinding, ResourceKeys.Yes());
                    string bindName = TextBinding.ScriptText.Trim().Trim(':');
                    if (!string.IsNullOrEmpty(bindName) && bindName.ToLower() != ResourceKeys.Yes() && bindName.ToLower() != ResourceKeys.No())
                    {
                        titleText = bindName;
                    }
                }
            }
            else if (!string.IsNullOrEmpty(TitleAttr.Value))
            {
                // A literal name is registered with the writer starting at No and bound as
                // visibility through Colon + name.
                writer.AddAttr(TitleAttr.Value, ResourceKeys.No());
                WriteBinding(writer, ResourceKeys.Visible(), new BoolBindingAttr { ScriptText = ResourceKeys.Colon() + TitleAttr.Value }, ResourceKeys.Yes());
                titleText = TitleAttr.Value;
            }

            string hintText = ResourceKeys.Empty();
            // First mode writes the primary binding's path as a class value and uses it as
            // hintText. Otherwise a literal HintAttr.Value is registered with the Label key and
            // used directly.
            if (HintAttr.IsFirstMode())
            {
                if (GetPrimaryValue() != null && !string.IsNullOrEmpty(GetPrimaryValue().GetPath()))
                {
                    writer.CurrentWriter().WriteClassValue(ResourceKeys.PrimaryBinding(), GetPrimaryValue().GetPath());
                    hintText = GetPrimaryValue().GetPath();
                }
            }
            else if (!string.IsNullOrEmpty(HintAttr.Value))
            {
                writer.AddAttr(HintAttr.Value, ResourceKeys.Label());
                writer.CurrentWriter().WriteClassValue(ResourceKeys.PrimaryBinding(), HintAttr.Value);
                hintText = HintAttr.Value;
            }

            string footerText = ResourceKeys.Empty();
            // Same rule as the hint, using the secondary binding and FooterAttr.
            if (FooterAttr.IsFirstMode())
            {
                if (GetSecondaryValue() != null && !string.IsNullOrEmpty(GetSecondaryValue().GetPath()))
                {
                    writer.CurrentWriter().WriteClassValue(ResourceKeys.SecondaryBinding(), GetSecondaryValue().GetPath());
                    footerText = GetSecondaryValue().GetPath();
                }
            }
            else if (!string.IsNullOrEmpty(FooterAttr.Value))
            {
                writer.AddAttr(FooterAttr.Value, ResourceKeys.Label());
                writer.CurrentWriter().WriteClassValue(ResourceKeys.SecondaryBinding(), FooterAttr.Value);
                footerText = FooterAttr.Value;
            }

            // The open script starts with OpenText, then writes TipCallOpen + title + Comma + hint
            // + Comma + footer + TipCallClose, but only when all three names are non-empty;
            // otherwise it writes EmptyTipCall. For example, names "a", "b" and "c" give
            // TipCallOpen + "a" + Comma + "b" + Comma + "c" + TipCallClose. The third callback
            // ends the script with a new line and TipScriptEnd.
            InitScript.WriteScript(writer,
                () => writer.OuterOutput.WriteString(ResourceKeys.OpenText()),
                () =>
                {
                    if (!string.IsNullOrEmpty(titleText) && !string.IsNullOrEmpty(hintText) && !string.IsNullOrEmpty(footerText))
                    {
                        writer.OuterOutput.WriteString(ResourceKeys.TipCallOpen() + titleText + ResourceKeys.Comma() + hintText + ResourceKeys.Comma() + footerText + ResourceKeys.TipCallClose());
                        return;
                    }
                    writer.OuterOutput.WriteString(ResourceKeys.EmptyTipCall());
                },
                () =>
                {
                    writer.OuterOutput.WriteLine();
                    writer.OuterOutput.WriteString(ResourceKeys.TipScriptEnd());
                },
                null);

            // titleText is the key for the body call. If the call returns false, DefaultText is
            // written when present. If it returns true, the body script text is written when
            // non-empty.
            if (!WriteScriptBlock(writer, titleText, BodyAttr, ResourceKeys.OpenText(), ResourceKeys.No()))
            {
                if (!string.IsNullOrEmpty(DefaultText))
                {
                    writer.CurrentWriter().WriteIdValue(ResourceKeys.BodyText(), DefaultText);
                }
            }
            else if (!string.IsNullOrEmpty(BodyAttr.ScriptText))
            {
                writer.CurrentWriter().WriteIdValue(ResourceKeys.BodyText(), BodyAttr.ScriptText);
            }

            // Written here whenever a path exists, whatever the hint and footer modes are, so in
            // first mode the same class value is written a second time.
            if (GetPrimaryValue() != null && !string.IsNullOrEmpty(GetPrimaryValue().GetPath()))
            {
                string labelValue = GetPrimaryValue().GetPath();
                writer.CurrentWriter().WriteClassValue(ResourceKeys.PrimaryBinding(), labelValue);
            }

            if (GetSecondaryValue() != null && !string.IsNullOrEmpty(GetSecondaryValue().GetPath()))
            {
                string labelValue = GetSecondaryValue().GetPath();
                writer.CurrentWriter().WriteClassValue(ResourceKeys.SecondaryBinding(), labelValue);
            }
        }

        /// <summary>
        /// Same shape as the window designer's helper, except that the no-key fallback is
        /// EmptyTipCall.
        /// </summary>
        private bool WriteScriptBlock(HtmlPageWriter writer, string key, ScriptAttr script, string text, string value)
        {
            return script.WriteScript(writer,
                () => writer.OuterOutput.WriteString(text),
                () =>
                {
                    if (!string.IsNullOrEmpty(key))
                    {
                        writer.OuterOutput.WriteString(ResourceKeys.CallOpen() + key + ResourceKeys.Colon() + value + ResourceKeys.CallClose());
                        return;
                    }
                    writer.OuterOutput.WriteString(ResourceKeys.EmptyTipCall());
                },
                null,
                null);
        }
    }
}
