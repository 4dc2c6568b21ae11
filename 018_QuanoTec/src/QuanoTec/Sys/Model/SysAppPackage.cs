/*
 * Holds one package record as a flat set of text and integer fields, which ReadData and WriteData
 * copy to and from the framework's key/value stores. Each of those calls hands the inherited
 * fields to the base model first. Two derived views read the raw ConfigJson text: Config parses it
 * into a ZmHash, and HasNonDefaultItems scans a list inside it for an entry with a price. The
 * static helpers work only on a list the caller passes in. FindByCode matches a code against the
 * inherited SerialNo, and BuildDisplayName turns that match, or the lack of one, into a label.
 */
using QuanoTec.Framework.ADO;
using QuanoTec.Util.Com;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;

namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 访客版本上传数据模型
    /// </summary>
    [Serializable]
    [XmlRoot("SysAppPackage")]
    public class SysAppPackage : BasicModelBase
    {
        #region 成员字段
        /// <summary>
        /// Backs Alias, which BuildDisplayName puts in front of the separator and the inherited
        /// Name.
        /// </summary>
        private string _Alias;

        /// <summary>
        /// 数据包的备注内容
        /// </summary>
        private string _Remark;
        private string _Tag;
        private int _SortOrder;
        /// <summary>
        /// 包类型
        /// </summary>
        private int _PackageType;
        private int _ItemWidth;
        private int _ItemHeight;
        private int _IconType;
        private string _Caption;
        private string _Subtitle;
        /// <summary>
        /// Raw JSON text, stored exactly as assigned; it is parsed only when Config or
        /// HasNonDefaultItems is read.
        /// </summary>
        private string _ConfigJson;
        private string _LaunchPath;
        private string _Arguments;
        private string _WorkingDirectory;
        private string _IconPath;
        /// <summary>
        /// Backs Version2, which ReadData and WriteData store under VersionKey rather than a key
        /// named after the property.
        /// </summary>
        private string _Version2;
        private string _Publisher;
        private int _Priority;
        /// <summary>
        /// Backs Flags2, which is stored under FlagsKey in both ReadData and WriteData.
        /// </summary>
        private int _Flags2;
        private string _Description;
        private string _Manufacturer;
        private string _Platform;
        private string _Language;
        private string _Region;
        private string _Vendor;
        private string _Checksum;
        #endregion

        #region 成员属性
        [System.Xml.Serialization.XmlAttribute()]
        internal int SortOrder
        {
            get { return this._SortOrder; }
            set { this._SortOrder = value; }
        }

        /// <summary>
        /// 包名称
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public string Alias
        {
            get { return this._Alias; }
            set { this._Alias = value; }
        }

        /// <summary>
        /// 备注内容
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public string Remark
        {
            get { return this._Remark; }
            set { this._Remark = value; }
        }
        /// <summary>
        /// 该数据包的类别
        /// </summary>
        public int PackageType
        {
            get { return this._PackageType; }
            set { this._PackageType = value; }
        }

        internal int ItemWidth
        {
            get { return this._ItemWidth; }
            set { this._ItemWidth = value; }
        }

        internal int ItemHeight
        {
            get { return this._ItemHeight; }
            set { this._ItemHeight = value; }
        }

        public int IconType
        {
            get { return this._IconType; }
            set { this._IconType = value; }
        }

        internal string Caption
        {
            get { return this._Caption; }
            set { this._Caption = value; }
        }

        internal string Subtitle
        {
            get { return this._Subtitle; }
            set { this._Subtitle = value; }
        }

        internal string ConfigJson
        {
            get { return this._ConfigJson; }
            set { this._ConfigJson = value; }
        }

        internal ZmHash Config
        {
            get
            {
                // Fallback result, returned only when there is no JSON text to parse.
                ZmHash hash = new ZmHash();

                // JsonHelper.JsonToHash runs again on every read of this property, so a caller
                // that needs several values should keep the returned hash rather than read Config
                // repeatedly.
                if (!string.IsNullOrEmpty(ConfigJson))
                {
                    return JsonHelper.JsonToHash(ConfigJson);
                }

                return hash;
            }
        }

        internal bool HasNonDefaultItems
        {
            get
            {
                // With no JSON text there is no list to inspect, so the answer is false.
                if (string.IsNullOrEmpty(ConfigJson))
                {
                    return false;
                }
                // A cheap substring test on the raw text comes first, so JSON without the marker
                // is never parsed; the marker must appear for the list to be examined at all.
                if(ConfigJson.Contains(Core2.ResourceKeys.JsonMarker()))
                {
                    // The list is looked up under ListKey in the parsed hash; the result is true
                    // only if an entry in that list carries a price that does not count as
                    // default.
                    ZmHashList jsonList = JsonHelper.JsonToHash(ConfigJson).GetHashListValue(Core2.ResourceKeys.ListKey());

                    // A null or empty list means no entry has a price, so control falls through to
                    // false.
                    if(jsonList != null && jsonList.Count > 0)
                    {
                        foreach(ZmHash hash in jsonList)
                        {
                            string category = hash.GetStringValue(Core2.ResourceKeys.CodeKey());

                            string price = hash.GetStringValue(Core2.ResourceKeys.PriceKey());

                            // This is an exact string comparison, not a numeric one, so only the
                            // EmptyValue and ZeroValue texts count as default. For example, in a
                            // list where the first entry carries the ZeroValue text and the second
                            // carries any other text, the method returns true at the second entry
                            // and examines no later entries.
                            if(price != Core2.ResourceKeys.EmptyValue() && price != Core2.ResourceKeys.ZeroValue())
                            {
                                return true;
                            }
                        }
                    }

                    return false;
                }
                return false;
            }
        }

        internal string LaunchPath
        {
            get { return this._LaunchPath; }
            set { this._LaunchPath = value; }
        }

        internal string Arguments
        {
            get { return this._Arguments; }
            set { this._Arguments = value; }
        }

        internal string WorkingDirectory
        {
            get { return this._WorkingDirectory; }
            set { this._WorkingDirectory = value; }
        }

        internal string IconPath
        {
            get { return this._IconPath; }
            set { this._IconPath = value; }
        }

        internal string Version2
        {
            get { return this._Version2; }
            set { this._Version2 = value; }
        }

        internal string Publisher
        {
            get { return this._Publisher; }
            set { this._Publisher = value; }
        }

        internal int Priority
        {
            get { return this._Priority; }
            set { this._Priority = value; }
        }

        internal int Flags2
        {
            get { return this._Flags2; }
            set { this._Flags2 = value; }
        }

        internal string Description
        {
            get { return this._Description; }
            set { this._Description = value; }
        }

        internal string Manufacturer
        {
            get { return this._Manufacturer; }
            set { this._Manufacturer = value; }
        }

        internal string Platform
        {
            get { return this._Platform; }
            set { this._Platform = value; }
        }

        internal string Language
        {
            get { return this._Language; }
            set { this._Language = value; }
        }

        internal string Region
        {
            get { return this._Region; }
            set { this._Region = value; }
        }

        internal string Vendor
        {
            get { return this._Vendor; }
            set { this._Vendor = value; }
        }

        internal string Checksum
        {
            get { return this._Checksum; }
            set { this._Checksum = value; }
        }
        #endregion

        /// <summary>
        /// 给xml数据传入数据
        /// </summary>
        /// <param name="g"></param>
        internal override void ReadData(IGetData g)
        {
            // Inherited fields go through the base model before this class's own keys are read.
            base.ReadData(g);

            // Each key read from here on has a matching SetValue in WriteData under the same key;
            // if a field is added or renamed on only one side, its value is lost on a write
            // followed by a read.
            this.SortOrder = g.GetIntValue(Core2.ResourceKeys.SortOrderKey());
            this.Alias = g.GetStringValue(Core2.ResourceKeys.AliasKey());
            this.Remark = g.GetStringValue(Core2.ResourceKeys.RemarkKey());
            this.Tag = g.GetStringValue(Core2.ResourceKeys.TagKey());
            this.PackageType = g.GetIntValue(Core2.ResourceKeys.PackageTypeKey());
            this.ItemWidth = g.GetIntValue(Core2.ResourceKeys.ItemWidthKey());
            this.ItemHeight = g.GetIntValue(Core2.ResourceKeys.ItemHeightKey());
            this.IconType = g.GetIntValue(Core2.ResourceKeys.IconTypeKey());
            this.Caption = g.GetStringValue(Core2.ResourceKeys.CaptionKey());
            this.Subtitle = g.GetStringValue(Core2.ResourceKeys.SubtitleKey());
            this.ConfigJson = g.GetStringValue(Core2.ResourceKeys.ConfigJsonKey());

            this.LaunchPath = g.GetStringValue(Core2.ResourceKeys.LaunchPathKey());
            this.Arguments = g.GetStringValue(Core2.ResourceKeys.ArgumentsKey());
            this.WorkingDirectory = g.GetStringValue(Core2.ResourceKeys.WorkingDirectoryKey());
            this.IconPath = g.GetStringValue(Core2.ResourceKeys.IconPathKey());
            // The Version2 and Flags2 properties use VersionKey and FlagsKey, the same keys
            // WriteData uses for them.
            this.Version2 = g.GetStringValue(Core2.ResourceKeys.VersionKey());
            this.Publisher = g.GetStringValue(Core2.ResourceKeys.PublisherKey());
            this.Priority = g.GetIntValue(Core2.ResourceKeys.PriorityKey());
            this.Flags2 = g.GetIntValue(Core2.ResourceKeys.FlagsKey());
            this.Description = g.GetStringValue(Core2.ResourceKeys.DescriptionKey());
            this.Manufacturer = g.GetStringValue(Core2.ResourceKeys.ManufacturerKey());
            this.Platform = g.GetStringValue(Core2.ResourceKeys.PlatformKey());
            this.Language = g.GetStringValue(Core2.ResourceKeys.LanguageKey());
            this.Region = g.GetStringValue(Core2.ResourceKeys.RegionKey());
            this.Vendor = g.GetStringValue(Core2.ResourceKeys.VendorKey());
            this.Checksum = g.GetStringValue(Core2.ResourceKeys.ChecksumKey());
        }
        /// <summary>
        /// 把数据传入xml数据
        /// </summary>
        /// <param name="s"></param>
        internal override void WriteData(ISetData s)
        {
            // Base fields are written first, as in ReadData.
            base.WriteData(s);

            // Same keys in the same order as ReadData, so each value written here is the one
            // ReadData reads back under that key.
            s.SetValue(Core2.ResourceKeys.SortOrderKey(), this.SortOrder);
            s.SetValue(Core2.ResourceKeys.AliasKey(), this.Alias);
            s.SetValue(Core2.ResourceKeys.RemarkKey(), this.Remark);
            s.SetValue(Core2.ResourceKeys.TagKey(), this.Tag);
            s.SetValue(Core2.ResourceKeys.PackageTypeKey(), this.PackageType);
            s.SetValue(Core2.ResourceKeys.ItemWidthKey(), this.ItemWidth);
            s.SetValue(Core2.ResourceKeys.ItemHeightKey(), this.ItemHeight);
            s.SetValue(Core2.ResourceKeys.IconTypeKey(), this.IconType);
            s.SetValue(Core2.ResourceKeys.CaptionKey(), this.Caption);
            s.SetValue(Core2.ResourceKeys.SubtitleKey(), this.Subtitle);
            s.SetValue(Core2.ResourceKeys.ConfigJsonKey(), this.ConfigJson);
            s.SetValue(Core2.ResourceKeys.LaunchPathKey(), this.LaunchPath);
            s.SetValue(Core2.ResourceKeys.ArgumentsKey(), this.Arguments);
            s.SetValue(Core2.ResourceKeys.WorkingDirectoryKey(), this.WorkingDirectory);
            s.SetValue(Core2.ResourceKeys.IconPathKey(), this.IconPath);
            s.SetValue(Core2.ResourceKeys.VersionKey(), this.Version2);
            s.SetValue(Core2.ResourceKeys.PublisherKey(), this.Publisher);
            s.SetValue(Core2.ResourceKeys.PriorityKey(), this.Priority);
            s.SetValue(Core2.ResourceKeys.FlagsKey(), this.Flags2);
            s.SetValue(Core2.ResourceKeys.DescriptionKey(), this.Description);
            s.SetValue(Core2.ResourceKeys.ManufacturerKey(), this.Manufacturer);
            s.SetValue(Core2.ResourceKeys.PlatformKey(), this.Platform);
            s.SetValue(Core2.ResourceKeys.LanguageKey(), this.Language);
            s.SetValue(Core2.ResourceKeys.RegionKey(), this.Region);
            s.SetValue(Core2.ResourceKeys.VendorKey(), this.Vendor);
            s.SetValue(Core2.ResourceKeys.ChecksumKey(), this.Checksum);
        }

        /// <summary>
        /// Turns a package code into a label. A null or empty code gives NoPackageText without
        /// searching the list. A found package gives Alias, then NameSeparator, then the inherited
        /// Name. A code with no match gives UnknownPackageText. For example, for a package whose
        /// SerialNo equals packageNO, the result is its alias text, the separator text and its name
        /// text joined together.
        /// </summary>
        internal static string BuildDisplayName(List<SysAppPackage> packageList, string packageNO)
        {
            // Because this check comes before the search, an empty code never matches a package
            // whose SerialNo is also empty.
            if (string.IsNullOrEmpty(packageNO))
            {
                return Core2.ResourceKeys.NoPackageText();
            }

            SysAppPackage package = FindByCode(packageList, packageNO);

            if (package != null)
            {
                // Concatenating a null Alias or Name yields empty text in C#, so the separator
                // still appears in the result.
                return package.Alias + Core2.ResourceKeys.NameSeparator() + package.Name;
            }

            return Core2.ResourceKeys.UnknownPackageText();
        }

        /// <summary>
        /// Scans the list in order and returns the first package whose SerialNo equals packageNO by
        /// ordinal string equality, or null when none does. If codes repeat, the earliest package
        /// in list order wins. A null list throws NullReferenceException at the foreach.
        /// </summary>
        internal static SysAppPackage FindByCode(List<SysAppPackage> packageList, string packageNO)
        {
            foreach(SysAppPackage package in packageList)
            {
                if(package.SerialNo == packageNO)
                {
                    return package;
                }
            }

            return null;
        }

        [System.Xml.Serialization.XmlAttribute()]
        internal string Tag
        {
            get { return this._Tag; }
            set { this._Tag = value; }
        }
    }
}
