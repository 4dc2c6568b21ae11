/*
 * Holds two kinds of design-time configuration and moves them to and from JSON. dataProcessAttr
 * describes one field: its control and component types, its numeric sizes, the script hooks run
 * around getting, checking and setting its data, and script/flag pairs for visibility, editability
 * and required state. dataProcessConfigAttr holds page-level switches and scripts for default,
 * load, check, save and list generation. Each class overrides SaveBindingsJson and
 * LoadBindingsJson. Each override calls the base first and then writes or reads every persisted
 * member through JsonHelper2, under a key taken from Core2.ResourceKeys, so both directions must
 * use the same key for each member.
 */
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Core;

namespace QuanoTec.Design
{
    /// <summary>
    /// Per-field settings. The temp members and isPropHasText are not written by SaveBindingsJson,
    /// so they exist only in memory for the current instance.
    /// </summary>
    public class dataProcessAttr : BaseAttr
    {
        /// <summary>
        /// Precision, Scale and Length are persisted as ints. Length is written near the start of
        /// the output, while Precision and Scale come after setDataType.
        /// </summary>
        public int Precision;
        public int Scale;
        public int Length;
        public string type = string.Empty; //对应控件类型
        public string funName = string.Empty; //点击按钮方法
        public string ctrType = string.Empty; //对应vue组件类型
        public string beforeGetDataScript = string.Empty; //点击按钮后后台获取数据前执行方法
        public string getDataType = string.Empty; //点击按钮后后台获取数据类型
        public string getDataScript = string.Empty; //后台获取数据方法
        public string getDataScriptData = string.Empty; //获取的数据流
        public string afterGetDataScript = string.Empty; //点击按钮后后台获取数据后执行方法
        public string checkValueType = string.Empty; //检查数据正确性方法
        public string checkValueFunName = string.Empty; //检查数据正确性方法
        public string checkValueScript = string.Empty; //检查数据正确性方法
        public string beforeSetDataScript = string.Empty; //点击按钮后设置数据前执行方法
        public string setDataType = string.Empty; //点击按钮后后设置数据值的类型
        public string afterSetDataScript = string.Empty; //点击按钮后设置数据后执行方法
        public string setDataScript = string.Empty; //设置值的具体方法
        public string pathValue = string.Empty; //字段名
        public string defaultValueScript = string.Empty; //默认值方法（后台）
        public string loadScriptType = string.Empty; //第一次加载后台方法类型
        public string loadScript = string.Empty; //第一次加载后台方法
        public string saveScript = string.Empty; //保存方法
        public string saveScriptType = string.Empty; //保存值的类型（前台改动或者后台获取）
        public string listScriptType = string.Empty; //获得列表的方法
        public string listScript = string.Empty; //获得列表的方法
        public string fieldVisible = string.Empty; //字段是否可见方法
        /// <summary>
        /// Starts true. LoadBindingsJson also restores true when no value is read back, unlike
        /// fieldDisabledValue and fieldMustValue.
        /// </summary>
        public bool fieldVisibleValue = true; //字段是否可见方法
        public string fieldDisabled = string.Empty; //字段是否可以修改方法
        public bool fieldDisabledValue = false; //字段是否可以修改方法
        public string fieldMust = string.Empty; //字段是否必须方法
        public bool fieldMustValue = false; //字段是否必须方法
        /// <summary>
        /// changeFunList and checkValueList are persisted through JsonHelper2's list helpers.
        /// LoadBindingsJson replaces each list with the one it reads back rather than merging into
        /// it.
        /// </summary>
        public List<changeFunAttr> changeFunList = new List<changeFunAttr>(); //改变值后执行方法集
        public List<checkSingleAttr> checkValueList = new List<checkSingleAttr>(); //检查数据正确性方法集
        /// <summary>
        /// Not serialized. It stays null until the first successful AddChangeFun call creates it,
        /// so readers must allow for null.
        /// </summary>
        public List<changeFunAttr> tempChangeFunList { get; set; } //改变值后执行方法临时集合
        public string propType = string.Empty; //属性的实际类型
        public string dataType = string.Empty; //数据的实际类型
        /// <summary>
        /// Like tempChangeFunList, this is neither saved nor loaded.
        /// </summary>
        public string tempAfterSetDataScript { get; set; } //临时设置值的具体方法
        /// <summary>
        /// The @ prefix does not change the member's name. Save and Load refer to it as plain
        /// alias.
        /// </summary>
        public string @alias = string.Empty; //别名
        public string refNo = string.Empty; //引用的数据环境js文件功能名加节点名
        public string defaultValueType = string.Empty; //数据环境HttpValue的方法返回的正则匹配
        /// <summary>
        /// Persisted as an int under the KeyType resource key. It has no initializer, so it starts
        /// at 0 until loaded.
        /// </summary>
        public int keyType;
        public bool notNull = false; //不能为null值

        /// <summary>
        /// Derived from propType on every read and never stored. It returns true only when propType
        /// equals the date, time or time-with-seconds key string from Core2.ResourceKeys. Any other
        /// value, including an empty string, returns false. The comparison uses string ==, so it is
        /// ordinal and case-sensitive.
        /// </summary>
        public bool isPropHasText
        {
            get
            {
                if (propType == Core2.ResourceKeys.PropTypeDate())
                {
                    return true;
                }
                if (propType == Core2.ResourceKeys.PropTypeTime() || propType == Core2.ResourceKeys.PropTypeTimeSecond())
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// The base call comes first so the base members land in the same object. Each field is
        /// then added under its own resource key, and the order of the calls here decides the order
        /// of the entries in the output.
        /// </summary>
        internal override void SaveBindingsJson(JObject __jsonSource, PreCompileWrapper __serializer)
        {
            base.SaveBindingsJson(__jsonSource, __serializer);
            JsonHelper2.AddString(__serializer, type, __jsonSource, Core2.ResourceKeys.Type());
            JsonHelper2.AddInt(__serializer, Length, __jsonSource, Core2.ResourceKeys.Length());
            // Lists are written whole through AddList, including empty ones as far as this code is
            // concerned. No filtering happens here.
            JsonHelper2.AddList(__serializer, checkValueList, __jsonSource, Core2.ResourceKeys.CheckValueList());
            JsonHelper2.AddList(__serializer, changeFunList, __jsonSource, Core2.ResourceKeys.ChangeFunList());
            JsonHelper2.AddString(__serializer, funName, __jsonSource, Core2.ResourceKeys.FunName());
            JsonHelper2.AddString(__serializer, ctrType, __jsonSource, Core2.ResourceKeys.CtrType());
            JsonHelper2.AddString(__serializer, beforeGetDataScript, __jsonSource, Core2.ResourceKeys.BeforeGetDataScript());
            JsonHelper2.AddString(__serializer, getDataType, __jsonSource, Core2.ResourceKeys.GetDataType());
            JsonHelper2.AddString(__serializer, getDataScript, __jsonSource, Core2.ResourceKeys.GetDataScript());
            JsonHelper2.AddString(__serializer, getDataScriptData, __jsonSource, Core2.ResourceKeys.GetDataScriptData());
            JsonHelper2.AddString(__serializer, afterGetDataScript, __jsonSource, Core2.ResourceKeys.AfterGetDataScript());
            JsonHelper2.AddString(__serializer, checkValueType, __jsonSource, Core2.ResourceKeys.CheckValueType());
            JsonHelper2.AddString(__serializer, checkValueFunName, __jsonSource, Core2.ResourceKeys.CheckValueFunName());
            JsonHelper2.AddString(__serializer, checkValueScript, __jsonSource, Core2.ResourceKeys.CheckValueScript());
            JsonHelper2.AddString(__serializer, beforeSetDataScript, __jsonSource, Core2.ResourceKeys.BeforeSetDataScript());
            JsonHelper2.AddString(__serializer, setDataType, __jsonSource, Core2.ResourceKeys.SetDataType());
            JsonHelper2.AddInt(__serializer, Precision, __jsonSource, Core2.ResourceKeys.Precision());
            JsonHelper2.AddInt(__serializer, Scale, __jsonSource, Core2.ResourceKeys.Scale());
            JsonHelper2.AddString(__serializer, afterSetDataScript, __jsonSource, Core2.ResourceKeys.AfterSetDataScript());
            JsonHelper2.AddString(__serializer, setDataScript, __jsonSource, Core2.ResourceKeys.SetDataScript());
            JsonHelper2.AddString(__serializer, pathValue, __jsonSource, Core2.ResourceKeys.PathValue());
            JsonHelper2.AddString(__serializer, defaultValueScript, __jsonSource, Core2.ResourceKeys.DefaultValueScript());
            JsonHelper2.AddString(__serializer, loadScriptType, __jsonSource, Core2.ResourceKeys.LoadScriptType());
            JsonHelper2.AddString(__serializer, loadScript, __jsonSource, Core2.ResourceKeys.LoadScript());
            JsonHelper2.AddString(__serializer, saveScript, __jsonSource, Core2.ResourceKeys.SaveScript());
            JsonHelper2.AddString(__serializer, saveScriptType, __jsonSource, Core2.ResourceKeys.SaveScriptType());
            JsonHelper2.AddString(__serializer, listScriptType, __jsonSource, Core2.ResourceKeys.ListScriptType());
            JsonHelper2.AddString(__serializer, listScript, __jsonSource, Core2.ResourceKeys.ListScript());

            // keyType, notNull, propType, dataType, alias, refNo and defaultValueType are written
            // after the script fields. LoadBindingsJson reads these same members first, which is
            // fine because lookups go by key, not by position.
            JsonHelper2.AddInt(__serializer, keyType, __jsonSource, Core2.ResourceKeys.KeyType());
            JsonHelper2.AddBool(__serializer, notNull, __jsonSource, Core2.ResourceKeys.NotNull());
            JsonHelper2.AddString(__serializer, propType, __jsonSource, Core2.ResourceKeys.PropType());
            JsonHelper2.AddString(__serializer, dataType, __jsonSource, Core2.ResourceKeys.DataType());
            JsonHelper2.AddString(__serializer, alias, __jsonSource, Core2.ResourceKeys.Alias());
            JsonHelper2.AddString(__serializer, refNo, __jsonSource, Core2.ResourceKeys.RefNo());
            JsonHelper2.AddString(__serializer, defaultValueType, __jsonSource, Core2.ResourceKeys.DefaultValueType());
            // The visibility, disabled and required settings each come as a pair: a script string
            // and a fixed bool. Both halves of each pair are written so they can be restored
            // together.
            JsonHelper2.AddString(__serializer, fieldVisible, __jsonSource, Core2.ResourceKeys.FieldVisible());
            JsonHelper2.AddBool(__serializer, fieldVisibleValue, __jsonSource, Core2.ResourceKeys.FieldVisibleValue());
            JsonHelper2.AddString(__serializer, fieldDisabled, __jsonSource, Core2.ResourceKeys.FieldDisabled());
            JsonHelper2.AddBool(__serializer, fieldDisabledValue, __jsonSource, Core2.ResourceKeys.FieldDisabledValue());
            JsonHelper2.AddString(__serializer, fieldMust, __jsonSource, Core2.ResourceKeys.FieldMust());
            JsonHelper2.AddBool(__serializer, fieldMustValue, __jsonSource, Core2.ResourceKeys.FieldMustValue());
        }

        /// <summary>
        /// Mirrors SaveBindingsJson. The base is loaded first, then every member Save wrote is
        /// reassigned from the value JsonHelper2 returns for its key. If a key here differed from
        /// the one used in Save, that member would not get its saved value back.
        /// </summary>
        internal override void LoadBindingsJson(JObject __jsonSource, PreCompileWrapper __serializer)
        {
            base.LoadBindingsJson(__jsonSource, __serializer);
            keyType = JsonHelper2.GetInt(__serializer, __jsonSource, Core2.ResourceKeys.KeyType());
            notNull = JsonHelper2.GetBool(__serializer, __jsonSource, Core2.ResourceKeys.NotNull());
            propType = JsonHelper2.GetString(__serializer, __jsonSource, Core2.ResourceKeys.PropType());
            dataType = JsonHelper2.GetString(__serializer, __jsonSource, Core2.ResourceKeys.DataType());
            alias = JsonHelper2.GetString(__serializer, __jsonSource, Core2.ResourceKeys.Alias());
            refNo = JsonHelper2.GetString(__serializer, __jsonSource, Core2.ResourceKeys.RefNo());
            defaultValueType = JsonHelper2.GetString(__serializer, __jsonSource, Core2.ResourceKeys.DefaultValueType());

            type = JsonHelper2.GetString(__serializer, __jsonSource, Core2.ResourceKeys.Type());
            Length = JsonHelper2.GetInt(__serializer, __jsonSource, Core2.ResourceKeys.Length());

            // The whole list is replaced with whatever GetAttrList returns, so any items added
            // before loading are dropped.
            checkValueList = JsonHelper2.GetAttrList<checkSingleAttr>(__serializer, __jsonSource, Core2.ResourceKeys.CheckValueList());
            changeFunList = JsonHelper2.GetAttrList<changeFunAttr>(__serializer, __jsonSource, Core2.ResourceKeys.ChangeFunList());
            funName = JsonHelper2.GetString(__serializer, __jsonSource, Core2.ResourceKeys.FunName());
            ctrType = JsonHelper2.GetString(__serializer, __jsonSource, Core2.ResourceKeys.CtrType());
            beforeGetDataScript = JsonHelper2.GetString(__serializer, __jsonSource, Core2.ResourceKeys.BeforeGetDataScript());
            getDataType = JsonHelper2.GetString(__serializer, __jsonSource, Core2.ResourceKeys.GetDataType());
            getDataScript = JsonHelper2.GetString(__serializer, __jsonSource, Core2.ResourceKeys.GetDataScript());
            getDataScriptData = JsonHelper2.GetString(__serializer, __jsonSource, Core2.ResourceKeys.GetDataScriptData());
            afterGetDataScript = JsonHelper2.GetString(__serializer, __jsonSource, Core2.ResourceKeys.AfterGetDataScript());
            checkValueType = JsonHelper2.GetString(__serializer, __jsonSource, Core2.ResourceKeys.CheckValueType());
            checkValueFunName = JsonHelper2.GetString(__serializer, __jsonSource, Core2.ResourceKeys.CheckValueFunName());
            checkValueScript = JsonHelper2.GetString(__serializer, __jsonSource, Core2.ResourceKeys.CheckValueScript());
            beforeSetDataScript = JsonHelper2.GetString(__serializer, __jsonSource, Core2.ResourceKeys.BeforeSetDataScript());
            setDataType = JsonHelper2.GetString(__serializer, __jsonSource, Core2.ResourceKeys.SetDataType());
            Precision = JsonHelper2.GetInt(__serializer, __jsonSource, Core2.ResourceKeys.Precision());
            Scale = JsonHelper2.GetInt(__serializer, __jsonSource, Core2.ResourceKeys.Scale());
            afterSetDataScript = JsonHelper2.GetString(__serializer, __jsonSource, Core2.ResourceKeys.AfterSetDataScript());
            setDataScript = JsonHelper2.GetString(__serializer, __jsonSource, Core2.ResourceKeys.SetDataScript());
            pathValue = JsonHelper2.GetString(__serializer, __jsonSource, Core2.ResourceKeys.PathValue());
            defaultValueScript = JsonHelper2.GetString(__serializer, __jsonSource, Core2.ResourceKeys.DefaultValueScript());
            loadScriptType = JsonHelper2.GetString(__serializer, __jsonSource, Core2.ResourceKeys.LoadScriptType());
            loadScript = JsonHelper2.GetString(__serializer, __jsonSource, Core2.ResourceKeys.LoadScript());
            saveScript = JsonHelper2.GetString(__serializer, __jsonSource, Core2.ResourceKeys.SaveScript());
            saveScriptType = JsonHelper2.GetString(__serializer, __jsonSource, Core2.ResourceKeys.SaveScriptType());
            listScriptType = JsonHelper2.GetString(__serializer, __jsonSource, Core2.ResourceKeys.ListScriptType());
            listScript = JsonHelper2.GetString(__serializer, __jsonSource, Core2.ResourceKeys.ListScript());
            fieldVisible = JsonHelper2.GetString(__serializer, __jsonSource, Core2.ResourceKeys.FieldVisible());
            // This one member uses the optional reader. A null result means nothing came back for
            // the key and falls back to true, matching the field initializer. For example, input
            // without this entry leaves the field visible, while an explicit false makes it false.
            var temp = JsonHelper2.GetOptionalBool(__serializer, __jsonSource, Core2.ResourceKeys.FieldVisibleValue());
            if (temp == null)
            {
                fieldVisibleValue = true;
            }
            else
            {
                fieldVisibleValue = (bool)temp;
            }
            fieldDisabled = JsonHelper2.GetString(__serializer, __jsonSource, Core2.ResourceKeys.FieldDisabled());
            // Unlike the visibility flag, these two use GetBool and have no null fallback, so what
            // they become for an absent key depends on GetBool alone.
            fieldDisabledValue = JsonHelper2.GetBool(__serializer, __jsonSource, Core2.ResourceKeys.FieldDisabledValue());
            fieldMust = JsonHelper2.GetString(__serializer, __jsonSource, Core2.ResourceKeys.FieldMust());
            fieldMustValue = JsonHelper2.GetBool(__serializer, __jsonSource, Core2.ResourceKeys.FieldMustValue());
        }

        /// <summary>
        /// Linear scan with ordinal string equality on funName, stopping at the first match. An
        /// empty list returns false, and a null list makes the foreach throw
        /// NullReferenceException.
        /// </summary>
        internal static bool ContainsFunName(List<dataProcessAttr> list, string val)
        {
            foreach (var item in list)
            {
                if (item.funName == val)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the first item whose pathValue matches exactly. Later items with the same
        /// pathValue are never reached, and null comes back when nothing matches, so callers must
        /// check for it.
        /// </summary>
        internal static dataProcessAttr FindByPathValue(List<dataProcessAttr> list, string val)
        {
            foreach (var item in list)
            {
                if (item.pathValue == val)
                    return item;
            }
            return null;
        }


        /// <summary>
        /// Collects distinct change-function names in tempChangeFunList without touching the
        /// persisted changeFunList. A null or empty val is ignored, so blank entries are never
        /// added.
        /// </summary>
        internal void AddChangeFun(string val)
        {
            if (string.IsNullOrEmpty(val))
                return;
            // On first use the list is created and the value added straight away. The duplicate
            // check is skipped because a new list cannot already contain it.
            if (this.tempChangeFunList == null)
            {
                this.tempChangeFunList = new List<changeFunAttr>();
                this.tempChangeFunList.Add(new changeFunAttr { Function = val });
                return;
            }
            // When changeFunAttr.ContainsFun reports val as already present, the call returns
            // without adding. Repeated calls with the same name therefore add it at most once as
            // far as that check goes.
            if (changeFunAttr.ContainsFun(this.tempChangeFunList, val))
                return;
            this.tempChangeFunList.Add(new changeFunAttr { Function = val });
        }
    }

    /// <summary>
    /// Page-level settings. Each Gen flag sits beside the script it governs, and all flags start
    /// true.
    /// </summary>
    public class dataProcessConfigAttr : BaseAttr
    {
        public bool defaultGen = true; //默认值方法是否自动生成
        public string defaultScript = string.Empty; //默认值方法（后台）
        public bool loadGen = true; //第一次加载后台方法是否自动生成
        public string loadScript = string.Empty; //第一次加载后台方法
        public bool checkValueGen = true; //专属检查数据正确性方法是否自动生成
        public string checkValueScript = string.Empty; //专属检查数据正确性方法
        public string saveScript = string.Empty; //保存方法
        public bool saveGen = true; //保存方法是否自动生成
        public bool listGen = true; //获得列表的方法是否自动生成
        public string listScript = string.Empty; //获得列表的方法
        /// <summary>
        /// Starts true. LoadBindingsJson restores true when no value is read back, the same pattern
        /// dataProcessAttr uses for fieldVisibleValue.
        /// </summary>
        public bool pageDisabled = true; //页面是否可以修改

        /// <summary>
        /// The base call comes first, then the flags and scripts are written under their resource
        /// keys. Nothing here is derived or temporary, so every declared field is persisted.
        /// </summary>
        internal override void SaveBindingsJson(JObject __jsonSource, PreCompileWrapper __serializer)
        {
            base.SaveBindingsJson(__jsonSource, __serializer);
            JsonHelper2.AddBool(__serializer, defaultGen, __jsonSource, Core2.ResourceKeys.DefaultGen());
            JsonHelper2.AddBool(__serializer, loadGen, __jsonSource, Core2.ResourceKeys.LoadGen());
            JsonHelper2.AddString(__serializer, defaultScript, __jsonSource, Core2.ResourceKeys.DefaultScript());
            JsonHelper2.AddString(__serializer, loadScript, __jsonSource, Core2.ResourceKeys.LoadScript());
            JsonHelper2.AddBool(__serializer, listGen, __jsonSource, Core2.ResourceKeys.ListGen());
            JsonHelper2.AddBool(__serializer, checkValueGen, __jsonSource, Core2.ResourceKeys.CheckValueGen());
            JsonHelper2.AddString(__serializer, checkValueScript, __jsonSource, Core2.ResourceKeys.CheckValueScript());
            JsonHelper2.AddString(__serializer, saveScript, __jsonSource, Core2.ResourceKeys.SaveScript());
            JsonHelper2.AddBool(__serializer, saveGen, __jsonSource, Core2.ResourceKeys.SaveGen());
            JsonHelper2.AddString(__serializer, listScript, __jsonSource, Core2.ResourceKeys.ListScript());
            JsonHelper2.AddBool(__serializer, pageDisabled, __jsonSource, Core2.ResourceKeys.PageDisabled());
        }
        /// <summary>
        /// The base is loaded first. Every flag except pageDisabled is read with GetBool, so the
        /// true initializers on defaultGen, loadGen, checkValueGen, saveGen and listGen are
        /// overwritten by whatever GetBool returns.
        /// </summary>
        internal override void LoadBindingsJson(JObject __jsonSource, PreCompileWrapper __serializer)
        {
            base.LoadBindingsJson(__jsonSource, __serializer);
            defaultGen = JsonHelper2.GetBool(__serializer, __jsonSource, Core2.ResourceKeys.DefaultGen());
            loadGen = JsonHelper2.GetBool(__serializer, __jsonSource, Core2.ResourceKeys.LoadGen());
            defaultScript = JsonHelper2.GetString(__serializer, __jsonSource, Core2.ResourceKeys.DefaultScript());
            loadScript = JsonHelper2.GetString(__serializer, __jsonSource, Core2.ResourceKeys.LoadScript());
            listGen = JsonHelper2.GetBool(__serializer, __jsonSource, Core2.ResourceKeys.ListGen());
            checkValueGen = JsonHelper2.GetBool(__serializer, __jsonSource, Core2.ResourceKeys.CheckValueGen());
            checkValueScript = JsonHelper2.GetString(__serializer, __jsonSource, Core2.ResourceKeys.CheckValueScript());
            saveScript = JsonHelper2.GetString(__serializer, __jsonSource, Core2.ResourceKeys.SaveScript());
            saveGen = JsonHelper2.GetBool(__serializer, __jsonSource, Core2.ResourceKeys.SaveGen());
            listScript = JsonHelper2.GetString(__serializer, __jsonSource, Core2.ResourceKeys.ListScript());
            // A null result from the optional reader keeps the default true. Only a value actually
            // read back, true or false, is copied in.
            var temp = JsonHelper2.GetOptionalBool(__serializer, __jsonSource, Core2.ResourceKeys.PageDisabled());
            if (temp == null)
            {
                pageDisabled = true;
            }
            else
            {
                pageDisabled = (bool)temp;
            }
        }
    }
}
