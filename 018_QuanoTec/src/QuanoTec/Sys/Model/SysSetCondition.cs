/*
 * Describes one query condition: column, comparison value, relation, two values, expression,
 * default, scope and category, plus parameter, position and SQL pieces kept behind get/set method
 * pairs. Most string properties pass through TextHelper.TrimOrNull when assigned. The
 * method-backed strings and Remark store values exactly as given. ReadData and WriteData copy the
 * same fields under the same keys in the same order, with enums going through the base class
 * TryReadEnum and WriteEnum. An optional column reference, which is not persisted, overrides the
 * data type, key type, maximum length and name returned by the getters at the end.
 */
using System;
using System.Xml.Serialization;
using Core2;
using Storage;
using com.jalvanix.ixritec.appcom.common.framework;

namespace QuanoTec.Sys.Model
{
    [Serializable]
    [XmlRoot("SysSetCondition")]
    public class SysSetCondition : BasicModelBase
    {
        #region ==属性==
        /// <summary>
        /// 关联列模型
        /// </summary>
        SysSetColumn __refColumn;

        private string _code;

        /// <summary>
        /// 名称
        /// </summary>
        [XmlAttribute]
        internal string Code
        {
            get { return this._code; }
            // TrimOrNull runs on every assignment, including the ones made by ReadData, so the
            // stored value is never the raw input.
            set { this._code = TextHelper.TrimOrNull(value); }
        }

        /// <summary>
        /// 说明
        /// </summary>
        [XmlAttribute]
        public string Remark { get; set; }

        private string _columnName;

        /// <summary>
        /// 运算符
        /// </summary>
        [XmlAttribute]
        internal string ColumnName
        {
            get { return this._columnName; }
            set { this._columnName = TextHelper.TrimOrNull(value); }
        }

        private string _compareValue;

        /// <summary>
        /// 参数类型
        /// </summary>
        [XmlAttribute]
        internal string CompareValue
        {
            get { return this._compareValue; }
            set { this._compareValue = TextHelper.TrimOrNull(value); }
        }

        /// <summary>
        /// 参数数据源类型
        /// </summary>
        [XmlAttribute]
        internal ParamSourceType SourceType { get; set; }

        /// <summary>
        /// 数据类型
        /// </summary>
        [XmlAttribute]
        internal DbCommonDataType DataType { get; set; }

        /// <summary>
        /// 关系类型
        /// </summary>
        [XmlAttribute]
        internal ConditionRelationType RelationType { get; set; }

        private string _value;

        /// <summary>
        /// 左括号
        /// </summary>
        [XmlAttribute]
        internal string Value
        {
            get { return this._value; }
            set { this._value = TextHelper.TrimOrNull(value); }
        }

        private string _secondValue;

        /// <summary>
        /// 右括号
        /// </summary>
        [XmlAttribute]
        internal string SecondValue
        {
            get { return this._secondValue; }
            set { this._secondValue = TextHelper.TrimOrNull(value); }
        }

        private string _expression;

        /// <summary>
        /// 系统参数（当前操作员:@zyopr）
        /// </summary>
        [XmlAttribute]
        internal string Expression
        {
            get { return this._expression; }
            set { this._expression = TextHelper.TrimOrNull(value); }
        }

        private string _defaultValue;

        /// <summary>
        /// 客户端控件ID
        /// </summary>
        [XmlAttribute]
        internal string DefaultValue
        {
            get { return this._defaultValue; }
            set { this._defaultValue = TextHelper.TrimOrNull(value); }
        }

        private string _scope;

        /// <summary>
        /// 控制类型
        /// </summary>
        [XmlAttribute]
        internal string Scope
        {
            get { return this._scope; }
            set { this._scope = TextHelper.TrimOrNull(value); }
        }

        private string _category;

        /// <summary>
        /// 数据源类型
        /// </summary>
        [XmlAttribute]
        internal string Category
        {
            get { return this._category; }
            set { this._category = TextHelper.TrimOrNull(value); }
        }

        /// <summary>
        /// 生成的查询组件ID
        /// </summary>
        private string _paramValue;
        /// <summary>
        /// Unlike the trimmed properties above, this value is stored as given; ReadData and
        /// WriteData still copy it.
        /// </summary>
        internal string GetParamValue() { return this._paramValue; }
        internal void SetParamValue(string value) { this._paramValue = value; }

        /// <summary>
        /// 数据绑定字段
        /// </summary>
        private string _paramText;
        internal string GetParamText() { return this._paramText; }
        internal void SetParamText(string value) { this._paramText = value; }

        /// <summary>
        /// 是否绑定flextag
        /// </summary>
        private int _position;
        /// <summary>
        /// Position, start and length are plain ints; a freshly constructed condition has 0 for
        /// each until SetPosition, SetStart, SetLength or ReadData assigns them.
        /// </summary>
        internal int GetPosition() { return this._position; }
        internal void SetPosition(int value) { this._position = value; }

        /// <summary>
        /// 数据比较过滤条件类别【1.默认2.当前机构3.父机构4.子机构5.当前操作员6.当前岗位】
        /// </summary>
        private int _start;
        internal int GetStart() { return this._start; }
        internal void SetStart(int value) { this._start = value; }

        /// <summary>
        /// 绑定的列ID例如：clrgxjbr180
        /// </summary>
        private int _length;
        internal int GetLength() { return this._length; }
        internal void SetLength(int value) { this._length = value; }

        /// <summary>
        /// 模块
        /// </summary>
        private string _sqlText;
        internal string GetSqlText() { return this._sqlText; }
        internal void SetSqlText(string value) { this._sqlText = value; }

        /// <summary>
        /// 列
        /// </summary>
        private string _sqlParam;
        internal string GetSqlParam() { return this._sqlParam; }
        internal void SetSqlParam(string value) { this._sqlParam = value; }

        /// <summary>
        /// 操作(列表窗口使用)
        /// </summary>
        private string _sqlSuffix;
        internal string GetSqlSuffix() { return this._sqlSuffix; }
        internal void SetSqlSuffix(string value) { this._sqlSuffix = value; }

        /// <summary>
        /// 绑定的列
        /// </summary>
        internal SysSetColumn GetColumnRef()
        {
            // WriteData never writes the referenced column, so after ReadData this returns null
            // until SetColumnRef is called again.
            return this.__refColumn;
        }

        internal void SetColumnRef(SysSetColumn column)
        {
            this.__refColumn = column;
        }
        #endregion

        #region ==函数==
        /// <summary>
        /// 从Xml中获取数据
        /// </summary>
        /// <param name="xnode"></param>
        internal override void ReadData(IGetData xnode)
        {
            // The base class reads its own fields first; the keys below then fill this class's
            // fields.
            base.ReadData(xnode);
            this.Code = xnode.GetStringValue(ResourceKeys.bjbw());
            this.Remark = xnode.GetStringValue(ResourceKeys.atls());
            this.ColumnName = xnode.GetStringValue(ResourceKeys.bjdg());
            this.CompareValue = xnode.GetStringValue(ResourceKeys.bjdh());
            ParamSourceType paramsource;
            // When TryReadEnum returns false, SourceType keeps its current value instead of being
            // reset; the two enums below follow the same rule.
            if (base.TryReadEnum<ParamSourceType>(xnode, ResourceKeys.bjdi(), out paramsource)) { this.SourceType = paramsource; }
            DbCommonDataType dbtype;
            if (base.TryReadEnum<DbCommonDataType>(xnode, ResourceKeys.aimt(), out dbtype)) { this.DataType = dbtype; }
            ConditionRelationType rltype;
            if (base.TryReadEnum<ConditionRelationType>(xnode, ResourceKeys.bjdj(), out rltype)) { this.RelationType = rltype; }
            this.Value = xnode.GetStringValue(ResourceKeys.bjdk());
            this.SecondValue = xnode.GetStringValue(ResourceKeys.bjdl());
            this.Expression = xnode.GetStringValue(ResourceKeys.akrn());
            this.DefaultValue = xnode.GetStringValue(ResourceKeys.bjdm());
            this.Scope = xnode.GetStringValue(ResourceKeys.bjcp());
            this.Category = xnode.GetStringValue(ResourceKeys.bjdn());
            // Tag is read with the other strings even though it is declared after this region;
            // WriteData writes it in the same position.
            this.Tag = xnode.GetStringValue(ResourceKeys.bjcq());
            this.SetParamValue(xnode.GetStringValue(ResourceKeys.bjdo()));
            this.SetParamText(xnode.GetStringValue(ResourceKeys.bahc()));
            // The three ints go through GetIntValue and are written back with SetValue under the
            // same keys.
            this.SetPosition(xnode.GetIntValue(ResourceKeys.bjdp()));
            this.SetStart(xnode.GetIntValue(ResourceKeys.bjbr()));
            this.SetLength(xnode.GetIntValue(ResourceKeys.bjbq()));
            this.SetSqlText(xnode.GetStringValue(ResourceKeys.bjbs()));
            this.SetSqlParam(xnode.GetStringValue(ResourceKeys.bjbu()));
            this.SetSqlSuffix(xnode.GetStringValue(ResourceKeys.bjdq()));
        }

        /// <summary>
        /// 转为SetData
        /// </summary>
        /// <param name="setdata"></param>
        internal override void WriteData(ISetData setdata)
        {
            base.WriteData(setdata);
            setdata.SetValue(ResourceKeys.bjbw(), this.Code);
            setdata.SetValue(ResourceKeys.atls(), this.Remark);
            setdata.SetValue(ResourceKeys.bjdg(), this.ColumnName);
            setdata.SetValue(ResourceKeys.bjdh(), this.CompareValue);
            // WriteEnum is the write-side counterpart of the TryReadEnum calls in ReadData, using
            // the same three keys.
            base.WriteEnum(setdata, ResourceKeys.bjdi(), this.SourceType);
            base.WriteEnum(setdata, ResourceKeys.aimt(), this.DataType);
            base.WriteEnum(setdata, ResourceKeys.bjdj(), this.RelationType);
            setdata.SetValue(ResourceKeys.bjdk(), this.Value);
            setdata.SetValue(ResourceKeys.bjdl(), this.SecondValue);
            setdata.SetValue(ResourceKeys.akrn(), this.Expression);
            setdata.SetValue(ResourceKeys.bjdm(), this.DefaultValue);
            setdata.SetValue(ResourceKeys.bjcp(), this.Scope);
            setdata.SetValue(ResourceKeys.bjdn(), this.Category);
            setdata.SetValue(ResourceKeys.bjcq(), this.Tag);
            // Method-backed values are written through their getters, so what is saved is the
            // untrimmed stored text.
            setdata.SetValue(ResourceKeys.bjdo(), this.GetParamValue());
            setdata.SetValue(ResourceKeys.bahc(), this.GetParamText());
            setdata.SetValue(ResourceKeys.bjdp(), this.GetPosition());
            setdata.SetValue(ResourceKeys.bjbr(), this.GetStart());
            setdata.SetValue(ResourceKeys.bjbq(), this.GetLength());
            setdata.SetValue(ResourceKeys.bjbs(), this.GetSqlText());
            setdata.SetValue(ResourceKeys.bjbu(), this.GetSqlParam());
            setdata.SetValue(ResourceKeys.bjdq(), this.GetSqlSuffix());
        }
        #endregion

        private string _tag;

        /// <summary>
        /// 仅用于保存和加载
        /// </summary>
        [XmlAttribute]
        internal string Tag
        {
            // Tag is trimmed like the other attribute strings, and ReadData and WriteData both
            // include it.
            get { return this._tag; }
            set { this._tag = TextHelper.TrimOrNull(value); }
        }

        #region ==扩展==
        /// <summary>
        /// 运算时的类型
        /// </summary>
        internal DbCommonDataType GetDataType()
        {
            // A referenced column's DataType takes precedence; without one, the condition's own
            // DataType applies.
            if (this.__refColumn != null) { return this.__refColumn.DataType; }
            return this.DataType;
        }
        internal int GetKeyType()
        {
            // Without a column the key type is 0.
            if (this.__refColumn != null) { return this.__refColumn.KeyType; }
            return 0;
        }
        internal int GetMaxLength()
        {
            // Without a column, INT gives 0 and any other data type gives 50; a non-INT condition
            // with no column reports 50.
            if (this.__refColumn != null) { return this.__refColumn.Length; }
            if (this.DataType == DbCommonDataType.INT) { return 0; }
            return 50;
        }
        /// <summary>
        /// 获取列名
        /// </summary>
        /// <returns></returns>
        internal string GetColumnName()
        {
            // Falls back to the inherited Name when no column is referenced.
            if (this.__refColumn != null) { return this.__refColumn.Name; }
            return this.Name;
        }
        #endregion
    }
}
