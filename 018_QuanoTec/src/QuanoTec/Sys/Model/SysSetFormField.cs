/*
 * Describes one field of a form's configuration: binding and display flags, column, pick-list and
 * related-table numbers, width, value format, HTML attribute text and sort settings. ReadData
 * loads these and WriteData saves them under paired keys, each after ReportFormFieldModel has
 * handled its own data. The first read of Attributes parses Html with HtmlAttributes.Parse and
 * caches the collection, and store derives its text from Currency and that collection. Static
 * helpers find a field in a list by SerialNo or by column number, and BuildHash packs a field's
 * Name and Width into a ZmHash.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Collections.Specialized;
using com.jalvanix.ixritec.appcom.common.framework;
using Core2;
using DataAccess2;
using Storage;

namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 通用模块字段表
    /// </summary>
    [Serializable]
    [XmlRoot("SysSetFormField")]
    public class SysSetFormField : ReportFormFieldModel
    {
        #region Declare

        private string columnSno;
        private string currency;
        private string pickListSno;
        private bool display;
        private FieldSource fieldSource;
        private string formSno;
        private bool globalSearch;
        private string html;
        private bool isColumn;
        private bool isDefultPickList;
        private bool isViewModel;
        private bool quickSearch;
        private string taSno;
        private TagType tagType;
        private string valueFormat;
        private int width;
        private int sortOrder;
        private string sortExpression;
        /// <summary>
        /// Becomes true on the first read of Attributes; after that the cached collection is
        /// returned and Html is not parsed again, even if Html is assigned later or reloaded by
        /// ReadData.
        /// </summary>
        private bool attributesLoaded;
        private NameValueCollection attributes;
        #endregion
        #region QuickBinding
        /// <Summary>
        /// 绑定或别名
        /// </summary>
        public override string BindOrAlias
        {
            // Prefers BindName and falls back to Name when BindName is null or empty, e.g.
            // BindName "" and Name "Qty" gives "Qty".
            get
            {
                if (!string.IsNullOrEmpty(this.BindName))
                {
                    return this.BindName;
                }
                else
                {
                    return Name;
                }
            }
        }
        /// <Summary>
        /// 对应列号
        /// </Summary>
        [XmlAttribute]
        public string ColumnSNO
        {
            get => columnSno;
            // Normalized with TextHelper.TrimOrNull, as are PickListSNO and FormSNO; the other
            // string properties here store their value unchanged.
            set => columnSno = TextHelper.TrimOrNull(value);
        }
        /// <Summary>
        /// 货币绑定
        /// </Summary>
        [XmlAttribute]
        public string Currency
        {
            get => currency;
            set => currency = value;
        }
        /// <Summary>
        /// 下拉列表
        /// </Summary>
        [XmlAttribute]
        public string PickListSNO
        {
            get => pickListSno;
            set => pickListSno = TextHelper.TrimOrNull(value);
        }
        /// <Summary>
        /// 是否显示
        /// </Summary>
        [XmlAttribute]
        public bool Display
        {
            get => display;
            set => display = value;
        }
        #endregion QuickBinding
        #region NotQuickBinding
        /// <Summary>
        /// 数据来源
        /// </Summary>
        [XmlIgnore]
        internal FieldSource FieldSource
        {
            get => fieldSource;
            set => fieldSource = value;
        }
        /// <Summary>
        /// 表单号
        /// </Summary>
        [XmlAttribute]
        public string FormSNO
        {
            get => formSno;
            set => formSno = TextHelper.TrimOrNull(value);
        }

        /// <summary>
        /// 全局搜索
        /// </summary>
        [XmlAttribute]
        public bool GlobalSearch
        {
            get => globalSearch;
            set => globalSearch = value;
        }
        /// <Summary>
        /// HTML属性
        /// </Summary>
        [XmlAttribute]
        public string Html
        {
            get => html;
            set => html = value;
        }
        /// <Summary>
        /// 是否列绑定
        /// </Summary>
        [XmlAttribute]
        public bool IsColumn
        {
            get => isColumn;
            set => isColumn = value;
        }
        /// <Summary>
        /// 默认下拉列表
        /// </Summary>
        [XmlAttribute]
        public bool IsDefultPickList
        {
            get => isDefultPickList;
            set => isDefultPickList = value;
        }
        /// <Summary>
        /// 视图显示
        /// </Summary>
        [XmlAttribute]
        public bool IsViewModel
        {
            get => isViewModel;
            set => isViewModel = value;
        }
        /// <Summary>
        /// 快捷搜索
        /// </Summary>
        [XmlAttribute]
        public bool QuickSearch
        {
            get => quickSearch;
            set => quickSearch = value;
        }
        /// <Summary>
        /// 关联表号
        /// </Summary>
        [XmlAttribute]
        public string TaSNO
        {
            get => taSno;
            set => taSno = value;
        }
        /// <Summary>
        /// 显示类型
        /// </Summary>
        [XmlAttribute]
        public TagType TagType
        {
            get => tagType;
            set => tagType = value;
        }
        /// <Summary>
        /// 值格式
        /// </Summary>
        [XmlAttribute]
        public string ValueFormat
        {
            get => valueFormat;
            set => valueFormat = value;
        }
        /// <summary>
        /// 宽度
        /// </summary>
        [XmlAttribute]
        public int Width
        {
            get => width;
            set => width = value;
        }
        /// <summary>
        /// Sort order and sort expression are kept behind get/set methods with no XML attribute, so
        /// they are carried only by ReadData and WriteData.
        /// </summary>
        internal int GetSortOrder()
        {
            return sortOrder;
        }
        internal void SetSortOrder(int c)
        {
            sortOrder = c;
        }
        internal string GetSortExpression()
        {
            return sortExpression;
        }
        internal void SetSortExpression(string c)
        {
            sortExpression = c;
        }
        #endregion NotQuickBinding

        /// <summary>
        /// Assigns through the property setters, so ColumnSNO, PickListSNO and FormSNO get their
        /// TrimOrNull handling on load too.
        /// </summary>
        internal override void ReadData(IGetData c)
        {
            base.ReadData(c);
            ColumnSNO = c.GetStringValue(ResourceKeys.bjee());
            Currency = c.GetStringValue(ResourceKeys.bvev());
            PickListSNO = c.GetStringValue(ResourceKeys.bjcx());
            Display = c.GetBoolValue(ResourceKeys.baek());
            FormSNO = c.GetStringValue(ResourceKeys.akrm());
            GlobalSearch = c.GetBoolValue(ResourceKeys.bvew());
            Html = c.GetStringValue(ResourceKeys.akjm());
            IsColumn = c.GetBoolValue(ResourceKeys.bvex());
            IsDefultPickList = c.GetBoolValue(ResourceKeys.bvey());
            IsViewModel = c.GetBoolValue(ResourceKeys.bvez());
            QuickSearch = c.GetBoolValue(ResourceKeys.ammy());
            TaSNO = c.GetStringValue(ResourceKeys.bvfa());
            // TagType changes only when TryReadEnum succeeds; otherwise it keeps its current
            // value, which is the enum default on a new instance.
            if (TryReadEnum<TagType>(c, ResourceKeys.baen(), out TagType t)) { TagType = t; }
            ValueFormat = c.GetStringValue(ResourceKeys.brin());
            Width = c.GetIntValue(ResourceKeys.bghw());
            SetSortOrder(c.GetIntValue(ResourceKeys.bquw()));
            SetSortExpression(c.GetStringValue(ResourceKeys.bqux()));
        }
        /// <summary>
        /// Writes the same keys ReadData reads, one per value, so a saved field loads back with the
        /// same settings.
        /// </summary>
        internal override void WriteData(ISetData c)
        {
            base.WriteData(c);
            c.SetValue(ResourceKeys.bjee(), ColumnSNO);
            c.SetValue(ResourceKeys.bvev(), Currency);
            c.SetValue(ResourceKeys.bjcx(), PickListSNO);
            c.SetValue(ResourceKeys.baek(), Display);
            c.SetValue(ResourceKeys.akrm(), FormSNO);
            c.SetValue(ResourceKeys.bvew(), GlobalSearch);
            c.SetValue(ResourceKeys.akjm(), Html);
            c.SetValue(ResourceKeys.bvex(), IsColumn);
            c.SetValue(ResourceKeys.bvey(), IsDefultPickList);
            c.SetValue(ResourceKeys.bvez(), IsViewModel);
            c.SetValue(ResourceKeys.ammy(), QuickSearch);
            c.SetValue(ResourceKeys.bvfa(), TaSNO);
            // WriteEnum is the counterpart of the TryReadEnum call in ReadData, so the stored form
            // must stay readable by it.
            WriteEnum(c, ResourceKeys.baen(), TagType);
            c.SetValue(ResourceKeys.brin(), ValueFormat);
            c.SetValue(ResourceKeys.bghw(), Width);
            c.SetValue(ResourceKeys.bquw(), GetSortOrder());
            c.SetValue(ResourceKeys.bqux(), GetSortExpression());
        }
        

        #region ExtProperty

        /// <summary>
        /// 配置参数
        /// </summary>
        [XmlIgnore]
        public NameValueCollection Attributes
        {
            // Parses Html only on the first access and stores the result in attributes; later
            // reads return that same collection.
            get
            {
                if (!attributesLoaded)
                {
                    attributesLoaded = true;
                    attributes = HtmlAttributes.Parse(Html);
                }
                return attributes;
            }
        }

        /// <summary>
        /// 转换后的数据表存储块
        /// </summary>
        [XmlIgnore]
        public string store
        {
            // Checked in order: a null or empty Currency is returned as is; otherwise, if Html
            // yielded at least one attribute, the value under ResourceKeys.akrf() is returned,
            // which NameValueCollection.Get gives as null when that key is missing; otherwise the
            // fixed ResourceKeys.akjf() value is returned. E.g. Currency "USD" with an Html that
            // parses to no attributes gives ResourceKeys.akjf().
            get
            {
                if (string.IsNullOrEmpty(Currency)) { return Currency; }
                if (Attributes.Count > 0)
                {
                    return Attributes.Get(ResourceKeys.akrf());
                }
                return ResourceKeys.akjf();
            }
        }
        #endregion ExtProperty

        #region ExtMethod

        /// <summary>
        /// Linear scan that returns the first field whose SerialNo equals sno as an ordinal string
        /// comparison, or null when none does; later duplicates are never reached, and a null list
        /// throws in the foreach.
        /// </summary>
        internal static SysSetFormField FindBySno(List<SysSetFormField> fields, string sno)
        {
            foreach (SysSetFormField f in fields)
            {
                if (f.SerialNo == sno)
                {
                    return f;
                }
            }
            return null;
        }

        /// <summary>
        /// Same first-match scan, but a field must also have IsColumn set, so a field with a
        /// matching ColumnSNO but IsColumn false is skipped.
        /// </summary>
        internal static SysSetFormField FindColumnBySno(List<SysSetFormField> fields, string cSno)
        {
            foreach (SysSetFormField f in fields)
            {
                if (f.ColumnSNO == cSno && f.IsColumn)
                {
                    return f;
                }
            }
            return null;
        }
        /// <summary>
        /// Builds a four-entry ZmHash from the field: Name under two keys, Width under a third, and
        /// a fixed ResourceKeys value under the fourth; no other member of the field is used.
        /// </summary>
        internal static ZmHash BuildHash(SysSetFormField entity)
        {
            return new ZmHash
                {
                    {ResourceKeys.ajsv(),entity.Name},
                    {ResourceKeys.ajwu(),entity.Name},
                    {ResourceKeys.akej(),entity.Width},
                    {ResourceKeys.ahqd(),ResourceKeys.ajtx()}
                };
        }
        #endregion ExtMethod
    }
}
