/*
 * Models a site-title page element with text content, two labels, a LayoutAttr, heading strings, a
 * display Mode, Total and Limit counts, and an integer list. Saving writes all of these to JSON,
 * and loading is in the partial part. Rendering goes through a visitor-style Accept into the page
 * writer. OnRenderBefore first emits scoped size attributes derived from Layout3.Step, Limit and
 * Total. It then writes a header whose content depends on Mode: Mode 0 writes only the title
 * block, Mode 1 only the link block, and any other value writes the link block then the title
 * block.
 */
using System.Collections.Generic;
using Core2;
using Core;
using Attributes;
using App.Codegen;
using Newtonsoft.Json.Linq;
using QuanoTec.Design;
using QuanoTec.Sys.GenCode;
// ReSharper disable All


namespace Models;

internal partial class PageModel : BaseDesignModel
{
    internal string Content = string.Empty;
    internal int Mode, Total, Limit;
    internal LabelAttr Header = new();
    internal LabelAttr Footer = new();
    internal LayoutAttr Layout3 = new();
    internal string Heading = string.Empty;
    internal string Subtitle = string.Empty;
    internal string Link = string.Empty;
    internal List<int> Items6 = new ();


    /// <summary>
    /// Every new instance is tagged with the siteTitle style before any load or render.
    /// </summary>
    internal PageModel()
    {
        SetTagStyle(ModelTagStyle.siteTitle);
    }
    internal override void SaveBindingsJson(JObject owner,PreCompileWrapper options)
    {
        base.SaveBindingsJson(owner, options);
        JsonHelper2.AddString(options, this.Content, owner, ResourceKeys.ajer());
        JsonHelper2.AddAttrAlways(options, Header, owner, ResourceKeys.bpab());
        JsonHelper2.AddAttrAlways(options, Footer, owner, ResourceKeys.bpjk());
        JsonHelper2.AddAttrAlways(options, Layout3, owner, ResourceKeys.bpjl());
        JsonHelper2.AddString(options, this.Heading, owner, ResourceKeys.bpjm());
        JsonHelper2.AddString(options, this.Subtitle, owner, ResourceKeys.bpjn());
        JsonHelper2.AddString(options, this.Link, owner, ResourceKeys.bpjo());
        // Mode, Total and Limit are saved as integers. Total's key bkcm is the same one LayoutAttr
        // uses for Step, but each key is scoped to its own owner object.
        JsonHelper2.AddInt(options,this.Mode, owner,ResourceKeys.bjuy());     
        JsonHelper2.AddInt(options, this.Total, owner, ResourceKeys.bkcm());
        JsonHelper2.AddInt(options, this.Limit, owner, ResourceKeys.bpjp());
        JsonHelper2.AddList(options,this.Items6, owner, ResourceKeys.bpac());

    }

    /// <summary>
    /// Double dispatch: the writer gets this concrete PageModel, so it can pick the HTML generation
    /// made for this type.
    /// </summary>
    internal override void Accept(HtmlPageWriter pageWriter)
    {
        pageWriter.GenNavigateGoal_GenHtml(this);
    }

    /// <summary>
    /// Applies the size attributes for the bpjq style through the writer, then adds one class
    /// formed from the bpjr prefix and that style name to the base class list.
    /// </summary>
    internal override List<string> GetClassList()
    {
        List<string> classes = base.GetClassList();
        string styleName = ResourceKeys.bpjq();
        GetWriter().ApplySizeAttributes(styleName, this);
        classes.Add(ResourceKeys.bpjr() + styleName);
        return classes;
    }

    internal override void OnRenderBefore(HtmlPageWriter pageWriter)
    {
        UiTransWriter writer = pageWriter.CurrentWriter();
        // Both factors are set before any attribute below is written, so the values computed here
        // see them.
        this.SetScaleFactor(0.7);
        this.SetRatioFactor(0.25);
        LayoutAttr layout = this.Layout3;

        pageWriter.BeginDefaultScope();
        pageWriter.AddAttr(ResourceKeys.bpjs(), new string[] { ResourceKeys.akek(), layout.Step.ToString() + ResourceKeys.ahqn() });
        // The value is Limit × Step ÷ Total in double arithmetic. For example, Limit 5, Step 20
        // and Total 10 give 10, followed by the ahqn suffix. If Total is 0, the division gives
        // Infinity, or NaN when the numerator is also 0, instead of throwing. ToString uses the
        // current culture.
        pageWriter.AddAttr(ResourceKeys.bpjt(), new string[] { ResourceKeys.akej(), (1d * this.Limit * layout.Step / (1d * this.Total)).ToString() + ResourceKeys.ahqn() });
        pageWriter.EndDefaultScope();

        // The value is Limit × 30 ÷ Total before conversion. For example, Limit 5 and Total 10
        // give 15, which is then converted through ToRpxFromWidth. baseHeight converts a fixed 30.
        double scaledHeight = pageWriter.ToRpxFromWidth(1d * this.Limit * 30d / (1d * this.Total));
        double baseHeight = pageWriter.ToRpxFromWidth(30d);

        // The half-px scope writes the scaled height for two selectors. The double-px scope below
        // writes the base height. Each Begin must be paired with its End before the next scope
        // opens.
        pageWriter.BeginHalfPxScope();
        pageWriter.AddAttr(ResourceKeys.bpjt(), new string[] { ResourceKeys.akej(), scaledHeight.ToString() + ResourceKeys.ahra() });
        pageWriter.AddAttr(ResourceKeys.bpju(), new string[] { ResourceKeys.akej(), scaledHeight.ToString() + ResourceKeys.ahra() });
        pageWriter.EndHalfPxScope();

        pageWriter.BeginDoublePxScope();
        pageWriter.AddAttr(ResourceKeys.bpju(), new string[] { ResourceKeys.akek(), baseHeight.ToString() + ResourceKeys.ahra() });
        pageWriter.EndDoublePxScope();

        string styleName = ResourceKeys.bpjq();
        // The same size attributes as in GetClassList are applied here, so the style name used by
        // the header matches the class list.
        pageWriter.ApplySizeAttributes(styleName, this);

        writer.WriteHeaderOpen();
        writer.WriteStyleAttribute(ResourceKeys.bpjv() + styleName);
        // The class name ends with the numeric Mode. For example, Mode 2 gives bpjw followed by
        // "2".
        writer.WriteClassAttribute(new string[] { ResourceKeys.bpjw() + this.Mode.ToString() });
        writer.WriteIndent();
        // These two tests are independent. Mode 0 skips only the link block and Mode 1 skips only
        // the title block, so any other value writes both, link first.
        if (this.Mode != 0)
        {
            WriteLinkBlock(this);
        }
        if (this.Mode != 1)
        {
            WriteTitleBlock(this);
        }
        writer.WriteHeaderClose();

        // The base hook runs only after this element's header has been fully written and closed.
        base.OnRenderBefore(pageWriter);
    }

    /// <summary>
    /// Writes four nested containers around one row holding the Header label and the Content text,
    /// then closes them in reverse order. The open and close calls must stay balanced.
    /// </summary>
    private void WriteTitleBlock(PageModel model)
    {
        UiTransWriter writer = GetWriter().CurrentWriter();
        writer.WriteHeaderOpen();
        writer.WriteClassAttribute(new string[] { ResourceKeys.bpjx() });
        writer.WriteIndent();
        writer.WriteListOpen();
        writer.WriteClassAttribute(new string[] { ResourceKeys.bpjy() });
        writer.WriteIndent();
        writer.WriteHeaderOpen();
        writer.WriteClassAttribute(new string[] { ResourceKeys.bpjz() });
        writer.WriteIndent();
        writer.WriteHeaderOpen();
        writer.WriteClassAttribute(new string[] { ResourceKeys.bpka() });
        writer.WriteIndent();
        writer.WriteRowOpen();
        GetWriter().RenderLabel(model.Header);
        writer.WriteIndent();
        // Content is passed to WriteString as stored, after the Header label in the same row.
        writer.WriteString(model.Content);
        writer.WriteRowClose();
        writer.WriteHeaderClose();
        writer.WriteHeaderClose();
        writer.WriteListClose();
        writer.WriteHeaderClose();
    }

    /// <summary>
    /// Writes a container and a classed row holding the Footer label and a label element. That
    /// element carries a fixed quoted attribute, a class and the Link value as a quoted attribute.
    /// </summary>
    private void WriteLinkBlock(PageModel model)
    {
        UiTransWriter writer = GetWriter().CurrentWriter();
        writer.WriteHeaderOpen();
        writer.WriteClassAttribute(new string[] { ResourceKeys.bpkb() });
        writer.WriteIndent();
        writer.WriteRowWithClass();
        GetWriter().RenderLabel(model.Footer);
        writer.WriteIndent();
        writer.WriteLabelOpen();
        writer.WriteQuotedAttribute(ResourceKeys.bkij(), ResourceKeys.bkik(), true);
        writer.WriteClassAttribute(new string[] { ResourceKeys.bpkc() });
        // The stored Link string is written as the value of the ajxa attribute.
        writer.WriteQuotedAttribute(ResourceKeys.ajxa(), model.Link, true);
        writer.WriteIndent();
        writer.WriteLabelClose();
        writer.WriteRowClose();
        writer.WriteHeaderClose();
    }
  
}
