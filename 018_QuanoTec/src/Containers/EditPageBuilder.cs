/*
 * Generates the edit page for a form definition: a scroller wrapping a main page, into which
 * BuildContainer places the form's modify control, optional operate buttons and, recursively, one
 * nested container per child form whose RunAt is 1. Custom HTML layouts stored on the form are
 * parsed into models first. A child whose target name matches a FormList2 or FormEdit2 in that
 * layout is placed inside those models; any other child gets a tab item holding a dialog inside a
 * tab group. The same call may append a form-flow model when the main page definition has
 * multi-select flows and a main free page.
 */
using System;
using System.Collections.Generic;
using ActionRoutes;
using App.Export;
using App.Scripting;
using App.Wrappers;
using Core;
using Core2;
using DataAccess;
using DataAccess2;
using HtmlAgilityPack;
using PageGeneration;
using Widgets;
using QuanoTec.Design;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.Model;

namespace Containers
{
    internal class EditPageBuilder : PageWriterBase
    {
        internal override void InitializeWriter()
        {
            SetFileBaseName(SheetCodeGenerator.OpeningText);
            base.InitializeWriter();
            // The edit page is written as part of initialization, after the base setup has run.
            WriteEditPage();
        }

        private void WriteEditPage()
        {
            TemplateCodeWriter output = CreateOutput();
            WriteBody(output);
            WriteTemplateBody(ResourceKeys.ahpr());
        }

        internal override void WriteFile(string name)
        {
            PageScroller2 scroller = new PageScroller2();
            MainPage page = new MainPage();
            page.SetValueText(ResourceKeys.bvqq());
            page.AddBinding(ResourceKeys.bjpp(), ResourceKeys.bvqr(), AttributeValueQuote.SingleQuote);
            // The main form is built with no parent page and no sub form, and with isMainPage true
            // so its operate buttons use the MainEdit title bar.
            BuildContainer(PageDefinition(), null, page, PageDefinition().Form(), null, true);
            scroller.Children.Add(page);
            this.RenderModel(scroller);
        }

        /// <summary>
        /// Builds one level: page is the form being placed, container receives its models, and each
        /// qualifying child triggers a recursive call with page as parent and isMainPage false.
        /// tabGroup and the two maps stay null unless the page has children.
        /// </summary>
        private void BuildContainer(PageViewModel page, PageViewModel parentPage, FitDivComponent container, SysSetForm form, SysSetSubForm subForm, bool isMainPage)
        {
            TabGroupControl tabGroup = null;
            bool needsTabGroup = false;
            Dictionary<string, Tuple<FormList2, List<BaseModel>>> listGroups = null;
            Dictionary<string, Tuple<FormEdit2, List<BaseModel>>> formGroups = null;

            page.CurrentForm(form);
            ModifyControlComponent modifyControl = new ModifyControlComponent();
            // Operate buttons are added only when the form's layout HTML did not yield an editable
            // FormEdit2, and they go in ahead of the modify control.
            if (!LoadFormLayout(modifyControl, form, page))
            {
                OperateButtonBuilder operates = new OperateButtonBuilder();
                operates.TitleBarType = isMainPage ? GTitleBarType.MainEdit : GTitleBarType.Edit;
                operates.OperatePageType = OpPageType.Edit;
                operates.OperateType = OpType.Edit;
                operates.BuildOperates(page, this);
                container.Children.Add(operates);
            }
            container.Children.Add(modifyControl);

            if (page.children != null && page.children.Count > 0)
            {
                // A fresh tab group is prepared for the children; needsTabGroup stays true unless
                // a matched list's path already contains a tab group.
                tabGroup = new TabGroupControl();
                needsTabGroup = true;
                listGroups = new Dictionary<string, Tuple<FormList2, List<BaseModel>>>();
                formGroups = new Dictionary<string, Tuple<FormEdit2, List<BaseModel>>>();

                foreach (PageViewModel child in page.children)
                {
                    // Only children whose form RunAt is 1 are placed; the second pass applies the
                    // same filter.
                    if (child.Form().RunAt == 1)
                    {
                        // First pass: find the FormList2 whose bviw() binding path equals this
                        // child's target name, and record it together with the path the search
                        // supplies.
                        ModelHelper.FindInModelTree(modifyControl, new List<BaseModel>(), (model, path) =>
                        {
                            if (model is FormList2)
                            {
                                FormList2 formList = model as FormList2;
                                if (GetBindingTarget(formList) == child.TargetName())
                                {
                                    // When that path already holds a TabGroupControl, the layout's
                                    // group receives the tab items and is not appended again at
                                    // the end.
                                    ModelHelper.AnyDesignModel(path, item =>
                                    {
                                        if (item is TabGroupControl)
                                        {
                                            tabGroup = item as TabGroupControl;
                                            needsTabGroup = false;
                                            return true;
                                        }
                                        return false;
                                    });
                                    Tuple<FormList2, List<BaseModel>> entry = new Tuple<FormList2, List<BaseModel>>(formList, path);
                                    // Dictionary.Add throws if two RunAt 1 children share a target
                                    // name, because each map takes a name only once.
                                    listGroups.Add(child.TargetName(), entry);
                                    return true;
                                }
                            }
                            return false;
                        });
                        // A second search over the same tree looks for a FormEdit2 bound to the
                        // child, which later hosts the child's own container.
                        ModelHelper.FindInModelTree(modifyControl, new List<BaseModel>(), (model, path) =>
                        {
                            if (model is FormEdit2)
                            {
                                FormEdit2 formEdit = model as FormEdit2;
                                if (GetBindingTarget(formEdit) == child.TargetName())
                                {
                                    Tuple<FormEdit2, List<BaseModel>> entry = new Tuple<FormEdit2, List<BaseModel>>(formEdit, path);
                                    formGroups.Add(child.TargetName(), entry);
                                    return true;
                                }
                                return false;
                            }
                            return false;
                        });
                    }
                }

                foreach (PageViewModel child in page.children)
                {
                    if (child.Form().RunAt == 1)
                    {
                        SysSetSubForm childSubForm = child.CurrentSubForm();
                        List<BaseModel> layoutModels = new List<BaseModel>();
                        List<BaseModel> listModels = new List<BaseModel>();
                        FitDivComponent childContainer;
                        // LoadListLayout always returns false, so list operate buttons are added
                        // for every child; models parsed from the list HTML still land in
                        // layoutModels.
                        if (!LoadListLayout(layoutModels, child.Form(), child))
                        {
                            OperateButtonBuilder listOperates = new OperateButtonBuilder();
                            listOperates.TitleBarType = GTitleBarType.List;
                            listOperates.OperatePageType = OpPageType.List;
                            listOperates.OperateType = OpType.Global;
                            listOperates.BuildOperates(child, this);
                            listModels.Add(listOperates);
                            // An automatic list is added only when ViewCode is 3 or lower and the
                            // parsed list layout has no AutoList model; its children are collected
                            // into listModels as well.
                            if (child.Form().ViewCode <= 3)
                            {
                                if (HtmlModelParser.FindModelByKey(layoutModels, ModelTagStyle.AutoList.ToString()) == null)
                                {
                                    AutoListComponent autoList = new AutoListComponent();
                                    autoList.Build(child, this);
                                    listModels.Add(autoList);
                                    autoList.CollectChildren(listModels);
                                }
                            }
                        }
                        // Parsed layout models come after the generated buttons and automatic
                        // list.
                        listModels.AddRange(layoutModels);
                        childContainer = new FitDivComponent();
                        // The child's own edit container, with its sub form, is built recursively
                        // before it is placed.
                        BuildContainer(child, page, childContainer, child.Form(), childSubForm, false);

                        // Placement has three cases: both the list and the edit model are in the
                        // layout, only the list is, or neither is, in which case the child becomes
                        // a tab item with a dialog.
                        if (listGroups.ContainsKey(child.TargetName()))
                        {
                            listGroups[child.TargetName()].Item1.Children.AddRange(listModels);
                            if (formGroups.ContainsKey(child.TargetName()))
                            {
                                formGroups[child.TargetName()].Item1.Children.Add(childContainer);
                                List<BaseModel> formPath = formGroups[child.TargetName()].Item2;
                                if (formPath.Count > 0)
                                {
                                    // When the last entry of the edit model's path is a
                                    // PopupWindowWidget, each binding is added only if no binding
                                    // of that name exists, compared case-insensitively, so values
                                    // set in the layout are kept.
                                    PopupWindowWidget popup = formPath[formPath.Count - 1] as PopupWindowWidget;
                                    if (popup != null)
                                    {
                                        if (popup.FindBindingIgnoreCase(ResourceKeys.awsu()) == null)
                                        {
                                            popup.AddTwoWayBinding(ResourceKeys.awsu(), ResourceKeys.auhl() + child.TargetName);
                                        }
                                        if (popup.FindBindingIgnoreCase(ResourceKeys.bsju()) == null)
                                        {
                                            popup.AddBinding(ResourceKeys.bsju(), child.TargetName + ResourceKeys.bjio(), AttributeValueQuote.SingleQuote);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // With no matching FormEdit2, the child container goes into the
                                // last entry of the list's path, cast to ChildContainerModel; the
                                // cast throws if that entry is another type.
                                List<BaseModel> listPath = listGroups[child.TargetName()].Item2;
                                if (listPath.Count > 0)
                                {
                                    ((ChildContainerModel)listPath[listPath.Count - 1]).Children.Add(childContainer);
                                }
                            }
                        }
                        else
                        {
                            // The tab item is titled with the child's alias and holds the list
                            // models followed by a dialog box wrapping the child container.
                            TabItemControl tabItem = new TabItemControl();
                            tabItem.ItemTitleText = child.TargetAliasOrDefault();
                            tabItem.AddBinding(ResourceKeys.bjpm(), ResourceKeys.avsw() + child.TargetName + ResourceKeys.aqkf(), AttributeValueQuote.SingleQuote);
                            tabItem.Children.AddRange(listModels);
                            DialogBox dialog = new DialogBox();
                            dialog.SetCaptionText(child.TargetAliasOrDefault());
                            dialog.SetValueText3(child.Form().Name);
                            dialog.Children.Add(childContainer);
                            tabItem.Children.Add(dialog);
                            tabGroup.GetChildModels().Add(tabItem);
                        }
                    }
                }

                // The tab group is appended only when it was created here rather than found in the
                // layout, and only when it has children.
                if (needsTabGroup && tabGroup.Children.Count > 0)
                {
                    container.Children.Add(tabGroup);
                }
            }

            // This test reads the top-level PageDefinition rather than page, so when it holds,
            // every recursive level appends its own FormFlow.
            if (PageDefinition().Form().IsMultiSelect && PageDefinition().FlowDefines() != null && PageDefinition().FlowDefines().Count > 0 && PageDefinition().MainFreePage() != null)
            {
                SysFreePage freePage = PageDefinition().MainFreePage();
                SysSetting setting = ProjectContext().FindSettingByName(freePage.AppName);
                // The setting is found by the free page's app name, then the category by that
                // setting's serial number and the free page's category name.
                SysCategory category = ProjectContext().FindCategoryByAppAndName(setting.SerialNo, freePage.CategoryName);
                FormFlow flow = new FormFlow();
                flow.Prefix = freePage.Name;
                flow.Suffix = ZmNameSpace.JoinNotEmpty(ResourceKeys.ajsh(), new string[] { setting.GetEffectiveName(), category.ResolvedName, freePage.GetControllerPath() });
                container.Children.Add(flow);
            }
        }

        /// <summary>
        /// Returns the path of the model's bviw() binding, or ahpr() when it has none; the result
        /// is compared with child target names above.
        /// </summary>
        private string GetBindingTarget(ChildContainerModel model)
        {
            if (model.bindings.ContainsKey(ResourceKeys.bviw()))
            {
                return model.bindings[ResourceKeys.bviw()].GetPath();
            }
            return ResourceKeys.ahpr();
        }

        private bool LoadListLayout(List<BaseModel> models, SysSetForm form, PageViewModel page)
        {
            // Reads ListLayoutHtml from page.Form(), not from the form argument; short or blank
            // HTML adds nothing.
            if (!PageBuilder.IsShortOrBlank(page.Form().ListLayoutHtml))
            {
                // akal() is replaced with aiym() before parsing; only the children of the
                // FormList2 found among the parsed models are copied out.
                string html = page.Form().ListLayoutHtml.Replace(ResourceKeys.akal(), ResourceKeys.aiym());
                HtmlDocument document = new HtmlDocument();
                document.LoadHtml(html);
                HtmlModelParser parser = new HtmlModelParser();
                List<BaseModel> parsedModels = new List<BaseModel>();
                parser.ParseNode(document.DocumentNode, parsedModels, page, this);
                FormList2 formList = HtmlModelParser.FindModelByKey(parsedModels, ModelTagStyle.FormList.ToString()) as FormList2;
                if (formList != null)
                {
                    models.AddRange(formList.Children);
                }
            }
            return false;
        }

        private bool LoadFormLayout(ModifyControlComponent modifyControl, SysSetForm form, PageViewModel page)
        {
            // The form layout is stored in RowCssRule; akal() is replaced and display names are
            // substituted before the modify control renders the HTML.
            if (!PageBuilder.IsShortOrBlank(form.RowCssRule))
            {
                string html = page.ReplaceDisplayNames(form.RowCssRule.Replace(ResourceKeys.akal(), ResourceKeys.aiym()), false);
                HtmlDocument document = new HtmlDocument();
                document.LoadHtml(html);
                modifyControl.RenderModifyControl(document.DocumentNode, page, this);
                FormEdit2 formEdit = HtmlModelParser.FindModelByKey(modifyControl.Children, ModelTagStyle.FormEdit.ToString()) as FormEdit2;
                if (formEdit != null)
                {
                    // Returns true only when the rendered layout has a FormEdit2 and it is
                    // editable, which is what suppresses the default operate buttons.
                    return formEdit.editable;
                }
            }
            return false;
        }

        /// <summary>
        /// The key is the file base name, which InitializeWriter set to OpeningText.
        /// </summary>
        internal override string CurrentItemKey() => FileBaseName();
    }
}
