/*
 * Holds one menu entry with its display and navigation settings and its own list of child entries,
 * so entries form a tree. ReadData and WriteData move the entry's stored values to and from
 * IGetData/ISetData under ResourceKeys keys, after the PackageRemarkModelBase part, with the three
 * enum settings going through TryReadEnum and WriteEnum. Children, the enabled flag and the level
 * are held only in memory: no XML attribute and no ReadData/WriteData key carries them, so callers
 * must set them after loading. CheckTitleMatch tests a module string against the Tag of this entry
 * or of its direct children.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Collections.Generic;
using com.jalvanix.ixritec.appcom.common.framework;
using Newtonsoft.Json;
using com.jalvanix.ixritec.appcom.common.util;
using Storage;
using ResourceKeys = Core2.ResourceKeys;

namespace QuanoTec.Sys.Model
{
	//菜单
    [Serializable]
    [XmlRoot("SysMenu")]
    public class SysMenu : PackageRemarkModelBase
	{
        // 菜单目标状态：Default 为默认（0）
        public enum SysMenuActiveStatus
        {
            Default
        }

        /// <summary>
        /// _Enabled, _Level and _Weight have no public property, only internal Get/Set methods, so
        /// XmlSerializer leaves them out; of the three, only _Weight is persisted by
        /// ReadData/WriteData.
        /// </summary>
        private string _Path;
        private bool _Enabled;
        private string _Target;
        private int _Level;
        private string _Route;
        private string _Css;
        private MenuTargetLayout _TargetLayout;
        private MenuTargetType _TargetType;
        private IconImageType _IconType;
        private string _Tag;
        private string _Code;
        private string _Title;
        private string _Url;
        private int _Order;
        private int _Weight;
        private string _Description;
        [XmlAttribute]
        public string Code
        {
            get { return _Code; }
            set { _Code = value; }
        }
        [XmlAttribute]
        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }
        [XmlAttribute]
        public string Url
        {
            get { return _Url; }
            set { _Url = value; }
        }
        [XmlAttribute]
        public int Order
        {
            get { return _Order; }
            set { _Order = value; }
        }

        /// <summary>
        /// Starts as an empty list, so GetChildren is non-null on a new entry until SetChildren
        /// passes null; as a private field it is not written by XmlSerializer.
        /// </summary>
        private List<SysMenu> _SubMenuInfoList = new List<SysMenu>();

        internal List<SysMenu> GetChildren()
        {
            return _SubMenuInfoList;
        }

        internal void SetChildren(List<SysMenu> children)
        {
            // Keeps the caller's list reference, so later changes to that list show through
            // GetChildren.
            _SubMenuInfoList = children;
        }

        [XmlAttribute]
        public string Path
		{
            get { return _Path; }
            set { _Path = value; }
		}

        internal bool GetEnabled()
        {
            return _Enabled;
        }

        internal void SetEnabled(bool enabled)
        {
            _Enabled = enabled;
        }

        [XmlAttribute]
        public string Target
        {
            get { return _Target; }
            set { _Target = value; }
        }

        internal int GetLevel()
        {
            return _Level;
        }

        internal void SetLevel(int level)
        {
            _Level = level;
        }

        [XmlAttribute]
        public string Route
        {
            get { return _Route; }
            // Route and Css pass every assigned value, including the one from ReadData, through
            // TextHelper.TrimOrNull before storing it.
            set { _Route = TextHelper.TrimOrNull(value); }
        }

        [XmlAttribute]
        public string Css
        {
            get { return _Css; }
            set { _Css = TextHelper.TrimOrNull(value); }
        }

        [XmlElement("TargetLayout")]
        public MenuTargetLayout TargetLayout
        {
            get { return _TargetLayout; }
            set { _TargetLayout = value; }
        }

        [XmlElement("TargetType")]
        public MenuTargetType TargetType
        {
            get { return _TargetType; }
            set { _TargetType = value; }
        }

        [XmlElement("IconType")]
        public IconImageType IconType
        {
            get { return _IconType; }
            set { _IconType = value; }
        }

        [XmlAttribute]
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        [XmlAttribute]
        public string Tag
        {
            get { return _Tag; }
            set { _Tag = value; }
        }

        /// <summary>
        /// Returns ResourceKeys.bvdb() when postModule is an ordinal, case-sensitive substring of a
        /// Tag, else ResourceKeys.ahpr(). tokenType 1 checks each direct child's Tag and stops at
        /// the first hit; tokenType 2 checks this entry's Tag; other values give ahpr(). Example:
        /// tokenType 1, child Tag "sys,report": "report" gives bvdb(), "Report" gives ahpr().
        /// </summary>
        internal string CheckTitleMatch(string postModule, int tokenType)
        {
            // Without this check an empty string would match every non-null Tag, since
            // Contains("") is true.
            if (string.IsNullOrEmpty(postModule))
            {
                return ResourceKeys.ahpr();
            }
            if (tokenType == 1 && GetChildren() != null)
            {
                foreach (SysMenu m in GetChildren())
                {
                    if ((m.Tag != null &&
                        m.Tag.Contains(postModule)))
                    {
                        return ResourceKeys.bvdb();
                    }
                }
            }
            else if (tokenType == 2)
            {
                if (Tag != null &&
                    Tag.Contains(postModule))
                {
                    return ResourceKeys.bvdb();
                }
            }
            return ResourceKeys.ahpr();
        }

        internal int GetWeight()
        {
            return _Weight;
        }

        internal void SetWeight(int weight)
        {
            _Weight = weight;
        }

        /// <summary>
        /// Each enum is assigned only when TryReadEnum succeeds, so a missing value leaves the
        /// property as it was (the enum default on a new object).
        /// </summary>
        internal override void ReadData(IGetData pGetData)
        {
            base.ReadData(pGetData);
            this.Code = pGetData.GetStringValue(ResourceKeys.aqkj());
            this.Title = pGetData.GetStringValue(ResourceKeys.buzc());
            this.Url = pGetData.GetStringValue(ResourceKeys.buzd());
            this.Order = pGetData.GetIntValue(ResourceKeys.bvcw());
            this.Path = pGetData.GetStringValue(ResourceKeys.aqqv());
            this.Target = pGetData.GetStringValue(ResourceKeys.bvcx());
            this.Route = pGetData.GetStringValue(ResourceKeys.bjbw());
            this.Css = pGetData.GetStringValue(ResourceKeys.bvcy());
            this.Tag = pGetData.GetStringValue(ResourceKeys.bvcz());
            this.Description = pGetData.GetStringValue(ResourceKeys.bqjw());
            if (TryReadEnum(pGetData, ResourceKeys.asmx(), out IconImageType bindItemVal))
            {
                this.IconType = bindItemVal;
            }
            if (TryReadEnum(pGetData, ResourceKeys.bvda(), out MenuTargetLayout barItemVal))
            {
                this.TargetLayout = barItemVal;
            }
            if (TryReadEnum(pGetData, ResourceKeys.bjck(), out MenuTargetType textItemVal))
            {
                this.TargetType = textItemVal;
            }
            SetWeight(pGetData.GetIntValue(ResourceKeys.bmws()));
        }

        /// <summary>
        /// Uses the same keys ReadData reads, so Route and Css go through TrimOrNull again when the
        /// values are read back.
        /// </summary>
        internal override void WriteData(ISetData pSetData)
        {
            base.WriteData(pSetData);
            pSetData.SetValue(ResourceKeys.aqkj(), this.Code);
            pSetData.SetValue(ResourceKeys.buzc(), this.Title);
            pSetData.SetValue(ResourceKeys.buzd(), this.Url);
            pSetData.SetValue(ResourceKeys.bvcw(), this.Order);
            pSetData.SetValue(ResourceKeys.aqqv(), this.Path);
            pSetData.SetValue(ResourceKeys.bvcx(), this.Target);
            pSetData.SetValue(ResourceKeys.bjbw(), this.Route);
            pSetData.SetValue(ResourceKeys.bvcy(), this.Css);
            pSetData.SetValue(ResourceKeys.bvcz(), this.Tag);
            WriteEnum(pSetData, ResourceKeys.bjck(), this.TargetType);
            WriteEnum(pSetData, ResourceKeys.bvda(), this.TargetLayout);
            WriteEnum(pSetData, ResourceKeys.asmx(), this.IconType);
            pSetData.SetValue(ResourceKeys.bmws(), GetWeight());
            pSetData.SetValue(ResourceKeys.bqjw(), this.Description);
        }
    }
}
