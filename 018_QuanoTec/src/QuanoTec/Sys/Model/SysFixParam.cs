/*
 * Holds one query condition and its settings, built on ColumnFieldModel, with each setting in a
 * private field behind a property. ReadData and WriteData move every setting to and from a
 * key/value store under fixed key names. The static FromJson and ToJson helpers apply those two
 * methods to each element of a list, so a whole list of conditions round-trips through JSON text.
 * FixType decides how a stored begin or end setting becomes a value: a date string, a number or
 * text. It also decides which SQL parameter kind that value is added as. Name helpers build begin
 * and end parameter names from Name, SourceName and DisplayName, and the end side appends "end".
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using com.jalvanix.ixritec.appcom.common.db;
using com.jalvanix.ixritec.appcom.common.db.dbcom;

namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 单据列表视图中的固定条件
    /// </summary>
    [Serializable]
    [XmlRoot("SysFixParam")]
    public class SysFixParam : ColumnFieldModel
    {
        /// <summary>
        /// 参数类型 0页面上的查询条件 100继承页面上的查询条件
        /// </summary>
        [XmlAttribute]
        public int ParamType { get; set; }


        /// <summary>
        /// Backing fields for the properties below. Every string setter passes its value through
        /// Storage.EscapeHelper.TrimOrNull before storing it, while bool and enum setters store the
        /// value as given. ReadData and WriteData reach these fields only through the properties,
        /// so that helper also applies to loaded data.
        /// </summary>
        private ParamInPutType inputType;
        private string defaultValue;
        private string sourceName;
        private string displayName;
        private string caption;
        private string remark2;
        private string formula;
        private string tag;
        private string hint;
        private string category;
        private bool required;
        private bool hidden;
        private FixParamType fixType;
        private string format;
        private string pattern;
        private bool reserveType;
        private ConditionRelationType relationType;
        private bool multiple;
        private string operatorName;
        private string expression;
        private string filter;
        private string source;
        private string target;
        private ParamOutPutType outputType;
        /// <summary>
        /// Begin-side date choice. GetFixValue passes it to ResolveDateTime when the condition is a
        /// date kind and the begin value is asked for.
        /// </summary>
        private CommonDateTimeValue dateValue;
        private string listCode;
        private string label;
        private string comment;
        /// <summary>
        /// End-side date choice, used the same way as dateValue when GetFixValue is asked for the
        /// end value.
        /// </summary>
        private CommonDateTimeValue dateValueEnd;
        private string valueText;
        /// <summary>
        /// End-side raw value returned by GetRawValue(true). By contrast, valueText is only stored
        /// and serialized in this class.
        /// </summary>
        private string valueCode;
        /// <summary>
        /// Has no property; it is reached only through GetDataChangeType and SetDataChangeType and
        /// is stored under the IsRefreshData key.
        /// </summary>
        private DataChangeType dataChangeType;
        /*
        * 固定条件数据取自页面查询上，有得到带出创建人或翻转页面查询条件两种模式
        */
        [XmlAttribute]
        internal ParamInPutType InputType
        {
            get
            {
                return this.inputType;
            }

            set
            {
                this.inputType = value;
            }
        }

        /// <summary>
        /// 如果取于页面则为页面查询的编号
        /// </summary>
        [XmlAttribute]
        internal string DefaultValue
        {
            get
            {
                return this.defaultValue;
            }

            set
            {
                // This is also the begin-side raw value in GetRawValue(false), so whatever
                // TrimOrNull returns here is what GetFixValue converts for non-date kinds.
                this.defaultValue = Storage.EscapeHelper.TrimOrNull(value);
            }
        }

        /// <summary>
        /// 取于上下文上的字段或翻转前端查询
        /// </summary>
        [XmlAttribute]
        internal string SourceName
        {
            get
            {
                return this.sourceName;
            }

            set
            {
                // A non-empty value here replaces Name as the begin-side name in GetFrontName and
                // GetBackName.
                this.sourceName = Storage.EscapeHelper.TrimOrNull(value);
            }
        }

        /// <summary>
        /// 对应服务器表达字段
        /// </summary>
        [XmlAttribute]
        internal string DisplayName
        {
            get
            {
                return this.displayName;
            }

            set
            {
                // A non-empty value here replaces Name + "end" as the end-side name in
                // GetFrontName and GetBackName.
                this.displayName = Storage.EscapeHelper.TrimOrNull(value);
            }
        }

        /// <summary>
        /// 所属表编号
        /// </summary>
        [XmlAttribute]
        internal string Caption
        {
            get
            {
                return this.caption;
            }

            set
            {
                this.caption = Storage.EscapeHelper.TrimOrNull(value);
            }
        }

        /// <summary>
        /// 所属表名
        /// </summary>
        [XmlAttribute]
        internal string Remark2
        {
            get
            {
                return this.remark2;
            }

            set
            {
                this.remark2 = Storage.EscapeHelper.TrimOrNull(value);
            }
        }

        /// <summary>
        /// 关联的字段名
        /// </summary>
        [XmlAttribute]
        internal string Formula
        {
            get
            {
                return this.formula;
            }

            set
            {
                this.formula = Storage.EscapeHelper.TrimOrNull(value);
            }
        }

        /// <summary>
        /// 关联的显示名
        /// </summary>
        [XmlAttribute]
        internal string Tag
        {
            get
            {
                return this.tag;
            }

            set
            {
                this.tag = Storage.EscapeHelper.TrimOrNull(value);
            }
        }

        /// <summary>
        /// 显示转义文本
        /// </summary>
        [XmlAttribute]
        internal string Hint
        {
            get
            {
                return this.hint;
            }

            set
            {
                this.hint = Storage.EscapeHelper.TrimOrNull(value);
            }
        }

        /// <summary>
        /// 关联的附加单据SNO
        /// </summary>
        [XmlAttribute]
        internal string Category
        {
            get
            {
                return this.category;
            }

            set
            {
                this.category = Storage.EscapeHelper.TrimOrNull(value);
            }
        }

        /// <summary>
        /// 取反
        /// </summary>
        [XmlAttribute]
        internal bool Required
        {
            get
            {
                return this.required;
            }

            set
            {
                this.required = value;
            }
        }

        /// <summary>
        /// 是否模糊搜索
        /// </summary>
        [XmlAttribute]
        internal bool Hidden
        {
            get
            {
                return this.hidden;
            }

            set
            {
                this.hidden = value;
            }
        }


        /// <summary>
        /// 固定参数类型
        /// </summary>
        [XmlAttribute]
        internal FixParamType FixType
        {
            get
            {
                return this.fixType;
            }

            set
            {
                // Changing FixType changes the answers of all five type predicates below. Through
                // them it changes how GetFixValue converts values and which parameter kind
                // AddSqlParam adds.
                this.fixType = value;
            }
        }

        /// <summary>
        /// True for the three range kinds and also for the zero value of FixParamType. The zero
        /// value is accepted by IsInt too, so a condition with FixType 0 counts as both a range and
        /// an integer.
        /// </summary>
        internal bool IsRange()
        {
            return this.FixType == 0 ||
                this.FixType == FixParamType.DateRange ||
                this.FixType == FixParamType.DateTimeRange ||
                this.FixType == FixParamType.DoubleRange;
        }
        /// <summary>
        /// Covers date-only and date-time kinds, single or range. GetFixValue and AddSqlParam test
        /// this first, so these kinds never reach the numeric branches.
        /// </summary>
        internal bool IsDate()
        {
            return this.FixType == FixParamType.DateVal
                || this.FixType == FixParamType.DateRange
                || this.FixType == FixParamType.DateTimeRange
                || this.FixType == FixParamType.DateTimeVal;
        }
        /// <summary>
        /// The date subset that GetFixValue formats without a time part. DateTimeVal and
        /// DateTimeRange go to dateFormatDateTime instead.
        /// </summary>
        internal bool IsDateOnly()
        {
            return this.FixType == FixParamType.DateVal
                || this.FixType == FixParamType.DateRange;
        }
        /// <summary>
        /// Checked before IsInt in GetFixValue and AddSqlParam. The two sets share no member, so
        /// that order matters only if they are changed to overlap.
        /// </summary>
        internal bool IsDouble()
        {
            return this.FixType == FixParamType.DoubleRange
                || this.FixType == FixParamType.DoubleVal;
        }
        /// <summary>
        /// Besides PickListNum and IntVal, this accepts the zero value of FixParamType, which
        /// IsRange also accepts.
        /// </summary>
        internal bool IsInt()
        {
            return this.FixType == 0 ||
                this.FixType == FixParamType.PickListNum ||
                this.FixType == FixParamType.IntVal;
        }
        /// <summary>
        /// 翻转固定值浏览定义
        /// </summary>
        [XmlAttribute]
        internal string Format
        {
            get
            {
                return this.format;
            }

            set
            {
                this.format = Storage.EscapeHelper.TrimOrNull(value);
            }
        }

        [XmlAttribute]
        internal string Pattern
        {
            get
            {
                return this.pattern;
            }

            set
            {
                this.pattern = Storage.EscapeHelper.TrimOrNull(value);
            }
        }

        /// <summary>
        /// 否取预留字段值
        /// </summary>
        [XmlAttribute]
        public bool ReserveType
        {
            get
            {
                return this.reserveType;
            }

            set
            {
                this.reserveType = value;
            }
        }

        /// <summary>
        /// 和前一个条件关系 and or
        /// </summary>
        [XmlAttribute]
        internal ConditionRelationType RelationType
        {
            get
            {
                return this.relationType;
            }

            set
            {
                this.relationType = value;
            }
        }

        /// <summary>
        /// 是否方案视图
        /// </summary>
        [XmlAttribute]
        internal bool Multiple
        {
            get
            {
                return this.multiple;
            }

            set
            {
                this.multiple = value;
            }
        }

        /// <summary>
        /// 描述
        /// </summary>
        [XmlAttribute]
        internal string OperatorName
        {
            get
            {
                return this.operatorName;
            }

            set
            {
                this.operatorName = Storage.EscapeHelper.TrimOrNull(value);
            }
        }

        /// <summary>
        /// 代码
        /// </summary>
        [XmlAttribute]
        internal string Expression
        {
            get
            {
                return this.expression;
            }

            set
            {
                this.expression = Storage.EscapeHelper.TrimOrNull(value);
            }
        }

        /// <summary>
        /// 关联的附加单据PCode
        /// </summary>
        [XmlAttribute]
        internal string Filter
        {
            get
            {
                return this.filter;
            }

            set
            {
                this.filter = Storage.EscapeHelper.TrimOrNull(value);
            }
        }

        /// <summary>
        /// 关联的本单据前一个期望使用传入条件名
        /// </summary>
        [XmlAttribute]
        internal string Source
        {
            get
            {
                return this.source;
            }

            set
            {
                this.source = Storage.EscapeHelper.TrimOrNull(value);
            }
        }

        /// <summary>
        /// 关联的本单据下一个期望使用传入条件名
        /// </summary>
        [XmlAttribute]
        internal string Target
        {
            get
            {
                return this.target;
            }

            set
            {
                this.target = Storage.EscapeHelper.TrimOrNull(value);
            }
        }

        [XmlAttribute]
        internal ParamOutPutType OutputType
        {
            get
            {
                return this.outputType;
            }

            set
            {
                this.outputType = value;
            }
        }

        [XmlAttribute]
        internal CommonDateTimeValue DateValue
        {
            get
            {
                return this.dateValue;
            }

            set
            {
                this.dateValue = value;
            }
        }

        [XmlAttribute]
        internal string ListCode
        {
            get
            {
                return this.listCode;
            }

            set
            {
                this.listCode = Storage.EscapeHelper.TrimOrNull(value);
            }
        }

        [XmlAttribute]
        internal string Label
        {
            get
            {
                return this.label;
            }

            set
            {
                this.label = Storage.EscapeHelper.TrimOrNull(value);
            }
        }

        [XmlAttribute]
        internal string Comment
        {
            get
            {
                return this.comment;
            }

            set
            {
                this.comment = Storage.EscapeHelper.TrimOrNull(value);
            }
        }

        [XmlAttribute]
        internal CommonDateTimeValue DateValueEnd
        {
            get
            {
                return this.dateValueEnd;
            }

            set
            {
                this.dateValueEnd = value;
            }
        }

        [XmlAttribute]
        internal string ValueText
        {
            get
            {
                return this.valueText;
            }

            set
            {
                this.valueText = Storage.EscapeHelper.TrimOrNull(value);
            }
        }

        [XmlAttribute]
        internal string ValueCode
        {
            get
            {
                return this.valueCode;
            }

            set
            {
                this.valueCode = Storage.EscapeHelper.TrimOrNull(value);
            }
        }








        /// <summary>
        /// True only for the QuickSearch and PageParamSearch input types. InputType keeps its
        /// earlier value when ReadData cannot read ParamGetFrom, so that value decides the answer
        /// then.
        /// </summary>
        public bool QuickSearch
        {
            get
            {
                return this.InputType == ParamInPutType.QuickSearch || this.InputType == ParamInPutType.PageParamSearch;
            }
        }

        /// <summary>
        /// Builds the name from Name alone and ignores SourceName and DisplayName, unlike
        /// GetBackName. For Name "qty" it gives "qtyend" when isEnd is true and "qty" otherwise. A
        /// null Name gives "end" on the end side, because concatenation treats null as empty, and
        /// null on the other side.
        /// </summary>
        public string getBackParamName(bool isEnd)
        {
            if (isEnd)
            {
                return Name + "end";
            }
            else
            {
                return Name;
            }
        }
        /// <summary>
        /// Gives the same result as getBackParamName for every input; both sides use Name only.
        /// </summary>
        public string getFrontParamName(bool isEnd)
        {
            if (isEnd)
            {
                return Name + "end";
            }
            else
            {
                return Name;
            }
        }




        #region 数据刷新类型

        /// <summary>
        /// 数据刷新类型
        /// </summary>
        internal DataChangeType GetDataChangeType()
        {
            return this.dataChangeType;
        }



        /// <summary>
        /// ReadData also sets this from the IsRefreshData key, but only when TryReadEnum succeeds.
        /// </summary>
        internal void SetDataChangeType(DataChangeType c)
        {
            this.dataChangeType = c;
        }

        #endregion

        /// <summary>
        /// Range conditions always report "与", whatever RelationType holds. Other conditions report
        /// RelationType.ToString(): the enum member name, or its number if the value is not a
        /// defined member.
        /// </summary>
        public string RelationName
        {
            get
            {
                if (this.IsRange())
                {

                    return "与";
                }

                else
                {
                    return this.RelationType.ToString();
                }
            }
        }

        /// <summary>
        /// True for every FixType except StringVal, including the zero value and all date and
        /// numeric kinds.
        /// </summary>
        public bool NotNull
        {
            get
            {
                return !(this.FixType == FixParamType.StringVal);
            }
        }

        /// <summary>
        /// Loads base data first, then each setting from its own key. Property names and key names
        /// differ, so the mapping is exactly what these lines state, and WriteData uses the same
        /// keys. String values go through the property setters and so through TrimOrNull.
        /// </summary>
        internal override void ReadData(IGetData c)
        {
            base.ReadData(c);
            // Each enum is assigned only when TryReadEnum succeeds. On a missing or unreadable key
            // the property keeps its earlier value, which for a fresh instance built in FromJson
            // is the enum default.
            ParamInPutType j;
            if(base.TryReadEnum<ParamInPutType>(c, "ParamGetFrom", out j))
            {
                this.InputType = j;
            }
            
            this.DefaultValue = c.GetStringValue("ParamGetFromField");
            this.SourceName = c.GetStringValue("LinkFieldFront");
            this.DisplayName = c.GetStringValue("LinkFieldServer");
            this.Caption = c.GetStringValue("LinkTableSNO");
            this.Remark2 = c.GetStringValue("LinkTableName");
            this.Formula = c.GetStringValue("LinkFieldName");
            this.Tag = c.GetStringValue("LinkFieldAlias");
            this.Hint = c.GetStringValue("ParamTranslate");
            this.Category = c.GetStringValue("LinkBillSNO");
            // Bool keys, like the int ParamType key further down, are assigned unconditionally
            // from GetBoolValue and GetIntValue, unlike the guarded enum keys.
            this.Required = c.GetBoolValue("LinkPWDesc");
            this.Hidden = c.GetBoolValue("LinkSrhLike");
            FixParamType k;
            if(base.TryReadEnum<FixParamType>(c, "LinkType", out k))
            {
                this.FixType = k;
            }
            
            this.Format = c.GetStringValue("LinkReplaceDef");
            this.Pattern = c.GetStringValue("LinkReplaceVisual");
            this.ReserveType = c.GetBoolValue("LinkReserve");
            ConditionRelationType l;
            if(base.TryReadEnum<ConditionRelationType>(c, "ParamRelation", out l))
            {
                this.RelationType = l;
            }
            
            this.Multiple = c.GetBoolValue("_view_Is_Upp");
            this.OperatorName = c.GetStringValue("ParamDesc");
            this.Expression = c.GetStringValue("ParamCode");
            this.Filter = c.GetStringValue("LinkBillPCode");
            this.Source = c.GetStringValue("LinkParamName");
            this.Target = c.GetStringValue("LinkNextParamName");
            ParamOutPutType m;
                if(base.TryReadEnum<ParamOutPutType>(c, "ParamPutTo", out m))
            {
                this.OutputType = m;
            }
            
            // The same enum type is read from two keys: ParamValue feeds the begin-side DateValue,
            // and ConstParamRange feeds the end-side DateValueEnd.
            CommonDateTimeValue n;
            if(base.TryReadEnum<CommonDateTimeValue>(c, "ParamValue", out n))
            {
                this.DateValue = n;
            }
            
            this.ListCode = c.GetStringValue("ConstParamValue");
            this.Label = c.GetStringValue("ParamBegin");
            this.Comment = c.GetStringValue("ParamEnd");
            CommonDateTimeValue o;
            if(base.TryReadEnum<CommonDateTimeValue>(c, "ConstParamRange", out o))
            {
                this.DateValueEnd = o;
            }
            
            this.ValueText = c.GetStringValue("ConstParamBeg");
            this.ValueCode = c.GetStringValue("ConstParamEnd");
            this.ParamType = c.GetIntValue("ParamType");
            DataChangeType p;
            // DataChangeType has no property, so it goes through SetDataChangeType.
            if(base.TryReadEnum<DataChangeType>(c, "IsRefreshData", out p))
            {
                this.SetDataChangeType(p);
            }
            
        }

        /// <summary>
        /// Writes the same 33 keys that ReadData reads, in the same order, after the base data.
        /// Renaming a key here without the matching change in ReadData would drop that setting on a
        /// round trip.
        /// </summary>
        internal override void WriteData(ISetData c)
        {
            base.WriteData(c);
            base.WriteEnum(c, "ParamGetFrom", InputType);
            c.SetValue("ParamGetFromField", this.DefaultValue);
            c.SetValue("LinkFieldFront", this.SourceName);
            c.SetValue("LinkFieldServer", this.DisplayName);
            c.SetValue("LinkTableSNO", this.Caption);
            c.SetValue("LinkTableName", this.Remark2);
            c.SetValue("LinkFieldName", this.Formula);
            c.SetValue("LinkFieldAlias", this.Tag);
            c.SetValue("ParamTranslate", this.Hint);
            c.SetValue("LinkBillSNO", this.Category);
            c.SetValue("LinkPWDesc", this.Required);
            c.SetValue("LinkSrhLike", this.Hidden);
            base.WriteEnum(c, "LinkType", FixType);
            c.SetValue("LinkReplaceDef", this.Format);
            c.SetValue("LinkReplaceVisual", this.Pattern);
            c.SetValue("LinkReserve", this.ReserveType);
            base.WriteEnum(c, "ParamRelation", RelationType);
            c.SetValue("_view_Is_Upp", this.Multiple);
            c.SetValue("ParamDesc", this.OperatorName);
            c.SetValue("ParamCode", this.Expression);
            c.SetValue("LinkBillPCode", this.Filter);
            c.SetValue("LinkParamName", this.Source);
            c.SetValue("LinkNextParamName", this.Target);
            base.WriteEnum(c, "ParamPutTo", OutputType);
            base.WriteEnum(c, "ParamValue", DateValue);
            c.SetValue("ConstParamValue", this.ListCode);
            c.SetValue("ParamBegin", this.Label);
            c.SetValue("ParamEnd", this.Comment);
            base.WriteEnum(c, "ConstParamRange", DateValueEnd);
            c.SetValue("ConstParamBeg", this.ValueText);
            c.SetValue("ConstParamEnd", this.ValueCode);
            c.SetValue("ParamType", this.ParamType);
            base.WriteEnum(c, "IsRefreshData", this.GetDataChangeType());
        }


        /// <summary>
        /// 从固定条件列表中找出具体某个固定条件
        /// </summary>
        internal static SysFixParam FindBySno(List<SysFixParam> c, string e)
        {
            // Linear search that returns the first condition whose SerialNo equals e by ordinal
            // string equality, or null when none matches. With duplicate serial numbers the
            // earliest one wins. The list must not be null, since foreach over null throws.
            foreach (SysFixParam l in c)
            {
                if (l.SerialNo == e)
                {
                    return l;
                }
            }


            return null;
        }

        /// <summary>
        /// 根据固定条件编号、获取数据库字段集合
        /// </summary>
        internal static List<string> GetColumnNames(List<SysFixParam> c, List<string> e)
        {
            // Output follows the order of serial numbers in e, not the order of conditions in c.
            // Unknown serials are skipped, and a repeated serial adds its column name again. For
            // conditions A (sno "1") and B (sno "2") and e = ["2","9","2"], the result is B's
            // CamelCaseName twice.
            List<string> l = new List<string>();
            foreach (string i in e)
            {
                SysFixParam n = FindBySno(c, i);
                if (n != null)
                {
                    l.Add(n.CamelCaseName);
                }
            }
            
            return l;
        }

        /// <summary>
        /// 转换成数据库文本字段串
        /// </summary>
        internal static string ToJson(List<string> c)
        {
            // Produces a bracketed, comma-joined list rather than JSON: ["a","b"] gives " [a],[b]
            // " with a leading and a trailing space. A null or empty list gives the empty string.
            if (c == null || c.Count < 1)
            {
                return "";
            }

            return " [" + string.Join("],[", c) + "] ";
        }

        /// <summary>
        /// 固定条件定义转ZmHashList
        /// </summary>
        internal static ZmHashList ToHashList(List<SysFixParam> c, List<string> e)
        {
            // Follows e's order like GetColumnNames, skipping unknown serial numbers and repeating
            // an entry for a repeated one. Each entry is the short hash from FieldToBusinessHash,
            // not the full WriteData output.
            ZmHashList l = new ZmHashList();
            foreach (string i in e)
            {
                SysFixParam n = FindBySno(c, i);
                if (n != null)
                {
                    l.Add(SysFixParam.FieldToBusinessHash(n));
                }
            }

            return l;
        }

        /// <summary>
        /// 软固定条件列表转换成[到业务]哈希表
        /// </summary>
        public static ZmHash FieldToBusinessHash(SysFixParam field)
        {
            // Carries only five entries: serial number, CamelCaseName, Alias, ParamType, and an
            // objstate fixed at Mobjstate.BILLNEW for every field.
            return new ZmHash
            {
                { "fldsno", field.SerialNo },
                { "fldname", field.CamelCaseName },
                { "fldAlias", field.Alias },
                { "Paramtype", field.ParamType },
                { "objstate", Mobjstate.BILLNEW }
            };
        }

        /// <summary>
        /// 从json文本中解析出字段列表定义
        /// </summary>
        internal static List<SysFixParam> FromJson(string c)
        {
            List<SysFixParam> e = new List<SysFixParam>();
            // Text that is null, empty or lacks "}" yields an empty list without parsing, which
            // matches what ToJson returns for an empty list. Otherwise each parsed hash is loaded
            // through ReadData into a fresh instance, so enum settings absent from the hash stay
            // at their defaults.
            if (!string.IsNullOrEmpty(c) && c.Contains("}"))
            {
                foreach (ZmHash l in JsonHelper.ParseHashList(c))
                {
                    SysFixParam n = new SysFixParam();
                    n.ReadData(l);
                    e.Add(n);
                }
            }

            return e;
        }
        
        /// <summary>
        /// 固定条件列表转成json
        /// </summary>
        internal static string ToJson(List<SysFixParam> c)
        {
            // Null and empty lists both give the empty string rather than an empty JSON array;
            // FromJson turns that back into an empty list.
            if (c == null || c.Count < 1)
            {
                return "";
            }
            //提取数据成json串
            ZmHashList e = new ZmHashList();
            foreach(SysFixParam i in c)
            {
                // A fresh ZmHash for each condition, filled by WriteData, so each element carries
                // every key ReadData looks for.
                ZmHash n = new ZmHash();
                i.WriteData(n);
                e.Add(n);
            }
            return JsonHelper.HashListToJson(e);
        }


        /// <summary>
        /// Fixed at 200 whatever the condition's kind; no field is read.
        /// </summary>
        internal int GetStringLength()
        {
            //可以使用比较符的值的最大长度
            return 200;
        }

        /// <summary>
        /// Constant 18, independent of any field.
        /// </summary>
        internal int GetNumericPrecision()
        {
            return 18;
        }

        /// <summary>
        /// Constant 4, independent of any field.
        /// </summary>
        internal int GetDecimalScale()
        {
            return 4;
        }

        /// <summary>
        /// Normalizes the result of GetFrontName with
        /// Utilities.CaseConverter.NormalizeWithUnderscore; c selects the end side, as in
        /// GetFrontName.
        /// </summary>
        internal string GetEncodedName(bool c)
        {
            return Utilities.CaseConverter.NormalizeWithUnderscore(this.GetFrontName(c));
        }

        /// <summary>
        /// For the end side (c true), returns DisplayName, or Name + "end" when DisplayName is null
        /// or empty. For the begin side, returns SourceName, else Name, else "" when Name is also
        /// null. With Name "qty", SourceName null and DisplayName "qty_to", it gives "qty" and
        /// "qty_to". With DisplayName empty, the end side gives "qtyend".
        /// </summary>
        internal string GetFrontName(bool c)
        {
            if (c)
            {
                if (string.IsNullOrEmpty(this.DisplayName))
                {
                    return this.Name + "end";
                }
                else
                {
                    return this.DisplayName;
                }
            }
            else
            {
                if (string.IsNullOrEmpty(this.SourceName))
                {
                    return this.Name ?? "";
                }
                else
                {
                    return this.SourceName;
                }
            }

        }

        /// <summary>
        /// Same branches and results as GetFrontName for every input.
        /// </summary>
        internal string GetBackName(bool c)
        {
            if (c)
            {
                if (string.IsNullOrEmpty(this.DisplayName))
                {
                    return this.Name + "end";
                }
                else
                {
                    return this.DisplayName;
                }
            }
            else
            {
                if (string.IsNullOrEmpty(this.SourceName))
                {
                    return this.Name ?? "";
                }
                else
                {
                    return this.SourceName;
                }
            }
        }

        internal string GetPrefixedName(bool c)
        {
            string e = "@" + this.Name;
            if (c)
            {
                return e + "end";
            }
            else
            {
                return e;
            }
        }

        /// <summary>
        /// The end side reads ValueCode, stored as ConstParamEnd; the begin side reads
        /// DefaultValue, stored as ParamGetFromField.
        /// </summary>
        internal string GetRawValue(bool c)
        {
            if (c)
            {
                return this.ValueCode;
            }
            else
            {
                return this.DefaultValue;
            }
        }

        /// <summary>
        /// Wraps the raw text in a SQL cast chosen by DataType. ValueCode "5" on the end side gives
        /// "cast(5 as int)" for NUMERIC and "cast(5 as decimal)" for DECIMAL; any other type
        /// returns the text unchanged.
        /// </summary>
        internal string GetTypedValue(bool c)
        {
            string e = this.GetRawValue(c);
            if (this.DataType == DbCommonDataType.NUMERIC)
            {
                return "cast(" + e + " as int)";
            }
            else if (this.DataType == DbCommonDataType.DECIMAL)
            {
                return "cast(" + e + " as decimal)";
            }
            else
            {
                return e;
            }
        }


        /// <summary>
        /// Every case computes from ZmUtil.dateNow() at the moment of the call, so the same setting
        /// resolves to a different instant on a later call. Begin and End variants snap to the
        /// start or end of the day, month or year that the shift lands in.
        /// </summary>
        internal static DateTime ResolveDateTime(CommonDateTimeValue c)
        {
            switch (c)
            {
                case CommonDateTimeValue.TodayBegin:

                    return ZmUtil.dateDayBegin(ZmUtil.dateNow());
                case CommonDateTimeValue.TodayEnd:

                    return ZmUtil.dateDayEnd(ZmUtil.dateNow());
                case CommonDateTimeValue.YestodayCur:

                    // Cur variants shift the current moment by a day, month or year and keep its
                    // time of day, unlike the Begin and End variants.
                    return ZmUtil.dateAddDay(ZmUtil.dateNow(), -1);
                case CommonDateTimeValue.YestodayBegin:

                    return ZmUtil.dateDayBegin(ZmUtil.dateAddDay(ZmUtil.dateNow(), -1));
                case CommonDateTimeValue.YestodayEnd:

                    return ZmUtil.dateDayEnd(ZmUtil.dateAddDay(ZmUtil.dateNow(), -1));
                case CommonDateTimeValue.TomorrowBegin:

                    return ZmUtil.dateDayBegin(ZmUtil.dateAddDay(ZmUtil.dateNow(), 1));
                case CommonDateTimeValue.TomorrowEnd:

                    return ZmUtil.dateDayEnd(ZmUtil.dateAddDay(ZmUtil.dateNow(), 1));
                case CommonDateTimeValue.MonthBegin:

                    return ZmUtil.dateMonthBegin(ZmUtil.dateNow());
                case CommonDateTimeValue.MonthEnd:

                    return ZmUtil.dateMonthEnd(ZmUtil.dateNow());
                case CommonDateTimeValue.PreMonthCur:

                    return ZmUtil.dateAddMonth(ZmUtil.dateNow(), -1);
                case CommonDateTimeValue.PreMonthToday:

                    // PreMonthToday is the start of the day one month back, whereas PreMonthCur
                    // keeps the current time; LastYearToday works the same way for a year.
                    return ZmUtil.dateDayBegin(ZmUtil.dateAddMonth(ZmUtil.dateNow(), -1));
                case CommonDateTimeValue.PreMonthBegin:

                    return ZmUtil.dateMonthBegin(ZmUtil.dateAddMonth(ZmUtil.dateNow(), -1));
                case CommonDateTimeValue.PreMonthEnd:

                    return ZmUtil.dateMonthEnd(ZmUtil.dateAddMonth(ZmUtil.dateNow(), -1));
                case CommonDateTimeValue.YearBegin:

                    return ZmUtil.dateYearBegin(ZmUtil.dateNow());
                case CommonDateTimeValue.YearEnd:

                    return ZmUtil.dateYearEnd(ZmUtil.dateNow());
                case CommonDateTimeValue.LastYearCur:

                    return ZmUtil.dateAddYear(ZmUtil.dateNow(), -1);
                case CommonDateTimeValue.LastYearToday:

                    return ZmUtil.dateDayBegin(ZmUtil.dateAddYear(ZmUtil.dateNow(), -1));
                case CommonDateTimeValue.LastYearBegin:

                    return ZmUtil.dateYearBegin(ZmUtil.dateAddYear(ZmUtil.dateNow(), -1));
                case CommonDateTimeValue.LastYearEnd:

                    return ZmUtil.dateYearEnd(ZmUtil.dateAddYear(ZmUtil.dateNow(), -1));
            }

            // Reached for any CommonDateTimeValue without a case above, so such a setting resolves
            // to the current moment rather than failing.
            return ZmUtil.dateNow();
        }

        /// <summary>
        /// c selects the end side. Date kinds resolve DateValueEnd or DateValue through
        /// ResolveDateTime and return a formatted string, date-only or date-time according to
        /// IsDateOnly. Other kinds read GetRawValue and convert it by kind.
        /// </summary>
        internal object GetFixValue(bool c)
        {
            if (this.IsDate())
            {
                DateTime e;
                if (c)
                {
                    e = ResolveDateTime(this.DateValueEnd);
                }
                else
                {
                    e = ResolveDateTime(this.DateValue);
                }

                if (this.IsDateOnly())
                {
                    return ZmUtil.dateFormatDate(e);
                }
                else
                {
                    return ZmUtil.dateFormatDateTime(e);
                }
            }

            else
            {
                string i = GetRawValue(c);

                if (this.IsDouble())
                {
                    if (string.IsNullOrEmpty(i))
                    {
                        // Null or empty raw text becomes a boxed int 0 even on this double branch,
                        // so the caller gets an int here rather than a double.
                        return 0;
                    }

                    return Convert.ToDouble(i);
                }

                else if (this.IsInt())
                {
                    if (string.IsNullOrEmpty(i))
                    {
                        return 0;
                    }

                    // Convert.ToInt32 throws for text such as "3.5" or values outside the int
                    // range; "42" gives 42. FixType 0 also reaches here because IsInt accepts it.
                    return Convert.ToInt32(i);
                }

                // StringVal and every kind the predicates do not cover return the raw text
                // unchanged, which may be null.
                return i;
            }
        }

        /// <summary>
        /// Uses the same check order as GetFixValue (date, double, int, then string), so a value
        /// from GetFixValue for a given FixType lands in the parameter kind of the matching branch.
        /// A formatted date string goes to AddDateTimeParam, and a number goes to AddDoubleParam or
        /// AddIntParam. The value i and the name e are passed through unchanged.
        /// </summary>
        internal void AddSqlParam(TalreViaParamList c, string e, object i)
        {
            if (this.IsDate())
            {
                c.AddDateTimeParam(e, i);
            }
            else if (this.IsDouble())
            {
                // Precision 18 and scale 6 are fixed here, independent of GetNumericPrecision and
                // GetDecimalScale.
                c.AddDoubleParam(e, i, 18, 6);
            }
            else if (this.IsInt())
            {
                c.AddIntParam(e, i);
            }
            else
            {
                // Text parameters get a fixed size of 2000, independent of GetStringLength.
                c.AddStringParam(e, i, 2000);
            }
        }
    }
}
