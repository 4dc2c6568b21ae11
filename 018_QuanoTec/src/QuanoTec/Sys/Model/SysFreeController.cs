/*
 * Holds one controller record with its script texts, copying them to and from the framework's
 * key-value data interfaces and exposing them through IAppInfo. ReadData fetches each stored value
 * by a key obtained from a ResourceKeys method, and WriteData stores the same values under the
 * same keys, each after the base class handles its own part. Several members, such as Columns, the
 * scripts list, pages and the App and Category names, are not touched by ReadData or WriteData.
 * The IgnoreName properties turn a name into an empty string when the matching flag or path type
 * says so.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys;
using ResourceKeys = Core2.ResourceKeys;
using TextHelper = Storage.TextHelper;
using IAppInfo = DataAccess2.IAppInfo;

namespace QuanoTec.Sys.Model
{
    /// <description>SysFreeController</description>
    [Serializable()]
    [XmlRoot("SysFreeController")]
    public class SysFreeController : PackageRemarkModelBase,IAppInfo
    {
        /// <summary>
        /// Assigned only through AppNO's setter, which passes it through TextHelper.TrimOrNull;
        /// AppNO returns it with the null-forgiving operator, so a reader can still get null.
        /// </summary>
        private string? appNo;

        /// <description>Alias</description>
        [XmlAttribute]
        public string Alias { get; set; } = default!;
        
        /// <description>Columns</description>
        [XmlArray("Columns")]
        [XmlArrayItem("Column")]
        internal List<SysSetColumn> Columns { get; set; } = new List<SysSetColumn>();
        
        /// <description>AppNO</description>
        [XmlAttribute]
        public string AppNO { get => this.appNo!; set => this.appNo = TextHelper.TrimOrNull(value); }

        /// <description>ControllerKey</description>
        [XmlAttribute]
        internal string? ControllerKey { get; set; } = default!;
        
        /// <description>IsSystem</description>
        [XmlAttribute]
        public bool IsSystem { get; set; }
        
        /// <description>Category</description>
        [XmlAttribute]
        public string Category { get; set; } = default!;

        /// <description>CategoryName</description>
        public string CategoryName { get; set; } = default!;
        public string CategoryAlias { get; set; } = default!;
        public string AppName { get; set; } = default!;
        public string AppAlias { get; set; } = default!;
        public bool AppIgnoreName { get; set; } = default!;
        public bool CategoryIgnoreName { get; set; } = default!;

        /// <summary>
        /// Empty string when CategoryIgnoreName is true, otherwise CategoryName; not serialized to
        /// XML.
        /// </summary>
        [XmlIgnore]
        public string CategoryCodeIgnoreName { get=>(this.CategoryIgnoreName ? string.Empty : this.CategoryName);  }

        /// <summary>
        /// Empty string when AppIgnoreName is true, otherwise AppName; not serialized to XML.
        /// </summary>
        [XmlIgnore]
        public string AppCodeIgnoreName { get => (this.AppIgnoreName ? string.Empty : this.AppName); }

        /// <summary>
        /// Returns null until SetScripts has been called, because the field starts as null with the
        /// null-forgiving operator.
        /// </summary>
        internal List<SysSetScript> GetScripts()
        {
            return this.scripts;
        }

        internal void SetScripts(List<SysSetScript> value)
        {
            this.scripts = value;
        }
        List<SysSetScript> scripts = null!;

        /// <summary>
        /// Script texts and sort level stored as given through their Get/Set pairs, with no
        /// trimming; ReadData and WriteData move each one under a fixed key.
        /// </summary>
        private string? headerScript;
        private string? footerScript;
        private string? startScript;
        private string? endScript;
        private int sortLevel;
        private string? executeScript;
        private string? validateScript;

        internal string? GetHeaderScript()
        {
            return this.headerScript;
        }

        internal void SetHeaderScript(string? value)
        {
            this.headerScript = value;
        }

        internal string? GetFooterScript()
        {
            return this.footerScript;
        }

        internal void SetFooterScript(string? value)
        {
            this.footerScript = value;
        }

        internal string? GetStartScript()
        {
            return this.startScript;
        }

        internal void SetStartScript(string? value)
        {
            this.startScript = value;
        }

        internal string? GetEndScript()
        {
            return this.endScript;
        }

        internal void SetEndScript(string? value)
        {
            this.endScript = value;
        }

        internal int GetSortLevel()
        {
            return this.sortLevel;
        }

        internal void SetSortLevel(int value)
        {
            this.sortLevel = value;
        }

        internal string? GetExecuteScript()
        {
            return this.executeScript;
        }

        internal void SetExecuteScript(string? value)
        {
            this.executeScript = value;
        }

        internal string? GetValidateScript()
        {
            return this.validateScript;
        }

        internal void SetValidateScript(string? value)
        {
            this.validateScript = value;
        }

        /// <summary>
        /// Unlike the other scripts, this has a public property; ReadData fetches it second among
        /// the script texts, but WriteData writes it last.
        /// </summary>
        public string NativeScript { get; set; } = default!;
        
        /// <description>PathSpaceType</description>
        [XmlAttribute]
        public PathSpaceTypeEnum PathSpaceType { get; set; } = default!;

        /// <summary>
        /// Starts as an empty list, so callers can add pages without a null check.
        /// </summary>
        internal List<SysFreePage> pages = new List<SysFreePage>();

        /// <summary>
        /// Gives an empty string when PathSpaceType is NoController, and Name from the base class
        /// for every other path type.
        /// </summary>
        public string CodeIgnoreName { 
            get {
                if (this.PathSpaceType == PathSpaceTypeEnum.NoController) return string.Empty;
                else return this.Name;
            }
        }

        /// <summary>
        /// Fetches each member by the same key WriteData uses for it.
        /// </summary>
        internal override void ReadData(IGetData data)
        {
            base.ReadData(data);
            this.Alias = data.GetStringValue(ResourceKeys.ailu());
            this.AppNO = data.GetStringValue(ResourceKeys.bjdk());
            this.ControllerKey = data.GetStringValue(ResourceKeys.bqkz());
            this.IsSystem = data.GetBoolValue(ResourceKeys.atwo());
            this.Category = data.GetStringValue(ResourceKeys.betj());
            // PathSpaceType changes only when TryReadEnum succeeds; otherwise it keeps its current
            // value, which on a new instance is the enum's default.
            if (base.TryReadEnum<PathSpaceTypeEnum>(data, ResourceKeys.bryn(), out var pathSpaceType))
            {
                this.PathSpaceType = pathSpaceType;
            }
            this.SetHeaderScript(data.GetStringValue(ResourceKeys.bahc()));
            this.NativeScript = data.GetStringValue(ResourceKeys.bqop());
            this.SetFooterScript(data.GetStringValue(ResourceKeys.bqjs()));
            this.SetStartScript(data.GetStringValue(ResourceKeys.bqjt()));
            this.SetEndScript(data.GetStringValue(ResourceKeys.bqju()));
            this.SetSortLevel(data.GetIntValue(ResourceKeys.bjbq()));
            this.SetExecuteScript(data.GetStringValue(ResourceKeys.bjbs()));
            this.SetValidateScript(data.GetStringValue(ResourceKeys.bjbu()));
        }

		/// <summary>
		/// Writes every member ReadData fetches, each under the same key, after the base part.
		/// </summary>
		internal override void WriteData(ISetData data)
        {
            base.WriteData(data);
            data.SetValue(ResourceKeys.ailu(), this.Alias);
            data.SetValue(ResourceKeys.bjdk(), this.AppNO);
            data.SetValue(ResourceKeys.bqkz(), this.ControllerKey);
            data.SetValue(ResourceKeys.atwo(), this.IsSystem);
            data.SetValue(ResourceKeys.betj(), this.Category);
            // The enum goes through WriteEnum, the counterpart of the TryReadEnum call in
            // ReadData.
            base.WriteEnum(data, ResourceKeys.bryn(), this.PathSpaceType);
            data.SetValue(ResourceKeys.bahc(), this.GetHeaderScript());
            data.SetValue(ResourceKeys.bqjs(), this.GetFooterScript());
            data.SetValue(ResourceKeys.bqjt(), this.GetStartScript());
            data.SetValue(ResourceKeys.bqju(), this.GetEndScript());
            data.SetValue(ResourceKeys.bjbq(), this.GetSortLevel());
            data.SetValue(ResourceKeys.bjbs(), this.GetExecuteScript());
            data.SetValue(ResourceKeys.bjbu(), this.GetValidateScript());
            // NativeScript is written last but read right after the header script; both use the
            // key from ResourceKeys.bqop().
            data.SetValue(ResourceKeys.bqop(), this.NativeScript);
        }
    }
}
