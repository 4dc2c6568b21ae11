/*
 * Holds one pick-list definition as a serializable model: about forty settings, an enum kind, a
 * list of constant entries, and static helpers for working with lists of pick lists and building
 * delimiter text. ReadData fills the object from a keyed IGetData source and WriteData writes the
 * same settings to an ISetData target. Both use one ResourceKeys accessor per setting, so a key
 * must change in both methods together or a round trip loses that value. Entries in constItems are
 * read and written through SysPickListConst's own ReadData/WriteData, each as a nested data object
 * under a single list key. The split-text and bracket helpers turn the split-type setting into
 * display text.
 */
using System.Xml.Serialization;
using QuanoTec.Sys.Model;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using com.jalvanix.ixritec.appcom.common.framework;
using Core2;

namespace QuanoTec.Sys.Model
{
    /// <summary>
    ///拾取表 
    /// </summary>
    [System.SerializableAttribute()]
    [XmlRootAttribute("SysPickList")]
    public class SysPickList : PackageRemarkModelBase
    {
        /// <summary>
        /// The string fields behind the XML-attributed properties (primaryCategory through caption)
        /// are passed through Storage.TextHelper.TrimOrNull in their setters. The fields behind the
        /// Get/Set method pairs store exactly the value passed, with no normalization.
        /// </summary>
        private string primaryCategory;
        private string secondaryCategory;
        private string groupKey;
        private string sourceTable;
        private string targetTable;
        private string caption;
        private int rank;
        private string code;
        private string description;
        private string formula;
        private PickListDynamicType dynamicType;
        private int dynamicOrder;
        private string filterField;
        private string filterValue;
        private string sortField;
        private string groupField;
        private string valueField;
        private string textField;
        private string parentField;
        private string keyField;
        private string extraField;
        private string tableName;
        private string whereClause;
        private DbCommonDataType primaryDataType;
        private DbCommonDataType secondaryDataType;
        private string remark;
        private DataChangeType changeType;
        private string pyTableName;
        private string pyKeyName;
        private PickListViewType viewType;
        private PickListExtTextColumnType extTextColumnType;
        private string extStartText;
        private string extEndText;
        private string extPrefix;
        private string extSuffix;
        private PickListExtTextColumnSplitType extSplitType;
        private string customText;
        private int displayWidth;
        private string extraInfo;
        private int flags;
        private string auxText;

        /// <summary>
        ///拾取表类型
        /// </summary>
        [XmlAttribute()]
        public PickListType PickListType { get; set; }

        /// <summary>
        ///(如果是动态表单) SQL单类型标志1,2,22
        /// </summary>
        [XmlAttribute()]
        internal string PrimaryCategory
        {
            get
            {
                return primaryCategory;
            }
            set
            {
                // Every value, including the one ReadData supplies, goes through TrimOrNull before
                // it is stored. The same applies to the other attributed string properties down to
                // Caption.
                primaryCategory = Storage.TextHelper.TrimOrNull(value);
            }
        }

        /// <summary>
        ///(如果是动态表单) SQL单类型标志2,2
        /// </summary>
        [XmlAttribute()]
        internal string SecondaryCategory
        {
            get
            {
                return secondaryCategory;
            }
            set
            {
                secondaryCategory = Storage.TextHelper.TrimOrNull(value);
            }
        }

        /// <summary>
        ///(如果是动态表单) SQL单是否初始化子数据
        /// </summary>
        [XmlAttribute()]
        internal bool IsCategoryEnabled { get; set; }

        /// <summary>
        ///(如果是动态表单) SQL单子数据单表达式
        /// </summary>
        [XmlAttribute()]
        internal string GroupKey
        {
            get
            {
                return groupKey;
            }
            set
            {
                groupKey = Storage.TextHelper.TrimOrNull(value);
            }
        }

        /// <summary>
        /// This has the same normalizing setter as its neighbours. It is written under the bjdx
        /// key, which is also used by other models in this namespace's naming scheme.
        /// </summary>
        [XmlAttribute()]
        internal string SourceTable
        {
            get
            {
                return sourceTable;
            }
            set
            {
                sourceTable = Storage.TextHelper.TrimOrNull(value);
            }
        }

        /// <summary>
        ///(如果是SQL) SQL单SQ语句后缀
        /// </summary>
        [XmlAttribute()]
        internal string TargetTable
        {
            get
            {
                return targetTable;
            }
            set
            {
                targetTable = Storage.TextHelper.TrimOrNull(value);
            }
        }

        /// <summary>
        ///(如果是SQL) SQL单SQ语句后缀前缀
        /// </summary>
        [XmlAttribute()]
        internal bool IsReadOnly { get; set; }

        /// <summary>
        ///(如果是SQL) SQL单排序语句
        /// </summary>
        [XmlAttribute()]
        internal string Caption
        {
            get
            {
                return caption;
            }
            set
            {
                caption = Storage.TextHelper.TrimOrNull(value);
            }
        }

        /// <summary>
        ///拾取表英文名
        /// </summary>
        [XmlAttribute()]
        public string Alias { get; set; }

        /// <summary>
        ///(如果是扩展表单)(链接类型)源数据ID标志
        /// </summary>
        internal int GetRank()
        {
            // This is a plain field read. ReadData sets it from an int value and WriteData writes
            // it back, so the two stay paired through the bjbq key.
            return rank;
        }

        internal void SetRank(int value)
        {
            rank = value;
        }
        /// <summary>
        ///(如果是扩展表单)(链接类型)源数据表Alias
        /// </summary>
        internal string GetCode()
        {
            return code;
        }

        /// <summary>
        /// Unlike the attributed properties, this stores the string as given, so surrounding
        /// whitespace read from the source is kept.
        /// </summary>
        internal void SetCode(string value)
        {
            code = value;
        }
        /// <summary>
        ///(如果是扩展表单)(链接类型)源拾取ID显示标志
        /// </summary>
        internal string GetDescription()
        {
            return description;
        }

        internal void SetDescription(string value)
        {
            description = value;
        }
        /// <summary>
        ///(如果是扩展表单)(链接类型)源拾取ID隐藏标志
        /// </summary>
        internal string GetFormula()
        {
            return formula;
        }

        internal void SetFormula(string value)
        {
            formula = value;
        }
        /// <summary>
        ///(如果是应用的单)(链接类型)源单类型
        /// </summary>
        internal PickListDynamicType GetDynamicType()
        {
            return dynamicType;
        }

        /// <summary>
        /// This is only reached from ReadData when TryReadEnum succeeds. If the stored value cannot
        /// be read as a PickListDynamicType, the field keeps its previous value, or the enum
        /// default on a new object.
        /// </summary>
        internal void SetDynamicType(PickListDynamicType value)
        {
            dynamicType = value;
        }
        /// <summary>
        ///(如果是应用的单)(链接类型)SQL单类型标志1,2,22
        /// </summary>
        internal int GetDynamicOrder()
        {
            return dynamicOrder;
        }

        internal void SetDynamicOrder(int value)
        {
            dynamicOrder = value;
        }
        /// <summary>
        ///(如果是应用的单)(链接类型)SQL单类型标志2,2
        /// </summary>
        internal string GetFilterField()
        {
            return filterField;
        }

        internal void SetFilterField(string value)
        {
            filterField = value;
        }
        /// <summary>
        ///(如果是应用的单)(链接类型)SQL单类型标志3,3
        /// </summary>
        internal string GetFilterValue()
        {
            return filterValue;
        }

        internal void SetFilterValue(string value)
        {
            filterValue = value;
        }
        /// <summary>
        ///(如果是应用的单)(链接类型)SQL单类型标志4,2
        /// </summary>
        internal string GetSortField()
        {
            return sortField;
        }

        internal void SetSortField(string value)
        {
            sortField = value;
        }
        /// <summary>
        ///(如果是应用的单)(链接类型)SQL单类型标志5,2
        /// </summary>
        internal string GetGroupField()
        {
            return groupField;
        }

        internal void SetGroupField(string value)
        {
            groupField = value;
        }
        /// <summary>
        ///(如果是应用的单)(链接类型)SQL单类型标志6,2
        /// </summary>
        internal string GetValueField()
        {
            return valueField;
        }

        internal void SetValueField(string value)
        {
            valueField = value;
        }
        /// <summary>
        ///(如果是应用的单)(链接类型)SQL单类型标志7,2
        /// </summary>
        internal string GetTextField()
        {
            return textField;
        }

        internal void SetTextField(string value)
        {
            textField = value;
        }
        /// <summary>
        /// (如果是应用的单)(链接类型)SQL单类型标志8,2
        /// </summary>
        internal string GetParentField()
        {
            return parentField;
        }

        internal void SetParentField(string value)
        {
            parentField = value;
        }
        /// <summary>
        /// (如果是应用的单)(链接类型)SQL单类型标志9,2
        /// </summary>
        internal string GetKeyField()
        {
            return keyField;
        }

        internal void SetKeyField(string value)
        {
            keyField = value;
        }
        /// <summary>
        /// (如果是应用的单)(链接类型)SQL单类型标志10,2
        /// </summary>
        internal string GetExtraField()
        {
            return extraField;
        }

        internal void SetExtraField(string value)
        {
            extraField = value;
        }
        /// <summary>
        /// 跳转类型的数据库或者扩展类型的结果数据库
        /// </summary>
        internal string GetTableName()
        {
            return tableName;
        }

        /// <summary>
        /// This is stored raw. Note that this differs from SysPickList.PyTableName, which is backed
        /// by pyTableName, not tableName.
        /// </summary>
        internal void SetTableName(string value)
        {
            tableName = value;
        }
        /// <summary>
        ///(链接类型)拾取变量
        /// </summary>
        internal string GetWhereClause()
        {
            return whereClause;
        }

        internal void SetWhereClause(string value)
        {
            whereClause = value;
        }

        internal DbCommonDataType GetPrimaryDataType()
        {
            return primaryDataType;
        }

        internal void SetPrimaryDataType(DbCommonDataType value)
        {
            primaryDataType = value;
        }

        internal DbCommonDataType GetSecondaryDataType()
        {
            return secondaryDataType;
        }

        internal void SetSecondaryDataType(DbCommonDataType value)
        {
            secondaryDataType = value;
        }

        internal string GetRemark()
        {
            return remark;
        }

        internal void SetRemark(string value)
        {
            remark = value;
        }

        internal DataChangeType GetChangeType()
        {
            return changeType;
        }

        internal void SetChangeType(DataChangeType value)
        {
            changeType = value;
        }
        /// <summary>
        ///是否初始化子数据结果:0没初始化;1完成初始化
        /// </summary>
        public int HasLoadSubData { get; set; }

        /// <summary>
        /// 缓存键，实例级别的唯一标识
        /// </summary>
        internal string GetPyTableName()
        {
            return pyTableName;
        }

        /// <summary>
        /// The public read-only PyTableName property further down returns this same field.
        /// </summary>
        internal void SetPyTableName(string value)
        {
            pyTableName = value;
        }
        /// <summary>
        ///缓存键，服务级别的唯一标识
        /// </summary>
        internal string GetPyKeyName()
        {
            return pyKeyName;
        }

        /// <summary>
        /// IsMainDb depends only on this value: a null or empty key name makes IsMainDb true.
        /// </summary>
        internal void SetPyKeyName(string value)
        {
            pyKeyName = value;
        }
        /// <summary>
        ///视图显示类型
        /// </summary>
        internal PickListViewType GetViewType()
        {
            return viewType;
        }

        internal void SetViewType(PickListViewType value)
        {
            viewType = value;
        }
        /// <summary>
        /// 计算列类型
        /// </summary>
        internal PickListExtTextColumnType GetExtTextColumnType()
        {
            return extTextColumnType;
        }

        internal void SetExtTextColumnType(PickListExtTextColumnType value)
        {
            extTextColumnType = value;
        }
        /// <summary>
        /// 计算列名
        /// </summary>
        internal string GetExtStartText()
        {
            return extStartText;
        }

        internal void SetExtStartText(string value)
        {
            extStartText = value;
        }
        /// <summary>
        /// 计算列连接主列名
        /// </summary>
        internal string GetExtEndText()
        {
            return extEndText;
        }

        internal void SetExtEndText(string value)
        {
            extEndText = value;
        }
        /// <summary>
        /// 计算列连接列名
        /// </summary>
        internal string GetExtPrefix()
        {
            return extPrefix;
        }

        internal void SetExtPrefix(string value)
        {
            extPrefix = value;
        }
        /// <summary>
        /// 连接类型过滤拾取方法
        /// </summary>
        internal string GetExtSuffix()
        {
            return extSuffix;
        }

        internal void SetExtSuffix(string value)
        {
            extSuffix = value;
        }
        /// <summary>
        /// 拾取值拆分方式
        /// </summary>
        internal PickListExtTextColumnSplitType GetExtSplitType()
        {
            return extSplitType;
        }

        internal void SetExtSplitType(PickListExtTextColumnSplitType value)
        {
            extSplitType = value;
        }
        /// <summary>
        /// 连接类型过滤表达式
        /// </summary>
        internal string GetCustomText()
        {
            return customText;
        }

        internal void SetCustomText(string value)
        {
            customText = value;
        }
        /// <summary>
        ///运行转译类型
        /// </summary>
        internal int GetDisplayWidth()
        {
            return displayWidth;
        }

        /// <summary>
        /// This is an int read with GetIntValue under bvdw and written back under the same key.
        /// Nothing in this class restricts its range.
        /// </summary>
        internal void SetDisplayWidth(int value)
        {
            displayWidth = value;
        }
        /// <summary>
        ///主库对应的PY表
        /// </summary>
        internal string GetExtraInfo()
        {
            return extraInfo;
        }

        internal void SetExtraInfo(string value)
        {
            extraInfo = value;
        }
        /// <summary>
        ///特殊拾取类型
        /// </summary>
        internal int GetFlags()
        {
            return flags;
        }

        /// <summary>
        /// This is a plain int with no masking here. Callers decide how its bits or values are
        /// interpreted.
        /// </summary>
        internal void SetFlags(int value)
        {
            flags = value;
        }

        internal string GetAuxText()
        {
            return auxText;
        }

        internal void SetAuxText(string value)
        {
            auxText = value;
        }

        /// <summary>
        /// Fills this object from a keyed source in a fixed sequence. The base class is read first,
        /// then each setting, then the constant entries, then the view, column and split settings.
        /// The four enum settings read through TryReadEnum are assigned only when the read
        /// succeeds, so a missing or unreadable enum leaves the current value in place.
        /// </summary>
        internal override void ReadData(IGetData sqoSrc)
        {
            // The base part (for example Name, used by ExtractNames) must be populated before the
            // subclass fields. This matches WriteData, which also calls its base first.
            base.ReadData(sqoSrc);
            PickListType sqbPickListType;
            // TryReadEnum reports failure instead of throwing. On failure PickListType keeps
            // whatever it held before this call, rather than being reset.
            if ( base.TryReadEnum(sqoSrc,ResourceKeys.bvdl(), out sqbPickListType) )
            {
                this.PickListType = sqbPickListType;
            }
            // The values are assigned through the properties, so the TrimOrNull normalization in
            // their setters applies to what is read.
            this.PrimaryCategory = sqoSrc.GetStringValue(ResourceKeys.bvdm());
            this.SecondaryCategory = sqoSrc.GetStringValue(ResourceKeys.bvdn());
            this.IsCategoryEnabled = sqoSrc.GetBoolValue(ResourceKeys.bvdo());
            this.GroupKey = sqoSrc.GetStringValue(ResourceKeys.bvdp());
            this.SourceTable = sqoSrc.GetStringValue(ResourceKeys.bjdx());
            this.TargetTable = sqoSrc.GetStringValue(ResourceKeys.bvdq());
            this.IsReadOnly = sqoSrc.GetBoolValue(ResourceKeys.bvdr());
            this.Caption = sqoSrc.GetStringValue(ResourceKeys.bvds());
            this.Alias = sqoSrc.GetStringValue(ResourceKeys.ailu());
            // From here the values go through Set methods that store raw values. Strings read here
            // keep any surrounding whitespace, unlike the property-based ones above.
            this.SetRank(sqoSrc.GetIntValue(ResourceKeys.bjbq()));
            this.SetCode(sqoSrc.GetStringValue(ResourceKeys.bjbs()));
            this.SetDescription(sqoSrc.GetStringValue(ResourceKeys.bjbt()));
            this.SetFormula(sqoSrc.GetStringValue(ResourceKeys.bjbu()));
            PickListDynamicType sqbDynamicType;
            if ( base.TryReadEnum(sqoSrc,ResourceKeys.bqkq(), out sqbDynamicType) )
            {
                this.SetDynamicType(sqbDynamicType);
            }
            this.SetDynamicOrder(sqoSrc.GetIntValue(ResourceKeys.bqkr()));
            this.SetFilterField(sqoSrc.GetStringValue(ResourceKeys.bqkt()));
            this.SetFilterValue(sqoSrc.GetStringValue(ResourceKeys.bqku()));
            this.SetSortField(sqoSrc.GetStringValue(ResourceKeys.bqkv()));
            this.SetGroupField(sqoSrc.GetStringValue(ResourceKeys.bqkw()));
            this.SetValueField(sqoSrc.GetStringValue(ResourceKeys.bqkx()));
            this.SetTextField(sqoSrc.GetStringValue(ResourceKeys.bqkz()));
            this.SetParentField(sqoSrc.GetStringValue(ResourceKeys.bqla()));
            this.SetKeyField(sqoSrc.GetStringValue(ResourceKeys.bqlb()));
            this.SetExtraField(sqoSrc.GetStringValue(ResourceKeys.bqlc()));
            this.SetTableName(sqoSrc.GetStringValue(ResourceKeys.bjdq()));
            this.SetWhereClause(sqoSrc.GetStringValue(ResourceKeys.bqky()));
            // HasLoadSubData is stored as an int read from the source. Any integer is accepted,
            // not only the 0/1 its summary mentions.
            this.HasLoadSubData = sqoSrc.GetIntValue(ResourceKeys.bvdt());
            this.SetPyTableName(sqoSrc.GetStringValue(ResourceKeys.bqng()));
            this.SetPyKeyName(sqoSrc.GetStringValue(ResourceKeys.bqnh()));

            // The primary and secondary data types follow the same rule: each is set only if its
            // own TryReadEnum succeeds, independently of the other.
            DbCommonDataType sqbPrimaryDataType;
            if ( base.TryReadEnum(sqoSrc,ResourceKeys.bqks(), out sqbPrimaryDataType) )
            {
                this.SetPrimaryDataType(sqbPrimaryDataType);
            }
            DbCommonDataType sqbSecondaryDataType;
            if ( base.TryReadEnum(sqoSrc,ResourceKeys.bqpd(), out sqbSecondaryDataType) )
            {
                this.SetSecondaryDataType(sqbSecondaryDataType);
            }
            this.SetRemark(sqoSrc.GetStringValue(ResourceKeys.bahc()));
            // AuxText is read here, next to Remark. In WriteData it is written near the end, after
            // ExtraInfo. Order within the keyed container does not change which key a value lands
            // under.
            this.SetAuxText(sqoSrc.GetStringValue(ResourceKeys.bqop()));
            DataChangeType sqbChangeType;
            if ( base.TryReadEnum(sqoSrc,ResourceKeys.bjcw(), out sqbChangeType) )
            {
                this.SetChangeType(sqbChangeType);
            }
            // The constant entries arrive as a list of nested IGetData objects under one key. Each
            // entry becomes one SysPickListConst.
            List<IGetData> sqbListIGetData;
            sqbListIGetData = sqoSrc.GetIGetDataListValue(ResourceKeys.bvdu());
            // A fresh list is created on every call, so reading twice replaces the previous
            // entries instead of appending to them. The list is created even when the source list
            // is empty.
            constItems = new List<SysPickListConst>();
            foreach( IGetData sqoGetData in sqbListIGetData )
            {
                SysPickListConst sqoSqlListObject = new SysPickListConst();
                // Each entry reads its own fields from its nested data object. No parent link is
                // set on it here.
                sqoSqlListObject.ReadData(sqoGetData);
                constItems.Add(sqoSqlListObject);
            }
            
            PickListViewType sqbViewType;
            if ( base.TryReadEnum(sqoSrc,ResourceKeys.bqow(), out sqbViewType) )
            {
                this.SetViewType(sqbViewType);
            }
            PickListExtTextColumnType sqbExtTextColumnType;
            if ( base.TryReadEnum(sqoSrc,ResourceKeys.bqox(), out sqbExtTextColumnType) )
            {
                this.SetExtTextColumnType(sqbExtTextColumnType);
            }
            this.SetExtStartText(sqoSrc.GetStringValue(ResourceKeys.bqoy()));
            this.SetExtEndText(sqoSrc.GetStringValue(ResourceKeys.bqoz()));
            this.SetExtPrefix(sqoSrc.GetStringValue(ResourceKeys.bqpa()));
            this.SetExtSuffix(sqoSrc.GetStringValue(ResourceKeys.bqpb()));
            PickListExtTextColumnSplitType sqbSplitType;
            if ( base.TryReadEnum(sqoSrc,ResourceKeys.bqpc(), out sqbSplitType) )
            {
                this.SetExtSplitType(sqbSplitType);
            }
            // CustomText, DisplayWidth, ExtraInfo and Flags are read last. Each uses the same key
            // that WriteData writes it under.
            this.SetCustomText(sqoSrc.GetStringValue(ResourceKeys.bvdv()));
            this.SetDisplayWidth(sqoSrc.GetIntValue(ResourceKeys.bvdw()));
            this.SetExtraInfo(sqoSrc.GetStringValue(ResourceKeys.bqrb()));
            this.SetFlags(sqoSrc.GetIntValue(ResourceKeys.bqxp()));
        }

        /// <summary>
        /// Writes every setting of this object to the target, base class first. Enum settings are
        /// always written, including those ReadData left at defaults. Strings are written as
        /// currently held, so a null property value is passed on to SetValue unchanged.
        /// </summary>
        internal override void WriteData(ISetData sqoSrc)
        {
            base.WriteData(sqoSrc);
            // Enums go through the base WriteEnum helper rather than SetValue. They are read back
            // with TryReadEnum, which is the matching pair in ReadData.
            base.WriteEnum(sqoSrc, ResourceKeys.bvdl(), this.PickListType);
            sqoSrc.SetValue(ResourceKeys.bvdm(), this.PrimaryCategory);
            sqoSrc.SetValue(ResourceKeys.bvdn(), this.SecondaryCategory);
            sqoSrc.SetValue(ResourceKeys.bvdo(), this.IsCategoryEnabled);
            sqoSrc.SetValue(ResourceKeys.bvdp(), this.GroupKey);
            sqoSrc.SetValue(ResourceKeys.bjdx(), this.SourceTable);
            sqoSrc.SetValue(ResourceKeys.bvdq(), this.TargetTable);
            sqoSrc.SetValue(ResourceKeys.bvdr(), this.IsReadOnly);
            sqoSrc.SetValue(ResourceKeys.bvds(), this.Caption);
            sqoSrc.SetValue(ResourceKeys.ailu(), this.Alias);
            // Method-backed values are written through their getters. The key order here mirrors
            // ReadData except for the data types, PyTableName/PyKeyName and AuxText, which appear
            // in a different position.
            sqoSrc.SetValue(ResourceKeys.bjbq(), this.GetRank());
            sqoSrc.SetValue(ResourceKeys.bjbs(), this.GetCode());
            sqoSrc.SetValue(ResourceKeys.bjbt(), this.GetDescription());
            sqoSrc.SetValue(ResourceKeys.bjbu(), this.GetFormula());
            base.WriteEnum(sqoSrc, ResourceKeys.bqkq(), this.GetDynamicType());
            sqoSrc.SetValue(ResourceKeys.bqkr(), this.GetDynamicOrder());
            sqoSrc.SetValue(ResourceKeys.bqkt(), this.GetFilterField());
            sqoSrc.SetValue(ResourceKeys.bqku(), this.GetFilterValue());
            sqoSrc.SetValue(ResourceKeys.bqkv(), this.GetSortField());
            sqoSrc.SetValue(ResourceKeys.bqkw(), this.GetGroupField());
            sqoSrc.SetValue(ResourceKeys.bqkx(), this.GetValueField());
            sqoSrc.SetValue(ResourceKeys.bqkz(), this.GetTextField());
            sqoSrc.SetValue(ResourceKeys.bqla(), this.GetParentField());
            sqoSrc.SetValue(ResourceKeys.bqlb(), this.GetKeyField());
            sqoSrc.SetValue(ResourceKeys.bqlc(), this.GetExtraField());
            sqoSrc.SetValue(ResourceKeys.bjdq(), this.GetTableName());
            sqoSrc.SetValue(ResourceKeys.bqky(), this.GetWhereClause());
            sqoSrc.SetValue(ResourceKeys.bvdt(), this.HasLoadSubData);
            base.WriteEnum(sqoSrc, ResourceKeys.bqks(), this.GetPrimaryDataType());
            base.WriteEnum(sqoSrc, ResourceKeys.bqpd(), this.GetSecondaryDataType());
            sqoSrc.SetValue(ResourceKeys.bqng(), this.GetPyTableName());
            sqoSrc.SetValue(ResourceKeys.bqnh(), this.GetPyKeyName());
            sqoSrc.SetValue(ResourceKeys.bahc(), this.GetRemark());
            base.WriteEnum(sqoSrc, ResourceKeys.bjcw(), this.GetChangeType());
            // Each constant entry gets its own child container from CreateISetData. The entries
            // are added in constItems order, and the whole list is stored under the bvdu key. With
            // no entries, an empty list is still written under that key.
            List<ISetData> sqbListISetData = new List<ISetData>();
            foreach( SysPickListConst sqoSysPickListConst in constItems )
            {
                ISetData sqoISetData = sqoSrc.CreateISetData();
                // The entry writes into its own container, not into sqoSrc. This keeps entry
                // fields from overwriting the parent's keys that share names such as bjcw.
                sqoSysPickListConst.WriteData(sqoISetData);
                sqbListISetData.Add(sqoISetData);
            }
            sqoSrc.SetISetListDataValue(ResourceKeys.bvdu(), sqbListISetData);
            base.WriteEnum(sqoSrc, ResourceKeys.bqow(), this.GetViewType());
            base.WriteEnum(sqoSrc, ResourceKeys.bqox(), this.GetExtTextColumnType());
            sqoSrc.SetValue(ResourceKeys.bqoy(), this.GetExtStartText());
            sqoSrc.SetValue(ResourceKeys.bqoz(), this.GetExtEndText());
            sqoSrc.SetValue(ResourceKeys.bqpa(), this.GetExtPrefix());
            sqoSrc.SetValue(ResourceKeys.bqpb(), this.GetExtSuffix());
            base.WriteEnum(sqoSrc, ResourceKeys.bqpc(), this.GetExtSplitType());
            sqoSrc.SetValue(ResourceKeys.bvdv(), this.GetCustomText());
            sqoSrc.SetValue(ResourceKeys.bvdw(), this.GetDisplayWidth());
            sqoSrc.SetValue(ResourceKeys.bqrb(), this.GetExtraInfo());
            // AuxText is written under bqop, the key ReadData reads it from, even though its
            // position in this sequence differs.
            sqoSrc.SetValue(ResourceKeys.bqop(), this.GetAuxText());
            sqoSrc.SetValue(ResourceKeys.bqxp(), this.GetFlags());
        
        }

        /// <summary>
        /// Returns one Name per input item in input order. Null names and duplicates are kept, and
        /// an empty input gives an empty list.
        /// </summary>
        internal static List<string> ExtractNames(List<SysPickList> value)
        {
            List<string> nameList = new List<string>();
            foreach (SysPickList item in value)
            {
                nameList.Add(item.Name);
            }
            return nameList;
        }
        /// <summary>
        /// Works like ExtractNames but collects Alias. The output index matches the input index, so
        /// the two lists can be paired item by item.
        /// </summary>
        internal static List<string> ExtractAliases(List<SysPickList> value)
        {
            List<string> nameList = new List<string>();
            foreach (SysPickList item in value)
            {
                nameList.Add(item.Alias);
            }
            return nameList;
        }

        /// <summary>
        ///是否是主库PyTable,对应的py表，这里指PY表不存在，非py表存在
        /// </summary>
        public bool IsMainDb
        {
            get
            {
                // For example, a PyKeyName of null or "" gives true, and any other value, even
                // whitespace, gives false, because only IsNullOrEmpty is checked.
                if ( string.IsNullOrEmpty(GetPyKeyName()) )
                {
                    return true;
                }else
                    return false;
            }
        }

        /// <summary>
        /// This read-only view returns the same value as GetPyTableName. There is no public setter,
        /// so changes go through SetPyTableName.
        /// </summary>
        public string PyTableName
        {
            get
            {
                return GetPyTableName();
            }
        }
        
        /// <summary>
        ///得到Py表的附加字段对应真实表的拾取字段名
        /// </summary>
        internal string QualifyName(string c)
        {
            // Builds FilterValue, then the bvdx text, then c, then the bvdy text. For example,
            // with c = "X" the result is FilterValue + bvdx + "X" + bvdy. A null FilterValue or c
            // contributes nothing to the concatenation rather than throwing.
            return GetFilterValue() + ResourceKeys.bvdx() + c + ResourceKeys.bvdy();
        }
     
        internal string GetSplitText()
        {
            // Maps the stored split type to its separator text. The separator for whiteSpace is
            // also the fallback, so squareBrackets and any other value produce the whiteSpace
            // text.
            switch ( this.GetExtSplitType() )
            {
                case PickListExtTextColumnSplitType.whiteSpace:
                    return ResourceKeys.aiym();
                case PickListExtTextColumnSplitType.verticalLine:
                    return ResourceKeys.ajsj();
                case PickListExtTextColumnSplitType.lineThrough:
                    return ResourceKeys.ahpo();
                default:
                    // This branch is reached by squareBrackets as well. Callers that need brackets
                    // check UsesSquareBrackets and use OpenBracket/CloseBracket instead.
                    return ResourceKeys.aiym();
            }
        }
        
        /// <summary>
        ///根据列拼接方式得到显示的字符为空格,|,-
        /// </summary>
        internal static string SplitTextForCode(int nv)
        {
            // This is an integer-coded counterpart of GetSplitText. Code 1 gives the same text as
            // lineThrough, code 2 the same as verticalLine, and every other code, including 0 and
            // negatives, the whiteSpace text.
            switch ( nv )
            {
                case 1:
                    return ResourceKeys.ahpo();
                
                case 2:
                    return ResourceKeys.ajsj();
                default:
                    return ResourceKeys.aiym();
                  
            }
        }
        /// <summary>
        ///根据列拼接方式得到显示的字符为左右【
        /// </summary>
        internal static string GetOpenBracket(int nv)
        {
            // The result does not depend on nv. It is the same text OpenBracket returns, and
            // GetCloseBracket likewise matches CloseBracket.
            return ResourceKeys.ajzs();
        }
        internal static string GetCloseBracket(int nv)
        {
            return ResourceKeys.apxo();
        }
        internal string OpenBracket()
        {
            return ResourceKeys.ajzs();
        }
        /// <summary>
        ///根据输入类型获取显示【
        /// </summary>
        internal string CloseBracket()
        {
            return ResourceKeys.apxo();
        }
        /// <summary>
        /// This is true only for squareBrackets. It is the one split type that GetSplitText does
        /// not map to its own text.
        /// </summary>
        internal bool UsesSquareBrackets()
        {
            return this.GetExtSplitType()==PickListExtTextColumnSplitType.squareBrackets;
        }
     
        /// <summary>
        ///根据别名得到拾取表结构
        /// </summary>
        internal static SysPickList FindByAlias(List<SysPickList> PickListList, string ay)
        {
            // A linear scan that returns the first item whose Alias equals ay, using ordinal,
            // case-sensitive string ==. It returns null when nothing matches or the list is empty.
            // A null ay matches the first item with a null Alias.
            foreach ( SysPickList pl in PickListList )
            {
                if ( pl.Alias == ay )
                {
                    return pl;
                }
            }
            return null;
        }

        /// <summary>
        /// 类型过滤拾取表达式生成
        /// </summary>
        internal static string WrapWithDelimiters(string nv)
        {
            // The input is first normalized by NormalizeWithHyphen. The start and end checks below
            // then look at that normalized text, not at nv.
            string p = Utilities.CaseConverter.NormalizeWithHyphen( nv );
            // The opening text depends on whether the normalized text already starts with the ahpo
            // text, the same text used as the lineThrough separator. That case gets bkxc and all
            // others get bvdz.
            if ( p.StartsWith( ResourceKeys.ahpo() ) )
            {
                p = ResourceKeys.bkxc() + p;
            }
            else
            {
                p = ResourceKeys.bvdz() + p;
            }
            // The same choice is made for the end, independently of the start. Text that begins
            // and ends with ahpo gets both the bkxc prefix and the aqcm suffix.
            if ( p.EndsWith( ResourceKeys.ahpo() ) )
            {
                p += ResourceKeys.aqcm();
            }
            else
            {
                p += ResourceKeys.bvea();
            }
            return p;
        }

        /// <summary>
        /// Constant entries owned by this pick list. ReadData replaces the list and WriteData
        /// serializes it in order. It starts empty, so WriteData works on an object that was never
        /// read.
        /// </summary>
        internal List<SysPickListConst> constItems = new List<SysPickListConst>();

    }
}
