/*
 * Describes one extra operation on a function module: text and markup attributes for rendering it,
 * plus routing, script, permission, grouping and sizing values. The same eighteen stored values
 * travel through four paths that must stay in step. ReadData and WriteData work against the
 * framework's key/value stores, FillFromRow reads a DataRow, and SaveParameters fills database
 * provider parameters. GetColumnNames lists those columns in the order SaveParameters adds them.
 * The icon and width-mode enums are stored as integers in the database paths and through
 * TryReadEnum and WriteEnum in the store paths. Derived properties turn the width settings and
 * Name into display flags and CSS class names.
 */
using System;
using System.Xml.Serialization;
using System.Data;
using System.Linq;

using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.Framework.ADO;

using QuanoTec.Util.Com;

namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 功能模块的附加操作列表
    /// </summary>
    public class SysCommonOperate : RemarkModelBase
    {
        private string _Label;

        private string _Caption;

        /// <summary>
        /// 操作HTML容器类
        /// </summary>
        private string _ClassName;

        private string _ClickHandler;

        private string _Href;

        private string _Target;

        private string _ConfirmMessage;

        private string _Hint;

        private string _Tooltip;
        /// <summary>
        /// Protected, so a subclass can assign it directly and skip the TrimOrNull step that the
        /// ImageUrl setter applies.
        /// </summary>
        protected string _OpImage;

        private int _Index;

        /// <summary>
        /// Backs Route, the column whose presence FillFromRow uses to decide whether to read the
        /// first optional group.
        /// </summary>
        private string _Route;

        private int _Rank;

        private int _Depth;

        /// <summary>
        /// Backs Width2, a plain width kept apart from WidthValue; HasWidthStyles requires it to be
        /// 0.
        /// </summary>
        private int _Width;

        private string _Key;

        /// <summary>
        /// 操作显示的图标类
        /// </summary>
        private SysOperateIconType _Icon;

        private string _Script;

        private string _Handler;

        private string _Parameter;

        private string _Permission;

        private string _Group;

        /// <summary>
        /// 操作按钮的UI显示类型
        /// </summary>
        private SysOperateWidthType _WidthMode;

        /// <summary>
        /// 操作的按钮长度
        /// </summary>
        private int _WidthValue;

        /// <summary>
        /// 操作的按钮高度
        /// </summary>
        private int _Height;

        private string _Content;

        private int _Sequence;

        private string _Summary;

        private string _Description;



        /// <summary>
        /// 谁有是否有宽度设置，可初始化显示
        /// </summary>
        public bool HasWidthStyles
        {
            // True only when all three conditions hold: HasWidthSet (width mode AllWidth or
            // PcMobiWidth with WidthValue above 0), ImageUrl null or empty, and Width2 equal to 0.
            // For example, AllWidth with WidthValue 120, no image and Width2 0 gives true. The
            // same settings with Width2 at 40, or with an image URL, give false.
            get
            {
                if (this.HasWidthSet && string.IsNullOrEmpty(this.ImageUrl) && this.Width2 == 0)
                {
                    return true;
                }

                return false;
            }
        }


        internal string Label
        {
            get { return this._Label; }
            set { this._Label = value; }
        }

        internal string Caption
        {
            get { return this._Caption; }
            set { this._Caption = value; }
        }

        /// <summary>
        /// 操作HTML容器类
        /// </summary>
        [XmlAttribute]
        internal string ClassName
        {
            get { return this._ClassName; }
            // Each string attribute from here through ImageUrl passes through
            // Storage.TextHelper.TrimOrNull when assigned, so the stored value can differ from the
            // value given to the setter.
            set { _ClassName = Storage.TextHelper.TrimOrNull(value); }
        }

        [XmlAttribute]
        internal string ClickHandler
        {
            get { return this._ClickHandler; }
            set { _ClickHandler = Storage.TextHelper.TrimOrNull(value); }
        }

        [XmlAttribute]
        internal string Href
        {
            get { return this._Href; }
            set { _Href = Storage.TextHelper.TrimOrNull(value); }
        }

        [XmlAttribute]
        internal string Target
        {
            get { return this._Target; }
            set { _Target = Storage.TextHelper.TrimOrNull(value); }
        }

        [XmlAttribute]
        internal string ConfirmMessage
        {
            get { return this._ConfirmMessage; }
            set { _ConfirmMessage = Storage.TextHelper.TrimOrNull(value); }
        }
        [XmlAttribute]
        internal string Hint
        {
            get { return this._Hint; }
            set { _Hint = Storage.TextHelper.TrimOrNull(value); }
        }
        [XmlAttribute]
        internal string Tooltip
        {
            get { return this._Tooltip; }
            set { _Tooltip = Storage.TextHelper.TrimOrNull(value); }
        }
        [XmlAttribute]
        internal string ImageUrl
        {
            get { return this._OpImage; }
            // Writes the protected _OpImage; HasWidthStyles can return true only if this ends up
            // null or empty.
            set { _OpImage = Storage.TextHelper.TrimOrNull(value); }
        }

        internal int Index
        {
            get { return this._Index; }
            set { this._Index = value; }
        }

        internal string Route
        {
            get { return this._Route; }
            set { this._Route = value; }
        }

        internal int Rank
        {
            get { return this._Rank; }
            set { this._Rank = value; }
        }

        internal int Depth
        {
            get { return this._Depth; }
            set { this._Depth = value; }
        }

        /// <summary>
        /// Stored under OperateWidthKey and WidthColumn; it is independent of WidthValue, which
        /// works together with WidthMode.
        /// </summary>
        internal int Width2
        {
            get { return this._Width; }
            set { this._Width = value; }
        }

        internal string Key
        {
            get { return this._Key; }
            set { this._Key = value; }
        }
        /// <summary>
        /// 操作显示的图标类
        /// </summary>
        internal SysOperateIconType Icon
        {
            get { return this._Icon; }
            set { this._Icon = value; }
        }

        internal string Script
        {
            get { return this._Script; }
            set { this._Script = value; }
        }

        internal string Handler
        {
            get { return this._Handler; }
            set { this._Handler = value; }
        }

        internal string Parameter
        {
            get { return this._Parameter; }
            set { this._Parameter = value; }
        }

        internal string Permission
        {
            get { return this._Permission; }
            set { this._Permission = value; }
        }

        internal string Group
        {
            get { return this._Group; }
            set { this._Group = value; }
        }
        /// <summary>
        /// 操作按钮的UI显示类型
        /// </summary>
        internal SysOperateWidthType WidthMode
        {
            get { return this._WidthMode; }
            set { this._WidthMode = value; }
        }
        /// <summary>
        /// 操作的按钮长度
        /// </summary>
        internal int WidthValue
        {
            // A positive value counts in HasWidthSet only when WidthMode is AllWidth or
            // PcMobiWidth.
            get { return this._WidthValue; }
            set { this._WidthValue = value; }
        }
        /// <summary>
        /// 操作的按钮高度
        /// </summary>
        internal int Height2
        {
            get { return this._Height; }
            set { this._Height = value; }
        }

        internal string Content
        {
            get { return this._Content; }
            set { this._Content = value; }
        }

        internal int Sequence
        {
            get { return this._Sequence; }
            set { this._Sequence = value; }
        }

        internal string Summary
        {
            get
            {
                return this._Summary;
            }
            set
            {
                this._Summary = value;
            }
        }

        internal string Description
        {
            get { return this._Description; }
            set { this._Description = value; }
        }

        /// <summary>
        /// 给xml数据传入数据
        /// </summary>
        /// <param name="data"></param>
        internal override void ReadData(IGetData data)
        {
            // Base fields are read first.
            base.ReadData(data);

            // Each key read here is written back under the same key in WriteData; a change made on
            // only one side breaks the round trip.
            this.Route = data.GetStringValue(Core2.ResourceKeys.OperateRouteKey());
            this.Rank = data.GetIntValue(Core2.ResourceKeys.OperateRankKey());
            this.Depth = data.GetIntValue(Core2.ResourceKeys.OperateDepthKey());
            this.Width2 = data.GetIntValue(Core2.ResourceKeys.OperateWidthKey);
            this.Key = data.GetStringValue(Core2.ResourceKeys.OperateKeyNameKey());

            SysOperateIconType icon;

            // When TryReadEnum reports failure, Icon keeps its current value, which on a new
            // instance is the enum's default; no error is raised.
            if (base.TryReadEnum<SysOperateIconType>(data, Core2.ResourceKeys.IconTypeKey(), out icon))
            {
                this.Icon = icon;
            }

            this.Script = data.GetStringValue(Core2.ResourceKeys.OperateScriptKey);
            this.Handler = data.GetStringValue(Core2.ResourceKeys.OperateHandlerKey());
            this.Parameter = data.GetStringValue(Core2.ResourceKeys.OperateParameterKey());
            this.Permission = data.GetStringValue(Core2.ResourceKeys.OperatePermissionKey);
            this.Group = data.GetStringValue(Core2.ResourceKeys.OperateGroupKey);

            SysOperateWidthType widthMode;

            // WidthMode follows the same rule: if the stored value cannot be read as the enum, the
            // previous value stays.
            if (base.TryReadEnum<SysOperateWidthType>(data, Core2.ResourceKeys.OperateWidthModeKey(), out widthMode))
            {
                this.WidthMode = widthMode;
            }

            this.WidthValue = data.GetIntValue(Core2.ResourceKeys.OperateWidthValueKey());
            this.Height2 = data.GetIntValue(Core2.ResourceKeys.OperateHeightKey());
            this.Content = data.GetStringValue(Core2.ResourceKeys.OperateContentKey());
            this.Sequence = data.GetIntValue(Core2.ResourceKeys.OperateSequenceKey());
            this.Summary = data.GetStringValue(Core2.ResourceKeys.OperateSummaryKey());
            this.Description = data.GetStringValue(Core2.ResourceKeys.OperateDescriptionKey);
        }

        /// <summary>
        /// 把数据传入xml数据
        /// </summary>
        /// <param name="data"></param>
        internal override void WriteData(ISetData data)
        {
            // Base fields are written first, mirroring ReadData.
            base.WriteData(data);

            // Keys and order mirror ReadData, and the two enums go through the base WriteEnum so
            // that TryReadEnum in ReadData can read them back.
            data.SetValue(Core2.ResourceKeys.OperateRouteKey(), this.Route);
            data.SetValue(Core2.ResourceKeys.OperateRankKey(), this.Rank);
            data.SetValue(Core2.ResourceKeys.OperateDepthKey(), this.Depth);
            data.SetValue(Core2.ResourceKeys.OperateWidthKey, this.Width2);
            data.SetValue(Core2.ResourceKeys.OperateKeyNameKey(), this.Key);
            base.WriteEnum(data, Core2.ResourceKeys.IconTypeKey(), this.Icon);
            data.SetValue(Core2.ResourceKeys.OperateScriptKey, this.Script);
            data.SetValue(Core2.ResourceKeys.OperateHandlerKey(), this.Handler);
            data.SetValue(Core2.ResourceKeys.OperateParameterKey(), this.Parameter);
            data.SetValue(Core2.ResourceKeys.OperatePermissionKey, this.Permission);
            data.SetValue(Core2.ResourceKeys.OperateGroupKey, this.Group);
            base.WriteEnum(data, Core2.ResourceKeys.OperateWidthModeKey(), this.WidthMode);
            data.SetValue(Core2.ResourceKeys.OperateWidthValueKey(), this.WidthValue);
            data.SetValue(Core2.ResourceKeys.OperateHeightKey(), this.Height2);
            data.SetValue(Core2.ResourceKeys.OperateContentKey(), this.Content);
            data.SetValue(Core2.ResourceKeys.OperateSequenceKey(), this.Sequence);
            data.SetValue(Core2.ResourceKeys.OperateSummaryKey(), this.Summary);
            data.SetValue(Core2.ResourceKeys.OperateDescriptionKey, this.Description);
        }

        /// <summary>
        /// 传入模型数据
        /// </summary>
        /// <param name="modif"></param>
        /// <param name="intf"></param>
        internal static void FillFromRow(SysCommonOperate modif, DataRow intf)
        {
            // Three groups of columns are optional, and each group is gated on one column only:
            // RouteColumn guards Route through Key, IconColumn guards Icon through Height2, and
            // ContentColumn guards Content. When a gate column is present, the rest of its group
            // is assumed to be present too. If a gate column is absent, that group's properties
            // keep their current values, so a row from a narrow query can be applied to an object
            // that is already filled.
            if (intf.Table.Columns.Contains(Core2.ResourceKeys.RouteColumn()))
            {
                modif.Route = DataConvert.ToString(intf[Core2.ResourceKeys.RouteColumn()]);
                modif.Rank = DataConvert.ToInt(intf[Core2.ResourceKeys.RankColumn()]);
                modif.Depth = DataConvert.ToInt(intf[Core2.ResourceKeys.DepthColumn()]);
                modif.Width2 = DataConvert.ToInt(intf[Core2.ResourceKeys.WidthColumn()]);
                modif.Key = DataConvert.ToString(intf[Core2.ResourceKeys.KeyColumn()]);
            }

            if (intf.Table.Columns.Contains(Core2.ResourceKeys.IconColumn()))
            {
                // The stored integer is cast straight to the enum; a C# cast keeps any integer, so
                // a number with no named member passes through unchanged.
                modif.Icon = (SysOperateIconType)DataConvert.ToInt(intf[Core2.ResourceKeys.IconColumn()]);
                modif.Script = DataConvert.ToString(intf[Core2.ResourceKeys.ScriptColumn()]);
                modif.Handler = DataConvert.ToString(intf[Core2.ResourceKeys.HandlerColumn()]);
                modif.Parameter = DataConvert.ToString(intf[Core2.ResourceKeys.ParameterColumn()]);
                modif.Permission = DataConvert.ToString(intf[Core2.ResourceKeys.PermissionColumn()]);
                modif.Group = DataConvert.ToString(intf[Core2.ResourceKeys.GroupColumn()]);
                // WidthMode is cast the same way, and SaveParameters writes it back as the same
                // integer.
                modif.WidthMode = (SysOperateWidthType)DataConvert.ToInt(intf[Core2.ResourceKeys.WidthModeColumn()]);
                modif.WidthValue = DataConvert.ToInt(intf[Core2.ResourceKeys.WidthValueColumn()]);
                modif.Height2 = DataConvert.ToInt(intf[Core2.ResourceKeys.HeightColumn()]);
            }

            if (intf.Table.Columns.Contains(Core2.ResourceKeys.ContentColumn()))
            {

                modif.Content = DataConvert.ToString(intf[Core2.ResourceKeys.ContentColumn()]);

            }

            // Sequence, Summary and Description are read without a column check, so each row
            // passed in must have these three columns; the DataRow indexer throws
            // ArgumentException for a column name it lacks.
            modif.Sequence = DataConvert.ToInt(intf[Core2.ResourceKeys.SequenceColumn()]);
            modif.Summary = DataConvert.ToString(intf[Core2.ResourceKeys.SummaryColumn()]);
            modif.Description = DataConvert.ToString(intf[Core2.ResourceKeys.DescriptionColumn()]);
        }

        /// <summary>
        /// 将对应数据库的参数传入到
        /// </summary>
        /// <param name="intf"></param>
        /// <param name="modif"></param>
        internal static void SaveParameters(IProvider intf, SysCommonOperate modif)
        {
            // Adds all eighteen parameters unconditionally, including those FillFromRow treats as
            // optional, in the same order as GetColumnNames; the enums are sent as integers,
            // matching the casts in FillFromRow.
            intf.AddParameter(Core2.ResourceKeys.RouteColumn(), modif.Route);
            intf.AddParameter(Core2.ResourceKeys.RankColumn(), modif.Rank);
            intf.AddParameter(Core2.ResourceKeys.DepthColumn(), modif.Depth);
            intf.AddParameter(Core2.ResourceKeys.WidthColumn(), modif.Width2);
            intf.AddParameter(Core2.ResourceKeys.KeyColumn(), modif.Key);
            intf.AddParameter(Core2.ResourceKeys.IconColumn(), (int)modif.Icon);
            intf.AddParameter(Core2.ResourceKeys.ScriptColumn(), modif.Script);
            intf.AddParameter(Core2.ResourceKeys.HandlerColumn(), modif.Handler);
            intf.AddParameter(Core2.ResourceKeys.ParameterColumn(), modif.Parameter);
            intf.AddParameter(Core2.ResourceKeys.PermissionColumn(), modif.Permission);
            intf.AddParameter(Core2.ResourceKeys.GroupColumn(), modif.Group);
            intf.AddParameter(Core2.ResourceKeys.WidthModeColumn(), (int)modif.WidthMode);

            intf.AddParameter(Core2.ResourceKeys.WidthValueColumn(), modif.WidthValue);
            intf.AddParameter(Core2.ResourceKeys.HeightColumn(), modif.Height2);
            intf.AddParameter(Core2.ResourceKeys.ContentColumn(), modif.Content);
            intf.AddParameter(Core2.ResourceKeys.SequenceColumn(), modif.Sequence);
            intf.AddParameter(Core2.ResourceKeys.SummaryColumn(), modif.Summary);
            intf.AddParameter(Core2.ResourceKeys.DescriptionColumn(), modif.Description);
        }

        internal static string[] GetColumnNames()
        {
            // Builds a new array on each call, listing the stored columns in the order
            // SaveParameters adds them; a column added to FillFromRow, SaveParameters or this list
            // must be added to the other two as well.
            return new string[]
            {
                         Core2.ResourceKeys.RouteColumn(),
                         Core2.ResourceKeys.RankColumn(),
                         Core2.ResourceKeys.DepthColumn(),
                         Core2.ResourceKeys.WidthColumn(),
                         Core2.ResourceKeys.KeyColumn(),
                         Core2.ResourceKeys.IconColumn(),
                         Core2.ResourceKeys.ScriptColumn(),
                         Core2.ResourceKeys.HandlerColumn(),
                         Core2.ResourceKeys.ParameterColumn(),
                         Core2.ResourceKeys.PermissionColumn(),
                         Core2.ResourceKeys.GroupColumn(),
                         Core2.ResourceKeys.WidthModeColumn(),
                         Core2.ResourceKeys.WidthValueColumn(),
                         Core2.ResourceKeys.HeightColumn(),
                         Core2.ResourceKeys.ContentColumn(),
                         Core2.ResourceKeys.SequenceColumn(),
                         Core2.ResourceKeys.SummaryColumn(),
                         Core2.ResourceKeys.DescriptionColumn(),
            };
        }

        /// <summary>
        /// 在界面上显示的标题
        /// </summary>
        public string ShowName
        {
            get
            {
                // Prefix joined to the inherited Name; a null Name concatenates as empty text,
                // leaving only the prefix.
                return Core2.ResourceKeys.ShowNamePrefix() + this.Name;
            }
        }

        /// <summary>
        /// 谁有是否有宽度设置
        /// </summary>
        public bool HasWidthSet
        {
            get
            {
                // Only the AllWidth and PcMobiWidth modes count, and only with a positive
                // WidthValue. For example, PcMobiWidth with WidthValue 0 gives false, and so does
                // any other mode with WidthValue 200.
                if (this.WidthMode == SysOperateWidthType.AllWidth || this.WidthMode == SysOperateWidthType.PcMobiWidth)
                {
                    if (this.WidthValue > 0)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// width的CSS类型
        /// </summary>
        public string WidthCssName
        {
            // Lowercases the inherited Name with ToLower, which uses the current culture; Name
            // must be non-null, or the getter throws NullReferenceException.
            get { return Core2.ResourceKeys.WidthCssPrefix() + this.Name.ToLower(); }
        }

        /// <summary>
        /// stye的CSS类型
        /// </summary>
        public string StyleCssName
        {
            // Built the same way as WidthCssName but with the style prefix, so for one Name the
            // two class names differ only in their prefix.
            get { return Core2.ResourceKeys.StyleCssPrefix() + this.Name.ToLower(); }
        }

    }
}
