/*
 * Turns an operate button's settings into either generated markup or designer controls.
 * OperateButtonModel extends CommandButtonModel with a title-bar type, inline and preview flags, a
 * button spec, an optional SysCommonOperate, and an op type and target. GetTargetTag uses these to
 * choose a dropdown, command-button, mini-button or plain button tag. BuildButtonAttributes then
 * fills the inherited Option fields, value text and caption. It runs inside WriteNode before the
 * base call, and BuildButtonDesigns calls it before ApplyToDesigner or ApplyToTextButton reads
 * those values. BuildButtonDesigns walks a button list, recursing into dropdown children, and
 * collects script-source event processes in a ButtonEventHolder, which saves and loads that list
 * alongside its JSON bindings.
 */
using com.jalvanix.ixritec.appcom;
using com.jalvanix.ixritec.appcom.common;
using com.jalvanix.ixritec.appcom.common.framework;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net.Http.Headers;
using QuanoTec.Design;
using QuanoTec.Module.DesignerModule;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.Model;
using Core2;
using Containers;
using Models;
using CodeGen.Pages;

namespace App.Scripting
{
    class OperateButtonModel : CommandButtonModel
    {
        QuanoTec.Sys.Core.GTitleBarType titleBarType;
        bool isDetail;
        /// <summary>
        /// titleNoSet is the backing field behind GetPreview and SetPreview and starts false;
        /// isDetail likewise backs GetInlineMode and SetInlineMode.
        /// </summary>
        bool titleNoSet = false;
        string title;
        SysCommonOperate sysOperate;
        /// <summary>
        /// Set only through the private SetIsAppended, which BuildButtonDesigns and MarkAllAppended
        /// call; when true, in-row buttons get the always-show value instead of the in-row one.
        /// </summary>
        bool isAppended;
        /// <summary>
        /// Set only by the constructor that takes a DefaultOperateDetail, whose description also
        /// seeds the button spec.
        /// </summary>
        DefaultOperateDetail kernelOperate;

        internal QuanoTec.Sys.Core.GTitleBarType GetTitleBarType()
        {
            return titleBarType;
        }

        internal void SetTitleBarType(QuanoTec.Sys.Core.GTitleBarType value)
        {
            titleBarType = value;
        }

        internal bool GetInlineMode()
        {
            return isDetail;
        }

        internal void SetInlineMode(bool value)
        {
            isDetail = value;
        }

        internal bool GetPreview()
        {
            return titleNoSet;
        }

        internal void SetPreview(bool value)
        {
            titleNoSet = value;
        }

        /// <summary>
        /// Names that BuildButtonAttributes joins into the caption of a dropdown button.
        /// </summary>
        internal List<string> subOperateNames = new List<string>();

        internal OperateButtonModel()
        {
        }

        /// <summary>
        /// The constructors chain: the memo becomes InnerText, the code is registered through
        /// AddEventBinding, and the detail sets the default detail and the button spec.
        /// </summary>
        internal OperateButtonModel(string _memo) : this()
        {
            InnerText = _memo;
        }

        internal OperateButtonModel(string _memo, string _code) : this(_memo)
        {
            AddEventBinding(_code);
        }

        internal string GetButtonSpec()
        {
            return title;
        }

        internal void SetButtonSpec(string value)
        {
            title = value;
        }

        internal OperateButtonModel(string _memo, string _code, QuanoTec.Sys.Model.DefaultOperateDetail _kernelOperate) : this(_memo, _code)
        {
            SetDefaultDetail(_kernelOperate);
            // The detail is dereferenced for its description, so passing null throws a
            // NullReferenceException.
            SetButtonSpec(_kernelOperate.GetDescription());
        }

        /// <summary>
        /// A preview button always counts as labelled, and so does a button sitting directly on the
        /// main list that is not inline. Any other button counts only if its spec text is
        /// non-empty. Example: on a detail page, not preview, with an empty spec, this returns
        /// false.
        /// </summary>
        internal bool HasLabelText()
        {
            if (!GetPreview())
            {
                if (GetTitleBarType() != QuanoTec.Sys.Core.GTitleBarType.MainList || GetInlineMode())
                {
                    return !string.IsNullOrEmpty(GetButtonSpec());
                }
            }
            return true;
        }

        internal SysCommonOperate GetCommonOperate()
        {
            return sysOperate;
        }

        internal void SetCommonOperate(SysCommonOperate value)
        {
            sysOperate = value;
        }

        /// <summary>
        /// A positive Width2 on the common operate makes the button a dropdown in GetTargetTag;
        /// without a common operate this is false.
        /// </summary>
        internal bool HasSubOperates()
        {
            return GetCommonOperate() != null && GetCommonOperate().Width2 > 0;
        }

        /// <summary>
        /// True only when a common operate is set and its Sequence is anything other than 1. With
        /// no common operate it is false, so GetTargetTag falls through to the command-button tag.
        /// </summary>
        internal bool NeedsMobileLayout()
        {
            return GetCommonOperate() != null && GetCommonOperate().Sequence != 1;
        }

        /// <summary>
        /// Calls GetTargetTag each time, repeating its RegisterComponent or AddModuleOutput calls.
        /// The result decides whether BuildButtonAttributes writes into the value text or into
        /// Option fields.
        /// </summary>
        internal bool IsHtmlMode()
        {
            return GetTargetTag() == ResourceKeys.ButtonTag() || GetTargetTag() == ResourceKeys.MiniButtonTag();
        }

        /// <summary>
        /// Checks run in priority order: sub-operates give a dropdown, and a label or no mobile
        /// layout gives a command button. After that, the translation context's language picks the
        /// button or mini-button tag; a null context gives the mini-button tag with no output
        /// registered. Example: Width2 0, Sequence 2, empty spec on a detail page and FitHtml
        /// language give the button tag.
        /// </summary>
        internal override string GetTargetTag()
        {
            if (HasSubOperates())
            {
                RegisterComponent(ResourceKeys.DropdownTag());
                return ResourceKeys.DropdownTag();
            }
            if (HasLabelText() || !NeedsMobileLayout())
            {
                RegisterComponent(ResourceKeys.CmdButtonTag());
                return ResourceKeys.CmdButtonTag();
            }
            if (GetTransContext() == null)
            {
                return ResourceKeys.MiniButtonTag();
            }
            if (GetTransContext().Language == DallaRen.LanguageType.FitHtml)
            {
                return ResourceKeys.ButtonTag();
            }
            if (GetTransContext().Language == DallaRen.LanguageType.WeiXinHtml || GetTransContext().Language == DallaRen.LanguageType.UniAppHtml)
            {
                AddModuleOutput(ResourceKeys.MiniButtonTag());
                return ResourceKeys.MiniButtonTag();
            }
            // Any other language reaches the plain button tag only when the context is not native
            // HTML.
            if (GetTransContext().IsNativeHtml)
            {
                AddModuleOutput(ResourceKeys.MiniButtonTag());
                return ResourceKeys.MiniButtonTag();
            }
            return ResourceKeys.ButtonTag();
        }

        QuanoTec.Sys.Model.OpType opType;

        public QuanoTec.Sys.Model.OpType GetOpType()
        {
            return opType;
        }

        internal void SetOpType(QuanoTec.Sys.Model.OpType value)
        {
            opType = value;
        }

        string opTarget;

        public string GetOpTarget()
        {
            return opTarget;
        }

        internal void SetOpTarget(string value)
        {
            opTarget = value;
        }

        public bool GetIsAppended()
        {
            return isAppended;
        }

        private void SetIsAppended(bool value)
        {
            isAppended = value;
        }

        public QuanoTec.Sys.Model.DefaultOperateDetail GetDefaultDetail()
        {
            return kernelOperate;
        }

        private void SetDefaultDetail(QuanoTec.Sys.Model.DefaultOperateDetail value)
        {
            kernelOperate = value;
        }

        internal override void WriteBindAttributes(QuanoTec.Sys.GenCode.UiTransWriter _writer, Dictionary<string, object> userState)
        {
            base.WriteBindAttributes(_writer, userState);
            // The sub-operate attribute follows the base attributes and is written only for
            // dropdowns sitting directly on the main list and not inline.
            if (HasSubOperates() && GetTitleBarType() == QuanoTec.Sys.Core.GTitleBarType.MainList && !GetInlineMode())
            {
                WriteAttribute(ResourceKeys.SubOperateAttrName(), ResourceKeys.SubOperateAttrValue(), _writer, userState);
            }
        }

        internal override void WriteNode(QuanoTec.Sys.GenCode.UiTransWriter _writer, Dictionary<string, object> userState)
        {
            // Runs first so that the base writer sees the Option fields, value text and caption
            // this method sets.
            BuildButtonAttributes();
            base.WriteNode(_writer, userState);
        }

        /// <summary>
        /// Works in stages: the show-when value, the list type in Option06 and the effect in
        /// Option07, the class text, width settings, the icon parts of the spec, and the common
        /// operate's permission, group, summary, style, handler, parameter and tooltip. In HTML
        /// mode most of these go into the value text; otherwise they go into the Option fields that
        /// ApplyToDesigner reads.
        /// </summary>
        internal void BuildButtonAttributes()
        {
            // desgin is true for main-list buttons that are not inline, or for any preview,
            // dropdown or labelled button. Only when it stays false is btnShowJs replaced by the
            // effect label derived from Option07.
            bool desgin = (GetTitleBarType() == QuanoTec.Sys.Core.GTitleBarType.MainList) && !GetInlineMode();
            if (!desgin)
            {
                desgin = GetPreview() || HasSubOperates() || HasLabelText();
            }
            string btnShowDiv = ResourceKeys.EmptyText();
            string btnShowDiv2 = ResourceKeys.EmptyText();
            string btnShowJs = ResourceKeys.EmptyText();
            string btnShowWhen = ResourceKeys.EmptyText();

            // In-row op types show only within rows unless the button is appended or a preview;
            // every other op type always shows.
            if (GetOpType() == QuanoTec.Sys.Model.OpType.InRow ||
                GetOpType() == QuanoTec.Sys.Model.OpType.InEditRow)
            {
                if (!GetIsAppended() && !GetPreview())
                {
                    btnShowWhen = ResourceKeys.ShowWhenInRow();
                }
                else
                {
                    btnShowWhen = ResourceKeys.ShowWhenAlways();
                }
            }
            else
            {
                btnShowWhen = ResourceKeys.ShowWhenAlways();
            }
            // A non-empty op target becomes the first btnShowJs and switches the fallback style to
            // the text style, which ResolveEffectLabel maps to the EmptyText value.
            string style = ResourceKeys.DefaultStyle();
            if (!string.IsNullOrEmpty(GetOpTarget()))
            {
                btnShowJs = GetOpTarget();
                style = ResourceKeys.TextStyle();
            }
            // Main-list buttons that are not inline fall back to the primary effect. Other buttons
            // fall back to style, so a detail button with an op target gets the text style. A
            // non-empty Script on the common operate overrides both fallbacks.
            if (GetTitleBarType() == QuanoTec.Sys.Core.GTitleBarType.MainList && !GetInlineMode())
            {
                if (GetPreview())
                {
                    Option06 = ResourceKeys.DdTypePreview();
                }
                else
                {
                    Option06 = ResourceKeys.DdTypeMainList();
                }
                if (GetCommonOperate() != null && !string.IsNullOrEmpty(GetCommonOperate().Script))
                {
                    Option07 = GetCommonOperate().Script;
                }
                else
                {
                    Option07 = ResourceKeys.PrimaryEffect();
                }
            }
            else
            {
                if (GetPreview())
                {
                    Option06 = ResourceKeys.DdTypePreview();
                }
                else
                {
                    Option06 = ResourceKeys.DdTypeDetail();
                }
                if (GetCommonOperate() != null && !string.IsNullOrEmpty(GetCommonOperate().Script))
                {
                    Option07 = GetCommonOperate().Script;
                }
                else
                {
                    Option07 = style;
                }
            }

            // Example: a detail button with no label, no op target and no common operate has
            // Option07 set to the default style, so btnShowJs becomes ResolveEffectLabel's result
            // for that style.
            if (!desgin)
            {
                btnShowJs = ResolveEffectLabel(Option07);
            }
            // btnShowDiv2 carries btnShowJs except for main-list buttons that are neither in-row
            // nor inline. Those get a separator plus the op target, or just the EmptyText value
            // when there is no target.
            if (GetOpType() == QuanoTec.Sys.Model.OpType.InRow ||
                GetOpType() == QuanoTec.Sys.Model.OpType.InEditRow)
            {
                btnShowDiv2 = btnShowJs;
            }
            else if (GetTitleBarType() == QuanoTec.Sys.Core.GTitleBarType.MainList)
            {
                if (GetInlineMode())
                {
                    btnShowDiv2 = btnShowJs;
                }
                else
                {
                    btnShowDiv2 = ResourceKeys.EmptyText();
                    if (!string.IsNullOrEmpty(GetOpTarget()))
                    {
                        btnShowDiv2 = btnShowDiv2 + ResourceKeys.Separator() + GetOpTarget();
                    }
                }

            }
            else
            {
                btnShowDiv2 = btnShowJs;
            }

            btnShowDiv = ResourceKeys.Separator() + btnShowDiv + ResourceKeys.Separator() + btnShowDiv2;

            // Width settings apply only when the common operate reports HasWidthSet. HTML mode
            // appends WidthCssName to the class text; other modes store the width mode choice,
            // WidthValue and Height2 as strings in Option15 to Option17.
            if (GetCommonOperate() != null && GetCommonOperate().HasWidthSet)
            {
                if (IsHtmlMode())
                {
                    btnShowDiv = ResourceKeys.Separator() + btnShowDiv + ResourceKeys.Separator() + GetCommonOperate().WidthCssName;
                }
                else
                {
                    Option15 = GetCommonOperate().WidthMode == QuanoTec.Sys.Model.SysOperateWidthType.PcMobiWidth ? ResourceKeys.WidthPcMobi() : ResourceKeys.WidthOthers();
                    Option16 = GetCommonOperate().WidthValue.ToString();
                    Option17 = GetCommonOperate().Height2.ToString();
                }
            }


            if (!string.IsNullOrEmpty(btnShowDiv))
            {
                // In HTML mode the class text goes after the class prefix and the current value
                // text; otherwise it is stored in Option08.
                if (IsHtmlMode())
                {
                    SetValueText(ResourceKeys.ClassPrefix() + GetValueText() + ResourceKeys.Separator() + btnShowDiv);
                }
                else
                {
                    Option08 = btnShowDiv;
                }
            }
            AppendValueText(btnShowWhen);
            // A dropdown without its own spec takes the description of the secondary default
            // detail, so the icon step below still has a spec to read.
            if (HasSubOperates() && string.IsNullOrEmpty(GetButtonSpec()))
            {
                SetButtonSpec(QuanoTec.Sys.Model.SysDefaultOperate.CreateSecondaryDetail().GetDescription());
            }

            // Missing parts of a spec containing '|' are read as empty text. The icon type falls
            // back to the default when there is no common operate or the icon value is unmatched.
            if (!string.IsNullOrEmpty(GetButtonSpec()) && GetButtonSpec().Contains('|'))
            {
                string iconValue = ResourceKeys.IconTypeDefault();
                if (GetCommonOperate() != null)
                {
                    if (GetCommonOperate().Icon == QuanoTec.Sys.Model.SysOperateIconType.TextIcon)
                    {
                        iconValue = ResourceKeys.IconTypeText();
                    }
                    else if (GetCommonOperate().Icon == QuanoTec.Sys.Model.SysOperateIconType.Icon)
                    {
                        iconValue = ResourceKeys.IconTypeIcon();
                    }
                    else if (GetCommonOperate().Icon == QuanoTec.Sys.Model.SysOperateIconType.None)
                    {
                        iconValue = ResourceKeys.IconTypeNone();
                    }
                }
                Option05 = iconValue;
                // With the None icon type the spec parts are not copied, so Option01 to Option04
                // keep their earlier values.
                if (iconValue != ResourceKeys.IconTypeNone())
                {
                    // Padding with four empty strings keeps indexes 0 to 3 valid for any spec.
                    // Example: "a|b" gives Option01 a, Option02 b and Option03 empty, and leaves
                    // Option04 unchanged because its part is empty.
                    string[] vals = GetButtonSpec().Split('|').Concat(Enumerable.Repeat(string.Empty, 4)).ToArray();
                    Option01 = vals[0];
                    Option02 = vals[1];
                    Option03 = vals[2];
                    if (!string.IsNullOrEmpty(vals[3]))
                    {
                        Option04 = vals[3];
                    }
                }
            }
            else
            {
                Option05 = ResourceKeys.IconTypeNone();
            }
            if (GetCommonOperate() != null)
            {
                // Permission, group and summary each apply only when non-empty. HTML mode appends
                // them to the value text in that order; other modes store them in Option10,
                // Option11 and Option09.
                if (!string.IsNullOrEmpty(GetCommonOperate().Permission))
                {
                    if (IsHtmlMode())
                    {
                        AppendValueText(GetCommonOperate().Permission);
                    }
                    else
                    {
                        Option10 = GetCommonOperate().Permission;
                    }
                }
                if (!string.IsNullOrEmpty(GetCommonOperate().Group))
                {
                    if (IsHtmlMode())
                    {
                        AppendValueText(GetCommonOperate().Group);
                    }
                    else
                    {
                        Option11 = GetCommonOperate().Group;
                    }
                }
                if (!string.IsNullOrEmpty(GetCommonOperate().Summary))
                {
                    if (IsHtmlMode())
                    {
                        AppendValueText(GetCommonOperate().Summary);
                    }
                    else
                    {
                        Option09 = GetCommonOperate().Summary;
                    }
                }

                // In HTML mode the style CSS name is always appended. Handler, parameter and
                // tooltip reach Option12 to Option14 only outside HTML mode, and only when
                // non-empty.
                if (IsHtmlMode())
                {
                    AppendValueText(GetCommonOperate().StyleCssName);
                }
                else
                {
                    if (!string.IsNullOrEmpty(GetCommonOperate().Handler))
                    {
                        Option12 = GetCommonOperate().Handler;
                    }
                    if (!string.IsNullOrEmpty(GetCommonOperate().Parameter))
                    {
                        Option13 = GetCommonOperate().Parameter;
                    }
                    if (!string.IsNullOrEmpty(GetCommonOperate().Tooltip))
                    {
                        Option14 = GetCommonOperate().Tooltip;
                    }

                }

                // Only a dropdown whose common operate has Index 1 gets a caption. No names give
                // the EmptyText value and one name gives that name. Names a and b give ArrayOpen,
                // a, ListSeparator, b, ArrayClose.
                if (HasSubOperates() && GetCommonOperate().Index == 1)
                {
                    string paramStr = ResourceKeys.EmptyText();
                    if (subOperateNames.Count > 0)
                    {
                        paramStr = string.Join(ResourceKeys.ListSeparator(), subOperateNames);
                        if (subOperateNames.Count > 1)
                        {
                            paramStr = ResourceKeys.ArrayOpen() + paramStr + ResourceKeys.ArrayClose();
                        }
                    }
                    SetCaption(paramStr);
                }
            }
        }

        /// <summary>
        /// The text style maps to the EmptyText value, and the second, third and primary effects
        /// map to their own labels. Any other value, such as the default style, maps to the default
        /// label.
        /// </summary>
        internal static string ResolveEffectLabel(string str)
        {
            if (str == ResourceKeys.TextStyle())
            {
                return ResourceKeys.EmptyText();
            }
            if (str == ResourceKeys.SecondEffect())
            {
                return ResourceKeys.SecondEffectLabel();
            }
            if (str == ResourceKeys.ThirdEffect())
            {
                return ResourceKeys.ThirdEffectLabel();
            }
            if (str == ResourceKeys.PrimaryEffect())
            {
                return ResourceKeys.PrimaryEffectLabel();
            }
            return ResourceKeys.DefaultEffectLabel();
        }

        /// <summary>
        /// Copies the Option fields set by BuildButtonAttributes, so it must run after that method;
        /// in BuildButtonDesigns, control and btn are the same object. ApplyBindings then sets the
        /// caption, event scripts and extra attributes.
        /// </summary>
        internal void ApplyToDesigner(QuanoTec.Design.BaseDesignModel control, QuanoTec.Module.DesignerModule.ICmdbuttonDesigner btn, App.Wrappers.ButtonEventHolder _varDao, int _d)
        {
            btn.setfontInfo(Option01, Option02, Option03, Option04);
            btn.setWidthInfo(Option15, Option16, Option17);
            btn.setColorInfo(Option12, Option13, Option14);
            btn.setClassInfo(Option09, Option08, Option10, Option11);
            btn.setText(InnerText);
            btn.setDdtype(Option06);
            btn.setEffect(Option07);
            btn.setItype(Option05);
            btn.setDisabled(Option18);

            ApplyBindings(control, _varDao);
        }

        /// <summary>
        /// Handles each binding by its name, testing in a fixed order: LoadFromJsonText makes it
        /// the script source plus an event process in _varDao, and AddEventBinding adds its path to
        /// the event scripts. The params key sets Ref, and any other name becomes an attribute
        /// string. A name matching more than one test is handled by the first.
        /// </summary>
        private void ApplyBindings(QuanoTec.Design.BaseDesignModel control, App.Wrappers.ButtonEventHolder _varDao)
        {
            control.Caption = GetValueText();

            List<string> expList = new List<string>();
            List<string> htmlEvents = new List<string>();

            foreach (string item in bindings.Keys)
            {
                Core.BindingEntry value = bindings[item];
                if (LoadFromJsonText(value.GetBindingName()))
                {
                    // Each script-source binding adds its own event process, but only the last one
                    // stays in ScriptSource.
                    control.ScriptSource = value.GetPath();
                    _varDao.eventProcesses.Add(QuanoTec.Design.eventProcessAttr.CreateFromName(control.ScriptSource));
                }
                else if (AddEventBinding(value.GetBindingName()))
                {
                    htmlEvents.Add(value.GetPath());
                }
                else if (value.GetBindingName() == ResourceKeys.ParamsKey())
                {
                    control.Ref = value.GetPath();
                }
                else
                {
                    expList.Add(ResourceKeys.Separator() + value.GetBindingName() + ResourceKeys.AttrAssign() + value.GetPath() + ResourceKeys.AttrClose());
                }
            }
            if (!string.IsNullOrEmpty(GetCaption()))
            {
                // A non-empty caption from BuildButtonAttributes is added after the bound paths as
                // one more event script.
                htmlEvents.Add(GetCaption());
            }
            if (htmlEvents.Count > 0)
            {
                control.Binding.LoadScript(JoinEvents(htmlEvents.ToArray()));
            }

            control.ExtraAttributes = string.Join(ResourceKeys.Separator(), expList);
        }

        /// <summary>
        /// One script passes through unchanged, several are joined with EventSeparator inside array
        /// markers, and none gives the EmptyText value.
        /// </summary>
        private string JoinEvents(params string[] strs)
        {
            if (strs.Length == 1)
            {
                return strs[0];
            }
            else if (strs.Length > 1)
            {
                return ResourceKeys.ArrayOpen() + string.Join(ResourceKeys.EventSeparator(), strs) + ResourceKeys.ArrayClose();
            }
            return ResourceKeys.EmptyText();
        }

        /// <summary>
        /// Used for the button and mini-button tags: InnerText becomes Target and Option18 is added
        /// as a tag, without the Option fields that ApplyToDesigner copies.
        /// </summary>
        internal void ApplyToTextButton(ButtonModel button, App.Wrappers.ButtonEventHolder _varDao, int uuIndex)
        {
            button.Target = InnerText;
            button.AddTag(Option18);
            ApplyBindings(button, _varDao);
        }

        /// <summary>
        /// Every item is cast to OperateButtonModel, so any other item type throws an
        /// InvalidCastException. GetControlId is called once per item to set Order, numbering
        /// depth-first in list order. A dropdown recurses into its own children with uuIndex plus
        /// one and adds them to its own Children.
        /// </summary>
        internal static void BuildButtonDesigns(List<QuanoTec.Design.BaseModel> uivals, Func<int> GetControlId, List<QuanoTec.Design.BaseDesignModel> _list, App.Wrappers.ButtonEventHolder _varDao, int uuIndex)
        {
            foreach (OperateButtonModel item in uivals)
            {
                string type = item.GetTargetTag();
                item.SetIsAppended(true);
                item.BuildButtonAttributes();
                if (type == ResourceKeys.DropdownTag())
                {
                    DropdownButtonDesigner dropdown = DropdownButtonDesigner.GetDropdownDesigner();
                    dropdown.Order = GetControlId();
                    item.ApplyToDesigner(dropdown, dropdown, _varDao, uuIndex);
                    _list.Add(dropdown);
                    BuildButtonDesigns(item.Children, GetControlId, dropdown.Children, _varDao, uuIndex + 1);
                }
                else if (type == ResourceKeys.CmdButtonTag())
                {
                    CmdButtonDesignModel cmdButton = CmdButtonDesignModel.GetInstance();
                    cmdButton.Order = GetControlId();
                    item.ApplyToDesigner(cmdButton, cmdButton, _varDao, uuIndex);
                    _list.Add(cmdButton);
                }
                else
                {
                    ButtonModel btn = ButtonModel.Current();
                    btn.Order = GetControlId();
                    btn.Mode = ResourceKeys.ButtonTag();
                    item.ApplyToTextButton(btn, _varDao, uuIndex);
                    _list.Add(btn);
                }
            }

        }

        /// <summary>
        /// Marks items appended without building attributes, so a later BuildButtonAttributes gives
        /// in-row buttons the always-show value; an item of another type throws an
        /// InvalidCastException.
        /// </summary>
        internal static void MarkAllAppended(List<QuanoTec.Design.BaseModel> uivals, App.Wrappers.ButtonEventHolder _varDao)
        {
            foreach (QuanoTec.Design.BaseModel item in uivals)
            {
                ((OperateButtonModel)item).SetIsAppended(true);
            }
        }
    }
}

namespace App.Wrappers
{
    /// <summary>
    /// Holds the event processes collected by ApplyBindings and writes and reads them under the
    /// event-processes key, each time after the base bindings.
    /// </summary>
    class ButtonEventHolder : DataAccess.ContainerModel2
    {
        internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject jo, Core.PreCompileWrapper wrapper)
        {
            base.SaveBindingsJson(jo, wrapper);
            Core.JsonHelper2.AddList(wrapper, eventProcesses, jo, ResourceKeys.EventProcessesKey());
        }

        internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject model, Core.PreCompileWrapper modelVal)
        {
            base.LoadBindingsJson(model, modelVal);
            // Loading replaces the list with the one read from JSON, so anything added to it
            // beforehand is dropped.
            eventProcesses = Core.JsonHelper2.GetAttrList<QuanoTec.Design.eventProcessAttr>(modelVal, model, ResourceKeys.EventProcessesKey());
        }

        internal List<QuanoTec.Design.eventProcessAttr> eventProcesses = new List<QuanoTec.Design.eventProcessAttr>();
    }
}
