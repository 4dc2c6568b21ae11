/*
 * Turns a list view's settings and its Columns list into markup written through a UiTransWriter,
 * and into a footer grid for either the runtime model tree or the designer. WriteEmptyHook is the
 * entry point for output. It derives layout flags from ViewType and the mobile context, opens any
 * wrapper containers, then hands off to WriteCustomPanel for a repeated free-form cell or to
 * WriteTable for a header row, a list-bound body row and an optional footer row. Every element
 * that is opened with WriteElement is closed with WriteClose in reverse order, so the two calls
 * must stay paired. Columns, ShowSummary, HasFooter, Title and FooterSpan are read by the table
 * writer and by both footer builders, while ContainerModel is filled from HTML and saved to JSON.
 */
using System;
using System.Collections.Generic;
using HtmlAgilityPack;
using Newtonsoft.Json.Linq;
using QuanoTec.Design;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.GenCode;
using Core;
using Core2;
using Utilities;
using DataAccess2;
using CodeGen.Pages;
using Widgets;
using Containers;
using Models;
using App.Wrappers;
using AndroidWriting;
namespace DataAccess
{
     /// <summary>
     /// A list view whose own WriteElement and WriteClose emit nothing; all of its markup comes
     /// from WriteEmptyHook and the private writers it calls.
     /// </summary>
     class ListViewModel : BaseModel
     {
          /// <summary>
          /// When true, WriteCustomPanel uses a plain ChildContainerModel as the repeated item
          /// instead of a ListCell.
          /// </summary>
          internal bool UseSimpleLayout;
          /// <summary>
          /// Its ToString() is hyphen-normalized and spliced into the value text of the wrappers
          /// opened in WriteEmptyHook and WriteTable.
          /// </summary>
          public WidthType Width;
          /// <summary>
          /// Adds a leading fixed column to every table row: a header cell, a checked checkbox cell
          /// in the body row, and a footer cell that may hold SummaryText or the default footer
          /// text.
          /// </summary>
          internal bool ShowSummary;
          private bool isEditable;
          private string className;
          private int viewTypeCode;
          private bool showBorder;
          private bool hasFooter;
          private string title;
          private string summaryText;
          private int footerSpan;
          /// <summary>
          /// When true, the body row gets an event binding whose suffix depends on ShowBorder.
          /// </summary>
          public bool ShowLabel;
          /// <summary>
          /// Starts as an empty BaseModel, so SaveBindingsJson and WriteCustomPanel have a non-null
          /// model before any HTML is loaded.
          /// </summary>
          internal BaseModel ContainerModel = new BaseModel();
          /// <summary>
          /// Order matters: each entry produces one cell in the header, body and footer rows, and
          /// the last entry can get an extra border piece in ApplyBorderClasses.
          /// </summary>
          internal List<ControlProperties> Columns = new List<ControlProperties>();

          /// <summary>
          /// Sets the fixed tag style and base value text; the view type and flags are assigned
          /// later through the setters.
          /// </summary>
          internal ListViewModel()
          {
               this.SetTagStyle(ModelTagStyle.FitGrid);
               this.SetValueText(ResourceKeys.bour());
          }


          /// <summary>
          /// Parses uiNode into a flat list and keeps the last model that is not RawText as
          /// ContainerModel. For example, [RawText, A, RawText, B] leaves B. If the list holds
          /// nothing but RawText, or is empty, ContainerModel keeps its previous value.
          /// </summary>
          internal void LoadContainerFromHtml(HtmlNode uiNode, PageViewModel ztModify, CodeWriterBase modelWrite)
          {
               HtmlModelParser d = new HtmlModelParser();
               List<BaseModel> list = new List<BaseModel>();
               d.ParseNode(uiNode, list, ztModify, modelWrite);
               foreach (BaseModel model in list)
               {
                    // Text nodes are skipped so that text between elements can never become the
                    // container.
                    if (model is RawText)
                         continue;
                    this.ContainerModel = model;
               }

          }

          /// <summary>
          /// Adds nothing to the base load.
          /// </summary>
          internal override void LoadBindingsJson(JObject jsonO, PreCompileWrapper modelTo)
          {
               base.LoadBindingsJson(jsonO, modelTo);
          }
          /// <summary>
          /// After the base attributes are written, ContainerModel is added under the
          /// ResourceKeys.bous() key through AddAttrAlways.
          /// </summary>
          internal override void SaveBindingsJson(JObject jsonO, PreCompileWrapper modelTo)
          {
               base.SaveBindingsJson(jsonO, modelTo);
               JsonHelper2.AddAttrAlways(modelTo, ContainerModel, jsonO, ResourceKeys.bous());
          }

          /// <summary>
          /// True when the current translation context targets React HTML; this gates the
          /// mobile-only wrappers and the body wrapper in WriteEmptyHook.
          /// </summary>
          internal bool IsMobileEnabled
          {
               get { return this.GetTransContext().IsReactHtml; }
          }


          /// <summary>
          /// Both writers are empty overrides, so rendering this model through the normal element
          /// path writes no tag of its own.
          /// </summary>
          internal override void WriteClose(UiTransWriter write, Dictionary<string, object> ccInt)
          {
          }

          internal override void WriteElement(UiTransWriter write, Dictionary<string, object> ccInt)
          {
          }


          /// <summary>
          /// Chooses the layout from ViewType. The two mixed mobile types get a mobile wrapper when
          /// IsMobileEnabled. Table layouts are wrapped in a HorizontalScrollbar and written by
          /// WriteTable. Free-form PC layouts are written by WriteCustomPanel. Example: customAll
          /// gives editFreePC true and editTablePC false, so with no mobile type there is no body
          /// wrapper and only the custom panel is written. A ViewType outside every group listed
          /// here writes nothing.
          /// </summary>
          internal override void WriteEmptyHook(UiTransWriter write, Dictionary<string, object> ccInt)
          {
               bool hasComment = false;
               // These are the two mixed types: custom on one platform and default on the other.
               bool isCustomMobiList = this.ViewType == ListViewTypeEnum.pcCustomMobiDefault || this.ViewType == ListViewTypeEnum.pcDefaultMobiCustom;
               if (this.IsMobileEnabled && isCustomMobiList)
               {
                    ChildContainerModel customComment = new ChildContainerModel();
                    // Records that a mobile wrapper was emitted; further down it makes the body
                    // wrapper take AddDefaultBinding instead of the ResourceKeys.bouw() binding.
                    hasComment = true;
                    string customStr = ResourceKeys.bout();
                    if (hasComment)
                         customComment.AddDisplayBinding(customStr);
                    // pcCustomMobiDefault opens and closes the wrapper here around a custom panel.
                    // pcDefaultMobiCustom instead passes the wrapper to WriteTable with
                    // isCustomMobiList true, and WriteTable opens and closes it.
                    if (this.ViewType == ListViewTypeEnum.pcCustomMobiDefault)
                    {
                         customComment.SetValueText(ResourceKeys.bouu() + CaseConverter.NormalizeWithHyphen(this.Width.ToString()) + ResourceKeys.aiym());
                         customComment.SetTransContext(this.GetTransContext());
                         customComment.WriteElement(write, ccInt);
                         write.WriteLine();
                         this.WriteCustomPanel(write, customComment, ccInt);
                         customComment.WriteClose(write, ccInt);
                         write.WriteLine();
                    }
                    else
                    {
                         this.WriteTable(write, true, customComment, false, ccInt);
                    }

               }
               ChildContainerModel bodyComment = new ChildContainerModel();
               bool originFree = this.ViewType == ListViewTypeEnum.defaultAll || this.ViewType == ListViewTypeEnum.category || this.ViewType == ListViewTypeEnum.mainSub;
               bool editFree = this.ViewType == ListViewTypeEnum.customAll;
               bool editTableMobi = this.ViewType == ListViewTypeEnum.pcEditTableMobiCustom || this.ViewType == ListViewTypeEnum.pcEditTableMobiTable;
               bool editFreeMobi = isCustomMobiList || editTableMobi;
               // editFreeAll is true for any known list type; for every other ViewType the whole
               // body section below is skipped.
               bool editFreeAll = editFreeMobi || originFree || editFree;
               // Example: pcEditTableMobiTable gives editFreeMobi and editFreeAll true, but
               // editFree is false and neither listed type matches, so editFreePC is false and
               // editTablePC is true. defaultAll also ends up with editTablePC true through
               // originFree.
               bool editFreePC = editFreeAll && (editFree || this.ViewType == ListViewTypeEnum.pcEditTableMobiCustom || this.ViewType == ListViewTypeEnum.pcDefaultMobiCustom);
               bool editTablePC = editFreeAll && !editFreePC;
               string bodyLabel = ResourceKeys.ahpr();
               if (editTablePC)
               {
                    // Table layouts swap the plain body container for a horizontal scrollbar and
                    // use a different label in its value text.
                    bodyComment = new HorizontalScrollbar();
                    bodyLabel = ResourceKeys.bouv();
               }
               // Because && binds tighter than ||, this reads (IsMobileEnabled && editFreeMobi) ||
               // originFree || editTablePC. The identical test near the end decides the matching
               // WriteClose, so the two must change together.
               if (this.IsMobileEnabled && editFreeMobi || originFree || editTablePC)
               {
                    // The originFree types get no extra binding on the body wrapper.
                    if (!originFree)
                    {
                         if (hasComment)
                              bodyComment.AddDefaultBinding();
                         else
                              bodyComment.AddDisplayBinding(ResourceKeys.bouw());
                    }
                    bodyComment.SetValueText(ResourceKeys.boux() + bodyLabel + ResourceKeys.bouy() + CaseConverter.NormalizeWithHyphen(this.Width.ToString()) + ResourceKeys.aiym());
                    bodyComment.SetTransContext(this.GetTransContext());
                    bodyComment.WriteElement(write, ccInt);
                    write.WriteLine();
               }
               if (editFreeAll)
               {
                    if (editFreePC)
                    {
                         // In this branch bodyComment is only written when the wrapper test above
                         // passed. For customAll on its own it is never opened.
                         this.WriteCustomPanel(write, bodyComment, ccInt);
                    }
                    else
                    {
                         // The body table is written with the search-panel flag set and no inner
                         // mobile wrapper.
                         this.WriteTable(write, false, bodyComment, true, ccInt);
                    }
               }
               if (this.IsMobileEnabled && editFreeMobi || originFree || editTablePC)
               {
                    bodyComment.WriteClose(write, ccInt);
                    write.WriteLine();
               }

          }

          /// <summary>
          /// Writes one repeated item bound to the list named by ClassName; the element is opened
          /// and closed with no children written between. bodyComment is accepted but not written
          /// here.
          /// </summary>
          private void WriteCustomPanel(UiTransWriter write, ChildContainerModel bodyComment, Dictionary<string, object> ccInt)
          {
               ChildContainerModel cMobiCom = this.UseSimpleLayout ? new ChildContainerModel() : new ListCell();
               cMobiCom.SetValueText(ResourceKeys.bouz());
               cMobiCom.AddListBinding(ResourceKeys.bous(), this.ClassName, ResourceKeys.aqcm(), ResourceKeys.akhd(), ResourceKeys.aqcn());
               cMobiCom.SetTransContext(this.GetTransContext());
               cMobiCom.WriteElement(write, ccInt);
               write.WriteLine();

               // ContainerModel only receives the current context here; it is not given the
               // writer.
               this.ContainerModel.ApplyContext(this.GetTransContext());
               cMobiCom.WriteClose(write, ccInt);
               write.WriteLine();

          }

          /// <summary>
          /// Each column counts its Index when positive and 100 otherwise, and a fixed 50 is added
          /// whether or not ShowSummary is set. Example: Index values 0, 300 and 0 give 100 + 300 +
          /// 100 + 50 = 550. An empty Columns list gives 50.
          /// </summary>
          private int GetTotalWidth()
          {
               int width = 0;
               foreach (ControlProperties col in this.Columns)
               {
                    width = width + ((col.Index > 0) ? col.Index : 100);
               }
               return width + 50;

          }
          public bool IsEditable
          {
               get { return this.isEditable; }
               set { this.isEditable = value; }
          }

          /// <summary>
          /// Writes, in order: an optional outer wrapper (when isCustomMobiList), the table, a
          /// header row, a list-bound body row and, if HasFooter, a footer row. Each row has an
          /// optional summary cell followed by one cell per column. The closes mirror the opens,
          /// ending with the wrapper.
          /// </summary>
          private void WriteTable(UiTransWriter write, bool isCustomMobiList, ChildContainerModel cCom, bool addSearchPanel, Dictionary<string, object> ccInt)
          {
               if (isCustomMobiList)
               {
                    cCom.SetValueText(ResourceKeys.bova() + CaseConverter.NormalizeWithHyphen(this.Width.ToString()) + ResourceKeys.aiym());
                    cCom.SetTransContext(this.GetTransContext());
                    cCom.WriteElement(write, ccInt);
                    write.WriteLine();
               }

               // addSearchPanel is passed on to every table part built below, so all rows and
               // cells share the same mode.
               TableComponent t = new TableComponent(addSearchPanel);
               int gridCol = this.GetTotalWidth();
               // An explicit span is set only when the computed width is above 1000; smaller
               // totals keep the table's own default.
               if (gridCol > 1000)
               {
                    t.SetSpanCount(gridCol);
               }
               t.SetTransContext(this.GetTransContext());
               t.WriteElement(write, ccInt);
               write.WriteLine();

               TableRow splitCol = new TableRow(addSearchPanel, true);
               splitCol.SetTransContext(this.GetTransContext());
               splitCol.WriteElement(write, ccInt);
               write.WriteLine();
               // The summary header cell has a fixed repeat count of 50 and shows the
               // ResourceKeys.bnsj() text. It passes null for the column, which ApplyBorderClasses
               // and WriteCellContent tolerate only because the ResourceKeys.awzp() code skips the
               // column-specific branches.
               if (this.ShowSummary)
               {
                    ConditionalWidget col = new ConditionalWidget(addSearchPanel);
                    col.SetTransContext(this.GetTransContext());
                    col.SetRepeatCount(50);
                    this.ApplyAlignClass(col, ResourceKeys.ajwr(), ResourceKeys.awzp(), AlignType.NA);
                    this.ApplyBorderClasses(col, ResourceKeys.ajwr(), ResourceKeys.awzp(), null, null);
                    col.WriteElement(write, ccInt);
                    write.WriteLine();
                    this.WriteCellContent(write, ccInt, ResourceKeys.ajwr(), ResourceKeys.awzp(), null, ResourceKeys.bnsj(), AlignType.NA, ResourceKeys.ahpr());
                    col.WriteClose(write, ccInt);
                    write.WriteLine();
               }
               foreach (ControlProperties pColumn in this.Columns)
               {
                    ConditionalWidget col = new ConditionalWidget(addSearchPanel);
                    col.SetTransContext(this.GetTransContext());
                    // A positive Index becomes the cell's repeat count; otherwise the widget keeps
                    // its own default.
                    if (pColumn.Index > 0)
                    {
                         col.SetRepeatCount(pColumn.Index);
                    }
                    this.ApplyAlignClass(col, ResourceKeys.ajwr(), ResourceKeys.amhy(), pColumn.VerticalAlign);
                    this.ApplyBorderClasses(col, ResourceKeys.ajwr(), ResourceKeys.amhy(), pColumn, this.Columns);
                    if (!string.IsNullOrEmpty(pColumn.Url))
                    {
                         col.AddDisplayBinding(pColumn.Url);
                    }
                    if (!string.IsNullOrEmpty(pColumn.Title))
                    {
                         // Title is appended to the cell's value text after a ResourceKeys.aiym()
                         // separator.
                         col.SetValueText(col.GetValueText() + ResourceKeys.aiym() + pColumn.Title);
                    }
                    col.WriteElement(write, ccInt);
                    write.WriteLine();
                    string colName = pColumn.Hint;
                    // Hint counts as a data code only when it is non-empty and none of the three
                    // excluded keys.
                    bool isdataCode = !string.IsNullOrEmpty(colName) && colName != ResourceKeys.ahvp() && colName != ResourceKeys.bjim() && colName != ResourceKeys.bjsl();
                    bool hasTranslation = !string.IsNullOrEmpty(pColumn.Caption);
                    // When either extra applies, the content is nested as: the optional tooltip
                    // with Caption, a horizontal layout, the optional hint span, the cell text,
                    // the optional caption span. These are then closed layout-first and
                    // tooltip-last.
                    if (isdataCode || hasTranslation)
                    {
                         TooltipComponent translation = null;
                         if (hasTranslation)
                         {
                              translation = new TooltipComponent();
                              translation.AddBinding(ResourceKeys.ajer(), pColumn.Caption, AttributeValueQuote.SingleQuote);
                              translation.SetTransContext(this.GetTransContext());
                              translation.WriteElement(write, ccInt);
                         }
                         HorizontalLayout caseWhen = new HorizontalLayout();
                         caseWhen.AppendValueText(ResourceKeys.bovb());
                         // The Fill alignment chooses a different layout piece; every other
                         // alignment shares one.
                         if (pColumn.VerticalAlign == AlignType.Fill)
                         {
                              caseWhen.AppendValueText(ResourceKeys.bovc());
                         }
                         else
                         {
                              caseWhen.AppendValueText(ResourceKeys.bovd());
                         }
                         caseWhen.AppendValueText(ResourceKeys.bove());
                         caseWhen.SetTransContext(this.GetTransContext());
                         caseWhen.WriteElement(write, ccInt);
                         if (isdataCode)
                         {
                              SpanContainer caseWhenW = new SpanContainer();
                              // For these two hint values the span is still written, but without a
                              // display binding.
                              if (colName != ResourceKeys.ahxn() && colName != ResourceKeys.avyb())
                              {
                                   caseWhenW.AddDisplayBinding(colName);
                              }
                              caseWhenW.SetValueText(ResourceKeys.bovf());
                              caseWhenW.Children.Add(new RawText(ResourceKeys.ajsi()));
                              caseWhenW.SetTransContext(this.GetTransContext());
                              caseWhenW.WriteNode(write, ccInt);
                         }

                         // hasWhenModel is true because the surrounding layout already received
                         // the alignment piece, so WriteCellContent skips its own.
                         this.WriteCellContent(write, ccInt, ResourceKeys.ajwr(), ResourceKeys.amhy(), pColumn, pColumn.Name, pColumn.VerticalAlign, pColumn.Subtitle, true);
                         if (hasTranslation)
                         {
                              SpanContainer caseWhenW = new SpanContainer();
                              caseWhenW.SetValueText(ResourceKeys.bovg());
                              caseWhenW.Children.Add(new RawText(ResourceKeys.ajuf()));
                              caseWhenW.SetTransContext(this.GetTransContext());
                              caseWhenW.WriteNode(write, ccInt);
                         }
                         caseWhen.WriteClose(write, ccInt);
                         if (hasTranslation)
                         {
                              // translation is non-null here because it was created under the same
                              // hasTranslation test.
                              translation.WriteClose(write, ccInt);
                         }

                    }
                    else
                    {
                         // Without a hint or caption, the header cell holds only the text span
                         // with its alignment pieces.
                         this.WriteCellContent(write, ccInt, ResourceKeys.ajwr(), ResourceKeys.amhy(), pColumn, pColumn.Name, pColumn.VerticalAlign, pColumn.Subtitle);
                    }
                    col.WriteClose(write, ccInt);
                    write.WriteLine();
               }
               splitCol.WriteClose(write, ccInt);
               write.WriteLine();
               // Unlike the header and footer rows, it is built with a second argument of false.
               // Its list binding on ClassName makes it the row that repeats per item.
               TableRow bodySplitCol = new TableRow(addSearchPanel, false);
               bodySplitCol.SetValueText(bodySplitCol.GetValueText() + ResourceKeys.bovh());
               bodySplitCol.AddListBinding(ResourceKeys.bous(), this.ClassName, ResourceKeys.aqcm(), ResourceKeys.akhd(), ResourceKeys.aqcn());
               bodySplitCol.AddBinding(ResourceKeys.ajxk(), ResourceKeys.awzn(), AttributeValueQuote.SingleQuote);
               if (this.ShowLabel)
               {
                    ((BaseAttr)bodySplitCol).AddEventBinding(ResourceKeys.bovi() + (this.ShowBorder ? ResourceKeys.bodu() : ResourceKeys.aiyk()));
               }
               bodySplitCol.SetTransContext(this.GetTransContext());
               bodySplitCol.WriteElement(write, ccInt);
               write.WriteLine();
               if (this.ShowSummary)
               {
                    // The summary body cell holds a checkbox that starts checked; its change
                    // binding suffix follows ShowBorder in the same way as the row's event
                    // binding.
                    TableCell col = new TableCell(addSearchPanel);
                    col.SetTransContext(this.GetTransContext());
                    col.SetSpanCount(50);
                    this.ApplyAlignClass(col, ResourceKeys.ajxh(), ResourceKeys.awzp(), AlignType.NA);
                    this.ApplyBorderClasses(col, ResourceKeys.ajxh(), ResourceKeys.awzp(), null, null);
                    col.WriteElement(write, ccInt);
                    write.WriteLine();
                    CheckBoxTag param = new CheckBoxTag();
                    param.SetChecked(true);
                    param.SetTransContext(this.GetTransContext());
                    param.SetValueText(ResourceKeys.bovj());
                    param.AddBinding(ResourceKeys.ajxk(), ResourceKeys.awzn(), AttributeValueQuote.SingleQuote);
                    param.AddBinding(ResourceKeys.bovk(), ResourceKeys.bovl(), AttributeValueQuote.SingleQuote);
                    ((BaseAttr)param).AddChangeBinding(ResourceKeys.awze() + (this.ShowBorder ? ResourceKeys.bodu() : ResourceKeys.aiyk()));
                    param.SetTransContext(this.GetTransContext());
                    param.WriteElement(write, ccInt);
                    param.WriteClose(write, ccInt);
                    col.WriteClose(write, ccInt);
                    write.WriteLine();
               }
               foreach (ControlProperties pColumn in this.Columns)
               {
                    TableCell col = new TableCell(addSearchPanel);
                    col.SetTransContext(this.GetTransContext());
                    if (pColumn.Index > 0)
                    {
                         col.SetSpanCount(pColumn.Index);
                    }
                    // Body cells align by ContentAlign, while header cells use VerticalAlign and
                    // footer cells use HorizontalAlign.
                    this.ApplyAlignClass(col, ResourceKeys.ajxh(), ResourceKeys.amhy(), pColumn.ContentAlign);
                    this.ApplyBorderClasses(col, ResourceKeys.ajxh(), ResourceKeys.amhy(), pColumn, this.Columns);
                    if (!string.IsNullOrEmpty(pColumn.Url))
                    {
                         col.AddDisplayBinding(pColumn.Url);
                    }
                    if (!string.IsNullOrEmpty(pColumn.Footer))
                    {
                         col.SetValueText(col.GetValueText() + ResourceKeys.aiym() + pColumn.Footer);
                    }
                    col.WriteElement(write, ccInt);
                    write.WriteLine();
                    // A required column writes its own Model node in place of the text span. That
                    // model object is changed directly, so Icon is appended to its value text
                    // again on every call. If Model is null the cell is left empty.
                    if (pColumn.required)
                    {
                         if (pColumn.Model != null)
                         {
                              pColumn.Model.SetTransContext(this.GetTransContext());
                              if (!string.IsNullOrEmpty(pColumn.Icon))
                              {
                                   pColumn.Model.SetValueText(pColumn.Model.GetValueText() + ResourceKeys.aiym() + pColumn.Icon);
                              }
                              this.ApplyColumnAttributes(pColumn.Model, pColumn);
                              pColumn.Model.WriteNode(write, ccInt);
                         }
                    }
                    else
                    {
                         // Non-required columns write a span with the column's attributes and
                         // Tooltip.
                         this.WriteCellContent(write, ccInt, ResourceKeys.ajxh(), ResourceKeys.amhy(), pColumn, pColumn.Name, pColumn.ContentAlign, pColumn.Icon);
                    }
                    col.WriteClose(write, ccInt);
                    write.WriteLine();
               }
               bodySplitCol.WriteClose(write, ccInt);
               write.WriteLine();
               // The footer row is written only when HasFooter is set; a non-empty Title becomes
               // its display binding.
               if (this.HasFooter)
               {
                    TableRow footSplitCol = new TableRow(addSearchPanel, true);
                    footSplitCol.SetTransContext(this.GetTransContext());
                    if (!string.IsNullOrEmpty(this.Title))
                    {
                         footSplitCol.AddDisplayBinding(this.Title);
                    }
                    footSplitCol.WriteElement(write, ccInt);
                    write.WriteLine();

                    // The default footer text is written at most once, and never when FooterSpan
                    // is 1. It goes to the summary cell if SummaryText is empty; otherwise it goes
                    // to the first column without a Source, and only if no earlier cell has
                    // cleared hasFoot.
                    bool hasFoot = this.FooterSpan != 1;
                    if (this.ShowSummary)
                    {
                         ConditionalWidget col = new ConditionalWidget(addSearchPanel);
                         col.SetTransContext(this.GetTransContext());
                         col.SetRepeatCount(50);
                         this.ApplyAlignClass(col, ResourceKeys.awzl(), ResourceKeys.awzp(), AlignType.NA);
                         this.ApplyBorderClasses(col, ResourceKeys.awzl(), ResourceKeys.awzp(), null, null);
                         col.WriteElement(write, ccInt);
                         write.WriteLine();
                         // SummaryText takes precedence and also suppresses the default text in
                         // every column cell.
                         if (!string.IsNullOrEmpty(this.SummaryText))
                         {
                              this.WriteCellContent(write, ccInt, ResourceKeys.awzl(), ResourceKeys.awzp(), null, this.SummaryText, AlignType.NA, ResourceKeys.ahpr());
                              hasFoot = false;
                         }
                         else if (hasFoot)
                         {
                              this.WriteCellContent(write, ccInt, ResourceKeys.awzl(), ResourceKeys.awzp(), null, this.DefaultFooterText, AlignType.NA, ResourceKeys.ahpr());
                              hasFoot = false;
                         }
                         col.WriteClose(write, ccInt);
                         write.WriteLine();
                    }
                    foreach (ControlProperties pColumn in this.Columns)
                    {
                         ConditionalWidget col = new ConditionalWidget(addSearchPanel);
                         col.SetTransContext(this.GetTransContext());
                         if (pColumn.Index > 0)
                         {
                              col.SetRepeatCount(pColumn.Index);
                         }
                         this.ApplyAlignClass(col, ResourceKeys.awzl(), ResourceKeys.amhy(), pColumn.HorizontalAlign);
                         this.ApplyBorderClasses(col, ResourceKeys.awzl(), ResourceKeys.amhy(), pColumn, this.Columns);
                         if (!string.IsNullOrEmpty(pColumn.Url))
                         {
                              col.AddDisplayBinding(pColumn.Url);
                         }
                         if (!string.IsNullOrEmpty(pColumn.Group))
                         {
                              col.SetValueText(col.GetValueText() + ResourceKeys.aiym() + pColumn.Group);
                         }
                         col.WriteElement(write, ccInt);
                         write.WriteLine();
                         // Example: with FooterSpan 0 and no summary column, columns A (no Source)
                         // and B (Source "x") give A the default text and B "x". In the reverse
                         // order, B's Source clears hasFoot and A stays empty.
                         if (!string.IsNullOrEmpty(pColumn.Source))
                         {
                              this.WriteCellContent(write, ccInt, ResourceKeys.awzl(), ResourceKeys.amhy(), pColumn, pColumn.Source, pColumn.HorizontalAlign, pColumn.Path, false);
                              hasFoot = false;
                         }
                         else if (hasFoot)
                         {
                              this.WriteCellContent(write, ccInt, ResourceKeys.awzl(), ResourceKeys.amhy(), pColumn, this.DefaultFooterText, pColumn.HorizontalAlign, pColumn.Path, false);
                              hasFoot = false;
                         }
                         col.WriteClose(write, ccInt);
                         write.WriteLine();
                    }
                    footSplitCol.WriteClose(write, ccInt);
                    write.WriteLine();
               }

               t.WriteClose(write, ccInt);
               write.WriteLine();
               if (isCustomMobiList)
               {
                    cCom.WriteClose(write, ccInt);
                    write.WriteLine();
               }
          }

          /// <summary>
          /// For column cells (ResourceKeys.amhy()), only disabled columns get the border piece,
          /// and the last column gets a second one. These calls need a non-null pColumn and a
          /// non-empty source. For summary cells, both pieces are added only when ShowSummary and
          /// IsEditable are both true.
          /// </summary>
          private void ApplyBorderClasses(ChildContainerModel cCom, string modelName, string isFScode, ControlProperties pColumn, List<ControlProperties> source)
          {
               if (isFScode == ResourceKeys.amhy())
               {
                    if (pColumn.disabled)
                    {
                         cCom.AppendValueText(ResourceKeys.bovm());
                         // The column is compared against the last list entry with ==.
                         if (pColumn == source[source.Count - 1])
                         {
                              cCom.AppendValueText(ResourceKeys.bovn());
                         }
                    }
               }
               else if (this.ShowSummary && this.IsEditable)
               {
                    cCom.AppendValueText(ResourceKeys.bovm());
                    cCom.AppendValueText(ResourceKeys.bovo());
               }
          }

          /// <summary>
          /// Right and Center each append their own piece; Fill, NA and any other value append
          /// nothing.
          /// </summary>
          private void ApplyAlignClass(ChildContainerModel cCom, string modelName, string isFScode, AlignType align)
          {
               if (align == AlignType.Right)
               {
                    cCom.AppendValueText(ResourceKeys.bovp());
               }
               else if (align == AlignType.Center)
               {
                    cCom.AppendValueText(ResourceKeys.bovq());
               }
          }

          /// <summary>
          /// Opens a span whose value text combines labelOn with fixed pieces, optional alignment
          /// pieces and the comment. It then writes either column data or the literal conditon
          /// text, closes the span and ends the line.
          /// </summary>
          private BaseModel WriteCellContent(UiTransWriter write, Dictionary<string, object> ccInt, string labelOn, string isFScode, ControlProperties pColumn, string conditon, AlignType align, string comment, bool hasWhenModel = false)
          {
               SpanContainer caseWhen = new SpanContainer();
               caseWhen.SetValueText(caseWhen.GetValueText() + ResourceKeys.aiym() + labelOn + ResourceKeys.bovr());
               caseWhen.AppendValueText(ResourceKeys.bovs());
               // When the caller has already wrapped the span in a layout carrying the alignment
               // piece, both the labelOn suffix and the alignment pieces are skipped.
               if (!hasWhenModel)
               {
                    caseWhen.AppendValueText(ResourceKeys.bovt() + labelOn + ResourceKeys.aiym());
               }
               caseWhen.SetTransContext(this.GetTransContext());
               if (!hasWhenModel)
               {
                    if (align == AlignType.Fill)
                    {
                         caseWhen.AppendValueText(ResourceKeys.bovc());
                    }
                    else
                    {
                         caseWhen.AppendValueText(ResourceKeys.bovd());
                    }
               }
               if (!string.IsNullOrEmpty(comment))
               {
                    caseWhen.SetValueText(caseWhen.GetValueText() + ResourceKeys.aiym() + comment);
               }
               // Column cells get attributes according to the row: body cells
               // (ResourceKeys.ajxh()) get Labels plus the Key event, and header cells
               // (ResourceKeys.ajwr()) get Options. Footer column cells get neither.
               if (isFScode == ResourceKeys.amhy())
               {
                    if (labelOn == ResourceKeys.ajxh())
                    {
                         this.ApplyColumnAttributes(caseWhen, pColumn);
                    }
                    else if (labelOn == ResourceKeys.ajwr())
                    {
                         this.ApplyAttributes(caseWhen, pColumn.Options);
                    }
               }
               caseWhen.WriteElement(write, ccInt);
               // Body column cells write Tooltip between two fixed pieces, or nothing when
               // OverrideType is RemoveAndAddProp. Every other cell writes conditon unchanged.
               if (isFScode == ResourceKeys.amhy() && labelOn == ResourceKeys.ajxh())
               {
                    if (pColumn.OverrideType != PropOverrideType.RemoveAndAddProp)
                    {
                         write.WriteString(ResourceKeys.aqcf() + pColumn.Tooltip + ResourceKeys.aqcg());
                    }
               }
               else
               {
                    write.WriteString(conditon);
               }

               caseWhen.WriteClose(write, ccInt);
               write.WriteLine();
               // The callers in this class ignore the returned span.
               return caseWhen;
          }

          /// <summary>
          /// Builds a fit-layout container for the footer. Without HasFooter it comes back with no
          /// binding and no children. Each column with a Source adds a cell holding a label with
          /// the column Name and a span with the Path and the raw Source text.
          /// </summary>
          internal BaseModel BuildPanelModel()
          {
               FitLayoutContainer datagird = new FitLayoutContainer();
               if (this.HasFooter)
               {
                    string style = ResourceKeys.ahpr();
                    // Example: the default view type or pcEditTableMobiCustom starts from
                    // ResourceKeys.bovu(), pcCustomMobiDefault from ResourceKeys.bout(), and every
                    // other type keeps ResourceKeys.ahpr().
                    if (this.ViewType == default(ListViewTypeEnum) || this.ViewType == ListViewTypeEnum.pcEditTableMobiCustom)
                    {
                         style = ResourceKeys.bovu();
                    }
                    else if (this.ViewType == ListViewTypeEnum.pcCustomMobiDefault)
                    {
                         style = ResourceKeys.bout();
                    }
                    // Title is joined with a ResourceKeys.ahwd() separator; if style is empty,
                    // Title alone is used. A Title equal to ResourceKeys.ahxn() is ignored.
                    if (!string.IsNullOrEmpty(this.Title) && this.Title != ResourceKeys.ahxn())
                    {
                         if (!string.IsNullOrEmpty(style))
                         {
                              style = style + ResourceKeys.ahwd() + this.Title;
                         }
                         else
                         {
                              style = this.Title;
                         }
                    }
                    if (!string.IsNullOrEmpty(style))
                    {
                         datagird.AddDisplayBinding(style);
                    }
                    foreach (ControlProperties pColumn in this.Columns)
                    {
                         // Columns without a Source add no footer cell here, unlike WriteTable,
                         // which writes one cell per column.
                         if (!string.IsNullOrEmpty(pColumn.Source))
                         {
                              FitLayoutCell dataTd = new FitLayoutCell();
                              if (!string.IsNullOrEmpty(pColumn.Url))
                              {
                                   dataTd.AddDisplayBinding(pColumn.Url);
                              }
                              if (!string.IsNullOrEmpty(pColumn.Group))
                              {
                                   dataTd.AppendValueText(pColumn.Group);
                              }
                              LabelControl ddata = new LabelControl();
                              ddata.SetValueText(ResourceKeys.bovv());
                              ddata.contentText = pColumn.Name;
                              dataTd.Children.Add(ddata);
                              SpanContainer line = new SpanContainer();
                              line.SetValueText(ResourceKeys.bovw());
                              if (!string.IsNullOrEmpty(pColumn.Path))
                              {
                                   line.AppendValueText(pColumn.Path);
                              }
                              line.Children.Add(new RawText(pColumn.Source));
                              dataTd.Children.Add(line);

                              datagird.Children.Add(dataTd);
                         }
                    }
               }
               return datagird;
          }

          /// <summary>
          /// Builds the designer counterpart of BuildPanelModel with the same style and column
          /// rules. createID is called in tree order: grid, then cell, label and line for each
          /// column. If it counts up from 1, two Source columns give 1, then 2-3-4, then 5-6-7.
          /// </summary>
          internal BaseDesignModel BuildDesignModel(Func<int> createID)
          {
               FitLayoutDesignModel dGrid = FitLayoutDesignModel.Current();
               // The grid takes an id even when HasFooter is false.
               dGrid.Order = createID.Invoke();
               if (this.HasFooter)
               {
                    string style = ResourceKeys.ahpr();
                    if (this.ViewType == default(ListViewTypeEnum) || this.ViewType == ListViewTypeEnum.pcEditTableMobiCustom)
                    {
                         style = ResourceKeys.bovu();
                    }
                    else if (this.ViewType == ListViewTypeEnum.pcCustomMobiDefault)
                    {
                         style = ResourceKeys.bout();
                    }
                    if (!string.IsNullOrEmpty(this.Title) && this.Title != ResourceKeys.ahxn())
                    {
                         if (!string.IsNullOrEmpty(style))
                         {
                              style = style + ResourceKeys.ahwd() + this.Title;
                         }
                         else
                         {
                              style = this.Title;
                         }
                    }
                    if (!string.IsNullOrEmpty(style))
                    {
                         dGrid.Binding.LoadScript(style);
                    }
                    foreach (ControlProperties pColumn in this.Columns)
                    {
                         if (!string.IsNullOrEmpty(pColumn.Source))
                         {
                              FitCellDesignModel dData = FitCellDesignModel.Current();
                              dData.Order = createID.Invoke();
                              if (!string.IsNullOrEmpty(pColumn.Url))
                              {
                                   dData.Binding.LoadScript(pColumn.Url);
                              }
                              if (!string.IsNullOrEmpty(pColumn.Group))
                              {
                                   dData.AppendCaption(pColumn.Group);
                              }
                              LabelDesignModel contentP = LabelDesignModel.GetInstance();
                              contentP.Order = createID.Invoke();
                              contentP.Caption = ResourceKeys.bovv();
                              contentP.Mode = pColumn.Name;
                              dData.Children.Add(contentP);
                              TextDesigner line = TextDesigner.Instance();
                              line.Order = createID.Invoke();
                              line.Caption = ResourceKeys.bovw();
                              if (!string.IsNullOrEmpty(pColumn.Path))
                              {
                                   line.AppendCaption(pColumn.Path);
                              }
                              line.Text = pColumn.Source;
                              dData.Children.Add(line);

                              dGrid.Children.Add(dData);
                         }
                    }
               }
               return dGrid;
          }

          /// <summary>
          /// Applies the column's Labels as attributes, then adds Key as an event binding when it
          /// is non-empty.
          /// </summary>
          private void ApplyColumnAttributes(BaseModel dataS, ControlProperties pColumn)
          {
               this.ApplyAttributes(dataS, pColumn.Labels);
               if (!string.IsNullOrEmpty(pColumn.Key))
               {
                    ((BaseAttr)dataS).AddEventBinding(pColumn.Key);
               }
          }

          /// <summary>
          /// A null or empty dictionary adds nothing; otherwise every pair becomes a single-quoted
          /// attribute, in the dictionary's key order.
          /// </summary>
          private void ApplyAttributes(BaseModel dataS, Dictionary<string, string> dictionary)
          {
               if (dictionary != null && dictionary.Count > 0)
               {
                    foreach (string name in dictionary.Keys)
                    {
                         dataS.AddBinding(name, dictionary[name], AttributeValueQuote.SingleQuote);
                    }
               }

          }

          internal string ClassName
          {
               get { return this.className; }
               set { this.className = value; }
          }

          /// <summary>
          /// The raw stored code; ViewType is derived from it.
          /// </summary>
          public int ViewTypeCode
          {
               get { return this.viewTypeCode; }
               internal set { this.viewTypeCode = value; }
          }

          /// <summary>
          /// A plain cast with no range check, so a code matching no member falls through every
          /// view-type test and WriteEmptyHook writes nothing.
          /// </summary>
          public ListViewTypeEnum ViewType
          {
               get { return (ListViewTypeEnum)this.ViewTypeCode; }
          }

          /// <summary>
          /// True for customAll, pcCustomMobiDefault, pcEditTableMobiCustom and the enum's default
          /// value (the member with value 0).
          /// </summary>
          public bool IsCustomView
          {
               get { return this.ViewType == ListViewTypeEnum.customAll || this.ViewType == ListViewTypeEnum.pcCustomMobiDefault || this.ViewType == default(ListViewTypeEnum) || this.ViewType == ListViewTypeEnum.pcEditTableMobiCustom; }
          }

          public bool ShowBorder
          {
               get { return this.showBorder; }
               internal set { this.showBorder = value; }
          }

          public bool HasFooter
          {
               get { return this.hasFooter; }
               internal set { this.hasFooter = value; }
          }

          public string Title
          {
               get { return this.title; }
               internal set { this.title = value; }
          }

          public string SummaryText
          {
               get { return this.summaryText; }
               internal set { this.summaryText = value; }
          }

          /// <summary>
          /// A value of 1 suppresses the default footer text in WriteTable; the value is also what
          /// DefaultFooterText looks up.
          /// </summary>
          public int FooterSpan
          {
               get { return this.footerSpan; }
               internal set { this.footerSpan = value; }
          }

          /// <summary>
          /// Looked up fresh on each read from FooterSpan through ListModelBase.GetStateLabel.
          /// </summary>
          public string DefaultFooterText
          {
               get { return ListModelBase.GetStateLabel(this.FooterSpan); }
          }
     }
}
