/*
 * Turns an HTML fragment into models by walking HtmlAgilityPack nodes. Each node gets a BaseModel
 * type chosen from its lowercased tag name and, for some tags, the value of a type attribute.
 * ParseNode dispatches mostly through ModelRegistry lookups. ParseNodeByTag uses a long fixed
 * table of tag names, then falls back to CreateModelForTag and finally to a CustomComponent. Each
 * model gets its attributes through a fresh HtmlNodeProcessor that holds the page, the writer and
 * a reference back to this parser, and results are appended to a list the caller owns. Static
 * helpers also build single controls from a TagType and export a hash list describing a small set
 * of registered models.
 */
using System.Collections.Generic;
using App.Scripting;
using App.Wrappers;
using CodeGen.Pages;
using Containers;
using Core2;
using DataAccess;
using HtmlAgilityPack;
using Models;
using Widgets;
using QuanoTec.Design;
using QuanoTec.Sys.Model;
using com.jalvanix.ixritec.appcom.common.framework;

namespace Core;
/// <summary>
/// Has no fields, so one instance can serve any number of pages; all state travels through the
/// page, writer and list arguments.
/// </summary>
internal class HtmlModelParser {
    /// <summary>
    /// Registry-driven dispatcher that appends zero or more models for one node to list. The tag
    /// checks run top to bottom and the first match returns, so a tag listed in two branches only
    /// ever reaches the earlier one.
    /// </summary>
    internal void ParseNode(HtmlNode node, List<BaseModel> list, PageViewModel page, CodeWriterBase writer) {
        // Lowercasing and trimming makes every tag comparison below case-insensitive; node.Name is
        // still passed on where the original spelling is kept.
        var tagName = node.Name.ToLower().Trim();
        if (tagName == ResourceKeys.ajxi() || tagName == ResourceKeys.ausv()) {
            // With the type attribute present, the model class is chosen from its value; without
            // it the node becomes a plain ChildContainerModel.
            if (node.Attributes.Contains(ResourceKeys.auhb())) {
                // The attribute value is passed as written, without the lowercasing applied to the
                // tag name.
                var model = ModelRegistry.ResolveOrDefault(node.Attributes[ResourceKeys.auhb()].Value, tagName);
                // An unresolvable type value drops the node and its whole subtree without adding
                // anything or raising an error.
                if (model == null) return;
                // This branch does not loop over the children itself; any nested content is left
                // to ApplyNodeAttributes and the processor.
                model.ApplyNodeAttributes(node, CreateNodeProcessor(page, writer));
                list.Add(model);
            } else {
                var container = new ChildContainerModel();
                var processor = CreateNodeProcessor(page, writer);
                container.ApplyNodeAttributes(node, processor);
                list.Add(container);
            }
            return;
        }
        if (tagName == ResourceKeys.ajvv()) {
            // GetAttributeValue supplies ResourceKeys.ahqd() when the node has no type attribute,
            // so the registry is always asked with some value; a null result still skips the node.
            var model = ModelRegistry.ResolveOrFallback(node.GetAttributeValue(ResourceKeys.auhb(), ResourceKeys.ahqd()), tagName);
            if (model == null) return;
            model.ApplyNodeAttributes(node, CreateNodeProcessor(page, writer));
            list.Add(model);
            return;
        }
        if (tagName == ResourceKeys.ajtt()) {
            var text = new RawText();
            // InnerText gives the node's text with markup removed, stored as-is in a RawText.
            text.SetText(node.InnerText);
            list.Add(text);
            return;
        }
        if (tagName == ResourceKeys.ajtr()) {
            var comment = new RawComment();
            // InnerHtml is used so the comment body keeps its markup.
            comment.SetText(node.InnerHtml);
            list.Add(comment);
            return;
        }
        // No wrapper model is created here: the children are parsed into the same list, so they
        // appear as siblings of whatever the caller already added.
        if (tagName == ResourceKeys.ajts()) {
            foreach (HtmlNode childNode in node.ChildNodes) {
                this.ParseNode(childNode, list, page, writer);
            }
            return;
        }
        // This branch builds its own subtree: attributes are read first, then children are parsed
        // recursively into container.Children, and the container is added to the list only
        // afterwards.
        if (tagName == ResourceKeys.ajvg()) {
            var container = new ChildContainerModel();
            // node.Name keeps the tag's original spelling, not the lowercased tagName.
            container.SetValueText(node.Name);
            container.ReadNodeAttributes(node, CreateNodeProcessor(page, writer));
            foreach (HtmlNode childNode in node.ChildNodes) {
                this.ParseNode(childNode, container.Children, page, writer);
            }
            list.Add(container);
            return;
        }
        // These tags are ignored together with everything nested in them.
        if (tagName == ResourceKeys.avrc() || tagName == ResourceKeys.amiw()) {
            return;
        }
        // Any other tag is looked up by both its normalized and its original name; a null result
        // means the node is silently dropped.
        BaseModel resolved = ModelRegistry.ResolveModel(tagName, node.Name);
        if (resolved != null) {
            // The resolved model parses the node itself and receives the list, so it decides what,
            // and how many models, get appended.
            resolved.ParseNode(node, CreateNodeProcessor(page, writer), list);
        }
    }

    /// <summary>
    /// Table-driven dispatcher with the same list, page and writer contract as ParseNode, but it
    /// maps tags and type-attribute values to concrete classes directly. Its ignored tags differ
    /// from ParseNode's (amiw and avrd here, amiw and avrc there). Its nesting branches hand
    /// children to ParseNode, so descendants go through the registry dispatch rather than this
    /// table.
    /// </summary>
    internal void ParseNodeByTag(HtmlNode node, List<BaseModel> list, PageViewModel page, CodeWriterBase writer) {
        var tagName = node.Name.ToLower().Trim();
        if (tagName == ResourceKeys.ajxi() || tagName == ResourceKeys.ausv()) {
            if (node.Attributes.Contains(ResourceKeys.auhb())) {
                string dataType = node.Attributes[ResourceKeys.auhb()].Value;
                // Each dataType test returns after adding one model; a value matching none of them
                // falls through to a generic ChildContainerModel, the same result as having no
                // type attribute at all.
                if (dataType == ResourceKeys.auhc() || dataType == ResourceKeys.avsv() || dataType == ResourceKeys.aqed()) {
                    var tabs = new Tabs();
                    tabs.ApplyNodeAttributes(node, CreateNodeProcessor(page, writer));
                    list.Add(tabs);
                    return;
                }
                if (dataType == ResourceKeys.arzl() || dataType == ResourceKeys.avsx() || dataType == ResourceKeys.avsw()) {
                    var tabItem = new TabItem();
                    tabItem.ApplyNodeAttributes(node, CreateNodeProcessor(page, writer));
                    list.Add(tabItem);
                    return;
                }
                if (dataType == ResourceKeys.avul()) {
                    var vertical = new VerticalLayout();
                    vertical.ApplyNodeAttributes(node, CreateNodeProcessor(page, writer));
                    list.Add(vertical);
                    return;
                }
                if (dataType == ResourceKeys.avum()) {
                    var horizontal = new HorizontalLayout();
                    horizontal.ApplyNodeAttributes(node, CreateNodeProcessor(page, writer));
                    list.Add(horizontal);
                    return;
                }
                if (dataType == ResourceKeys.auhf()) {
                    var fitContainer = new FitLayoutContainer();
                    // Fit layout containers and cells go through small helpers that only apply the
                    // node's attributes.
                    this.ParseFitLayoutContainer(node, fitContainer, page, writer);
                    list.Add(fitContainer);
                    return;
                }
                if (dataType == ResourceKeys.auhg()) {
                    var fitCell = new FitLayoutCell();
                    this.ParseFitLayoutCell(node, fitCell, page, writer);
                    list.Add(fitCell);
                    return;
                }
                // Custom components get attribute handling through ParseCustomComponent instead of
                // ApplyNodeAttributes.
                if (dataType == ResourceKeys.avsc() || dataType == ResourceKeys.avsd()) {
                    var custom = new CustomComponent();
                    this.ParseCustomComponent(node, custom, page, writer);
                    list.Add(custom);
                    return;
                }
                if (dataType == ResourceKeys.ajtx()) {
                    var text = new TextComponent();
                    text.ApplyNodeAttributes(node, CreateNodeProcessor(page, writer));
                    list.Add(text);
                    return;
                }
                if (dataType == ResourceKeys.augz()) {
                    var button = new CommandButtonModel();
                    button.ApplyNodeAttributes(node, CreateNodeProcessor(page, writer));
                    list.Add(button);
                    return;
                }
                if (dataType == ResourceKeys.avdg()) {
                    // This data type yields a RawOutput flagged with SetOuterHtml(true), whereas
                    // the same key used as a tag name further down yields a RichText2.
                    var raw = new RawOutput();
                    raw.SetOuterHtml(true);
                    raw.ApplyNodeAttributes(node, CreateNodeProcessor(page, writer));
                    list.Add(raw);
                    return;
                }
                var typedContainer = new ChildContainerModel();
                var typedProcessor = CreateNodeProcessor(page, writer);
                typedContainer.ApplyNodeAttributes(node, typedProcessor);
                list.Add(typedContainer);
                return;
            }
            var container = new ChildContainerModel();
            var processor = CreateNodeProcessor(page, writer);
            container.ApplyNodeAttributes(node, processor);
            list.Add(container);
            return;
        }
        if (tagName == ResourceKeys.ajvv()) {
            string dataType = node.GetAttributeValue(ResourceKeys.auhb(), ResourceKeys.ahqd());
            // useDefault is true, so CreateModelForTag falls back to TextInputTag and this node is
            // always added; the boolean result is not needed.
            this.TryAddModel(dataType, true, list, node, CreateNodeProcessor(page, writer));
            return;
        }
        // Tags listed here are dropped together with their subtrees.
        if (tagName == ResourceKeys.amiw() || tagName == ResourceKeys.avrd()) {
            return;
        }
        if (tagName == ResourceKeys.ajtt()) {
            var text = new RawText();
            text.SetText(node.InnerText);
            list.Add(text);
            return;
        }
        if (tagName == ResourceKeys.ajtr()) {
            var comment = new RawComment();
            comment.SetText(node.InnerHtml);
            list.Add(comment);
            return;
        }
        // As in ParseNode, children are flattened into the caller's list, and each of them is
        // dispatched by ParseNode rather than by this method.
        if (tagName == ResourceKeys.ajts()) {
            foreach (HtmlNode childNode in node.ChildNodes) {
                this.ParseNode(childNode, list, page, writer);
            }
            return;
        }
        if (tagName == ResourceKeys.ajvg()) {
            var container = new ChildContainerModel();
            container.SetValueText(node.Name);
            container.ReadNodeAttributes(node, CreateNodeProcessor(page, writer));
            foreach (HtmlNode childNode in node.ChildNodes) {
                this.ParseNode(childNode, container.Children, page, writer);
            }
            list.Add(container);
            return;
        }
        // The same keys that select CustomComponent as a data type also select it as a tag name.
        if (tagName == ResourceKeys.avsc() || tagName == ResourceKeys.avsd()) {
            var custom = new CustomComponent();
            this.ParseCustomComponent(node, custom, page, writer);
            list.Add(custom);
            return;
        }
        // Headings only take their inner HTML; node attributes are not applied.
        if (tagName == ResourceKeys.auha()) {
            var heading = new HeadingComponent();
            this.ParseHeading(node, heading, page);
            list.Add(heading);
            return;
        }

        // This chain runs before TryAddModel, so any tag it matches never reaches
        // CreateModelForTag. For example, ResourceKeys.augz() gives a CommandButtonModel here
        // rather than a ButtonTag, ResourceKeys.avcb() gives an unchecked CheckBoxTag rather than
        // the checked one, and ResourceKeys.avbz() gives a VideoComponent rather than a FileTag.
        BaseModel model = null;
        if (tagName == ResourceKeys.amix() || tagName == ResourceKeys.avre())
            model = new TextAreaTag();
        else if (tagName == ResourceKeys.avrf() || tagName == ResourceKeys.avrg())
            model = new WebViewComponent();
        else if (tagName == ResourceKeys.ahoz() || tagName == ResourceKeys.amiy())
            model = new RichEditorTag();
        else if (tagName == ResourceKeys.aryk() || tagName == ResourceKeys.avrh() || tagName == ResourceKeys.avri())
            model = new RadioListTag();
        else if (tagName == ResourceKeys.avrj() || tagName == ResourceKeys.avrk() || tagName == ResourceKeys.avrl() || tagName == ResourceKeys.arou())
            model = new CheckBoxListTag();
        else if (tagName == ResourceKeys.avrm())
            model = new RadioTag();
        else if (tagName == ResourceKeys.avcb())
            model = new CheckBoxTag();
        else if (tagName == ResourceKeys.arqk() || tagName == ResourceKeys.avrn())
            model = new LocationTag();
        else if (tagName == ResourceKeys.arwu() || tagName == ResourceKeys.avro())
            model = new MarkdownEditorTag();
        else if (tagName == ResourceKeys.arrp() || tagName == ResourceKeys.avrp() || tagName == ResourceKeys.avrq())
            model = new TextButtonTag();
        else if (tagName == ResourceKeys.avrr() || tagName == ResourceKeys.avrs())
            model = new SliderTag();
        else if (tagName == ResourceKeys.arzb() || tagName == ResourceKeys.avrt())
            model = new StepperTag();
        else if (tagName == ResourceKeys.avru() || tagName == ResourceKeys.avrv())
            model = new Models.ProgressBar();
        else if (tagName == ResourceKeys.arqv() || tagName == ResourceKeys.avrw())
            model = new SorterComponent();
        else if (tagName == ResourceKeys.avrx() || tagName == ResourceKeys.avry())
            model = new RadioGroup2();
        else if (tagName == ResourceKeys.avrz() || tagName == ResourceKeys.avsa())
            model = new CheckboxGroupModel();
        else if (tagName == ResourceKeys.alls())
            model = new LabelControl();
        else if (tagName == ResourceKeys.aqyi())
            model = new RawOutput();
        else if (tagName == ResourceKeys.avsb())
            model = new FunctionButton();
        else if (tagName == ResourceKeys.augz())
            model = new CommandButtonModel();
        else if (tagName == ResourceKeys.ajuo())
            model = new SpanContainer();
        else if (tagName == ResourceKeys.ajtx() || tagName == ResourceKeys.ajxv())
            model = new TextComponent();
        else if (tagName == ResourceKeys.ajxt() || tagName == ResourceKeys.avdw())
            model = new LinkTag();
        else if (tagName == ResourceKeys.avse() || tagName == ResourceKeys.avsf())
            model = new TemplateBlock2();
        else if (tagName == ResourceKeys.avsg() || tagName == ResourceKeys.avsh())
            model = new PageScroller2();
        else if (tagName == ResourceKeys.avsi())
            model = new IconText();
        else if (tagName == ResourceKeys.ajvm() || tagName == ResourceKeys.akeh())
            model = new ImageControl();
        else if (tagName == ResourceKeys.avsj())
            model = new Swiper2();
        else if (tagName == ResourceKeys.avsk() || tagName == ResourceKeys.avsl() || tagName == ResourceKeys.avdg() || tagName == ResourceKeys.avsm())
            model = new RichText2();
        else if (tagName == ResourceKeys.avsn() || tagName == ResourceKeys.avso() || tagName == ResourceKeys.avsp())
            model = new SwiperItem2();
        else if (tagName == ResourceKeys.avbz())
            model = new VideoComponent();
        else if (tagName == ResourceKeys.avca())
            model = new App.Wrappers.AudioTag();
        else if (tagName == ResourceKeys.avdy() || tagName == ResourceKeys.avsq())
            model = new ChartComponent();
        else if (tagName == ResourceKeys.avsr() || tagName == ResourceKeys.avss())
            model = new TabGroupControl();
        else if (tagName == ResourceKeys.avst() || tagName == ResourceKeys.avsu())
            model = new TabItemControl();
        else if (tagName == ResourceKeys.aqed() || tagName == ResourceKeys.avsv() || tagName == ResourceKeys.auhc())
            model = new Tabs();
        else if (tagName == ResourceKeys.avsw() || tagName == ResourceKeys.avsx() || tagName == ResourceKeys.arzl())
            model = new TabItem();
        else if (tagName == ResourceKeys.arpp())
            model = new CollapsePanelModel();
        else if (tagName == ResourceKeys.avsy() || tagName == ResourceKeys.arpe())
            model = new CollapseItemModel();
        else if (tagName == ResourceKeys.asdc() || tagName == ResourceKeys.avsz())
            model = new TreeWidget();
        else if (tagName == ResourceKeys.avdp() || tagName == ResourceKeys.avta())
            model = new PopupWindowWidget();
        else if (tagName == ResourceKeys.avea() || tagName == ResourceKeys.avtb())
            model = new LottieComponent();
        else if (tagName == ResourceKeys.avtc() || tagName == ResourceKeys.avtd())
            model = new HorizontalScrollbar();
        else if (tagName == ResourceKeys.avte() || tagName == ResourceKeys.avtf())
            model = new VerticalScrollbar();
        else if (tagName == ResourceKeys.avtg())
            model = new MapControl();
        else if (tagName == ResourceKeys.avth() || tagName == ResourceKeys.ahxh() || tagName == ResourceKeys.avti())
            model = new Switch2();
        else if (tagName == ResourceKeys.avdv() || tagName == ResourceKeys.avtj())
            model = new ListComponent();
        else if (tagName == ResourceKeys.avdj() || tagName == ResourceKeys.avtk())
            model = new Widgets.ListCell();
        else if (tagName == ResourceKeys.avcz() || tagName == ResourceKeys.avtl())
            model = new Widgets.ListHeader();
        else if (tagName == ResourceKeys.avtm() || tagName == ResourceKeys.avtn())
            model = new OperateButtonBuilder();
        else if (tagName == ResourceKeys.avto() || tagName == ResourceKeys.avtp())
            model = new DynamicTableComponent();
        else if (tagName == ResourceKeys.arnx() || tagName == ResourceKeys.avtq())
            model = new CalendarModel();
        else if (tagName == ResourceKeys.avtr() || tagName == ResourceKeys.avts())
            model = new SplitContainer2();
        else if (tagName == ResourceKeys.amlv() || tagName == ResourceKeys.avtt())
            model = new SplitContainer();
        else if (tagName == ResourceKeys.avtu() || tagName == ResourceKeys.avtv())
            model = new AutoListComponent();
        else if (tagName == ResourceKeys.avtw() || tagName == ResourceKeys.avtx())
            model = new CommandButtonModel();
        else if (tagName == ResourceKeys.asco() || tagName == ResourceKeys.avty())
            model = new MiniProgramButton();
        else if (tagName == ResourceKeys.avtz() || tagName == ResourceKeys.avua())
            model = new ButtonListModel();
        else if (tagName == ResourceKeys.avub() || tagName == ResourceKeys.avuc())
            model = new FormList2();
        else if (tagName == ResourceKeys.avud() || tagName == ResourceKeys.avue())
            model = new ReportList2();
        else if (tagName == ResourceKeys.aruz() || tagName == ResourceKeys.avuf())
            model = new GridViewControl();
        else if (tagName == ResourceKeys.avug() || tagName == ResourceKeys.avuh())
            model = new FormEdit2();
        else if (tagName == ResourceKeys.avdt() || tagName == ResourceKeys.avui())
            model = new PageComponent();
        else if (tagName == ResourceKeys.avuj() || tagName == ResourceKeys.avuk())
            model = new SearchHeadBar();

        // Every class picked by the table gets the same treatment: attributes applied through a
        // fresh processor, then appended.
        if (model != null) {
            model.ApplyNodeAttributes(node, CreateNodeProcessor(page, writer));
            list.Add(model);
            return;
        }

        // These are the last two fallbacks: CreateModelForTag without a default, then a
        // CustomComponent named after the tag's original spelling. A tag recognized by neither
        // list is therefore kept as a custom component instead of being dropped.
        if (!this.TryAddModel(tagName, false, list, node, CreateNodeProcessor(page, writer))) {
            var custom = new CustomComponent();
            custom.SetCustomName(node.Name);
            custom.ApplyNodeAttributes(node, CreateNodeProcessor(page, writer));
            list.Add(custom);
        }
    }

    /// <summary>
    /// Builds a new processor per call, so no processor state is shared between nodes; SetHandler
    /// hands it this parser as the object it can call back into.
    /// </summary>
    private HtmlNodeProcessor CreateNodeProcessor(PageViewModel page, CodeWriterBase writer) {
        HtmlNodeProcessor processor = new HtmlNodeProcessor(page, writer);
        processor.SetHandler(this);
        return processor;
    }

    /// <summary>
    /// Copies attributes onto a CustomComponent one at a time in document order; only attributes
    /// are read, and the node's children and text are not visited.
    /// </summary>
    private void ParseCustomComponent(HtmlNode node, CustomComponent component, PageViewModel page, CodeWriterBase writer) {
        foreach (HtmlAttribute attribute in node.Attributes) {
            // Either of two attribute names sets the custom name; if both are present, the one
            // appearing later in the node wins.
            if (attribute.Name == ResourceKeys.avun() || attribute.Name == ResourceKeys.ajwg()) {
                component.SetCustomName(attribute.Value);
            } else if (attribute.Name != ResourceKeys.auhb()) {
                if (attribute.Name == ResourceKeys.ahva()) {
                    component.SetValueText(attribute.Value);
                } else if (attribute.Name == ResourceKeys.aqbo()) {
                    SysSetFormField field = page.FindFormFieldByColumnSno(attribute.Value);
                    if (field != null && !node.Attributes.Contains(ResourceKeys.akhd())) {
                        page.GetDisplayName(field.SerialNo);
                    }
                } else if (attribute.Name.StartsWith(ResourceKeys.apnz())) {
                    component.AppendBinding(ResourceKeys.avuo() + attribute.Name.Substring(1), attribute.Value, AttributeValueQuote.DoubleQuote);
                } else if (attribute.Name.StartsWith(ResourceKeys.avup())) {
                    component.AppendBinding(ResourceKeys.avuo() + attribute.Name.Substring(6), attribute.Value, AttributeValueQuote.DoubleQuote);
                } else if (attribute.Name.StartsWith(ResourceKeys.aiyi())) {
                    component.AddBinding(attribute.Name.Substring(1), ResourceKeys.aiyn() + attribute.Value + ResourceKeys.ahoy(), AttributeValueQuote.DoubleQuote);
                } else {
                    component.AddBinding(attribute.Name, attribute.Value, AttributeValueQuote.DoubleQuote);
                }
            }
        }
    }

    /// <summary>
    /// Linear scan on tagStyleName using ordinal string equality; returns the first match, or null
    /// when nothing matches or the list is empty. A null list throws when enumerated.
    /// </summary>
    internal static BaseModel FindModelByKey(List<BaseModel> models, string key) {
        foreach (BaseModel model in models) {
            if (model.tagStyleName == key) {
                return model;
            }
        }
        return null;
    }

    private void ParseFitLayoutContainer(HtmlNode node, FitLayoutContainer container, PageViewModel page, CodeWriterBase writer) {
        container.ApplyNodeAttributes(node, CreateNodeProcessor(page, writer));
    }

    private void ParseFitLayoutCell(HtmlNode node, FitLayoutCell cell, PageViewModel page, CodeWriterBase writer) {
        cell.ApplyNodeAttributes(node, CreateNodeProcessor(page, writer));
    }

    /// <summary>
    /// Maps a TagType to a fresh input control; TagType.Html and every value not listed return
    /// null, so callers must check the result.
    /// </summary>
    internal static ComponentModel2 CreateControl(TagType tagType) {
        ComponentModel2 control = null;
        switch (tagType) {
            case TagType.Html:
                return control;
            case TagType.inputtext:
                return new TextInputTag();
            case TagType.inputpassword:
                return new PasswordInputTag();
            case TagType.inputnumber:
                return new NumberInputTag();
            case TagType.ctrdatetime:
                return new DateTimeTag();
            case TagType.textarea:
                return new TextAreaTag();
            case TagType.ctrimage:
                return new ImageTag();
            case TagType.ctrhwsignature:
                return new SignatureTag();
            case TagType.picklist:
                return new PickListTag();
            case TagType.ctrdate:
                return new DateTag();
            case TagType.ctrfile:
                return new FileTag();
            case TagType.ctrlocation:
                return new LocationTag();
            case TagType.checkboxlist:
                return new CheckBoxListTag();
            case TagType.checkbox:
                return new CheckBoxTag();
            case TagType.radio:
                return new RadioTag();
            case TagType.radiolist:
                return new RadioListTag();
            case TagType.slider:
                return new SliderTag();
            case TagType.stepper:
                return new StepperTag();
            default:
                return control;
        }
    }

    /// <summary>
    /// Tag-name fallback table, reached from ParseNodeByTag through TryAddModel. Returns a new
    /// instance on each call, or null when nothing matches and useDefault is false.
    /// </summary>
    public static BaseModel CreateModelForTag(string tagName, bool useDefault = false) {
        BaseModel model = null;
        if (tagName == ResourceKeys.amis() || tagName == ResourceKeys.akju()) {
            model = new PasswordInputTag();
        } else if (tagName == ResourceKeys.aiic() || tagName == ResourceKeys.amip()) {
            model = new NumberInputTag();
        } else if (tagName == ResourceKeys.avcb()) {
            // A checkbox or radio created from this table starts out checked.
            var checkBox = new CheckBoxTag();
            checkBox.SetChecked(true);
            model = checkBox;
        } else if (tagName == ResourceKeys.avrm()) {
            var radio = new RadioTag();
            radio.SetChecked(true);
            model = radio;
        } else if (tagName == ResourceKeys.alls()) {
            model = new LabelControl();
        } else if (tagName == ResourceKeys.augz()) {
            model = new ButtonTag();
        } else if (tagName == ResourceKeys.ampe() || tagName == ResourceKeys.alho()) {
            model = new PickListTag();
        } else if (tagName == ResourceKeys.aizm() || tagName == ResourceKeys.amir()) {
            model = new DateTimeTag();
        } else if (tagName == ResourceKeys.aiib() || tagName == ResourceKeys.amiq()) {
            model = new DateTag();
        } else if (tagName == ResourceKeys.avur() || tagName == ResourceKeys.arre()) {
            model = new TimeTag();
        } else if (tagName == ResourceKeys.amit() || tagName == ResourceKeys.akeh()) {
            model = new ImageTag();
        } else if (tagName == ResourceKeys.avut() || tagName == ResourceKeys.arvj()) {
            model = new SignatureTag();
        } else if (tagName == ResourceKeys.akjf() || tagName == ResourceKeys.amiu()
            || tagName == ResourceKeys.amiv() || tagName == ResourceKeys.avbz()
            || tagName == ResourceKeys.avuq() || tagName == ResourceKeys.avca()) {
            model = new FileTag();
        } else if (tagName == ResourceKeys.amix()) {
            model = new TextAreaTag();
        } else if (tagName == ResourceKeys.amiy() || tagName == ResourceKeys.ahoz()) {
            model = new RichEditorTag();
        } else if (tagName == ResourceKeys.amio() || tagName == ResourceKeys.ajtx() || tagName == ResourceKeys.avus()) {
            model = new TextInputTag();
        }
        // The single & evaluates both operands, which gives the same result as && here. With
        // useDefault true, an unmatched name becomes a TextInputTag, so the method then never
        // returns null.
        if (model == null & useDefault) {
            model = new TextInputTag();
        }
        return model;
    }

    /// <summary>
    /// Returns true only when a model was created, had its attributes applied and was appended;
    /// false leaves list untouched so the caller can try something else.
    /// </summary>
    internal bool TryAddModel(string tagName, bool useDefault, List<BaseModel> list, HtmlNode node, HtmlNodeProcessor processor) {
        BaseModel model = CreateModelForTag(tagName, useDefault);
        if (model != null) {
            model.ApplyNodeAttributes(node, processor);
            list.Add(model);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Keeps the inner HTML, markup included, as the heading text.
    /// </summary>
    private void ParseHeading(HtmlNode node, HeadingComponent heading, PageViewModel page) {
        heading.SetHeadingText(node.InnerHtml);
    }

    /// <summary>
    /// Entry point for a whole fragment: HtmlAgilityPack parses the string and the document root
    /// goes to ParseNode, so the top level uses the registry dispatch. Output is appended to list,
    /// which is not cleared first.
    /// </summary>
    internal void ParseHtml(string html, List<BaseModel> list, PageViewModel page, CodeWriterBase writer) {
        HtmlDocument document = new HtmlDocument();
        document.LoadHtml(html);
        this.ParseNode(document.DocumentNode, list, page, writer);
    }

    /// <summary>
    /// Describes the registered models as hashes: each model produces its own hash tree, which is
    /// tagged with its registry key under ResourceKeys.aknj() before being added.
    /// </summary>
    public static ZmHashList BuildHashList() {
        ZmHashList hashList = new ZmHashList();
        // A new dictionary and new model instances are built on every call, so nothing is cached
        // between calls.
        Dictionary<string, BaseModel> models = new Dictionary<string, BaseModel>();
        RegisterModels(models);
        // Output order follows Dictionary enumeration, which .NET does not formally promise to
        // match insertion order.
        foreach (string key in models.Keys) {
            ZmHash hash = models[key].CreateHashTree();
            // Models with no hash, or whose ResourceKeys.ajsv() value equals ResourceKeys.avuu(),
            // are left out of the list.
            if (hash != null && hash.GetStringValue(ResourceKeys.ajsv()) != ResourceKeys.avuu()) {
                hash.Set(ResourceKeys.aknj(), key);
                hashList.Add(hash);
            }
        }
        return hashList;
    }

    /// <summary>
    /// Registers twelve keyed model instances. Dictionary.Add throws ArgumentException on a
    /// repeated key, so every key here must be distinct.
    /// </summary>
    private static void RegisterModels(Dictionary<string, BaseModel> models) {
        models.Add(ResourceKeys.avsi(), new IconText());
        models.Add(ResourceKeys.ajtx(), new TextComponent());
        models.Add(ResourceKeys.avsj(), new Swiper2());
        models.Add(ResourceKeys.avsn(), new SwiperItem2());
        models.Add(ResourceKeys.avtg(), new MapControl());
        models.Add(ResourceKeys.ahxh(), new Switch2());
        models.Add(ResourceKeys.akeh(), new ImageControl());
        models.Add(ResourceKeys.avsh(), new PageScroller2());
        models.Add(ResourceKeys.ajxt(), new LinkTag());
        models.Add(ResourceKeys.auhf(), new FitLayoutContainer());
        models.Add(ResourceKeys.auhg(), new FitLayoutCell());
        models.Add(ResourceKeys.avsl(), new RichText2());
    }
}
