/*
 * Generates the source of a list page from a form definition by overriding the hooks of
 * PageGeneration.ListPageWriter: the base class runs the page layout and calls back here for
 * declarations, initialization, templates, script fragments and a fixed run of emitted methods.
 * Nearly every output line is a Core2.ResourceKeys string joined with names taken from the root
 * node, the active conditions or the form's fields, so the output's shape is set by those
 * resources and by the order of calls here. Form-level scripts are mostly read through
 * ResolveForm, which prefers the current form over the default one, but several hooks read
 * PageDefinition().Form() directly. Quick-search fields are sorted by tag type into the same three
 * groups in several methods: date, datetime and number; pick, radio and checkbox lists; and
 * everything else. InitializeWriter sets the file base name, runs the base initialization and then
 * writes the document.
 */
using System.Collections.Generic;

namespace Containers;

internal class ListFormWriter : PageGeneration.ListPageWriter
{
    /// <summary>
    /// Returns the current form when one is set, otherwise the page definition's default form.
    /// CurrentForm is called twice, so the result relies on it returning the same object on both
    /// calls.
    /// </summary>
    internal QuanoTec.Sys.Model.SysSetForm ResolveForm() {
        if (PageDefinition().CurrentForm() == null) {
            return PageDefinition().Form();
        }
        return PageDefinition().CurrentForm();
    }
    /// <summary>
    /// Gives the base list logic the same form that the script hooks below read, so a set current
    /// form governs both the list model and its scripts.
    /// </summary>
    internal override QuanoTec.Sys.Model.ListModelBase GetListModel() {
        return ResolveForm();
    }
    /// <summary>
    /// Sets the file base name the same way InitializeWriter does, but does not initialize the base
    /// writer or write the document.
    /// </summary>
    internal void ApplyDefaultScript() {
        SetFileBaseName(DataAccess2.SheetCodeGenerator.ClosingText);
    }
    /// <summary>
    /// Titles of pick lists already declared by WriteExtraVariables. The list is kept on the
    /// instance, so a title is declared once per writer even if WriteExtraVariables runs again.
    /// WriteEndHook instead dedupes with a new local list on each call.
    /// </summary>
    private List<string> declaredPickLists = new List<string>();
    /// <summary>
    /// Writes the page's variable declarations in this order: five fixed resource lines, one line
    /// per active condition, entries for each quick-search field, seven fixed lines, the optional
    /// extra query script, and then whatever the base class adds.
    /// </summary>
    internal override void WriteExtraVariables(QuanoTec.Sys.GenCode.UiTransWriter writer) {
        writer.WriteStringLine(Core2.ResourceKeys.bvjg());
        writer.WriteStringLine(Core2.ResourceKeys.bvjh());
        writer.WriteStringLine(Core2.ResourceKeys.bvji());
        writer.WriteStringLine(Core2.ResourceKeys.bvjj());
        writer.WriteStringLine(Core2.ResourceKeys.bvjk());
        foreach (QuanoTec.Sys.Model.SysSetCondition condition in PageDefinition().activeConditions)
        {
            // The type part depends on the condition's data type: INT selects aizx, and every
            // other type selects akan.
            writer.WriteStringLine(Core2.ResourceKeys.aiym() + condition.GetColumnName() + Core2.ResourceKeys.aiyi() + (condition.GetDataType() == QuanoTec.Sys.Model.DbCommonDataType.INT ? Core2.ResourceKeys.aizx() : Core2.ResourceKeys.akan()) + Core2.ResourceKeys.aixa());
        }
        // Fields are visited in the enumeration order of FormFieldMap's keys, so the order of the
        // declarations follows that map.
        foreach (string key in RootNode().FormFieldMap().Keys)
        {
            QuanoTec.Sys.Model.SysSetFormField field = RootNode().FormFieldMap()[key];
            if (field.QuickSearch)
            {
                string tableName = RootNode().TableOrTargetName();
                string displayName = RootNode().GetDisplayName(field.SerialNo);
                // The binding combines the root table or target name with the field's display
                // name, and it prefixes every entry written for this field.
                string binding = Core.NameHelpers.ComposeBinding(tableName, displayName);
                // Date, datetime and number fields get a pair of entries: the binding with suffix
                // bvjl and the binding with suffix bvjm.
                if (field.TagType == QuanoTec.Sys.Model.TagType.ctrdate || field.TagType == QuanoTec.Sys.Model.TagType.ctrdatetime || field.TagType == QuanoTec.Sys.Model.TagType.inputnumber)
                {
                    writer.WriteStringLine(Core2.ResourceKeys.aiym() + binding + Core2.ResourceKeys.bvjl());
                    writer.WriteStringLine(Core2.ResourceKeys.aiym() + binding + Core2.ResourceKeys.bvjm());
                }
                else if (field.TagType == QuanoTec.Sys.Model.TagType.picklist || field.TagType == QuanoTec.Sys.Model.TagType.radiolist || field.TagType == QuanoTec.Sys.Model.TagType.checkboxlist)
                {
                    writer.WriteStringLine(Core2.ResourceKeys.aiym() + binding + Core2.ResourceKeys.bvjn());
                    // The second entry puts SheetCodeGenerator.LeadingText between the binding and
                    // the suffix. WriteCalendarHeader adds the same LeadingText suffix to its
                    // pick-list value expressions.
                    writer.WriteStringLine(Core2.ResourceKeys.aiym() + binding + DataAccess2.SheetCodeGenerator.LeadingText + Core2.ResourceKeys.bvjn());
                    string pickListSNO = field.PickListSNO;
                    // A pick-list title is declared only when the context reports its node as
                    // hidden. A visible pick list gets no extra declaration here.
                    if (ProjectContext().GetContextInfo().IsNodeHidden(pickListSNO))
                    {
                        string pickListName = ProjectContext().GetContextInfo().GetTitle(pickListSNO);
                        // The dedupe key is the title, not the serial number, so two pick lists
                        // that share a title are declared once.
                        if (!declaredPickLists.Contains(pickListName))
                        {
                            writer.WriteStringLine(Core2.ResourceKeys.axbl() + pickListName + Core2.ResourceKeys.btbx());
                            declaredPickLists.Add(pickListName);
                        }
                    }
                }
                else
                {
                    // Every other quick-search tag type gets a single plain entry.
                    writer.WriteStringLine(Core2.ResourceKeys.aiym() + binding + Core2.ResourceKeys.bvjn());
                }
            }
        }
        // These seven fixed lines follow the field entries however many fields or conditions there
        // are.
        writer.WriteStringLine(Core2.ResourceKeys.bvjo());
        writer.WriteStringLine(Core2.ResourceKeys.bvjp());
        writer.WriteStringLine(Core2.ResourceKeys.bvjq());
        writer.WriteStringLine(Core2.ResourceKeys.bvjr());
        writer.WriteStringLine(Core2.ResourceKeys.bvjs());
        writer.WriteStringLine(Core2.ResourceKeys.bvjt());
        writer.WriteStringLine(Core2.ResourceKeys.bvju());
        // The resolved form's extra query parameters are converted for the writer's language and
        // placed between ahpr and aixa. A null, empty or whitespace-only result writes nothing.
        string script = ConvertClassScriptForLanguage(ResolveForm().ExtraQueryParams);
        if (!string.IsNullOrWhiteSpace(script) && !string.IsNullOrWhiteSpace(script.Trim()))
        {
            writer.WriteStringLine(Core2.ResourceKeys.ahpr());
            writer.WriteStringLine(script);
            writer.WriteStringLine(Core2.ResourceKeys.aixa());
        }
        // The base call comes last, so the base class's variables follow the ones written here.
        base.WriteExtraVariables(writer);
    }
    internal override void WriteClientJsData(QuanoTec.Sys.GenCode.UiTransWriter writer) {
        // The client list data script is built from the root node's target serial number, not the
        // resolved form's serial number. It is wrapped in the same way as the extra query script,
        // and a blank result emits nothing.
        string script = ProjectContext().BuildFunCodeText(RootNode().TargetSno(), QuanoTec.Sys.Model.PackageSubFunType.ClientListJsData, writer.Language);
        if (!string.IsNullOrWhiteSpace(script) && !string.IsNullOrWhiteSpace(script.Trim()))
        {
            writer.WriteStringLine(Core2.ResourceKeys.ahpr());
            writer.WriteStringLine(script);
            writer.WriteStringLine(Core2.ResourceKeys.aixa());
        }
    }
    internal override void WriteTemplateStart(QuanoTec.Sys.GenCode.UiTransWriter writer) {
        // The base template start is written first. The resolved form's column alignment script,
        // when not blank, is added after it through WriteBodyCodeLegacy.
        base.WriteTemplateStart(writer);
        string script = ConvertClassScriptForLanguage(ResolveForm().ColumnAlignRule);
        if (!string.IsNullOrWhiteSpace(script) && !string.IsNullOrWhiteSpace(script.Trim()))
        {
            WriteBodyCodeLegacy(writer, script);
        }
    }
    /// <summary>
    /// ExtraCode converts PrintTemplate as class-level script, while the hooks below convert their
    /// properties as method-level script. Each hook is tied to one property, e.g. ComponentItems
    /// reads ListPageExtraOne, ComponentBlock reads ListPageExtraTwo and DirectiveItems reads
    /// ListPageExtraThree.
    /// </summary>
    internal override string ExtraCode() {
        return ConvertClassScriptForLanguage(ResolveForm().PrintTemplate);
    }
    internal override string WeexExtras() {
        return ConvertMethodScriptForLanguage(ResolveForm().ListPageExtraFour);
    }
    internal override string ComputedScript() {
        return ConvertMethodScriptForLanguage(ResolveForm().ListPageExtraFive);
    }
    internal override string MethodsScript() {
        return ConvertMethodScriptForLanguage(ResolveForm().ListPageExtraSix);
    }
    internal override string ComponentBlock() {
        return ConvertMethodScriptForLanguage(ResolveForm().ListPageExtraTwo);
    }
    internal override string ComponentItems() {
        return ConvertMethodScriptForLanguage(ResolveForm().ListPageExtraOne);
    }
    internal override string DirectiveItems() {
        return ConvertMethodScriptForLanguage(ResolveForm().ListPageExtraThree);
    }
    /// <summary>
    /// Among these hooks, this is the one that reads a method result, GetChangeHandler, instead of
    /// a property.
    /// </summary>
    internal override string SearchInitScript() {
        return ConvertMethodScriptForLanguage(ResolveForm().GetChangeHandler());
    }
    internal override string FilterItems() {
        return ConvertMethodScriptForLanguage(ResolveForm().RowStyleRule);
    }
    /// <summary>
    /// ListExtraScript comes from the default form, while the on-load client script and
    /// ListExtraHtml come from the resolved form. Between them sit the condition list, framed by
    /// bvjv and bvjw, and the base class's calendar header.
    /// </summary>
    internal override void WriteImportHook(QuanoTec.Sys.GenCode.UiTransWriter writer) {
        base.WriteImportHook(writer);
        WriteMethodScript(writer, PageDefinition().Form().ListExtraScript);
        WriteRawScript(writer, ProjectContext().BuildFunClientText(ResolveForm().SerialNo, QuanoTec.Sys.Model.PackageSubFunType.ClientListOnLoadScript, writer.Language));
        writer.WriteStringLine(Core2.ResourceKeys.bvjv());
        List<string> list = new List<string>();
        foreach (QuanoTec.Sys.Model.SysSetCondition condition in PageDefinition().activeConditions)
        {
            list.Add(Core2.ResourceKeys.aiym() + condition.GetColumnName() + Core2.ResourceKeys.bstp() + condition.GetColumnName() + Core2.ResourceKeys.asyq());
        }
        // One entry per active condition is joined with commas on a single line. For two
        // conditions a and b, the line holds the a entry, a comma, then the b entry. With no
        // conditions an empty line is still written.
        writer.WriteStringLine(string.Join(",", list));
        writer.WriteStringLine(Core2.ResourceKeys.bvjw());
        // Calls the base class's WriteCalendarHeader explicitly. This class hides that method with
        // new, so a plain call here would run the version declared below, as WriteEndBlock does.
        base.WriteCalendarHeader(writer);
        WriteMethodScript(writer, ResolveForm().ListExtraHtml);
        writer.WriteStringLine(Core2.ResourceKeys.ahpr());
        writer.WriteStringLine(Core2.ResourceKeys.bvjx());
    }
    internal override void WriteEndBlock(QuanoTec.Sys.GenCode.UiTransWriter writer) {
        // Runs this class's own WriteCalendarHeader after the base end block, unlike
        // WriteImportHook, which reaches the base version.
        base.WriteEndBlock(writer);
        WriteCalendarHeader(writer);
    }
    /// <summary>
    /// Emits the page's methods in a fixed sequence after the base tail sections. Reordering these
    /// calls changes the order of the methods in the generated output.
    /// </summary>
    internal override void WriteTailSections(QuanoTec.Sys.GenCode.UiTransWriter writer) {
        base.WriteTailSections(writer);
        // The resolved form's extra list parameters go in as a class script block, and the
        // package's client list JS methods, built for the writer's language, as a wrapped block.
        // Both come ahead of the emitted methods.
        WriteClassScriptBlock(writer, ResolveForm().ExtraListParams);
        WriteWrappedBlock(writer, ProjectContext().BuildFunSourceText(ResolveForm().SerialNo, QuanoTec.Sys.Model.PackageSubFunType.ClientListJsMethods, writer.Language));
        WriteDirectiveMethod(writer);
        WriteFilterMethod(writer);
        WriteChangeMethod(writer);
        WriteEditMethod(writer);
        WriteDeleteMethod(writer);
        WriteDetailMethod(writer);
        // The three top-operate methods are emitted together, and only when the resolved form
        // reports top operates.
        if (ResolveForm().HasTopOperates())
        {
            WriteTopOperateFirst(writer);
            WriteTopOperateSecond(writer);
            WriteTopOperateThird(writer);
        }
        WriteQuickSearchMethod(writer);
        WriteFileMethod(writer);
        WriteConditionMethod(writer);
        WriteOpenMethod(writer);
        // A null or empty child list emits no child methods. Among the children, only those whose
        // form has RunAt equal to 0 get a method.
        if (RootNode().children != null && RootNode().children.Count > 0)
        {
            foreach (Core.PageViewModel child in RootNode().children)
            {
                if (child.Form().RunAt == 0)
                {
                    WriteChildMethod(writer, child);
                }
            }
        }
        // For quick-search fields, form elements are written using the column found by the field's
        // column serial number. That column may be null, as the check in WriteTitleExtras allows.
        // The cell click handler is written for every field in the map, whether quick-search or
        // not.
        foreach (string key in RootNode().FormFieldMap().Keys)
        {
            QuanoTec.Sys.Model.SysSetFormField sysSetFormField = RootNode().FormFieldMap()[key];
            string tableName = RootNode().TableOrTargetName();
            string displayName = RootNode().GetDisplayName(sysSetFormField.SerialNo);
            if (sysSetFormField.QuickSearch)
            {
                string binding = Core.NameHelpers.ComposeBinding(tableName, displayName);
                QuanoTec.Sys.Model.SysSetColumn column = RootNode().FindColumnBySno(sysSetFormField.ColumnSNO);
                if (sysSetFormField.TagType == QuanoTec.Sys.Model.TagType.ctrdate || sysSetFormField.TagType == QuanoTec.Sys.Model.TagType.ctrdatetime || sysSetFormField.TagType == QuanoTec.Sys.Model.TagType.inputnumber)
                {
                    // The two elements of a date, datetime or number field are bound to the
                    // binding plus bvjy and plus bvjz, the same suffixes WriteTitleExtras uses for
                    // that field's wrapped fields.
                    WriteInputFieldElement(writer, sysSetFormField, column, binding + Core2.ResourceKeys.bvjy(), true, false);
                    WriteInputFieldElement(writer, sysSetFormField, column, binding + Core2.ResourceKeys.bvjz(), true, true);
                }
                if (sysSetFormField.TagType == QuanoTec.Sys.Model.TagType.picklist || sysSetFormField.TagType == QuanoTec.Sys.Model.TagType.radiolist || sysSetFormField.TagType == QuanoTec.Sys.Model.TagType.checkboxlist)
                {
                    WriteFieldElement(writer, sysSetFormField, column, binding, false, false);
                }
                else
                {
                    WriteInputFieldElement(writer, sysSetFormField, column, binding, false, false);
                }
            }
            WriteCellClick(writer, RootNode().Form().Name, sysSetFormField, displayName, sysSetFormField.Name, Core2.ResourceKeys.awjq());
        }
        // Cut-in scripts registered for the resolved form's serial number are added after all the
        // emitted methods.
        WriteTextBlock(writer, ProjectContext().BuildCutInScripts(ResolveForm().SerialNo, QuanoTec.Sys.Model.PackageSubFunType.ListClientCutInScript));
    }
    /// <summary>
    /// Adds wrapped fields for the quick-search fields after the base title extras. Fields that are
    /// not quick-search are skipped before any column lookup.
    /// </summary>
    protected override void WriteTitleExtras(QuanoTec.Sys.GenCode.UiTransWriter writer) {
        base.WriteTitleExtras(writer);
        foreach (string key in RootNode().FormFieldMap().Keys)
        {
            QuanoTec.Sys.Model.SysSetFormField sysSetFormField = RootNode().FormFieldMap()[key];
            string tableName = RootNode().TableOrTargetName();
            string displayName = RootNode().GetDisplayName(sysSetFormField.SerialNo);
            if (!sysSetFormField.QuickSearch)
            {
                continue;
            }
            string binding = Core.NameHelpers.ComposeBinding(tableName, displayName);
            QuanoTec.Sys.Model.SysSetColumn column = RootNode().FindColumnBySno(sysSetFormField.ColumnSNO);
            int length = 0;
            int precision = 0;
            int scale = 0;
            // When no column matches, the field is described with the aliq alias, data type NA,
            // and zero length, precision and scale.
            QuanoTec.Sys.Model.DbCommonDataType dataType = QuanoTec.Sys.Model.DbCommonDataType.NA;
            string alias = Core2.ResourceKeys.aliq();
            if (column != null)
            {
                alias = column.Alias;
                dataType = column.DataType;
                length = column.Length;
                precision = column.Precision;
                scale = column.Scale;
            }
            if (sysSetFormField.TagType == QuanoTec.Sys.Model.TagType.ctrdate || sysSetFormField.TagType == QuanoTec.Sys.Model.TagType.ctrdatetime || sysSetFormField.TagType == QuanoTec.Sys.Model.TagType.inputnumber)
            {
                WriteWrappedField(writer, binding + Core2.ResourceKeys.bvjy(), alias, false, dataType, length, precision, scale);
                // The second field of the date or number pair gets btdz appended to its alias, so
                // the two entries do not share an alias.
                WriteWrappedField(writer, binding + Core2.ResourceKeys.bvjz(), alias + Core2.ResourceKeys.btdz(), false, dataType, length, precision, scale);
            }
            if (sysSetFormField.TagType == QuanoTec.Sys.Model.TagType.picklist || sysSetFormField.TagType == QuanoTec.Sys.Model.TagType.radiolist || sysSetFormField.TagType == QuanoTec.Sys.Model.TagType.checkboxlist)
            {
                WriteWrappedField(writer, binding, alias, false, dataType, length, precision, scale);
            }
            else
            {
                WriteWrappedField(writer, binding, alias, false, dataType, length, precision, scale);
            }
        }
    }
    /// <summary>
    /// Emits one method for a child page. Its name and signature lines embed the child's target
    /// name, each form relation adds a line pairing the child's column name with the main column
    /// name, and a last line joins the child's app name, category display name and target name with
    /// ahty.
    /// </summary>
    private void WriteChildMethod(QuanoTec.Sys.GenCode.UiTransWriter writer, Core.PageViewModel child) {
        // The emitted methods share one frame: aukw, a name line, auky, a signature line and aula
        // open it, and aujn then aixa close it.
        writer.WriteStringLine(Core2.ResourceKeys.aukw());
        writer.WriteStringLine(Core2.ResourceKeys.bvka() + child.TargetName());
        writer.WriteStringLine(Core2.ResourceKeys.auky());
        writer.WriteStringLine(Core2.ResourceKeys.bvkb() + child.TargetName() + Core2.ResourceKeys.bjjr());
        writer.WriteStringLine(Core2.ResourceKeys.aula());
        writer.WriteStringLine(Core2.ResourceKeys.bvkc());
        writer.WriteStringLine(Core2.ResourceKeys.bvkd());
        foreach (QuanoTec.Sys.Model.SysSetFormRelation item in child.FormRelations())
        {
            // Only the main column name is lowercased; the sub column name is written as stored.
            writer.WriteStringLine(Core2.ResourceKeys.bvke() + item.SubCol.Name + Core2.ResourceKeys.bvkf() + item.MainCol.Name.ToLower() + Core2.ResourceKeys.auit());
        }
        writer.WriteStringLine(Core2.ResourceKeys.bvkg() + child.AppName() + Core2.ResourceKeys.ahty() + child.CategoryDisplayName() + Core2.ResourceKeys.ahty() + child.TargetName() + Core2.ResourceKeys.bvkh());
        writer.WriteStringLine(Core2.ResourceKeys.aujn());
        writer.WriteStringLine(Core2.ResourceKeys.aixa());
    }
    /// <summary>
    /// The body embeds the page type name and the composed file name between fixed resource lines,
    /// the same two values that WriteDeleteMethod and WriteEndHook use.
    /// </summary>
    private void WriteFileMethod(QuanoTec.Sys.GenCode.UiTransWriter writer) {
        writer.WriteStringLine(Core2.ResourceKeys.aukw());
        writer.WriteStringLine(Core2.ResourceKeys.bvki());
        writer.WriteStringLine(Core2.ResourceKeys.auky());
        writer.WriteStringLine(Core2.ResourceKeys.bvkj());
        writer.WriteStringLine(Core2.ResourceKeys.aula());
        writer.WriteStringLine(Core2.ResourceKeys.bvkk());
        writer.WriteStringLine(Core2.ResourceKeys.bsqw() + GetPageTypeName() + Core2.ResourceKeys.apjd());
        writer.WriteStringLine(Core2.ResourceKeys.bvkl());
        writer.WriteStringLine(Core2.ResourceKeys.bszb() + ComposeFileName() + Core2.ResourceKeys.bvkm());
        writer.WriteStringLine(Core2.ResourceKeys.btci());
        writer.WriteStringLine(Core2.ResourceKeys.bvkn());
        writer.WriteStringLine(Core2.ResourceKeys.bpuh());
        writer.WriteStringLine(Core2.ResourceKeys.aujn());
        writer.WriteStringLine(Core2.ResourceKeys.aixa());
    }
    /// <summary>
    /// For each quick-search field this writes three lines chosen by tag type, followed by the
    /// resolved form's description and the closing resources.
    /// </summary>
    private void WriteQuickSearchMethod(QuanoTec.Sys.GenCode.UiTransWriter writer) {
        writer.WriteStringLine(Core2.ResourceKeys.aukw());
        writer.WriteStringLine(Core2.ResourceKeys.bvko());
        writer.WriteStringLine(Core2.ResourceKeys.auky());
        writer.WriteStringLine(Core2.ResourceKeys.bvkp());
        writer.WriteStringLine(Core2.ResourceKeys.aula());
        writer.WriteStringLine(Core2.ResourceKeys.bvkq());
        WriteGeneratedNote(writer);
        foreach (string key in RootNode().FormFieldMap().Keys)
        {
            QuanoTec.Sys.Model.SysSetFormField sysSetFormField = RootNode().FormFieldMap()[key];
            if (sysSetFormField.QuickSearch)
            {
                string tableName = RootNode().TableOrTargetName();
                string displayName = RootNode().GetDisplayName(sysSetFormField.SerialNo);
                string binding = Core.NameHelpers.ComposeBinding(tableName, displayName);
                // Date and datetime fields share the first and third lines with number fields and
                // differ only in the last resource of the second line, bvkv versus bvkw. The
                // continue skips the column lookup below.
                if (sysSetFormField.TagType == QuanoTec.Sys.Model.TagType.ctrdate || sysSetFormField.TagType == QuanoTec.Sys.Model.TagType.ctrdatetime)
                {
                    writer.WriteStringLine(Core2.ResourceKeys.bteq() + binding + Core2.ResourceKeys.bvkr() + binding + Core2.ResourceKeys.bvks());
                    writer.WriteStringLine(Core2.ResourceKeys.bvkt() + displayName + Core2.ResourceKeys.bteu() + binding + Core2.ResourceKeys.bvku() + binding + Core2.ResourceKeys.bvkv());
                    writer.WriteStringLine(Core2.ResourceKeys.ahoy());
                    continue;
                }
                if (sysSetFormField.TagType == QuanoTec.Sys.Model.TagType.inputnumber)
                {
                    writer.WriteStringLine(Core2.ResourceKeys.bteq() + binding + Core2.ResourceKeys.bvkr() + binding + Core2.ResourceKeys.bvks());
                    writer.WriteStringLine(Core2.ResourceKeys.bvkt() + displayName + Core2.ResourceKeys.bteu() + binding + Core2.ResourceKeys.bvku() + binding + Core2.ResourceKeys.bvkw());
                    writer.WriteStringLine(Core2.ResourceKeys.ahoy());
                    continue;
                }
                // needsDot stays false when no column matches the field's column serial number.
                bool needsDot = false;
                QuanoTec.Sys.Model.SysSetColumn sysSetColumn = RootNode().FindColumnBySno(sysSetFormField.ColumnSNO);
                if (sysSetColumn != null)
                {
                    needsDot = sysSetColumn.NeedsDot();
                }
                // Pick-list-style fields and all other fields differ only in the resource that
                // opens the second line, bvky versus bvla.
                if (sysSetFormField.TagType == QuanoTec.Sys.Model.TagType.picklist || sysSetFormField.TagType == QuanoTec.Sys.Model.TagType.radiolist || sysSetFormField.TagType == QuanoTec.Sys.Model.TagType.checkboxlist)
                {
                    writer.WriteStringLine(Core2.ResourceKeys.bteq() + binding + Core2.ResourceKeys.bvkx());
                    // bool.ToString gives True or False, so ToLower writes the literal true or
                    // false into the output.
                    writer.WriteStringLine(Core2.ResourceKeys.bvky() + displayName + Core2.ResourceKeys.bteu() + binding + Core2.ResourceKeys.bvkz() + needsDot.ToString().ToLower() + Core2.ResourceKeys.aums());
                    writer.WriteStringLine(Core2.ResourceKeys.ahoy());
                }
                else
                {
                    writer.WriteStringLine(Core2.ResourceKeys.bteq() + binding + Core2.ResourceKeys.bvkx());
                    writer.WriteStringLine(Core2.ResourceKeys.bvla() + displayName + Core2.ResourceKeys.bteu() + binding + Core2.ResourceKeys.bvkz() + needsDot.ToString().ToLower() + Core2.ResourceKeys.aums());
                    writer.WriteStringLine(Core2.ResourceKeys.ahoy());
                }
            }
        }
        WriteDescription(writer, ResolveForm());
        writer.WriteStringLine(Core2.ResourceKeys.bvlb());
        writer.WriteStringLine(Core2.ResourceKeys.aujn());
        writer.WriteStringLine(Core2.ResourceKeys.aixa());
    }
    /// <summary>
    /// Writes one line per active condition, each naming the condition's column twice between fixed
    /// resources. With no active conditions the method body is empty.
    /// </summary>
    private void WriteConditionMethod(QuanoTec.Sys.GenCode.UiTransWriter writer) {
        writer.WriteStringLine(Core2.ResourceKeys.aukw());
        writer.WriteStringLine(Core2.ResourceKeys.bvlc());
        writer.WriteStringLine(Core2.ResourceKeys.auky());
        writer.WriteStringLine(Core2.ResourceKeys.bvld());
        writer.WriteStringLine(Core2.ResourceKeys.aula());
        foreach (QuanoTec.Sys.Model.SysSetCondition condition in PageDefinition().activeConditions)
        {
            writer.WriteStringLine(Core2.ResourceKeys.bsqh() + condition.GetColumnName() + Core2.ResourceKeys.bsrs() + condition.GetColumnName() + Core2.ResourceKeys.auit());
        }
        writer.WriteStringLine(Core2.ResourceKeys.aujn());
        writer.WriteStringLine(Core2.ResourceKeys.aixa());
    }
    /// <summary>
    /// The last body line joins the root namespace name, category name and page type name with
    /// ahty. WriteEditMethod and WriteDetailMethod build the same prefix and differ only in the
    /// closing resource.
    /// </summary>
    private void WriteOpenMethod(QuanoTec.Sys.GenCode.UiTransWriter writer) {
        writer.WriteStringLine(Core2.ResourceKeys.aukw());
        writer.WriteStringLine(Core2.ResourceKeys.bvlc());
        writer.WriteStringLine(Core2.ResourceKeys.auky());
        writer.WriteStringLine(Core2.ResourceKeys.bvle());
        writer.WriteStringLine(Core2.ResourceKeys.aula());
        writer.WriteStringLine(Core2.ResourceKeys.bvlf());
        writer.WriteStringLine(Core2.ResourceKeys.bvlg());
        writer.WriteStringLine(Core2.ResourceKeys.bvkg() + RootNamespaceName() + Core2.ResourceKeys.ahty() + CategoryName() + Core2.ResourceKeys.ahty() + GetPageTypeName() + Core2.ResourceKeys.bsqk());
        writer.WriteStringLine(Core2.ResourceKeys.aujn());
        writer.WriteStringLine(Core2.ResourceKeys.aixa());
    }
    /// <summary>
    /// The directive, change and filter methods have the same shape: the shared frame, bvkc, then
    /// one resource line of their own.
    /// </summary>
    private void WriteDirectiveMethod(QuanoTec.Sys.GenCode.UiTransWriter writer) {
        writer.WriteStringLine(Core2.ResourceKeys.aukw());
        writer.WriteStringLine(Core2.ResourceKeys.bvlh());
        writer.WriteStringLine(Core2.ResourceKeys.auky());
        writer.WriteStringLine(Core2.ResourceKeys.bvli());
        writer.WriteStringLine(Core2.ResourceKeys.aula());
        writer.WriteStringLine(Core2.ResourceKeys.bvkc());
        writer.WriteStringLine(Core2.ResourceKeys.bvlj());
        writer.WriteStringLine(Core2.ResourceKeys.aujn());
        writer.WriteStringLine(Core2.ResourceKeys.aixa());
    }
    private void WriteChangeMethod(QuanoTec.Sys.GenCode.UiTransWriter writer) {
        writer.WriteStringLine(Core2.ResourceKeys.aukw());
        writer.WriteStringLine(Core2.ResourceKeys.bvlk());
        writer.WriteStringLine(Core2.ResourceKeys.auky());
        writer.WriteStringLine(Core2.ResourceKeys.bvll());
        writer.WriteStringLine(Core2.ResourceKeys.aula());
        writer.WriteStringLine(Core2.ResourceKeys.bvkc());
        writer.WriteStringLine(Core2.ResourceKeys.bvlm());
        writer.WriteStringLine(Core2.ResourceKeys.aujn());
        writer.WriteStringLine(Core2.ResourceKeys.aixa());
    }
    private void WriteFilterMethod(QuanoTec.Sys.GenCode.UiTransWriter writer) {
        writer.WriteStringLine(Core2.ResourceKeys.aukw());
        writer.WriteStringLine(Core2.ResourceKeys.bvln());
        writer.WriteStringLine(Core2.ResourceKeys.auky());
        writer.WriteStringLine(Core2.ResourceKeys.bvlo());
        writer.WriteStringLine(Core2.ResourceKeys.aula());
        writer.WriteStringLine(Core2.ResourceKeys.bvkc());
        writer.WriteStringLine(Core2.ResourceKeys.bvlp());
        writer.WriteStringLine(Core2.ResourceKeys.aujn());
        writer.WriteStringLine(Core2.ResourceKeys.aixa());
    }
    /// <summary>
    /// The edit-start and edit scripts are read from PageDefinition().Form(), not ResolveForm, so a
    /// set current form does not change them. WriteDetailMethod inserts the same two scripts.
    /// </summary>
    private void WriteEditMethod(QuanoTec.Sys.GenCode.UiTransWriter writer) {
        writer.WriteStringLine(Core2.ResourceKeys.aukw());
        writer.WriteStringLine(Core2.ResourceKeys.bvlq());
        writer.WriteStringLine(Core2.ResourceKeys.auky());
        writer.WriteStringLine(Core2.ResourceKeys.bvlr());
        writer.WriteStringLine(Core2.ResourceKeys.aula());
        WriteMethodScript(writer, PageDefinition().Form().ListPageEditStart);
        WriteMethodScript(writer, PageDefinition().Form().ListPageEdit);
        writer.WriteStringLine(Core2.ResourceKeys.bvkg() + RootNamespaceName() + Core2.ResourceKeys.ahty() + CategoryName() + Core2.ResourceKeys.ahty() + GetPageTypeName() + Core2.ResourceKeys.bvls());
        writer.WriteStringLine(Core2.ResourceKeys.aujn());
        writer.WriteStringLine(Core2.ResourceKeys.aixa());
    }
    /// <summary>
    /// The three top-operate methods share every body line except their name and signature lines
    /// and the line after the camel-case one: bvmc here, bvmp in the second and bvmi in the third.
    /// </summary>
    private void WriteTopOperateFirst(QuanoTec.Sys.GenCode.UiTransWriter writer) {
        writer.WriteStringLine(Core2.ResourceKeys.aukw());
        writer.WriteStringLine(Core2.ResourceKeys.bvlt());
        writer.WriteStringLine(Core2.ResourceKeys.auky());
        writer.WriteStringLine(Core2.ResourceKeys.bvlu());
        writer.WriteStringLine(Core2.ResourceKeys.aula());
        writer.WriteStringLine(Core2.ResourceKeys.bvlv());
        writer.WriteStringLine(Core2.ResourceKeys.bvlw());
        writer.WriteStringLine(Core2.ResourceKeys.bvlx());
        writer.WriteStringLine(Core2.ResourceKeys.avhf());
        writer.WriteStringLine(Core2.ResourceKeys.bvly());
        writer.WriteStringLine(Core2.ResourceKeys.bvlz());
        writer.WriteStringLine(Core2.ResourceKeys.aujn());
        writer.WriteStringLine(Core2.ResourceKeys.bvma());
        // The page definition's camel-case name is the only variable part of a top-operate body.
        writer.WriteStringLine(Core2.ResourceKeys.bvmb() + PageDefinition().CamelCaseName() + Core2.ResourceKeys.aiyq());
        writer.WriteStringLine(Core2.ResourceKeys.bvmc());
        writer.WriteStringLine(Core2.ResourceKeys.aujn());
        writer.WriteStringLine(Core2.ResourceKeys.aixa());
    }
    private void WriteDetailMethod(QuanoTec.Sys.GenCode.UiTransWriter writer) {
        writer.WriteStringLine(Core2.ResourceKeys.aukw());
        writer.WriteStringLine(Core2.ResourceKeys.bvmd());
        writer.WriteStringLine(Core2.ResourceKeys.auky());
        writer.WriteStringLine(Core2.ResourceKeys.bvme());
        writer.WriteStringLine(Core2.ResourceKeys.aula());
        WriteMethodScript(writer, PageDefinition().Form().ListPageEditStart);
        WriteMethodScript(writer, PageDefinition().Form().ListPageEdit);
        writer.WriteStringLine(Core2.ResourceKeys.bvkg() + RootNamespaceName() + Core2.ResourceKeys.ahty() + CategoryName() + Core2.ResourceKeys.ahty() + GetPageTypeName() + Core2.ResourceKeys.bvmf());
        writer.WriteStringLine(Core2.ResourceKeys.aujn());
        writer.WriteStringLine(Core2.ResourceKeys.aixa());
    }
    private void WriteTopOperateThird(QuanoTec.Sys.GenCode.UiTransWriter writer) {
        writer.WriteStringLine(Core2.ResourceKeys.aukw());
        writer.WriteStringLine(Core2.ResourceKeys.bvmg());
        writer.WriteStringLine(Core2.ResourceKeys.auky());
        writer.WriteStringLine(Core2.ResourceKeys.bvmh());
        writer.WriteStringLine(Core2.ResourceKeys.aula());
        writer.WriteStringLine(Core2.ResourceKeys.bvlv());
        writer.WriteStringLine(Core2.ResourceKeys.bvlw());
        writer.WriteStringLine(Core2.ResourceKeys.bvlx());
        writer.WriteStringLine(Core2.ResourceKeys.avhf());
        writer.WriteStringLine(Core2.ResourceKeys.bvly());
        writer.WriteStringLine(Core2.ResourceKeys.bvlz());
        writer.WriteStringLine(Core2.ResourceKeys.aujn());
        writer.WriteStringLine(Core2.ResourceKeys.bvma());
        writer.WriteStringLine(Core2.ResourceKeys.bvmb() + PageDefinition().CamelCaseName() + Core2.ResourceKeys.aiyq());
        writer.WriteStringLine(Core2.ResourceKeys.bvmi());
        writer.WriteStringLine(Core2.ResourceKeys.aujn());
        writer.WriteStringLine(Core2.ResourceKeys.aixa());
    }
    /// <summary>
    /// The delete-start script goes before the fixed lines built from the page type name and file
    /// name, and the delete-end script after them. Both scripts come from PageDefinition().Form().
    /// </summary>
    private void WriteDeleteMethod(QuanoTec.Sys.GenCode.UiTransWriter writer) {
        writer.WriteStringLine(Core2.ResourceKeys.aukw());
        writer.WriteStringLine(Core2.ResourceKeys.bvmj());
        writer.WriteStringLine(Core2.ResourceKeys.auky());
        writer.WriteStringLine(Core2.ResourceKeys.bvmk());
        writer.WriteStringLine(Core2.ResourceKeys.aula());
        WriteMethodScript(writer, PageDefinition().Form().ListPageDeleteStart);
        writer.WriteStringLine(Core2.ResourceKeys.bvml());
        writer.WriteStringLine(Core2.ResourceKeys.bsqw() + GetPageTypeName() + Core2.ResourceKeys.apjd());
        writer.WriteStringLine(Core2.ResourceKeys.bsqx() + ComposeFileName() + Core2.ResourceKeys.bsqy());
        writer.WriteStringLine(Core2.ResourceKeys.bsqz());
        WriteMethodScript(writer, PageDefinition().Form().ListPageDeleteEnd);
        writer.WriteStringLine(Core2.ResourceKeys.bvmm());
        writer.WriteStringLine(Core2.ResourceKeys.bsrb());
        writer.WriteStringLine(Core2.ResourceKeys.bpuh());
        writer.WriteStringLine(Core2.ResourceKeys.bpuh());
        writer.WriteStringLine(Core2.ResourceKeys.aujn());
        writer.WriteStringLine(Core2.ResourceKeys.aixa());
    }
    private void WriteTopOperateSecond(QuanoTec.Sys.GenCode.UiTransWriter writer) {
        writer.WriteStringLine(Core2.ResourceKeys.aukw());
        writer.WriteStringLine(Core2.ResourceKeys.bvmn());
        writer.WriteStringLine(Core2.ResourceKeys.auky());
        writer.WriteStringLine(Core2.ResourceKeys.bvmo());
        writer.WriteStringLine(Core2.ResourceKeys.aula());
        writer.WriteStringLine(Core2.ResourceKeys.bvlv());
        writer.WriteStringLine(Core2.ResourceKeys.bvlw());
        writer.WriteStringLine(Core2.ResourceKeys.bvlx());
        writer.WriteStringLine(Core2.ResourceKeys.avhf());
        writer.WriteStringLine(Core2.ResourceKeys.bvly());
        writer.WriteStringLine(Core2.ResourceKeys.bvlz());
        writer.WriteStringLine(Core2.ResourceKeys.aujn());
        writer.WriteStringLine(Core2.ResourceKeys.bvma());
        writer.WriteStringLine(Core2.ResourceKeys.bvmb() + PageDefinition().CamelCaseName() + Core2.ResourceKeys.aiyq());
        writer.WriteStringLine(Core2.ResourceKeys.bvmp());
        writer.WriteStringLine(Core2.ResourceKeys.aujn());
        writer.WriteStringLine(Core2.ResourceKeys.aixa());
    }
    /// <summary>
    /// Runs the base initialization first, then writes one line per active condition and the page
    /// size line.
    /// </summary>
    protected override void WriteInitialization(QuanoTec.Sys.GenCode.UiTransWriter writer) {
        base.WriteInitialization(writer);
        // The page size is 10 for ordinary lists and -1 for a report tree view. For a tree view
        // the line written is bvms, then -1, then barz.
        int pageSize = ((!IsReportTreeView()) ? 10 : (-1));
        writer.WriteStringLine(Core2.ResourceKeys.bvmq());
        foreach (QuanoTec.Sys.Model.SysSetCondition condition in PageDefinition().activeConditions)
        {
            writer.WriteStringLine(Core2.ResourceKeys.aiym() + condition.GetColumnName() + Core2.ResourceKeys.bvmr() + condition.GetColumnName() + Core2.ResourceKeys.bvkz());
        }
        writer.WriteStringLine(Core2.ResourceKeys.bvms() + pageSize + Core2.ResourceKeys.barz());
        writer.WriteStringLine(Core2.ResourceKeys.bvmt());
        writer.WriteStringLine(Core2.ResourceKeys.bvmu());
        writer.WriteStringLine(Core2.ResourceKeys.bvmv());
    }
    /// <summary>
    /// After the base end hook, this writes fixed lines that embed the page type name and file
    /// name, a block for the view type, the default form's column width script, pick-list
    /// declarations and the data attributes.
    /// </summary>
    internal override void WriteEndHook(QuanoTec.Sys.GenCode.UiTransWriter writer) {
        base.WriteEndHook(writer);
        writer.WriteStringLine(Core2.ResourceKeys.bsqw() + GetPageTypeName() + Core2.ResourceKeys.apjd());
        writer.WriteStringLine(Core2.ResourceKeys.bvmw());
        writer.WriteStringLine(Core2.ResourceKeys.btcc());
        writer.WriteStringLine(Core2.ResourceKeys.btcd());
        writer.WriteStringLine(Core2.ResourceKeys.btce());
        writer.WriteStringLine(Core2.ResourceKeys.bszb() + ComposeFileName() + Core2.ResourceKeys.btch());
        writer.WriteStringLine(Core2.ResourceKeys.bvmx());
        writer.WriteStringLine(Core2.ResourceKeys.bvmy());
        // Only the first matching view type adds its block, checked in the order tree view,
        // calendar, Gantt. A page of none of these types adds nothing here.
        if (IsReportTreeView())
        {
            WriteColumnFilterBlock(writer);
        }
        else if (IsCalendarView())
        {
            WriteCalendarDirectiveBlock(writer);
        }
        else if (IsGanttView())
        {
            WriteDirectiveBlock(writer);
        }
        WriteMethodScript(writer, PageDefinition().Form().ColumnWidthRule);
        writer.WriteStringLine(Core2.ResourceKeys.bvmz());
        List<string> list = new List<string>();
        // Hidden pick lists of left columns are declared here once per call, keyed by title, but
        // only for columns whose form field is quick-search and marked as a pick list. FormField
        // is tested for null first because a left column may have none.
        foreach (Core.FormColumnField item in GetLeftColumns())
        {
            if (item.FormField != null && item.FormField.QuickSearch && item.IsPicklist)
            {
                string pickListName = ProjectContext().GetContextInfo().GetTitle(item.FormField.PickListSNO);
                if (ProjectContext().GetContextInfo().IsNodeHidden(item.FormField.PickListSNO) && !list.Contains(pickListName))
                {
                    list.Add(pickListName);
                    writer.WriteStringLine(Core2.ResourceKeys.axbl() + pickListName + Core2.ResourceKeys.bvna() + pickListName + Core2.ResourceKeys.aixa());
                }
            }
        }
        // WriteRecordIdHidden receives the titles just declared; when no pick list qualifies it
        // gets an empty list.
        WriteRecordIdHidden(writer, list);
        WriteDataAttributes(writer);
        writer.WriteStringLine(Core2.ResourceKeys.bvnb());
        writer.WriteStringLine(Core2.ResourceKeys.bvnc());
        writer.WriteStringLine(Core2.ResourceKeys.bvnd());
        writer.WriteStringLine(Core2.ResourceKeys.bpuh());
    }
    /// <summary>
    /// Declared new virtual, this hides the base class's WriteCalendarHeader. Calls made through
    /// this class, such as the one in WriteEndBlock, reach this version, while WriteImportHook
    /// reaches the base version explicitly.
    /// </summary>
    internal new virtual void WriteCalendarHeader(QuanoTec.Sys.GenCode.UiTransWriter writer) {
        writer.WriteStringLine(Core2.ResourceKeys.aukw());
        writer.WriteStringLine(Core2.ResourceKeys.bpqz());
        writer.WriteStringLine(Core2.ResourceKeys.auky());
        writer.WriteStringLine(Core2.ResourceKeys.bvne());
        writer.WriteStringLine(Core2.ResourceKeys.bsze());
        writer.WriteStringLine(Core2.ResourceKeys.bszf());
        // The selected column's camel-case name is read once and used in the three lines that
        // follow.
        string camelName = GetSelectedColumn().CamelCaseName;
        writer.WriteStringLine(Core2.ResourceKeys.bszg());
        writer.WriteStringLine(Core2.ResourceKeys.bszh());
        writer.WriteStringLine(Core2.ResourceKeys.bvnf() + camelName + Core2.ResourceKeys.aiyq());
        writer.WriteStringLine(Core2.ResourceKeys.bvng() + camelName + Core2.ResourceKeys.aiyq());
        writer.WriteStringLine(Core2.ResourceKeys.bvnh() + camelName + Core2.ResourceKeys.bvni() + camelName + Core2.ResourceKeys.aiyq());
        foreach (string key in RootNode().FormFieldMap().Keys)
        {
            QuanoTec.Sys.Model.SysSetFormField sysSetFormField = RootNode().FormFieldMap()[key];
            string displayName = RootNode().GetDisplayName(sysSetFormField.SerialNo);
            // Each value expression starts from bszk plus the result of LowerFirstLetter on the
            // display name. Pick-list-style fields use the variant with LeadingText appended, the
            // same suffix WriteExtraVariables adds for them.
            string lowerName = Utilities.CaseConverter.LowerFirstLetter(displayName);
            string valueExpr = Core2.ResourceKeys.bszk() + lowerName;
            string pickValueExpr = Core2.ResourceKeys.bszk() + lowerName + DataAccess2.SheetCodeGenerator.LeadingText;
            // The tag type picks the wrapper. Date types use axcf and aixb. Image, file, video and
            // audio fields use axcj, with the field's store between apgl and apqo. Pick-list types
            // and all others use axcl and aixb.
            if (sysSetFormField.TagType == QuanoTec.Sys.Model.TagType.ctrdate || sysSetFormField.TagType == QuanoTec.Sys.Model.TagType.ctrdatetime)
            {
                valueExpr = Core2.ResourceKeys.axcf() + valueExpr + Core2.ResourceKeys.aixb();
            }
            else if (sysSetFormField.TagType == QuanoTec.Sys.Model.TagType.ctrimage || sysSetFormField.TagType == QuanoTec.Sys.Model.TagType.ctrfile || sysSetFormField.TagType == QuanoTec.Sys.Model.TagType.ctrvideo || sysSetFormField.TagType == QuanoTec.Sys.Model.TagType.ctraudio)
            {
                valueExpr = Core2.ResourceKeys.axcj() + valueExpr + Core2.ResourceKeys.apgl() + sysSetFormField.store + Core2.ResourceKeys.apqo();
            }
            else if (sysSetFormField.TagType == QuanoTec.Sys.Model.TagType.picklist || sysSetFormField.TagType == QuanoTec.Sys.Model.TagType.radiolist || sysSetFormField.TagType == QuanoTec.Sys.Model.TagType.checkboxlist)
            {
                valueExpr = Core2.ResourceKeys.axcl() + pickValueExpr + Core2.ResourceKeys.aixb();
            }
            else
            {
                valueExpr = Core2.ResourceKeys.axcl() + valueExpr + Core2.ResourceKeys.aixb();
            }
            // Each field gives one line pairing its display name with its wrapped expression, in
            // field-map order.
            writer.WriteStringLine(Core2.ResourceKeys.bszl() + displayName + Core2.ResourceKeys.ahyg() + valueExpr + Core2.ResourceKeys.aiyq());
        }
        // The resolved form's note follows the field lines and comes before the closing resources.
        WriteNote(writer, ResolveForm());
        writer.WriteStringLine(Core2.ResourceKeys.bszm());
        writer.WriteStringLine(Core2.ResourceKeys.aujn());
        writer.WriteStringLine(Core2.ResourceKeys.bvnj());
        writer.WriteStringLine(Core2.ResourceKeys.aujn());
        writer.WriteStringLine(Core2.ResourceKeys.aixa());
    }
    /// <summary>
    /// The file base name is set before the base initialization, and WriteToDocument, which reads
    /// Writer(), runs only after base.InitializeWriter has finished.
    /// </summary>
    internal override void InitializeWriter() {
        SetFileBaseName(DataAccess2.SheetCodeGenerator.ClosingText);
        base.InitializeWriter();
        WriteToDocument();
    }
    private void WriteToDocument() {
        WriteDocument(Writer());
    }
}
