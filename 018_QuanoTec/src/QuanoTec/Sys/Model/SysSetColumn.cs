/*
 * Describes one custom column of a system table definition: its physical name, database type with
 * length, precision and scale, nullability code, key kind, reference and pick-list links, display
 * settings, five parent/child serial-number slots, and four calculation type and operator codes.
 * ReadData and WriteData move these values through IGetData and ISetData under matching
 * ResourceKeys entries, after the base class has handled its own part. Static helpers search or
 * filter column lists by serial number, name, alias, category or database name, and build or split
 * key strings joined with one shared separator. Other members derive results from the stored
 * codes: SQL type text and parameter lists, editor kind names and tag types, value-data pairs,
 * calculation item lists and expression text, and a data type guessed from sample values. The
 * XmlIgnore references to pick lists, tables and related columns are runtime slots that ReadData
 * does not fill.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Xml.Serialization;
using com.jalvanix.ixritec.appcom.common.framework;
using Core2;
using Utilities;
using Storage;
using DataAccess2;

namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 系统库-自定义字段
    /// <para>描述：字段的属性</para>
    /// </summary>
    /**
    系统库-自定义字段
    <para>描述：字段的属性</para>
    */
    [Serializable]
    [XmlRoot("SysSetColumn")]
    public class SysSetColumn : ColumnFieldModel
    {
        #region-- private --
        /// <summary>
        /// Backing store for Created; it carries no XmlAttribute and is not read or written by
        /// ReadData or WriteData.
        /// </summary>
        private bool created;
        private bool isSystem;
        private string tableSNO;
        private string fk_compute;
        private string fk_format;
        private string fk_Xaxis;
        private string fk_Category;
        private string fk_Bband;
        /// <summary>
        /// Backing fields of Length, Precision and Scale; the L, P and S shorthands read the same
        /// values through those properties.
        /// </summary>
        private int l;
        private int p;
        /// <summary>
        /// Backing fields of MinValue and MaxValue, read with GetBigIntValue and written with
        /// SetValue as 64-bit values.
        /// </summary>
        private long fk_reldefined;
        private long fk_relsys;
        private ColumnCustomType _customType;
        private string physicalcolumnname;
        private string fk_Collection;
        private string fk_pickList;
        private string fk_typename;
        private string fk_getfield;
        private string fk_setfield;
        private EntityPropType _PropType;
        private int s;
        /// <summary>
        /// Nullability code: 1 makes SupportNull true, 0 makes GetNotNullable true, and any other
        /// number makes both false, while ToTypeNote treats every value above 0 the same as 1.
        /// </summary>
        private int supportnull;
        private int fk_valuetext;
        /// <summary>
        /// Key kind code behind KeyType: any value above 0 counts as a key column, only 1 is the
        /// primary key, and 1 to 3 map to table id type strings.
        /// </summary>
        private int fk_kind;
        /// <summary>
        /// The eight fk_srcsno fields back the slots ParentSno2, ChildSno2, ParentSno3, ChildSno3,
        /// ParentSno4, ChildSno4, ParentSno5 and ChildSno5 in that order; the first slot pair uses
        /// fk_getfield and fk_setfield instead.
        /// </summary>
        private string fk_srcsno;
        private string fk_srcsno2;
        private string fk_srcsno3;
        private string fk_srcsno4;
        private string fk_srcsno5;
        private string fk_srcsno6;
        private string fk_srcsno7;
        private string fk_srcsno8;
        /// <summary>
        /// Data change kind, persisted as an enum and replaced on load only when TryReadEnum
        /// succeeds.
        /// </summary>
        private DataChangeType fk_change;
        private FieldShowType field_showtype;
        private FieldDisabledType field_disabled;
        private FieldOperatorType field_operatortype;
        private string field_operatordimdc;
        private DefaultYesNo field_menu_open;
        /// <summary>
        /// ccvt1 to ccvt4 hold the calculation types of operands 1 to 4 and ccvt5 to ccvt8 hold
        /// operator codes 1 to 4, reached through GetCalcType1 to 4 and GetCalcOperator1 to 4 in
        /// that order.
        /// </summary>
        private int ccvt1;
        private int ccvt2;
        private int ccvt3;
        private int ccvt4;
        private int ccvt5;
        private int ccvt6;
        private int ccvt7;
        private int ccvt8;
        /// <summary>
        /// Fixed three-character separator string, distinct from the ResourceKeys.bsga() separator
        /// that the key string helpers in this class use.
        /// </summary>
        internal const string FieldSeparator = "~-~";
        // 公共字段的固定类型条件（全局ID、登录用户）；与隐藏的字符串一样，取值是自身的名字
        internal static readonly string GlobalID = "GlobalID";
        internal static readonly string UserBaseSNO = "UserBaseSNO";

        // 长度、精度、小数位的简写
        internal int L => Length;
        internal int P => Precision;
        internal int S => Scale;
        #endregion

        /// <summary>
        /// 物理列名
        /// </summary>
        /**
        物理列名
        */
        [XmlAttribute]
        internal string ColumnDbName
        {
            // ColumnDbName holds the raw stored physical name, which may be empty;
            // PhysicalColumnName is the value used when SQL fragments are built.
            get { return physicalcolumnname; }
            set { physicalcolumnname = value; }
        }

        /// <summary>
        /// 物理列名
        /// <para>返回物理列名</para>
        /// </summary>
        /**
        物理列名
        <para>返回物理列名</para>
        */
        [XmlIgnore]
        public override string PhysicalColumnName
        {
            // Returns the stored ColumnDbName whenever it is non-empty; otherwise derives a name
            // from Name through CaseConverter.NormalizeWithUnderscore, so without a stored
            // database name the result follows any change to Name.
            get
            {
                if (!string.IsNullOrEmpty(ColumnDbName))
                {
                    return ColumnDbName;
                }
                // FindColumnByPhysicalName matches on this derived value, while FindColumnByDbName
                // only sees the raw stored name.
                return CaseConverter.NormalizeWithUnderscore(Name);
            }
        }

        /// <summary>
        /// 关联引用字段编号
        /// </summary>
        /**
        关联引用字段编号
        */
        [XmlAttribute]
        internal string RefSno
        {
            // Reference serial number matched by FindColumnByCollectionAndRefSNO and compared by
            // HasStructuralChange and HasDataTypeChange.
            get { return fk_Collection; }
            set { fk_Collection = value; }
        }

        /// <summary>
        /// 拾取表编号
        /// </summary>
        /**
        拾取表编号
        */
        [XmlAttribute]
        internal string GroupKey
        {
            get { return fk_pickList; }
            set { fk_pickList = value; }
        }

        /// <summary>
        /// 类型名
        /// </summary>
        /**
        类型名
        */
        [XmlAttribute]
        internal string Category
        {
            // Category selects the formula separator in CustomColCalcSplit and is the value
            // FindColumnByCategory matches.
            get { return fk_typename; }
            set { fk_typename = value; }
        }

        /// <summary>
        /// 引用对象获取的字段
        /// </summary>
        /**
        引用对象获取的字段
        */
        [XmlAttribute]
        internal string ParentSno1
        {
            // ParentSno1 and ChildSno1 form the first slot pair: value-data pairing looks
            // ParentSno1 up in the parent list and ChildSno1 in the child list, while calculation
            // uses ParentSno1 as a field serial and ChildSno1 as constant text.
            get { return fk_getfield; }
            set { fk_getfield = value; }
        }

        /// <summary>
        /// 引用对象设置的字段
        /// </summary>
        /**
        引用对象设置的字段
        */
        [XmlAttribute]
        internal string ChildSno1
        {
            get { return fk_setfield; }
            set { fk_setfield = value; }
        }

        /// <summary>
        /// 属性类型
        /// </summary>
        /**
        属性类型
        */
        [XmlAttribute]
        public EntityPropType PropType
        {
            // PropType drives value-list detection, IsPersistable, Collection lookups and the
            // first branches of GetEditorKindName and GetTagType.
            get { return _PropType; }
            set { _PropType = value; }
        }

        /// <summary>
        /// 表独立编码
        /// </summary>
        /**
        表独立编码
        */
        [XmlAttribute]
        internal string ValueSource
        {
            get { return fk_compute; }
            set { fk_compute = value; }
        }

        /// <summary>
        /// 格式化字段
        /// </summary>
        /**
        格式化字段
        */
        [XmlAttribute]
        internal string DefaultValue
        {
            get { return fk_format; }
            set { fk_format = value; }
        }

        /// <summary>
        /// 主键类型
        /// </summary>
        /**
        主键类型
        */
        [XmlAttribute]
        public int KeyType
        {
            get { return fk_kind; }
            set { fk_kind = value; }
        }

        /// <summary>
        /// 支持空值
        /// </summary>
        /**
        支持空值
        */
        [XmlAttribute]
        internal int SupportNullCode
        {
            // Raw nullability code as persisted; HasStructuralChange compares this code, not the
            // SupportNull view of it.
            get { return supportnull; }
            set { supportnull = value; }
        }

        /// <summary>
        /// 预定义ID
        /// </summary>
        /**
        预定义ID
        */
        [XmlAttribute]
        internal long MinValue
        {
            get { return fk_reldefined; }
            set { fk_reldefined = value; }
        }

        /// <summary>
        /// 字段关系
        /// </summary>
        /**
        字段关系
        */
        [XmlAttribute]
        internal long MaxValue
        {
            get { return fk_relsys; }
            set { fk_relsys = value; }
        }

        /// <summary>
        /// 自定义类型枚举
        /// </summary>
        /**
        自定义类型枚举
        */
        [XmlAttribute]
        internal ColumnCustomType CustomType
        {
            // Persisted as an enum; BuildCalcExpression takes its own ColumnCustomType argument
            // rather than reading this property.
            get { return _customType; }
            set { _customType = value; }
        }

        /// <summary>
        /// 是否已创建
        /// </summary>
        /**
        是否已创建
        */
        public bool Created
        {
            get { return created; }
            set { created = value; }
        }

        /// <summary>
        /// 长度
        /// </summary>
        /**
        长度
        */
        [XmlAttribute]
        public int Length
        {
            get { return l; }
            set { l = value; }
        }

        /// <summary>
        /// 精度
        /// </summary>
        /**
        精度
        */
        [XmlAttribute]
        public int Precision
        {
            get { return p; }
            set { p = value; }
        }

        /// <summary>
        /// 小数位
        /// </summary>
        /**
        小数位
        */
        [XmlAttribute]
        public int Scale
        {
            get { return s; }
            set { s = value; }
        }

        /// <summary>
        /// 系统定义表
        /// </summary>
        /**
        系统定义表
        */
        [XmlAttribute]
        public bool IsSystem
        {
            get { return isSystem; }
            set { isSystem = value; }
        }

        /// <summary>
        /// 不可为空
        /// </summary>
        /**
        不可为空
        */
        internal bool GetNotNullable()
        {
            // True only for code 0; a code such as 2 gives false here and false from SupportNull
            // as well.
            return supportnull == 0;
        }

        internal void SetNullable(bool c)
        {
            // Passing true stores 0 and passing false stores 1, so after SetNullable(true)
            // GetNotNullable returns true and SupportNull returns false; the argument acts as a
            // not-nullable flag.
            supportnull = c == false ? 1 : 0;
        }

        /// <summary>
        /// 是否支持空
        /// </summary>
        /**
        是否支持空
        */
        public bool SupportNull
        {
            // Reads true only for code 1 and writes only 1 or 0, so assigning it normalises any
            // other stored code.
            get { return supportnull == 1; }
            set { supportnull = value ? 1 : 0; }
        }

        internal int GetDisplayOrder()
        {
            return fk_valuetext;
        }

        internal void SetDisplayOrder(int c)
        {
            fk_valuetext = c;
        }

        internal string GetPickListKey()
        {
            // The pick-list key, value and text strings live in fk_Xaxis, fk_Category and fk_Bband
            // and are read and written by ReadData and WriteData under their own keys.
            return this.fk_Xaxis;
        }

        internal void SetPickListKey(string c)
        {
            this.fk_Xaxis = c;
        }

        internal string GetPickListValue()
        {
            return this.fk_Category;
        }

        internal void SetPickListValue(string c)
        {
            this.fk_Category = c;
        }

        internal string GetPickListText()
        {
            return this.fk_Bband;
        }

        internal void SetPickListText(string c)
        {
            this.fk_Bband = c;
        }

        /// <summary>
        /// 计算公式表名编号
        /// </summary>
        /**
        计算公式表名编号
        */
        [XmlAttribute]
        internal string ParentSno2
        {
            // Second slot pair; BuildCalcValueModels reads ParentSno2 only when the second operand
            // is a field and ChildSno2 only when it is a constant.
            get { return fk_srcsno; }
            set { fk_srcsno = value; }
        }

        /// <summary>
        /// 参与计算操作符编码
        /// </summary>
        /**
        参与计算操作符编码
        */
        [XmlAttribute]
        internal string ChildSno2
        {
            get { return fk_srcsno2; }
            set { fk_srcsno2 = value; }
        }

        /// <summary>
        /// 参与计算编码
        /// </summary>
        /**
        参与计算编码
        */
        [XmlAttribute]
        internal string ParentSno3
        {
            get { return fk_srcsno3; }
            set { fk_srcsno3 = value; }
        }

        /// <summary>
        /// 参与计算操作符编码5
        /// </summary>
        /**
        参与计算操作符编码5
        */
        [XmlAttribute]
        internal string ChildSno3
        {
            get { return fk_srcsno4; }
            set { fk_srcsno4 = value; }
        }

        /// <summary>
        /// 参与计算操作符编码6
        /// </summary>
        /**
        参与计算操作符编码6
        */
        [XmlAttribute]
        internal string ParentSno4
        {
            get { return fk_srcsno5; }
            set { fk_srcsno5 = value; }
        }

        /// <summary>
        /// 参与计算操作符编码7
        /// </summary>
        /**
        参与计算操作符编码7
        */
        [XmlAttribute]
        internal string ChildSno4
        {
            get { return fk_srcsno6; }
            set { fk_srcsno6 = value; }
        }

        /// <summary>
        /// 参与计算操作符编码8
        /// </summary>
        /**
        参与计算操作符编码8
        */
        [XmlAttribute]
        internal string ParentSno5
        {
            // The fifth slot pair takes part in value-data pairing and GetLinkedColumns but not in
            // BuildCalcValueModels, which stops at the fourth operand.
            get { return fk_srcsno7; }
            set { fk_srcsno7 = value; }
        }

        /// <summary>
        /// 参与计算操作符编码9
        /// </summary>
        /**
        参与计算操作符编码9
        */
        [XmlAttribute]
        internal string ChildSno5
        {
            get { return fk_srcsno8; }
            set { fk_srcsno8 = value; }
        }

        /// <summary>
        /// 数据变更类型
        /// </summary>
        /**
        数据变更类型
        */
        internal DataChangeType GetDataChangeType()
        {
            return fk_change;
        }

        internal void SetDataChangeType(DataChangeType c)
        {
            fk_change = c;
        }

        /// <summary>
        /// 管理对象
        /// <para>管理对象</para>
        /// </summary>
        /**
        管理对象
        <para>管理对象</para>
        */
        internal override void ReadData(IGetData c)
        {
            // Base fields are read before this class's members, matching the order in WriteData.
            // Every key read here has a matching write in WriteData, so a new persisted member
            // needs a line in both with the same ResourceKeys entry; this pair also carries the
            // internal members, which XmlSerializer, handling only public members, leaves out.
            base.ReadData(c);

            ColumnDbName = c.GetStringValue(ResourceKeys.baem());
            RefSno = c.GetStringValue(ResourceKeys.axqr());
            GroupKey = c.GetStringValue(ResourceKeys.awwe());
            Category = c.GetStringValue(ResourceKeys.baeg());
            ParentSno1 = c.GetStringValue(ResourceKeys.brkk());
            ChildSno1 = c.GetStringValue(ResourceKeys.brkl());
            // Enum values are assigned only when TryReadEnum succeeds, so a missing or unparseable
            // entry keeps the current value, which on a new instance is the enum default.
            EntityPropType _tempEnum8;
            if (base.TryReadEnum<EntityPropType>(c, ResourceKeys.baeo(), out _tempEnum8))
            {
                PropType = _tempEnum8;
            }

            Length = c.GetIntValue(ResourceKeys.boai());
            Precision = c.GetIntValue(ResourceKeys.ajst());
            Scale = c.GetIntValue(ResourceKeys.brkh());
            ValueSource = c.GetStringValue(ResourceKeys.bjbi());
            DefaultValue = c.GetStringValue(ResourceKeys.boqe());
            KeyType = c.GetIntValue(ResourceKeys.baep());
            SupportNullCode = c.GetIntValue(ResourceKeys.baeq());

            MinValue = c.GetBigIntValue(ResourceKeys.appy());
            MaxValue = c.GetBigIntValue(ResourceKeys.appz());
            ColumnCustomType _tempEnum18;
            if (base.TryReadEnum<ColumnCustomType>(c, ResourceKeys.baer(), out _tempEnum18))
            {
                CustomType = _tempEnum18;
            }

            IsSystem = c.GetBoolValue(ResourceKeys.atwo());
            // Assigning through the TableSNO property passes the text through
            // TextHelper.TrimOrNull, so the stored value can differ from what the source held.
            TableSNO = c.GetStringValue(ResourceKeys.bjdx());

            // IsDirty and IsDelete are restored from the data too, so a loaded column keeps the
            // flags it was saved with.
            IsDirty = c.GetBoolValue(ResourceKeys.aknv());
            IsDelete = c.GetBoolValue(ResourceKeys.bbbx());

            // The extra text replaces the initial fd_mark value whenever ReadData runs, whatever
            // the source holds for this key.
            SetExtraText(c.GetStringValue(ResourceKeys.bsfz()));

            FieldShowType _tempEnum3;
            if (base.TryReadEnum<FieldShowType>(c, ResourceKeys.axfj(), out _tempEnum3))
            {
                this.SetFieldShowType(_tempEnum3);
            }

            FieldDisabledType _tempEnum4;
            if (base.TryReadEnum<FieldDisabledType>(c, ResourceKeys.axfk(), out _tempEnum4))
            {
                this.SetFieldDisabledType(_tempEnum4);
            }

            FieldOperatorType _tempEnum5;
            if (base.TryReadEnum<FieldOperatorType>(c, ResourceKeys.axfl(), out _tempEnum5))
            {
                this.SetFieldOperatorType(_tempEnum5);
            }

            SetFieldFormat(c.GetStringValue(ResourceKeys.axfm()));
            DefaultYesNo _tempEnum6;
            if (base.TryReadEnum<DefaultYesNo>(c, ResourceKeys.axfn(), out _tempEnum6))
            {
                this.SetDefaultYesNo(_tempEnum6);
            }

            // Display order and pick-list strings go through setter methods rather than
            // properties; their keys must stay aligned with the getters used in WriteData.
            this.SetDisplayOrder(c.GetIntValue(ResourceKeys.bjbq()));
            SetPickListKey(c.GetStringValue(ResourceKeys.bjbs()));
            SetPickListValue(c.GetStringValue(ResourceKeys.bjbt()));
            SetPickListText(c.GetStringValue(ResourceKeys.bjbu()));
            // The remaining four slot pairs are read in slot order; ParentSno1 and ChildSno1 were
            // read earlier with the reference fields.
            ParentSno2 = c.GetStringValue(ResourceKeys.brkm());
            ChildSno2 = c.GetStringValue(ResourceKeys.brkn());
            ParentSno3 = c.GetStringValue(ResourceKeys.brko());
            ChildSno3 = c.GetStringValue(ResourceKeys.brkp());
            this.ParentSno4 = c.GetStringValue(ResourceKeys.brkq());
            ChildSno4 = c.GetStringValue(ResourceKeys.brkr());
            ParentSno5 = c.GetStringValue(ResourceKeys.brks());
            ChildSno5 = c.GetStringValue(ResourceKeys.brkt());

            DataChangeType _tempEnum7;
            if (base.TryReadEnum<DataChangeType>(c, ResourceKeys.bjcw(), out _tempEnum7))
            {
                this.SetDataChangeType(_tempEnum7);
            }

            // CalcType1 to 4 and CalcOperator1 to 4 fill ccvt1 to ccvt8 in order;
            // BuildCalcValueModels reads these codes to shape the calculation sequence.
            this.SetCalcType1(c.GetIntValue(ResourceKeys.bqpz()));
            this.SetCalcType2(c.GetIntValue(ResourceKeys.bqqa()));
            this.SetCalcType3(c.GetIntValue(ResourceKeys.bqqb()));
            SetCalcType4(c.GetIntValue(ResourceKeys.bqqc()));
            SetCalcOperator1(c.GetIntValue(ResourceKeys.bqqd()));
            SetCalcOperator2(c.GetIntValue(ResourceKeys.bqqe()));
            SetCalcOperator3(c.GetIntValue(ResourceKeys.bqqf()));
            SetCalcOperator4(c.GetIntValue(ResourceKeys.bqqg()));
        }

        internal override void WriteData(ISetData c)
        {
            // Writes base fields first and then the same keys ReadData reads, with enums going
            // through WriteEnum as the counterpart of the TryReadEnum calls there.
            base.WriteData(c);
            c.SetValue(ResourceKeys.baem(), this.ColumnDbName);
            c.SetValue(ResourceKeys.axqr(), this.RefSno);
            c.SetValue(ResourceKeys.awwe(), this.GroupKey);
            c.SetValue(ResourceKeys.baeg(), this.Category);
            c.SetValue(ResourceKeys.brkk(), ParentSno1);
            c.SetValue(ResourceKeys.brkl(), ChildSno1);
            base.WriteEnum(c, ResourceKeys.baeo(), PropType);
            c.SetValue(ResourceKeys.boai(), Length);
            c.SetValue(ResourceKeys.ajst(), Precision);
            c.SetValue(ResourceKeys.brkh(), Scale);
            c.SetValue(ResourceKeys.bjbi(), this.ValueSource);
            c.SetValue(ResourceKeys.boqe(), DefaultValue);
            c.SetValue(ResourceKeys.baep(), KeyType);
            c.SetValue(ResourceKeys.baeq(), SupportNullCode);
            c.SetValue(ResourceKeys.appy(), MinValue);
            c.SetValue(ResourceKeys.appz(), MaxValue);
            base.WriteEnum(c, ResourceKeys.baer(), CustomType);
            c.SetValue(ResourceKeys.atwo(), IsSystem);
            // TableSNO is written as stored, that is after the trimming its setter applied.
            c.SetValue(ResourceKeys.bjdx(), this.TableSNO);
            c.SetValue(ResourceKeys.aknv(), IsDirty);
            c.SetValue(ResourceKeys.bbbx(), IsDelete);

            c.SetValue(ResourceKeys.bsfz(), this.GetExtraText());
            base.WriteEnum(c, ResourceKeys.axfj(), this.GetFieldShowType());
            base.WriteEnum(c, ResourceKeys.axfk(), this.GetFieldDisabledType());
            base.WriteEnum(c, ResourceKeys.axfl(), this.GetFieldOperatorType());
            c.SetValue(ResourceKeys.axfm(), this.GetFieldFormat());
            base.WriteEnum(c, ResourceKeys.axfn(), this.GetDefaultYesNo());

            c.SetValue(ResourceKeys.bjbq(), GetDisplayOrder());
            c.SetValue(ResourceKeys.bjbs(), GetPickListKey());
            c.SetValue(ResourceKeys.bjbt(), GetPickListValue());
            c.SetValue(ResourceKeys.bjbu(), GetPickListText());

            c.SetValue(ResourceKeys.brkm(), ParentSno2);
            c.SetValue(ResourceKeys.brkn(), ChildSno2);
            c.SetValue(ResourceKeys.brko(), ParentSno3);
            c.SetValue(ResourceKeys.brkp(), ChildSno3);
            c.SetValue(ResourceKeys.brkq(), this.ParentSno4);
            c.SetValue(ResourceKeys.brkr(), ChildSno4);
            c.SetValue(ResourceKeys.brks(), ParentSno5);
            c.SetValue(ResourceKeys.brkt(), ChildSno5);

            base.WriteEnum(c, ResourceKeys.bjcw(), this.GetDataChangeType());

            // Operand types are written before operator codes, matching the ccvt1 to ccvt8 order
            // used when reading.
            c.SetValue(ResourceKeys.bqpz(), GetCalcType1());
            c.SetValue(ResourceKeys.bqqa(), GetCalcType2());
            c.SetValue(ResourceKeys.bqqb(), GetCalcType3());
            c.SetValue(ResourceKeys.bqqc(), GetCalcType4());
            c.SetValue(ResourceKeys.bqqd(), GetCalcOperator1());
            c.SetValue(ResourceKeys.bqqe(), GetCalcOperator2());
            c.SetValue(ResourceKeys.bqqf(), GetCalcOperator3());
            c.SetValue(ResourceKeys.bqqg(), GetCalcOperator4());
        }

        #region-- COMM ------------------------------------------------------------

        /// <summary>
        /// 特殊属性的标记值（可用于替换字段类型、逻辑显示显示等项，默认空）
        /// </summary>
        /**
        特殊属性的标记值（可用于替换字段类型、逻辑显示显示等项，默认空）
        */
        private string fd_mark = ResourceKeys.ahpr();

        /// <summary>
        /// 特殊属性的标记值（可用于替换字段类型、逻辑显示显示等项，默认空）
        /// </summary>
        /**
        特殊属性的标记值（可用于替换字段类型、逻辑显示显示等项，默认空）
        */
        internal string GetExtraText()
        {
            // Returns the marker text, whose initial value is ResourceKeys.ahpr(), the same value
            // KeyTypeToTableIdType returns for an unknown key kind.
            return fd_mark;
        }

        internal void SetExtraText(string c)
        {
            fd_mark = c;
        }

        /// <summary>
        /// Show, disabled and operator types are enums persisted by ReadData and WriteData;
        /// field_operatordimdc holds the FieldFormat text and field_menu_open holds the
        /// DefaultYesNo value.
        /// </summary>
        internal FieldShowType GetFieldShowType()
        {
            return field_showtype;
        }

        internal void SetFieldShowType(FieldShowType c)
        {
            field_showtype = c;
        }

        internal FieldDisabledType GetFieldDisabledType()
        {
            return field_disabled;
        }

        internal void SetFieldDisabledType(FieldDisabledType c)
        {
            field_disabled = c;
        }

        internal FieldOperatorType GetFieldOperatorType()
        {
            return field_operatortype;
        }

        internal void SetFieldOperatorType(FieldOperatorType c)
        {
            field_operatortype = c;
        }

        internal string GetFieldFormat()
        {
            return field_operatordimdc;
        }

        internal void SetFieldFormat(string c)
        {
            field_operatordimdc = c;
        }

        internal DefaultYesNo GetDefaultYesNo()
        {
            return field_menu_open;
        }

        internal void SetDefaultYesNo(DefaultYesNo c)
        {
            field_menu_open = c;
        }

        /// <summary>
        /// 管理对象
        /// <para>管理对象</para>
        /// </summary>
        /**
        管理对象
        <para>管理对象</para>
        */
        public bool IsDirty { get; set; } = false;

        /// <summary>
        /// 管理对象
        /// <para>管理对象</para>
        /// </summary>
        /**
        管理对象
        <para>管理对象</para>
        */
        public bool IsDelete { get; set; } = false;


        /// <summary>
        /// 所属字段组编号到当前表
        /// </summary>
        /**
        所属字段组编号到当前表
        */
        [XmlAttribute]
        public string TableSNO
        {
            get { return tableSNO; }
            // The value goes through TextHelper.TrimOrNull before it is stored, so the getter
            // returns that result rather than the raw input.
            set { tableSNO = TextHelper.TrimOrNull(value); }
        }

        /// <summary>
        /// 获取所有的主键标记字段列表
        /// </summary>
        /**
        获取所有的主键标记字段列表
        */
        internal static List<SysSetColumn> ListKeyColumns(Dictionary<string, SysSetColumn> c)
        {
            // Collects each column whose KeyType is above 0, in the dictionary's enumeration
            // order; an empty dictionary gives an empty list.
            List<SysSetColumn> f = new List<SysSetColumn>();
            foreach (string key in c.Keys)
            {
                if (c[key].KeyType > 0)
                {
                    f.Add(c[key]);
                }
            }

            return f;
        }

        /// <summary>
        /// 主键唯一值
        /// </summary>
        /**
        主键唯一值
        */
        internal bool IsPrimaryKey()
        {
            // Only key kind 1 counts here, while HasKey and ListKeyColumns accept any kind above
            // 0; a column with KeyType 2 is a key column but not a primary key.
            return fk_kind == 1;
        }

        /// <summary>
        /// 获取主唯一值
        /// </summary>
        /**
        获取主唯一值
        */
        internal static SysSetColumn FindFirstPrimaryKey(Dictionary<string, SysSetColumn> c)
        {
            // Returns the first column, in dictionary enumeration order, whose KeyType is 1, or
            // null when none is.
            foreach (string key in c.Keys)
            {
                if (c[key].IsPrimaryKey())
                {
                    return c[key];
                }
            }

            return null;
        }

        // 其他文件按 BuildSqlTypeText 取主键字段列表
        internal static List<SysSetColumn> BuildSqlTypeText(List<SysSetColumn> c) => ListKeyColumns(c);

        /// <summary>
        /// 获取所有的主键标记字段列表
        /// </summary>
        /**
        获取所有的主键标记字段列表
        */
        internal static List<SysSetColumn> ListKeyColumns(List<SysSetColumn> c)
        {
            // Keeps input order; FilterNonKeyColumns is its complement, so each column of the same
            // list lands in exactly one of the two results.
            List<SysSetColumn> ent = new List<SysSetColumn>();
            foreach (SysSetColumn colset in c)
            {
                if (colset.KeyType > 0)
                {
                    ent.Add(colset);
                }
            }

            return ent;
        }

        /// <summary>
        /// 获取所有非主键标记字段列表
        /// </summary>
        /**
        获取所有非主键标记字段列表
        */
        internal static List<SysSetColumn> FilterNonKeyColumns(List<SysSetColumn> c)
        {
            List<SysSetColumn> ent = new List<SysSetColumn>();
            foreach (SysSetColumn colset in c)
            {
                // KeyType below 1 covers 0 and negative codes, the cases ListKeyColumns rejects.
                if (colset.KeyType < 1)
                {
                    ent.Add(colset);
                }
            }

            return ent;
        }

        /// <summary>
        /// 把主键值变改成唯一字符串
        /// </summary>
        /**
        把主键值变改成唯一字符串
        */
        internal static string BuildKeyStringFromRow(List<SysSetColumn> c, DataRow e)
        {
            // Reads each key column from the row by its SerialNo, in list order, and joins the
            // texts with ResourceKeys.bsga(); a DBNull cell contributes an empty string. With key
            // columns A and B holding 7 and 9 the result is 7, the separator, then 9.
            // SplitToDictionary must receive the columns in the same order for the parts to map
            // back.
            List<string> keyParts = new List<string>();
            foreach (SysSetColumn item in c)
            {
                keyParts.Add(e[item.SerialNo].ToString());
            }

            return string.Join(ResourceKeys.bsga(), keyParts);
        }

        /// <summary>
        /// 把主键值变改成唯一字符串
        /// </summary>
        /**
        把主键值变改成唯一字符串
        */
        internal static string BuildKeyStringFromHash(List<SysSetColumn> c, Hashtable e)
        {
            // Looks each value up by the lower-cased column Name, so the Hashtable must use
            // lower-case keys; a missing key yields null from the Hashtable indexer and ToString
            // then throws NullReferenceException.
            List<string> keyParts = new List<string>();
            foreach (SysSetColumn item in c)
            {
                keyParts.Add(e[item.Name.ToLower()].ToString());
            }

            return string.Join(ResourceKeys.bsga(), keyParts);
        }

        /// <summary>
        /// 把主键值变改成字段和参数的对应列表
        /// </summary>
        /**
        把主键值变改成字段和参数的对应列表
        */
        internal static Dictionary<string, string> SplitToDictionary(List<SysSetColumn> c, string e)
        {
            // A null or empty key string returns an empty dictionary. Otherwise part i goes to the
            // i-th column's Name: for columns A and B and the text 7, separator, 9, A maps to 7
            // and B to 9. Extra parts are ignored, too few parts throw IndexOutOfRangeException,
            // and two columns with the same Name make Dictionary.Add throw ArgumentException.
            Dictionary<string, string> f = new Dictionary<string, string>();
            if (!string.IsNullOrEmpty(e))
            {
                string[] arrkey = e.Split(new string[] { ResourceKeys.bsga() }, StringSplitOptions.None);
                int i = 0;
                foreach (SysSetColumn item in c)
                {
                    f.Add(item.Name, arrkey[i]);
                    i++;
                }
            }

            return f;
        }

        /// <summary>
        /// 主键是否包含多值
        /// </summary>
        /**
        主键是否包含多值
        */
        internal static bool ContainsSeparator(string s)
        {
            // True when the key text holds the separator that BuildKeyStringFromRow and
            // SplitToDictionary use, as a string built from several key columns would; a null
            // argument throws.
            return s.Contains(ResourceKeys.bsga());
        }

        /// <summary>
        /// 是否值列表类型
        /// </summary>
        /**
        是否值列表类型
        */
        [XmlIgnore]
        internal bool IsValueListType
        {
            get
            {
                // NameValues, RefNameValues and ValueText count as value-list types; every other
                // PropType returns false.
                if (PropType == EntityPropType.NameValues || PropType == EntityPropType.RefNameValues ||
                    PropType == EntityPropType.ValueText)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// 是否包含设置的主键
        /// </summary>
        /**
        是否包含设置的主键
        */
        [XmlIgnore]
        internal bool HasKey
        {
            // Any positive key kind counts, so this agrees with ListKeyColumns rather than with
            // IsPrimaryKey.
            get { return KeyType > 0; }
        }

        /// <summary>
        /// 根据编号获取字段
        /// </summary>
        /**
        根据编号获取字段
        */
        public static SysSetColumn FindColumnBySNO(List<SysSetColumn> columnList, string sno)
        {
            // Linear scan returning the first column whose SerialNo equals sno by ordinal string
            // equality, or null; the calculation, value-data and linked-column helpers resolve
            // serial numbers through it.
            foreach (var item in columnList)
            {
                if (item.SerialNo == sno)
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// 根据编号获取字段
        /// </summary>
        /**
        根据编号获取字段
        */
        public static SysSetColumn FindColumnByCollectionAndRefSNO(List<SysSetColumn> columnList, string refsno)
        {
            foreach (var item in columnList)
            {
                // A column matches only when it is a Collection property and its RefSno equals
                // refsno; the first such column in list order wins.
                if (item.PropType == EntityPropType.Collection && item.RefSno == refsno)
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// 根据名称获取字段
        /// </summary>
        /**
        根据名称获取字段
        */
        public static SysSetColumn FindColumnByName(List<SysSetColumn> columnList, string name)
        {
            foreach (var item in columnList)
            {
                // Case-sensitive comparison on Name; FindDefaultTitleColumn relies on it for its
                // three preferred names.
                if (item.Name == name)
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// 根据别名获取字段
        /// </summary>
        /**
        根据别名获取字段
        */
        internal static SysSetColumn FindColumnByAlias(List<SysSetColumn> list, string colAlias)
        {
            foreach (var item in list)
            {
                // First column whose Alias equals colAlias exactly, or null.
                if (item.Alias == colAlias)
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// 根据类型名获取字段
        /// </summary>
        /**
        根据类型名获取字段
        */
        internal static SysSetColumn FindColumnByCategory(List<SysSetColumn> list, string colCustomType)
        {
            foreach (var item in list)
            {
                // First column whose Category equals the given text exactly, or null.
                if (item.Category == colCustomType)
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// 根据物理列名获取字段
        /// </summary>
        /**
        根据物理列名获取字段
        */
        internal static SysSetColumn FindColumnByDbName(List<SysSetColumn> list, string physicalcolumnname)
        {
            foreach (var item in list)
            {
                // Compares the raw ColumnDbName, so a column with no stored database name is found
                // here only by an equally empty or null argument; FindColumnByPhysicalName
                // compares the derived name instead.
                if (item.ColumnDbName == physicalcolumnname)
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// 根据物理列名获取字段
        /// </summary>
        /**
        根据物理列名获取字段
        */
        internal static SysSetColumn FindColumnByPhysicalName(List<SysSetColumn> list, string physicalcolumnname)
        {
            foreach (var item in list)
            {
                // Compares the PhysicalColumnName result, so a column without a stored database
                // name matches the name derived from its Name.
                if (item.PhysicalColumnName == physicalcolumnname)
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// 别名和提示
        /// <para>别名和提示</para>
        /// </summary>
        /**
        别名和提示
        <para>别名和提示</para>
        */
        [XmlIgnore]
        internal string DisplayAlias
        {
            get { return Alias; }
        }

        /// <summary>
        /// 字段类型字符串
        /// </summary>
        /**
        字段类型字符串
        */
        [XmlIgnore]
        internal DbCommonDataType ColumnDbType
        {
            get { return DataType; }
        }

        /// <summary>
        /// 字段类型字符串（含长度和精度）
        /// </summary>
        /**
        字段类型字符串（含长度和精度）
        */
        internal string GetSqlTypeDefinition()
        {
            // Starts from the enum name of DataType and appends a size only for sized types:
            // VARCHAR or CHAR with Length 50 gives the name, ResourceKeys.aiwz(), 50,
            // ResourceKeys.aixb(); NUMERIC or DECIMAL with precision 10 and scale 2 puts
            // ResourceKeys.aixa() between the two numbers.
            var sbCol = DataType.ToString();
            switch (DataType)
            {
                case DbCommonDataType.VARCHAR:
                case DbCommonDataType.CHAR:
                    sbCol += ResourceKeys.aiwz() + Length + ResourceKeys.aixb();
                    break;
                case DbCommonDataType.NUMERIC:
                case DbCommonDataType.DECIMAL:
                    sbCol += ResourceKeys.aiwz() + Precision + ResourceKeys.aixa() + Scale + ResourceKeys.aixb();
                    break;
                // TEXT, INT and every type not listed return the bare type name.
                case DbCommonDataType.TEXT:
                    break;
                case DbCommonDataType.INT:
                    break;
            }

            return sbCol;
        }

        /// <summary>
        /// 主键类型转换
        /// </summary>
        /**
        主键类型转换
        */
        public static string KeyTypeToTableIdType(int keyType)
        {
            // Kinds 1, 2 and 3 map to their own ResourceKeys strings and every other number to
            // ResourceKeys.ahpr(); TableIdTypeToKeyType reverses the three mapped kinds, so
            // converting 2 out and back yields 2.
            switch (keyType)
            {
                case 1:
                    return ResourceKeys.avqb();
                case 2:
                    return ResourceKeys.avqc();
                case 3:
                    return ResourceKeys.avqd();
            }

            return ResourceKeys.ahpr();
        }

        /// <summary>
        /// 主键类型转换
        /// </summary>
        /**
        主键类型转换
        */
        public static int TableIdTypeToKeyType(string tableIdType)
        {
            // Unrecognised text, null included, returns 0, which ListKeyColumns and HasKey treat
            // as not a key.
            if (tableIdType == ResourceKeys.avqb())
            {
                return 1;
            }

            if (tableIdType == ResourceKeys.avqc())
            {
                return 2;
            }

            if (tableIdType == ResourceKeys.avqd())
            {
                return 3;
            }

            return 0;
        }

        /// <summary>
        /// 主键类型转换为字符串
        /// </summary>
        /**
        主键类型转换为字符串
        */
        [XmlIgnore]
        internal string KeyTableIdType
        {
            // Derived on each read from KeyType, so it never goes stale and has no setter.
            get { return KeyTypeToTableIdType(KeyType); }
        }

        /// <summary>
        /// 对应的系统选择列表配置
        /// </summary>
        /**
        对应的系统选择列表配置
        */
        private SysPickList _SysPickList;

        /// <summary>
        /// 对应的系统选择列表配置
        /// </summary>
        /**
        对应的系统选择列表配置
        */
        [XmlIgnore]
        internal SysPickList PickList
        {
            // Runtime link excluded from XML; ReadData and WriteData do not touch it, so it stays
            // as assigned.
            get { return _SysPickList; }
            set { _SysPickList = value; }
        }

        /// <summary>
        /// PropType为Collection的相关的TableName
        /// </summary>
        /**
        PropType为Collection的相关的TableName
        */
        private SysSetTable _ForeignSysSetTable;

        /// <summary>
        /// PropType为Collection的相关的TableName
        /// </summary>
        /**
        PropType为Collection的相关的TableName
        */
        [XmlIgnore]
        internal SysSetTable Table
        {
            // Like PickList, this table slot and the column slots KeyColumn, TextColumn,
            // CodeColumn and LabelColumn are XmlIgnore references that ReadData and WriteData
            // leave alone.
            get { return _ForeignSysSetTable; }
            set { _ForeignSysSetTable = value; }
        }

        /// <summary>
        /// PropType为Collection的相关的对应的Column
        /// </summary>
        /**
        PropType为Collection的相关的对应的Column
        */
        private SysSetColumn _ForeignCollectionColumn;

        /// <summary>
        /// PropType为Collection的相关的对应的Column
        /// </summary>
        /**
        PropType为Collection的相关的对应的Column
        */
        [XmlIgnore]
        internal SysSetColumn KeyColumn
        {
            get { return _ForeignCollectionColumn; }
            set { _ForeignCollectionColumn = value; }
        }

        /// <summary>
        /// PropType为sysid，sysidValueText的相关的TableColumn
        /// </summary>
        /**
        PropType为sysid，sysidValueText的相关的TableColumn
        */
        private SysSetColumn _SysIDRefCol1;

        /// <summary>
        /// PropType为sysid，sysidValueText的相关的TableColumn
        /// </summary>
        /**
        PropType为sysid，sysidValueText的相关的TableColumn
        */
        [XmlIgnore]
        internal SysSetColumn TextColumn
        {
            get { return _SysIDRefCol1; }
            set { _SysIDRefCol1 = value; }
        }

        /// <summary>
        /// PropType为NameValues，RefNameValues的相关的TableColumn
        /// </summary>
        /**
        PropType为NameValues，RefNameValues的相关的TableColumn
        */
        private SysSetColumn _NameValue1;

        /// <summary>
        /// PropType为NameValues，RefNameValues的相关的TableColumn
        /// </summary>
        /**
        PropType为NameValues，RefNameValues的相关的TableColumn
        */
        [XmlIgnore]
        internal SysSetColumn CodeColumn
        {
            get { return _NameValue1; }
            set { _NameValue1 = value; }
        }

        /// <summary>
        /// PropType为NameValues，RefNameValues的相关的TableColumn
        /// </summary>
        /**
        PropType为NameValues，RefNameValues的相关的TableColumn
        */
        private SysSetColumn _NameValue2;

        /// <summary>
        /// PropType为NameValues，RefNameValues的相关的TableColumn
        /// </summary>
        /**
        PropType为NameValues，RefNameValues的相关的TableColumn
        */
        [XmlIgnore]
        internal SysSetColumn LabelColumn
        {
            get { return _NameValue2; }
            set { _NameValue2 = value; }
        }

        /// <summary>
        /// 字段名称
        /// </summary>
        /**
        字段名称
        */
        [XmlIgnore]
        internal string NameText
        {
            get { return Name; }
        }

        /// <summary>
        /// 公式分割符
        /// </summary>
        /**
        公式分割符
        */
        public string CustomColCalcSplit
        {
            get
            {
                // Chooses the formula separator from Category: ResourceKeys.amef() gives
                // ResourceKeys.ahpo(), ResourceKeys.ameg() gives ResourceKeys.awop(), and any
                // other category, null included, gives ResourceKeys.ajsf().
                if (Category == ResourceKeys.amef())
                {
                    return ResourceKeys.ahpo();
                }
                else if (Category == ResourceKeys.ameg())
                {
                    return ResourceKeys.awop();
                }

                return ResourceKeys.ajsf();
            }
        }

        /// <summary>
        /// SysPickList的定值参照（需要在系统设置中记录某个字段，在选择了某个字段list之后会自动设置一些参考值，这个数据是配置表SysPickList所没有的）
        /// </summary>
        /**
        SysPickList的定值参照（需要在系统设置中记录某个字段，在选择了某个字段list之后会自动设置一些参考值，这个数据是配置表SysPickList所没有的）
        */
        internal List<SysSetValueData> BuildValueDataList(List<SysSetColumn> c, List<SysSetColumn> e)
        {
            var v = new List<SysSetValueData>();

            // Tries the five slot pairs in order and stops at the first one that does not resolve,
            // with ParentSno values looked up in c and ChildSno values in e. If slot 1 resolves
            // but ChildSno2 is empty, slot 2 fails, slots 3 to 5 are never tried even when set,
            // and the list holds one entry.
            if (AddSetValueData(c, e, ParentSno1, ChildSno1, v))
                if (AddSetValueData(c, e, ParentSno2, ChildSno2, v))
                    if (AddSetValueData(c, e, ParentSno3, ChildSno3, v))
                        if (AddSetValueData(c, e, ParentSno4, ChildSno4, v))
                            AddSetValueData(c, e, ParentSno5, ChildSno5, v);

            return v;
        }

        /// <summary>
        /// 选择列表的数据源关联
        /// </summary>
        /**
        选择列表的数据源关联
        */
        private List<SysSetValueData> _PickListSetValueDataList;

        /// <summary>
        /// 选择列表的数据源关联
        /// </summary>
        /**
        选择列表的数据源关联
        */
        public List<SysSetValueData> PickListSetValueDataList
        {
            get { return _PickListSetValueDataList; }
            set { _PickListSetValueDataList = value; }
        }

        /// <summary>
        /// 选择列表的数据源关联
        /// </summary>
        /**
        选择列表的数据源关联
        */
        private List<SysSetValueData> _SetValueDataList;

        /// <summary>
        /// 选择列表的数据源关联
        /// </summary>
        /**
        选择列表的数据源关联
        */
        public List<SysSetValueData> SetValueDataList
        {
            get { return _SetValueDataList; }
            set { _SetValueDataList = value; }
        }

        /// <summary>
        /// 定值参照
        /// </summary>
        /**
        定值参照
        */
        public bool AddSetValueData(List<SysSetColumn> parentColList, List<SysSetColumn> childColList, string colKey,
            string colVal, List<SysSetValueData> list)
        {
            // The parent key is resolved in parentColList and the value in childColList by
            // SerialNo; the pair is appended and true returned only when both resolve, otherwise
            // the list is untouched and false returned.
            SysSetValueData v = new SysSetValueData();
            if (!string.IsNullOrEmpty(colKey))
            {
                SysSetColumn parentCol = SysSetColumn.FindColumnBySNO(parentColList, colKey);
                if (parentCol != null)
                {
                    v.ParentCol = parentCol;
                }
            }

            if (!string.IsNullOrEmpty(colVal))
            {
                SysSetColumn childCol = SysSetColumn.FindColumnBySNO(childColList, colVal);
                if (childCol != null)
                {
                    v.ChildCol = childCol;
                }
            }

            if (v.ParentCol != null && v.ChildCol != null)
            {
                list.Add(v);
                return true;
            }

            return false;
        }


        /// <summary>
        /// SetValue初始设置
        /// </summary>
        /**
        SetValue初始设置
        */
        internal void SetParentSnos(params SysSetColumn[] sysSetColumns)
        {
            // A null or empty argument changes nothing. Otherwise the SerialNo of the first up to
            // five columns fills ParentSno1 to ParentSno5 in order; slots beyond the argument
            // count keep their old values and columns after the fifth are ignored, so two columns
            // set only ParentSno1 and ParentSno2. A null element throws NullReferenceException.
            if (sysSetColumns == null)
            {
                return;
            }

            if (sysSetColumns.Length < 1)
            {
                return;
            }

            this.ParentSno1 = sysSetColumns[0].SerialNo;

            if (sysSetColumns.Length < 2)
            {
                return;
            }

            ParentSno2 = sysSetColumns[1].SerialNo;

            if (sysSetColumns.Length < 3)
            {
                return;
            }

            ParentSno3 = sysSetColumns[2].SerialNo;

            if (sysSetColumns.Length < 4)
            {
                return;
            }

            this.ParentSno4 = sysSetColumns[3].SerialNo;

            if (sysSetColumns.Length < 5)
            {
                return;
            }

            ParentSno5 = sysSetColumns[4].SerialNo;
        }

        /// <summary>
        /// 配置的字段
        /// </summary>
        /**
        配置的字段
        */
        internal List<SysSetColumn> GetLinkedColumns(List<SysSetColumn> c)
        {
            // Resolves ParentSno1 to ParentSno5 against c in slot order, skipping empty or
            // unmatched slots, so the result has zero to five columns and no placeholders; unlike
            // BuildValueDataList, a gap does not stop the later slots.
            List<SysSetColumn> list = new List<SysSetColumn>();

            if (!string.IsNullOrEmpty(this.ParentSno1))
            {
                SysSetColumn col = SysSetColumn.FindColumnBySNO(c, this.ParentSno1);
                if (col != null)
                {
                    list.Add(col);
                }
            }

            if (!string.IsNullOrEmpty(ParentSno2))
            {
                SysSetColumn col = SysSetColumn.FindColumnBySNO(c, ParentSno2);
                if (col != null)
                {
                    list.Add(col);
                }
            }

            if (!string.IsNullOrEmpty(ParentSno3))
            {
                SysSetColumn col = SysSetColumn.FindColumnBySNO(c, ParentSno3);
                if (col != null)
                {
                    list.Add(col);
                }
            }

            if (!string.IsNullOrEmpty(this.ParentSno4))
            {
                SysSetColumn col = SysSetColumn.FindColumnBySNO(c, this.ParentSno4);
                if (col != null)
                {
                    list.Add(col);
                }
            }

            if (!string.IsNullOrEmpty(ParentSno5))
            {
                SysSetColumn col = SysSetColumn.FindColumnBySNO(c, ParentSno5);
                if (col != null)
                {
                    list.Add(col);
                }
            }

            return list;
        }

        /// <summary>
        /// 列的计算参数
        /// </summary>
        /**
        列的计算参数
        */
        internal List<CustomColCalcValueModel> BuildCalcValueModels(List<SysSetColumn> c)
        {
            // Builds an operand, operator, operand sequence of up to four operands. Operand n is a
            // Constant carrying ChildSno n when CalcType n is 1, else a Field for the column whose
            // SerialNo is ParentSno n, or a NotFoundField item when that lookup fails. An operator
            // code of 1 or more adds an Operator item and the next operand; a lower code ends the
            // list.
            var v = new List<CustomColCalcValueModel>();

            if (1 == GetCalcType1())
            {
                v.Add(new CustomColCalcValueModel()
                    { ItemType = ColumnCalcItemType.Constant, ItemConstant = ChildSno1 });
            }
            else
            {
                SysSetColumn _tempCol;
                _tempCol = SysSetColumn.FindColumnBySNO(c, this.ParentSno1);
                if (_tempCol != null)
                {
                    v.Add(new CustomColCalcValueModel
                        { ItemType = ColumnCalcItemType.Field, ItemColumn = _tempCol });
                }
                else
                {
                    // The NotFoundField item keeps the count and positions intact when a
                    // referenced column is absent, so operators still sit between operands.
                    v.Add(new CustomColCalcValueModel { ItemType = ColumnCalcItemType.NotFoundField });
                }
            }

            // Example: CalcType1 1 with ChildSno1 5, CalcOperator1 2, CalcType2 2 with ParentSno2
            // matching column X, and CalcOperator2 0 give Constant 5, Operator 2, Field X, and the
            // sequence stops there.
            if (GetCalcOperator1() >= 1)
            {
                this.AddCalcOperator(v, GetCalcOperator1());
                if (1 == GetCalcType2())
                {
                    v.Add(new CustomColCalcValueModel()
                        { ItemType = ColumnCalcItemType.Constant, ItemConstant = ChildSno2 });
                }
                else
                {
                    SysSetColumn _tempCol;
                    _tempCol = SysSetColumn.FindColumnBySNO(c, ParentSno2);
                    if (_tempCol != null)
                    {
                        v.Add(new CustomColCalcValueModel
                            { ItemType = ColumnCalcItemType.Field, ItemColumn = _tempCol });
                    }
                    else
                    {
                        v.Add(new CustomColCalcValueModel { ItemType = ColumnCalcItemType.NotFoundField });
                    }
                }

                if (GetCalcOperator2() >= 1)
                {
                    this.AddCalcOperator(v, GetCalcOperator2());
                    if (1 == GetCalcType3())
                    {
                        v.Add(new CustomColCalcValueModel()
                            { ItemType = ColumnCalcItemType.Constant, ItemConstant = ChildSno3 });
                    }
                    else
                    {
                        SysSetColumn _tempCol;
                        _tempCol = SysSetColumn.FindColumnBySNO(c, ParentSno3);
                        if (_tempCol != null)
                        {
                            v.Add(new CustomColCalcValueModel
                                { ItemType = ColumnCalcItemType.Field, ItemColumn = _tempCol });
                        }
                        else
                        {
                            v.Add(new CustomColCalcValueModel { ItemType = ColumnCalcItemType.NotFoundField });
                        }
                    }

                    if (GetCalcOperator3() >= 1)
                    {
                        this.AddCalcOperator(v, GetCalcOperator3());
                        if (1 == GetCalcType4())
                        {
                            v.Add(new CustomColCalcValueModel()
                                { ItemType = ColumnCalcItemType.Constant, ItemConstant = ChildSno4 });
                        }
                        else
                        {
                            SysSetColumn _tempCol;
                            _tempCol = SysSetColumn.FindColumnBySNO(c, this.ParentSno4);
                            if (_tempCol != null)
                            {
                                v.Add(new CustomColCalcValueModel
                                    { ItemType = ColumnCalcItemType.Field, ItemColumn = _tempCol });
                            }
                            else
                            {
                                v.Add(new CustomColCalcValueModel { ItemType = ColumnCalcItemType.NotFoundField });
                            }
                        }
                    }
                }
            }

            return v;
        }

        /// <summary>
        /// Appends one operand by the same rules as each operand branch of BuildCalcValueModels:
        /// mark 1 gives a Constant with cValue, otherwise a Field for cSNO, or a NotFoundField item
        /// when cSNO does not resolve.
        /// </summary>
        private static void AddCalcItem(List<CustomColCalcValueModel> list, List<SysSetColumn> c, int mark,
            string cSNO, string cValue)
        {
            if (mark == 1)
            {
                var calcValue = new CustomColCalcValueModel()
                    { ItemType = ColumnCalcItemType.Constant, ItemConstant = cValue };
                list.Add(calcValue);
            }
            else
            {
                var col = SysSetColumn.FindColumnBySNO(c, cSNO);
                if (col != null)
                {
                    var calcValue = new CustomColCalcValueModel
                        { ItemType = ColumnCalcItemType.Field, ItemColumn = col };
                    list.Add(calcValue);
                }
                else
                {
                    var calcValue = new CustomColCalcValueModel { ItemType = ColumnCalcItemType.NotFoundField };
                    list.Add(calcValue);
                }
            }
        }

        /// <summary>
        /// 列的计算符号
        /// </summary>
        /**
        列的计算符号
        */
        private void AddCalcOperator(List<CustomColCalcValueModel> list, int c)
        {
            // The operator item carries the raw operator code unchanged; AppendCalcParts receives
            // it later when BuildCalcExpression runs.
            var calcValue = new CustomColCalcValueModel { ItemType = ColumnCalcItemType.Operator, ItemOperator = c };
            list.Add(calcValue);
        }

        /// <summary>
        /// 数据库字段类型是否有改变
        /// </summary>
        /**
        数据库字段类型是否有改变
        */
        internal static bool HasStructuralChange(SysSetColumn c, SysSetColumn e)
        {
            // True when any of alias, name, database type, nullability code, property type,
            // length, precision, scale, reference serial or key kind differs between the two
            // columns; members such as Category, display settings or calculation codes are not
            // compared. Both arguments must be non-null.
            bool j1 = !(e.Alias == c.Alias);
            bool j2 = !(e.Name == c.Name);
            bool j3 = !(e.ColumnDbType == c.ColumnDbType);
            bool j4 = !(e.SupportNullCode == c.SupportNullCode);
            bool j5 = !(e.PropType == c.PropType);
            bool j6 = !(e.Length == c.Length) || !(e.Precision == c.Precision) || !(e.Scale == c.Scale);
            bool j7 = !(e.RefSno == c.RefSno);
            bool j8 = !(e.KeyType == c.KeyType);
            bool HasChanged = j1 || j2 || j3 || j4 || j5 || j6 || j7 || j8;

            return HasChanged;
        }

        /// <summary>
        /// 新建库字段类型
        /// </summary>
        /**
        新建库字段类型
        */
        internal static bool HasDataTypeChange(SysSetColumn c, SysSetColumn e)
        {
            // Only a difference in database type, property type, reference serial or key kind
            // triggers a check, and even then the result is true only when GetEditorKindName gives
            // different names. With a PropType that matches neither of its first two tests,
            // KeyType 1 versus 2 lands in the same branch and returns false.
            bool m4 = !(e.ColumnDbType == c.ColumnDbType);
            bool m5 = !(e.PropType == c.PropType);
            bool m7 = !(e.RefSno == c.RefSno);
            bool m8 = !(e.KeyType == c.KeyType);
            if (m4 || m5 || m7 || m8)
            {
                string oldType = SysSetColumn.GetEditorKindName(c.PropType, c.KeyType, c.ColumnDbType);
                string newType = SysSetColumn.GetEditorKindName(e.PropType, e.KeyType, e.ColumnDbType);
                if (oldType != newType)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 取得显示查询类型
        /// </summary>
        /**
        取得显示查询类型
        */
        internal static string GetEditorKindName(EntityPropType t, int mKeyType, DbCommonDataType d)
        {
            // Tests run in a fixed order and the first match wins: property-type names, then key
            // kind 1 or 2, then database-type names, with ResourceKeys.amio() when nothing
            // matches. Enum values are compared by their ToString names against ResourceKeys
            // strings. GetTagType follows the same order, so a branch changed here needs the same
            // change there.
            string xtype = ResourceKeys.amio();

            string propType = t.ToString();
            string colType = d.ToString();

            if (propType == ResourceKeys.bsgb() || propType == ResourceKeys.amem())
            {
                xtype = ResourceKeys.alho();
            }
            else if (propType == ResourceKeys.amel())
            {
                xtype = ResourceKeys.amit();
            }
            else if (mKeyType == 1 || mKeyType == 2)
            {
                xtype = ResourceKeys.amiw();
            }
            else if (colType == ResourceKeys.aipm())
            {
                xtype = ResourceKeys.amix();
            }
            else if (colType == ResourceKeys.aibu() || colType == ResourceKeys.akrq() || colType == ResourceKeys.akrv() || colType == ResourceKeys.ainp())
            {
                xtype = ResourceKeys.amip();
            }
            else if (colType == ResourceKeys.aino())
            {
                xtype = ResourceKeys.amir();
            }
            else if (colType == ResourceKeys.akrs())
            {
                xtype = ResourceKeys.amiq();
            }

            return xtype;
        }

        /// <summary>
        /// 取得显示查询类型
        /// </summary>
        /**
        取得显示查询类型
        */
        internal static TagType GetTagType(EntityPropType t, int mKeyType, DbCommonDataType d)
        {
            // Same branch order as GetEditorKindName but yields TagType values, with inputtext as
            // the fallback when no test matches.
            TagType returnType = TagType.inputtext;

            string propType = t.ToString();
            string colType = d.ToString();

            if (propType == ResourceKeys.bsgb() || propType == ResourceKeys.amem())
            {
                returnType = TagType.picklist;
            }
            else if (propType == ResourceKeys.amel())
            {
                returnType = TagType.ctrimage;
            }
            else if (mKeyType == 1 || mKeyType == 2)
            {
                returnType = TagType.vdata;
            }
            else if (colType == ResourceKeys.aipm())
            {
                returnType = TagType.textarea;
            }
            else if (colType == ResourceKeys.aibu() || colType == ResourceKeys.akrq() || colType == ResourceKeys.akrv() || colType == ResourceKeys.ainp())
            {
                returnType = TagType.inputnumber;
            }
            else if (colType == ResourceKeys.aino())
            {
                returnType = TagType.ctrdatetime;
            }
            else if (colType == ResourceKeys.akrs())
            {
                returnType = TagType.ctrdate;
            }

            return returnType;
        }

        /// <summary>
        /// 取得所在列
        /// </summary>
        /**
        取得所在列
        */
        internal static SysSetColumn FindColumnOrAt(List<SysSetColumn> c, string n, int p)
        {
            // A non-empty n is matched against ColumnDbName first; when that fails or n is empty,
            // p is used as a zero-based index if it lies between 0 and Count minus 1. With n
            // empty, p 2 and three columns the third column is returned; p 3 or -1 returns null.
            SysSetColumn colAlais = null;
            if (!string.IsNullOrEmpty(n))
            {
                colAlais = SysSetColumn.FindColumnByDbName(c, n);
                if (colAlais != null)
                {
                    return colAlais;
                }
            }

            if (p >= 0 && p < c.Count)
            {
                return c[p];
            }

            return null;
        }

        /// <summary>
        /// 查找，系统表字段暂时没有timestamp类型，时间搓都用用varchar
        /// </summary>
        /**
        查找，系统表字段暂时没有timestamp类型，时间搓都用用varchar
        */
        internal static List<SysSetColumn> RemoveTimestampColumn(List<SysSetColumn> list)
        {
            // Removes only the first TIMESTAMP column and returns the same list instance, now
            // changed. Returning straight after Remove matters: continuing a foreach over a
            // modified List throws InvalidOperationException on the next step.
            foreach (SysSetColumn _col in list)
            {
                if (_col.DataType == DbCommonDataType.TIMESTAMP)
                {
                    list.Remove(_col);
                    return list;
                }
            }

            return list;
        }

        /// <summary>
        /// 根据值确定列类型
        /// </summary>
        /**
        根据值确定列类型
        */
        internal static void InferDataTypeFromValues(SysSetColumn sysColumn, string control, List<string> valueListString)
        {
            // Scans every character of every non-empty value; a null or empty value is skipped.
            // Afterwards a date mark anywhere gives DATETIME, digits with a dot give
            // NUMERIC(10,2), digits alone give INT, and values with neither digits nor date marks
            // fall to VARCHAR 100.
            bool hasValue = false;
            bool hasDateChar = false;
            bool hasIntChar = false;
            bool hasNumericChar = false;
            if (valueListString.Count > 0)
            {
                foreach (string valueString in valueListString)
                {
                    if (!string.IsNullOrEmpty(valueString))
                    {
                        hasValue = true;
                        foreach (char valueChar in valueString)
                        {
                            // The date marks are the year, month and day characters, hyphen,
                            // backslash and colon; one such character in any value is enough, so
                            // 12:30 alongside 7 still gives DATETIME.
                            if (valueChar == '年' || valueChar == '月' || valueChar == '日' || valueChar == '-' ||
                                valueChar == '\\' || valueChar == ':')
                            {
                                hasDateChar = true;
                            }
                            else if (valueChar == '.')
                            {
                                hasNumericChar = true;
                            }
                            else if (char.IsDigit(valueChar))
                            {
                                hasIntChar = true;
                            }
                            else if (char.IsWhiteSpace(valueChar))
                            {
                            }
                            else
                            {
                                // Returning here skips all remaining values, so one letter in any
                                // value fixes VARCHAR length 100 even when other values looked
                                // numeric.
                                sysColumn.DataType = DbCommonDataType.VARCHAR;
                                sysColumn.Length = 100;
                                return;
                            }
                        }
                    }
                }
            }

            // Values 12 and 3.5 set the digit and dot flags and give NUMERIC with precision 10 and
            // scale 2, while 12 and 30 give INT. The DATETIME and INT results leave Length,
            // Precision and Scale as they were.
            if (hasValue)
            {
                if (hasDateChar)
                {
                    sysColumn.DataType = DbCommonDataType.DATETIME;
                    return;
                }
                else if (hasIntChar)
                {
                    if (hasNumericChar)
                    {
                        sysColumn.DataType = DbCommonDataType.NUMERIC;
                        sysColumn.Precision = 10;
                        sysColumn.Scale = 2;
                        return;
                    }
                    else
                    {
                        sysColumn.DataType = DbCommonDataType.INT;
                        return;
                    }
                }
            }
            else
            {
                // With no non-empty value the control text decides: ResourceKeys.awff() or bsgc()
                // gives INT, azuo() or bsgd() gives NUMERIC(10,2), and anything else falls to
                // VARCHAR 100. control must be non-null on this path.
                if (control.Contains(ResourceKeys.awff()) || control.Contains(ResourceKeys.bsgc()))
                {
                    sysColumn.DataType = DbCommonDataType.INT;
                    return;
                }
                else if (control.Contains(ResourceKeys.azuo()) || control.Contains(ResourceKeys.bsgd()))
                {
                    sysColumn.DataType = DbCommonDataType.NUMERIC;
                    sysColumn.Precision = 10;
                    sysColumn.Scale = 2;
                    return;
                }
            }

            // Reached when values held only whitespace or dots, or when no control marker matched.
            sysColumn.DataType = DbCommonDataType.VARCHAR;
            sysColumn.Length = 100;
        }


        /// <summary>
        /// 根据值确定列类型
        /// </summary>
        /**
        根据值确定列类型
        */
        internal static void InferDataTypeFromValuesAlt(SysSetColumn sysColumn, string control, List<string> valueListString)
        {
            // Same character scan and value rules as InferDataTypeFromValues; only the control
            // markers checked when no value is non-empty differ.
            bool hasValue = false;
            bool hasDateChar = false;
            bool hasIntChar = false;
            bool hasNumericChar = false;
            if (valueListString.Count > 0)
            {
                foreach (string valueString in valueListString)
                {
                    if (!string.IsNullOrEmpty(valueString))
                    {
                        hasValue = true;
                        foreach (char valueChar in valueString)
                        {
                            if (valueChar == '年' || valueChar == '月' || valueChar == '日' || valueChar == '-' ||
                                valueChar == '\\' || valueChar == ':')
                            {
                                hasDateChar = true;
                            }
                            else if (valueChar == '.')
                            {
                                hasNumericChar = true;
                            }
                            else if (char.IsDigit(valueChar))
                            {
                                hasIntChar = true;
                            }
                            else if (char.IsWhiteSpace(valueChar))
                            {
                            }
                            else
                            {
                                sysColumn.DataType = DbCommonDataType.VARCHAR;
                                sysColumn.Length = 100;
                                return;
                            }
                        }
                    }
                }
            }

            if (hasValue)
            {
                if (hasDateChar)
                {
                    sysColumn.DataType = DbCommonDataType.DATETIME;
                    return;
                }
                else if (hasIntChar)
                {
                    if (hasNumericChar)
                    {
                        sysColumn.DataType = DbCommonDataType.NUMERIC;
                        sysColumn.Precision = 10;
                        sysColumn.Scale = 2;
                        return;
                    }
                    else
                    {
                        sysColumn.DataType = DbCommonDataType.INT;
                        return;
                    }
                }
            }
            else
            {
                // Here ResourceKeys.aihz() alone selects INT, and bntx() or ajyi() select
                // NUMERIC(10,2).
                if (control.Contains(ResourceKeys.aihz()))
                {
                    sysColumn.DataType = DbCommonDataType.INT;
                    return;
                }
                else if (control.Contains(ResourceKeys.bntx()) || control.Contains(ResourceKeys.ajyi()))
                {
                    sysColumn.DataType = DbCommonDataType.NUMERIC;
                    sysColumn.Precision = 10;
                    sysColumn.Scale = 2;
                    return;
                }
            }

            sysColumn.DataType = DbCommonDataType.VARCHAR;
            sysColumn.Length = 100;
        }

        /// <summary>
        /// 是否计算字段
        /// </summary>
        /**
        是否计算字段
        */
        internal bool IsPersistable()
        {
            // Virtual, VirtualObject and Collection property types return false; every other
            // PropType, the value-list types included, returns true.
            if (PropType == EntityPropType.Virtual || PropType == EntityPropType.VirtualObject ||
                PropType == EntityPropType.Collection)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 控件列计算公式
        /// </summary>
        /**
        控件列计算公式
        */
        internal string BuildCalcExpression(List<CustomColCalcValueModel> list, ColumnCustomType ccType, string formulaSplit,
            bool sourceCol)
        {
            // Each item appends its own text parts through AppendCalcParts, which also receives
            // this column, whether ccType is VirtualNumCalc, the separator, sourceCol, and a
            // moreOperator flag passed by reference so one item's state reaches the next. The
            // parts are then joined with ResourceKeys.ahpr().
            List<string> arrays = new List<string>();
            int index = 0;
            var moreOperator = false;
            foreach (var item in list)
            {
                item.AppendCalcParts(arrays, this, ccType == ColumnCustomType.VirtualNumCalc, formulaSplit, sourceCol, ref moreOperator);
                index++;
            }

            string calculator = string.Join(ResourceKeys.ahpr(), arrays.ToArray());
            // For any type other than VirtualNumCalc a non-empty result gets ResourceKeys.bler()
            // in front; an empty part list returns the joined text without it.
            if (ccType != ColumnCustomType.VirtualNumCalc)
            {
                if (arrays.Count > 0)
                {
                    calculator = ResourceKeys.bler() + calculator;
                }
            }

            return calculator;
        }

        /// <summary>
        /// 查找默认标题字段
        /// </summary>
        /**
        查找默认标题字段
        */
        internal static SysSetColumn FindDefaultTitleColumn(List<SysSetColumn> List_Columns, SysSetColumn scoreCol)
        {
            // Preference order: a column named ResourceKeys.akez(), then ailu(), then atls(), each
            // by exact Name; then the first VARCHAR column in list order; finally scoreCol, which
            // may itself be null.
            var findSysSetCol = SysSetColumn.FindColumnByName(List_Columns, ResourceKeys.akez());
            if (findSysSetCol != null)
            {
                return findSysSetCol;
            }

            findSysSetCol = SysSetColumn.FindColumnByName(List_Columns, ResourceKeys.ailu());
            if (findSysSetCol != null)
            {
                return findSysSetCol;
            }

            findSysSetCol = SysSetColumn.FindColumnByName(List_Columns, ResourceKeys.atls());
            if (findSysSetCol != null)
            {
                return findSysSetCol;
            }

            foreach (var item in List_Columns)
            {
                if (item.DataType == DbCommonDataType.VARCHAR)
                {
                    return item;
                }
            }

            return scoreCol;
        }

        /// <summary>
        /// 名称+说明
        /// <para>名称+说明</para>
        /// </summary>
        /**
        名称+说明
        <para>名称+说明</para>
        */
        public string Notes
        {
            get
            {
                // Starts from the alias and appends ResourceKeys.aiym() and the Remark only when
                // Remark is non-empty.
                string s = DisplayAlias;
                if (!string.IsNullOrEmpty(Remark))
                {
                    s += ResourceKeys.aiym() + Remark;
                }

                return s;
            }
        }

        /// <summary>
        /// 老列属性
        /// <para>老列属性</para>
        /// </summary>
        /**
        老列属性
        <para>老列属性</para>
        */
        private SysSetColumn oldColumn;

        /// <summary>
        /// 老列属性
        /// <para>老列属性</para>
        /// </summary>
        /**
        老列属性
        <para>老列属性</para>
        */
        public SysSetColumn OldColumn
        {
            get { return oldColumn; }
            set { oldColumn = value; }
        }

        /// <summary>
        /// 展示 控件类型
        /// <para>展示 控件类型</para>
        /// </summary>
        /**
        展示 控件类型
        <para>展示 控件类型</para>
        */
        private TagType tagtype;

        /// <summary>
        /// 展示 控件类型
        /// <para>展示 控件类型</para>
        /// </summary>
        /**
        展示 控件类型
        <para>展示 控件类型</para>
        */
        public TagType tagType
        {
            // Readable by anyone but assignable only inside the assembly; the static GetTagType
            // returns a TagType without assigning this property.
            get { return tagtype; }
            internal set { tagtype = value; }
        }

        /// <summary>
        /// 设置单元格内容(1=常量;2=字段）
        /// </summary>
        /**
        设置单元格内容(1=常量;2=字段）
        */
        internal int GetCalcType1()
        {
            // Value 1 makes the operand a constant taken from the matching ChildSno; any other
            // value, 0 included, makes it a field looked up by the matching ParentSno.
            return ccvt1;
        }

        internal void SetCalcType1(int c)
        {
            ccvt1 = c;
        }

        internal int GetCalcType2()
        {
            return ccvt2;
        }

        internal void SetCalcType2(int c)
        {
            ccvt2 = c;
        }

        internal int GetCalcType3()
        {
            return ccvt3;
        }

        internal void SetCalcType3(int c)
        {
            ccvt3 = c;
        }

        internal int GetCalcType4()
        {
            return ccvt4;
        }

        internal void SetCalcType4(int c)
        {
            ccvt4 = c;
        }

        internal int GetCalcOperator1()
        {
            // An operator code of 1 or more adds an operator and continues BuildCalcValueModels; 0
            // or a negative code ends the sequence after the preceding operand.
            return ccvt5;
        }

        internal void SetCalcOperator1(int c)
        {
            ccvt5 = c;
        }

        internal int GetCalcOperator2()
        {
            return ccvt6;
        }

        internal void SetCalcOperator2(int c)
        {
            ccvt6 = c;
        }

        internal int GetCalcOperator3()
        {
            return ccvt7;
        }

        internal void SetCalcOperator3(int c)
        {
            ccvt7 = c;
        }

        internal int GetCalcOperator4()
        {
            return ccvt8;
        }

        internal void SetCalcOperator4(int c)
        {
            ccvt8 = c;
        }

        /// <summary>
        /// 获取数据库字段类型字符串
        /// </summary>
        /**
        获取数据库字段类型字符串
        */
        internal string BuildSqlTypeText(List<ParamInfo> cmdParms)
        {
            // Picks a type template from DataType and appends the size arguments it needs to
            // cmdParms: NA, VARCHAR, CHAR and any unlisted type add Length; NUMERIC and DECIMAL
            // add Precision then Scale; TEXT, INT, DATE and DATETIME add nothing. The template
            // comes back wrapped in ResourceKeys.ajbf() and ResourceKeys.bjen(); cmdParms must be
            // non-null and is changed in place.
            string paraType = ResourceKeys.ahpr();
            switch (DataType)
            {
                case DbCommonDataType.NA:
                case DbCommonDataType.VARCHAR:
                case DbCommonDataType.CHAR:
                    paraType = ResourceKeys.aipx();
                    cmdParms.Add(new ParamInfo(Length.ToString()));
                    break;
                case DbCommonDataType.TEXT:
                    paraType = ResourceKeys.ajto();
                    break;
                case DbCommonDataType.INT:
                    paraType = ResourceKeys.ajad();
                    break;
                case DbCommonDataType.NUMERIC:
                case DbCommonDataType.DECIMAL:
                    paraType = ResourceKeys.ajbq();
                    cmdParms.Add(new ParamInfo(Precision.ToString()));
                    cmdParms.Add(new ParamInfo(Scale.ToString()));
                    break;
                case DbCommonDataType.DATE:
                case DbCommonDataType.DATETIME:
                    paraType = ResourceKeys.ajbp();
                    break;
                default:
                    paraType = ResourceKeys.aipx();
                    cmdParms.Add(new ParamInfo(Length.ToString()));
                    break;
            }

            return ResourceKeys.ajbf() + paraType + ResourceKeys.bjen();
        }

        /// <summary>
        /// 制作添加输入字段项
        /// </summary>
        /**
        制作添加输入字段项
        */
        internal string BuildSqlFragment(string c, string e, bool i)
        {
            List<ParamInfo> listDataType = new List<ParamInfo>();
            // The parameter list starts with the physical column name, flagged as required, and e
            // with flag i, and BuildSqlTypeText then appends the size values; for VARCHAR with
            // Length 50 the list becomes the physical name, e, then 50.
            listDataType.Add(new ParamInfo(PhysicalColumnName, true));
            listDataType.Add(new ParamInfo(e, i));
            string sqlTemplate = this.BuildSqlTypeText(listDataType);
            StringBuilder cmdStr = new StringBuilder();
            cmdStr.Append(c);
            cmdStr.Append(ResourceKeys.aige());
            cmdStr.Append(sqlTemplate);
            cmdStr.Append(ResourceKeys.aiwz());
            if (listDataType != null)
            {
                List<string> colStrs = new List<string>();
                foreach (ParamInfo item in listDataType)
                {
                    // Entries whose IsRequired is true are wrapped in ResourceKeys.aiww() on both
                    // sides and the others go in as they are. The result is c,
                    // ResourceKeys.aige(), the template, ResourceKeys.aiwz(), the entries joined
                    // by ResourceKeys.aixa(), then ResourceKeys.aixb().
                    if (item.IsRequired)
                    {
                        colStrs.Add(ResourceKeys.aiww() + item.Name + ResourceKeys.aiww());
                    }
                    else
                    {
                        colStrs.Add(item.Name);
                    }
                }

                if (colStrs.Count > 0)
                {
                    cmdStr.Append(string.Join(ResourceKeys.aixa(), colStrs.ToArray()));
                }
            }

            cmdStr.Append(ResourceKeys.aixb());

            return cmdStr.ToString();
        }

        /// <summary>
        /// 显示数据库字段类型字符串
        /// </summary>
        /**
        显示数据库字段类型字符串
        */
        public string ToTypeNote()
        {
            // Adds a size only when known: VARCHAR, TEXT and LOB show Length when above 0, DECIMAL
            // and NUMERIC show precision and scale when either is above 0, and CHAR and other
            // types show the bare name. A nullability word follows: ResourceKeys.aidc() for any
            // code above 0, ResourceKeys.ayxk() otherwise.
            StringBuilder sb = new StringBuilder();
            sb.Append(ColumnDbType.ToString());

            if (ColumnDbType == DbCommonDataType.VARCHAR || ColumnDbType == DbCommonDataType.TEXT || ColumnDbType == DbCommonDataType.LOB)
            {
                if (Length > 0)
                {
                    sb.Append(ResourceKeys.aiwz() + Length.ToString() + ResourceKeys.aixb());
                }
            }
            else if (ColumnDbType == DbCommonDataType.DECIMAL || ColumnDbType == DbCommonDataType.NUMERIC)
            {
                if (Precision > 0 || Scale > 0)
                {
                    sb.Append(ResourceKeys.aiwz() + Precision.ToString() + ResourceKeys.aixa() + Scale.ToString() + ResourceKeys.aixb());
                }
            }

            sb.Append(ResourceKeys.aiym() + (SupportNullCode > 0 ? ResourceKeys.aidc() : ResourceKeys.ayxk()));
            return sb.ToString();
        }

        #endregion
    }
}
