/*
 * Serializable settings for a list page, built on PageModelBase. Dozens of display and behaviour
 * values sit in private fields behind Get/Set methods, alongside a ViewCode that selects the kind
 * of view. ReadData and WriteData first let the base class move its own data, then copy every
 * setting to or from IGetData/ISetData under matching Core2.ResourceKeys keys. The Is* properties
 * and ListViewType are views over ViewCode. AttachSourceMapping and AttachDataSourceFields
 * reinterpret the sort and filter strings as JSON for view code 35.
 */
using System;
using System.Collections.Generic;
using QuanoTec.Util.Com;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;

namespace QuanoTec.Sys.Model
{
    [Serializable]
    public class ListModelBase : PageModelBase
    {
        /// <summary>
        /// These fields reach storage only through ReadData and WriteData. A new setting needs a
        /// line in both methods under the same key, or its value is lost on a save and reload.
        /// </summary>
        private int _layout;
        private string _title;
        private string _caption;
        private string _filter;
        private string _sort;
        private string _groupBy;
        private string _summary;
        private string _template;
        private string _script;
        private int _rows;
        private string _header;
        private string _footer;
        private string _style;
        private int _position;
        private string _url;
        private string _target;
        private string _formula;
        private string _tooltip;
        private int _scriptMode;
        private string _validateScript;
        private string _readOnlyFilter;
        private int _paging;
        /// <summary>
        /// Keeps its previous value, initially the enum's zero value, whenever ReadData cannot read
        /// a valid entry, because it is assigned only after TryReadEnum succeeds.
        /// </summary>
        private ListCommonMutiSelectType _multiSelectMode;
        private string _selectedValues;
        private string _displayFormat;
        private string _group;
        private string _extra;
        private int _columns;
        private int _height;
        private int _order;
        private int _limit;
        private string _category;
        private string _footnote;

        /// <summary>
        /// 列表视图类型 = [
        ///     0 = 普通表格视图,
        ///     1 = 组卡式(视图?),
        ///     2 = 组卡式(表格?)
        ///     15 = 树视图
        ///     16 = 分组树
        ///     27 = 透视表
        ///     29 = 日历视图
        ///     33 = 分类视图
        ///     ]
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        internal int ViewCode{get;set; }

        /// <summary>
        /// The accessors below store and return values as given, with no range or null checks.
        /// </summary>
        internal int GetLayout() { return _layout; }
        internal void SetLayout(int value) { _layout = value; }

        internal string GetTitle() { return _title; }
        internal void SetTitle(string value) { _title = value; }

        internal string GetCaption() { return _caption; }
        internal void SetCaption(string value) { _caption = value; }

        internal string GetFilter() { return _filter; }
        internal void SetFilter(string value) { _filter = value; }

        internal string GetSort() { return _sort; }
        internal void SetSort(string value) { _sort = value; }

        internal string GetGroupBy() { return _groupBy; }
        internal void SetGroupBy(string value) { _groupBy = value; }

        internal string GetSummary() { return _summary; }
        internal void SetSummary(string value) { _summary = value; }

        internal string GetTemplate() { return _template; }
        internal void SetTemplate(string value) { _template = value; }

        internal string GetScript() { return _script; }
        internal void SetScript(string value) { _script = value; }

        internal int GetRows() { return _rows; }
        internal void SetRows(int value) { _rows = value; }

        internal string GetHeader() { return _header; }
        internal void SetHeader(string value) { _header = value; }

        internal string GetFooter() { return _footer; }
        internal void SetFooter(string value) { _footer = value; }

        internal string GetStyle() { return _style; }
        internal void SetStyle(string value) { _style = value; }

        internal int GetPosition() { return _position; }
        internal void SetPosition(int value) { _position = value; }

        internal string GetUrl() { return _url; }
        internal void SetUrl(string value) { _url = value; }

        internal string GetTarget() { return _target; }
        internal void SetTarget(string value) { _target = value; }

        internal string GetFormula() { return _formula; }
        internal void SetFormula(string value) { _formula = value; }

        internal string GetTooltip() { return _tooltip; }
        internal void SetTooltip(string value) { _tooltip = value; }

        internal int GetScriptMode() { return _scriptMode; }
        internal void SetScriptMode(int value) { _scriptMode = value; }

        /// <summary>
        /// Builds a script ready to have another expression appended. With a positive script mode,
        /// a non-empty script comes back wrapped in parentheses and followed by an OR operator; for
        /// example, "a&gt;1" becomes "(a&gt;1)||".
        /// </summary>
        public string JoinVScriptNotPopUp(string orgVScript)
        {
            // Only the sign of the mode matters here, so modes 1 and 5 behave the same.
            if (GetScriptMode() > 0)
            {
                if (!string.IsNullOrEmpty(orgVScript))
                {
                    return "(" + orgVScript +")" + "||";
                }
                // Returns an empty string rather than "()||", so nothing dangles in front of the
                // expression that follows.
                return "";
            }
            else
            {
                // With mode zero or below, the script passes through untouched, so a null input
                // returns null.
                return orgVScript;
            }
        }

        internal string GetValidateScript() { return _validateScript; }
        internal void SetValidateScript(string value) { _validateScript = value; }

        internal string GetReadOnlyFilter() { return _readOnlyFilter; }
        internal void SetReadOnlyFilter(string value) { _readOnlyFilter = value; }

        internal int GetPaging() { return _paging; }
        internal void SetPaging(int value) { _paging = value; }

        internal ListCommonMutiSelectType GetMultiSelectMode() { return _multiSelectMode; }
        internal void SetMultiSelectMode(ListCommonMutiSelectType value) { _multiSelectMode = value; }

        internal string GetSelectedValues() { return _selectedValues; }
        internal void SetSelectedValues(string value) { _selectedValues = value; }

        internal string GetDisplayFormat() { return _displayFormat; }
        internal void SetDisplayFormat(string value) { _displayFormat = value; }

        public string ListPageChangedBegin { get; set; }
        public string ListPageChangedRow { get; set; }
        public string ListPageChangedEnd { get; set; }

        internal string GetGroup() { return _group; }
        internal void SetGroup(string value) { _group = value; }

        internal string GetExtra() { return _extra; }
        internal void SetExtra(string value) { _extra = value; }

        internal int GetColumns() { return _columns; }
        internal void SetColumns(int value) { _columns = value; }

        internal int GetHeight() { return _height; }
        internal void SetHeight(int value) { _height = value; }

        internal int GetOrder() { return _order; }
        internal void SetOrder(int value) { _order = value; }

        internal int GetLimit() { return _limit; }
        internal void SetLimit(int value) { _limit = value; }

        internal string GetCategory() { return _category; }
        internal void SetCategory(string value) { _category = value; }

        internal string GetFootnote() { return _footnote; }
        internal void SetFootnote(string value) { _footnote = value; }

        /// <summary>
        /// Loads base page data first, then every list setting, each under its own resource key.
        /// WriteData writes the same keys, so a key changed here must change there too.
        /// </summary>
        internal override void ReadData(IGetData data)
        {
            base.ReadData(data);

            // ViewCode is read straight into the property; everything the Is* checks and
            // ListViewType report follows from this value.
            ViewCode = data.GetIntValue(Core2.ResourceKeys.bzja());
            SetLayout(data.GetIntValue(Core2.ResourceKeys.bqha()));
            SetTitle(data.GetStringValue(Core2.ResourceKeys.bqhb()));
            SetCaption(data.GetStringValue(Core2.ResourceKeys.bqhc()));
            SetFilter(data.GetStringValue(Core2.ResourceKeys.bqhd()));
            SetSort(data.GetStringValue(Core2.ResourceKeys.bqhe()));
            SetGroupBy(data.GetStringValue(Core2.ResourceKeys.bqhf()));
            SetSummary(data.GetStringValue(Core2.ResourceKeys.bqhg()));
            SetTemplate(data.GetStringValue(Core2.ResourceKeys.bqhh()));
            SetScript(data.GetStringValue(Core2.ResourceKeys.bqhi()));
            SetRows(data.GetIntValue(Core2.ResourceKeys.bqhj()));
            SetHeader(data.GetStringValue(Core2.ResourceKeys.bqhk()));
            SetFooter(data.GetStringValue(Core2.ResourceKeys.bqhl()));
            SetStyle(data.GetStringValue(Core2.ResourceKeys.bqhm()));
            SetPosition(data.GetIntValue(Core2.ResourceKeys.bqkr()));
            SetUrl(data.GetStringValue(Core2.ResourceKeys.bqts()));
            SetTarget(data.GetStringValue(Core2.ResourceKeys.bqtt()));
            SetFormula(data.GetStringValue(Core2.ResourceKeys.bqtu()));
            SetTooltip(data.GetStringValue(Core2.ResourceKeys.bqtv()));
            SetScriptMode(data.GetIntValue(Core2.ResourceKeys.bqtw()));
            SetValidateScript(data.GetStringValue(Core2.ResourceKeys.bqtx()));
            SetReadOnlyFilter(data.GetStringValue(Core2.ResourceKeys.bqty()));
            SetPaging(data.GetIntValue(Core2.ResourceKeys.bqtz()));
            // The mode is set only when TryReadEnum reports success, so a missing or unreadable
            // entry leaves the current mode in place instead of overwriting it.
            ListCommonMutiSelectType selectType;
            if (base.TryReadEnum<ListCommonMutiSelectType>(data, Core2.ResourceKeys.bqua(), out selectType))
            {
                SetMultiSelectMode(selectType);
            }
            SetSelectedValues(data.GetStringValue(Core2.ResourceKeys.bqub()));
            SetDisplayFormat(data.GetStringValue(Core2.ResourceKeys.bquc()));

            // These three are public auto-properties with no Get/Set pair, so they are assigned
            // directly.
            ListPageChangedBegin = data.GetStringValue(Core2.ResourceKeys.bqud());
            ListPageChangedRow = data.GetStringValue(Core2.ResourceKeys.bque());
            ListPageChangedEnd = data.GetStringValue(Core2.ResourceKeys.bquf());

            SetGroup(data.GetStringValue(Core2.ResourceKeys.bqug()));
            SetExtra(data.GetStringValue(Core2.ResourceKeys.bquh()));
            SetColumns(data.GetIntValue(Core2.ResourceKeys.bqui()));
            SetHeight(data.GetIntValue(Core2.ResourceKeys.bqyn()));
            SetOrder(data.GetIntValue(Core2.ResourceKeys.bqyo()));
            SetLimit(data.GetIntValue(Core2.ResourceKeys.bqyp()));
            SetCategory(data.GetStringValue(Core2.ResourceKeys.bqyq()));
            SetFootnote(data.GetStringValue(Core2.ResourceKeys.bqyr()));
        }

        /// <summary>
        /// Writes in the same layout ReadData reads: base data first, then one value per key.
        /// </summary>
        internal override void WriteData(ISetData data)
        {
            base.WriteData(data);

            // ViewCode goes out as a plain integer; ListViewType adds no separate entry.
            data.SetValue(Core2.ResourceKeys.bzja(), ViewCode);
            data.SetValue(Core2.ResourceKeys.bqha(), GetLayout());
            data.SetValue(Core2.ResourceKeys.bqhb(), GetTitle());
            data.SetValue(Core2.ResourceKeys.bqhc(), GetCaption());
            data.SetValue(Core2.ResourceKeys.bqhd(), GetFilter());
            data.SetValue(Core2.ResourceKeys.bqhe(), GetSort());
            data.SetValue(Core2.ResourceKeys.bqhf(), GetGroupBy());
            data.SetValue(Core2.ResourceKeys.bqhg(), GetSummary());
            data.SetValue(Core2.ResourceKeys.bqhh(), GetTemplate());
            data.SetValue(Core2.ResourceKeys.bqhi(), GetScript());
            data.SetValue(Core2.ResourceKeys.bqhj(), GetRows());
            data.SetValue(Core2.ResourceKeys.bqhk(), GetHeader());
            data.SetValue(Core2.ResourceKeys.bqhl(), GetFooter());
            data.SetValue(Core2.ResourceKeys.bqhm(), GetStyle());
            data.SetValue(Core2.ResourceKeys.bqkr(), GetPosition());
            data.SetValue(Core2.ResourceKeys.bqts(), GetUrl());
            data.SetValue(Core2.ResourceKeys.bqtt(), GetTarget());
            data.SetValue(Core2.ResourceKeys.bqtu(), GetFormula());
            data.SetValue(Core2.ResourceKeys.bqtv(), GetTooltip());
            data.SetValue(Core2.ResourceKeys.bqtw(), GetScriptMode());
            data.SetValue(Core2.ResourceKeys.bqtx(), GetValidateScript());
            data.SetValue(Core2.ResourceKeys.bqty(), GetReadOnlyFilter());
            data.SetValue(Core2.ResourceKeys.bqtz(), GetPaging());
            // Goes through the base class's WriteEnum, the counterpart of the TryReadEnum call in
            // ReadData.
            base.WriteEnum(data, Core2.ResourceKeys.bqua(), GetMultiSelectMode());
            data.SetValue(Core2.ResourceKeys.bqub(), GetSelectedValues());
            data.SetValue(Core2.ResourceKeys.bquc(), GetDisplayFormat());

            data.SetValue(Core2.ResourceKeys.bqud(), ListPageChangedBegin);
            data.SetValue(Core2.ResourceKeys.bque(), ListPageChangedRow);
            data.SetValue(Core2.ResourceKeys.bquf(), ListPageChangedEnd);

            data.SetValue(Core2.ResourceKeys.bqug(), GetGroup());
            data.SetValue(Core2.ResourceKeys.bquh(), GetExtra());
            data.SetValue(Core2.ResourceKeys.bqui(), GetColumns());
            data.SetValue(Core2.ResourceKeys.bqyn(), GetHeight());
            data.SetValue(Core2.ResourceKeys.bqyo(), GetOrder());
            data.SetValue(Core2.ResourceKeys.bqyp(), GetLimit());
            data.SetValue(Core2.ResourceKeys.bqyq(), GetCategory());
            data.SetValue(Core2.ResourceKeys.bqyr(), GetFootnote());
        }

        /// <summary>
        /// Maps a mode to a resource string. Modes 0 and 2 have their own entries; every other
        /// value, including 1 and negative numbers, falls back to the ahpr entry that
        /// OperateConditionsInfo also uses as its starting condition text.
        /// </summary>
        internal static string GetStateLabel(int mode)
        {
            if (mode == 0)
            {
                return Core2.ResourceKeys.bzjb();
            } else if (mode == 2)
            {
                return Core2.ResourceKeys.bzjc();
            }else
            {
                return Core2.ResourceKeys.ahpr();
            }
        }

        /// <summary>
        /// 是否树视图
        /// </summary>
        public virtual bool isReportTreeView
        {
            // The only overridable view check here: a derived class may change what counts as a
            // tree view, while the other checks always compare ViewCode with a fixed number.
            get
            {
                return ViewCode == 15;
            }
        }

        /// <summary>
        /// 是否透份表
        /// </summary>
        public bool isReportPivot
        {
            get
            {
                return ViewCode == 27;
            }
        }

        /// <summary>
        /// 是否日历视图
        /// </summary>
        public bool IsCalendarView
        {
            get
            {
                return ViewCode == 29;
            }
        }

        /// <summary>
        /// 是否甘特图
        /// </summary>
        public bool IsGanttView
        {
            get
            {
                return ViewCode == 31;
            }
        }

        /// <summary>
        /// 是否分类视图
        /// </summary>
        public bool IsCategoryView
        {
            get
            {
                return ViewCode == 33;
            }
        }

        /// <summary>
        /// Has no field of its own; it returns the script setting, so SetScript and ReadData change
        /// it.
        /// </summary>
        public string RefPickList => GetScript();

        public bool IsMainSubView
        {
            // AttachSourceMapping returns entries only when this is true.
            get
            {
                return ViewCode == 35;
            }
        }

        /// <summary>
        /// 附加他表格关联视图(可以是多视图也格式支持;[)第n是第几个附加表;/alert=显示什么东西=不能为空,一般都是会有统整列!/caption=多视图标题名字=TabPage标题,/sort=以某列数据分组排序3-4-8...多视图用===隔开,es;/name= split by ';' =附加显示的初信息)	
        /// </summary>
        public ZmHashList AttachSourceMapping
        {
            // Recomputed from the sort string on every read. For any view code other than 35 the
            // result is an empty list. Otherwise the sort string is parsed as a JSON list of
            // hashes, and each hash whose colName matches a field gains a colId holding that
            // field's CamelCaseName and a charch copied from its tableName.
            get
            {
                ZmHashList hl = new ZmHashList();
                if (IsMainSubView)
                {
                    // Replaces the empty list built above; the loop below edits the parsed entries
                    // in place.
                    hl = JsonHelper.ParseHashList(GetSort());
                    foreach (ZmHash zh in hl)
                    {
                        // AttachDataSourceFields is a computed property, so the filter string is
                        // parsed as JSON again for each hash in the loop.
                        SysReportField srf = SysReportField.FindByNo(AttachDataSourceFields, zh.GetStringValue("colName"));
                        if (srf != null)
                        {
                            // Both keys are added only for matched hashes, so an entry whose
                            // colName has no field keeps only its parsed keys.
                            zh.Add("colId", srf.CamelCaseName);
                            zh.Add("charch", zh.GetStringValue("tableName"));
                        }
                    }
                }
                return hl;
            }
        }

        /// <summary>
        /// 附加数据源数据提供栏位
        /// </summary>
        public List<SysReportField> AttachDataSourceFields => SysReportField.ParseJson(GetFilter());

        /// <summary>
        /// 视图展示列表的方式;
        /// </summary>
        public ListViewTypeEnum ListViewType
        {
            // The cast does no range check, so a ViewCode with no named member of ListViewTypeEnum
            // still comes back as that number. The setter stores the enum's integer value in
            // ViewCode.
            get
            {
                return (ListViewTypeEnum)ViewCode;
            }
            set
            {
                ViewCode = (int)value;
            }
        }
    }
}
