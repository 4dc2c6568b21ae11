/*
 * Holds the configuration of one master page and moves it between a data row and the object:
 * ReadData fills every value from column keys defined on SYSMASTER, and WriteData writes them back
 * under the same keys. Several values are not stored in their own columns but inside the JSON text
 * in ExtraJson2. ParseExtraJson unpacks that JSON into the child layouts, the version, owner,
 * author and view path, and it runs lazily on the first call to GetChildItems, ViewPath or
 * GetVersion. A few public read-only properties turn stored numbers (mode, style kind, max width)
 * into CSS class names, and CusNavLinkCfgHash turns the config JSON into a cached hash.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.Toolkit;
using com.jalvanix.ixritec.appcom.common.util;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using App.Localization;
using QuanoTec.Model.sy_master;

namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 母版页配置
    /// </summary>
    [Serializable]
    [XmlRoot("SysMaster")]
    public class SysMaster : PackageRemarkModelBase
    {
        private string __f__Alias;
        /// <summary>
        /// 别名(Alias)
        /// </summary>
        [XmlAttribute]
        public string Alias
        {
            get { return __f__Alias; }
            set {__f__Alias = value; }
        }
        private string __f__AppNO;
        /// <summary>
        /// 所属应用 - 产品编码(AppNO)
        /// </summary>
        [XmlAttribute]
        public string AppNO
        {
            get { return __f__AppNO; }
            set {__f__AppNO = value; }
        }
        /// <summary>
        /// ReadData and WriteData store PageCode under the SYSMASTER.ApplyRoleNOs key, not under a
        /// key named after the property. Both methods must keep this pairing or the value will not
        /// round-trip.
        /// </summary>
        private string __fx__PageCode;

        [XmlAttribute]
        internal string PageCode
        {
            get { return __fx__PageCode; }
            set {__fx__PageCode = value; }
        }
        /// <summary>
        /// PageName is stored under the SYSMASTER.ApplyFuncRoleNOs key in both ReadData and
        /// WriteData.
        /// </summary>
        private string __fx__PageName;

        [XmlAttribute]
        internal string PageName
        {
            get { return __fx__PageName; }
            set {__fx__PageName = value; }
        }
        /// <summary>
        /// Title is stored under the SYSMASTER.HideFieldsGID key in both ReadData and WriteData.
        /// </summary>
        private string __fx__Title;

        [XmlAttribute]
        internal string Title
        {
            get { return __fx__Title; }
            set {__fx__Title = value; }
        }
        /// <summary>
        /// Subtitle is stored under the SYSMASTER.HideAppElementNOs key in both ReadData and
        /// WriteData.
        /// </summary>
        private string __fx__Subtitle;

        [XmlAttribute]
        internal string Subtitle
        {
            get { return __fx__Subtitle; }
            set {__fx__Subtitle = value; }
        }
        /// <summary>
        /// Keyword is stored under the SYSMASTER.CusNavMenuCfgSet key in both ReadData and
        /// WriteData.
        /// </summary>
        private string __fx__Keyword;

        [XmlAttribute]
        internal string Keyword
        {
            get { return __fx__Keyword; }
            set {__fx__Keyword = value; }
        }
        /// <summary>
        /// Description is stored under the SYSMASTER.CusNavLinkCfgInfo key in both ReadData and
        /// WriteData.
        /// </summary>
        private string __fx__Description;

        [XmlAttribute]
        internal string Description
        {
            get { return __fx__Description; }
            set {__fx__Description = value; }
        }
        /// <summary>
        /// Raw JSON read from the SYSMASTER.CfgExtendItem column. Assigning it does not clear
        /// __fx__ExtraJsonParsed. After the first parse, a new value is only unpacked if
        /// ParseExtraJson is called again explicitly.
        /// </summary>
        private string __fx__ExtraJson2;

        [XmlAttribute]
        internal string ExtraJson2
        {
            get { return __fx__ExtraJson2; }
            set {__fx__ExtraJson2 = value; }
        }
        /// <summary>
        /// Only overwritten by ReadData when TryReadEnum succeeds. On a failed read the previous
        /// value is kept, which is the enum default for a fresh instance.
        /// </summary>
        private MasterPageType __f__MasterType;
        /// <summary>
        /// 母版页类型(MasterType)
        /// </summary>
        [XmlElement("MasterType")]
        public MasterPageType MasterType
        {
            get { return __f__MasterType; }
            set {__f__MasterType = value; }
        }
        /// <summary>
        /// Layouts unpacked from ExtraJson2. This stays null until ParseExtraJson first runs, then
        /// holds an empty list when the JSON is empty or has no layout array.
        /// </summary>
        private List<TemplateValues> __fx__ChildItems;
        /// <summary>
        /// Set at the start of ParseExtraJson. GetChildItems, the ViewPath getter and GetVersion
        /// check it so the JSON is parsed at most once unless ParseExtraJson is called directly.
        /// </summary>
        private bool __fx__ExtraJsonParsed;
        /// <summary>
        /// Shared by two writers: the ViewPath setter and ParseExtraJson. Whichever runs last wins.
        /// </summary>
        private string __fx__ViewPath;

        /// <summary>
        /// Returns the cached layout list and parses ExtraJson2 first if that has not happened yet.
        /// Callers get the list instance itself, so a later ParseExtraJson call replaces the field
        /// but leaves any reference a caller already holds pointing at the old list.
        /// </summary>
        internal List<TemplateValues> GetChildItems()
        {
            if (!__fx__ExtraJsonParsed) ParseExtraJson();
            return __fx__ChildItems;
        }

        /// <summary>
        /// Unpacks ExtraJson2 into the layout list, Version, Owner, Author and the view path. Only
        /// keys listed in the switch are read, and everything else in the JSON is ignored. The call
        /// is safe to repeat, because each call starts from a fresh list. Owner, Author, Version
        /// and the view path are only overwritten when their key is present in the JSON, so values
        /// from a previous parse or setter survive otherwise.
        /// </summary>
        internal void ParseExtraJson()
        {
            // The flag is set before any parsing. If DeserializeObject throws on malformed JSON,
            // later lazy callers will not retry and will see the empty list created on the next
            // line.
            __fx__ExtraJsonParsed = true;
            __fx__ChildItems = new List<TemplateValues>();
            // With null or empty JSON the method stops here. The result is an empty layout list,
            // and the scalar values keep whatever they held.
            if (string.IsNullOrEmpty(ExtraJson2)) return;
            // A JSON array or scalar at the top level is not a JObject, so fr is null and nothing
            // beyond the empty list is produced.
            JObject fr = JsonConvert.DeserializeObject(ExtraJson2) as JObject;
            if (fr != null)
            {
                foreach (JProperty property in fr.Properties())
                {
                    // The case labels are constants from SysTableFieldGID and SYSMASTER, matched
                    // by exact property name. For example, a JSON object whose only key equals
                    // SYSMASTER.Author sets Author and leaves Version, Owner and the layouts
                    // untouched.
                    switch (property.Name)
                    {
                        // The value under the SysTableFieldGID.FuncSEOSubTitle key becomes
                        // Version, and the one under FuncSEOSubTitleSyntax becomes Owner. The
                        // explicit string conversion turns a JSON null into null.
                        case SysTableFieldGID.FuncSEOSubTitle:
                            SetVersion((string)fr.GetValue(property.Name));
                            break;
                        case SysTableFieldGID.FuncSEOSubTitleSyntax:
                            SetOwner((string)fr.GetValue(property.Name));
                            break;
                        case SYSMASTER.Author:
                            SetAuthor((string)fr.GetValue(property.Name));
                            break;
                        // A view path found in the JSON replaces any value that ReadData or the
                        // ViewPath setter stored earlier, because the parse runs lazily after
                        // those assignments.
                        case SYSMASTER.ItemRelationNOs:
                            __fx__ViewPath = (string)fr.GetValue(property.Name);
                            break;
                        // Expects an array whose elements are objects. Each element becomes one
                        // TemplateValues through ReadJson and is appended in JSON order, so an
                        // array of three objects yields three child items in the same order.
                        case SysTableFieldGID.EntFunisherMasterPageLayoutList:
                            foreach (JObject lt in fr.GetValue(property.Name) as JArray)
                            {
                                TemplateValues layout = new TemplateValues();
                                layout.ReadJson(lt);
                                __fx__ChildItems.Add(layout);
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// ReadData and WriteData store SortOrder under the SYSMASTER.EntListRowSelectMode key.
        /// </summary>
        private int __fx__SortOrder;
        internal int GetSortOrder() { return __fx__SortOrder; }
        internal void SetSortOrder(int value) { __fx__SortOrder = value; }
        private string __fx__Caption;
        internal string GetCaption() { return __fx__Caption; }
        internal void SetCaption(string value) { __fx__Caption = value; }
        private string __fx__Header;
        internal string GetHeader() { return __fx__Header; }
        internal void SetHeader(string value) { __fx__Header = value; }
        private string __fx__Footer;
        internal string GetFooter() { return __fx__Footer; }
        internal void SetFooter(string value) { __fx__Footer = value; }
        private string __fx__Placeholder;
        internal string GetPlaceholder() { return __fx__Placeholder; }
        internal void SetPlaceholder(string value) { __fx__Placeholder = value; }
        private string __fx__Tooltip;
        internal string GetTooltip() { return __fx__Tooltip; }
        internal void SetTooltip(string value) { __fx__Tooltip = value; }
        private string __fx__Icon;
        internal string GetIcon() { return __fx__Icon; }
        internal void SetIcon(string value) { __fx__Icon = value; }
        private int __fx__Level;
        internal int GetLevel() { return __fx__Level; }
        internal void SetLevel(int value) { __fx__Level = value; }
        private string __fx__Theme;
        internal string GetTheme() { return __fx__Theme; }
        internal void SetTheme(string value) { __fx__Theme = value; }
        private string __fx__Skin;
        internal string GetSkin() { return __fx__Skin; }
        internal void SetSkin(string value) { __fx__Skin = value; }
        private string __fx__Layout;
        internal string GetLayout() { return __fx__Layout; }
        internal void SetLayout(string value) { __fx__Layout = value; }
        private int __fx__Columns;
        internal int GetColumns() { return __fx__Columns; }
        internal void SetColumns(int value) { __fx__Columns = value; }
        private string __fx__Prefix;
        internal string GetPrefix() { return __fx__Prefix; }
        internal void SetPrefix(string value) { __fx__Prefix = value; }
        private string __fx__Suffix;
        internal string GetSuffix() { return __fx__Suffix; }
        internal void SetSuffix(string value) { __fx__Suffix = value; }
        private string __fx__Route;
        internal string GetRoute() { return __fx__Route; }
        internal void SetRoute(string value) { __fx__Route = value; }
        private string __fx__Target;
        internal string GetTarget() { return __fx__Target; }
        internal void SetTarget(string value) { __fx__Target = value; }
        private string __fx__Script;
        internal string GetScript() { return __fx__Script; }
        internal void SetScript(string value) { __fx__Script = value; }
        private string __fx__Template;
        internal string GetTemplate() { return __fx__Template; }
        internal void SetTemplate(string value) { __fx__Template = value; }
        private int __fx__Rows;
        internal int GetRows() { return __fx__Rows; }
        internal void SetRows(int value) { __fx__Rows = value; }
        private string __fx__Region;
        internal string GetRegion() { return __fx__Region; }
        internal void SetRegion(string value) { __fx__Region = value; }
        private string __fx__Zone;
        internal string GetZone() { return __fx__Zone; }
        internal void SetZone(string value) { __fx__Zone = value; }
        private string __fx__Group;
        internal string GetGroup() { return __fx__Group; }
        internal void SetGroup(string value) { __fx__Group = value; }
        private string __fx__Section;
        internal string GetSection() { return __fx__Section; }
        internal void SetSection(string value) { __fx__Section = value; }
        private string __fx__Segment;
        internal string GetSegment() { return __fx__Segment; }
        internal void SetSegment(string value) { __fx__Segment = value; }
        private string __fx__Tag;
        internal string GetTag() { return __fx__Tag; }
        internal void SetTag(string value) { __fx__Tag = value; }
        private int __fx__Padding;
        internal int GetPadding() { return __fx__Padding; }
        internal void SetPadding(int value) { __fx__Padding = value; }
        private string __fx__Margin;
        internal string GetMargin() { return __fx__Margin; }
        internal void SetMargin(string value) { __fx__Margin = value; }
        private int __fx__Width;
        internal int GetWidth() { return __fx__Width; }
        internal void SetWidth(int value) { __fx__Width = value; }
        private int __fx__Height;
        internal int GetHeight() { return __fx__Height; }
        internal void SetHeight(int value) { __fx__Height = value; }
        private int __fx__MinWidth;
        internal int GetMinWidth() { return __fx__MinWidth; }
        internal void SetMinWidth(int value) { __fx__MinWidth = value; }
        private int __fx__MaxWidth;
        internal int GetMaxWidth() { return __fx__MaxWidth; }
        internal void SetMaxWidth(int value) { __fx__MaxWidth = value; }
        /// <summary>
        /// Cache for CusNavLinkCfgHash. It is filled on first access and never cleared by any
        /// setter here.
        /// </summary>
        private ZmHash __fx__CusNavLinkCfgHash;

        /// <summary>
        /// 扩展页内链接导航配置信息哈希表
        /// </summary>
        public ZmHash CusNavLinkCfgHash
        {
            get
            {
                // Built from GetConfigJson on first access. A later SetConfigJson does not rebuild
                // an existing hash. If JsonToHash returns null, the conversion is attempted again
                // on every access.
                if (__fx__CusNavLinkCfgHash == null) __fx__CusNavLinkCfgHash = JsonHelper.JsonToHash(GetConfigJson());
                return __fx__CusNavLinkCfgHash;
            }
        }

        public string TabPositionStyleString
        {
            get
            {
                // Only mode 3 places the tabs on the left. For example, mode 0 or 2 returns
                // "zm-tab-link-top".
                if (GetMode() == 3) return "zm-tab-link-left";
                return "zm-tab-link-top";
            }
        }

        public string NavMenuDefaultStyleString
        {
            get
            {
                // Chosen from the StyleKind value. Style kinds 1, 5 and 9 have their own classes,
                // and any other number, 0 included, falls back to "zm-msfmenu-on-style".
                switch (GetStyleKind())
                {
                    case 1:
                        return "zm-msfmenu-focuson-style";
                    case 5:
                        return "zm-msfmenu-handshare-style";
                    case 9:
                        return "zm-msfmenu-nohighlight-style";
                    default:
                        return "zm-msfmenu-on-style";
                }
            }
        }

        public string NavMenuCollapseStyleString
        {
            get
            {
                // The collapse class is chosen from the MaxWidth value, not from StyleKind. Values
                // 1, 5, 7 and 9 have their own classes, with 7 appearing only here. For example,
                // MaxWidth 7 gives "zm-msfmenu-handshare-pure-collapse-style" and MaxWidth 3 gives
                // "zm-msfmenu-on-collapse-style".
                switch (GetMaxWidth())
                {
                    case 1:
                        return "zm-msfmenu-focuson-collapse-style";
                    case 5:
                        return "zm-msfmenu-handshare-collapse-style";
                    case 7:
                        return "zm-msfmenu-handshare-pure-collapse-style";
                    case 9:
                        return "zm-msfmenu-nohighlight-collapse-style";
                    default:
                        return "zm-msfmenu-on-collapse-style";
                }
            }
        }
        /// <summary>
        /// Read by TabPositionStyleString, where the value 3 selects the left-hand tab layout.
        /// </summary>
        private int __fx__Mode;
        internal int GetMode() { return __fx__Mode; }
        internal void SetMode(int value) { __fx__Mode = value; }
        private int __fx__Flags;
        internal int GetFlags() { return __fx__Flags; }
        internal void SetFlags(int value) { __fx__Flags = value; }
        /// <summary>
        /// Source text for CusNavLinkCfgHash. Its column is SYSMASTER.ConfigJson, unlike the
        /// Description property, which uses the CusNavLinkCfgInfo key.
        /// </summary>
        private string __fx__ConfigJson;
        internal string GetConfigJson() { return __fx__ConfigJson; }
        internal void SetConfigJson(string value) { __fx__ConfigJson = value; }
        private string __fx__ScriptBody;
        internal string GetScriptBody() { return __fx__ScriptBody; }
        internal void SetScriptBody(string value) { __fx__ScriptBody = value; }
        private string __fx__Css;
        internal string GetCss() { return __fx__Css; }
        internal void SetCss(string value) { __fx__Css = value; }
        private string __fx__Markup;
        internal string GetMarkup() { return __fx__Markup; }
        internal void SetMarkup(string value) { __fx__Markup = value; }
        private int __fx__Weight;
        internal int GetWeight() { return __fx__Weight; }
        internal void SetWeight(int value) { __fx__Weight = value; }
        private string __fx__Font;
        internal string GetFont() { return __fx__Font; }
        internal void SetFont(string value) { __fx__Font = value; }
        private int __fx__Border;
        internal int GetBorder() { return __fx__Border; }
        internal void SetBorder(int value) { __fx__Border = value; }
        private string __fx__Background;
        internal string GetBackground() { return __fx__Background; }
        internal void SetBackground(string value) { __fx__Background = value; }
        private int __fx__Opacity;
        internal int GetOpacity() { return __fx__Opacity; }
        internal void SetOpacity(int value) { __fx__Opacity = value; }
        private int __fx__Shadow;
        internal int GetShadow() { return __fx__Shadow; }
        internal void SetShadow(int value) { __fx__Shadow = value; }
        private string __fx__Label;
        internal string GetLabel() { return __fx__Label; }
        internal void SetLabel(string value) { __fx__Label = value; }
        private string __fx__Hint;
        internal string GetHint() { return __fx__Hint; }
        internal void SetHint(string value) { __fx__Hint = value; }
        private string __fx__Url;
        internal string GetUrl() { return __fx__Url; }
        internal void SetUrl(string value) { __fx__Url = value; }
        private string __fx__Path;
        internal string GetPath() { return __fx__Path; }
        internal void SetPath(string value) { __fx__Path = value; }
        private int __fx__Order;
        internal int GetOrder() { return __fx__Order; }
        internal void SetOrder(int value) { __fx__Order = value; }
        private string __fx__Color;
        internal string GetColor() { return __fx__Color; }
        internal void SetColor(string value) { __fx__Color = value; }
        private string __fx__Brush;
        internal string GetBrush() { return __fx__Brush; }
        internal void SetBrush(string value) { __fx__Brush = value; }
        private int __fx__Scale;
        internal int GetScale() { return __fx__Scale; }
        internal void SetScale(int value) { __fx__Scale = value; }
        private int __fx__Offset;
        internal int GetOffset() { return __fx__Offset; }
        internal void SetOffset(int value) { __fx__Offset = value; }
        private int __fx__Delay;
        internal int GetDelay() { return __fx__Delay; }
        internal void SetDelay(int value) { __fx__Delay = value; }
        private string __fx__EventName;
        internal string GetEventName() { return __fx__EventName; }
        internal void SetEventName(string value) { __fx__EventName = value; }
        private string __fx__Action;
        internal string GetAction() { return __fx__Action; }
        internal void SetAction(string value) { __fx__Action = value; }
        private string __fx__Handler;
        internal string GetHandler() { return __fx__Handler; }
        internal void SetHandler(string value) { __fx__Handler = value; }
        private string __fx__Binding;
        internal string GetBinding() { return __fx__Binding; }
        internal void SetBinding(string value) { __fx__Binding = value; }
        private string __fx__Source;
        internal string GetSource() { return __fx__Source; }
        internal void SetSource(string value) { __fx__Source = value; }
        private string __fx__Origin;
        internal string GetOrigin() { return __fx__Origin; }
        internal void SetOrigin(string value) { __fx__Origin = value; }
        private int __fx__Index;
        internal int GetIndex() { return __fx__Index; }
        internal void SetIndex(int value) { __fx__Index = value; }
        private int __fx__Count;
        internal int GetCount() { return __fx__Count; }
        internal void SetCount(int value) { __fx__Count = value; }
        /// <summary>
        /// Read by NavMenuDefaultStyleString to pick the menu CSS class.
        /// </summary>
        private int __fx__StyleKind;
        internal int GetStyleKind() { return __fx__StyleKind; }
        internal void SetStyleKind(int value) { __fx__StyleKind = value; }
        private int __fx__Variant;
        internal int GetVariant() { return __fx__Variant; }
        internal void SetVariant(int value) { __fx__Variant = value; }
        private int __fx__Density;
        internal int GetDensity() { return __fx__Density; }
        internal void SetDensity(int value) { __fx__Density = value; }
        private int __fx__Spacing;
        internal int GetSpacing() { return __fx__Spacing; }
        internal void SetSpacing(int value) { __fx__Spacing = value; }
        private string __fx__Role;
        internal string GetRole() { return __fx__Role; }
        internal void SetRole(string value) { __fx__Role = value; }
        private int __fx__Access;
        internal int GetAccess() { return __fx__Access; }
        internal void SetAccess(int value) { __fx__Access = value; }
        /// <summary>
        /// Stored under the SYSMASTER.Remark4 key in both ReadData and WriteData.
        /// </summary>
        private string __fx__Remark4;

        [XmlAttribute]
        internal string Remark4
        {
            get { return __fx__Remark4; }
            set { __fx__Remark4 = value; }
        }
        private string __fx__Note;
        internal string GetNote() { return __fx__Note; }
        internal void SetNote(string value) { __fx__Note = value; }
        private string __fx__Comment;
        internal string GetComment() { return __fx__Comment; }
        internal void SetComment(string value) { __fx__Comment = value; }
        private int __fx__Limit;
        internal int GetLimit() { return __fx__Limit; }
        internal void SetLimit(int value) { __fx__Limit = value; }
        private int __fx__Threshold;
        internal int GetThreshold() { return __fx__Threshold; }
        internal void SetThreshold(int value) { __fx__Threshold = value; }
        private int __fx__Ratio;
        internal int GetRatio() { return __fx__Ratio; }
        internal void SetRatio(int value) { __fx__Ratio = value; }
        private int __fx__Minimum;
        internal int GetMinimum() { return __fx__Minimum; }
        internal void SetMinimum(int value) { __fx__Minimum = value; }
        private int __fx__Maximum;
        internal int GetMaximum() { return __fx__Maximum; }
        internal void SetMaximum(int value) { __fx__Maximum = value; }
        private int __fx__Step;
        internal int GetStep() { return __fx__Step; }
        internal void SetStep(int value) { __fx__Step = value; }
        private int __fx__Sequence;
        internal int GetSequence() { return __fx__Sequence; }
        internal void SetSequence(int value) { __fx__Sequence = value; }
        private int __fx__Revision;
        internal int GetRevision() { return __fx__Revision; }
        internal void SetRevision(int value) { __fx__Revision = value; }

        /// <summary>
        /// Loads every value from a data source. It calls the base class first so inherited values
        /// are filled before this class's own. Each scalar is read under a fixed SYSMASTER key that
        /// must match the key used in WriteData. Owner, Author and Version are not read here,
        /// because they come only from the JSON in ExtraJson2.
        /// </summary>
        internal override void ReadData(IGetData fx)
        {
            base.ReadData(fx);
            Alias = fx.GetStringValue(SYSMASTER.Alias);
            AppNO = fx.GetStringValue(SYSMASTER.AppNO);
            PageCode = fx.GetStringValue(SYSMASTER.ApplyRoleNOs);
            PageName = fx.GetStringValue(SYSMASTER.ApplyFuncRoleNOs);
            Title = fx.GetStringValue(SYSMASTER.HideFieldsGID);
            Subtitle = fx.GetStringValue(SYSMASTER.HideAppElementNOs);
            Keyword = fx.GetStringValue(SYSMASTER.CusNavMenuCfgSet);
            Description = fx.GetStringValue(SYSMASTER.CusNavLinkCfgInfo);
            // ExtraJson2 is assigned before the ViewPath column is read, but neither assignment
            // triggers a parse. The JSON is only unpacked on a later ViewPath, GetVersion or
            // GetChildItems access, and at that point a view path key in the JSON replaces the
            // column value stored here.
            ExtraJson2 = fx.GetStringValue(SYSMASTER.CfgExtendItem);
            ViewPath = fx.GetStringValue(SYSMASTER.ItemRelationNOs);
            MasterPageType mvalue;
            // The four enums are only assigned when TryReadEnum reports success. An unreadable or
            // missing value leaves the current enum value in place instead of resetting it.
            if (TryReadEnum<MasterPageType>(fx, SYSMASTER.MasterType, out mvalue)) MasterType = mvalue;
            ViewCodeTypeEnum vcvalue;
            if (TryReadEnum<ViewCodeTypeEnum>(fx, SYSMASTER.ViewCodeType, out vcvalue)) SetViewCodeType(vcvalue);
            DesignTypeEnum dtvalue;
            if (TryReadEnum<DesignTypeEnum>(fx, SYSMASTER.DesignType, out dtvalue)) SetDesignType(dtvalue);
            GenerateTypeEnum gtvvalue;
            if (TryReadEnum<GenerateTypeEnum>(fx, SYSMASTER.GenerateType, out gtvvalue)) GenerateType = gtvvalue;
            // The SortOrder value is read from the EntListRowSelectMode key.
            SetSortOrder(fx.GetIntValue(SYSMASTER.EntListRowSelectMode));
            SetCaption(fx.GetStringValue(SYSMASTER.Caption));
            SetHeader(fx.GetStringValue(SYSMASTER.Header));
            SetFooter(fx.GetStringValue(SYSMASTER.Footer));
            SetPlaceholder(fx.GetStringValue(SYSMASTER.Placeholder));
            SetTooltip(fx.GetStringValue(SYSMASTER.Tooltip));
            SetIcon(fx.GetStringValue(SYSMASTER.Icon));
            SetLevel(fx.GetIntValue(SYSMASTER.Level));
            SetTheme(fx.GetStringValue(SYSMASTER.Theme));
            SetSkin(fx.GetStringValue(SYSMASTER.Skin));
            SetLayout(fx.GetStringValue(SYSMASTER.Layout));
            SetColumns(fx.GetIntValue(SYSMASTER.Columns));
            SetPrefix(fx.GetStringValue(SYSMASTER.Prefix));
            SetSuffix(fx.GetStringValue(SYSMASTER.Suffix));
            SetRoute(fx.GetStringValue(SYSMASTER.Route));
            SetTarget(fx.GetStringValue(SYSMASTER.Target));
            SetScript(fx.GetStringValue(SYSMASTER.Script));
            SetTemplate(fx.GetStringValue(SYSMASTER.Template));
            SetRows(fx.GetIntValue(SYSMASTER.Rows));
            SetRegion(fx.GetStringValue(SYSMASTER.Region));
            SetZone(fx.GetStringValue(SYSMASTER.Zone));
            SetGroup(fx.GetStringValue(SYSMASTER.Group));
            SetSection(fx.GetStringValue(SYSMASTER.Section));
            SetSegment(fx.GetStringValue(SYSMASTER.Segment));
            SetTag(fx.GetStringValue(SYSMASTER.Tag));
            SetPadding(fx.GetIntValue(SYSMASTER.Padding));
            SetMargin(fx.GetStringValue(SYSMASTER.Margin));
            SetWidth(fx.GetIntValue(SYSMASTER.Width));
            SetHeight(fx.GetIntValue(SYSMASTER.Height));
            SetMinWidth(fx.GetIntValue(SYSMASTER.MinWidth));
            SetMaxWidth(fx.GetIntValue(SYSMASTER.MaxWidth));
            SetCss(fx.GetStringValue(SYSMASTER.Css));
            SetMarkup(fx.GetStringValue(SYSMASTER.Markup));
            SetWeight(fx.GetIntValue(SYSMASTER.Weight));
            SetFont(fx.GetStringValue(SYSMASTER.Font));
            SetBorder(fx.GetIntValue(SYSMASTER.Border));
            SetBackground(fx.GetStringValue(SYSMASTER.Background));
            SetOpacity(fx.GetIntValue(SYSMASTER.Opacity));
            SetShadow(fx.GetIntValue(SYSMASTER.Shadow));
            SetLabel(fx.GetStringValue(SYSMASTER.Label));
            SetHint(fx.GetStringValue(SYSMASTER.Hint));
            SetUrl(fx.GetStringValue(SYSMASTER.Url));
            SetPath(fx.GetStringValue(SYSMASTER.Path));
            SetOrder(fx.GetIntValue(SYSMASTER.Order));
            SetColor(fx.GetStringValue(SYSMASTER.Color));
            SetBrush(fx.GetStringValue(SYSMASTER.Brush));
            SetScale(fx.GetIntValue(SYSMASTER.Scale));
            SetBinding(fx.GetStringValue(SYSMASTER.Binding));
            SetSource(fx.GetStringValue(SYSMASTER.Source));
            SetOrigin(fx.GetStringValue(SYSMASTER.Origin));
            SetIndex(fx.GetIntValue(SYSMASTER.Index));
            SetCount(fx.GetIntValue(SYSMASTER.Count));
            SetOffset(fx.GetIntValue(SYSMASTER.Offset));
            SetDelay(fx.GetIntValue(SYSMASTER.Delay));
            SetEventName(fx.GetStringValue(SYSMASTER.EventName));
            SetAction(fx.GetStringValue(SYSMASTER.Action));
            SetHandler(fx.GetStringValue(SYSMASTER.Handler));
            SetStyleKind(fx.GetIntValue(SYSMASTER.StyleKind));
            SetVariant(fx.GetIntValue(SYSMASTER.Variant));
            SetDensity(fx.GetIntValue(SYSMASTER.Density));
            SetSpacing(fx.GetIntValue(SYSMASTER.Spacing));
            SetRole(fx.GetStringValue(SYSMASTER.Role));
            SetMode(fx.GetIntValue(SYSMASTER.Mode));
            SetFlags(fx.GetIntValue(SYSMASTER.Flags));
            SetConfigJson(fx.GetStringValue(SYSMASTER.ConfigJson));
            SetScriptBody(fx.GetStringValue(SYSMASTER.ScriptBody));
            Remark4 = fx.GetStringValue(SYSMASTER.Remark4);
            SetAccess(fx.GetIntValue(SYSMASTER.Access));
            SetNote(fx.GetStringValue(SYSMASTER.Note));
            SetComment(fx.GetStringValue(SYSMASTER.Comment));
            SetLimit(fx.GetIntValue(SYSMASTER.Limit));
            SetThreshold(fx.GetIntValue(SYSMASTER.Threshold));
            SetRatio(fx.GetIntValue(SYSMASTER.Ratio));
            SetMinimum(fx.GetIntValue(SYSMASTER.Minimum));
            SetMaximum(fx.GetIntValue(SYSMASTER.Maximum));
            SetStep(fx.GetIntValue(SYSMASTER.Step));
            SetSequence(fx.GetIntValue(SYSMASTER.Sequence));
            SetRevision(fx.GetIntValue(SYSMASTER.Revision));
        }

        /// <summary>
        /// Writes every value back under the same SYSMASTER keys that ReadData uses, starting with
        /// the base class. Adding a field means adding it to both methods with the same key.
        /// </summary>
        internal override void WriteData(ISetData fx)
        {
            base.WriteData(fx);
            fx.SetValue(SYSMASTER.Alias, Alias);
            fx.SetValue(SYSMASTER.AppNO, AppNO);
            fx.SetValue(SYSMASTER.ApplyRoleNOs, PageCode);
            fx.SetValue(SYSMASTER.ApplyFuncRoleNOs, PageName);
            fx.SetValue(SYSMASTER.HideFieldsGID, Title);
            fx.SetValue(SYSMASTER.HideAppElementNOs, Subtitle);
            fx.SetValue(SYSMASTER.CusNavMenuCfgSet, Keyword);
            fx.SetValue(SYSMASTER.CusNavLinkCfgInfo, Description);
            fx.SetValue(SYSMASTER.CfgExtendItem, ExtraJson2);
            // Reading ViewPath here may trigger ParseExtraJson. If the JSON written on the
            // previous line contains a view path key, that value is what gets written to the
            // ItemRelationNOs column.
            fx.SetValue(SYSMASTER.ItemRelationNOs, ViewPath);
            WriteEnum(fx, SYSMASTER.MasterType, MasterType);
            WriteEnum(fx, SYSMASTER.ViewCodeType, GetViewCodeType());
            WriteEnum(fx, SYSMASTER.DesignType, GetDesignType());
            WriteEnum(fx, SYSMASTER.GenerateType, GenerateType);
            // SortOrder is written under EntListRowSelectMode, mirroring ReadData.
            fx.SetValue(SYSMASTER.EntListRowSelectMode, GetSortOrder());
            fx.SetValue(SYSMASTER.Caption, GetCaption());
            fx.SetValue(SYSMASTER.Header, GetHeader());
            fx.SetValue(SYSMASTER.Footer, GetFooter());
            fx.SetValue(SYSMASTER.Placeholder, GetPlaceholder());
            fx.SetValue(SYSMASTER.Tooltip, GetTooltip());
            fx.SetValue(SYSMASTER.Icon, GetIcon());
            fx.SetValue(SYSMASTER.Level, GetLevel());
            fx.SetValue(SYSMASTER.Theme, GetTheme());
            fx.SetValue(SYSMASTER.Skin, GetSkin());
            fx.SetValue(SYSMASTER.Layout, GetLayout());
            fx.SetValue(SYSMASTER.Columns, GetColumns());
            fx.SetValue(SYSMASTER.Prefix, GetPrefix());
            fx.SetValue(SYSMASTER.Suffix, GetSuffix());
            fx.SetValue(SYSMASTER.Route, GetRoute());
            fx.SetValue(SYSMASTER.Target, GetTarget());
            fx.SetValue(SYSMASTER.Script, GetScript());
            fx.SetValue(SYSMASTER.Template, GetTemplate());
            fx.SetValue(SYSMASTER.Rows, GetRows());
            fx.SetValue(SYSMASTER.Region, GetRegion());
            fx.SetValue(SYSMASTER.Zone, GetZone());
            fx.SetValue(SYSMASTER.Group, GetGroup());
            fx.SetValue(SYSMASTER.Section, GetSection());
            fx.SetValue(SYSMASTER.Segment, GetSegment());
            fx.SetValue(SYSMASTER.Tag, GetTag());
            fx.SetValue(SYSMASTER.Padding, GetPadding());
            fx.SetValue(SYSMASTER.Margin, GetMargin());
            fx.SetValue(SYSMASTER.Width, GetWidth());
            fx.SetValue(SYSMASTER.Height, GetHeight());
            fx.SetValue(SYSMASTER.MinWidth, GetMinWidth());
            fx.SetValue(SYSMASTER.MaxWidth, GetMaxWidth());
            fx.SetValue(SYSMASTER.Css, GetCss());
            fx.SetValue(SYSMASTER.Markup, GetMarkup());
            fx.SetValue(SYSMASTER.Weight, GetWeight());
            fx.SetValue(SYSMASTER.Font, GetFont());
            fx.SetValue(SYSMASTER.Border, GetBorder());
            fx.SetValue(SYSMASTER.Background, GetBackground());
            fx.SetValue(SYSMASTER.Opacity, GetOpacity());
            fx.SetValue(SYSMASTER.Shadow, GetShadow());
            fx.SetValue(SYSMASTER.Label, GetLabel());
            fx.SetValue(SYSMASTER.Hint, GetHint());
            fx.SetValue(SYSMASTER.Url, GetUrl());
            fx.SetValue(SYSMASTER.Path, GetPath());
            fx.SetValue(SYSMASTER.Order, GetOrder());
            fx.SetValue(SYSMASTER.Color, GetColor());
            fx.SetValue(SYSMASTER.Brush, GetBrush());
            fx.SetValue(SYSMASTER.Scale, GetScale());
            fx.SetValue(SYSMASTER.Binding, GetBinding());
            fx.SetValue(SYSMASTER.Source, GetSource());
            fx.SetValue(SYSMASTER.Origin, GetOrigin());
            fx.SetValue(SYSMASTER.Index, GetIndex());
            fx.SetValue(SYSMASTER.Count, GetCount());
            fx.SetValue(SYSMASTER.Offset, GetOffset());
            fx.SetValue(SYSMASTER.Delay, GetDelay());
            fx.SetValue(SYSMASTER.EventName, GetEventName());
            fx.SetValue(SYSMASTER.Action, GetAction());
            fx.SetValue(SYSMASTER.Handler, GetHandler());
            fx.SetValue(SYSMASTER.StyleKind, GetStyleKind());
            fx.SetValue(SYSMASTER.Variant, GetVariant());
            fx.SetValue(SYSMASTER.Density, GetDensity());
            fx.SetValue(SYSMASTER.Spacing, GetSpacing());
            fx.SetValue(SYSMASTER.Role, GetRole());
            fx.SetValue(SYSMASTER.Mode, GetMode());
            fx.SetValue(SYSMASTER.Flags, GetFlags());
            fx.SetValue(SYSMASTER.ConfigJson, GetConfigJson());
            fx.SetValue(SYSMASTER.ScriptBody, GetScriptBody());
            fx.SetValue(SYSMASTER.Access, GetAccess());
            fx.SetValue(SYSMASTER.Remark4, Remark4);
            fx.SetValue(SYSMASTER.Note, GetNote());
            fx.SetValue(SYSMASTER.Comment, GetComment());
            fx.SetValue(SYSMASTER.Limit, GetLimit());
            fx.SetValue(SYSMASTER.Threshold, GetThreshold());
            fx.SetValue(SYSMASTER.Ratio, GetRatio());
            fx.SetValue(SYSMASTER.Minimum, GetMinimum());
            fx.SetValue(SYSMASTER.Maximum, GetMaximum());
            fx.SetValue(SYSMASTER.Step, GetStep());
            fx.SetValue(SYSMASTER.Sequence, GetSequence());
            fx.SetValue(SYSMASTER.Revision, GetRevision());
        }

        /// <summary>
        /// The getter parses ExtraJson2 first when that has not happened yet. The setter only
        /// writes the backing field and does not mark the JSON as parsed, so a value set before the
        /// first get can still be replaced by the JSON.
        /// </summary>
        [XmlAttribute]
        internal string ViewPath
        {
            get
            {
                if (!__fx__ExtraJsonParsed) ParseExtraJson();
                return __fx__ViewPath;
            }
            set { __fx__ViewPath = value; }
        }
        /// <summary>
        /// Owner is filled only by ParseExtraJson or SetOwner. GetOwner does not trigger the lazy
        /// parse, so it returns null until something else has parsed the JSON.
        /// </summary>
        private string __fx__Owner;
        internal string GetOwner() { return __fx__Owner; }
        internal void SetOwner(string value) { __fx__Owner = value; }
        /// <summary>
        /// Author is filled only by ParseExtraJson or SetAuthor. Like GetOwner, GetAuthor does not
        /// parse on demand.
        /// </summary>
        private string __fx__Author;
        internal string GetAuthor() { return __fx__Author; }
        internal void SetAuthor(string value) { __fx__Author = value; }
        private string __fx__Version;
        /// <summary>
        /// Unlike GetOwner and GetAuthor, this getter triggers the lazy parse, so Version is
        /// available on first call whenever the JSON carries it.
        /// </summary>
        internal string GetVersion()
        {
            if (!__fx__ExtraJsonParsed) ParseExtraJson();
            return __fx__Version;
        }
        internal void SetVersion(string value) { __fx__Version = value; }
        private DesignTypeEnum __fx__designType;
        internal DesignTypeEnum GetDesignType() { return __fx__designType; }
        internal void SetDesignType(DesignTypeEnum value) { __fx__designType = value; }

        /// <summary>
        /// 数据来源类型：母版页指定了视图路径(ViewPath)时为视图，否则为数据表。
        /// </summary>
        internal SourceKind GetSourceKind()
        {
            // Reading ViewPath can trigger ParseExtraJson. For example, a null or empty path gives
            // Table, and any non-empty path, even one that only came from the JSON, gives View.
            return string.IsNullOrEmpty(ViewPath) ? SourceKind.Table : SourceKind.View;
        }

        public bool IsOnLineDesignType
        {
            // True only for DesignTypeEnum.OnLine, which comes from the DesignType column when
            // ReadData's TryReadEnum succeeds.
            get { return GetDesignType() == DesignTypeEnum.OnLine; }
        }

        private ViewCodeTypeEnum __fx__viewCodeType;
        internal ViewCodeTypeEnum GetViewCodeType() { return __fx__viewCodeType; }
        internal void SetViewCodeType(ViewCodeTypeEnum value) { __fx__viewCodeType = value; }
        /// <summary>
        /// GenerateType is only assigned by ReadData when TryReadEnum succeeds, and WriteData
        /// writes it through WriteEnum.
        /// </summary>
        private GenerateTypeEnum __f__GenerateType;

        [XmlAttribute]
        internal GenerateTypeEnum GenerateType
        {
            get { return __f__GenerateType; }
            set { __f__GenerateType = value; }
        }

    }
}
