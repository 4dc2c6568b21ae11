/*
 * Creates a design model for the tag named in a given model, fills in defaults for that tag, and
 * merges caller JSON over them. It then assigns a new order id and returns the model's bindings
 * inside a JSON envelope. ApplyDefaults picks a per-tag initialiser by string length, then first
 * character, then exact match. Tags that match no case fall through to ApplyOtherDefaults, which
 * works by model type instead. Several helpers copy settings by saving one object's bindings to a
 * JObject and loading them into another. LoadFromFile drives the whole path from a JSON file on
 * disk.
 */
using Widgets;
using Models;
using CodeGen.Pages;
using Containers;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Runtime.CompilerServices;
using QuanoTec.Design;
using QuanoTec.Sys.Global;
using Attributes;
using App.Export;
using Core;
using Core2;

public class controlBusiness
{
    internal controlBusiness()
    {
    }

    /// <summary>
    /// p0 is the JSON laid over the defaults. From p1 only TagStyleText is read, to pick the
    /// registry entry and the defaults.
    /// </summary>
    internal string SyncModelJson(string p0, BaseDesignModel p1)
    {
        // The tag is copied onto the new instance because ApplyDefaults and ApplyPostDefaults both
        // branch on it.
        BaseDesignModel local = ModelRegistry2.LookupEntry(p1.TagStyleText).Parent().Invoke(null);
        local.TagStyleText = p1.TagStyleText;
        this.ApplyDefaults(local);
        PreCompileWrapper wrapper = new PreCompileWrapper();
        JObject obj2 = new JObject();
        // Defaults are saved, p0 is merged over them, and the result is loaded back, so any key
        // missing from p0 keeps its default value.
        local.SaveBindingsJson(obj2, wrapper);
        JObject jobj = JsonConvert.DeserializeObject(p0) as JObject;
        JsonHelper2.MergeObjects(obj2, jobj);
        local.LoadBindingsJson(obj2, wrapper);
        // Post-defaults run after the merge, so they see the caller's values rather than only the
        // defaults.
        this.ApplyPostDefaults(local);
        // The order is set after loading, so the returned model carries a fresh NextMaxId value
        // whatever p0 held.
        local.Order = this.GetNextId();
        JObject obj4 = new JObject();
        local.SaveBindingsJson(obj4, wrapper);
        // Same envelope shape as RowBusiness.ProcessRowJson: RetType holds the new order number
        // and RetBody the indented bindings.
        return ("{\"ErrorId\":0, \"ErrorMsg\":\"\", \"RetType\":" + local.Order.ToString() + ",\"RetBody\":" + JsonConvert.SerializeObject(obj4, Newtonsoft.Json.Formatting.Indented) + "}");

    }


    internal int GetNextId()
    {
        return AppEnvironment.NextMaxId();
    }


    private void ApplyDefaults(BaseDesignModel model)
    {
        // A null tag skips the switch and goes straight to ApplyOtherDefaults.
        string tagName = model.TagStyleText;
        if (tagName != null)
        {

            int length = tagName.Length;
            // Length and then first character narrow the candidates before the full string
            // comparison. For example, "label" has length 5 and starts with 'l', so it reaches the
            // equality test and calls InitLabel. "lapel" passes the same two checks, fails
            // equality, and ends in ApplyOtherDefaults.
            switch (length)
            {
                case 5:
                    {
                        switch (tagName[0])
                        {
                            case 'v':
                                {
                                    if (tagName == "voice")
                                    {
                                        InitFlex(model as VerticalFlex);
                                        // A matched tag returns here, so ApplyOtherDefaults never
                                        // runs for any tag listed in this switch.
                                        return;
                                    }
                                    break;
                                }

                            case 'h':
                                {
                                    if (tagName == "hover")
                                    {
                                        InitFlex(model as HorizontalFlex);
                                        return;
                                    }
                                    break;
                                }

                            case 'l':
                                {
                                    if (tagName == "label")
                                    {
                                        InitLabel(model as LabelModel);
                                        return;
                                    }
                                    break;
                                }
                        }
                        break;
                    }

                case 4:
                    {
                        if (tagName == "code")
                        {
                            InitSplitPanel(model as SplitPanelModel);
                            return;
                        }
                        break;
                    }

                case 7:
                    {
                        switch (tagName[0])
                        {
                            case 'm':
                                {
                                    if (tagName == "message")
                                    {
                                        InitGroup(model as GroupDesignModel);
                                        return;
                                    }
                                    break;
                                }
                        }
                        break;
                    }

                case 3:
                    {
                        if (tagName == "way")
                        {
                            InitFormField(model as FormFieldModel);
                            return;
                        }
                        break;
                    }

                case 12:
                    {
                        switch (tagName[0])
                        {
                            case 'i':
                                {
                                    if (tagName == "iframe_model")
                                    {
                                        InitBindable(model as BindableControl);
                                        return;
                                    }
                                    break;
                                }

                            case 'c':
                                {
                                    if (tagName == "card_message")
                                    {
                                        InitChartSection(model as ChartSection);
                                        return;
                                    }
                                    break;
                                }
                        }
                        break;
                    }

                case 9:
                    {
                        if (tagName == "condition")
                        {
                            InitContent(model as ContentDesignModel);
                            return;
                        }
                        break;
                    }

                case 11:
                    {
                        if (tagName == "web_message")
                        {
                            InitTranslationPage(model as TranslationPage);
                            return;
                        }
                        break;
                    }

                case 13:
                    {
                        if (tagName == "condition_way")
                        {
                            InitButton(model as ButtonModel);
                            return;
                        }
                        break;
                    }

                case 8:
                    {
                        if (tagName == "jump_way")
                        {
                            InitItemList(model as ItemListModel);
                            return;
                        }
                        break;
                    }

                case 14:
                    {
                        if (tagName == "message_button")
                        {
                            InitConditionFilter(model as ConditionFilterModel);
                            return;
                        }
                        break;
                    }
            }
        }

        // Reached for a null tag, a length with no case, or a tag that passes the length and
        // first-character checks but fails the exact comparison.
        ApplyOtherDefaults(model);
    }


    private void ApplyOtherDefaults(BaseDesignModel model)
    {
        // Only the first type check that succeeds applies, so a model matching several of these
        // types gets only the earliest branch.
        if (model is ChartModel)
        {
            ((ChartModel)model).InitSeries();
        }
        else if (model is LabelDesignModel)
        {
            // An empty caption is replaced by a fixed text; otherwise a comma is appended, so
            // "Orders" becomes "Orders,".
            model.Caption = string.IsNullOrEmpty(model.Caption) ? "正在请求接口," : model.Caption + ",";
        }
        else if (model is ControlDesignModel)
        {
            string keyword = ModelHelper.ResolveScriptKeyword(model.TagStyleText);
            // The keyword resolved from the tag either becomes the whole caption or is appended to
            // the existing one.
            model.Caption = string.IsNullOrEmpty(model.Caption) ? keyword : model.Caption + keyword;
        }
    }


    private void InitFlex(FlexModel model)
    {
    }


    private void InitLabel(LabelModel model)
    {
        model.Formula = "H5 扩展组件";
        model.Caption3 = "https://www.baidu.com";
        model.Note = "iFrame弹窗名称";
        model.Box.Width = 121.62339500000000;
        model.Box.Height = 31.19911800000000;
        model.Box.FontSize = 17.0;
        ((OffsetSettings)model.Layout.Primary).OffsetY = 0.27778000000000;

    }


    private void InitFormField(FormFieldModel c)
    {
        // These run before the caller's JSON is merged, so they only set the starting values:
        // every text field empty, required on, read-only off.
        c.displayMode = 0;
        c.titleText = "";
        c.hint = "";
        c.defaultValue = "";
        c.placeholder = "";
        c.source = "";
        c.isRequired = true;
        c.isReadOnly = false;
        c.fallbackValue = "";
        c.alternateValue = "";
        c.binding = "";
    }


    private void InitBindable(BindableControl c)
    {

    }


    private void InitItemList(ItemListModel c)
    {
        // Replaces any existing list with five fixed entries.
        c.Items4 = new List<string>
            {
                "message_button 挂载点",
                "挂载点2",
                "挂载点3",
                "挂载点4",
                "挂载点5"
            };
    }


    private void InitConditionFilter(ConditionFilterModel c)
    {

    }


    private void InitGroup(GroupDesignModel c)
    {
        c.Number = 0;
    }


    private void InitChartSection(ChartSection model)
    {

        model.Kind127 = 0;
        model.Level = -1;
    }


    private void InitContent(ContentDesignModel model)
    {
        model.Kind127 = 0;
    }


    private void InitButton(ButtonModel c)
    {

    }


    /// <summary>
    /// The FrameSpec is not attached to c. Its bindings are serialised and loaded into c, so only
    /// values that take part in SaveBindingsJson/LoadBindingsJson are transferred.
    /// </summary>
    private void ApplyFrameSpec(BaseAttr c)
    {
        FrameSpec frame = new FrameSpec();
        frame.BottomA = 0;
        frame.BottomB = 12;
        frame.TextA = ResourceKeys.ahpx();
        frame.HeadA = 0;
        frame.HeadB = 0;
        frame.TextB = ResourceKeys.ahpy();
        frame.GapA = 0;
        frame.TextC = ResourceKeys.ahpy();
        frame.TextD = ResourceKeys.ahpy();
        frame.Depth = 0;
        PreCompileWrapper wrapper = new PreCompileWrapper();
        JObject obj = new JObject();
        frame.SaveBindingsJson(obj, wrapper);
        c.LoadBindingsJson(obj, wrapper);
    }


    private void InitSplitPanel(SplitPanelModel c)
    {
        // Binding2 receives an empty prefix and unit through the same save-then-load copy that
        // ApplyFrameSpec uses.
        this.ApplyPanelBinding(c.Binding2);
    }


    private void ApplyPanelBinding(BaseAttr c)
    {
        PanelBinding binding = new PanelBinding();
        binding.Prefix = "";
        binding.Unit = "";
        PreCompileWrapper wrapper = new PreCompileWrapper();
        JObject obj = new JObject();
        binding.SaveBindingsJson(obj, wrapper);
        c.LoadBindingsJson(obj, wrapper);
    }


    private void ApplyPostDefaults(BaseDesignModel model)
    {
        // Only the "code" tag has a post-merge step; every other tag leaves this method unchanged.
        if (model.TagStyleText == "code")
        {
            this.PostSplitPanel(model as SplitPanelModel);
        }
    }


    private void PostSplitPanel(SplitPanelModel c)
    {

    }


    private void InitTranslationPage(TranslationPage c)
    {
        // The layout is built first, and the output text and page title are then set to the same
        // resource value.
        this.ApplyLayout(c);
        c.outputText = ResourceKeys.ahpz();
        c.PageTitle = ResourceKeys.ahpz();
    }


    private void InitStyleConfig(StyleConfig c)
    {
        c.Level = 0;
        c.Weight = 50;
        c.Gap = 0;
        // The edge uses the same fixed values and resource keys as ApplyFrameSpec, but the
        // FrameSpec object itself is assigned here.
        FrameSpec edge = new FrameSpec();
        edge.BottomA = 0;
        edge.BottomB = 12;
        edge.TextA = ResourceKeys.ahpx();
        edge.HeadA = 0;
        edge.HeadB = 0;
        edge.TextB = ResourceKeys.ahpy();
        edge.GapA = 0;
        edge.TextC = ResourceKeys.ahpy();
        edge.TextD = ResourceKeys.ahpy();
        edge.Depth = 0;
        c.Edge = edge;
        ContentSpec footer = new ContentSpec();
        footer.TopA = 0;
        footer.TopB = 0;
        footer.LeftA = 0;
        footer.LeftB = 0;
        footer.RightA = 0;
        footer.RightB = 0;
        footer.BodyText = "";
        footer.NoteText = "";
        footer.CaptionText = ResourceKeys.ahqa();
        footer.FooterText = ResourceKeys.ahqb();
        c.Footer = footer;
    }


    private void ApplyLayout(TranslationPage c)
    {
        StyleConfig style = new StyleConfig();
        InitStyleConfig(style);
        PreCompileWrapper wrapper = new PreCompileWrapper();
        JObject obj = new JObject();
        style.SaveBindingsJson(obj, wrapper);
        // Primary holds the StyleConfig instance itself, while Secondary is loaded from its
        // serialised copy. Later changes to style therefore show up in Primary only.
        c.Layout.Primary = style;
        c.Layout.Secondary.LoadBindingsJson(obj, wrapper);
    }


    internal static void LoadFromFile()
    {
        // The relative path is resolved against the process's current directory and read as UTF-8;
        // a missing file throws from ReadAllText.
        string text = System.IO.File.ReadAllText("card_message.json", Encoding.UTF8);
        controlBusiness controlbusiness = new controlBusiness();
        BaseDesignModel nview = new BaseDesignModel();
        ((QuanoTec.Design.BaseAttr)nview).LoadFromJsonText(text);
        controlbusiness.SyncModelJson(text, nview);
    }
}
