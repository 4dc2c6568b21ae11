/*
 * Models a table control in the page designer. It saves and restores its settings as JSON. When
 * rendered, it writes per-column size rules and the data-bound rows, then emits attributes, one
 * generated table entry and the event scripts. RenderNamedChild only records child bindings into
 * seven slots, and OnRenderBefore and OnRenderAfter check the table slot before reading from it.
 * OnRenderAfter assigns styleName, scriptName and, when AllowInFlow is set, caption, so
 * GetStyleName and GetScriptName return null until a render gets past that check. BindType picks
 * the render path: HasDataMode separates data-bound tables from plain containers, and IsSelectMode
 * gates the event scripts.
 */
using System;
using System.Collections.Generic;
using App.Codegen;
using App.Layouts;
using CodeGen.Pages;
using Core;
using Core2;
using DataAccess;
using Newtonsoft.Json.Linq;
using QuanoTec.Design;

namespace PageGeneration
{
    /// <summary>
    /// 表格模型
    /// </summary>
    internal class TableDesigner : ContainerModel2
    {
        internal const string ModeCommon = "common";

        internal const string ModeBind = "bind";

        internal const string ModeEditRow = "editrow";

        internal const string ModeEditCell = "editcell";

        /// <summary>
        /// Set by the page builders (a data-bound table's two texts, a list page's flag); nothing here reads them.
        /// </summary>
        internal string ackt;

        internal string acku;

        internal bool ackz;

        /// <summary>
        /// 允许在流程中展示
        /// </summary>
        internal bool AllowInFlow;

        /// <summary>
        /// 表格显示滚动
        /// </summary>
        internal bool ShowScroll;

        internal bool OptionFlag;

        /// <summary>
        /// Persisted in the bindings JSON. When KeyField is not in its first mode, it is also
        /// registered on the writer under KeyField.Value as a lowercase "true" or "false".
        /// </summary>
        internal bool SelectionFlag;

        /// <summary>
        /// 是否可批量编辑单元格
        /// </summary>
        internal bool BatchEditCells;

        internal const string SelectionChangedEvent = "onSelectionChanged";

        internal const string MultiSelectDataFunction = "getTableMutiSelectData";

        internal const string AutoRowCellEditPrefix = "autoRowCellEdit_";

        internal const string MultiSelectAllPrefix = "mutiSelectAll_";

        internal const string ClickTextCellEvent = "onClickTableTextCell";

        internal const string ClickRowEvent = "onClickTableRow";

        internal const string CheckOrSaveStateName = "checkOrSaveState";

        /// <summary>
        /// 表格当前编辑行索引
        /// </summary>
        internal const string EditIndexPrefix = "editindex_";

        internal bool ExtraFlag;

        /// <summary>
        /// Drives rendering. HasDataMode is false only when this equals ResourceKeys.amhy(),
        /// IsSelectMode accepts awyy or btin, and LoadBindingsJson infers it for JSON that lacks
        /// the value.
        /// </summary>
        internal string BindType = ResourceKeys.avxz();

        /// <summary>
        /// 数据源类型
        /// </summary>
        internal string DataSourceType = ResourceKeys.akeq();

        /// <summary>
        /// DataTable变量名
        /// </summary>
        internal string DataTableName = ResourceKeys.ahpr();

        /// <summary>
        /// 表格列自动撑满
        /// </summary>
        internal string ColumnFillMode = ResourceKeys.awyz();

        /// <summary>
        /// 操作状态
        /// </summary>
        internal string OperationState = ResourceKeys.awza();

        /// <summary>
        /// Select对象名称
        /// </summary>
        internal string SelectObjectName = ResourceKeys.ahpr();

        /// <summary>
        /// 最大显示行数
        /// </summary>
        internal int MaxRows = 50;

        /// <summary>
        /// 最大允许列数
        /// </summary>
        internal int MaxColumns = 7;

        internal bool ColumnStateMode = true;

        /// <summary>
        /// 表格列头
        /// </summary>
        public List<ControlAttributes> Columns = new List<ControlAttributes>();

        /// <summary>
        /// Becomes the caption when AllowInFlow is set but SaveClickScript.WriteScript returns
        /// false. Otherwise it is only saved and loaded.
        /// </summary>
        internal string EmptyText = ResourceKeys.ahpr();

        /// <summary>
        /// A non-empty value replaces the derived column index variable (table key plus
        /// ResourceKeys.awzb()) in the generated table entry. An empty value keeps the derived
        /// name.
        /// </summary>
        internal string ColumnIndexOverride = string.Empty;

        /// <summary>
        /// A non-empty value replaces the derived edit state variable (table key plus
        /// ResourceKeys.alub()) in the generated table entry.
        /// </summary>
        internal string EditStateOverride = string.Empty;

        /// <summary>
        /// 表格数据变化事件
        /// </summary>
        internal ScriptAttr DataChangedScript = new ScriptAttr();

        /// <summary>
        /// 表格初始化事件
        /// </summary>
        internal ScriptAttr InitScript = new ScriptAttr();

        /// <summary>
        /// 表格行选中事件
        /// </summary>
        internal ScriptAttr RowSelectedScript = new ScriptAttr();

        /// <summary>
        /// 表格选中单元格时触发的事件
        /// </summary>
        internal ScriptAttr CellSelectedScript = new ScriptAttr();

        /// <summary>
        /// 表格编辑结束时事件
        /// </summary>
        internal ScriptAttr EditEndScript = new ScriptAttr();

        /// <summary>
        /// 绑定表主键字段
        /// </summary>
        internal ModeAttr KeyField = new ModeAttr();

        /// <summary>
        /// 绑定表所有字段
        /// </summary>
        internal ModeAttr AllFields = new ModeAttr();

        /// <summary>
        /// 绑定表说明字段
        /// </summary>
        internal ModeAttr DescriptionField = new ModeAttr();

        /// <summary>
        /// 绑定表状态栏位
        /// </summary>
        internal ModeAttr StateField = new ModeAttr();

        /// <summary>
        /// In first mode the style variable comes from the StyleBinding child if one was recorded.
        /// Otherwise WidthBinding.Value is the style variable and is added inline on the writer.
        /// Either way the result is stored as styleName.
        /// </summary>
        internal ModeAttr WidthBinding = new ModeAttr();

        /// <summary>
        /// 绑定表编辑单元格
        /// </summary>
        internal ModeAttr EditCellField = new ModeAttr();

        /// <summary>
        /// 保存按钮点击事件
        /// </summary>
        internal ScriptAttr SaveClickScript = new ScriptAttr();

        public string DefaultStartLabel = ResourceKeys.btku();

        public string DefaultEndLabel = ResourceKeys.btkv();

        public string DefaultCaptionLabel = ResourceKeys.awzg();

        public string DefaultTailLabel = ResourceKeys.awze();

        /// <summary>
        /// Stays null until RenderNamedChild records the child with key aqcl, despite the null!
        /// initializer. For this reason both render methods test it, and GetTableKey needs it set
        /// whenever DataTableName is empty.
        /// </summary>
        private BindingEntry TableBinding { get; set; } = null!;

        /// <summary>
        /// This slot and the five below are also filled only by RenderNamedChild. Each is a
        /// fallback source, read only while its matching ModeAttr is in first mode.
        /// </summary>
        private BindingEntry StartBinding { get; set; } = null!;

        private BindingEntry EndBinding { get; set; } = null!;

        private BindingEntry KeyBinding { get; set; } = null!;

        private BindingEntry SelectBinding { get; set; } = null!;

        private BindingEntry StyleBinding { get; set; } = null!;

        private BindingEntry ScriptBinding { get; set; } = null!;

        /// <summary>
        /// Assigned only in OnRenderAfter with AllowInFlow set, or through SetCaption. Otherwise it
        /// stays null.
        /// </summary>
        private string caption = null!;

        /// <summary>
        /// styleName and scriptName are overwritten on each OnRenderAfter that passes the
        /// TableBinding check, so they always reflect the latest such render.
        /// </summary>
        private string styleName = null!;

        private string scriptName = null!;

        /// <summary>
        /// 表格类型
        /// </summary>
        internal const string TableWord = "表格";

        /// <summary>
        /// Select mode turns on the five event scripts at the end of OnRenderAfter. It also
        /// excludes the generic single-row branch in OnRenderBefore.
        /// </summary>
        internal bool IsSelectMode() { return BindType == ResourceKeys.awyy() || BindType == ResourceKeys.btin(); }

        /// <summary>
        /// 是否绑定表
        /// </summary>
        /// <returns></returns>
        public bool HasDataMode() { return BindType != ResourceKeys.amhy(); }

        /// <summary>
        /// 是否数据源表
        /// </summary>
        public bool IsSingleMode() { return DataSourceType == ResourceKeys.akeq(); }

        /// <summary>
        /// 去除各种表名、DataTable名末尾的序号
        /// </summary>
        /// <returns></returns>
        public string GetTableKey()
        { 
            // An explicit DataTableName wins. Otherwise the last underscore-separated segment of
            // the table binding path is used: a path like x_y_orders gives orders, and a path
            // without underscores is returned whole.
            if (!string.IsNullOrEmpty(DataTableName)) { return DataTableName; }
            string[] arr = TableBinding.GetPath().Split('_');
            return arr[arr.Length - 1];
        }

        /// <summary>
        /// Writes the base state first, then each setting under its own ResourceKeys name.
        /// LoadBindingsJson reads the same names, so a key changed on only one side silently drops
        /// that value on reload.
        /// </summary>
        internal override void SaveBindingsJson(JObject json, PreCompileWrapper wrapper)
        {
            base.SaveBindingsJson(json, wrapper);
            JsonHelper2.AddInt(wrapper, MaxRows, json, ResourceKeys.akes());
            JsonHelper2.AddInt(wrapper, MaxColumns, json, ResourceKeys.aker());
            JsonHelper2.AddString(wrapper, DataSourceType, json, ResourceKeys.bsik());
            JsonHelper2.AddString(wrapper, DataTableName, json, ResourceKeys.axdt());
            JsonHelper2.AddString(wrapper, ColumnIndexOverride, json, ResourceKeys.btio());
            JsonHelper2.AddString(wrapper, EditStateOverride, json, ResourceKeys.btip());
            JsonHelper2.AddString(wrapper, BindType, json, ResourceKeys.brla());
            JsonHelper2.AddBool(wrapper, AllowInFlow, json, ResourceKeys.bnqt());
            JsonHelper2.AddBool(wrapper, OptionFlag, json, ResourceKeys.btiq());
            JsonHelper2.AddBool(wrapper, SelectionFlag, json, ResourceKeys.btir());
            JsonHelper2.AddString(wrapper, ColumnFillMode, json, ResourceKeys.btis());
            JsonHelper2.AddString(wrapper, OperationState, json, ResourceKeys.btit());
            JsonHelper2.AddBool(wrapper, BatchEditCells, json, ResourceKeys.bsil());
            JsonHelper2.AddString(wrapper, SelectObjectName, json, ResourceKeys.bsak());
            JsonHelper2.AddString(wrapper, EmptyText, json, ResourceKeys.btiu());
            // Columns is stored as a list of attribute objects. Their Width, Height, Category and
            // Tooltip later drive the column size rules in OnRenderBefore.
            JsonHelper2.AddList(wrapper, Columns, json, ResourceKeys.azuj());
            JsonHelper2.AddAttrAlways(wrapper, DescriptionField, json, ResourceKeys.btiv());
            JsonHelper2.AddAttrAlways(wrapper, StateField, json, ResourceKeys.btiw());
            JsonHelper2.AddAttrAlways(wrapper, AllFields, json, ResourceKeys.btix());
            JsonHelper2.AddAttrAlways(wrapper, KeyField, json, ResourceKeys.btiy());
            JsonHelper2.AddAttrAlways(wrapper, EditEndScript, json, ResourceKeys.btiz());
            JsonHelper2.AddAttrAlways(wrapper, CellSelectedScript, json, ResourceKeys.btja());
            JsonHelper2.AddAttrAlways(wrapper, RowSelectedScript, json, ResourceKeys.btjb());
            JsonHelper2.AddAttrAlways(wrapper, InitScript, json, ResourceKeys.btjc());
            JsonHelper2.AddAttrAlways(wrapper, DataChangedScript, json, ResourceKeys.btjd());
            JsonHelper2.AddAttrAlways(wrapper, WidthBinding, json, ResourceKeys.btje());
            JsonHelper2.AddAttrAlways(wrapper, EditCellField, json, ResourceKeys.btjf());
            JsonHelper2.AddAttrAlways(wrapper, SaveClickScript, json, ResourceKeys.btjg());
            JsonHelper2.AddBool(wrapper, ShowScroll, json, ResourceKeys.btjh());
        }

        /// <summary>
        /// Reads every key SaveBindingsJson writes, in a different order. Each field is assigned
        /// from its own key, so the order carries no meaning.
        /// </summary>
        internal override void LoadBindingsJson(JObject json, PreCompileWrapper wrapper)
        {
            base.LoadBindingsJson(json, wrapper);
            WidthBinding = JsonHelper2.GetAttrOrNew<ModeAttr>(wrapper, json, ResourceKeys.btje());
            EditCellField = JsonHelper2.GetAttrOrNew<ModeAttr>(wrapper, json, ResourceKeys.btjf());
            SaveClickScript = JsonHelper2.GetAttrOrNew<ScriptAttr>(wrapper, json, ResourceKeys.btjg());
            MaxRows = JsonHelper2.GetInt(wrapper, json, ResourceKeys.akes());
            MaxColumns = JsonHelper2.GetInt(wrapper, json, ResourceKeys.aker());
            DataSourceType = JsonHelper2.GetString(wrapper, json, ResourceKeys.bsik());
            DataTableName = JsonHelper2.GetString(wrapper, json, ResourceKeys.axdt());
            ColumnIndexOverride = JsonHelper2.GetString(wrapper, json, ResourceKeys.btio());
            EditStateOverride = JsonHelper2.GetString(wrapper, json, ResourceKeys.btip());
            AllowInFlow = JsonHelper2.GetBool(wrapper, json, ResourceKeys.bnqt());
            OptionFlag = JsonHelper2.GetBool(wrapper, json, ResourceKeys.btiq());
            SelectionFlag = JsonHelper2.GetBool(wrapper, json, ResourceKeys.btir());
            EmptyText = JsonHelper2.GetString(wrapper, json, ResourceKeys.btiu());
            BindType = JsonHelper2.GetString(wrapper, json, ResourceKeys.brla());
            // JSON without a bind type gets one inferred. A read-only flag gives awyy; a matching
            // table name or key gives avxz; anything else gives amhy, the one value for which
            // HasDataMode is false.
            if (string.IsNullOrEmpty(BindType))
            {
                // 为了兼容较早版本以前没有引入绑定表的情况，没指定绑定表类型时自行判断该表格要不要绑定表。
                string key = JsonHelper2.GetString(wrapper, json, ResourceKeys.btji());
                string tableName = JsonHelper2.GetString(wrapper, json, ResourceKeys.btjj());
                bool readOnly = JsonHelper2.GetBool(wrapper, json, ResourceKeys.btjk());
                // The read-only flag is tested first, so it wins even when the table name or key
                // would also match.
                if (readOnly) { BindType = ResourceKeys.awyy(); }
                else if (tableName == ResourceKeys.ajvl() || key == ResourceKeys.avxz()) { BindType = ResourceKeys.avxz(); }
                else { BindType = ResourceKeys.amhy(); }
            }
            ColumnFillMode = JsonHelper2.GetString(wrapper, json, ResourceKeys.btis());
            OperationState = JsonHelper2.GetString(wrapper, json, ResourceKeys.btit());
            BatchEditCells = JsonHelper2.GetBool(wrapper, json, ResourceKeys.bsil());
            SelectObjectName = JsonHelper2.GetString(wrapper, json, ResourceKeys.bsak());
            // Replaces the whole column list, so any columns present before loading are discarded.
            Columns = JsonHelper2.GetAttrList<ControlAttributes>(wrapper, json, ResourceKeys.azuj());
            DescriptionField = JsonHelper2.GetAttrOrNew<ModeAttr>(wrapper, json, ResourceKeys.btiv());
            StateField = JsonHelper2.GetAttrOrNew<ModeAttr>(wrapper, json, ResourceKeys.btiw());
            AllFields = JsonHelper2.GetAttrOrNew<ModeAttr>(wrapper, json, ResourceKeys.btix());
            KeyField = JsonHelper2.GetAttrOrNew<ModeAttr>(wrapper, json, ResourceKeys.btiy());
            EditEndScript = JsonHelper2.GetAttrOrNew<ScriptAttr>(wrapper, json, ResourceKeys.btiz());
            CellSelectedScript = JsonHelper2.GetAttrOrNew<ScriptAttr>(wrapper, json, ResourceKeys.btja());
            RowSelectedScript = JsonHelper2.GetAttrOrNew<ScriptAttr>(wrapper, json, ResourceKeys.btjb());
            InitScript = JsonHelper2.GetAttrOrNew<ScriptAttr>(wrapper, json, ResourceKeys.btjc());
            DataChangedScript = JsonHelper2.GetAttrOrNew<ScriptAttr>(wrapper, json, ResourceKeys.btjd());
            ShowScroll = JsonHelper2.GetBool(wrapper, json, ResourceKeys.btjh());
        }

        /// <summary>
        /// 根据表头变量名获取表头对象
        /// </summary>
        internal ControlAttributes FindColumn(string heads)
        {
            // Returns the first column whose Tooltip equals the given name. Tooltip is also the
            // per-column selector suffix in OnRenderBefore. Without a match it returns null
            // despite the non-nullable type, so callers have to test the result.
            foreach (ControlAttributes item in Columns)
                if (item.Tooltip == heads) return item;
            return null!;
        }

        internal override string GetTagName() { return ResourceKeys.avtp(); }

        /// <summary>
        /// Adds bsme for a single data source, or bsmf otherwise, then the per-table name from
        /// GetRowStyleName. For example, a multi-source table with Order 3 gets both bsmf and bsmf
        /// followed by 3.
        /// </summary>
        internal override List<string> GetClassList()
        {
            List<string> modelData = base.GetClassList();
            if (IsSingleMode())
                modelData.Add(ResourceKeys.bsme());
            else
                modelData.Add(ResourceKeys.bsmf());
            modelData.Add(GetRowStyleName());
            return modelData;
        }

        /// <summary>
        /// 获取表格对象变量名
        /// </summary>
        public string GetRowStyleName() { return ResourceKeys.bsmf() + this.Order.ToString(); }

        /// <summary>
        /// Writes nothing. It stores the binding in one of seven slots chosen by key, ignores
        /// unknown keys, and lets a repeated key overwrite the earlier binding.
        /// </summary>
        internal override void RenderNamedChild(HtmlPageWriter writer, string key, BindingEntry binding)
        {
            if (key == ResourceKeys.aqcl()) { this.TableBinding = binding; }
            else if (key == ResourceKeys.auke()) { this.StartBinding = binding; }
            else if (key == ResourceKeys.btjl()) { this.EndBinding = binding; }
            else if (key == ResourceKeys.btjm()) { this.KeyBinding = binding; }
            else if (key == ResourceKeys.btjn()) { this.SelectBinding = binding; }
            else if (key == ResourceKeys.btjo()) { this.StyleBinding = binding; }
            else if (key == ResourceKeys.btjp()) { this.ScriptBinding = binding; }
        }

        /// <summary>
        /// Renders a plain text model with the given text in place of table content. OnRenderBefore
        /// uses it for each case where the rows cannot be produced.
        /// </summary>
        private void WriteMessage(HtmlPageWriter writer, string varName)
        {
            new TextDesigner() { Text = varName }.RenderTo(writer);
        }

        /// <summary>
        /// Emits a column's rules. The width goes into the half-px scope and the height into the
        /// double-px scope, each for the base selector and for the selector with the btjq suffix,
        /// which gets 2 less. For example, width 80 and height 40 give 80 and 78, then 40 and 38.
        /// </summary>
        internal virtual void WriteWidthPair(HtmlPageWriter writer, string varName, double oWidth, double oHeight)
        {
            writer.BeginHalfPxScope();
            writer.ApplySelects(varName, new string[] { ResourceKeys.akej(), oWidth + ResourceKeys.ahra() });
            writer.ApplySelects(varName + ResourceKeys.btjq(), new string[] { ResourceKeys.akej(), (oWidth - 2) + ResourceKeys.ahra() });
            writer.EndHalfPxScope();
            writer.BeginDoublePxScope();
            writer.ApplySelects(varName, new string[] { ResourceKeys.akej(), oHeight + ResourceKeys.ahra() });
            writer.ApplySelects(varName + ResourceKeys.btjq(), new string[] { ResourceKeys.akej(), (oHeight - 2) + ResourceKeys.ahra() });
            writer.EndDoublePxScope();
        }

        /// <summary>
        /// Like WriteWidthPair but for one selector only and without the minus-2 variant.
        /// OnRenderBefore passes running table totals here.
        /// </summary>
        private void WriteSizePair(HtmlPageWriter writer, string varName, string pm, double oWidth, double oHeight)
        {
            writer.BeginHalfPxScope();
            writer.ApplySelects(varName, new string[] { ResourceKeys.akej(), oWidth + ResourceKeys.ahra() });
            writer.EndHalfPxScope();
            writer.BeginDoublePxScope();
            writer.ApplySelects(varName, new string[] { ResourceKeys.akej(), oHeight + ResourceKeys.ahra() });
            writer.EndDoublePxScope();
        }

        /// <summary>
        /// The row key prefix combines btjr, the table's Order and ahpo. OnRenderBefore appends
        /// each column's Tooltip to build the column selector.
        /// </summary>
        public string GetRowKeyPrefix() { return ResourceKeys.btjr() + Order.ToString() + ResourceKeys.ahpo(); }

        /// <summary>
        /// The cell key prefix is btjs followed by Order, with no trailing separator.
        /// </summary>
        public string GetCellKeyPrefix() { return ResourceKeys.btjs() + Order.ToString(); }

        /// <summary>
        /// Chooses the border style by whether OperationState equals almi. GetLineStyle below makes
        /// the same test.
        /// </summary>
        public string GetBorderStyle()
        {
            if (OperationState == ResourceKeys.almi()) return ResourceKeys.btju();
            else return ResourceKeys.btjt();
        }

        public string GetLineStyle()
        {
            if (OperationState == ResourceKeys.almi()) return ResourceKeys.btjv();
            else return ResourceKeys.bovs();
        }

        public string GetCaption() { return caption; }

        public void SetCaption(string value) { caption = value; }

        /// <summary>
        /// Emits table attributes and then the generated entry and scripts. Each variable name in
        /// the entry starts from a default built on the table key, and is replaced by a named
        /// child's path or a ModeAttr value when one applies.
        /// </summary>
        internal override void OnRenderAfter(HtmlPageWriter writer)
        {
            // These attributes are written before base.OnRenderAfter and before the binding check,
            // so even a table with no table child gets them.
            writer.CurrentWriter().WriteQuotedAttribute(ResourceKeys.bsik(), DataSourceType, true);
            writer.CurrentWriter().WriteQuotedAttribute(ResourceKeys.bsim(), BatchEditCells.ToString().ToLower(), true);
            writer.CurrentWriter().WriteQuotedAttribute(ResourceKeys.bsin(), SelectObjectName, true);
            base.OnRenderAfter(writer);
            // Without the table child nothing below runs, so styleName, scriptName and caption
            // keep whatever values they had before.
            if (TableBinding == null) { return; }

            GetTableKey();

            string tableVar = ResourceKeys.btjw() + GetTableKey();
            // TableBinding is known to be set here, because the method returns above when it is null.
            string tableName = TableBinding.GetPath();
            string eventOnSelect = ResourceKeys.awzd() + GetTableKey();
            string eventOnLoad = ResourceKeys.awzf() + GetTableKey();
            string eventOnChange = ResourceKeys.auhm() + GetTableKey();
            string eventOnEdit = ResourceKeys.btjx() + GetTableKey();
            string editStateVar = GetTableKey() + ResourceKeys.alub();
            if (!string.IsNullOrEmpty(EditStateOverride)) { editStateVar = EditStateOverride; }
            string columnIndexVar = GetTableKey() + ResourceKeys.awzb();
            if (!string.IsNullOrEmpty(ColumnIndexOverride)) { columnIndexVar = ColumnIndexOverride; }

            // Each ModeAttr follows the same rule. In first mode, the matching child's path
            // replaces the default only if that child was recorded. In any other mode, the
            // attribute's Value becomes the name and is registered on the writer with a fixed
            // initial value.
            if (KeyField.IsFirstMode()) { if (KeyBinding != null) eventOnLoad = KeyBinding.GetPath(); }
            else { eventOnLoad = KeyField.Value; writer.AddAttr(KeyField.Value, SelectionFlag.ToString().ToLower()); }

            string styleVar = ResourceKeys.btjy() + GetTableKey();
            if (WidthBinding.IsFirstMode()) { if (StyleBinding != null) styleVar = StyleBinding.GetPath(); }
            else { styleVar = WidthBinding.Value; writer.AddAttrInline(WidthBinding.Value, ResourceKeys.ahpr()); }
            // Stored so that the SaveClickScript body below, and any later GetStyleName caller,
            // see this render's style variable.
            SetStyleName(styleVar);

            string scriptVar = ResourceKeys.btjz() + GetTableKey();
            if (EditCellField.IsFirstMode()) { if (ScriptBinding != null) scriptVar = ScriptBinding.GetPath(); }
            else { scriptVar = EditCellField.Value; writer.AddAttrInline(EditCellField.Value, ResourceKeys.aiho()); }
            SetScriptName(scriptVar);

            if (AllFields.IsFirstMode()) { if (SelectBinding != null) eventOnSelect = SelectBinding.GetPath(); }
            else { eventOnSelect = AllFields.Value; writer.AddAttr(AllFields.Value, ResourceKeys.ahvp()); }

            if (DescriptionField.IsFirstMode()) { if (StartBinding != null) eventOnChange = StartBinding.GetPath(); }
            else { eventOnChange = DescriptionField.Value; writer.AddAttr(DescriptionField.Value, ResourceKeys.auig()); }

            if (StateField.IsFirstMode()) { if (EndBinding != null) eventOnEdit = EndBinding.GetPath(); }
            else { eventOnEdit = StateField.Value; writer.AddAttr(StateField.Value, ResourceKeys.akan()); }

            // A leading comma when output already exists lets several tables write consecutive
            // entries into the same outer output.
            writer.OuterOutput.WriteCommaIfNotEmpty();
            writer.OuterOutput.WriteLine();

            writer.OuterOutput.WriteString(tableVar);
            // One entry per table: tableVar followed by the bind type and the change, edit, column
            // index, edit state, load, table path and select names, separated by fixed
            // ResourceKeys pieces. Their positions are fixed by those separators.
            writer.OuterOutput.WriteString(ResourceKeys.btka() + BindType + ResourceKeys.btkb() + eventOnChange +
                ResourceKeys.btkc() + eventOnEdit + ResourceKeys.btkd() + columnIndexVar +
                ResourceKeys.btke() + editStateVar +
                ResourceKeys.btkf() + eventOnLoad + ResourceKeys.btkg() +
                tableName + ResourceKeys.btkh() + eventOnSelect + ResourceKeys.btki());
            writer.OuterOutput.WriteString(ResourceKeys.btkj());

            // Only flow-enabled tables write the save script. Its default body names the style
            // variable, the script variable and the table key three times. The caption becomes the
            // script text when WriteScript returns true, and EmptyText otherwise.
            if (AllowInFlow)
            {
                if (SaveClickScript.WriteScript(writer, () => { writer.OuterOutput.WriteString(ResourceKeys.awqz()); }, () =>
                {
                    writer.OuterOutput.WriteString(ResourceKeys.bvvk() + GetStyleName() + ResourceKeys.bvvl() + GetScriptName() + ResourceKeys.bvvm() + GetTableKey() + ResourceKeys.bvvn() + GetTableKey() + ResourceKeys.bvvo() + GetTableKey() +
                        ResourceKeys.bvvp());
                }, null, null))
                {
                    SetCaption(SaveClickScript.ScriptText);
                }
                else
                {
                    SetCaption(EmptyText);
                }
            }
            // Select-mode tables write five event scripts. Each default body is bvvq, the table
            // key and an event-specific suffix. InitScript's first callback writes ahpr where the
            // others write awqz.
            if (IsSelectMode())
            {
                DataChangedScript.WriteScript(writer, () => { writer.OuterOutput.WriteString(ResourceKeys.awqz()); }, () =>
                {
                    writer.OuterOutput.WriteString(ResourceKeys.bvvq() + GetTableKey() + ResourceKeys.bvvr());
                }, null, null);
                InitScript.WriteScript(writer, () => { writer.OuterOutput.WriteString(ResourceKeys.ahpr()); }, () =>
                {
                    writer.OuterOutput.WriteString(ResourceKeys.bvvq() + GetTableKey() + ResourceKeys.bvvs());
                }, null, null);
                RowSelectedScript.WriteScript(writer, () => { writer.OuterOutput.WriteString(ResourceKeys.awqz()); }, () =>
                {
                    writer.OuterOutput.WriteString(ResourceKeys.bvvq() + GetTableKey() + ResourceKeys.bvvt());
                }, null, null);
                CellSelectedScript.WriteScript(writer, () => { writer.OuterOutput.WriteString(ResourceKeys.awqz()); }, () =>
                {
                    writer.OuterOutput.WriteString(ResourceKeys.bvvq() + GetTableKey() + ResourceKeys.bvvu());
                }, null, null);
                EditEndScript.WriteScript(writer, () => { writer.OuterOutput.WriteString(ResourceKeys.awqz()); }, () =>
                {
                    writer.OuterOutput.WriteString(ResourceKeys.bvvq() + GetTableKey() + ResourceKeys.bvvv());
                }, null, null);
            }
        }

        /// <summary>
        /// Mirrors the eventOnChange choice in OnRenderAfter but defaults to ahpr and registers
        /// nothing on the writer. OnRenderBefore stops with a message when this is empty in the
        /// awyy path.
        /// </summary>
        public string GetStartText()
        {
            string s = ResourceKeys.ahpr();
            if (DescriptionField.IsFirstMode()) { if (StartBinding != null) s = StartBinding.GetPath(); }
            else { s = DescriptionField.Value; }
            return s;
        }

        /// <summary>
        /// Mirrors the eventOnEdit choice in OnRenderAfter, with ahpr as default and no writer
        /// registration.
        /// </summary>
        public string GetEndText()
        {
            string s = ResourceKeys.ahpr();
            if (StateField.IsFirstMode()) { if (EndBinding != null) s = EndBinding.GetPath(); }
            else { s = StateField.Value; }
            return s;
        }

        /// <summary>
        /// Returns null until OnRenderAfter has passed its TableBinding check at least once.
        /// </summary>
        public string GetStyleName() { return styleName; }

        private void SetStyleName(string value) { styleName = value; }

        public string GetScriptName() { return scriptName; }

        private void SetScriptName(string value) { scriptName = value; }

        /// <summary>
        /// Writes column size rules, numbers and links the row children, then renders either the
        /// data-bound rows or, for non-data tables, the ordinary container content.
        /// </summary>
        internal override void OnRenderBefore(HtmlPageWriter writer)
        {
            double tableWidth = 0, tableHeight = 0;
            int itemCount = 0;

            foreach (ControlAttributes item in Columns)
            {
                double tw = item.Width;
                double th = item.Height;
                // Height per column depends on the fill mode. btkk gives half the width, awyz (the
                // default) gives the width, and btkl gives half only for amhy or avxz categories.
                // Any other mode keeps the column's own Height, so width 80 under btkk yields 40.
                if (ColumnFillMode == ResourceKeys.btkk()) { th = tw / 2; }
                else if (ColumnFillMode == ResourceKeys.awyz()) { th = tw; }
                else if (ColumnFillMode == ResourceKeys.btkl())
                {
                    if (item.Category == ResourceKeys.amhy() || item.Category == ResourceKeys.avxz())
                    { th = tw / 2; }
                    else
                    { th = tw; }
                }

                // Each column adds 2 to both totals, and the table selector rule is written again
                // with the running totals. For example, columns 80 and 60 in awyz mode produce 82
                // by 82, then 144 by 144.
                tableWidth += (tw + 2);
                tableHeight += (th + 2);
                WriteWidthPair(writer, GetRowKeyPrefix() + item.Tooltip, tw, th);
                WriteSizePair(writer, GetRowStyleName(), ColumnFillMode, tableWidth, tableHeight);
            }

            // Children are numbered from 0 and linked back to this table. The typed foreach cast
            // throws InvalidCastException if any child is not a TableRowDesigner.
            itemCount = 0;
            foreach (TableRowDesigner item in Children)
            {
                item.SetIndex(itemCount);
                item.SetTable(this);
                itemCount++;
            }

            // Only data-bound tables take the custom row path. Other tables fall through to the
            // base rendering.
            if (HasDataMode())
            {
                // Without a table path no rows are rendered, only the btkm message.
                if (TableBinding == null || string.IsNullOrEmpty(TableBinding.GetPath()))
                {
                    WriteMessage(writer, ResourceKeys.btkm());
                    return;
                }

                string tableName = TableBinding.GetPath();
                // At least two children are needed. Child 0 is rendered unchanged, and child 1 is
                // the first data row.
                if (Children.Count <= 1)
                {
                    WriteMessage(writer, ResourceKeys.btkt());
                    return;
                }
                else
                {
                    Children[0].RenderTo(writer);

                    // The as casts yield null on a type mismatch, which is why each branch below
                    // tests firstItem before using it.
                    TableRowDesigner firstItem = Children[1] as TableRowDesigner;

                    TableRowDesigner secondItem = null;
                    if (Children.Count > 2) secondItem = Children[2] as TableRowDesigner;

                    TableRowDesigner lastItem = Children[Children.Count - 1] as TableRowDesigner;

                    // The awyy path needs rows of type amcn then ajxh. It wraps them in lines
                    // built from the table path, and loads the first row's script from the start
                    // text plus btkp. The second row gets bjpk appended to its attributes.
                    if (BindType == ResourceKeys.awyy() && firstItem != null && firstItem.RowType == ResourceKeys.amcn()
                        && secondItem != null && secondItem.RowType == ResourceKeys.ajxh()
                        )
                    {
                        if (string.IsNullOrEmpty(GetStartText()))
                        {
                            WriteMessage(writer, ResourceKeys.btkn());
                            return;
                        }
                        writer.CurrentWriter().WriteLine();
                        writer.CurrentWriter().WriteString(ResourceKeys.btko() + tableName + ResourceKeys.ayte());
                        writer.CurrentWriter().WriteLine();
                        firstItem.Binding.LoadScript(GetStartText() + ResourceKeys.btkp());
                        firstItem.RenderTo(writer);

                        secondItem.ExtraAttributes = secondItem.ExtraAttributes + ResourceKeys.bjpk();
                        secondItem.RenderTo(writer);

                        writer.CurrentWriter().WriteLine();
                        writer.CurrentWriter().WriteString(ResourceKeys.axiv());
                        writer.CurrentWriter().WriteLine();
                    }
                    else if (BindType == ResourceKeys.btin() && firstItem != null)
                    {
                        firstItem.ExtraAttributes = firstItem.ExtraAttributes + ResourceKeys.btkq() + tableName + ResourceKeys.azgj();
                        firstItem.RenderTo(writer);
                    }
                    else if (!IsSelectMode() && firstItem != null && firstItem.RowType == ResourceKeys.ajxh())
                    {
                        if (IsKindSecondary())
                        {
                            firstItem.ExtraAttributes = firstItem.ExtraAttributes + ResourceKeys.btkq() + tableName + ResourceKeys.azgj();
                            firstItem.RenderTo(writer);
                        }
                        else
                        {
                            ContainerModel2 model = new ContainerModel2();
                            model.Children.Add(firstItem);

                            string varName = ResourceKeys.btkr() + firstItem.Order.ToString();

                            int blockId = 0;

                            writer.RenderScopedHashes(model, varName, TableBinding, null, ref blockId);
                        }
                    }
                    else
                    {
                        // Any other combination of bind type and row types renders only the btks
                        // message.
                        WriteMessage(writer, ResourceKeys.btks());
                    }

                    // In data mode this method renders only child 0, the first one or two data
                    // rows and, when its type is awzl, the last child. Any other children are not
                    // rendered here.
                    if (lastItem.RowType == ResourceKeys.awzl()) lastItem.RenderTo(writer);
                }
            }
            else { base.OnRenderBefore(writer); }
        }

        /// <summary>
        /// 获取实例化表格的Model代码
        /// </summary>
        internal static TableDesigner FindDesigner()
        {
            // Creates the table model through the shared registry. The as cast gives null if the
            // registry returns a different type.
            return ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.tableDesigner) as TableDesigner;
        }

        /// <summary>
        /// Reads the child array stored under awke straight into Children through ParseModelList.
        /// </summary>
        internal override void ReadChildren(JObject json, PreCompileWrapper wrapper)
        {
            JToken attribute = json.GetValue(ResourceKeys.awke());
            ParseModelList(Children, attribute, wrapper, false);
        }
    }
}
