/*
 * Holds the settings for creating an operation tied to a MenuTargetType, and exchanges them with a
 * key/value record. ReadData and WriteData share keys and order, and both call the base
 * implementation first. Property setters and SetCode normalize strings through TrimOrNull, while
 * the script and template Get/Set pairs store values as given. Enum fields change on read only
 * when TryReadEnum succeeds. ToFunctionType turns the target type into a BillFunctionType, and
 * StatusCol, IsTest and TestTag are in-memory members outside that read/write path.
 */
using System;

namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 近似于系统操作建
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlRoot(nameof(SysOperateCreate))]
    public class SysOperateCreate : BasicModelBase
    {
        /// <summary>
        /// 显示名称
        /// </summary>
        private string displayName;
        /// <summary>
        /// DisplayName is the only public attributed property here, so it is the only one of these
        /// attributes XmlSerializer acts on. It is also persisted by ReadData/WriteData.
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
                this.displayName = Storage.TextHelper.TrimOrNull(value);
            }
        }

        /// <summary>
        /// 菜单模块主键
        /// </summary>
        private string code;
        /// <summary>
        /// SetCode trims through TrimOrNull, while the script and template Set methods further down
        /// do not.
        /// </summary>
        internal string GetCode()
        {
            return this.code;
        }
        internal void SetCode(string value)
        {
            this.code = Storage.TextHelper.TrimOrNull(value);
        }

        /// <summary>
        /// 目标类型
        /// </summary>
        private MenuTargetType targetType;
        /// <summary>
        /// Marked as an element rather than an attribute, unlike its neighbours. Being internal, it
        /// is persisted through ReadData/WriteData, where it is read and written last.
        /// </summary>
        [System.Xml.Serialization.XmlElement("TargetType")]
        internal MenuTargetType TargetType
        {
            get
            {
                return this.targetType;
            }
            set
            {
                this.targetType = value;
            }
        }

        /// <summary>
        /// 操作页面类型
        /// </summary>
        private OpPageType pageType;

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
        /// 自定义菜单地址
        /// </summary>
        private string cardNo;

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
        /// 子页面
        /// </summary>
        private string icon;

        [System.Xml.Serialization.XmlAttribute()]
        internal string Icon
        {
            get
            {
                return this.icon;
            }
            set
            {
                this.icon = Storage.TextHelper.TrimOrNull(value);
            }
        }

        /// <summary>
        /// 目标方式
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
        /// 树型关系显示区块
        /// </summary>
        private string hint;

        [System.Xml.Serialization.XmlAttribute()]
        internal string Hint
        {
            get
            {
                return this.hint;
            }
            set
            {
                this.hint = Storage.TextHelper.TrimOrNull(value);
            }
        }

        /// <summary>
        /// 帮助说明文字
        /// </summary>
        private string remark;

        [System.Xml.Serialization.XmlAttribute()]
        internal string Remark
        {
            get
            {
                return this.remark;
            }
            set
            {
                this.remark = Storage.TextHelper.TrimOrNull(value);
            }
        }

        /// <summary>
        /// 状态显示方式
        /// </summary>
        private string group;

        [System.Xml.Serialization.XmlAttribute()]
        internal string Group
        {
            get
            {
                return this.group;
            }
            set
            {
                this.group = Storage.TextHelper.TrimOrNull(value);
            }
        }

        /// <summary>
        /// 状态控制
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
        /// 是否数据操作
        /// </summary>
        private int sortOrder;

        /// <summary>
        /// SortOrder is the only int exposed as a property; level, width and height use Get/Set
        /// methods instead. ReadData fills all four with GetIntValue unconditionally.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        internal int SortOrder
        {
            get
            {
                return this.sortOrder;
            }
            set
            {
                this.sortOrder = value;
            }
        }

        /// <summary>
        /// 是否指定功能
        /// </summary>
        private int level;
        internal int GetLevel()
        {
            return this.level;
        }
        internal void SetLevel(int value)
        {
            this.level = value;
        }

        /// <summary>
        /// 是否公用共享
        /// </summary>
        private int width;
        internal int GetWidth()
        {
            return this.width;
        }
        internal void SetWidth(int value)
        {
            this.width = value;
        }

        /// <summary>
        /// 是否插件
        /// </summary>
        private int height;
        internal int GetHeight()
        {
            return this.height;
        }
        internal void SetHeight(int value)
        {
            this.height = value;
        }

        /// <summary>
        /// 操作码
        /// </summary>
        private string script;
        /// <summary>
        /// Stored exactly as given, with no TrimOrNull, so whitespace and empty strings survive a
        /// round trip. The template pair below behaves the same way.
        /// </summary>
        internal string GetScript()
        {
            return this.script;
        }
        internal void SetScript(string value)
        {
            this.script = value;
        }

        /// <summary>
        /// 业务流程特征id
        /// </summary>
        private string template;
        internal string GetTemplate()
        {
            return this.template;
        }
        internal void SetTemplate(string value)
        {
            this.template = value;
        }

        /// <summary>
        /// Runs base.ReadData first, then reads each field in the same order WriteData writes them,
        /// with the template read between Hint and Remark and the target type last. Only PageType
        /// and TargetType are conditional; every other field is overwritten with whatever the
        /// getter returns.
        /// </summary>
        internal override void ReadData(com.jalvanix.ixritec.appcom.common.framework.IGetData data)
        {
            base.ReadData(data);
            this.SetCode(data.GetStringValue(Core2.ResourceKeys.bjbw()));
            this.DisplayName = data.GetStringValue(Core2.ResourceKeys.asmu());
            OpPageType pageValue;
            if (base.TryReadEnum<OpPageType>(data, Core2.ResourceKeys.bjbx(), out pageValue))
            {
                this.PageType = pageValue;
            }
            // The key for CardNo here differs from the one SysOperate uses for its CardNo. The two
            // classes' records therefore do not line up field for field.
            this.CardNo = data.GetStringValue(Core2.ResourceKeys.bjby());
            this.Icon = data.GetStringValue(Core2.ResourceKeys.bjbz());
            this.Url = data.GetStringValue(Core2.ResourceKeys.bjca());
            this.Hint = data.GetStringValue(Core2.ResourceKeys.awwd());
            this.SetTemplate(data.GetStringValue(Core2.ResourceKeys.bjcb()));
            this.Remark = data.GetStringValue(Core2.ResourceKeys.bjcc());
            this.Group = data.GetStringValue(Core2.ResourceKeys.bjcd());
            this.Tag = data.GetStringValue(Core2.ResourceKeys.bjce());
            this.SortOrder = data.GetIntValue(Core2.ResourceKeys.bjcf());
            this.SetLevel(data.GetIntValue(Core2.ResourceKeys.bjcg()));
            this.SetWidth(data.GetIntValue(Core2.ResourceKeys.bjch()));
            this.SetHeight(data.GetIntValue(Core2.ResourceKeys.bjci()));
            this.SetScript(data.GetStringValue(Core2.ResourceKeys.bjcj()));
            MenuTargetType targetValue;
            // If TryReadEnum returns false, TargetType keeps its earlier value, and ToFunctionType
            // maps that value as usual.
            if (base.TryReadEnum<MenuTargetType>(data, Core2.ResourceKeys.bjck(), out targetValue))
            {
                this.TargetType = targetValue;
            }
        }

        /// <summary>
        /// Mirrors ReadData key for key and in order. Both methods must change together when a
        /// field is added or its key changes.
        /// </summary>
        internal override void WriteData(com.jalvanix.ixritec.appcom.common.framework.ISetData data)
        {
            base.WriteData(data);
            data.SetValue(Core2.ResourceKeys.bjbw(), this.GetCode());
            data.SetValue(Core2.ResourceKeys.asmu(), this.DisplayName);
            base.WriteEnum(data, Core2.ResourceKeys.bjbx(), this.PageType);
            data.SetValue(Core2.ResourceKeys.bjby(), this.CardNo);
            data.SetValue(Core2.ResourceKeys.bjbz(), this.Icon);
            data.SetValue(Core2.ResourceKeys.bjca(), this.Url);
            data.SetValue(Core2.ResourceKeys.awwd(), this.Hint);
            data.SetValue(Core2.ResourceKeys.bjcb(), this.GetTemplate());
            data.SetValue(Core2.ResourceKeys.bjcc(), this.Remark);
            data.SetValue(Core2.ResourceKeys.bjcd(), this.Group);
            data.SetValue(Core2.ResourceKeys.bjce(), this.Tag);
            data.SetValue(Core2.ResourceKeys.bjcf(), this.SortOrder);
            data.SetValue(Core2.ResourceKeys.bjcg(), this.GetLevel());
            data.SetValue(Core2.ResourceKeys.bjch(), this.GetWidth());
            data.SetValue(Core2.ResourceKeys.bjci(), this.GetHeight());
            data.SetValue(Core2.ResourceKeys.bjcj(), this.GetScript());
            base.WriteEnum(data, Core2.ResourceKeys.bjck(), this.TargetType);
        }

        /// <summary>
        /// Starts from form and overrides it for two cases only: FreePage gives freePage and Report
        /// gives report. Every other MenuTargetType value, including the enum's default, yields
        /// form.
        /// </summary>
        internal BillFunctionType ToFunctionType()
        {
            BillFunctionType result = BillFunctionType.form;
            if (this.TargetType == MenuTargetType.FreePage)
            {
                result = BillFunctionType.freePage;
            }
            else if (this.TargetType == MenuTargetType.Report)
            {
                result = BillFunctionType.report;
            }
            return result;
        }
        /// <summary>
        /// 状态列设置
        /// </summary>
        private SysSetColumn statusCol;

        /// <summary>
        /// Held by reference and not touched by ReadData/WriteData, so it must be set by the caller
        /// after a read.
        /// </summary>
        public SysSetColumn StatusCol
        {
            get
            {
                return this.statusCol;
            }
            set
            {
                this.statusCol = value;
            }
        }

        /// <summary>
        /// 判断是否正在测试中
        /// </summary>
        private bool isTest;

        /// <summary>
        /// A plain flag that ReadData/WriteData never read or write, so it resets to false on any
        /// newly created instance.
        /// </summary>
        public bool IsTest
        {
            get
            {
                return this.isTest;
            }
            set
            {
                this.isTest = value;
            }
        }

        /// <summary>
        /// 为了实现从Designer窗口“测试”按钮中直接将测试的功能的Shtm传递过来，而非从数据库中查找，而增加的临时对象
        /// </summary>
        private object testTag;

        /// <summary>
        /// Typed as object, so consumers must cast it to whatever the setter stored. Like IsTest,
        /// it is not persisted by ReadData/WriteData.
        /// </summary>
        public object TestTag
        {
            get
            {
                return this.testTag;
            }
            set
            {
                this.testTag = value;
            }
        }
    }

}
