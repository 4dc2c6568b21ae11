/*
 * SysFreePage holds the settings of a page model, stores them as properties, and copies them to
 * and from a key-value store in ReadData and WriteData, taking every key from a ResourceKeys
 * method. ParamJson also carries the control list, ViewCode and ViewCodeType. LoadPageControls
 * parses these into fields the first time GetPageControls or the ViewCode getter runs, so a parsed
 * value can replace one set earlier. A few helpers rebuild text fields: MergeQueryConditions,
 * AppendDataSourcePath and MergeParamJson. Other helpers pack a boolean into MutiFlags, and Flags
 * exposes MutiFlags as a plain int.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Linq;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Core2;
using DataAccess2;
using App.Localization;
using com.jalvanix.ixritec.appcom.common.framework;
namespace QuanoTec.Sys.Model
{
    [Serializable]
    [XmlRoot("SysFreePage")]
    public class SysFreePage : PageModelBase
    {
        internal const string ModelName = "自由页面";
        // 三栏页面的类型条件；与隐藏的字符串一样，取值是自身的名字
        internal static readonly string Free3ColumnType = "Free3ColumnType";
        private int _SortIndex;
        private string _PageCode2;
        private SysMaster _MasterPage;
        private string _RouteKey;

        [XmlAttribute]
        internal int SortIndex { get => _SortIndex; set => _SortIndex = value; }
        [XmlAttribute]
        internal string PageCode2 { get => _PageCode2; set => _PageCode2 = value; }
        /// <summary>
        /// Neither ReadData nor WriteData here touches MasterPage, so it only holds whatever the
        /// caller assigns in memory.
        /// </summary>
        [XmlIgnore]
        internal SysMaster MasterPage { get => _MasterPage; set => _MasterPage = value; }
        [XmlAttribute]
        internal string RouteKey { get => _RouteKey; set => _RouteKey = value; }

        private string _Alias;
        [XmlAttribute]
        public string Alias { get => _Alias; set => _Alias = value; }

        private string _PageGroupName;
        [XmlAttribute]
        internal string PageGroupName { get => _PageGroupName; set => _PageGroupName = value; }

        private bool _IsSystem;
        [XmlAttribute]
        public bool IsSystem { get => _IsSystem; set => _IsSystem = value; }
        private int _FreeType;
        [XmlAttribute]
        public int FreeType { get => _FreeType; set => _FreeType = value; }

        private string _TemplateName;
        [XmlAttribute]
        internal string TemplateName { get => _TemplateName; set => _TemplateName = value; }

        private string _TemplatePath;
        [XmlAttribute]
        internal string TemplatePath { get => _TemplatePath; set => _TemplatePath = value; }

        private string _LayoutName;
        [XmlAttribute]
        internal string LayoutName { get => _LayoutName; set => _LayoutName = value; }

        private string _ParamJson;
        [XmlAttribute]
        internal string ParamJson { get => _ParamJson; set => _ParamJson = value; }

        private string _RemarkText;
        [XmlAttribute]
        internal string RemarkText { get => _RemarkText; set => _RemarkText = value; }

        private string _QueryConditions;
        [XmlAttribute]
        internal string QueryConditions { get => _QueryConditions; set => _QueryConditions = value; }

        private string _SortFields;
        [XmlAttribute]
        internal string SortFields { get => _SortFields; set => _SortFields = value; }

        private string _DataSourcePath;
        [XmlAttribute]
        internal string DataSourcePath { get => _DataSourcePath; set => _DataSourcePath = value; }

        private string _DataSourceName;
        [XmlAttribute]
        internal string DataSourceName { get => _DataSourceName; set => _DataSourceName = value; }

        private string _BindingName;
        [XmlAttribute]
        internal string BindingName { get => _BindingName; set => _BindingName = value; }

        private string _PageTitle2;
        [XmlAttribute]
        internal string PageTitle2 { get => _PageTitle2; set => _PageTitle2 = value; }

        private string _PageStyle;
        [XmlAttribute]
        internal string PageStyle { get => _PageStyle; set => _PageStyle = value; }

        private string _PageScript;
        [XmlAttribute]
        internal string PageScript { get => _PageScript; set => _PageScript = value; }

        private string _PageHeader;
        [XmlAttribute]
        internal string PageHeader { get => _PageHeader; set => _PageHeader = value; }

        private string _PageFooter;
        [XmlAttribute]
        internal string PageFooter { get => _PageFooter; set => _PageFooter = value; }

        private string _CustomTemplate;
        [XmlAttribute]
        internal string CustomTemplate { get => _CustomTemplate; set => _CustomTemplate = value; }

        private string _CustomStyle;
        [XmlAttribute]
        internal string CustomStyle { get => _CustomStyle; set => _CustomStyle = value; }

        private string _CustomScript;
        [XmlAttribute]
        internal string CustomScript { get => _CustomScript; set => _CustomScript = value; }

        /// <summary>
        /// WriteData writes the controller name and path under their own keys, but ReadData never
        /// reads them back, so after a read they keep their earlier values.
        /// </summary>
        private string _ControllerName;
        internal string GetControllerName()
        {
            return _ControllerName;
        }
        internal void SetControllerName(string c)
        {
            _ControllerName = c;
        }
        private string _ControllerPath;
        internal string GetControllerPath()
        {
            return _ControllerPath;
        }
        internal void SetControllerPath(string c)
        {
            _ControllerPath = c;
        }
        #region
        /// <summary>
        /// Stays null until LoadPageControls runs. After that it is always a list, possibly empty,
        /// so GetPageControls never returns null.
        /// </summary>
        private List<TemplateValues> _PageControls;
        /// <summary>
        /// Set to true at the start of LoadPageControls, and no code here sets it back to false.
        /// Later changes to ParamJson are therefore not re-parsed unless LoadPageControls is called
        /// directly.
        /// </summary>
        private bool _PageControlsRead = false;
        internal List<TemplateValues> GetPageControls()
        {
            // Parsing happens lazily on the first call, so merely reading ParamJson from data
            // costs nothing until the controls are needed.
            if (!_PageControlsRead)
            {
                LoadPageControls();
            }
            return _PageControls;
        }
        /// <summary>
        /// Controls are matched by exact, case-sensitive Name. Only the first match is updated, and
        /// only its PropType, template name and ParamType change; all its other values stay. With
        /// no match, the new control is appended. Going through GetPageControls first makes the
        /// merge run against the list parsed from ParamJson rather than a null field.
        /// </summary>
        internal void AddOrMergeControl(TemplateValues control)
        {
            foreach (var i in GetPageControls())
            {
                if (i.Name == control.Name)
                {
                    i.PropType = control.PropType;
                    i.SetTemplateName(control.GetTemplateName());
                    i.ParamType = control.ParamType;
                    return;
                }
            }
            GetPageControls().Add(control);
        }
        internal void LoadPageControls()
        {
            // The flag is set before parsing. If DeserializeObject or a cast below throws, later
            // calls return the partly filled list and never retry.
            _PageControlsRead = true;
            _PageControls = new List<TemplateValues>();
            // A null or empty ParamJson leaves an empty list and keeps the current _ViewCode and
            // _ViewCodeType.
            if (string.IsNullOrEmpty(ParamJson))
            {
                return;
            }
            JObject paramObject = Newtonsoft.Json.JsonConvert.DeserializeObject(ParamJson) as JObject;
            // JSON whose top level is not an object, such as an array, makes the 'as' cast return
            // null, and nothing is loaded.
            if (paramObject != null)
            {
                foreach (JProperty j in paramObject.Properties())
                {
                    string name = j.Name;
                    if (name == ResourceKeys.bvar())
                    {
                        // The explicit int conversion throws if the value is not numeric. Values
                        // with no enum member are still cast without any check.
                        int viewCodeTypeValue = (int)paramObject.GetValue(j.Name);
                        // Writing the field directly overrides any ViewCodeType that ReadData or a
                        // caller set before this first load.
                        _ViewCodeType = (ViewCodeTypeEnum)viewCodeTypeValue;
                    }
                    else if (name == ResourceKeys.bjxf())
                    {
                        _ViewCode = (string)paramObject.GetValue(j.Name);
                    }
                    else if (name == ResourceKeys.bjxd())
                    {
                        // The value must be an array of objects. A non-array makes 'as' return
                        // null and the loop throw, and a non-object element fails the JObject
                        // cast.
                        foreach (JObject o in (paramObject.GetValue(j.Name) as JArray))
                        {
                            TemplateValues control = new TemplateValues();
                            control.ReadJson(o);
                            _PageControls.Add(control);
                        }
                    }
                }
            }
        }
        #endregion
        private string _ViewCode;
        [XmlAttribute]
        internal string ViewCode
        {
            get
            {
                // Only the getter triggers the load. A value written through the setter before the
                // first load can therefore be replaced when the load finds the bjxf key in
                // ParamJson.
                if (!_PageControlsRead)
                {
                    LoadPageControls();
                }
                return _ViewCode;
            }
            set => _ViewCode = value;
        }

        private ViewCodeTypeEnum _ViewCodeType;
        [XmlAttribute]
        internal ViewCodeTypeEnum ViewCodeType { get => _ViewCodeType; set => _ViewCodeType = value; }

        private string _QueryLabel;
        [XmlAttribute]
        internal string QueryLabel { get => _QueryLabel; set => _QueryLabel = value; }

        private DesignTypeEnum _DesignType;
        [XmlAttribute]
        public DesignTypeEnum DesignType { get => _DesignType; set => _DesignType = value; }

        /// <summary>
        /// These values round-trip through ReadData and WriteData under their own keys and have no
        /// other logic.
        /// </summary>
        private int _MaxRows;
        private string _RowFilter;
        private string _SqlText;
        private string _SqlParams;
        private string _PreviewUrl;
        private string _ExportFileName;
        private string _ImportTemplate;
        internal int GetMaxRows()
        {
            return _MaxRows;
        }
        internal void SetMaxRows(int c)
        {
            _MaxRows = c;
        }
        internal string GetRowFilter()
        {
            return _RowFilter;
        }
        internal void SetRowFilter(string c)
        {
            _RowFilter = c;
        }
        internal string GetSqlText()
        {
            return _SqlText;
        }
        internal void SetSqlText(string c)
        {
            _SqlText = c;
        }
        internal string GetSqlParams()
        {
            return _SqlParams;
        }
        internal void SetSqlParams(string c)
        {
            _SqlParams = c;
        }
        internal string GetPreviewUrl()
        {
            return _PreviewUrl;
        }
        internal void SetPreviewUrl(string c)
        {
            _PreviewUrl = c;
        }
        internal string GetExportFileName()
        {
            return _ExportFileName;
        }
        internal void SetExportFileName(string c)
        {
            _ExportFileName = c;
        }
        internal string GetImportTemplate()
        {
            return _ImportTemplate;
        }
        internal void SetImportTemplate(string c)
        {
            _ImportTemplate = c;
        }

        /// <summary>
        /// The base class reads its part first; then each property is filled from its own key.
        /// ParamJson is stored as raw text here and is not parsed until the controls or ViewCode
        /// are read.
        /// </summary>
        internal override void ReadData(IGetData data)
        {
            base.ReadData(data);
            this.SortIndex = data.GetIntValue(ResourceKeys.bjcg());
            this.PageCode2 = data.GetStringValue(ResourceKeys.brnc());
            this.RouteKey = data.GetStringValue(ResourceKeys.bjcj());
            this.Alias = data.GetStringValue(ResourceKeys.ailu());
            this.PageGroupName = data.GetStringValue(ResourceKeys.bajf());
            this.IsSystem = data.GetBoolValue(ResourceKeys.atwo());
            this.FreeType = data.GetIntValue(ResourceKeys.bzjf());
            this.TemplateName = data.GetStringValue(ResourceKeys.bajg());
            this.TemplatePath = data.GetStringValue(ResourceKeys.bajh());
            this.LayoutName = data.GetStringValue(ResourceKeys.baji());
            this.ParamJson = data.GetStringValue(ResourceKeys.bajj());
            this.QueryConditions = data.GetStringValue(ResourceKeys.bajk());
            this.SortFields = data.GetStringValue(ResourceKeys.bajl());
            this.DataSourcePath = data.GetStringValue(ResourceKeys.bajm());
            this.DataSourceName = data.GetStringValue(ResourceKeys.bajn());
            this.BindingName = data.GetStringValue(ResourceKeys.bajo());
            this.PageTitle2 = data.GetStringValue(ResourceKeys.bajp());
            this.PageStyle = data.GetStringValue(ResourceKeys.bajq());
            this.PageScript = data.GetStringValue(ResourceKeys.bajr());
            this.PageHeader = data.GetStringValue(ResourceKeys.bajs());
            this.PageFooter = data.GetStringValue(ResourceKeys.bajt());
            this.CustomTemplate = data.GetStringValue(ResourceKeys.baju());
            this.CustomStyle = data.GetStringValue(ResourceKeys.bajv());
            this.CustomScript = data.GetStringValue(ResourceKeys.bryo());
            // The setter does not trigger LoadPageControls. A later ViewCode read may still
            // replace this value with one from ParamJson.
            this.ViewCode = data.GetStringValue(ResourceKeys.bjxf());
            // TryReadEnum is used for each enum. When it returns false, the property keeps its
            // previous value instead of being reset.
            if (base.TryReadEnum<ViewCodeTypeEnum>(data, ResourceKeys.bvar(), out ViewCodeTypeEnum viewCodeType))
            {
                this.ViewCodeType = viewCodeType;
            }
            this.QueryLabel = data.GetStringValue(ResourceKeys.andb());
            if (base.TryReadEnum<DesignTypeEnum>(data, ResourceKeys.bvas(), out DesignTypeEnum designType))
            {
                this.DesignType = designType;
            }
            if (base.TryReadEnum<GenerateTypeEnum>(data, ResourceKeys.brwj(), out GenerateTypeEnum generateType))
            {
                this.GenerateType = generateType;
            }
            this.RemarkText = data.GetStringValue(ResourceKeys.bajw());
            // The hashed label is not kept in a field of this class; it goes into EcNotNullHash
            // under the same key it is read from.
            SetHashedLabel(data.GetStringValue(ResourceKeys.bzjg()));
            // The boolean is stored as the ExportExcel bit of MutiFlags rather than in a separate
            // field.
            SetExportExcelFlag(data.GetBoolValue(ResourceKeys.bzjh()));
            this.ScriptType = data.GetIntValue(ResourceKeys.bahf());
            this.ExtraText = data.GetStringValue(ResourceKeys.bahc());
            this.InitScript = data.GetStringValue(ResourceKeys.bzji());
            this.OnLoadScript = data.GetStringValue(ResourceKeys.bajx());
            this.AfterLoadScript = data.GetStringValue(ResourceKeys.bzjj());
            SetMaxRows(data.GetIntValue(ResourceKeys.bjbq()));
            SetRowFilter(data.GetStringValue(ResourceKeys.bjbs()));
            SetSqlText(data.GetStringValue(ResourceKeys.bjbt()));
            SetSqlParams(data.GetStringValue(ResourceKeys.bjbu()));
            SetPreviewUrl(data.GetStringValue(ResourceKeys.bqng()));
            SetExportFileName(data.GetStringValue(ResourceKeys.bqnh()));
            SetImportTemplate(data.GetStringValue(ResourceKeys.bqpu()));
        }

        /// <summary>
        /// Writes the same keys ReadData reads, in about the same order. It also writes three
        /// controller entries that ReadData does not read back.
        /// </summary>
        internal override void WriteData(ISetData data)
        {
            base.WriteData(data);
            data.SetValue(ResourceKeys.bjcg(), this.SortIndex);
            data.SetValue(ResourceKeys.brnc(), this.PageCode2);
            data.SetValue(ResourceKeys.bjcj(), this.RouteKey);
            data.SetValue(ResourceKeys.ailu(), this.Alias);
            data.SetValue(ResourceKeys.bajf(), this.PageGroupName);
            data.SetValue(ResourceKeys.atwo(), this.IsSystem);
            data.SetValue(ResourceKeys.bzjf(), this.FreeType);
            data.SetValue(ResourceKeys.bajg(), this.TemplateName);
            data.SetValue(ResourceKeys.bajh(), this.TemplatePath);
            data.SetValue(ResourceKeys.baji(), this.LayoutName);
            data.SetValue(ResourceKeys.bajj(), this.ParamJson);
            data.SetValue(ResourceKeys.bajk(), this.QueryConditions);
            data.SetValue(ResourceKeys.bajl(), this.SortFields);
            data.SetValue(ResourceKeys.bajm(), this.DataSourcePath);
            data.SetValue(ResourceKeys.bajn(), this.DataSourceName);
            data.SetValue(ResourceKeys.bajo(), this.BindingName);
            data.SetValue(ResourceKeys.bajp(), this.PageTitle2);
            data.SetValue(ResourceKeys.bajq(), this.PageStyle);
            data.SetValue(ResourceKeys.bajr(), this.PageScript);
            data.SetValue(ResourceKeys.bajs(), this.PageHeader);
            data.SetValue(ResourceKeys.bajt(), this.PageFooter);
            data.SetValue(ResourceKeys.baju(), this.CustomTemplate);
            data.SetValue(ResourceKeys.bajv(), this.CustomStyle);
            data.SetValue(ResourceKeys.bryo(), this.CustomScript);
            // The ViewCode getter runs here, so writing a page whose controls were never loaded
            // parses ParamJson as a side effect.
            data.SetValue(ResourceKeys.bjxf(), this.ViewCode);
            base.WriteEnum(data, ResourceKeys.bvar(), ViewCodeType);
            data.SetValue(ResourceKeys.andb(), this.QueryLabel);
            base.WriteEnum(data, ResourceKeys.bvas(), DesignType);
            base.WriteEnum(data, ResourceKeys.brwj(), GenerateType);
            data.SetValue(ResourceKeys.bajw(), this.RemarkText);
            data.SetValue(ResourceKeys.bzjg(), GetHashedLabel());
            // Written from the ExportExcel bit of MutiFlags, which SetExportExcelFlag fills during
            // ReadData.
            data.SetValue(ResourceKeys.bzjh(), HasExportExcel());
            data.SetValue(ResourceKeys.bahf(), this.ScriptType);
            data.SetValue(ResourceKeys.bahc(), this.ExtraText);
            data.SetValue(ResourceKeys.bzji(), this.InitScript);
            data.SetValue(ResourceKeys.bajx(), this.OnLoadScript);
            data.SetValue(ResourceKeys.bzjj(), this.AfterLoadScript);
            data.SetValue(ResourceKeys.bjbq(), GetMaxRows());
            data.SetValue(ResourceKeys.bjbs(), GetRowFilter());
            data.SetValue(ResourceKeys.bjbt(), GetSqlText());
            data.SetValue(ResourceKeys.bjbu(), GetSqlParams());
            data.SetValue(ResourceKeys.atgc(), GetControllerPath());
            data.SetValue(ResourceKeys.atgd(), GetControllerName());
            // The enum goes out as its name text from ToString, not as the number WriteEnum would
            // write.
            data.SetValue(ResourceKeys.atge(), ControllerPathSpaceType.ToString());
            data.SetValue(ResourceKeys.bqng(), GetPreviewUrl());
            data.SetValue(ResourceKeys.bqnh(), GetExportFileName());
            data.SetValue(ResourceKeys.bqpu(), GetImportTemplate());
        }
        private GenerateTypeEnum _GenerateType;
        [XmlAttribute]
        internal GenerateTypeEnum GenerateType { get => _GenerateType; set => _GenerateType = value; }
        [XmlIgnore]
        internal string ServerTarget
        {
            get {
                // ViewCodeType is read without triggering LoadPageControls, so this checks the
                // current field. Only VueServer gives ajwq; every other value, including the
                // default, gives ahpr.
                if (ViewCodeType != ViewCodeTypeEnum.VueServer)
                {
                    return ResourceKeys.ahpr();
                }
               return ResourceKeys.ajwq(); }}

        /// <summary>
        /// A null or empty dictionary leaves QueryConditions unchanged.
        /// </summary>
        internal void MergeQueryConditions(Dictionary<string, string> conditions)
        {
            if (conditions == null || conditions.Count < 1)
            {
                return;
            }
            // The existing text is kept only if, after StripClassScript, it still contains a
            // placeholder; then the aixa separator is appended to it. Otherwise it is replaced by
            // ahpr.
            string prefix = SheetCodeGenerator.StripClassScript(QueryConditions);
            if (SheetCodeGenerator.ContainsPlaceholder(prefix))
            {
                prefix = prefix + ResourceKeys.aixa();
            }
            else
            {
                prefix = ResourceKeys.ahpr();
            }
            List<string> linecodelist = new List<string>();
            // Each pair becomes key, aiyi separator, value, in the dictionary's enumeration order.
            // For example, {a:"1", b:"2"} gives a+aiyi+"1" then bzjk then b+aiyi+"2".
            foreach (string k in conditions.Keys)
            {
                linecodelist.Add(k + ResourceKeys.aiyi() + conditions[k]);
            }
          QueryConditions = prefix + string.Join(ResourceKeys.bzjk(), linecodelist);
        }

        /// <summary>
        /// A null or empty path changes nothing. Otherwise the stripped existing path, if it is not
        /// empty, is joined to the new one with the aixa separator. For example, existing "X" and
        /// new "Y" give "X"+aixa+"Y"; an empty existing path gives just "Y".
        /// </summary>
        internal void AppendDataSourcePath(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return;
            }
            string prefix = SheetCodeGenerator.StripClassScript(DataSourcePath);
            if (!string.IsNullOrEmpty(prefix))
            {
                prefix = prefix + ResourceKeys.aixa();
            }
            DataSourcePath = prefix + path;
        }

        /// <summary>
        /// The merge runs only for a non-empty dictionary. It rewrites only the ParamJson text, so
        /// controls or ViewCode already loaded are not refreshed.
        /// </summary>
        internal void MergeParamJson(Dictionary<string, string> values)
        {
            if (values != null && values.Count > 0)
            {
                ParamJson = JsonSettings.MergeIntoJson(ParamJson, values);
            }
        }

        /// <summary>
        /// Any value below 1 maps to None, and every other value is cast straight to the flags
        /// enum. For example, setting -5 reads back as 0, while setting 3 reads back as 3.
        /// </summary>
        public override int Flags { get => (int)MutiFlags; set { if (value < 1) {  MutiFlags = FreePageMutiParamFlags.None; } else{ MutiFlags = (FreePageMutiParamFlags)value; } } }
        private FreePageMutiParamFlags _MutiFlags;
        public FreePageMutiParamFlags MutiFlags { get => _MutiFlags; set => _MutiFlags = value; }
        #region
        internal string GetHashedLabel()
        {
            // Reads and writes go through EcNotNullHash with the same bzjg key that ReadData and
            // WriteData use.
            return EcNotNullHash.GetStringValue(ResourceKeys.bzjg());
        }
        internal void SetHashedLabel(string value)
        {
            EcNotNullHash.Set(ResourceKeys.bzjg(), value);
        }
        internal bool HasExportExcel()
        {
            return MutiFlags.HasFlag(FreePageMutiParamFlags.ExportExcel);
        }
        internal void SetExportExcelFlag(bool c)
        {
            // True sets the ExportExcel bit with OR, and false clears it with AND NOT. Any other
            // bits in MutiFlags are left unchanged.
            if (c)
            {
                MutiFlags |= FreePageMutiParamFlags.ExportExcel;
            }
            else
            {
                MutiFlags &= ~FreePageMutiParamFlags.ExportExcel;
            }
        }
        #endregion
        /// <summary>
        /// This initializer makes ExtraText start as ahpr rather than null until ReadData or a
        /// caller replaces it.
        /// </summary>
        private string _ExtraText = ResourceKeys.ahpr();
        [XmlAttribute]
        internal string ExtraText { get => _ExtraText; set => _ExtraText = value; }

        private string _InitScript;
        [XmlAttribute]
        internal string InitScript { get => _InitScript; set => _InitScript = value; }

        private string _AfterLoadScript;
        [XmlAttribute]
        internal string AfterLoadScript { get => _AfterLoadScript; set => _AfterLoadScript = value; }

        /// <summary>
        /// ScriptType and OnLoadScript can be set only from inside the assembly, such as in
        /// ReadData, but any caller can read them.
        /// </summary>
        private int _ScriptType;
        public int ScriptType { get => _ScriptType; internal set => _ScriptType = value; }

        private string _OnLoadScript;
        public string OnLoadScript { get => _OnLoadScript; internal set => _OnLoadScript = value; }

        /// <summary>
        /// The value is not read in ReadData. It decides FunKeyIgnoreName and is written as text by
        /// WriteData.
        /// </summary>
        private PathSpaceTypeEnum _ControllerPathSpaceType;
        public PathSpaceTypeEnum ControllerPathSpaceType { get => _ControllerPathSpaceType; set => _ControllerPathSpaceType = value; }

        public string FunKeyIgnoreName
        {
            get
            {
                // NoController gives ahpr. Every other path-space type returns the stored
                // controller path, which is null if SetControllerPath was never called.
                if (ControllerPathSpaceType == PathSpaceTypeEnum.NoController)
                {
                    return ResourceKeys.ahpr();
                }
                return GetControllerPath();
            }
        }
    }

}
