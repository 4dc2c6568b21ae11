namespace DataAccess2
{
    /// <summary>
    /// Plain holder of property settings. It does not validate or interpret any value it stores,
    /// and Model and DesignModel both read the single attribute field.
    /// </summary>
    internal class ControlProperties
    {
        /// <summary>
        /// 层级，如不为-1则设置层级
        /// </summary>
        private int index;
        /// <summary>
        /// 属性名称
        /// </summary>
        private string name;
        /// <summary>
        /// 对应的控件唯一名
        /// </summary>
        private string caption;
        /// <summary>
        /// 默认属性值
        /// </summary>
        private string hint;
        /// <summary>
        /// 枚举定义
        /// </summary>
        private string tooltip;
        /// <summary>
        /// 是否手机布局布局
        /// </summary>
        internal bool required;
        /// <summary>
        /// 是否PC布局
        /// </summary>
        internal bool disabled;
        /// <summary>
        /// 属性模型
        /// </summary>
        internal QuanoTec.Design.BaseAttr attribute;
        /// <summary>
        /// 在XML中的名称
        /// </summary>
        private string title;
        /// <summary>
        /// 在PC XML中的名称
        /// </summary>
        private string subtitle;
        /// <summary>
        /// 在手机 XML中的名称
        /// </summary>
        private string footer;
        /// <summary>
        /// 可设置的值，json通过|符号分隔记录）
        /// </summary>
        private string icon;
        /// <summary>
        /// 数据源配置
        /// </summary>
        private string url;
        /// <summary>
        /// 别名名称对应的映射关系（in:getValue,out:setValue）
        /// </summary>
        private System.Collections.Generic.Dictionary<string, string> options;
        /// <summary>
        /// 原名称对应的映射关系（in:setValue,out:getValue）
        /// </summary>
        private System.Collections.Generic.Dictionary<string, string> labels;

        /// <summary>
        /// 数据处理 绑定 key
        /// </summary>
        private string key;
        /// <summary>
        /// ui处理 绑定 key
        /// </summary>
        private string valueText;
        /// <summary>
        /// InEvent处理 绑定 key
        /// </summary>
        private string dataset;
        /// <summary>
        /// 设置覆盖类型
        /// </summary>
        private QuanoTec.Sys.Model.PropOverrideType overrideType;
        /// <summary>
        /// ui_末尾追加值
        /// </summary>
        private string source;
        /// <summary>
        /// 坐标属性值键
        /// </summary>
        private string group;
        /// <summary>
        /// 是否包含
        /// </summary>
        private string path;

        /// <summary>
        /// 水平对齐
        /// </summary>
        private QuanoTec.Sys.Model.AlignType horizontalAlign;
        /// <summary>
        /// 垂直对齐
        /// </summary>
        private QuanoTec.Sys.Model.AlignType verticalAlign;
        /// <summary>
        /// 内容对齐
        /// </summary>
        private QuanoTec.Sys.Model.AlignType contentAlign;
        /// <summary>
        /// 层级，如不为-1则设置层级
        /// </summary>
        internal int Index
        {
            // A new instance holds 0 here until it is assigned.
            get { return this.index; }
            set { this.index = value; }
        }
        /// <summary>
        /// 属性名称
        /// </summary>
        internal string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }
        /// <summary>
        /// 对应的控件唯一名
        /// </summary>
        internal string Caption
        {
            get { return this.caption; }
            set { this.caption = value; }
        }
        /// <summary>
        /// 默认属性值
        /// </summary>
        internal string Hint
        {
            get { return this.hint; }
            set { this.hint = value; }
        }
        /// <summary>
        /// 枚举定义
        /// </summary>
        internal string Tooltip
        {
            get { return this.tooltip; }
            set { this.tooltip = value; }
        }

        /// <summary>
        /// 在XML中的名称
        /// </summary>
        internal string Title
        {
            get { return this.title; }
            set { this.title = value; }
        }
        /// <summary>
        /// 模型
        /// </summary>
        internal QuanoTec.Design.BaseModel Model
        {
            // The 'as' cast returns null when attribute is null or is not a BaseModel, so callers
            // must check for null; it never throws.
            get { return this.attribute as QuanoTec.Design.BaseModel; }
        }
        /// <summary>
        /// 表单流程的模型
        /// </summary>
        internal QuanoTec.Design.BaseDesignModel DesignModel
        {
            // This gives the same null result as Model when attribute is not a BaseDesignModel.
            get { return this.attribute as QuanoTec.Design.BaseDesignModel; }
        }

        /// <summary>
        /// 在PC XML中的名称
        /// </summary>
        internal string Subtitle
        {
            get { return this.subtitle; }
            set { this.subtitle = value; }
        }
        /// <summary>
        /// 在手机 XML中的名称
        /// </summary>
        internal string Footer
        {
            get { return this.footer; }
            set { this.footer = value; }
        }
        /// <summary>
        /// 可设置的值，json通过|符号分隔记录）
        /// </summary>
        internal string Icon
        {
            get { return this.icon; }
            set { this.icon = value; }
        }

        /// <summary>
        /// 数据源配置
        /// </summary>
        internal string Url
        {
            get { return this.url; }
            set { this.url = value; }
        }
        /// <summary>
        /// 别名名称对应的映射关系（in:getValue,out:setValue）
        /// </summary>
        internal System.Collections.Generic.Dictionary<string, string> Options
        {
            // The stored dictionary itself is returned, not a copy, so changes made through it
            // show in every holder. It stays null until assigned.
            get { return this.options; }
            set { this.options = value; }
        }
        /// <summary>
        /// 原名称对应的映射关系（in:setValue,out:getValue）
        /// </summary>
        internal System.Collections.Generic.Dictionary<string, string> Labels
        {
            get { return this.labels; }
            set { this.labels = value; }
        }

        /// <summary>
        /// 数据处理 绑定 key
        /// </summary>
        public string Key
        {
            // Key, Value, Dataset, OverrideType and Source can be read outside the assembly, but
            // only code in this assembly can set them.
            get { return this.key; }
            internal set { this.key = value; }
        }
        /// <summary>
        /// ui处理 绑定 key
        /// </summary>
        public string Value
        {
            get { return this.valueText; }
            internal set { this.valueText = value; }
        }
        /// <summary>
        /// InEvent处理 绑定 key
        /// </summary>
        public string Dataset
        {
            get { return this.dataset; }
            internal set { this.dataset = value; }
        }

        /// <summary>
        /// 设置覆盖属性
        /// </summary>
        public QuanoTec.Sys.Model.PropOverrideType OverrideType
        {
            // This holds the enum's zero value until it is set.
            get { return this.overrideType; }
            internal set { this.overrideType = value; }
        }
        /// <summary>
        /// ui_末尾追加值
        /// </summary>
        public string Source
        {
            get { return this.source; }
            internal set { this.source = value; }
        }
        /// <summary>
        /// 坐标属性值键
        /// </summary>
        internal string Group
        {
            get { return this.group; }
            set { this.group = value; }
        }
        /// <summary>
        /// 是否包含
        /// </summary>
        internal string Path
        {
            get { return this.path; }
            set { this.path = value; }
        }

        /// <summary>
        /// 水平对齐，切换到其它子属性时需要自动赋值
        /// </summary>
        public QuanoTec.Sys.Model.AlignType HorizontalAlign
        {
            get { return this.horizontalAlign; }
            internal set { this.horizontalAlign = value; }
        }
        /// <summary>
        /// 垂直对齐，切换到其它子属性时需要自动赋值
        /// </summary>
        public QuanoTec.Sys.Model.AlignType VerticalAlign
        {
            get { return this.verticalAlign; }
            internal set { this.verticalAlign = value; }
        }
        /// <summary>
        /// 内容对齐，切换到其它子属性时需要自动赋值
        /// </summary>
        public QuanoTec.Sys.Model.AlignType ContentAlign
        {
            get { return this.contentAlign; }
            internal set { this.contentAlign = value; }
        }

        /// <summary>
        ///     添加值
        /// </summary>
        /// <param name="dicMap"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        internal static void AddIfMissing(System.Collections.Generic.Dictionary<string, string> dicMap, string key, string value)
        {
            // An existing entry is never overwritten. The value is skipped if the key is already
            // there or if the key with the aiyi() prefix is there, so a prefixed entry blocks the
            // plain one. A null dicMap or a null key throws before anything is added.
            if (dicMap.ContainsKey(key) == false && dicMap.ContainsKey(Core2.ResourceKeys.aiyi() + key) == false)
            {
                dicMap.Add(key, value);
            }
        }
    }
}
