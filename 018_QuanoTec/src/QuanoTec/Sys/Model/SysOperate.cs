/*
 * Holds one configurable operation and converts it to and from a key/value record. ReadData first
 * lets the base class read its own data, then pulls every field of this class and several
 * inherited ones through IGetData; WriteData pushes the same fields through ISetData under the
 * same Core2.ResourceKeys keys and in the same order. Most property setters and SetCode normalize
 * strings through Storage.TextHelper.TrimOrNull, while the later Get/Set string pairs store values
 * unchanged. Enum fields change during ReadData only when the base TryReadEnum succeeds.
 * BindOrAlias, IsExport, IsImport and ActionName derive values from these fields, and Exists
 * searches a list by Name.
 */
using System;
using System.Collections.Generic;

namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 操作
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlRoot(nameof(SysOperate))]
    public class SysOperate : SysCommonOperate
    {
        /// <summary>
        /// 显示名称
        /// </summary>
        private string displayName;

        /// <summary>
        /// DisplayName is public, so XmlSerializer writes it as an attribute on the SysOperate
        /// root. It is also carried by ReadData/WriteData under its own key, so both paths must
        /// agree when it changes.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]

        public string DisplayName
        {
            get
            {
                return this.displayName;
            }
            set
            {
                // Every value passes through TrimOrNull, so the getter returns the normalized form
                // rather than the raw input; the other property setters in this class that call
                // TrimOrNull behave the same way.
                this.displayName = Storage.TextHelper.TrimOrNull(value);
            }
        }

        /// <summary>
        /// Prefers the inherited Content and falls back to DisplayName. Content "x" gives "x";
        /// Content null or "" with DisplayName "Save" gives "Save"; if both are empty the result is
        /// whatever DisplayName holds, which can be null.
        /// </summary>
        public string BindOrAlias
        {
            get
            {
                if (!string.IsNullOrEmpty(this.Content))
                {
                    return this.Content;
                }
                return this.DisplayName;
            }
        }

        /// <summary>
        /// 操作卡片
        /// </summary>
        private string cardNo;

        /// <summary>
        /// XmlSerializer only serializes public members, so on this internal property the attribute
        /// does not put CardNo into XML output. Its value travels through ReadData/WriteData
        /// instead, and the same holds for every internal attributed property below.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        internal string CardNo
        {
            get
            {
                return this.cardNo;
            }
            set
            {
                this.cardNo = Storage.TextHelper.TrimOrNull(value);
            }
        }

        /// <summary>
        /// 操作页面类型
        /// </summary>
        private OpPageType pageType;

        /// <summary>
        /// No normalization here. ReadData assigns this only when TryReadEnum returns true, so a
        /// fresh instance keeps the enum's zero value when that read fails.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        internal OpPageType PageType
        {
            get
            {
                return this.pageType;
            }
            set
            {
                this.pageType = value;
            }
        }

        /// <summary>
        /// 操作类型
        /// </summary>
        private OpType opKind;

        [System.Xml.Serialization.XmlAttribute()]
        internal OpType OpKind
        {
            get
            {
                return this.opKind;
            }
            set
            {
                this.opKind = value;
            }
        }

        /// <summary>
        /// 操作覆盖类型
        /// </summary>
        private OpOverideType overrideType;

        /// <summary>
        /// IsExport and IsImport consult Override; only when it equals Inner does the inner type
        /// affect their result.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        internal OpOverideType Override
        {
            get
            {
                return this.overrideType;
            }
            set
            {
                this.overrideType = value;
            }
        }

        /// <summary>
        /// 自定义菜单地址
        /// </summary>
        private string group2;

        [System.Xml.Serialization.XmlAttribute()]
        internal string Group2
        {
            get
            {
                return this.group2;
            }
            set
            {
                this.group2 = Storage.TextHelper.TrimOrNull(value);
            }
        }

        /// <summary>
        /// 子页面
        /// </summary>
        private string remark5;

        [System.Xml.Serialization.XmlAttribute()]
        internal string Remark5
        {
            get
            {
                return this.remark5;
            }
            set
            {
                this.remark5 = Storage.TextHelper.TrimOrNull(value);
            }
        }

        /// <summary>
        /// 执行编号
        /// </summary>
        private string url;

        [System.Xml.Serialization.XmlAttribute()]
        internal string Url
        {
            get
            {
                return this.url;
            }
            set
            {
                this.url = Storage.TextHelper.TrimOrNull(value);
            }
        }

        /// <summary>
        /// 按钮类别
        /// </summary>
        private string icon2;

        [System.Xml.Serialization.XmlAttribute()]
        internal string Icon2
        {
            get
            {
                return this.icon2;
            }
            set
            {
                this.icon2 = Storage.TextHelper.TrimOrNull(value);
            }
        }

        /// <summary>
        /// 按钮样式
        /// </summary>
        private string shortcut;

        [System.Xml.Serialization.XmlAttribute()]
        internal string Shortcut
        {
            get
            {
                return this.shortcut;
            }
            set
            {
                this.shortcut = Storage.TextHelper.TrimOrNull(value);
            }
        }

        /// <summary>
        /// 按钮图标
        /// </summary>
        private string hint3;

        [System.Xml.Serialization.XmlAttribute()]
        internal string Hint3
        {
            get
            {
                return this.hint3;
            }
            set
            {
                this.hint3 = Storage.TextHelper.TrimOrNull(value);
            }
        }

        /// <summary>
        /// 按钮顺序
        /// </summary>
        private string tag;

        [System.Xml.Serialization.XmlAttribute()]
        internal string Tag
        {
            get
            {
                return this.tag;
            }
            set
            {
                this.tag = Storage.TextHelper.TrimOrNull(value);
            }
        }

        /// <summary>
        /// Code sits behind Get/Set methods rather than a property, so XmlSerializer never sees it.
        /// SetCode still trims through TrimOrNull, unlike most of the Get/Set string pairs further
        /// down.
        /// </summary>
        private string code;
        internal string GetCode()
        {
            return this.code;
        }
        internal void SetCode(string value)
        {
            this.code = Storage.TextHelper.TrimOrNull(value);
        }

        /// <summary>
        /// The inner type is read back only by IsExport/IsImport (together with Override) and by
        /// WriteData.
        /// </summary>
        private OpInnerType innerType;
        internal OpInnerType GetInnerType()
        {
            return this.innerType;
        }
        internal void SetInnerType(OpInnerType value)
        {
            this.innerType = value;
        }

        private DataChangeType changeType;
        internal DataChangeType GetChangeType()
        {
            return this.changeType;
        }
        internal void SetChangeType(DataChangeType value)
        {
            this.changeType = value;
        }

        /// <summary>
        /// ReadData fills this and the other int fields from GetIntValue unconditionally. Whatever
        /// GetIntValue returns for a key therefore replaces the current value, with no fallback to
        /// the previous one.
        /// </summary>
        private int sortOrder;
        internal int GetSortOrder()
        {
            return this.sortOrder;
        }
        internal void SetSortOrder(int value)
        {
            this.sortOrder = value;
        }

        private int level;
        internal int GetLevel()
        {
            return this.level;
        }
        internal void SetLevel(int value)
        {
            this.level = value;
        }

        private int width;
        internal int GetWidth()
        {
            return this.width;
        }
        internal void SetWidth(int value)
        {
            this.width = value;
        }

        private int height;
        internal int GetHeight()
        {
            return this.height;
        }
        internal void SetHeight(int value)
        {
            this.height = value;
        }

        private int flags;
        internal int GetFlags()
        {
            return this.flags;
        }
        internal void SetFlags(int value)
        {
            this.flags = value;
        }

        /// <summary>
        /// From this field on, the Set methods store the string exactly as given, without
        /// TrimOrNull. Surrounding whitespace and empty strings are kept, and WriteData writes them
        /// back unchanged.
        /// </summary>
        private string script;
        internal string GetScript()
        {
            return this.script;
        }
        internal void SetScript(string value)
        {
            this.script = value;
        }

        private string template;
        internal string GetTemplate()
        {
            return this.template;
        }
        internal void SetTemplate(string value)
        {
            this.template = value;
        }

        private string layout;
        internal string GetLayout()
        {
            return this.layout;
        }
        internal void SetLayout(string value)
        {
            this.layout = value;
        }

        private string header;
        internal string GetHeader()
        {
            return this.header;
        }
        internal void SetHeader(string value)
        {
            this.header = value;
        }

        private string footer;
        internal string GetFooter()
        {
            return this.footer;
        }
        internal void SetFooter(string value)
        {
            this.footer = value;
        }

        private string color;
        internal string GetColor()
        {
            return this.color;
        }
        internal void SetColor(string value)
        {
            this.color = value;
        }

        private string style;
        internal string GetStyle()
        {
            return this.style;
        }
        internal void SetStyle(string value)
        {
            this.style = value;
        }

        private string format;
        internal string GetFormat()
        {
            return this.format;
        }
        internal void SetFormat(string value)
        {
            this.format = value;
        }

        private string prefix;
        internal string GetPrefix()
        {
            return this.prefix;
        }
        internal void SetPrefix(string value)
        {
            this.prefix = value;
        }

        private string suffix;
        internal string GetSuffix()
        {
            return this.suffix;
        }
        internal void SetSuffix(string value)
        {
            this.suffix = value;
        }

        private string scope;
        internal string GetScope()
        {
            return this.scope;
        }
        internal void SetScope(string value)
        {
            this.scope = value;
        }

        private string filter;
        internal string GetFilter()
        {
            return this.filter;
        }
        internal void SetFilter(string value)
        {
            this.filter = value;
        }

        private string sourceKey;
        internal string GetSourceKey()
        {
            return this.sourceKey;
        }
        internal void SetSourceKey(string value)
        {
            this.sourceKey = value;
        }

        private string targetKey;
        internal string GetTargetKey()
        {
            return this.targetKey;
        }
        internal void SetTargetKey(string value)
        {
            this.targetKey = value;
        }

        private int position;
        internal int GetPosition()
        {
            return this.position;
        }
        internal void SetPosition(int value)
        {
            this.position = value;
        }

        private string note;
        internal string GetNote()
        {
            return this.note;
        }
        internal void SetNote(string value)
        {
            this.note = value;
        }

        private string memo;
        internal string GetMemo()
        {
            return this.memo;
        }
        internal void SetMemo(string value)
        {
            this.memo = value;
        }

        private int weight;
        internal int GetWeight()
        {
            return this.weight;
        }
        internal void SetWeight(int value)
        {
            this.weight = value;
        }

        private string alias;
        internal string GetAlias()
        {
            return this.alias;
        }
        internal void SetAlias(string value)
        {
            this.alias = value;
        }

        private string path;
        internal string GetPath()
        {
            return this.path;
        }
        internal void SetPath(string value)
        {
            this.path = value;
        }

        private string title;
        internal string GetTitle()
        {
            return this.title;
        }
        internal void SetTitle(string value)
        {
            this.title = value;
        }

        /// <summary>
        /// This private caption is separate from the inherited Caption property that ReadData also
        /// assigns. GetCaption/SetCaption uses its own key, so the two values never overwrite each
        /// other.
        /// </summary>
        private string caption;
        internal string GetCaption()
        {
            return this.caption;
        }
        internal void SetCaption(string value)
        {
            this.caption = value;
        }

        /// <summary>
        /// Calls base.ReadData first, then assigns every field of this class plus inherited members
        /// such as ClassName, ClickHandler, Href, Target, ConfirmMessage, Hint, Tooltip, ImageUrl,
        /// Label, Caption, Index and Route2. Because those inherited members are set after the base
        /// call, the values read here are the ones that remain. Each value goes through its
        /// property or Set method, so TrimOrNull applies only where that setter uses it.
        /// </summary>
        internal override void ReadData(com.jalvanix.ixritec.appcom.common.framework.IGetData data)
        {
            base.ReadData(data);
            // SetCode is used instead of direct field access so the value is normalized by
            // TrimOrNull.
            this.SetCode(data.GetStringValue(Core2.ResourceKeys.bjbw()));
            this.DisplayName = data.GetStringValue(Core2.ResourceKeys.asmu());
            this.CardNo = data.GetStringValue(Core2.ResourceKeys.bsff());
            // The enum is read into a local through out, and the property is written only on
            // success; on failure PageType keeps its prior value. OpKind, Override, the inner type
            // and the change type follow the same pattern.
            OpPageType pageValue;
            if (base.TryReadEnum<OpPageType>(data, Core2.ResourceKeys.bjbx(), out pageValue))
            {
                this.PageType = pageValue;
            }
            OpType kindValue;
            if (base.TryReadEnum<OpType>(data, Core2.ResourceKeys.bqgw(), out kindValue))
            {
                this.OpKind = kindValue;
            }
            OpOverideType overrideValue;
            if (base.TryReadEnum<OpOverideType>(data, Core2.ResourceKeys.bsfg(), out overrideValue))
            {
                this.Override = overrideValue;
            }
            this.Group2 = data.GetStringValue(Core2.ResourceKeys.bjdk());
            this.Remark5 = data.GetStringValue(Core2.ResourceKeys.betj());
            this.Url = data.GetStringValue(Core2.ResourceKeys.bsfh());
            // These inherited presentation fields are filled here after the base read. WriteData
            // writes them under the same keys, so a read/write round trip preserves them.
            base.ClassName = data.GetStringValue(Core2.ResourceKeys.bqgu());
            base.ClickHandler = data.GetStringValue(Core2.ResourceKeys.bqgv());
            base.Href = data.GetStringValue(Core2.ResourceKeys.bqth());
            base.Target = data.GetStringValue(Core2.ResourceKeys.bqti());
            base.ConfirmMessage = data.GetStringValue(Core2.ResourceKeys.bqvo());
            base.Hint = data.GetStringValue(Core2.ResourceKeys.bqvp());
            this.Icon2 = data.GetStringValue(Core2.ResourceKeys.bsfi());
            base.Tooltip = data.GetStringValue(Core2.ResourceKeys.asni());
            base.ImageUrl = data.GetStringValue(Core2.ResourceKeys.asmw());
            this.Shortcut = data.GetStringValue(Core2.ResourceKeys.bsfj());
            this.Hint3 = data.GetStringValue(Core2.ResourceKeys.bquz());
            this.Tag = data.GetStringValue(Core2.ResourceKeys.bbwo());
            this.Route2 = data.GetStringValue(Core2.ResourceKeys.bsfk());
            // Index is inherited and read as an int; it shares the unconditional GetIntValue
            // behaviour of the int fields.
            this.Index = data.GetIntValue(Core2.ResourceKeys.bjcg());
            OpInnerType innerValue;
            if (base.TryReadEnum<OpInnerType>(data, Core2.ResourceKeys.bqgb(), out innerValue))
            {
                this.SetInnerType(innerValue);
            }
            DataChangeType changeValue;
            if (base.TryReadEnum<DataChangeType>(data, Core2.ResourceKeys.bjcw(), out changeValue))
            {
                this.SetChangeType(changeValue);
            }
            // From here down, the raw Get/Set members are filled in the same sequence WriteData
            // uses from its matching line, which keeps the two methods easy to compare.
            this.SetSortOrder(data.GetIntValue(Core2.ResourceKeys.bqgc()));
            this.SetLevel(data.GetIntValue(Core2.ResourceKeys.bqgd()));
            this.SetWidth(data.GetIntValue(Core2.ResourceKeys.bqge()));
            this.SetHeight(data.GetIntValue(Core2.ResourceKeys.bqgf()));
            this.SetFlags(data.GetIntValue(Core2.ResourceKeys.bqgg()));
            this.SetScript(data.GetStringValue(Core2.ResourceKeys.bjcj()));
            this.SetTemplate(data.GetStringValue(Core2.ResourceKeys.bqgh()));
            this.SetLayout(data.GetStringValue(Core2.ResourceKeys.bqgi()));
            this.SetHeader(data.GetStringValue(Core2.ResourceKeys.bqgj()));
            this.SetFooter(data.GetStringValue(Core2.ResourceKeys.bqgk()));
            this.SetColor(data.GetStringValue(Core2.ResourceKeys.bqgl()));
            this.SetStyle(data.GetStringValue(Core2.ResourceKeys.bqgm()));
            this.SetFormat(data.GetStringValue(Core2.ResourceKeys.bqgn()));
            this.SetPrefix(data.GetStringValue(Core2.ResourceKeys.bqgo()));
            this.SetSuffix(data.GetStringValue(Core2.ResourceKeys.bqgp()));
            this.SetScope(data.GetStringValue(Core2.ResourceKeys.bqgq()));
            this.SetFilter(data.GetStringValue(Core2.ResourceKeys.bqgr()));
            // Label is inherited and read between the filter and the source key. WriteData writes
            // it at the same position, under the same key.
            this.Label = data.GetStringValue(Core2.ResourceKeys.asmv());
            this.SetSourceKey(data.GetStringValue(Core2.ResourceKeys.bqos()));
            this.SetTargetKey(data.GetStringValue(Core2.ResourceKeys.bqot()));
            this.Caption = data.GetStringValue(Core2.ResourceKeys.bqou());
            this.SetPosition(data.GetIntValue(Core2.ResourceKeys.bjbq()));
            this.SetNote(data.GetStringValue(Core2.ResourceKeys.bjbs()));
            this.SetMemo(data.GetStringValue(Core2.ResourceKeys.bjbu()));
            this.SetWeight(data.GetIntValue(Core2.ResourceKeys.bqqw()));
            this.SetAlias(data.GetStringValue(Core2.ResourceKeys.andb()));
            this.SetPath(data.GetStringValue(Core2.ResourceKeys.bqqx()));
            this.SetTitle(data.GetStringValue(Core2.ResourceKeys.bjce()));
            this.SetCaption(data.GetStringValue(Core2.ResourceKeys.bqqy()));
        }

        /// <summary>
        /// Mirrors ReadData key for key and in the same order, after base.WriteData. A new field
        /// needs a matching entry in both methods, using the same ResourceKeys call; otherwise it
        /// is written but never read back, or the reverse. Enums go through base.WriteEnum, the
        /// counterpart of TryReadEnum.
        /// </summary>
        internal override void WriteData(com.jalvanix.ixritec.appcom.common.framework.ISetData data)
        {
            base.WriteData(data);
            data.SetValue(Core2.ResourceKeys.bjbw(), this.GetCode());
            data.SetValue(Core2.ResourceKeys.asmu(), this.DisplayName);
            data.SetValue(Core2.ResourceKeys.bsff(), this.CardNo);
            base.WriteEnum(data, Core2.ResourceKeys.bjbx(), this.PageType);
            base.WriteEnum(data, Core2.ResourceKeys.bqgw(), this.OpKind);
            base.WriteEnum(data, Core2.ResourceKeys.bsfg(), this.Override);
            data.SetValue(Core2.ResourceKeys.bjdk(), this.Group2);
            data.SetValue(Core2.ResourceKeys.betj(), this.Remark5);
            data.SetValue(Core2.ResourceKeys.bsfh(), this.Url);
            data.SetValue(Core2.ResourceKeys.bqgu(), base.ClassName);
            data.SetValue(Core2.ResourceKeys.bqgv(), base.ClickHandler);
            data.SetValue(Core2.ResourceKeys.bqth(), base.Href);
            data.SetValue(Core2.ResourceKeys.bqti(), base.Target);
            data.SetValue(Core2.ResourceKeys.bqvo(), base.ConfirmMessage);
            data.SetValue(Core2.ResourceKeys.bqvp(), base.Hint);
            data.SetValue(Core2.ResourceKeys.bsfi(), this.Icon2);
            data.SetValue(Core2.ResourceKeys.asni(), base.Tooltip);
            data.SetValue(Core2.ResourceKeys.asmw(), base.ImageUrl);
            data.SetValue(Core2.ResourceKeys.bsfj(), this.Shortcut);
            data.SetValue(Core2.ResourceKeys.bquz(), this.Hint3);
            data.SetValue(Core2.ResourceKeys.bbwo(), this.Tag);
            data.SetValue(Core2.ResourceKeys.bsfk(), this.Route2);
            // The inherited Index is written as an int, matching the GetIntValue read in ReadData.
            data.SetValue(Core2.ResourceKeys.bjcg(), this.Index);
            base.WriteEnum(data, Core2.ResourceKeys.bqgb(), this.GetInnerType());
            base.WriteEnum(data, Core2.ResourceKeys.bjcw(), this.GetChangeType());
            data.SetValue(Core2.ResourceKeys.bqgc(), this.GetSortOrder());
            data.SetValue(Core2.ResourceKeys.bqgd(), this.GetLevel());
            data.SetValue(Core2.ResourceKeys.bqge(), this.GetWidth());
            data.SetValue(Core2.ResourceKeys.bqgf(), this.GetHeight());
            data.SetValue(Core2.ResourceKeys.bqgg(), this.GetFlags());
            data.SetValue(Core2.ResourceKeys.bjcj(), this.GetScript());
            data.SetValue(Core2.ResourceKeys.bqgh(), this.GetTemplate());
            data.SetValue(Core2.ResourceKeys.bqgi(), this.GetLayout());
            data.SetValue(Core2.ResourceKeys.bqgj(), this.GetHeader());
            data.SetValue(Core2.ResourceKeys.bqgk(), this.GetFooter());
            data.SetValue(Core2.ResourceKeys.bqgl(), this.GetColor());
            data.SetValue(Core2.ResourceKeys.bqgm(), this.GetStyle());
            data.SetValue(Core2.ResourceKeys.bqgn(), this.GetFormat());
            data.SetValue(Core2.ResourceKeys.bqgo(), this.GetPrefix());
            data.SetValue(Core2.ResourceKeys.bqgp(), this.GetSuffix());
            data.SetValue(Core2.ResourceKeys.bqgq(), this.GetScope());
            data.SetValue(Core2.ResourceKeys.bqgr(), this.GetFilter());
            data.SetValue(Core2.ResourceKeys.asmv(), this.Label);
            data.SetValue(Core2.ResourceKeys.bqos(), this.GetSourceKey());
            data.SetValue(Core2.ResourceKeys.bqot(), this.GetTargetKey());
            data.SetValue(Core2.ResourceKeys.bqou(), this.Caption);
            data.SetValue(Core2.ResourceKeys.bjbq(), this.GetPosition());
            data.SetValue(Core2.ResourceKeys.bjbs(), this.GetNote());
            data.SetValue(Core2.ResourceKeys.bjbu(), this.GetMemo());
            data.SetValue(Core2.ResourceKeys.bqqw(), this.GetWeight());
            data.SetValue(Core2.ResourceKeys.andb(), this.GetAlias());
            data.SetValue(Core2.ResourceKeys.bqqx(), this.GetPath());
            data.SetValue(Core2.ResourceKeys.bjce(), this.GetTitle());
            data.SetValue(Core2.ResourceKeys.bqqy(), this.GetCaption());
        }

        /// <summary>
        /// Linear scan comparing Name with string ==, which is ordinal and case-sensitive, so
        /// "Save" does not match "save". A null or empty list returns false without iterating, and
        /// a null name matches an item whose Name is null. The first match returns at once, so
        /// duplicate names do not change the result.
        /// </summary>
        internal static bool Exists(List<SysOperate> list, string name)
        {
            if (list != null && list.Count > 0)
            {
                foreach (var item in list)
                {
                    if (item.Name == name)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// 按钮组合
        /// </summary>
        private string route2;

        /// <summary>
        /// Route2 follows the same TrimOrNull rule as the other string properties. ReadData and
        /// WriteData handle it in the middle of their sequences, just after Tag.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        internal string Route2
        {
            get
            {
                return this.route2;
            }
            set
            {
                this.route2 = Storage.TextHelper.TrimOrNull(value);
            }
        }

        /// <summary>
        /// 判断是否表示为导出
        /// </summary>
        public bool IsExport
        {
            get
            {
                // True only when Override is Inner and the inner type is Export. With any other
                // Override, the inner type is ignored.
                return this.Override == OpOverideType.Inner && this.GetInnerType() == OpInnerType.Export;
            }
        }

        /// <summary>
        /// 判断是否表示为导入
        /// </summary>
        public bool IsImport
        {
            get
            {
                // Uses the same Override gate as IsExport. Because the inner type holds one value,
                // IsExport and IsImport can never both be true.
                return this.Override == OpOverideType.Inner && this.GetInnerType() == OpInnerType.Import;
            }
        }

        /// <summary>
        /// 生成Action后缀
        /// </summary>
        public string ActionName
        {
            get
            {
                // Lower-cases Name with ToLower, which uses the current culture, and appends the
                // fixed text from ResourceKeys.befa(). For Name "Save" the result starts with
                // "save". A null Name throws NullReferenceException here.
                return this.Name.ToLower() + Core2.ResourceKeys.befa();
            }
        }
    }
}
