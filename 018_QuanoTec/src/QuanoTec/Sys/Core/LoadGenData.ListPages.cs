/*
 * Builds in-memory drawing-control trees that mock up generated pages (a report list page, a form
 * list page and a form edit page) and hands each finished tree to DrawingRenderer.AddRenderedImage
 * through RegisterPageControl, which collects the result in the caller's imageList. Each builder
 * creates a DrawingPage and, when config.UseFrame is set, nests it inside the control returned by
 * CreateMenuPage. It then adds buttons, a grid or flex-layout cells, and fills them with rows from
 * the business database or with generated sample values. Picklist cells are turned into display
 * text by ResolveDisplayValue, which loads a picklist node's entries once and caches them on the
 * node. The nested classes are small state holders whose methods read or fill the fields they
 * carry: file-name filters, form and table registries, text buffers for settings and process
 * output, group matching for file copying, script loading, path recording and column building.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Text;
using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.Design;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Util.Com;
using DallaRen;
using DallaRen.Expressions;
using AndroidWriting;
using Binding;
using CodeGen.Pages;
using Containers;
using Core;
using Core2;
using DataAccess;
using DataAccess2;
using Models;
using Services;
using Storage;
using Utilities;

namespace QuanoTec.Sys.Core
{
    public partial class LoadGenData
    {
        public List<string> tmpNoDesignConfigForms = new List<string>();
        public List<string> inputDesignerList = new List<string>();
        public List<string> textareaDesignerList = new List<string>();

        /// <summary>
        /// Renders the list page of a report. The search bar, main button list, grid and pager are
        /// added to dp in that order. Columns come from the report's enabled fields, and the grid
        /// always receives two generated sample rows; no database rows are read here.
        /// </summary>
        private void BuildListPage(PageViewModel model, ZmHashList imageList, DocExportConfig config)
        {
            DrawingPage dp = new DrawingPage();
            DrawingControlBase rootControl = dp;
            if (config.UseFrame)
            {
                // With a frame, dp becomes a child of the menu control, and that outer control,
                // not dp, is the one registered at the end.
                rootControl = CreateMenuPage(model, model.ReportMain().AppNO, model.ReportMain().Alias, imageList, config);
                rootControl.Controls.Add(dp);
            }
            dp.PageType = DrawingPageType.List;

            DrawingSearchHeadBar sbar = new DrawingSearchHeadBar();
            dp.Controls.Add(sbar);

            // BuildButtonList adds the list to dp.Controls itself, so the returned list is not
            // needed here.
            BuildButtonList(model, config, DrawingBtnType.ListMain, dp.Controls);
            PrepareListPage(dp, model, imageList, config);

            DrawingGrid dg = new DrawingGrid();
            _ = model.FormFieldMap();
            // Each enabled field becomes one grid column in report order. Fields marked
            // QuickSearch also add their Alias to the search bar's field list, and disabled fields
            // are ignored entirely.
            foreach (SysReportField item in model.ReportMain().ReportFields)
            {
                if (item.IsEnabled)
                {
                    if (item.QuickSearch)
                    {
                        sbar.SearchFieldList.Add(item.Alias);
                    }
                    // Plain columns keep ResourceKeys.ahpr() as RefNo. Picklist-type fields use
                    // their GroupName instead, and the sample-row loop below passes that to
                    // ResolveDisplayValue as the picklist node number.
                    DrawingGridColumnType ctype = DrawingGridColumnType.Text;
                    string ctypeid = ResourceKeys.ahpr();
                    if (item.Type == FieldMappingType.PickList ||
                        item.Type == FieldMappingType.PickListAndPopUpLink)
                    {
                        ctype = DrawingGridColumnType.Picklist;
                        ctypeid = item.GroupName;
                    }
                    // A width below 1 falls back to 200: Width 0 or -5 gives 200, while Width 150
                    // stays 150.
                    DrawingGridColumn column = new DrawingGridColumn
                    {
                        ColType = ctype,
                        DataType = item.DataType,
                        RefNo = ctypeid,
                        Field = item.Name,
                        Text = item.Alias,
                        Width = item.Width < 1 ? 200 : item.Width
                    };
                    dg.Columns.Add(column);
                }
            }

            // The loop runs for i = 1 and i = 2 only, so two rows. A picklist cell gets
            // ResolveDisplayValue's result for the fixed value ResourceKeys.ahpr(): the matching
            // entry's text if that value is an id in the list, otherwise a randomly chosen entry.
            // Other cells get GenerateSampleValue, e.g. a TEXT column titled "Name" gives "Name1"
            // and "Name2".
            var tmpRows = new ZmHashList();
            for (int i = 1; i < 3; i++)
            {
                var row = new ZmHash();
                foreach (var col in dg.Columns)
                {
                    if (col.ColType == DrawingGridColumnType.Picklist)
                    {
                        string val = ResolveDisplayValue(model, ResourceKeys.ahpr(), col.RefNo);
                        row.SetValue(col.Field, val);
                    }
                    else
                    {
                        string val2 = GenerateSampleValue(col.DataType, col.Text, i);
                        row.SetValue(col.Field, val2);
                    }

                }

                tmpRows.Add(row);
            }

            dg.DataList = tmpRows;


            dp.Controls.Add(dg);

            DrawingPageControl pager = new DrawingPageControl();
            dp.Controls.Add(pager);


            // The image key is a fixed prefix followed by the report's Name, and the registered
            // control is rootControl, i.e. the frame when one was built.
            RegisterPageControl(ResourceKeys.avmb() + model.ReportMain().Name, rootControl, model, imageList, config);
        }

        private void RegisterPageControl(string key, DrawingControlBase control, PageViewModel model, ZmHashList imageList, DocExportConfig config)
        {
            // Only key and config reach the renderer through DrawingControlConfig; the model
            // argument is not passed on.
            DrawingControlConfig design = new DrawingControlConfig();
            design.Key = key;
            design.ExportConfig = config;
            DrawingRenderer.AddRenderedImage(control, design, imageList);
        }

        /// <summary>
        /// btntype: ListMain、EditMain、InGrid
        /// </summary>
        private DrawingBtnList BuildButtonList(PageViewModel model, DocExportConfig config, DrawingBtnType btntype, List<DrawingControlBase> parentControls)
        {
            // The list is filled according to btntype and appended to parentControls before it is
            // returned. ListMain gets Add; EditMain gets Save then SaveAdd; InGrid gets Edit then
            // Delete; any other type yields an empty list that is still added.
            DrawingBtnList list = new DrawingBtnList();
            list.BtnType = btntype;
            if (btntype == DrawingBtnType.ListMain)
            {
                DrawingBtn addBtn = new DrawingBtn();
                addBtn.Text = "Add";
                list.Controls.Add(addBtn);
            }
            else if (btntype == DrawingBtnType.EditMain)
            {
                DrawingBtn saveBtn = new DrawingBtn();
                saveBtn.Text = "Save";
                list.Controls.Add(saveBtn);

                saveBtn = new DrawingBtn();
                saveBtn.Text = "SaveAdd";
                list.Controls.Add(saveBtn);
            }
            else if (btntype == DrawingBtnType.InGrid)
            {
                DrawingBtn editBtn = new DrawingBtn();
                editBtn.Text = "Edit";
                list.Controls.Add(editBtn);

                editBtn = new DrawingBtn();
                editBtn.Text = "Delete";
                list.Controls.Add(editBtn);
            }
            parentControls.Add(list);
            return list;
        }

        private void PrepareListPage(DrawingPage page, PageViewModel model, ZmHashList imageList, DocExportConfig config)
        {
        }

        /// <summary>
        /// Renders a list page for a form rather than a report. Columns come from the form's field
        /// map joined to the table's columns. An extra operation column carries Edit/Delete
        /// buttons, and the grid shows up to ten real rows, falling back to two sample rows when
        /// the table returns none.
        /// </summary>
        private void BuildFormListPage(PageViewModel model, ZmHashList imageList, DocExportConfig config)
        {
            DrawingPage dp = new DrawingPage();
            DrawingControlBase rootControl = dp;

            if (config.UseFrame)
            {
                rootControl = CreateMenuPage(model, model.Form().AppNO, model.Form().Alias, imageList, config);
                rootControl.Controls.Add(dp);
            }
            dp.PageType = DrawingPageType.List;

            DrawingSearchHeadBar sbar = new DrawingSearchHeadBar();
            dp.Controls.Add(sbar);

            BuildButtonList(model, config, DrawingBtnType.ListMain, dp.Controls);
            PrepareListPage(dp, model, imageList, config);

            DrawingGrid dg = new DrawingGrid();
            // Columns follow the dictionary's enumeration order of keys, not any explicit ordering
            // field.
            Dictionary<string, SysSetFormField> dict = model.FormFieldMap();
            foreach (string key in dict.Keys)
            {
                SysSetFormField item = dict[key];

                // A field becomes a column only when it is displayed, is bound to a column and its
                // ColumnSNO is found in the table's column list. A field whose column lookup
                // returns null is skipped without notice.
                if (item.Display && item.IsColumn)
                {
                    SysSetColumn itemTemp = SysSetColumn.FindColumnBySNO(model.Table().ColumnList, item.ColumnSNO);
                    if (itemTemp != null)
                    {
                        // 加入查询框的查询字段，查询字段的编码要用布局设计的字段名
                        if (item.QuickSearch)
                        {
                            sbar.SearchFieldList.Add(item.Name);
                        }
                        // Field is the table column's CamelCaseName while Text is the layout
                        // field's Name, so the grid reads row values by the column name and shows
                        // the designer's caption. Width falls back to 200 below 1, as in the
                        // report list.
                        DrawingGridColumn column = new DrawingGridColumn
                        {
                            ColType = DrawingGridColumnType.Text,
                            Field = itemTemp.CamelCaseName,
                            DataType = itemTemp.DataType,
                            Text = item.Name,
                            Width = item.Width < 1 ? 200 : item.Width
                        };
                        // The tag type is checked first, so an image, file or textarea field keeps
                        // that column type even when its column has a RefSno. Picklist applies
                        // only to other fields with a non-empty RefSno and one of the three
                        // reference property types; everything else stays Text.
                        if (item.TagType == QuanoTec.Sys.Model.TagType.ctrimage)
                        {
                            column.ColType = DrawingGridColumnType.Image;
                        }
                        else if (item.TagType == QuanoTec.Sys.Model.TagType.ctrfile)
                        {
                            column.ColType = DrawingGridColumnType.File;
                        }
                        else if (item.TagType == QuanoTec.Sys.Model.TagType.textarea)
                        {
                            column.ColType = DrawingGridColumnType.TextArea;
                        }
                        else if (!string.IsNullOrEmpty(itemTemp.RefSno))
                        {
                            // 关联picklist
                            if (itemTemp.PropType == EntityPropType.RefNameValues || itemTemp.PropType == EntityPropType.NameValues
                               || itemTemp.PropType == EntityPropType.Reference
                                )
                            {
                                // 关联表类型
                                column.ColType = DrawingGridColumnType.Picklist;
                                column.RefNo = itemTemp.RefSno;
                            }
                        }

                        dg.Columns.Add(column);
                    }
                }
            }

            // The operation column is kept in OperateColumn, not in dg.Columns, so the row-filling
            // loops below never write a value for it. Its Edit/Delete buttons go into its own
            // Controls list.
            DrawingGridColumn operateCol = new DrawingGridColumn
            {
                ColType = DrawingGridColumnType.ButtonOp,
                Field = "pksno",
                Text = "Operate",
                Width = 300
            };

            BuildButtonList(model, config, DrawingBtnType.InGrid, operateCol.Controls);

            dg.OperateColumn = operateCol;

            // Reads at most 10 rows starting at offset 0 from the form's physical table; the
            // fourth argument is built around the key column's physical name.
            var records = AppEnvironment.GetCurBusinessDb().SelectStartLimitHashEntityList(0, 10,
                model.Table().PhysicalTableName,
                ResourceKeys.ahpr(),
                ResourceKeys.aiym() + model.KeyColumn().PhysicalColumnName + ResourceKeys.avmg(),
                new string[] { ResourceKeys.ajsi() }
                );

            // Real rows are edited in place: each picklist cell's stored id is replaced with its
            // display text through the column's RefNo. Other cells keep their database values.
            if (records != null && records.Count > 0)
            {
                foreach (ZmHash item in records)
                {
                    foreach (var col in dg.Columns)
                    {
                        if (col.ColType == DrawingGridColumnType.Picklist)
                        {
                            var valuekey = item.GetStringValue(col.Field);
                            string val = ResolveDisplayValue(model, valuekey, col.RefNo);
                            item.SetValue(col.Field, val);
                        }
                    }
                }
            }
            else
            {
                // A null or empty result is replaced by two generated rows built exactly as in
                // BuildListPage.
                records = new ZmHashList();
                for (int i = 1; i < 3; i++)
                {
                    var row = new ZmHash();
                    foreach (var col in dg.Columns)
                    {
                        if (col.ColType == DrawingGridColumnType.Picklist)
                        {
                            string val = ResolveDisplayValue(model, ResourceKeys.ahpr(), col.RefNo);
                            row.SetValue(col.Field, val);
                        }
                        else
                        {
                            string val2 = GenerateSampleValue(col.DataType, col.Text, i);
                            row.SetValue(col.Field, val2);
                        }
                    }

                    records.Add(row);
                }

            }

            dg.DataList = records;


            dp.Controls.Add(dg);

            DrawingPageControl pager = new DrawingPageControl();
            dp.Controls.Add(pager);

            // Registered under a different prefix from the report list, followed by the form's
            // Name.
            RegisterPageControl(ResourceKeys.avmh() + model.Form().Name, rootControl, model, imageList, config);

        }

        // 目前只根据类型随机id
        private string GenerateSampleValue(DbCommonDataType dataType, string text, int index)
        {
            // Numeric types give a random number from RandomGenerator.NextRandom(1, 10000). DATE
            // and DATETIME give the current time formatted with ResourceKeys.ajzx(). TEXT, LOB and
            // every other type share one result, the caption plus the row index, e.g. text
            // "Remark" and index 2 give "Remark2".
            if (dataType == DbCommonDataType.INT || dataType == DbCommonDataType.BIGINT
                || dataType == DbCommonDataType.NUMERIC || dataType == DbCommonDataType.DECIMAL)
            {
                return RandomGenerator.NextRandom(1, 10000).ToString();
            }
            else if (dataType == DbCommonDataType.DATE || dataType == DbCommonDataType.DATETIME)
            {
                return DateTime.Now.ToString(ResourceKeys.ajzx());
            }
            else if (dataType == DbCommonDataType.TEXT)
            {
                return text + index.ToString();
            }
            else if (dataType == DbCommonDataType.LOB)
            {
                return text + index.ToString();
            }
            else
            {
                return text + index.ToString();
            }
        }

        /// <summary>
        /// Chooses a sample by exact string comparison of the cell's tag against fixed resource
        /// keys. One tag gives a number from NextRandom(1, 10000), two tags give the formatted
        /// current time, and four tags give NextRandom(1, 1000) followed by a tag-specific suffix.
        /// Any other tag returns defaultValue, or ResourceKeys.ahpr() when defaultValue is null or
        /// empty.
        /// </summary>
        private string GenerateSampleByName(string tag, string defaultValue)
        {
            if (tag == ResourceKeys.avmi())
            {
                return RandomGenerator.NextRandom(1, 10000).ToString();
            }
            else if (tag == ResourceKeys.avmj() || tag == ResourceKeys.avmk())
            {
                return DateTime.Now.ToString(ResourceKeys.ajzx());
            }
            else if (tag == ResourceKeys.avml())
            {
                return RandomGenerator.NextRandom(1, 1000).ToString() + ResourceKeys.ajnk();
            }
            else if (tag == ResourceKeys.avmm())
            {
                return RandomGenerator.NextRandom(1, 1000).ToString() + ResourceKeys.anhi();
            }
            else if (tag == ResourceKeys.avmn())
            {
                return RandomGenerator.NextRandom(1, 1000).ToString() + ResourceKeys.ajoe();
            }
            else if (tag == ResourceKeys.avmo())
            {
                return RandomGenerator.NextRandom(1, 1000).ToString() + ResourceKeys.anhn();
            }
            else
            {
                if (string.IsNullOrEmpty(defaultValue))
                {
                    return ResourceKeys.ahpr();
                }
                return defaultValue;
            }
        }

        /// <summary>
        /// Maps an id to its display text using the picklist node found by pickListNo in the
        /// model's data context. When no node is found, value is returned unchanged. A node's
        /// entries are loaded only while IsExpanded is false, and are then stored in Children, so
        /// later calls for the same node reuse them without another query.
        /// </summary>
        private string ResolveDisplayValue(PageViewModel model, string value, string pickListNo)
        {
            PickListNode pl = model.DataContext().GetContextInfo().FindNode(pickListNo);
            if (pl != null)
            {
                if (!pl.IsExpanded)
                {
                    // 加载数据源并设为已读
                    ZmHashList recList = new ZmHashList();
                    // Root nodes read their id/text table from PickListConstService, keyed by the
                    // current culture tag and the node's IconName. Each row becomes one pair
                    // stored under the aknj (id) and akni (text) keys that the lookup below reads.
                    if (pl.IsRoot)
                    {
                        DataTable dtNameValue = null;
                        StringBuilder sbError = new StringBuilder();
                        Service.BasicInstance<PickListConstService>.Instance.FetchRecord(AppEnvironment.CultureTag, pl.IconName, out dtNameValue, ref sbError);

                        foreach (DataRow dr in dtNameValue.Rows)
                        {
                            string idPart = dr[ResourceKeys.avjq()].ToString();
                            string valuePart = dr[ResourceKeys.aslm()].ToString();

                            ZmHash sitem = new ZmHash();
                            sitem.Add(ResourceKeys.aknj(), idPart);
                            sitem.Add(ResourceKeys.akni(), valuePart);
                            recList.Add(sitem);
                        }
                    }
                    else
                    {
                        try
                        {
                            // For non-root nodes, DisplayField, Remark and ExtraInfo are
                            // normalized by CaseConverter and used as table name, id column and
                            // display column. Only the Table dynamic type is queried, for at most
                            // 10 rows; any other type leaves recList empty.
                            string tableName = CaseConverter.NormalizeWithUnderscore(pl.DisplayField);
                            string sourceCol = CaseConverter.NormalizeWithUnderscore(pl.Remark);
                            string displayCol = CaseConverter.NormalizeWithUnderscore(pl.ExtraInfo);

                            if (pl.DynamicType == PickListDynamicType.Table)
                            {
                                var records = AppEnvironment.GetCurBusinessDb().SelectStartLimitHashList(0, 10,
                                    tableName,
                                    ResourceKeys.ahpr(),
                                    ResourceKeys.aiym() + sourceCol + ResourceKeys.avmg(),
                                    new string[] { ResourceKeys.ajsi() }
                                    );

                                if (records != null && records.Count > 0)
                                {
                                    foreach (ZmHash item in records)
                                    {
                                        string idPart = item.GetStringValue(sourceCol);
                                        string valuePart = item.GetStringValue(displayCol);

                                        ZmHash sitem = new ZmHash();
                                        sitem.Add(ResourceKeys.aknj(), idPart);
                                        sitem.Add(ResourceKeys.akni(), valuePart);
                                        recList.Add(sitem);
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {

                            // Returning here skips the two assignments below, so the node stays
                            // unexpanded and the next call tries the load again.
                            return value;
                        }
                    }

                    // Set even when recList is empty, so an empty source is cached and every later
                    // call for this node returns value at the empty check below.
                    pl.Children = recList;
                    pl.IsExpanded = true;
                }

                // 取样到值
                var pairList = pl.Children;
                if (pairList == null || pairList.Count == 0)
                {
                    return value;
                }
                // An exact id match returns its text: with entries ("1","Open") and
                // ("2","Closed"), value "2" gives "Closed".
                if (!string.IsNullOrEmpty(value))
                {
                    foreach (ZmHash item in pairList)
                    {
                        if (item.GetStringValue(ResourceKeys.aknj()) == value)
                        {
                            return item.GetStringValue(ResourceKeys.akni());
                        }
                    }
                }

                // A null, empty or unmatched value gets the text of a random entry, with the index
                // drawn from NextRandom(0, Count - 1). For example, with a single entry the range
                // is (0, 0).
                int rand = RandomGenerator.NextRandom(0, pairList.Count - 1);
                return pairList.GetItemAt(rand).GetStringValue(ResourceKeys.akni());
            }
            return value;
        }

        /// <summary>
        /// Renders an edit page for a form. The layout comes from the form's ViewScript JSON, and
        /// cell values come from the first table row when one exists, otherwise from generated
        /// samples.
        /// </summary>
        private void BuildEditPage(PageViewModel model, ZmHashList imageList, DocExportConfig config)
        {
            DrawingPage dp = new DrawingPage();
            DrawingControlBase rootControl = dp;

            if (config.UseFrame)
            {
                rootControl = CreateMenuPage(model, model.Form().AppNO, model.Form().Alias, imageList, config);
                rootControl.Controls.Add(dp);
            }

            dp.PageType = DrawingPageType.Edit;

            BuildButtonList(model, config, DrawingBtnType.EditMain, dp.Controls);
            PrepareListPage(dp, model, imageList, config);

            DataListModel dataList = new DataListModel();
            dataList.LoadFromJsonText(model.Form().ViewScript);
            // Only one row is fetched. With none, firstRecord stays null and every cell gets a made-up
            // value instead.
            var records = AppEnvironment.GetCurBusinessDb().SelectStartLimitHashEntityList(0, 1,
                model.Table().PhysicalTableName,
                ResourceKeys.ahpr(),
                ResourceKeys.aiym() + model.KeyColumn().PhysicalColumnName + ResourceKeys.avmg(),
                new string[] { ResourceKeys.ajsi() }
                );
            ZmHash firstRecord = null;
            if (records != null && records.Count > 0)
            {
                firstRecord = records[0];
            }
            // Only centerPart's children are walked, and every section they produce is added
            // directly to dp.
            AddDesignModels(dataList.centerPart.Children, dp, firstRecord, model, config);

            RegisterPageControl(ResourceKeys.avmp() + model.Form().Name, rootControl, model, imageList, config);

        }

        /// <summary>
        /// Walks the layout tree in order. Each FitLayoutDesignModel becomes one flex section on
        /// the page, and each ContainerModel2 is recursed into, so panels nested in containers are
        /// flattened onto the same page. Any other model type is ignored, along with its children.
        /// </summary>
        private void AddDesignModels(List<BaseDesignModel> models, DrawingPage page, ZmHash record, PageViewModel model, DocExportConfig config)
        {
            foreach (BaseDesignModel pv in models)
            {
                if (pv is FitLayoutDesignModel panel)
                {
                    AddFlexLayoutSection(panel, page, record, model, config);
                }
                else if (pv is ContainerModel2 tabs)
                {
                    AddDesignModels(tabs.Children, page, record, model, config);
                }
            }
        }

        // 面板
        private void AddFlexLayoutSection(FitLayoutDesignModel layoutModel, DrawingPage page, ZmHash record, PageViewModel model, DocExportConfig config)
        {
            // Only FitCellDesignModel children produce cells. The panel is added to the page even
            // when none of its cells qualify.
            DrawingFlexLayout panel = new DrawingFlexLayout();
            foreach (BaseDesignModel pv in layoutModel.Children)
            {
                if (pv is FitCellDesignModel lay)
                {
                    AddFlexLayoutCell(lay, panel, layoutModel, record, model, config);
                }
            }
            page.Controls.Add(panel);
        }

        // 行
        private void AddFlexLayoutCell(FitCellDesignModel cell, DrawingFlexLayout layout, FitLayoutDesignModel parent, ZmHash record, PageViewModel model, DocExportConfig config)
        {
            // The caption is the Mode of the last label child. Each other child whose TagStyleText
            // differs from ResourceKeys.avmq() overwrites the cell's Tag, and for control children
            // also the value, so the last such child wins.
            DrawingFlexLayoutCell flexCell = new DrawingFlexLayoutCell();
            string name = ResourceKeys.ahpr();
            string value = ResourceKeys.ahpr();
            foreach (BaseDesignModel pv in cell.Children)
            {
                if (pv is LabelDesignModel cl)
                {
                    name = cl.Mode;
                }
                else if (pv.TagStyleText != ResourceKeys.avmq())
                {
                    flexCell.Tag = pv.TagStyleText;
                    if (pv is ControlDesignModel col)
                    {
                        if (record != null)
                        {
                            var fld = col.GetDesignerBinding();
                            if (fld != null)
                            {
                                // The binding path is split on '_' and only its last segment is
                                // used as the record field, e.g. path "order_main_amount" reads
                                // "amount". With a null binding or path, value keeps its previous
                                // content.
                                var colname = fld.GetPath();
                                if (colname != null)
                                {
                                    var nameParts = colname.Split('_');
                                    string fldname = nameParts[nameParts.Length - 1];
                                    // row data
                                    value = record.GetStringValue(fldname);
                                }
                            }
                        }
                        else
                        { // new data
                            // name is passed as the default, so the label only serves as fallback
                            // text when it comes before the control among the cell's children.
                            value = GenerateSampleByName(flexCell.Tag, name);
                        }
                        if (pv is PickListDesigner pk)
                        {
                            // The value is treated as an id of the designer's root picklist. A
                            // generated sample usually matches no id, and then a random entry's
                            // text is shown.
                            value = ResolveDisplayValue(model, value, pk.MyRootCode);
                        }
                    }
                }
            }

            // Cells lacking either a non-empty caption or a non-empty tag are dropped from the
            // layout.
            if (!string.IsNullOrEmpty(name) &&
                !string.IsNullOrEmpty(flexCell.Tag))
            {
                flexCell.Value = value;
                flexCell.label = name;
                layout.Controls.Add(flexCell);
            }
        }

        [Serializable]
        private sealed class FileFilters
        {
            /// <summary>
            /// The static delegate fields below are shared by every user of this class and start
            /// out null. The instance methods take (directory, name) and return bool or string, the
            /// same shapes as these Func fields.
            /// </summary>
            public static ValidationCheck NodeHandlerA;
            public static ValidationCheck NodeHandlerB;
            public static Func<string, string, bool> ExtensionFilter;
            public static Func<string, string, bool> NameFilter;
            public static Func<string, string, bool> PathFilter;
            public static Func<string, string, string> CombinePathFuncA;
            public static Func<string, string, bool> NoMarkerFilterA;
            public static Func<string, string, string> CombinePathFuncB;
            public static Func<string, string, bool> NoMarkerFilterB;
            /// <summary>
            /// Created once when the type is initialized; it carries no instance state, so every
            /// call through it behaves the same.
            /// </summary>
            public static readonly FileFilters Instance = new FileFilters();

            internal bool MatchNodeFilterA(TemplateFileProcessor processor, string path, bool isDirectory, string name, string kind, string target)
            {
                // Returns false for every input, so this node filter matches nothing;
                // MatchNodeFilterB behaves the same.
                return false;
            }

            internal bool MatchNodeFilterB(TemplateFileProcessor processor, string path, bool isDirectory, string name, string kind, string target)
            {
                return false;
            }

            internal bool IsSkippedExtension(string directory, string name)
            {
                // The order of checks matters: the aura name is kept even if it starts with '.',
                // the auza name is skipped, and any other dot-prefixed name is skipped. Only the
                // name is examined.
                if (name == ResourceKeys.aura())
                {
                    return false;
                }
                if (name == ResourceKeys.auza())
                {
                    return true;
                }
                if (name.StartsWith('.'))
                {
                    return true;
                }
                return false;
            }

            internal bool IsSkippedName(string directory, string name)
            {
                // Eight fixed names are skipped along with every dot-prefixed name; the directory
                // is not consulted.
                if (name == ResourceKeys.bjjs() || name == ResourceKeys.apwy() || name == ResourceKeys.aqyh() || name == ResourceKeys.auul()
                    || name == ResourceKeys.ahxe() || name == ResourceKeys.ajvm() || name == ResourceKeys.bjjt() || name == ResourceKeys.bjju())
                {
                    return true;
                }
                if (name.StartsWith('.'))
                {
                    return true;
                }
                return false;
            }

            internal bool IsSkippedPath(string directory, string name)
            {
                // Skips two fixed names and every dot-prefixed name.
                if (name == ResourceKeys.aqwv() || name == ResourceKeys.anil() || name.StartsWith('.'))
                {
                    return true;
                }
                return false;
            }

            internal string CombinePathReplacedA(string directory, string name)
            {
                // Every occurrence of the aqyk marker in the name is replaced with ajma before the
                // name is joined to the directory. CombinePathReplacedB differs only in its
                // replacement text.
                return Path.Combine(directory, name.Replace(ResourceKeys.aqyk(), ResourceKeys.ajma()));
            }

            internal bool HasNoMarkerA(string directory, string name)
            {
                // True when the name contains no aqyk marker; HasNoMarkerB performs the identical
                // test.
                return name.IndexOf(ResourceKeys.aqyk()) < 0;
            }

            internal string CombinePathReplacedB(string directory, string name)
            {
                return Path.Combine(directory, name.Replace(ResourceKeys.aqyk(), ResourceKeys.bjjv()));
            }

            internal bool HasNoMarkerB(string directory, string name)
            {
                return name.IndexOf(ResourceKeys.aqyk()) < 0;
            }
        }

        private sealed class FormRegistry
        {
            /// <summary>
            /// All fields must be assigned before the methods are used. Each dictionary is keyed by
            /// SerialNo, or by RouteKey for controllers, and Dictionary.Add throws
            /// ArgumentException on a duplicate key.
            /// </summary>
            public SystemDataCache Context;
            public StringBuilder Log;
            public Dictionary<string, SysSetForm> Forms;
            public Dictionary<string, SysFreePage> FreePages;
            public Dictionary<string, SysFreeController> FreeControllers;
            public Dictionary<string, SysSetTable> Tables;

            internal void RegisterForm(SysSetForm form)
            {
                Forms.Add(form.SerialNo, form);
            }

            internal void RegisterFreePage(SysFreePage page)
            {
                // The page is stored first. Its controller is fetched only when no controller is
                // cached for that RouteKey, and it is cached only when FetchRecord reports
                // success, so a failed fetch is retried by the next page with the same route.
                FreePages.Add(page.SerialNo, page);
                if (!FreeControllers.ContainsKey(page.RouteKey))
                {
                    SysFreeController controller = null;
                    if (Service.BasicInstance<FreeControllerCore>.Instance.FetchRecord(Context.GetProductName(), page.RouteKey, out controller, ref Log))
                    {
                        FreeControllers.Add(page.RouteKey, controller);
                    }
                }
            }

            internal void RegisterTable(SysSetTable table)
            {
                // The table's columns are loaded before it is stored, so a table registered twice
                // has its columns loaded again before Add rejects the duplicate SerialNo.
                Service.BasicInstance<SetTableService>.Instance.LoadColumns(Context.GetProductName(), table, ref Log);
                Tables.Add(table.SerialNo, table);
            }
        }

        private sealed class CssBuffer
        {
            public StringBuilder Output;

            internal void WriteSetting(SysSetting setting)
            {
                // Each setting produces three lines: the display name wrapped between two fixed
                // fragments, the GroupCode, then ResourceKeys.ahpr().
                Output.AppendLine(ResourceKeys.bjjw() + setting.GetDisplayName() + ResourceKeys.bjjx());
                Output.AppendLine(setting.GroupCode);
                Output.AppendLine(ResourceKeys.ahpr());
            }
        }

        private sealed class OutputCollector
        {
            public StringBuilder Output;

            /// <summary>
            /// Has the signature of a DataReceivedEventHandler. A null Data marks the end of a
            /// process output stream, so that event adds no line.
            /// </summary>
            internal void AppendOutputData(object sender, DataReceivedEventArgs args)
            {
                if (args.Data != null)
                {
                    Output.AppendLine(args.Data + ResourceKeys.bjjy());
                }
            }

            internal void AppendEventText(object sender, EventArgs args)
            {
                // Has the signature of a plain EventHandler and records args.ToString(); for an
                // EventArgs that does not override ToString, this is its type name.
                Output.AppendLine(args.ToString() + ResourceKeys.bjjz());
            }
        }

        private sealed class CopyState
        {
            public string KeySuffix;
            /// <summary>
            /// A nested class has no implicit reference to an outer instance, so Owner is what lets
            /// these methods call the LoadGenData instance's AddFileSection.
            /// </summary>
            public LoadGenData Owner;
            public List<string> Names;
            public Dictionary<string, List<List<string>>> FormGroups;
            public Dictionary<string, List<List<string>>> ButtonGroups;

            internal bool TryHandleFormGroup(string path, string name)
            {
                // Each row pairs a folder prefix with a section name. A name matches when it
                // equals the prefix plus KeySuffix, and then the section, the shared Names list,
                // FormGroups and a three-segment path ending in that folder name are passed to
                // AddFileSection.
                string[,] groups =
                {
                    { ResourceKeys.bjka(), ResourceKeys.bjkb() },
                    { ResourceKeys.bjkc(), ResourceKeys.bjkd() },
                    { ResourceKeys.bjke(), ResourceKeys.bjkf() },
                    { ResourceKeys.bjkg(), ResourceKeys.bjkh() }
                };
                for (int index = 0; index < groups.GetLength(0); index++)
                {
                    string folder = groups[index, 0] + KeySuffix;
                    if (name == folder)
                    {
                        Owner.AddFileSection(groups[index, 1], Names, FormGroups, new string[] { ResourceKeys.amhy(), ResourceKeys.akrg(), folder });
                        // Stops at the first matching row; true tells the caller the name was
                        // handled here.
                        return true;
                    }
                }
                return false;
            }

            internal bool TryHandleButtonGroup(string path, string name)
            {
                // Six fixed names, matched exactly; a match passes the name as both the section
                // and the last path segment, and fills ButtonGroups instead of FormGroups.
                string[] groups =
                {
                    ResourceKeys.auqo(),
                    ResourceKeys.bjkj(),
                    ResourceKeys.bjkk(),
                    ResourceKeys.bjkl(),
                    ResourceKeys.bjkm(),
                    ResourceKeys.bjkn()
                };
                foreach (string group in groups)
                {
                    if (name == group)
                    {
                        Owner.AddFileSection(group, Names, ButtonGroups, new string[] { ResourceKeys.bjki(), group });
                        return true;
                    }
                }
                return false;
            }
        }

        private sealed partial class ScriptLoader
        {
            /// <summary>
            /// Keys of cached entries already parsed. Checking it before parsing prevents the same
            /// entry from being added twice, since Dictionary.Add would throw on a duplicate.
            /// </summary>
            public Dictionary<string, string> ProcessedNames;
            // The parsed units: set as Units, looked up (and added to) as CompilationUnits.
            public List<CompilationUnit> Units;
            private List<CompilationUnit> CompilationUnits { get { return Units; } }
            public SystemDataCache Context;

            internal bool TryProcessScript(ScriptResolver resolver, ScriptItem item, string name, ScriptItem source)
            {
                // Names containing the bjko marker after their first character are rejected; a
                // marker at index 0 does not count. Names ending in bjkp and names already
                // processed are rejected too.
                if (name.IndexOf(ResourceKeys.bjko()) > 0)
                {
                    return false;
                }
                if (name.EndsWith(ResourceKeys.bjkp()))
                {
                    return false;
                }
                if (ProcessedNames.ContainsKey(name))
                {
                    return false;
                }
                // A known unit is resolved under this item. If the name also contains bjkr, the
                // companion name with bjks substituted is resolved as well, using source's data
                // type, but only when the resolver does not already hold it and a unit exists for
                // it.
                CompilationUnit unit = FindCompilationUnit(CompilationUnits, name);
                if (unit != null)
                {
                    item.IsResolved = true;
                    List<ScriptItem> resolvedItems = new List<ScriptItem>();
                    unit.SetOwner(item);
                    resolver.ResolveUnit(unit, resolvedItems);
                    resolver.AddUnit(unit);
                    resolver.Items.Add(item);
                    if (name.Contains(ResourceKeys.bjkr()))
                    {
                        string altName = name.Replace(ResourceKeys.bjkr(), ResourceKeys.bjks());
                        ScriptItem altItem = new ScriptItem();
                        altItem.DataType = source.DataType;
                        altItem.Name = altName;
                        if (!resolver.Contains(altItem))
                        {
                            CompilationUnit altUnit = FindCompilationUnit(CompilationUnits, altName);
                            if (altUnit != null)
                            {
                                altItem.IsResolved = true;
                                List<ScriptItem> altResolvedItems = new List<ScriptItem>();
                                altUnit.SetOwner(altItem);
                                resolver.ResolveUnit(altUnit, altResolvedItems);
                                resolver.AddUnit(altUnit);
                                resolver.Items.Add(altItem);
                            }
                        }
                    }
                }
                else if (name.Contains(ResourceKeys.bjkr()) || name.Contains(ResourceKeys.bjkt()) || name.Contains(ResourceKeys.bjku())
                    || name.Contains(ResourceKeys.bjkv()) || name.Contains(ResourceKeys.bjkw()) || name.Contains(ResourceKeys.bjkx()))
                {
                    // For unknown names containing any of six markers, the dotted name is split
                    // into a namespace and its cached entries are loaded. Each unseen entry is
                    // parsed, added to Units so later FindCompilationUnit calls find it, and
                    // registered as a resolved CallBack item holding the entry's text and the
                    // unit's qualified name.
                    ZmNameSpace nameSpace = new ZmNameSpace();
                    string[] parts = name.Split('.');
                    nameSpace.segments.AddRange(parts);
                    Dictionary<string, string> entries = LoadCachedEntries(nameSpace, Context);
                    foreach (string key in entries.Keys)
                    {
                        if (!ProcessedNames.ContainsKey(key))
                        {
                            ProcessedNames.Add(key, entries[key]);
                            CompilationUnit parsed = ScriptParser.Parse(entries[key], null, true);
                            CompilationUnits.Add(parsed);
                            List<ScriptItem> parsedItems = new List<ScriptItem>();
                            ScriptItem callback = new ScriptItem();
                            callback.DataType = ScriptDataType.CallBack;
                            callback.IsResolved = true;
                            callback.Content = entries[key];
                            callback.Name = parsed.GetQualifiedName();
                            resolver.Items.Add(callback);
                            parsed.SetOwner(callback);
                            resolver.ResolveUnit(parsed, parsedItems);
                            resolver.AddUnit(parsed);
                        }
                    }
                }
                // Every path returns false, including those that resolved units, so callers cannot
                // use the result to tell whether anything was done.
                return false;
            }
        }

        private sealed class PathResolver
        {
            public Dictionary<string, string> ResolvedPaths;

            internal string ResolvePath(string directory, string name)
            {
                // The directory is split after the apwy folder. Only when that gives exactly two
                // parts is the part after the folder used as the key, and only the first name seen
                // for each key is recorded, joined with the ajsh separator.
                List<string> parts = FileKit.SplitPathAfterFolder(directory, ResourceKeys.apwy());
                if (parts.Count == 2)
                {
                    string key = parts[1];
                    if (!ResolvedPaths.ContainsKey(key))
                    {
                        parts.Add(name);
                        string joined = ZmNameSpace.JoinNotEmpty(ResourceKeys.ajsh(), parts.ToArray());
                        ResolvedPaths.Add(key, joined);
                    }
                }
                // The returned path is always directory and name combined, whether or not anything
                // was recorded.
                return Path.Combine(directory, name);
            }
        }

        private sealed class LanguageCopyContext
        {
            public GenCodeUILanguageSet LanguageSet;

            internal bool ShouldTransformVueFile(string directory, string name)
            {
                // True only for WinVue or MobiVue targets and names containing the autg marker;
                // the directory is not used.
                return (LanguageSet.TargetType == TransType.WinVue || LanguageSet.TargetType == TransType.MobiVue)
                    && name.IndexOf(ResourceKeys.autg()) >= 0;
            }
        }

        private sealed partial class ColumnBuildContext
        {
            public PreCompileWrapper Source;
            /// <summary>
            /// Plain holder of column-building state with no methods of its own; Owner gives access
            /// to the LoadGenData instance, and HasColumn and HasField sit beside Column and Fields
            /// as flags.
            /// </summary>
            public LoadGenData Owner;
            public bool HasColumn;
            public List<SysSetColumn> Columns;
            public SysSetColumn Column;
            public bool HasField;
            public List<SysSetFormField> Fields;
            public datalistAttr ListAttribute;
            public FitLayoutDesignModel LayoutModel;
        }
    }
}
