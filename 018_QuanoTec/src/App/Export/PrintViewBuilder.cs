/*
 * Turns print-set records into JSON layout templates for printing. CreatePrintTemplate picks a
 * form-based or report-based path. LoadFormData gathers the form, its field map, its main table
 * and nested sub-forms into a GenPrintViewContent. A Build*Template method then lays out a
 * ReportSection through a shared PrintCreateContext whose x and y act as a moving cursor, and
 * serializes the section into the print set's TemplateCode. PrintModelRegister is a lazily filled
 * singleton map from element keys to factories that create blank layout elements.
 */
namespace App.Export {
    /// <summary>
    /// Holds no fields; each call works only on the content and context passed in.
    /// </summary>
    internal class PrintViewBuilder {
        /// <summary>
        /// Fills content for one form and, recursively, for its sub-forms. Returns false when the
        /// field map or main table cannot be fetched; a failing sub-form query still returns true
        /// with no sub-forms. errors is a StringBuilder reference, so messages from nested calls
        /// land in the caller's builder even though it is not passed by ref.
        /// </summary>
        public bool LoadFormData(string culture, QuanoTec.Print.GenPrintViewContent content, QuanoTec.Sys.Model.SysSetForm form, System.Text.StringBuilder errors) {
            content.SysSetform = form;
            System.Collections.Generic.Dictionary<string,QuanoTec.Sys.Model.SysSetFormField> fields;
            System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetFormField> fieldList=new System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetFormField>();
            if(!QuanoTec.Sys.Service.BasicInstance<Core.FormFieldReader>.Instance.TryGetFormFields(form.SerialNo,out fields,out fieldList,true,ref errors)) {
                return false;
            }
            // The field map becomes PickList, which AddTable later walks to choose table columns.
            content.PickList=fields;
            QuanoTec.Sys.Model.SysSetTable mainTable=null;
            // The main table is keyed by the form's SearchFilter. When it is not found, loading
            // fails, since table building reads its ColumnList.
            if(QuanoTec.Sys.Service.BasicInstance<Services.SetTableService>.Instance.FetchRecord(culture,new QuanoTec.Sys.Model.SysSetTable() { SerialNo=form.SearchFilter },out mainTable,ref errors)) {
                content.MainTable=mainTable;
            } else {
                return false;
            }
            // Sub-forms are looked up by the parent's SerialNo in SubFormCode; each hit's
            // SubFormSNO names the form record to load.
            QuanoTec.Sys.Model.SysSetSubForm subFormQuery=new QuanoTec.Sys.Model.SysSetSubForm() { SubFormCode=form.SerialNo };
            System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetSubForm> subForms=null;
            if(QuanoTec.Sys.Service.BasicInstance<Services.SetSubFormService>.Instance.QuerySubForms(culture,subFormQuery,out subForms,ref errors)) {
                foreach(QuanoTec.Sys.Model.SysSetSubForm subForm in subForms) {
                    QuanoTec.Sys.Model.SysSetForm formQuery=new QuanoTec.Sys.Model.SysSetForm();
                    formQuery.SerialNo=subForm.SubFormSNO;
                    QuanoTec.Sys.Model.SysSetForm subFormModel;
                    // Only sub-forms whose form record has RunAt 1 get content. Each is loaded
                    // recursively with its own fields, main table and sub-forms. A sub-form whose
                    // data fails to load is left out.
                    if(QuanoTec.Sys.Service.BasicInstance<Services.SetFormService>.Instance.FetchRecord(culture,formQuery,out subFormModel,ref errors) && subFormModel.RunAt==1) {
                        QuanoTec.Print.GenPrintViewContent subContent=new QuanoTec.Print.GenPrintViewContent();
                        // The sub-form link is kept so AddTable can read its DefaultValue, which
                        // names the parent column the sub-table is tied to.
                        subContent.setSubForm=subForm;
                        if(this.LoadFormData(culture,subContent,subFormModel,errors)) {
                            content.SubCodeContentList.Add(subContent);
                        }
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Lays out a report whose columns come from the report's enabled fields rather than from
        /// form fields. The table takes the full body height from GetTableHeight, and context.y is
        /// not advanced here.
        /// </summary>
        private bool BuildReportTemplate(App.Layouts.ReportSection section, QuanoTec.Print.GenPrintViewContent content, QuanoTec.Print.PrintCreateContext context) {
            ApplyPageSettings(section,content,context);
            this.AddTitle(content.SysReport.Alias,section,content,context);
            CodeGen.Pages.PrintJobSettings table=CodeGen.Pages.PrintJobSettings.GetInstance();
            table.SetupForPrint(context);
            table.ConfigureDefaults(context);
            table.SetBounds(context.MarginLeft,context.y+5.0,context.fullWidth, this.GetTableHeight(context));
            table.Title(Core2.ResourceKeys.azto());
            foreach(QuanoTec.Sys.Model.SysReportField field in content.SysReport.ReportFields) {
                if(field.IsEnabled) {
                    // Each column is 50 units wide, so a new one is added only while all columns
                    // fit fullWidth. Example: fullWidth 200 allows counts 0 to 3 (50 to 200), so
                    // the fifth enabled field breaks the loop and any later fields are dropped.
                    if(table.Sections.Count*50+50>context.fullWidth) {
                        break;
                    }
                    string fieldName= field.CamelCaseName;
                    // Pick-list fields get the ajto suffix on the bound name, the same suffix
                    // AddTable and AddFitCell use for reference-like fields.
                    if(field.Type==QuanoTec.Sys.Model.FieldMappingType.PickList||field.Type==QuanoTec.Sys.Model.FieldMappingType.PickListAndPopUpLink) {
                        fieldName+=Core2.ResourceKeys.ajto();
                    }
                    App.Layouts.HeaderBlock header=new App.Layouts.HeaderBlock();
                    header.SetupForPrint(context);
                    header.Subheading(fieldName);
                    header.Footer(field.Alias);
                    // The row value 50 matches the 50 units the width check above reserves per
                    // column.
                    header.Rows(50);
                    table.Sections.Add(header);
                }
            }
            section.Children.Add(table);
            AddPageNumber(section,content,context);
            SaveTemplateJson(section,content,context);
            return true;
        }
        /// <summary>
        /// Body height is the section's Columns() value less header, footer and a 30-unit reserve.
        /// Example: Columns() 297 with both bands at 20 gives 227. It can be zero or negative on a
        /// short page.
        /// </summary>
        private int GetTableHeight(QuanoTec.Print.PrintCreateContext context) {
            return context.GetDocument().Columns()-context.pageFooter-context.pageHeader-30;
        }
        /// <summary>
        /// Must run last, as it serializes whatever the section holds at that moment. The section
        /// writes itself into a hash, the list stored under the auuo key is taken out, and its JSON
        /// replaces TemplateCode on the print set the content carries.
        /// </summary>
        private void SaveTemplateJson(App.Layouts.ReportSection section, QuanoTec.Print.GenPrintViewContent content, QuanoTec.Print.PrintCreateContext context) {
            com.jalvanix.ixritec.appcom.common.framework.ZmHash hash=new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
            section.WriteTo(hash);
            com.jalvanix.ixritec.appcom.common.framework.ZmHashList hashList=hash.GetHashListValue(Core2.ResourceKeys.auuo());
            content.PrintSetPage.TemplateCode=com.jalvanix.ixritec.appcom.common.util.JsonHelper.HashListToJson(hashList);
        }
        /// <summary>
        /// Copies the context's header and footer sizes and margins onto the print set, then pushes
        /// the print set's name, alias, copies, lower-case orientation, size and offsets into the
        /// section. Rows() takes Width and Columns() takes Height here, and fullWidth,
        /// GetTableHeight and the page-number position read them back, so this must run before any
        /// other layout step.
        /// </summary>
        private void ApplyPageSettings(App.Layouts.ReportSection section, QuanoTec.Print.GenPrintViewContent content, QuanoTec.Print.PrintCreateContext context) {
            content.PrintSetPage.SetBottomOffset(context.pageFooter);
            content.PrintSetPage.SetRightOffset(context.pageHeader);
            content.PrintSetPage.MarginRight=(int) context.MarginTop;
            content.PrintSetPage.MarginTop=(int) context.MarginBottom;
            content.PrintSetPage.MarginBottom=(int) context.MarginLeft;
            content.PrintSetPage.MarginLeft=(int) context.MarginRight;
            section.Note(content.PrintSetPage.Name);
            section.Footer(content.PrintSetPage.Alias);
            section.Title(content.PrintSetPage.Copies);
            section.Subtitle(content.PrintSetPage.PageOrientation.ToString().ToLower());
            section.Rows(content.PrintSetPage.Width);
            section.Columns(content.PrintSetPage.Height);
            section.Spacing(content.PrintSetPage.GetRightOffset());
            section.Margin(content.PrintSetPage.GetBottomOffset());
        }
        /// <summary>
        /// List layout: a title from the form alias, one table of the form's displayed columns
        /// filling the page body, then the page number.
        /// </summary>
        private bool BuildListTemplate(App.Layouts.ReportSection section, QuanoTec.Print.GenPrintViewContent content, QuanoTec.Print.PrintCreateContext context) {
            ApplyPageSettings(section,content,context);
            this.AddTitle(content.SysSetform.Alias,section,content,context);
            // A null parent with a false flag selects the main-table path in AddTable, which never
            // reads parent.
            this.AddTable(section,content, null, context,false,this.GetTableHeight(context));
            AddPageNumber(section,content,context);
            SaveTemplateJson(section,content,context);
            return true;
        }
        /// <summary>
        /// Adds one table whose columns are the displayed form fields that map to a main-table
        /// column. The table sits 5 units below the cursor, and context.y moves 10 past its bottom
        /// so a following table does not overlap. For a sub-form, the title is built from the
        /// parent column named by the sub-form's DefaultValue.
        /// </summary>
        private void AddTable(App.Layouts.ReportSection section, QuanoTec.Print.GenPrintViewContent content, QuanoTec.Print.GenPrintViewContent parent, QuanoTec.Print.PrintCreateContext context, bool isSubForm, int height) {
            CodeGen.Pages.PrintJobSettings table=CodeGen.Pages.PrintJobSettings.GetInstance();
            table.SetupForPrint(context);
            table.ConfigureDefaults(context);
            table.SetBounds(context.MarginLeft,context.y+5.0,context.fullWidth, height);
            context.y=context.y+10.0+height;
            System.Collections.Generic.Dictionary<string,QuanoTec.Sys.Model.SysSetFormField> fields;
            if(isSubForm) {
                QuanoTec.Sys.Model.SysSetColumn refColumn=QuanoTec.Sys.Model.SysSetColumn.FindColumnBySNO(parent.MainTable.ColumnList,content.setSubForm.DefaultValue);
                // Without that parent column the method returns before the table is added to the
                // section.
                if(refColumn==null) {
                    return;
                }
                table.Title(Core2.ResourceKeys.aztp()+Utilities.CaseConverter.LowerFirstLetter(refColumn.Name)+Core2.ResourceKeys.aqcg());
            } else {
                table.Title(Core2.ResourceKeys.azto());
            }
            fields=content.PickList;
            // Fields that are hidden, are not columns, or are missing from ColumnList are skipped
            // without using up width.
            foreach(string key in fields.Keys) {
                QuanoTec.Sys.Model.SysSetFormField field=fields[key];
                if(field.Display && field.IsColumn) {
                    QuanoTec.Sys.Model.SysSetColumn column=QuanoTec.Sys.Model.SysSetColumn.FindColumnBySNO(content.MainTable.ColumnList,field.ColumnSNO);
                    if(column!=null) {
                        // Same 50-per-column width cap as in BuildReportTemplate.
                        if(table.Sections.Count*50+50>context.fullWidth) {
                            break;
                        }
                        string fieldName= column.CamelCaseName;
                        // The ajto suffix is added only for reference-like columns: a RefSno must
                        // be set, the control must not be an image, file or text area, and the
                        // property type must be one of the three name or reference kinds.
                        if(field.TagType!=QuanoTec.Sys.Model.TagType.ctrimage && field.TagType!=QuanoTec.Sys.Model.TagType.ctrfile && field.TagType!=QuanoTec.Sys.Model.TagType.textarea&& !string.IsNullOrEmpty(column.RefSno)) {
                            if(column.PropType== QuanoTec.Sys.Model.EntityPropType.RefNameValues||column.PropType==QuanoTec.Sys.Model.EntityPropType.NameValues ||column.PropType==QuanoTec.Sys.Model.EntityPropType.Reference) {
                                fieldName+=Core2.ResourceKeys.ajto();
                            }
                        }
                        App.Layouts.HeaderBlock header=new App.Layouts.HeaderBlock();
                        header.SetupForPrint(context);
                        header.Subheading(fieldName);
                        header.Footer(field.Name);
                        header.Rows(50);
                        table.Sections.Add(header);
                    }
                }
            }
            section.Children.Add(table);
        }
        /// <summary>
        /// Places a bold, size-12 title centered horizontally near the top margin and resets the
        /// vertical cursor.
        /// </summary>
        private void AddTitle(string title, App.Layouts.ReportSection section, QuanoTec.Print.GenPrintViewContent content, QuanoTec.Print.PrintCreateContext context){
            CodeGen.Pages.PrintModel label=CodeGen.Pages.PrintModel.Resolve();
            label.SetupForPrint(context);
            label.tableCell.Order = 12;
            label.tableCell.FontSize = 12;
            label.tableCell.Bold = true;
            label.tableCell.Caption = Core2.ResourceKeys.awce();
            // Centers a 100-wide label on Rows(). Example: Rows() 210 gives 55; Rows() 100 gives
            // 0, which is clamped to MarginLeft+1, so 6 with the default margin.
            int left=context.GetDocument().Rows()/2-50;
            if(left<context.MarginLeft+1.0) {
                left=(int) context.MarginLeft+1;
            }
            label.SetBounds(left, context.MarginTop+1.0,100.0,12.0);
            // Fixed restart of the vertical cursor below the title, whatever y held before; later
            // tables start 5 units below it.
            context.y=21.0;
            label.Remark(title);
            section.Children.Add(label);
        }
        /// <summary>
        /// Adds a 38-wide label in the bottom-right corner inside the footer band, with its height
        /// taken from ptToMmWithBorder of the label's cell Order.
        /// </summary>
        private void AddPageNumber(App.Layouts.ReportSection section, QuanoTec.Print.GenPrintViewContent content, QuanoTec.Print.PrintCreateContext context) {
            CodeGen.Pages.PrintModel label=CodeGen.Pages.PrintModel.Resolve();
            label.SetupForPrint(context);
            label.Title(Core2.ResourceKeys.aztq());
            label.Subtitle(Core2.ResourceKeys.aztr());
            label.Remark(Core2.ResourceKeys.azts());
            label.Footer(Core2.ResourceKeys.aztt());
            // Example with Rows() 210 and right margin 5: left is 165; on very narrow pages it is
            // clamped to MarginLeft+1.
            int left=context.GetDocument().Rows()-(int) context.MarginRight-40;
            if(left<context.MarginLeft+1.0) {
                left=(int) context.MarginLeft+1;
            }
            // Two units below the start of the footer band, e.g. 297-20+2 = 279, but never above
            // pageHeader+1.
            int top=context.GetDocument().Columns()-context.pageFooter+2;
            if(top<context.pageHeader+1) {
                top=context.pageHeader+1;
            }
            label.SetBounds(left, top, 38.0, context.ptToMmWithBorder(label.tableCell.Order));
            section.Children.Add(label);
        }
        /// <summary>
        /// Form layout: fields from the form's ViewScript design are laid out two per row, then
        /// each loaded sub-form gets a table in the space left below them.
        /// </summary>
        private bool BuildFormTemplate(App.Layouts.ReportSection section, QuanoTec.Print.GenPrintViewContent content, QuanoTec.Print.PrintCreateContext context) {
            ApplyPageSettings(section,content,context);
            this.AddTitle(content.SysSetform.Alias,section,content,context);
            Models.DataListModel listModel=new Models.DataListModel();
            listModel.LoadFromJsonText(content.SysSetform.ViewScript);
            this.AddDesignModels(listModel.centerPart.Children,section,content,context);
            if(content.SubCodeContentList.Count>0) {
                // Remaining height runs from the cursor down to the bottom offset, less 20; with
                // several sub-forms it is split evenly, minus a 12-unit gap each. Example:
                // Columns() 297, Margin() 20 and y 81 give 176; two sub-forms get 76 each, five
                // get 23.
                int height=section.Columns()-section.Margin()-(int)context.y-20;
                if(content.SubCodeContentList.Count>1) {
                    height=height/content.SubCodeContentList.Count-12;
                }
                foreach (QuanoTec.Print.GenPrintViewContent subContent in content.SubCodeContentList) {
                    // Every sub-form gets the same height, so a share of 30 or less means no
                    // sub-form table is added at all.
                    if(height>30) {
                        this.AddTable(section,subContent,content,context,true,height);
                    }
                }
            }
            AddPageNumber(section,content,context);
            SaveTemplateJson(section,content,context);
            return true;
        }
        /// <summary>
        /// Walks the design tree depth-first: fit layouts become field rows, containers are
        /// searched through their children, and any other model is ignored.
        /// </summary>
        private void AddDesignModels(System.Collections.Generic.List<QuanoTec.Design.BaseDesignModel> models, App.Layouts.ReportSection section, QuanoTec.Print.GenPrintViewContent content, QuanoTec.Print.PrintCreateContext context) {
            foreach(QuanoTec.Design.BaseDesignModel model in models) {
                if(model is AndroidWriting.FitLayoutDesignModel) {
                    this.AddFitLayout(model as AndroidWriting.FitLayoutDesignModel,section,content,context);
                } else if(model is DataAccess.ContainerModel2) {
                    this.AddDesignModels((model as DataAccess.ContainerModel2).Children,section,content,context);
                }
            }
        }
        /// <summary>
        /// Starts each layout at the left margin and lays out its fit cells until the next 12-unit
        /// row would reach the bottom offset; the remaining cells are dropped.
        /// </summary>
        private void AddFitLayout(AndroidWriting.FitLayoutDesignModel layout, App.Layouts.ReportSection section, QuanoTec.Print.GenPrintViewContent content, QuanoTec.Print.PrintCreateContext context) {
            context.x=context.MarginLeft;
            foreach(QuanoTec.Design.BaseDesignModel child in layout.Children) {
                if(child is Containers.FitCellDesignModel) {
                    if(context.y+12.0>=section.Columns()-section.Margin()) {
                        return;
                    }
                    this.AddFitCell(child as Containers.FitCellDesignModel,section,layout,content,context);
                }
            }
        }
        /// <summary>
        /// Turns one design cell into a caption label and a value label. The caption comes from the
        /// last label model in the cell and the field name from the last control binding path.
        /// Cells alternate between the two halves of the usable width: the first moves x to the
        /// middle, the second returns x to the margin and moves y down one 12-unit row.
        /// </summary>
        private void AddFitCell(Containers.FitCellDesignModel cell, App.Layouts.ReportSection section, AndroidWriting.FitLayoutDesignModel layout, QuanoTec.Print.GenPrintViewContent content, QuanoTec.Print.PrintCreateContext context) {
            string caption=Core2.ResourceKeys.ahpr();
            string fieldName=Core2.ResourceKeys.ahpr();
            foreach(QuanoTec.Design.BaseDesignModel model in cell.Children) {
                if(model is CodeGen.Pages.LabelDesignModel) {
                    caption=(model as CodeGen.Pages.LabelDesignModel).Mode;
                } else if(model.TagStyleText!=Core2.ResourceKeys.avmq() && model is CodeGen.Pages.ControlDesignModel) {
                    Core.BindingEntry binding=((CodeGen.Pages.ControlDesignModel)model).GetDesignerBinding();
                    if(binding!=null) {
                        string path=binding.GetPath();
                        if(path!=null) {
                            // Only the last underscore-separated part of the binding path is kept,
                            // e.g. "Order_CustomerName" gives "CustomerName".
                            string[] parts=path.Split('_');
                            fieldName=parts[parts.Length-1];
                        }
                    }
                    if(model is AndroidWriting.PickListDesigner) {
                        fieldName+=Core2.ResourceKeys.ajto();
                    }
                }
            }
            // If the caption or field name ends up empty, nothing is added and the cursor stays
            // put, so the next cell takes this slot.
            if(!string.IsNullOrEmpty(caption) && !string.IsNullOrEmpty(fieldName)) {
                double top=context.y;
                double left=context.x;
                CodeGen.Pages.PrintModel captionLabel=CodeGen.Pages.PrintModel.Resolve();
                captionLabel.SetupForPrint(context);
                captionLabel.SetBounds(left,top,40.0,10.0);
                CodeGen.Pages.PrintModel valueLabel=CodeGen.Pages.PrintModel.Resolve();
                valueLabel.SetupForPrint(context);
                // The value label starts 45 units right of the caption, leaving 5 units between
                // the two 40-wide labels.
                valueLabel.SetBounds(left+45.0,top,40.0,10.0);
                captionLabel.Remark(caption+Core2.ResourceKeys.aiyi());
                valueLabel.Remark(Core2.ResourceKeys.aztp()+Utilities.CaseConverter.LowerFirstLetter(fieldName)+Core2.ResourceKeys.aqcg());
                section.Children.Add(captionLabel);
                section.Children.Add(valueLabel);
                if(left==context.MarginLeft) {
                    context.x=context.MarginLeft+context.fullWidth/2.0;
                    return;
                }
                context.x=context.MarginLeft;
                context.y=context.y+12.0;
            }
        }
        /// <summary>
        /// Builds a template and stores it on the print set, returning false when a needed record
        /// cannot be fetched. IsCreateTpl 9 resets TemplateCode to the ahpr key value, and a value
        /// below 1 leaves the print set unchanged. PrintType picks the form path or the report
        /// path; any other type, or a FormCode matching neither layout, returns true with no
        /// template built.
        /// </summary>
        internal bool CreatePrintTemplate(string culture, QuanoTec.Sys.Model.SysPrintSet printSet, bool rebuild, ref System.Text.StringBuilder errors) {
            if(printSet.IsCreateTpl==9) {
                printSet.TemplateCode=Core2.ResourceKeys.ahpr();
                return true;
            }
            if(printSet.IsCreateTpl<1) {
                return true;
            }
            QuanoTec.Print.GenPrintViewContent content=new QuanoTec.Print.GenPrintViewContent();
            content.PrintSetPage=printSet;
            App.Layouts.ReportSection section=new App.Layouts.ReportSection();
            QuanoTec.Print.PrintCreateContext context=new QuanoTec.Print.PrintCreateContext();
            // The context reads page size from this section, so it must be set before any layout
            // step.
            context.SetDocument(section);
            if(printSet.PrintType==Core2.ResourceKeys.ajvc()) {
                QuanoTec.Sys.Model.SysSetForm form=null;
                if(!QuanoTec.Sys.Service.BasicInstance<Services.SetFormService>.Instance.FetchRecord(culture,new QuanoTec.Sys.Model.SysSetForm() { SerialNo=printSet.PrintMode },out form,ref errors)) {
                    return false;
                }
                //根据主表单创建
                if(!this.LoadFormData(culture,content,form,errors)) {
                    return false;
                }
                // The ambl code gives the list layout and the ambk code the form layout.
                if(printSet.FormCode==Core2.ResourceKeys.ambl()) {
                    if(!BuildListTemplate(section,content,context)) {
                        return false;
                    }
                } else if(printSet.FormCode==Core2.ResourceKeys.ambk() && !BuildFormTemplate(section,content,context)) {
                    return false;
                }
            } else if(printSet.PrintType==Core2.ResourceKeys.ambh()) {
                QuanoTec.Sys.Model.SysReportMain report=null;
                if(!QuanoTec.Sys.Service.BasicInstance<Services.SysReportService>.Instance.FetchRecord(culture,new QuanoTec.Sys.Model.SysReportMain() { SerialNo=printSet.PrintMode },out report,ref errors)) {
                    return false;
                }
                //根据报表创建
                QuanoTec.Sys.Model.SysReportField fieldQuery=new QuanoTec.Sys.Model.SysReportField() { CodeText=report.SerialNo };
                System.Collections.Generic.List<QuanoTec.Sys.Model.SysReportField> fields=null;
                if(QuanoTec.Sys.Service.BasicInstance<Services.ReportFieldService>.Instance.FetchRecord(culture,fieldQuery,out fields,ref errors)) {
                    report.ReportFields=fields;
                }
                content.SysReport=report;
                // Reports are built only with the list-style layout.
                if(printSet.FormCode==Core2.ResourceKeys.ambl() && !this.BuildReportTemplate(section,content,context)) {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Loads print sets through AddRecord and builds a template for the first one whose
        /// SerialNo equals the aztu key. It forces IsCreateTpl to 1 so the build is not skipped,
        /// and leaves the other print sets untouched.
        /// </summary>
        internal static void GenerateTemplates() {
            string culture=QuanoTec.Sys.Global.AppEnvironment.CultureTag;
            System.Text.StringBuilder errors=new System.Text.StringBuilder();
            System.Collections.Generic.List<QuanoTec.Sys.Model.SysPrintSet> printSets=null;
            if(QuanoTec.Sys.Service.BasicInstance<Services.PrintSetService>.Instance.AddRecord(culture,out printSets,ref errors)) {
                foreach(QuanoTec.Sys.Model.SysPrintSet printSet in printSets) {
                    if(printSet.SerialNo==Core2.ResourceKeys.aztu()) {
                        printSet.IsCreateTpl=1;
                        PrintViewBuilder builder=new PrintViewBuilder();
                        builder.CreatePrintTemplate(culture,printSet,false,ref errors);
                        return;
                    }
                }
            }
        }
    }
}

namespace QuanoTec.Print {
    /// <summary>
    /// 打印生成上下文
    /// </summary>
    public class PrintCreateContext {
        /// <summary>
        /// The section being built. fullWidth and the layout methods read page size from it, so
        /// SetDocument must be called before any of them.
        /// </summary>
        private App.Layouts.ReportSection document;

        /// <summary>
        /// Drawing cursor in section units: x is the horizontal position for the next field cell
        /// and y the top of the next element. The builder moves both as it places elements.
        /// </summary>
        public double x;
        public double y;

        internal App.Layouts.ReportSection GetDocument() {
            return document;
        }

        internal void SetDocument(App.Layouts.ReportSection value) {
            document=value;
        }

        /// <summary>
        /// Usable width is the section's Rows() minus the left and right margins, e.g. 210-5-5 =
        /// 200.
        /// </summary>
        public double fullWidth {
            get {
                return GetDocument().Rows()-MarginLeft-MarginRight;
            }
        }
        //字体大小
        private int defaultFontSizePt=10;
        public int DefaultFontSizePt {
            get {
                return defaultFontSizePt;
            }

            set {
                defaultFontSizePt=value;
            }
        }

        /// <summary>
        /// 转为毫米+边距
        /// </summary>
        public int ptToMmWithBorder(int pt) {
            return System.Convert.ToInt32(System.Math.Ceiling(0.35*pt))+2;
        }

        public double MarginTop = 5.0;

        public double MarginBottom = 5.0;

        public double MarginLeft = 5.0;

        public double MarginRight = 5.0;

        /// <summary>
        /// Heights of the header and footer bands, used for the table height, the page-number
        /// position and the print set's offsets.
        /// </summary>
        public int pageHeader = 20;

        public int pageFooter = 20;

        public int id = 100000 ;
    }
}

namespace App.Export {
    /// <summary>
    /// Pairs a registered key with the factory that makes elements for it.
    /// </summary>
    internal class PrintModelEntry {
        private string name;

        private PayloadConverter factory;

        internal string GetName() {
            return name;
        }

        internal void SetName(string value) {
            name=value;
        }

        internal PayloadConverter GetFactory() {
            return factory;
        }

        internal void SetFactory(PayloadConverter value) {
            factory=value;
        }
    }
}

namespace QuanoTec.Print {
    /// <summary>
    /// 打印模型注册
    /// </summary>
    public class PrintModelRegister {
        /// <summary>
        /// Keyed by element key and filled by RegisterDefaults and RegisterEntry. Dictionary.Add
        /// throws on a repeated key, so each key can be registered only once.
        /// </summary>
        internal System.Collections.Generic.Dictionary<string, App.Export.PrintModelEntry> entries=new System.Collections.Generic.Dictionary<string, App.Export.PrintModelEntry>();

        private object syncRoot=new object();

        private bool initialized;

        /// <summary>
        /// Private; the single instance lives in the static instance field.
        /// </summary>
        private PrintModelRegister() {
        }

        /// <summary>
        /// Forces the default entries to be registered.
        /// </summary>
        public static void Register() {
            instance.EnsureInitialized();
        }

        internal void RegisterEntry(string key, App.Export.PayloadConverter factory) {
            this.EnsureInitialized();
            AddEntry(key,factory);
        }

        /// <summary>
        /// Double-checked lock: the flag is set at the end of RegisterDefaults, inside the lock, so
        /// concurrent first callers register the defaults only once.
        /// </summary>
        internal void EnsureInitialized() {
            if(!initialized) {
                lock(syncRoot) {
                    if(!initialized) {
                        RegisterDefaults();
                    }
                }
            }
        }

        private void AddEntry(string key, App.Export.PayloadConverter factory) {
            App.Export.PrintModelEntry created=new App.Export.PrintModelEntry();
            created.SetName(key);
            created.SetFactory(factory);
            App.Export.PrintModelEntry entry=created;
            entries.Add(key,entry);
        }

        private void RegisterDefaults() {
            // Each factory delegate is made once, cached in a static field of ModelFactoryCache,
            // and reused after that.
            AddEntry(App.Export.KeyTable.FirstKey,PrintModelRegister.ModelFactoryCache.textElementFactory ?? (PrintModelRegister.ModelFactoryCache.textElementFactory=new App.Export.PayloadConverter(PrintModelRegister.ModelFactoryCache.shared.CreateTextElement)));
            AddEntry(App.Export.KeyTable.SecondKey,PrintModelRegister.ModelFactoryCache.lineElementFactory ?? (PrintModelRegister.ModelFactoryCache.lineElementFactory=new App.Export.PayloadConverter(PrintModelRegister.ModelFactoryCache.shared.CreateLineElement)));
            AddEntry(App.Export.KeyTable.ThirdKey,PrintModelRegister.ModelFactoryCache.imageElementFactory ?? (PrintModelRegister.ModelFactoryCache.imageElementFactory=new App.Export.PayloadConverter(PrintModelRegister.ModelFactoryCache.shared.CreateImageElement)));
            AddEntry(App.Export.KeyTable.FourthKey,PrintModelRegister.ModelFactoryCache.barcodeElementFactory ?? (PrintModelRegister.ModelFactoryCache.barcodeElementFactory=new App.Export.PayloadConverter(PrintModelRegister.ModelFactoryCache.shared.CreateBarcodeElement)));
            AddEntry(App.Export.KeyTable.FifthKey,PrintModelRegister.ModelFactoryCache.frameElementFactory ?? (PrintModelRegister.ModelFactoryCache.frameElementFactory=new App.Export.PayloadConverter(PrintModelRegister.ModelFactoryCache.shared.CreateFrameElement)));
            AddEntry(App.Export.KeyTable.SixthKey,PrintModelRegister.ModelFactoryCache.checkElementFactory ?? (PrintModelRegister.ModelFactoryCache.checkElementFactory=new App.Export.PayloadConverter(PrintModelRegister.ModelFactoryCache.shared.CreateCheckElement)));
            AddEntry(App.Export.KeyTable.SeventhKey,PrintModelRegister.ModelFactoryCache.signElementFactory ?? (PrintModelRegister.ModelFactoryCache.signElementFactory=new App.Export.PayloadConverter(PrintModelRegister.ModelFactoryCache.shared.CreateSignElement)));
            AddEntry(App.Export.KeyTable.PrintJobSettingsKey,PrintModelRegister.ModelFactoryCache.tableElementFactory ?? (PrintModelRegister.ModelFactoryCache.tableElementFactory=new App.Export.PayloadConverter(PrintModelRegister.ModelFactoryCache.shared.CreateTableElement)));
            initialized=true;
        }

        /// <summary>
        /// Returns a fresh element for key with its Label set to the key, or null when no entry
        /// exists. CreateElement and LookupEntry do not call EnsureInitialized, so lookups made
        /// before Register or RegisterEntry find nothing.
        /// </summary>
        internal static App.Layouts.ElementBase CreateModel(string key) {
            return instance.CreateElement(key);
        }

        internal App.Layouts.ElementBase CreateElement(string key) {
            App.Export.PrintModelEntry entry=LookupEntry(key);
            if(entry!=null) {
                // The factories ignore their state argument, so null is passed.
                App.Layouts.ElementBase element=entry.GetFactory().Invoke(null);
                element.Label = key;
                return element;
            }
            return null;
        }

        internal static App.Export.PrintModelEntry FindEntry(string key) {
            return instance.LookupEntry(key);
        }

        internal App.Export.PrintModelEntry LookupEntry(string key) {
            if(entries.ContainsKey(key)) {
                return entries[key];
            }
            return null;
        }

        internal static PrintModelRegister instance=new PrintModelRegister();

        [System.Serializable]
        private sealed class ModelFactoryCache {
            public static readonly PrintModelRegister.ModelFactoryCache shared=new PrintModelRegister.ModelFactoryCache();
            public static App.Export.PayloadConverter textElementFactory;
            public static App.Export.PayloadConverter lineElementFactory;
            public static App.Export.PayloadConverter imageElementFactory;
            public static App.Export.PayloadConverter barcodeElementFactory;
            public static App.Export.PayloadConverter frameElementFactory;
            public static App.Export.PayloadConverter checkElementFactory;
            public static App.Export.PayloadConverter signElementFactory;
            public static App.Export.PayloadConverter tableElementFactory;

            public ModelFactoryCache() {
            }

            internal App.Layouts.ElementBase CreateTextElement(object state) {
                return new CodeGen.Pages.PrintModel();
            }

            internal App.Layouts.ElementBase CreateLineElement(object state) {
                return new CodeGen.Pages.CodedSetting();
            }

            internal App.Layouts.ElementBase CreateImageElement(object state) {
                return new CodeGen.Pages.FormatOptions();
            }

            internal App.Layouts.ElementBase CreateBarcodeElement(object state) {
                return new CodeGen.Pages.TitledText();
            }

            internal App.Layouts.ElementBase CreateFrameElement(object state) {
                return new CodeGen.Pages.LabeledItem();
            }

            internal App.Layouts.ElementBase CreateCheckElement(object state) {
                return new CodeGen.Pages.TextPairSettings();
            }

            /// <summary>
            /// Sign elements are created as the same type as check elements.
            /// </summary>
            internal App.Layouts.ElementBase CreateSignElement(object state) {
                return new CodeGen.Pages.TextPairSettings();
            }

            internal App.Layouts.ElementBase CreateTableElement(object state) {
                return new CodeGen.Pages.PrintJobSettings();
            }
        }
    }
}
