/*
 * Defines three report-template records, one each for chart settings, a template field and a field
 * grouping, each built on a shared model base and able to copy itself to and from key/value
 * stores. Each type reads its values from an IGetData source in ReadData and writes the same
 * values under the same keys to an ISetData target in WriteData, calling the base class first in
 * both. SysReportField also has static helpers that look fields up by SerialNo, project matching
 * fields into column-name lists or ZmHash query entries, and turn whole field lists into JSON text
 * and back. ParseJson builds each field by calling ReadData on a parsed hash, and ToJson fills
 * each hash by calling WriteData, so the two are paired through those two methods.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using Storage;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using ResourceKeys = Core2.ResourceKeys;

namespace QuanoTec.Sys.Model {

    /// <summary>
    /// 系统报表图表信息 - 数据模型类
    /// </summary>
    [Serializable]
    [XmlRootAttribute("SysReportChart")]
    public class SysReportChart : BasicModelBase
    {
        /// <summary>
        /// Backing fields for the properties below. Strings start as null and ints as 0 until
        /// ReadData or a setter assigns them.
        /// </summary>
        private string _chartTitle;
        private string _chartSubtitle;
        private int _chartLeft;
        private int _chartHeight;
        private string _xAxisTitle;
        private string _yAxisTitle;
        private string _xAxisField;
        private string _yAxisField;
        private string _seriesField;
        private string _seriesColor;
        private string _legendPosition;
        private string _labelField;
        private string _tooltipFormat;
        private string _colorScheme;
        private string _backgroundColor;
        private string _gridLines;
        private string _chartTheme;
        private string _chartType;
        private string _dataSource;
        private string _sortField;
        private string _sortDirection;
        private string _filterExpression;
        private string _aggregateMode;
        private string _aggregateField;
        private string _captionText;
        private string _footerText;
        private string _notesText;
        private string _extraText;
        private int _sequenceNo;

        #region 数据读写
        /// <summary>
        /// Copies every chart setting from the source after the base class has read its own values.
        /// Each key here must match the key used for the same property in WriteData, or a
        /// write-then-read round trip drops that value.
        /// </summary>
        internal override void ReadData(IGetData c)
        {
            base.ReadData(c);
            ChartTitle = c.GetStringValue(ResourceKeys.aqnd());
            ChartSubtitle = c.GetStringValue(ResourceKeys.bgjj());
            // The two int settings are read with GetIntValue and all other settings with
            // GetStringValue, matching the declared property types.
            ChartLeft = c.GetIntValue(ResourceKeys.bgjl());
            ChartHeight = c.GetIntValue(ResourceKeys.bgjn());
            XAxisTitle = c.GetStringValue(ResourceKeys.bgjp());
            YAxisTitle = c.GetStringValue(ResourceKeys.bgjr());
            XAxisField = c.GetStringValue(ResourceKeys.bgjt());
            YAxisField = c.GetStringValue(ResourceKeys.bgjv());
            SeriesField = c.GetStringValue(ResourceKeys.bgjx());
            SeriesColor = c.GetStringValue(ResourceKeys.bgjz());
            LegendPosition = c.GetStringValue(ResourceKeys.bgkb());
            LabelField = c.GetStringValue(ResourceKeys.bgkd());
            TooltipFormat = c.GetStringValue(ResourceKeys.bgkf());
            ColorScheme = c.GetStringValue(ResourceKeys.bgkh());
            BackgroundColor = c.GetStringValue(ResourceKeys.bgkj());
            GridLines = c.GetStringValue(ResourceKeys.bgkl());
            ChartTheme = c.GetStringValue(ResourceKeys.bgkn());
            ChartType = c.GetStringValue(ResourceKeys.bgkp());
            DataSource = c.GetStringValue(ResourceKeys.bgkr());
            SortField = c.GetStringValue(ResourceKeys.bgkt());
            SortDirection = c.GetStringValue(ResourceKeys.bgkv());
            FilterExpression = c.GetStringValue(ResourceKeys.bgkx());
            AggregateMode = c.GetStringValue(ResourceKeys.bgkz());
            AggregateField = c.GetStringValue(ResourceKeys.bglb());
            CaptionText = c.GetStringValue(ResourceKeys.bgld());
            FooterText = c.GetStringValue(ResourceKeys.bglf());
            NotesText = c.GetStringValue(ResourceKeys.bglh());
            ExtraText = c.GetStringValue(ResourceKeys.bjda());
            SequenceNo = c.GetIntValue(ResourceKeys.bjdb());
        }
        /// <summary>
        /// Mirror of ReadData: base values first, then each setting under the same key ReadData
        /// reads it from.
        /// </summary>
        internal override void WriteData(ISetData c)
        {
            base.WriteData(c);
            c.SetValue(ResourceKeys.aqnd(), ChartTitle);
            c.SetValue(ResourceKeys.bgjj(), ChartSubtitle);
            c.SetValue(ResourceKeys.bgjl(), ChartLeft);
            c.SetValue(ResourceKeys.bgjn(), ChartHeight);
            c.SetValue(ResourceKeys.bgjp(), XAxisTitle);
            c.SetValue(ResourceKeys.bgjr(), YAxisTitle);
            c.SetValue(ResourceKeys.bgjt(), XAxisField);
            c.SetValue(ResourceKeys.bgjv(), YAxisField);
            c.SetValue(ResourceKeys.bgjx(), SeriesField);
            c.SetValue(ResourceKeys.bgjz(), SeriesColor);
            c.SetValue(ResourceKeys.bgkb(), LegendPosition);
            c.SetValue(ResourceKeys.bgkd(), LabelField);
            c.SetValue(ResourceKeys.bgkf(), TooltipFormat);
            c.SetValue(ResourceKeys.bgkh(), ColorScheme);
            c.SetValue(ResourceKeys.bgkj(), BackgroundColor);
            c.SetValue(ResourceKeys.bgkl(), GridLines);
            c.SetValue(ResourceKeys.bgkn(), ChartTheme);
            c.SetValue(ResourceKeys.bgkp(), ChartType);
            c.SetValue(ResourceKeys.bgkr(), DataSource);
            c.SetValue(ResourceKeys.bgkt(), SortField);
            c.SetValue(ResourceKeys.bgkv(), SortDirection);
            c.SetValue(ResourceKeys.bgkx(), FilterExpression);
            c.SetValue(ResourceKeys.bgkz(), AggregateMode);
            c.SetValue(ResourceKeys.bglb(), AggregateField);
            c.SetValue(ResourceKeys.bgld(), CaptionText);
            c.SetValue(ResourceKeys.bglf(), FooterText);
            c.SetValue(ResourceKeys.bglh(), NotesText);
            c.SetValue(ResourceKeys.bjda(), ExtraText);
            c.SetValue(ResourceKeys.bjdb(), SequenceNo);
        }
        #endregion
        #region 属性声明
        /// <summary>
        /// Every property in this class stores the value exactly as given, with no trimming or null
        /// conversion. Whitespace and empty strings therefore survive a round trip unchanged,
        /// unlike the string properties of SysReportField.
        /// </summary>
        [XmlAttributeAttribute]
        internal string ChartTitle
        {
            get { return _chartTitle; }
            set
            {
                _chartTitle = value;
            }
        }

        [XmlAttributeAttribute]
        internal string ChartSubtitle
        {
            get { return _chartSubtitle; }
            set
            {
                _chartSubtitle = value;
            }
        }

        [XmlAttributeAttribute]
        internal int ChartLeft
        {
            get { return _chartLeft; }
            set
            {
                _chartLeft = value;
            }
        }

        [XmlAttributeAttribute]
        internal int ChartHeight
        {
            get { return _chartHeight; }
            set
            {
                _chartHeight = value;
            }
        }

        [XmlAttributeAttribute]
        internal string XAxisTitle
        {
            get { return _xAxisTitle; }
            set
            {
                _xAxisTitle = value;
            }
        }

        [XmlAttributeAttribute]
        internal string YAxisTitle
        {
            get { return _yAxisTitle; }
            set
            {
                _yAxisTitle = value;
            }
        }

        [XmlAttributeAttribute]
        internal string XAxisField
        {
            get { return _xAxisField; }
            set
            {
                _xAxisField = value;
            }
        }

        [XmlAttributeAttribute]
        internal string YAxisField
        {
            get { return _yAxisField; }
            set
            {
                _yAxisField = value;
            }
        }

        [XmlAttributeAttribute]
        internal string SeriesField
        {
            get { return _seriesField; }
            set
            {
                _seriesField = value;
            }
        }

        [XmlAttributeAttribute]
        internal string SeriesColor
        {
            get { return _seriesColor; }
            set
            {
                _seriesColor = value;
            }
        }

        [XmlAttributeAttribute]
        internal string LegendPosition
        {
            get { return _legendPosition; }
            set
            {
                _legendPosition = value;
            }
        }

        [XmlAttributeAttribute]
        internal string LabelField
        {
            get { return _labelField; }
            set
            {
                _labelField = value;
            }
        }

        [XmlAttributeAttribute]
        internal string TooltipFormat
        {
            get { return _tooltipFormat; }
            set
            {
                _tooltipFormat = value;
            }
        }

        [XmlAttributeAttribute]
        internal string ColorScheme
        {
            get { return _colorScheme; }
            set
            {
                _colorScheme = value;
            }
        }

        [XmlAttributeAttribute]
        internal string BackgroundColor
        {
            get { return _backgroundColor; }
            set
            {
                _backgroundColor = value;
            }
        }

        [XmlAttributeAttribute]
        internal string GridLines
        {
            get { return _gridLines; }
            set
            {
                _gridLines = value;
            }
        }

        [XmlAttributeAttribute]
        internal string ChartTheme
        {
            get { return _chartTheme; }
            set
            {
                _chartTheme = value;
            }
        }

        [XmlAttributeAttribute]
        internal string ChartType
        {
            get { return _chartType; }
            set
            {
                _chartType = value;
            }
        }

        [XmlAttributeAttribute]
        internal string DataSource
        {
            get { return _dataSource; }
            set
            {
                _dataSource = value;
            }
        }

        [XmlAttributeAttribute]
        internal string SortField
        {
            get { return _sortField; }
            set
            {
                _sortField = value;
            }
        }

        [XmlAttributeAttribute]
        internal string SortDirection
        {
            get { return _sortDirection; }
            set
            {
                _sortDirection = value;
            }
        }

        [XmlAttributeAttribute]
        internal string FilterExpression
        {
            get { return _filterExpression; }
            set
            {
                _filterExpression = value;
            }
        }

        [XmlAttributeAttribute]
        internal string AggregateMode
        {
            get { return _aggregateMode; }
            set
            {
                _aggregateMode = value;
            }
        }

        [XmlAttributeAttribute]
        internal string AggregateField
        {
            get { return _aggregateField; }
            set
            {
                _aggregateField = value;
            }
        }

        [XmlAttributeAttribute]
        internal string CaptionText
        {
            get { return _captionText; }
            set
            {
                _captionText = value;
            }
        }

        [XmlAttributeAttribute]
        internal string FooterText
        {
            get { return _footerText; }
            set
            {
                _footerText = value;
            }
        }

        [XmlAttributeAttribute]
        internal string NotesText
        {
            get { return _notesText; }
            set
            {
                _notesText = value;
            }
        }

        [XmlAttributeAttribute]
        internal string ExtraText
        {
            get { return _extraText; }
            set
            {
                _extraText = value;
            }
        }

        /// <summary>
        /// SequenceNo is the second int setting; like ChartLeft and ChartHeight it is 0 when never
        /// assigned.
        /// </summary>
        [XmlAttributeAttribute]
        internal int SequenceNo
        {
            get { return _sequenceNo; }
            set
            {
                _sequenceNo = value;
            }
        }
        #endregion
    }
    /// <summary>
    /// 系统报表模板-字段信息 - 数据模型类
    /// </summary>
    [Serializable]
    [XmlRootAttribute("SysReportField")]
    public class SysReportField : ReportFormFieldModel
    {
        /// <summary>
        /// Backing fields for the field model. The string fields only receive values that have
        /// passed through EscapeHelper.TrimOrNull in the property setters, the bool fields start
        /// false, and _width starts at 0.
        /// </summary>
        private string _columnName;
        private string _columnTitle;
        private string _dataType2;
        private string _displayFormat;
        private string _category;
        private string _groupName;
        private string _description;
        private bool _isVisible;
        private bool _quickSearch;
        private string _hintText;
        private bool _isRequired;
        private string _defaultValue;
        private string _minValue;
        private string _maxValue;
        private string _unitText;
        private string _codeText;
        private string _formulaText;
        private string _sortOrder;
        private string _placeholderText;
        private string _maskText;
        private string _patternText;
        private string _remarkText;
        private string _sourceText;
        private int _width;

        #region 数据读写
        /// <summary>
        /// Reads the base values first, then each field setting. Assignments go through the
        /// property setters, so every string read here is passed through EscapeHelper.TrimOrNull
        /// before it is stored.
        /// </summary>
        internal override void ReadData(IGetData c)
        {
            base.ReadData(c);
            this.ColumnName = c.GetStringValue(ResourceKeys.brjc());
            this.ColumnTitle = c.GetStringValue(ResourceKeys.brjd());
            DataType2 = c.GetStringValue(ResourceKeys.brjb());
            DisplayFormat = c.GetStringValue(ResourceKeys.brja());
            Category = c.GetStringValue(ResourceKeys.briz());
            GroupName = c.GetStringValue(ResourceKeys.bjcx());
            Description = c.GetStringValue(ResourceKeys.bfdz());
            // IsVisible, QuickSearch and IsRequired are the only values read as booleans; every
            // other setting except Width is read as a string.
            IsVisible = c.GetBoolValue(ResourceKeys.bqrg());
            QuickSearch = c.GetBoolValue(ResourceKeys.ammy());
            HintText = c.GetStringValue(ResourceKeys.brit());
            IsRequired = c.GetBoolValue(ResourceKeys.briw());
            DefaultValue = c.GetStringValue(ResourceKeys.briu());
            MinValue = c.GetStringValue(ResourceKeys.brix());
            MaxValue = c.GetStringValue(ResourceKeys.briy());
            UnitText = c.GetStringValue(ResourceKeys.briv());
            CodeText = c.GetStringValue(ResourceKeys.aqnd());
            FormulaText = c.GetStringValue(ResourceKeys.brir());
            SortOrder = c.GetStringValue(ResourceKeys.briq());
            PlaceholderText = c.GetStringValue(ResourceKeys.brio());
            MaskText = c.GetStringValue(ResourceKeys.brip());
            PatternText = c.GetStringValue(ResourceKeys.bris());
            this.RemarkText = c.GetStringValue(ResourceKeys.brim());
            SourceText = c.GetStringValue(ResourceKeys.brin());
            // Width is the only int setting, and it is also one of the values FieldToBusinessHash
            // copies out.
            Width = c.GetIntValue(ResourceKeys.bghw());
        }
        /// <summary>
        /// Writes the same keys ReadData reads, in the same order, so a hash produced here can be
        /// fed back through ReadData. ToJson and ParseJson depend on this pairing.
        /// </summary>
        internal override void WriteData(ISetData c)
        {

            // The base class writes its own values before the field-specific keys are added.
            base.WriteData(c);
            c.SetValue(ResourceKeys.brjc(), this.ColumnName);
            c.SetValue(ResourceKeys.brjd(), this.ColumnTitle);
            c.SetValue(ResourceKeys.brjb(), DataType2);
            c.SetValue(ResourceKeys.brja(), DisplayFormat);
            c.SetValue(ResourceKeys.briz(), Category);
            c.SetValue(ResourceKeys.bjcx(), GroupName);
            c.SetValue(ResourceKeys.bfdz(), Description);
            c.SetValue(ResourceKeys.bqrg(), IsVisible);
            c.SetValue(ResourceKeys.ammy(), QuickSearch);
            c.SetValue(ResourceKeys.brit(), HintText);
            c.SetValue(ResourceKeys.briw(), IsRequired);
            c.SetValue(ResourceKeys.briu(), DefaultValue);
            c.SetValue(ResourceKeys.brix(), MinValue);
            c.SetValue(ResourceKeys.briy(), MaxValue);
            c.SetValue(ResourceKeys.briv(), UnitText);
            c.SetValue(ResourceKeys.aqnd(), CodeText);
            c.SetValue(ResourceKeys.brir(), FormulaText);
            c.SetValue(ResourceKeys.briq(), SortOrder);
            c.SetValue(ResourceKeys.brio(), PlaceholderText);
            c.SetValue(ResourceKeys.brip(), MaskText);
            c.SetValue(ResourceKeys.bris(), PatternText);
            c.SetValue(ResourceKeys.brim(), this.RemarkText);
            c.SetValue(ResourceKeys.brin(), SourceText);
            c.SetValue(ResourceKeys.bghw(), Width);
        }
        #endregion



        #region 扩展属性
        /// <summary>
        /// Public and stored as given. Besides Read/WriteData it is also copied into the hash built
        /// by FieldToBusinessHash.
        /// </summary>
        [XmlAttributeAttribute]
        public int Width
        {
            get { return _width; }
            set
            {
                _width = value;
            }
        }

        // 查询设置：类型、默认值、校验、输入模板
        internal int SearchType { get; set; }
        /// <summary>
        /// SearchDefaultType, SearchValidate, SearchInputTemplate and SearchType above are not
        /// handled by ReadData or WriteData. A list passed through ToJson and then ParseJson comes
        /// back with these at 0 or null.
        /// </summary>
        internal string SearchDefaultType { get; set; }
        internal string SearchValidate { get; set; }
        internal string SearchInputTemplate { get; set; }
        #endregion



        #region 属性声明
        /// <summary>
        /// Each string property in this region passes its value through EscapeHelper.TrimOrNull
        /// before storing it, so reads see only the helper's result. The bool properties store
        /// values as given.
        /// </summary>
        [XmlAttributeAttribute]
        internal string ColumnName
        {
            get { return _columnName; }
            set
            {
                _columnName = EscapeHelper.TrimOrNull(value);
            }
        }

        [XmlAttributeAttribute]
        internal string ColumnTitle
        {
            get { return _columnTitle; }
            set
            {
                _columnTitle = EscapeHelper.TrimOrNull(value);
            }
        }

        [XmlAttributeAttribute]
        internal string DataType2
        {
            get { return _dataType2; }
            set
            {
                _dataType2 = EscapeHelper.TrimOrNull(value);
            }
        }

        [XmlAttributeAttribute]
        internal string DisplayFormat
        {
            get { return _displayFormat; }
            set
            {
                _displayFormat = EscapeHelper.TrimOrNull(value);
            }
        }

        [XmlAttributeAttribute]
        internal string Category
        {
            get { return _category; }
            set
            {
                _category = EscapeHelper.TrimOrNull(value);
            }
        }

        [XmlAttributeAttribute]
        internal string GroupName
        {
            get { return _groupName; }
            set
            {
                _groupName = EscapeHelper.TrimOrNull(value);
            }
        }

        [XmlAttributeAttribute]
        internal string Description
        {
            get { return _description; }
            set
            {
                _description = EscapeHelper.TrimOrNull(value);
            }
        }

        /// <summary>
        /// Bool setters keep the value unchanged; a source missing this key yields whatever
        /// GetBoolValue returns for it.
        /// </summary>
        [XmlAttributeAttribute]
        internal bool IsVisible
        {
            get { return _isVisible; }
            set
            {
                _isVisible = value;
            }
        }

        /// <summary>
        /// Public, unlike most properties here, and serialized by ReadData/WriteData like the
        /// others.
        /// </summary>
        [XmlAttributeAttribute]
        public bool QuickSearch
        {
            get { return _quickSearch; }
            set
            {
                _quickSearch = value;
            }
        }

        [XmlAttributeAttribute]
        internal string HintText
        {
            get { return _hintText; }
            set
            {
                _hintText = EscapeHelper.TrimOrNull(value);
            }
        }

        [XmlAttributeAttribute]
        internal bool IsRequired
        {
            get { return _isRequired; }
            set
            {
                _isRequired = value;
            }
        }

        [XmlAttributeAttribute]
        internal string DefaultValue
        {
            get { return _defaultValue; }
            set
            {
                _defaultValue = EscapeHelper.TrimOrNull(value);
            }
        }

        [XmlAttributeAttribute]
        internal string MinValue
        {
            get { return _minValue; }
            set
            {
                _minValue = EscapeHelper.TrimOrNull(value);
            }
        }

        [XmlAttributeAttribute]
        internal string MaxValue
        {
            get { return _maxValue; }
            set
            {
                _maxValue = EscapeHelper.TrimOrNull(value);
            }
        }

        [XmlAttributeAttribute]
        internal string UnitText
        {
            get { return _unitText; }
            set
            {
                _unitText = EscapeHelper.TrimOrNull(value);
            }
        }

        /// <summary>
        /// Read and written by Read/WriteData under its own key like the other string settings.
        /// </summary>
        [XmlAttributeAttribute]
        internal string CodeText
        {
            get { return _codeText; }
            set
            {
                _codeText = EscapeHelper.TrimOrNull(value);
            }
        }

        [XmlAttributeAttribute]
        internal string FormulaText
        {
            get { return _formulaText; }
            set
            {
                _formulaText = EscapeHelper.TrimOrNull(value);
            }
        }

        [XmlAttributeAttribute]
        internal string SortOrder
        {
            get { return _sortOrder; }
            set
            {
                _sortOrder = EscapeHelper.TrimOrNull(value);
            }
        }

        [XmlAttributeAttribute]
        internal string PlaceholderText
        {
            get { return _placeholderText; }
            set
            {
                _placeholderText = EscapeHelper.TrimOrNull(value);
            }
        }

        [XmlAttributeAttribute]
        internal string MaskText
        {
            get { return _maskText; }
            set
            {
                _maskText = EscapeHelper.TrimOrNull(value);
            }
        }

        [XmlAttributeAttribute]
        internal string PatternText
        {
            get { return _patternText; }
            set
            {
                _patternText = EscapeHelper.TrimOrNull(value);
            }
        }

        /// <summary>
        /// Set through this.RemarkText in Read/WriteData; the explicit this makes no difference to
        /// which property is used.
        /// </summary>
        [XmlAttributeAttribute]
        internal string RemarkText
        {
            get { return _remarkText; }
            set
            {
                _remarkText = EscapeHelper.TrimOrNull(value);
            }
        }

        [XmlAttributeAttribute]
        internal string SourceText
        {
            get { return _sourceText; }
            set
            {
                _sourceText = EscapeHelper.TrimOrNull(value);
            }
        }
        #endregion

        /// <summary>
        /// Computed on every read from ResourceKeys.akjf(). It has no backing field or setter and
        /// is not part of ReadData or WriteData.
        /// </summary>
        public string store
        {
            get { return ResourceKeys.akjf(); }
        }



        #region 扩展方法



        /// <summary>
        /// 根据SNO在字段列表中查找模型，没有找到，则返回null
        /// </summary>
        internal static SysReportField FindByNo(List<SysReportField> c, string e)
        {
            // Linear scan in list order. The first field whose SerialNo equals e by string
            // equality is returned, so duplicates after it are never reached. A null list c makes
            // the foreach throw NullReferenceException.
            foreach (SysReportField l in c)
            {
                if (l.SerialNo == e)
                    return l;
            }

            // Reached on an empty list or when no SerialNo matches, including when e is null and
            // no field has a null SerialNo.
            return null;
        }

        /// <summary>
        /// 根据字段的唯一值列表，在列表模型中查找对应的列名List
        /// </summary>
        internal static List<string> ColumnNamesOf(List<SysReportField> c, List<string> e)
        {
            // Output follows the order of e, not the order of the field list.
            List<string> i = new List<string>();
            foreach (string n in e)
            {
                // Each lookup is a full FindByNo scan, so the cost grows with the length of e
                // times the number of fields.
                SysReportField o = FindByNo(c, n);
                // Serial numbers with no matching field are skipped silently, and a serial number
                // repeated in e is added again. Example: fields with SerialNo "3" only and e =
                // ["3","9","3"] give a list holding that field's CamelCaseName twice.
                if (o != null)
                    i.Add(o.CamelCaseName);
            }
            return i;
        }

        internal static string JoinNames(List<string> c)
        {
            // A null or empty list short-circuits to ResourceKeys.ahpr() without calling
            // string.Join.
            if (c == null || c.Count < 1)
            {
                return ResourceKeys.ahpr();
            }

            // Names are joined with the ResourceKeys.ahty() separator, and the whole result is
            // wrapped with ResourceKeys.aiyr() at both ends. Example: ["a","b"] gives aiyr + "a" +
            // ahty + "b" + aiyr. A single name gives aiyr + name + aiyr.
            return ResourceKeys.aiyr() + string.Join(ResourceKeys.ahty(), c) + ResourceKeys.aiyr();
        }

        /// <summary>
        /// 将<see cref="SysReportField"/>转换为ZmHashList
        /// </summary>
        internal static ZmHashList BusinessHashesOf(List<SysReportField> c, List<string> e)
        {
            // Same walk as ColumnNamesOf, but each match becomes a ZmHash from FieldToBusinessHash
            // instead of a column name.
            ZmHashList i = new ZmHashList();
            foreach (string n in e)
            {
                SysReportField o = FindByNo(c, n);
                // Unmatched serial numbers add nothing, so the result can be shorter than e;
                // repeated serial numbers add repeated entries.
                if(o != null)
                    i.Add(FieldToBusinessHash(o));
            }
            return i;
        }

        /// <summary>
        /// 转换formField为业务模块需要的查询字段
        /// </summary>
        /// <param name="field">当前模型</param>
        /// <returns></returns>
        public static ZmHash FieldToBusinessHash(SysReportField field)
        {
            // The hash holds five entries: the field's SerialNo, CamelCaseName, Alias and Width,
            // plus the constant ResourceKeys.ajtx() under ResourceKeys.ahqd(), which is the same
            // for every field. A null field throws NullReferenceException on the first property
            // read.
            return new ZmHash
            {
                { ResourceKeys.akhd(), field.SerialNo }
                ,{ ResourceKeys.ajsv(), field.CamelCaseName }
                ,{ ResourceKeys.ajwu(), field.Alias }
                ,{ ResourceKeys.akej(), field.Width }
                ,{ ResourceKeys.ahqd(), ResourceKeys.ajtx() }
            };
        }

        /// <summary>
        /// 将Json字符串反序列化为列表数据
        /// </summary>
        /// <param name="c">Json字符串</param>
        /// <returns></returns>
        internal static List<SysReportField> ParseJson(string c)
        {
            // Always returns a list, never null. Input that is not parsed produces an empty list.
            List<SysReportField> e = new List<SysReportField>();
            // Null, empty, or any text without a '}' character skips parsing entirely. Example:
            // "[]" contains no '}' and yields an empty list without calling JsonHelper.
            if (!string.IsNullOrEmpty(c) && c.Contains('}'))
            {
                // Each parsed hash becomes one new field, in the order the parser returns them.
                // Values pass through ReadData, so string settings are run through TrimOrNull, and
                // the Search* properties stay unset.
                foreach (ZmHash h in JsonHelper.ParseHashList(c))
                {
                    SysReportField field = new SysReportField();
                    field.ReadData(h);
                    e.Add(field);
                }
            }

            return e;
        }

        /// <summary>
        /// 将列表序列化为Json字符串
        /// </summary>
        internal static string ToJson(List<SysReportField> c)
        {
            // A null or empty list returns ResourceKeys.ahpr() rather than serialized output of an
            // empty hash list.
            if (c == null || c.Count < 1)
            {
                return ResourceKeys.ahpr();
            }

            ZmHashList lst = new ZmHashList();
            foreach (SysReportField field in c)
            {
                // A fresh hash per field, filled by WriteData with the base values plus every key
                // ReadData reads. This is what lets ParseJson rebuild the list.
                ZmHash h = new ZmHash();
                field.WriteData(h);
                lst.Add(h);
            }

            // The hashes are serialized in list order, so ParseJson returns fields in the same
            // order.
            return JsonHelper.HashListToJson(lst);
        }
        #endregion
    }
    /// <summary>
    /// 系统报表模板-字段分组 - 数据模型类
    /// </summary>
    [Serializable]
    [XmlRootAttribute("SysReportGroupBy")]
    public class SysReportGroupBy : BasicModelBase
    {
        /// <summary>
        /// Backing fields; they only receive values that have passed through TextHelper.TrimOrNull
        /// in the setters.
        /// </summary>
        private string _groupCode;
        private string _groupSortCode;

        #region 数据读写
        /// <summary>
        /// Reads base values, then the two group codes; the setters run each through
        /// TextHelper.TrimOrNull.
        /// </summary>
        internal override void ReadData(IGetData c)
        {
            base.ReadData(c);
            GroupCode = c.GetStringValue(ResourceKeys.akrn());
            GroupSortCode = c.GetStringValue(ResourceKeys.aqnd());
        }
        /// <summary>
        /// Writes the same two keys ReadData reads, after the base values.
        /// </summary>
        internal override void WriteData(ISetData c)
        {
            base.WriteData(c);
            c.SetValue(ResourceKeys.akrn(), GroupCode);
            c.SetValue(ResourceKeys.aqnd(), GroupSortCode);
        }
        #endregion



        /// <summary>
        /// Not read or written by ReadData or WriteData, so it is null after loading until a caller
        /// assigns it.
        /// </summary>
        public SysReportField Field { get; set; }



        #region 属性声明
        /// <summary>
        /// Both string properties here use TextHelper.TrimOrNull, not the EscapeHelper.TrimOrNull
        /// used by SysReportField.
        /// </summary>
        [XmlAttributeAttribute]
        internal string GroupCode
        {
            get { return _groupCode; }
            set
            {
                _groupCode = TextHelper.TrimOrNull(value);
            }
        }

        [XmlAttributeAttribute]
        internal string GroupSortCode
        {
            get { return _groupSortCode; }
            set
            {
                _groupSortCode = TextHelper.TrimOrNull(value);
            }
        }
        #endregion
    }


}
