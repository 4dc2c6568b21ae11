/*
 * Holds the design-time settings of one page element and turns them into markup and JSON.
 * ParseModelList reads a JSON array, works out each entry's style name, creates a model through
 * ModelRegistry2 and fills it with LoadBindingsJson; SaveBindingsJson writes the same fields back
 * under the same keys. RenderTo then drives a fixed chain of virtual steps (open, start tag,
 * attributes, flag, content) against an HtmlPageWriter, and each step is a hook that subclasses
 * override. The writer passed to the first RenderTo is kept in ownerWriter, and the translation
 * helpers at the end only record entries once it is set.
 */
using System;
using System.Collections.Generic;
using App.Codegen;
using Attributes;
using Core;
using Core2;
using Models;
using Newtonsoft.Json.Linq;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.GenCode;

namespace QuanoTec.Design
{
    /// <summary>
    /// Base model for designed elements; it adds layout, rule, binding and text fields on top of
    /// the key-based bindings inherited from BaseAttr.
    /// </summary>
    [Serializable()]
    public class BaseDesignModel : BaseAttr
    {
        /// <summary>
        /// Writer this model was first rendered with; RenderTo sets it only while it is still null,
        /// and SetTransEntry records nothing until it is set.
        /// </summary>
        private HtmlPageWriter ownerWriter;
        /// <summary>
        /// Numbering value that stays 0 until EnsureOrder swaps any value below 1 for
        /// AppEnvironment.NextMaxId(); WriteClassAttr builds a per-model token from it.
        /// </summary>
        internal int Order = 0;
        /// <summary>
        /// Style name stored as text. GetTagStyle parses it, and ParseModelList overwrites it with
        /// the name it resolved.
        /// </summary>
        internal string TagStyleText = string.Empty;
        internal int Depth = 0;

        /// <summary>
        /// Caption text. The append helpers join pieces with the ResourceKeys.aiym() separator, and
        /// GetCaptionItems puts it at the front of the class list.
        /// </summary>
        internal string Caption = string.Empty;

        /// <summary>
        /// Free text that RenderTooltip writes verbatim into the start tag. LoadFromFile also
        /// parses it as separator-delimited name/value pairs.
        /// </summary>
        internal string ExtraAttributes = string.Empty;

        /// <summary>
        /// Text that RenderDescription writes to the page writer's AttrOutput stream, not to
        /// CurrentWriter.
        /// </summary>
        internal string Description = string.Empty;

        /// <summary>
        /// Holds the script text that GetBindingValue cleans up for RenderDetail.
        /// </summary>
        internal BoolBindingAttr Binding = new BoolBindingAttr();

        /// <summary>
        /// Compared for exact equality by IsKindPrimary and IsKindSecondary.
        /// </summary>
        internal string Kind = string.Empty;
        internal string ScriptSource = string.Empty;

        internal string Ref = string.Empty;

        internal string Prefix = string.Empty;

        internal string Suffix = string.Empty;

        /// <summary>
        /// Holds the horizontal (Primary) and vertical (Secondary) layout values. LoadBindingsJson
        /// fills this existing instance in place instead of replacing it.
        /// </summary>
        internal CompositeConfig Layout = new CompositeConfig() { };
        /// <summary>
        /// Component rule. When HasAnyChange reports changes, WriteClassAttr emits its attributes
        /// under a token built from Order.
        /// </summary>
        internal ComponentAttr Rule = new ComponentAttr() { };
        /// <summary>
        /// Expressions whose BuildExpression results follow the caption in the class list.
        /// </summary>
        internal List<ExpressionAttr> Items = new List<ExpressionAttr>();
        /// <summary>
        /// The parse ignores case. An empty or unrecognised name gives ModelTagStyle.None, and like
        /// any Enum.TryParse a numeric string is also accepted.
        /// </summary>
        internal ModelTagStyle GetTagStyle()
        {
            if (Enum.TryParse(TagStyleText, true, out ModelTagStyle s))
            {
                return s;
            }
            else
            {
                return ModelTagStyle.None;
            }
        }

        internal void SetTagStyle(ModelTagStyle style)
        {
            TagStyleText = style.ToString();
        }

        /// <summary>
        /// Appends text to Caption, putting the aiym separator between it and any existing content.
        /// </summary>
        internal void AppendCaption(string text)
        {
            if (string.IsNullOrEmpty(Caption))
                Caption = text;
            else
                Caption += ResourceKeys.aiym() + text;


        }

        /// <summary>
        /// Appends text to ExtraAttributes in the same separator-joined way; AppendAttributes goes
        /// through this.
        /// </summary>
        internal void AppendTooltip(string text)
        {
            if (string.IsNullOrEmpty(ExtraAttributes))
                ExtraAttributes = text;
            else
                ExtraAttributes += ResourceKeys.aiym() + text;
        }

        public BaseDesignModel()
        {

        }

        /// <summary>
        /// Builds one entry per pair as key, anhg marker, value, then aiww marker, and appends them
        /// joined by the aiym separator. A null or empty dictionary leaves ExtraAttributes
        /// unchanged.
        /// </summary>
        internal void AppendAttributes(Dictionary<string, string> para)
        {
            List<string> paraList = new List<string>();
            if (para != null && para.Count > 0)
            {
                foreach (var key in para.Keys)
                {
                    paraList.Add(key + ResourceKeys.anhg() + para[key] + ResourceKeys.aiww());

                }
            }
            if (paraList.Count > 0)
            {
                string uiProp = string.Join(ResourceKeys.aiym(), paraList);
                AppendTooltip(uiProp);
            }
        }
        internal bool IsKindPrimary()
        {
            return Kind == ResourceKeys.aqby();
        }
        internal bool IsKindSecondary()
        {
            return Kind == ResourceKeys.aqbx();
        }
        /// <summary>
        /// Virtual accessors over Layout, so subclasses can redirect where horizontal and vertical
        /// layout values are stored.
        /// </summary>
        internal virtual DefaultAttrB GetLayoutHorizontal()
        {
            return Layout.Primary;
        }

        internal virtual void SetLayoutHorizontal(DefaultAttrB value)
        {
            Layout.Primary = value;
        }

        internal virtual DefaultAttrA GetLayoutVertical()
        {
            return Layout.Secondary;
        }

        internal virtual void SetLayoutVertical(DefaultAttrA value)
        {
            Layout.Secondary = value;
        }

        /// <summary>
        /// Writes the base fields first, then this class's fields under fixed keys. Binding, Layout
        /// and Rule go through AddAttrAlways, while the others use the plain Add helpers. The
        /// legacy integer key ajvd that LoadBindingsJson accepts is never written, so a model
        /// loaded from that form is saved with the style name instead.
        /// </summary>
        internal override void SaveBindingsJson(JObject jsonMap, PreCompileWrapper dataContext)
        {
            base.SaveBindingsJson(jsonMap, dataContext);
            JsonHelper2.AddInt(dataContext, Order, jsonMap, ResourceKeys.ajwg());
            JsonHelper2.AddString(dataContext, TagStyleText, jsonMap, ResourceKeys.awkf());
            JsonHelper2.AddInt(dataContext, Depth, jsonMap, ResourceKeys.awkg());
            JsonHelper2.AddString(dataContext, outputText, jsonMap, ResourceKeys.ajsv());

            JsonHelper2.AddString(dataContext, Caption, jsonMap, ResourceKeys.azrd());
            JsonHelper2.AddList(dataContext, Items, jsonMap, ResourceKeys.bjnf());
            JsonHelper2.AddString(dataContext, ExtraAttributes, jsonMap, ResourceKeys.bjng());
            JsonHelper2.AddString(dataContext, Description, jsonMap, ResourceKeys.bjnh());
            JsonHelper2.AddAttrAlways(dataContext, Binding, jsonMap, ResourceKeys.bjni());
            JsonHelper2.AddString(dataContext, ScriptSource, jsonMap, ResourceKeys.bjnj());
            JsonHelper2.AddString(dataContext, Kind, jsonMap, ResourceKeys.bafy());
            JsonHelper2.AddString(dataContext, Ref, jsonMap, ResourceKeys.bjnk());
            JsonHelper2.AddString(dataContext, Prefix, jsonMap, ResourceKeys.bjnl());
            JsonHelper2.AddString(dataContext, Suffix, jsonMap, ResourceKeys.bjnm());
            JsonHelper2.AddAttrAlways(dataContext, Layout, jsonMap, ResourceKeys.awkh());
            JsonHelper2.AddAttrAlways(dataContext, Rule, jsonMap, ResourceKeys.auqm());

        }

        /// <summary>
        /// Copies field values only when the source is also a BaseDesignModel; for any other
        /// BaseAttr only the base part is copied. Items is assigned by reference, so both models
        /// share the same list afterwards.
        /// </summary>
        internal override void CopyBindingsFrom(BaseAttr info)
        {
            base.CopyBindingsFrom(info);
            BaseDesignModel newInfo = info as BaseDesignModel;
            if (newInfo != null)
            {
                Order = newInfo.Order;
                TagStyleText = newInfo.TagStyleText;
                Depth = newInfo.Depth;
                outputText = newInfo.outputText;

                Caption = newInfo.Caption;
                Items = newInfo.Items;
                ExtraAttributes = newInfo.ExtraAttributes;
                Description = newInfo.Description;
                Binding = newInfo.Binding;
                ScriptSource = newInfo.ScriptSource;
                Kind = newInfo.Kind;
                Ref = newInfo.Ref;
                Prefix = newInfo.Prefix;
                Suffix = newInfo.Suffix;
                Layout = newInfo.Layout;
                Rule = newInfo.Rule;
            }
        }

        /// <summary>
        /// Reads every field that SaveBindingsJson writes, using the same keys.
        /// </summary>
        internal override void LoadBindingsJson(JObject jsonMap, PreCompileWrapper dataContext)
        {
            base.LoadBindingsJson(jsonMap, dataContext);
            Order = JsonHelper2.GetInt(dataContext, jsonMap, ResourceKeys.ajwg());
            TagStyleText = JsonHelper2.GetString(dataContext, jsonMap, ResourceKeys.awkf());
            // A missing style name falls back to the legacy integer key ajvd. Only values above 0
            // are mapped through ModelRegistry2.StyleNameOf; otherwise TagStyleText stays empty.
            if (string.IsNullOrEmpty(TagStyleText))
            {
                int ModelTagStyle = JsonHelper2.GetInt(dataContext, jsonMap, ResourceKeys.ajvd());
                if (ModelTagStyle > 0)
                {
                    TagStyleText = ModelRegistry2.StyleNameOf(ModelTagStyle);
                }
            }
            Depth = JsonHelper2.GetInt(dataContext, jsonMap, ResourceKeys.awkg());
            outputText = JsonHelper2.GetString(dataContext, jsonMap, ResourceKeys.ajsv());
            Caption = JsonHelper2.GetString(dataContext, jsonMap, ResourceKeys.azrd());
            Items = JsonHelper2.GetAttrList<ExpressionAttr>(dataContext, jsonMap, ResourceKeys.bjnf());
            ExtraAttributes = JsonHelper2.GetString(dataContext, jsonMap, ResourceKeys.bjng());
            Description = JsonHelper2.GetString(dataContext, jsonMap, ResourceKeys.bjnh());
            Binding = BoolBindingAttr.ReadFrom(dataContext, jsonMap, ResourceKeys.bjni());
            Ref = JsonHelper2.GetString(dataContext, jsonMap, ResourceKeys.bjnk());
            ScriptSource = JsonHelper2.GetString(dataContext, jsonMap, ResourceKeys.bjnj());
            Kind = JsonHelper2.GetString(dataContext, jsonMap, ResourceKeys.bafy());
            Prefix = JsonHelper2.GetString(dataContext, jsonMap, ResourceKeys.bjnl());
            Suffix = JsonHelper2.GetString(dataContext, jsonMap, ResourceKeys.bjnm());
            // Loads into the existing Layout object rather than assigning a new one.
            Layout.LoadNestedBindings(dataContext, jsonMap, ResourceKeys.awkh());
            // A missing rule keeps the current Rule (by default a fresh ComponentAttr), so Rule
            // does not become null here.
            ComponentAttr rule = JsonHelper2.GetAttr<ComponentAttr>(dataContext, jsonMap, ResourceKeys.auqm());
            if (rule != null)
            {
                Rule = rule;

            }


        }

        /// <summary>
        /// Numbers the model only if it has no positive Order yet, so an Order loaded from JSON or
        /// copied from another model is kept.
        /// </summary>
        internal virtual void EnsureOrder()
        {
            if (Order < 1)
            {
                Order = AppEnvironment.NextMaxId();
            }
        }

        /// <summary>
        /// Double dispatch: the writer decides how to render this model through RenderModel.
        /// </summary>
        internal virtual void Accept(HtmlPageWriter pageWriter)
        {
            pageWriter.RenderModel(this);
        }
        internal HtmlPageWriter GetWriter()
        {
            return ownerWriter;
        }
        internal void SetWriter(HtmlPageWriter value)
        {
            ownerWriter = value;
        }

        /// <summary>
        /// Entry point for rendering. The first writer sticks, so later calls with a different
        /// writer do not replace ownerWriter. The step order is fixed: open notification, start
        /// tag, the flag hook, then content and suffix.
        /// </summary>
        internal virtual void RenderTo(HtmlPageWriter pageWriter)
        {
            if (this.GetWriter() == null)
            {
                this.SetWriter(pageWriter);
            }
            this.RenderOpen(pageWriter);
            this.RenderStartTag(pageWriter);
            this.RenderFlag(pageWriter);
            this.RenderContent(pageWriter);

        }

        /// <summary>
        /// Lets the writer know this model is being rendered before any markup is written.
        /// </summary>
        internal virtual void RenderOpen(HtmlPageWriter pageWriter)
        {


            pageWriter.NotifyChanged(this);



        }

        /// <summary>
        /// Writes prefix text, the tag name and all attributes. Indentation follows only when the
        /// inherited isEnabled flag is set.
        /// </summary>
        internal virtual void RenderStartTag(HtmlPageWriter pageWriter)
        {
            this.RenderPrefix(pageWriter);
            this.RenderTagName(pageWriter);
            this.RenderAttributes(pageWriter);
            if (isEnabled)
            {
                this.RenderIndent(pageWriter);
            }



        }

        /// <summary>
        /// Fixed attribute order: bound children, class list, description, the name/value array,
        /// the OnRenderAfter hook, ref, binding value, script, then the raw ExtraAttributes text.
        /// Subclasses that override single steps keep this order.
        /// </summary>
        internal virtual void RenderAttributes(HtmlPageWriter pageWriter)
        {

            this.RenderChildren(pageWriter);
            this.RenderClassesAndItems(pageWriter);
            this.RenderDescription(pageWriter);
            this.RenderAttributeArray(pageWriter);
            this.OnRenderAfter(pageWriter);
            this.RenderRef(pageWriter);
            this.RenderDetail(pageWriter);
            this.RenderScript(pageWriter);
            this.RenderTooltip(pageWriter);

        }

        /// <summary>
        /// Uses the virtual ToJsonText (Ref by default) twice: once as a style attribute and once
        /// as the value of the attribute named by bjnn. Nothing is written when it is empty.
        /// </summary>
        internal virtual void RenderRef(HtmlPageWriter pageWriter)
        {
            if (!string.IsNullOrEmpty(ToJsonText()))
            {
                pageWriter.CurrentWriter().WriteWhiteSpace();
                pageWriter.CurrentWriter().WriteStyleAttribute(ToJsonText());
                pageWriter.CurrentWriter().WriteWhiteSpace();
                pageWriter.CurrentWriter().WriteWhiteSpace();
                pageWriter.CurrentWriter().WriteQuotedAttribute(ResourceKeys.bjnn(), ToJsonText(), true);
                pageWriter.CurrentWriter().WriteWhiteSpace();
            }
        }
        internal virtual string ToJsonText()
        {
            return Ref;
        }

        /// <summary>
        /// Surrounds the description with line breaks on AttrOutput; an empty description writes
        /// nothing.
        /// </summary>
        internal virtual void RenderDescription(HtmlPageWriter pageWriter)
        {
            if (!string.IsNullOrEmpty(GetDescription()))
            {

                pageWriter.AttrOutput.WriteLine();
                pageWriter.AttrOutput.WriteString(GetDescription());
                pageWriter.AttrOutput.WriteLine();
            }
        }

        internal virtual string GetDescription()
        {
            return Description;
        }

        /// <summary>
        /// Skips the attribute entirely when the value is null or empty.
        /// </summary>
        internal void WriteAttribute(HtmlPageWriter pageWriter, string name, string var)
        {
            if (!string.IsNullOrEmpty(var))
            {
                pageWriter.CurrentWriter().WriteQuotedAttribute(name, var, true);
            }
        }
        internal virtual void WriteBinding(HtmlPageWriter pageWriter, string v, BoolBindingAttr bindAttr, string name)
        {
            bindAttr.WriteScript(pageWriter, v, name); ;
        }

        /// <summary>
        /// Maps a binding entry onto WriteTag: path becomes expName, item name becomes v, format
        /// string becomes name, and filter value becomes i.
        /// </summary>
        internal virtual void WriteChild(HtmlPageWriter pageWriter, BindingEntry v)
        {
            this.WriteTag(pageWriter, v.GetPath(), v.GetItemName(), v.GetFormatString(), v.GetFilterValue());
        }
        /// <summary>
        /// The avxq attribute is the concatenation aiwz + item name + aixa + format + bjno + path.
        /// The avxr attribute (item name, aige marker, filter) is written only when a filter value
        /// is present.
        /// </summary>
        internal virtual void WriteTag(HtmlPageWriter pageWriter, string expName, string v, string name, string i)
        {

            pageWriter.CurrentWriter().WriteWhiteSpace();
            pageWriter.CurrentWriter().WriteQuotedAttribute(ResourceKeys.avxq(), ResourceKeys.aiwz() + v + ResourceKeys.aixa() + name + ResourceKeys.bjno() + expName, true);
            pageWriter.CurrentWriter().WriteWhiteSpace();
            if (!string.IsNullOrEmpty(i))
            {
                pageWriter.CurrentWriter().WriteWhiteSpace();
                pageWriter.CurrentWriter().WriteQuotedAttribute(ResourceKeys.avxr(), v + ResourceKeys.aige() + i, true);
                pageWriter.CurrentWriter().WriteWhiteSpace();

            }

        }

        /// <summary>
        /// Writes the script source as an id/value pair under the name from GetParentAttribute;
        /// subclasses can override either part.
        /// </summary>
        internal virtual void RenderScript(HtmlPageWriter pageWriter)
        {
            this.WriteScript(pageWriter, GetParentAttribute(), GetScriptSource());

        }

        internal virtual void WriteScript(HtmlPageWriter pageWriter, string v, string var)
        {
            if (!string.IsNullOrEmpty(var))
            {
                pageWriter.CurrentWriter().WriteWhiteSpace();
                pageWriter.CurrentWriter().WriteIdValue(v, var);
                pageWriter.CurrentWriter().WriteWhiteSpace();
            }
        }

        internal virtual string GetParentAttribute()
        {
            return ResourceKeys.bjnp();
        }

        internal virtual string GetScriptSource()
        {
            return ScriptSource;
        }

        /// <summary>
        /// Writes the cleaned binding value; an empty result from GetBindingValue writes nothing.
        /// </summary>
        internal virtual void RenderDetail(HtmlPageWriter pageWriter)
        {
            if (!string.IsNullOrEmpty(GetBindingValue()))
            {
                pageWriter.CurrentWriter().WriteWhiteSpace();
                pageWriter.CurrentWriter().WriteBindingValue(GetBindingValue());
                pageWriter.CurrentWriter().WriteWhiteSpace();
            }


        }
        /// <summary>
        /// Trims the script text. Text equal to the aiyi marker yields empty. Text starting with
        /// that marker loses its first character. Text equal to the ahxn marker yields empty.
        /// Anything else is returned trimmed. A null Binding or empty script also yields empty.
        /// </summary>
        internal virtual string GetBindingValue()
        {
            if (Binding != null && !string.IsNullOrEmpty(Binding.ScriptText))
            {
                if (Binding.ScriptText.Trim() != ResourceKeys.aiyi())
                {
                    var v = Binding.ScriptText.Trim();
                    if (v.StartsWith(ResourceKeys.aiyi()))
                    {
                        return v.Substring(1);
                    }
                    if(v== ResourceKeys.ahxn())
                    {
                        return string.Empty;
                    }
                    return v;
                }
                
            }
            return string.Empty;
        }
        /// <summary>
        /// Visits every inherited binding in dictionary order, passing the key as the control name.
        /// </summary>
        internal virtual void RenderChildren(HtmlPageWriter pageWriter)
        {
            foreach (string controlNameKey in bindings.Keys)
            {
                BindingEntry infoAttr = bindings[controlNameKey];
                this.WriteNamedChild(pageWriter, controlNameKey, infoAttr);
            }


        }

        /// <summary>
        /// Renders the child and then calls the OnWriteNamedChild hook, which is empty here.
        /// </summary>
        internal virtual void WriteNamedChild(HtmlPageWriter pageWriter, string controlName, BindingEntry infoAttr)
        {
            this.RenderNamedChild(pageWriter, controlName, infoAttr);
            this.OnWriteNamedChild(pageWriter, controlName, infoAttr);
        }

        internal virtual void OnWriteNamedChild(HtmlPageWriter pageWriter, string controlName, BindingEntry infoAttr)
        {
        }

        /// <summary>
        /// Rendering of a named child is delegated to the writer through NotifyInvoked.
        /// </summary>
        internal virtual void RenderNamedChild(HtmlPageWriter pageWriter, string controlName, BindingEntry infoAttr)
        {

            pageWriter.NotifyInvoked(this, controlName, infoAttr);
        }

        /// <summary>
        /// Runs the OnRenderBefore hook only for enabled models.
        /// </summary>
        internal virtual void RenderFlag(HtmlPageWriter pageWriter)
        {
            if (this.isEnabled)
            {
                this.OnRenderBefore(pageWriter); ;
            }
        }

        /// <summary>
        /// Enabled models open the element by tag name and end the line. Disabled ones write the
        /// bjnr text instead. The suffix is written in both cases.
        /// </summary>
        internal virtual void RenderContent(HtmlPageWriter pageWriter)
        {
            if (isEnabled)
            {
                this.WriteTagNameOpen(pageWriter);
                pageWriter.CurrentWriter().WriteLine();
            }
            else
            {
                this.WriteNoContent(pageWriter);
            }
            RenderSuffix(pageWriter);



        }

        /// <summary>
        /// No extra attributes by default, so RenderAttributeArray writes nothing unless a subclass
        /// overrides this.
        /// </summary>
        internal virtual Dictionary<string, string> GetAttributes()
        {
            return new Dictionary<string, string>();
        }

        /// <summary>
        /// Flattens the pairs into one alternating array, e.g. {a:1, b:2} becomes [a, 1, b, 2], and
        /// writes it as a single options attribute. GetAttributes is called once per use, so an
        /// override should return consistent content.
        /// </summary>
        internal virtual void RenderAttributeArray(HtmlPageWriter pageWriter)
        {
            if (this.GetAttributes().Count > 0)
            {
                List<string> propList = new List<string>();
                foreach (string key in this.GetAttributes().Keys)
                {
                    propList.Add(key);
                    propList.Add(this.GetAttributes()[key]);

                }

                pageWriter.CurrentWriter().WriteOptionsAttribute(propList.ToArray());



            }

        }


        /// <summary>
        /// Suffix and prefix each start on a new line and are followed by a space; empty values
        /// write nothing.
        /// </summary>
        internal virtual void RenderSuffix(HtmlPageWriter pageWriter)
        {
            if (!string.IsNullOrEmpty(Suffix))
            {
                pageWriter.CurrentWriter().NewLine();
                pageWriter.CurrentWriter().WriteString(Suffix);
                pageWriter.CurrentWriter().WriteWhiteSpace();
            }
        }

        internal virtual void RenderPrefix(HtmlPageWriter pageWriter)
        {
            if (!string.IsNullOrEmpty(Prefix))
            {
                pageWriter.CurrentWriter().NewLine();
                pageWriter.CurrentWriter().WriteString(Prefix);
                pageWriter.CurrentWriter().WriteWhiteSpace();
            }

        }

        internal virtual void RenderTooltip(HtmlPageWriter pageWriter)
        {
            if (!string.IsNullOrEmpty(ExtraAttributes))
            {
                pageWriter.CurrentWriter().WriteWhiteSpace();
                pageWriter.CurrentWriter().WriteString(ExtraAttributes);
                pageWriter.CurrentWriter().WriteWhiteSpace();
            }
        }

        internal virtual List<string> GetClassList()
        {
            return new List<string>();
        }

        /// <summary>
        /// Returns Caption (when not empty) followed by one BuildExpression result per item; a null
        /// or empty Items list adds nothing.
        /// </summary>
        internal virtual List<string> GetCaptionItems()
        {
            List<string> eventLogList = new List<string>();
            if (!string.IsNullOrEmpty(Caption))
            {
                eventLogList.Add(Caption);
            }
            if (this.Items != null && Items.Count > 0)
            {
                foreach (var item in Items)
                {
                    eventLogList.Add(item.BuildExpression());
                }
            }
            return eventLogList;
        }

        /// <summary>
        /// Same separator-joined append to Caption as AppendCaption.
        /// </summary>
        internal void AppendCaptionLine(string v)
        {
            if (string.IsNullOrEmpty(Caption))
                Caption = v;
            else
                Caption += ResourceKeys.aiym() + v;

        }
        /// <summary>
        /// Collects the subclass class names first. WriteClassAttr may add the rule token to them,
        /// then the caption and item texts follow, and everything goes out as one class attribute.
        /// </summary>
        internal virtual void RenderClassesAndItems(HtmlPageWriter pageWriter)
        {
            List<string> eventLogList = new List<string>();
            eventLogList.AddRange(this.GetClassList());
            this.WriteClassAttr(pageWriter, eventLogList);
            if (this.GetCaptionItems() != null && this.GetCaptionItems().Count > 0)
            {
                eventLogList.AddRange(this.GetCaptionItems());
            }
            this.WriteClassList(pageWriter, eventLogList);
        }

        /// <summary>
        /// Only a non-null Rule with changes produces output. The token is bjnq followed by Order,
        /// e.g. Order 7 gives that marker followed by "7". It is added to the class list once even
        /// if already present, so it is only as distinct as Order; EnsureOrder replaces values
        /// below 1.
        /// </summary>
        internal virtual void WriteClassAttr(HtmlPageWriter pageWriter, List<string> eventLogList)
        {
            if (this.Rule != null)
            {
                if (this.Rule.HasAnyChange())
                {
                    var start = ResourceKeys.bjnq() + this.Order.ToString();
                    this.WriteExtraValue(pageWriter, start);
                    if (!eventLogList.Contains(start))
                    {
                        eventLogList.Add(start);
                    }

                }
            }
        }

        /// <summary>
        /// Starts from default feature flags, lets OnConfigure adjust them, and then has the writer
        /// apply the Rule's attributes under the token.
        /// </summary>
        internal virtual void WriteExtraValue(HtmlPageWriter pageWriter, string start)
        {
            var cond = FeatureFlags.CreateDefault();
            this.OnConfigure(cond);
            pageWriter.ApplyComponentAttributes(start, Rule, cond);

        }

        internal virtual void OnConfigure(FeatureFlags cond)
        {

        }

        /// <summary>
        /// Joins all class entries with the aiym separator into one value; an empty list writes no
        /// class attribute.
        /// </summary>
        internal virtual void WriteClassList(HtmlPageWriter pageWriter, List<string> eventLogList)
        {

            if (eventLogList.Count > 0)
            {
                pageWriter.CurrentWriter().WriteClassAttribute(new[] { string.Join(ResourceKeys.aiym(), eventLogList) });

            }

        }

        internal virtual void WriteNoContent(HtmlPageWriter pageWriter)
        {
            pageWriter.CurrentWriter().WriteText(ResourceKeys.bjnr());



        }

        /// <summary>
        /// Default tag name, used both by RenderTagName in the start tag and by WriteTagNameOpen in
        /// the content step.
        /// </summary>
        internal virtual string GetTagName()
        {
            return ResourceKeys.ajxi();
        }
        internal virtual void WriteTagNameOpen(HtmlPageWriter pageWriter)
        {
            pageWriter.CurrentWriter().WriteSpanElement(GetTagName());
        }

        internal virtual void OnRenderBefore(HtmlPageWriter pageWriter)
        {



        }
        internal virtual void RenderIndent(HtmlPageWriter pageWriter)
        {
            pageWriter.CurrentWriter().WriteIndent();



        }

        internal virtual void OnRenderAfter(HtmlPageWriter pageWriter)
        {


        }
        internal virtual void RenderTagName(HtmlPageWriter pageWriter)
        {
            pageWriter.CurrentWriter().WriteLineElement(GetTagName());
        }

        /// <summary>
        /// Looks up a key in ExtraAttributes. The text is split on the aiym separator, then each
        /// part on the ahyg marker. Names are trimmed and compared in lower case; only the text
        /// between the first and second marker is used as the value. An exact name match returns
        /// the raw value. A name equal to one of five marker prefixes plus the key returns the
        /// value wrapped in aqcf and aqcg. The first matching part wins, and no match gives null.
        /// </summary>
        internal virtual string LoadFromFile(string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                return null;
            }
            if (string.IsNullOrEmpty(this.ExtraAttributes))
            {
                return null;
            }
            if (!this.ExtraAttributes.Contains(ResourceKeys.ahyg()))
            {
                return null;
            }
            string controlName = key.ToLower();
            var parts = this.ExtraAttributes.Split(ResourceKeys.aiym(), StringSplitOptions.None);
            foreach (var part in parts)
            {
                if (part.Contains(ResourceKeys.ahyg()))
                {
                    var pair = part.Split(ResourceKeys.ahyg(), StringSplitOptions.None);
                    if (pair.Length > 1)
                    {
                        var prop = pair[0].Trim().ToLower();
                        var propValue = pair[1].Trim();
                        if (prop == controlName)
                        {
                            return propValue;
                        }
                        else if (
                            prop == ResourceKeys.aiyi() + controlName ||
                            prop == ResourceKeys.avuo() + controlName ||
                            prop == ResourceKeys.avya() + controlName ||
                            prop == ResourceKeys.bjns() + controlName ||
                            prop == ResourceKeys.apnz() + controlName)
                        {
                            return ResourceKeys.aqcf() + propValue + ResourceKeys.aqcg();
                        }


                    }
                }
            }
            return null;
        }
        /// <summary>
        /// True when LoadFromFile finds any entry for the key.
        /// </summary>
        internal virtual bool LoadFromJsonText(string key)
        {
            return LoadFromFile(key) != null;
        }
        /// <summary>
        /// A key can be rendered when it has an inherited binding or an ExtraAttributes entry.
        /// </summary>
        internal virtual bool CanRenderKey(string key)
        {
            if (HasBinding(key))
            {
                return true;
            }
            return LoadFromJsonText(key);
        }

        /// <summary>
        /// Only a JArray token is read, and its elements are cast to JObject as the loop goes. For
        /// each non-null entry the style name comes from awkf, else from a positive ajvd number,
        /// else (in the isMySqlFormat case only) from StyleNameOf(51). An empty result defaults to
        /// avmq, and two aliases are remapped. The dataContext.Item callback can take over an entry
        /// by returning true; otherwise a model is created, loaded, stamped with the resolved name
        /// and appended.
        /// </summary>
        internal static void ParseModelList(List<BaseDesignModel> list, JToken v, PreCompileWrapper dataContext,bool isMySqlFormat=false)
        {
            if (v != null && v.Type == JTokenType.Array)
            {
                if (v is JArray jsonArray)
                {


                    foreach (JObject jsonMap in jsonArray)
                    {
                        if (jsonMap != null)
                        {
                            var modelType = JsonHelper2.GetString(dataContext, jsonMap, ResourceKeys.awkf());
                            if (string.IsNullOrEmpty(modelType))
                            {

                                int _modelStyle = JsonHelper2.GetInt(dataContext, jsonMap, ResourceKeys.ajvd());
                                if (_modelStyle > 0)
                                {
                                    modelType = ModelRegistry2.StyleNameOf(_modelStyle);
                                }
                                else
                                {
                                    if (isMySqlFormat)
                                    {
                                        modelType = ModelRegistry2.StyleNameOf(51);
                                    }
                                }
                            }



                            if (string.IsNullOrEmpty(modelType))
                            {
                                modelType = ResourceKeys.avmq();
                            }
                            else if (modelType == ResourceKeys.bjnt())
                            {
                                modelType = ResourceKeys.bjnu();
                            }
                            else if (modelType == ResourceKeys.bjnv())
                            {
                                modelType = ResourceKeys.baat();
                            }



                            if (dataContext.Item != null)
                            {
                                if (dataContext.Item(modelType, jsonMap, list))
                                {
                                    continue;
                                }
                            }


                            // Loading runs after creation, so TagStyleText may come back as the
                            // stored name or the legacy number's name. It is then forced to the
                            // resolved name, which matters when an alias or the MySQL default was
                            // applied.
                            var model = ModelRegistry2.CreateModel(modelType);
                            model.LoadBindingsJson(jsonMap, dataContext);
                            if (model.TagStyleText != modelType)
                            {
                                model.TagStyleText = modelType;
                            }
                            list.Add(model);






                        }
                    }
                }
            }
        }

        /// <summary>
        /// Empty translation hooks for subclasses to fill.
        /// </summary>
        internal virtual void WriteTranslation(UiTransWriter transWriter, ProcessContext context)
        {

        }

        internal virtual void WriteTranslationBody(UiTransWriter transWriter, ProcessContext context)
        {

        }

        /// <summary>
        /// The three helpers store the key with a marker-prefixed value: bjnw plus the key, bjnx
        /// plus the key, or axhy plus the given value.
        /// </summary>
        internal void AddTransPrefixed(string key)
        {
            SetTransEntry(key, ResourceKeys.bjnw() + key);
        }
        internal void AddTransSuffixed(string key)
        {
            SetTransEntry(key, ResourceKeys.bjnx() + key);
        }
        internal void AddTransWithFormat(string key, string value)
        {
            SetTransEntry(key, ResourceKeys.axhy() + value);

        }
        /// <summary>
        /// Records into the writer's Outputs only when a writer is attached, which means after
        /// RenderTo. The first value for a key wins and later ones are ignored.
        /// </summary>
        internal void SetTransEntry(string key, string value)
        {
            if (GetWriter() != null)
            {
                if (!GetWriter().Outputs.ContainsKey(key))
                {
                    GetWriter().Outputs.Add(key, value);

                }
            }
        }

        /// <summary>
        /// A child counts as empty when it is null or has no path.
        /// </summary>
        internal virtual bool IsEmptyChild(BindingEntry obj)
        {
            return obj == null || string.IsNullOrEmpty(obj.GetPath());
        }

        /// <summary>
        /// Returns the child's path, or the fallback v when IsEmptyChild would be true.
        /// </summary>
        internal virtual string GetChildOrDefault(BindingEntry obj, string v)
        {
            return obj != null && !string.IsNullOrEmpty(obj.GetPath()) ? obj.GetPath() : v;
        }
    }
}
