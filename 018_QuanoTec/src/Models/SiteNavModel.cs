/*
 * Holds the design model of a site navigation block: layout numbers, two flags, a title, six
 * attribute objects and a list of NavItem entries. The constructor tags the model with the siteNav
 * style. SaveBindingsJson and LoadBindingsJson mirror each other: each calls the BaseDesignModel
 * version first, then handles every field under a ResourceKeys key. Attribute objects go through
 * AddAttrAlways and GetAttr, and the items through AddList and GetAttrList. RenderTo passes the
 * whole model to HtmlPageWriter.RenderSiteNav, so the output comes from the writer, not from this
 * class.
 */
namespace Models
{
    internal class SiteNavModel : QuanoTec.Design.BaseDesignModel
    {
        internal int Alignment = 0;

        /// <summary>
        /// Opacity and Scale are doubles, saved with AddDouble and read with GetDouble. Every other
        /// numeric field in the model is an int.
        /// </summary>
        internal double Opacity = 0;

        internal int Padding = 0;

        internal double Scale = 0;

        internal int Rank = 0;

        internal int Level = 0;

        /// <summary>
        /// Header, Footer, Menu, Banner, Sidebar, FooterLinks and Settings each start as a new
        /// instance. LoadBindingsJson swaps each for the object GetAttr returns.
        /// </summary>
        internal App.Codegen.NavHeader Header = new App.Codegen.NavHeader();

        internal int Width = 0;

        internal int Height = 0;

        internal int Spacing = 0;

        internal App.Codegen.NavFooter Footer = new App.Codegen.NavFooter();

        internal bool IsVisible = false;

        internal bool IsEnabled = false;

        internal int Order3 = 0;

        internal App.Codegen.NavMenu Menu = new App.Codegen.NavMenu();

        internal int Columns = 0;

        internal int Rows = 0;

        internal App.Codegen.NavBanner Banner = new App.Codegen.NavBanner();

        internal App.Codegen.NavSidebar Sidebar = new App.Codegen.NavSidebar();

        internal App.Codegen.NavFooterLinks FooterLinks = new App.Codegen.NavFooterLinks();

        internal int Gap = 0;

        internal int Margin = 0;

        internal int Border = 0;

        internal int Radius = 0;

        internal int Shadow = 0;

        internal int Tint = 0;

        internal int Contrast = 0;

        internal int Brightness = 0;

        internal int Saturation = 0;

        internal int Blur = 0;

        internal int Speed = 0;

        internal string Title = string.Empty;

        internal int Duration = 0;

        /// <summary>
        /// Settings is a NavSettings, which itself holds seven attribute objects. Saving the model
        /// therefore also saves those objects under SettingsKey.
        /// </summary>
        internal App.Codegen.NavSettings Settings = new App.Codegen.NavSettings();

        internal int Delay = 0;

        internal int Threshold = 0;

        internal int Limit = 0;

        internal int Offset = 0;

        internal int Weight = 0;

        internal int Depth2 = 0;

        /// <summary>
        /// Items5 starts empty. It is saved with AddList under ItemsKey, and on load it is replaced
        /// by the list GetAttrList builds, not filled in place.
        /// </summary>
        internal System.Collections.Generic.List<App.Codegen.NavItem> Items5 = new System.Collections.Generic.List<App.Codegen.NavItem>();

        /// <summary>
        /// The tag style is set only here, before any load. Neither JSON override in this class
        /// sets it.
        /// </summary>
        public SiteNavModel()
        {
            this.SetTagStyle(QuanoTec.Design.ModelTagStyle.siteNav);
        }

        /// <summary>
        /// Writes the base fields, then the model fields, then the item list last. Most keys follow
        /// the field name, with these exceptions: Order3 goes under OrderKey and Depth2 under
        /// DepthKey. Duration goes under TopKey, Threshold under EnabledKey and Limit under
        /// VisibleKey. Settings is written before Duration, which is not the declaration order.
        /// </summary>
        internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject c, Core.PreCompileWrapper e)
        {
            base.SaveBindingsJson(c, e);

            Core.JsonHelper2.AddInt(e, this.Alignment, c, Core2.ResourceKeys.AlignmentKey());
            Core.JsonHelper2.AddDouble(e, this.Opacity, c, Core2.ResourceKeys.OpacityKey());
            Core.JsonHelper2.AddInt(e, this.Padding, c, Core2.ResourceKeys.PaddingKey());
            Core.JsonHelper2.AddDouble(e, this.Scale, c, Core2.ResourceKeys.ScaleKey());
            Core.JsonHelper2.AddInt(e, this.Rank, c, Core2.ResourceKeys.RankKey());
            Core.JsonHelper2.AddInt(e, this.Level, c, Core2.ResourceKeys.LevelKey());
            Core.JsonHelper2.AddAttrAlways(e, this.Header, c, Core2.ResourceKeys.HeaderKey());
            Core.JsonHelper2.AddInt(e, this.Width, c, Core2.ResourceKeys.WidthKey());
            Core.JsonHelper2.AddInt(e, this.Height, c, Core2.ResourceKeys.HeightKey());
            Core.JsonHelper2.AddInt(e, this.Spacing, c, Core2.ResourceKeys.SpacingKey());
            Core.JsonHelper2.AddAttrAlways(e, this.Footer, c, Core2.ResourceKeys.FooterKey());
            Core.JsonHelper2.AddBool(e, this.IsVisible, c, Core2.ResourceKeys.IsVisibleKey());
            Core.JsonHelper2.AddBool(e, this.IsEnabled, c, Core2.ResourceKeys.IsEnabledKey());
            Core.JsonHelper2.AddInt(e, this.Order3, c, Core2.ResourceKeys.OrderKey());
            Core.JsonHelper2.AddAttrAlways(e, this.Menu, c, Core2.ResourceKeys.MenuKey());
            Core.JsonHelper2.AddInt(e, this.Columns, c, Core2.ResourceKeys.ColumnsKey());
            Core.JsonHelper2.AddInt(e, this.Rows, c, Core2.ResourceKeys.RowsKey());
            Core.JsonHelper2.AddAttrAlways(e, this.Banner, c, Core2.ResourceKeys.BannerKey());
            Core.JsonHelper2.AddAttrAlways(e, this.Sidebar, c, Core2.ResourceKeys.SidebarKey());
            Core.JsonHelper2.AddAttrAlways(e, this.FooterLinks, c, Core2.ResourceKeys.FooterLinksKey());
            Core.JsonHelper2.AddInt(e, this.Gap, c, Core2.ResourceKeys.GapKey());
            Core.JsonHelper2.AddInt(e, this.Margin, c, Core2.ResourceKeys.MarginKey());
            Core.JsonHelper2.AddInt(e, this.Border, c, Core2.ResourceKeys.BorderKey());
            Core.JsonHelper2.AddInt(e, this.Radius, c, Core2.ResourceKeys.RadiusKey());
            Core.JsonHelper2.AddInt(e, this.Shadow, c, Core2.ResourceKeys.ShadowKey());
            Core.JsonHelper2.AddInt(e, this.Tint, c, Core2.ResourceKeys.TintKey());
            Core.JsonHelper2.AddInt(e, this.Contrast, c, Core2.ResourceKeys.ContrastKey());
            Core.JsonHelper2.AddInt(e, this.Brightness, c, Core2.ResourceKeys.BrightnessKey());
            Core.JsonHelper2.AddInt(e, this.Saturation, c, Core2.ResourceKeys.SaturationKey());
            Core.JsonHelper2.AddInt(e, this.Blur, c, Core2.ResourceKeys.BlurKey());
            Core.JsonHelper2.AddInt(e, this.Speed, c, Core2.ResourceKeys.SpeedKey());
            Core.JsonHelper2.AddString(e, this.Title, c, Core2.ResourceKeys.TitleKey());
            Core.JsonHelper2.AddAttrAlways(e, this.Settings, c, Core2.ResourceKeys.SettingsKey());
            Core.JsonHelper2.AddInt(e, this.Duration, c, Core2.ResourceKeys.TopKey());
            Core.JsonHelper2.AddInt(e, this.Delay, c, Core2.ResourceKeys.DelayKey());
            Core.JsonHelper2.AddInt(e, this.Threshold, c, Core2.ResourceKeys.EnabledKey());
            Core.JsonHelper2.AddInt(e, this.Limit, c, Core2.ResourceKeys.VisibleKey());
            Core.JsonHelper2.AddInt(e, this.Offset, c, Core2.ResourceKeys.OffsetKey());
            Core.JsonHelper2.AddInt(e, this.Weight, c, Core2.ResourceKeys.WeightKey());
            Core.JsonHelper2.AddInt(e, this.Depth2, c, Core2.ResourceKeys.DepthKey());
            
            // The NavItem list is written after every scalar and attribute field. Each item's own
            // SaveBindingsJson supplies its entry content.
            Core.JsonHelper2.AddList(e, this.Items5, c, Core2.ResourceKeys.ItemsKey());
        }

        /// <summary>
        /// Reads each field from the key the save used, for example Duration from TopKey and
        /// Threshold from EnabledKey. Every attribute object and the item list are replaced by new
        /// objects from the helpers.
        /// </summary>
        internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject c, Core.PreCompileWrapper e)
        {
            base.LoadBindingsJson(c, e);

            this.Alignment = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.AlignmentKey());
            this.Opacity = Core.JsonHelper2.GetDouble(e, c, Core2.ResourceKeys.OpacityKey());
            this.Padding = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.PaddingKey());
            this.Scale = Core.JsonHelper2.GetDouble(e, c, Core2.ResourceKeys.ScaleKey());
            this.Rank = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.RankKey());
            this.Level = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.LevelKey());
            this.Header = Core.JsonHelper2.GetAttr<App.Codegen.NavHeader>(e, c, Core2.ResourceKeys.HeaderKey());
            this.Width = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.WidthKey());
            this.Height = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.HeightKey());
            this.Spacing = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.SpacingKey());
            this.Footer = Core.JsonHelper2.GetAttr<App.Codegen.NavFooter>(e, c, Core2.ResourceKeys.FooterKey());
            this.IsVisible = Core.JsonHelper2.GetBool(e, c, Core2.ResourceKeys.IsVisibleKey());
            this.IsEnabled = Core.JsonHelper2.GetBool(e, c, Core2.ResourceKeys.IsEnabledKey());
            this.Order3 = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.OrderKey());
            this.Menu = Core.JsonHelper2.GetAttr<App.Codegen.NavMenu>(e, c, Core2.ResourceKeys.MenuKey());
            this.Columns = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.ColumnsKey());
            this.Rows = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.RowsKey());
            this.Banner = Core.JsonHelper2.GetAttr<App.Codegen.NavBanner>(e, c, Core2.ResourceKeys.BannerKey());
            this.Sidebar = Core.JsonHelper2.GetAttr<App.Codegen.NavSidebar>(e, c, Core2.ResourceKeys.SidebarKey());
            this.FooterLinks = Core.JsonHelper2.GetAttr<App.Codegen.NavFooterLinks>(e, c, Core2.ResourceKeys.FooterLinksKey());
            this.Gap = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.GapKey());
            this.Margin = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.MarginKey());
            this.Border = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.BorderKey());
            this.Radius = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.RadiusKey());
            this.Shadow = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.ShadowKey());
            this.Tint = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.TintKey());
            this.Contrast = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.ContrastKey());
            this.Brightness = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.BrightnessKey());
            this.Saturation = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.SaturationKey());
            this.Blur = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.BlurKey());
            this.Speed = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.SpeedKey());
            this.Title = Core.JsonHelper2.GetString(e, c, Core2.ResourceKeys.TitleKey());
            this.Settings = Core.JsonHelper2.GetAttr<App.Codegen.NavSettings>(e, c, Core2.ResourceKeys.SettingsKey());
            this.Duration = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.TopKey());
            this.Delay = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.DelayKey());
            this.Threshold = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.EnabledKey());
            this.Limit = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.VisibleKey());
            this.Offset = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.OffsetKey());
            this.Weight = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.WeightKey());
            this.Depth2 = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.DepthKey());
            // GetAttrList is given NavItem as its type argument, so each stored entry is loaded as
            // a NavItem.
            this.Items5 = Core.JsonHelper2.GetAttrList<App.Codegen.NavItem>(e, c, Core2.ResourceKeys.ItemsKey());
        }

        /// <summary>
        /// Does no rendering itself: it passes this model to the writer's RenderSiteNav.
        /// </summary>
        internal override void RenderTo(App.Codegen.HtmlPageWriter c)
        {
            c.RenderSiteNav(this);
        }
    }
}
