/*
 * Defines navigation attribute records that save themselves to a Newtonsoft JObject and load
 * themselves back from one. Every class derives from BaseAttr and overrides SaveBindingsJson and
 * LoadBindingsJson. Each override calls the base version first, then writes or reads each field
 * through Core.JsonHelper2 under a key from a Core2.ResourceKeys method. NavSettings holds
 * NavLinkGroup, NavSearch and five other attribute types, and passes them to AddAttrAlways and
 * GetAttr, so saving it also saves the objects it holds. The PreCompileWrapper argument is passed
 * unchanged into every helper call. For each field, a class's save and load must use the same key.
 */
namespace App.Codegen
{
    /// <summary>
    /// One navigation entry. SiteNavModel keeps a list of these in Items5 and saves them with
    /// AddList.
    /// </summary>
    internal class NavItem : QuanoTec.Design.BaseAttr
    {
        /// <summary>
        /// Label and Caption start from DefaultLabelText() rather than empty. An item saved before
        /// anyone edits it therefore writes that text for both, while its other strings are written
        /// empty, its flag false and Sequence 0.
        /// </summary>
        internal string Label = Core2.ResourceKeys.DefaultLabelText();

        internal string Caption = Core2.ResourceKeys.DefaultLabelText();

        internal string Description = string.Empty;

        internal string Tooltip = string.Empty;

        internal bool IsHighlighted = false;

        internal string Target = string.Empty;

        internal string Icon = string.Empty;

        internal int Sequence = 0;

        /// <summary>
        /// The parameterless constructor does no work of its own. Every field keeps its initializer
        /// value until LoadBindingsJson overwrites it.
        /// </summary>
        public NavItem()
        {
        }

        /// <summary>
        /// Writes the BaseAttr fields first, then the eight item fields. Each field goes through
        /// the Add call named for its type: AddString for the five strings, AddBool for
        /// IsHighlighted and AddInt for Sequence.
        /// </summary>
        internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject c, Core.PreCompileWrapper e)
        {
            base.SaveBindingsJson(c, e);

            Core.JsonHelper2.AddString(e, this.Label, c, Core2.ResourceKeys.LabelKey());
            Core.JsonHelper2.AddString(e, this.Caption, c, Core2.ResourceKeys.CaptionKey());
            Core.JsonHelper2.AddString(e, this.Description, c, Core2.ResourceKeys.DescriptionKey());
            Core.JsonHelper2.AddString(e, this.Tooltip, c, Core2.ResourceKeys.TooltipKey());
            // IsHighlighted is written under HighlightedKey, and LoadBindingsJson reads it from
            // that same key. Renaming the key on one side only would make the load read a key the
            // save never wrote.
            Core.JsonHelper2.AddBool(e, this.IsHighlighted, c, Core2.ResourceKeys.HighlightedKey());
            Core.JsonHelper2.AddString(e, this.Target, c, Core2.ResourceKeys.TargetKey());
            Core.JsonHelper2.AddString(e, this.Icon, c, Core2.ResourceKeys.IconKey());
            Core.JsonHelper2.AddInt(e, this.Sequence, c, Core2.ResourceKeys.SequenceKey());
        }

        /// <summary>
        /// Reads back what SaveBindingsJson wrote, base fields first. Every field is assigned the
        /// helper's result for its key. Whatever comes back replaces the initializer value,
        /// including the DefaultLabelText defaults of Label and Caption.
        /// </summary>
        internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject c, Core.PreCompileWrapper e)
        {
            base.LoadBindingsJson(c, e);

            this.Label = Core.JsonHelper2.GetString(e, c, Core2.ResourceKeys.LabelKey());
            this.Caption = Core.JsonHelper2.GetString(e, c, Core2.ResourceKeys.CaptionKey());
            this.Description = Core.JsonHelper2.GetString(e, c, Core2.ResourceKeys.DescriptionKey());
            this.Tooltip = Core.JsonHelper2.GetString(e, c, Core2.ResourceKeys.TooltipKey());
            this.IsHighlighted = Core.JsonHelper2.GetBool(e, c, Core2.ResourceKeys.HighlightedKey());
            // Sequence is read before Target and Icon, which is not the save order. Each read
            // still names the key its field was written under, so the pairing of field and key
            // matches the save.
            this.Sequence = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.SequenceKey());
            this.Target = Core.JsonHelper2.GetString(e, c, Core2.ResourceKeys.TargetKey());
            this.Icon = Core.JsonHelper2.GetString(e, c, Core2.ResourceKeys.IconKey());
        }
    }

    /// <summary>
    /// Header settings: a position in Left and Top, a text and four flags. SiteNavModel keeps one
    /// under HeaderKey.
    /// </summary>
    internal class NavHeader : QuanoTec.Design.BaseAttr
    {
        public int Left = 0;

        public int Top = 0;

        public string Text = string.Empty;

        public bool Enabled = false;

        public bool Visible = false;

        /// <summary>
        /// Pinned is saved and loaded under HeaderKey, not a key named after the field. Any change
        /// must be made on both the save and the load line together.
        /// </summary>
        public bool Pinned = false;

        public bool Collapsed = false;

        public NavHeader()
        {    
        }

        /// <summary>
        /// Writes the base fields, then two ints, one string and four bools. The seven keys
        /// (LeftKey, TopKey, TextKey, EnabledKey, VisibleKey, HeaderKey, CollapsedKey) are all
        /// different, so no field overwrites another in c. NavSearch uses the same seven keys in
        /// the same order.
        /// </summary>
        internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject c, Core.PreCompileWrapper e)
        {
            base.SaveBindingsJson(c, e);

            Core.JsonHelper2.AddInt(e, this.Left, c, Core2.ResourceKeys.LeftKey());
            Core.JsonHelper2.AddInt(e, this.Top, c, Core2.ResourceKeys.TopKey());
            Core.JsonHelper2.AddString(e, this.Text, c, Core2.ResourceKeys.TextKey());
            Core.JsonHelper2.AddBool(e, this.Enabled, c, Core2.ResourceKeys.EnabledKey());
            Core.JsonHelper2.AddBool(e, this.Visible, c, Core2.ResourceKeys.VisibleKey());
            Core.JsonHelper2.AddBool(e, this.Pinned, c, Core2.ResourceKeys.HeaderKey());
            Core.JsonHelper2.AddBool(e, this.Collapsed, c, Core2.ResourceKeys.CollapsedKey());
        }

        /// <summary>
        /// Mirrors SaveBindingsJson key for key, in the same order. Left and Top come back through
        /// GetInt, Text through GetString, and the four flags through GetBool.
        /// </summary>
        internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject c, Core.PreCompileWrapper e)
        {
            base.LoadBindingsJson(c, e);

            this.Left = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.LeftKey());
            this.Top = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.TopKey());
            this.Text = Core.JsonHelper2.GetString(e, c, Core2.ResourceKeys.TextKey());
            this.Enabled = Core.JsonHelper2.GetBool(e, c, Core2.ResourceKeys.EnabledKey());
            this.Visible = Core.JsonHelper2.GetBool(e, c, Core2.ResourceKeys.VisibleKey());
            this.Pinned = Core.JsonHelper2.GetBool(e, c, Core2.ResourceKeys.HeaderKey());
            this.Collapsed = Core.JsonHelper2.GetBool(e, c, Core2.ResourceKeys.CollapsedKey());
        }
    }

    /// <summary>
    /// Footer settings with six ints and four strings. SiteNavModel keeps one under FooterKey.
    /// </summary>
    internal class NavFooter : QuanoTec.Design.BaseAttr
    {
        public int Count = 0;

        public int Total = 0;

        public int Start = 0;

        public int End = 0;

        public int Step = 0;

        public int MaxItems = 0;

        public string FooterName = string.Empty;

        public string FooterAlias = string.Empty;

        public string FooterHint = string.Empty;

        public string FooterNote = string.Empty;

        public NavFooter()
        {
        }

        /// <summary>
        /// Key names here do not follow field names: Count goes under LeftKey, Step under
        /// CollapsedKey and FooterName under TextKey. For example, Count 3 and FooterName "Main"
        /// write 3 under LeftKey() and "Main" under TextKey(), and LoadBindingsJson assigns 3 and
        /// "Main" back to the same fields. NavSidebar, NavFooterLinks and NavLinkGroup use the same
        /// ten keys in the same order: six ints, then four strings.
        /// </summary>
        internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject c, Core.PreCompileWrapper e)
        {
            base.SaveBindingsJson(c, e);

            Core.JsonHelper2.AddInt(e, this.Count, c, Core2.ResourceKeys.LeftKey());
            Core.JsonHelper2.AddInt(e, this.Total, c, Core2.ResourceKeys.TotalKey());
            Core.JsonHelper2.AddInt(e, this.Start, c, Core2.ResourceKeys.StartKey());
            Core.JsonHelper2.AddInt(e, this.End, c, Core2.ResourceKeys.EndKey());
            Core.JsonHelper2.AddInt(e, this.Step, c, Core2.ResourceKeys.CollapsedKey());
            Core.JsonHelper2.AddInt(e, this.MaxItems, c, Core2.ResourceKeys.MaxItemsKey());
            Core.JsonHelper2.AddString(e, this.FooterName, c, Core2.ResourceKeys.TextKey());
            Core.JsonHelper2.AddString(e, this.FooterAlias, c, Core2.ResourceKeys.AliasKey());
            Core.JsonHelper2.AddString(e, this.FooterHint, c, Core2.ResourceKeys.HintKey());
            Core.JsonHelper2.AddString(e, this.FooterNote, c, Core2.ResourceKeys.NoteKey());
        }

        /// <summary>
        /// Reads each field from the key SaveBindingsJson used for it: Count from LeftKey, Step
        /// from CollapsedKey, FooterName from TextKey. The other fields use the key that matches
        /// their name.
        /// </summary>
        internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject c, Core.PreCompileWrapper e)
        {
            base.LoadBindingsJson(c, e);

            this.Count = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.LeftKey());
            this.Total = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.TotalKey());
            this.Start = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.StartKey());
            this.End = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.EndKey());
            this.Step = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.CollapsedKey());
            this.MaxItems = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.MaxItemsKey());
            this.FooterName = Core.JsonHelper2.GetString(e, c, Core2.ResourceKeys.TextKey());
            this.FooterAlias = Core.JsonHelper2.GetString(e, c, Core2.ResourceKeys.AliasKey());
            this.FooterHint = Core.JsonHelper2.GetString(e, c, Core2.ResourceKeys.HintKey());
            this.FooterNote = Core.JsonHelper2.GetString(e, c, Core2.ResourceKeys.NoteKey());
        }
    }

    /// <summary>
    /// Banner settings with two ints, a Prefix and Suffix string pair, and four flags. SiteNavModel
    /// keeps one under BannerKey.
    /// </summary>
    internal class NavBanner : QuanoTec.Design.BaseAttr
    {
        public int Index = 0;

        public int Position = 0;

        public string Prefix = string.Empty;

        public string Suffix = string.Empty;

        public bool IsLocked = false;

        public bool IsPinnedTop = false;

        public bool IsHidden = false;

        public bool IsMuted = false;

        public NavBanner()
        {
        }

        /// <summary>
        /// Index goes under LeftKey, Position under TopKey and Prefix under TextKey. Suffix gets
        /// SuffixKey. IsLocked, IsPinnedTop, IsHidden and IsMuted go under EnabledKey, VisibleKey,
        /// HeaderKey and CollapsedKey in that order. The eight keys are all different.
        /// </summary>
        internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject c, Core.PreCompileWrapper e)
        {
            base.SaveBindingsJson(c, e);

            Core.JsonHelper2.AddInt(e, this.Index, c, Core2.ResourceKeys.LeftKey());
            Core.JsonHelper2.AddInt(e, this.Position, c, Core2.ResourceKeys.TopKey());
            Core.JsonHelper2.AddString(e, this.Prefix, c, Core2.ResourceKeys.TextKey());
            Core.JsonHelper2.AddString(e, this.Suffix, c, Core2.ResourceKeys.SuffixKey());
            Core.JsonHelper2.AddBool(e, this.IsLocked, c, Core2.ResourceKeys.EnabledKey());
            Core.JsonHelper2.AddBool(e, this.IsPinnedTop, c, Core2.ResourceKeys.VisibleKey());
            Core.JsonHelper2.AddBool(e, this.IsHidden, c, Core2.ResourceKeys.HeaderKey());
            Core.JsonHelper2.AddBool(e, this.IsMuted, c, Core2.ResourceKeys.CollapsedKey());
        }

        /// <summary>
        /// Loads with the same field-to-key pairs as the save, so for example IsHidden comes back
        /// from HeaderKey and IsMuted from CollapsedKey.
        /// </summary>
        internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject c, Core.PreCompileWrapper e)
        {
            base.LoadBindingsJson(c, e);

            this.Index = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.LeftKey());
            this.Position = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.TopKey());
            this.Prefix = Core.JsonHelper2.GetString(e, c, Core2.ResourceKeys.TextKey());
            this.Suffix = Core.JsonHelper2.GetString(e, c, Core2.ResourceKeys.SuffixKey());
            this.IsLocked = Core.JsonHelper2.GetBool(e, c, Core2.ResourceKeys.EnabledKey());
            this.IsPinnedTop = Core.JsonHelper2.GetBool(e, c, Core2.ResourceKeys.VisibleKey());
            this.IsHidden = Core.JsonHelper2.GetBool(e, c, Core2.ResourceKeys.HeaderKey());
            this.IsMuted = Core.JsonHelper2.GetBool(e, c, Core2.ResourceKeys.CollapsedKey());
        }
    }

    /// <summary>
    /// Sidebar settings with six ints and four strings. SiteNavModel keeps one under SidebarKey.
    /// </summary>
    internal class NavSidebar : QuanoTec.Design.BaseAttr
    {
        public int Column = 0;

        public int Row = 0;

        public int Span = 0;

        public int Pad = 0;

        public int Gutter = 0;

        public int Stretch = 0;

        public string Href = string.Empty;

        public string Rel = string.Empty;

        public string Media = string.Empty;

        public string Sizes = string.Empty;

        public NavSidebar()
        {
        }

        /// <summary>
        /// Uses the ten-key layout shared with NavFooter. Column, Row, Span, Pad, Gutter and
        /// Stretch go to LeftKey, TotalKey, StartKey, EndKey, CollapsedKey and MaxItemsKey. Href,
        /// Rel, Media and Sizes go to TextKey, AliasKey, HintKey and NoteKey.
        /// </summary>
        internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject c, Core.PreCompileWrapper e)
        {
            base.SaveBindingsJson(c, e);

            Core.JsonHelper2.AddInt(e, this.Column, c, Core2.ResourceKeys.LeftKey());
            Core.JsonHelper2.AddInt(e, this.Row, c, Core2.ResourceKeys.TotalKey());
            Core.JsonHelper2.AddInt(e, this.Span, c, Core2.ResourceKeys.StartKey());
            Core.JsonHelper2.AddInt(e, this.Pad, c, Core2.ResourceKeys.EndKey());
            Core.JsonHelper2.AddInt(e, this.Gutter, c, Core2.ResourceKeys.CollapsedKey());
            Core.JsonHelper2.AddInt(e, this.Stretch, c, Core2.ResourceKeys.MaxItemsKey());
            Core.JsonHelper2.AddString(e, this.Href, c, Core2.ResourceKeys.TextKey());
            Core.JsonHelper2.AddString(e, this.Rel, c, Core2.ResourceKeys.AliasKey());
            Core.JsonHelper2.AddString(e, this.Media, c, Core2.ResourceKeys.HintKey());
            Core.JsonHelper2.AddString(e, this.Sizes, c, Core2.ResourceKeys.NoteKey());
        }

        /// <summary>
        /// Reads the same ten keys back into the same fields. Href is taken from TextKey, matching
        /// where the save put it.
        /// </summary>
        internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject c, Core.PreCompileWrapper e)
        {
            base.LoadBindingsJson(c, e);

            this.Column = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.LeftKey());
            this.Row = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.TotalKey());
            this.Span = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.StartKey());
            this.Pad = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.EndKey());
            this.Gutter = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.CollapsedKey());
            this.Stretch = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.MaxItemsKey());
            this.Href = Core.JsonHelper2.GetString(e, c, Core2.ResourceKeys.TextKey());
            this.Rel = Core.JsonHelper2.GetString(e, c, Core2.ResourceKeys.AliasKey());
            this.Media = Core.JsonHelper2.GetString(e, c, Core2.ResourceKeys.HintKey());
            this.Sizes = Core.JsonHelper2.GetString(e, c, Core2.ResourceKeys.NoteKey());
        }
    }

    /// <summary>
    /// Menu settings with two ints and three strings. SiteNavModel keeps one under MenuKey.
    /// </summary>
    internal class NavMenu : QuanoTec.Design.BaseAttr
    {
        public int Ordinal = 0;

        public int MaxDepth = 0;

        public string Key = string.Empty;

        public string Value = string.Empty;

        public string Path = string.Empty;

        public NavMenu()
        {
        }

        /// <summary>
        /// Ordinal goes under LeftKey, MaxDepth under MaxItemsKey, Key under TextKey, Value under
        /// SuffixKey and Path under HintKey. None of the five keys is named after its field.
        /// </summary>
        internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject c, Core.PreCompileWrapper e)
        {
            base.SaveBindingsJson(c, e);

            Core.JsonHelper2.AddInt(e, this.Ordinal, c, Core2.ResourceKeys.LeftKey());
            Core.JsonHelper2.AddInt(e, this.MaxDepth, c, Core2.ResourceKeys.MaxItemsKey());
            Core.JsonHelper2.AddString(e, this.Key, c, Core2.ResourceKeys.TextKey());
            Core.JsonHelper2.AddString(e, this.Value, c, Core2.ResourceKeys.SuffixKey());
            Core.JsonHelper2.AddString(e, this.Path, c, Core2.ResourceKeys.HintKey());
        }

        /// <summary>
        /// Restores the five fields from the same five keys in the same order as the save.
        /// </summary>
        internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject c, Core.PreCompileWrapper e)
        {
            base.LoadBindingsJson(c, e);

            this.Ordinal = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.LeftKey());
            this.MaxDepth = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.MaxItemsKey());
            this.Key = Core.JsonHelper2.GetString(e, c, Core2.ResourceKeys.TextKey());
            this.Value = Core.JsonHelper2.GetString(e, c, Core2.ResourceKeys.SuffixKey());
            this.Path = Core.JsonHelper2.GetString(e, c, Core2.ResourceKeys.HintKey());
        }
    }

    /// <summary>
    /// Six int and four string fields. SiteNavModel keeps one under FooterLinksKey.
    /// </summary>
    internal class NavFooterLinks : QuanoTec.Design.BaseAttr
    {
        public int Horizontal = 0;

        public int Vertical = 0;

        public int Angle = 0;

        public int Ratio = 0;

        public int Density = 0;

        public int Quality = 0;

        public string Kind = string.Empty;

        public string Source = string.Empty;

        public string Format = string.Empty;

        public string Codec = string.Empty;

        public NavFooterLinks()
        {
        }

        /// <summary>
        /// Uses the ten-key layout shared with NavFooter. Horizontal through Quality map to
        /// LeftKey, TotalKey, StartKey, EndKey, CollapsedKey and MaxItemsKey. Kind, Source, Format
        /// and Codec map to TextKey, AliasKey, HintKey and NoteKey.
        /// </summary>
        internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject c, Core.PreCompileWrapper e)
        {
            base.SaveBindingsJson(c, e);

            Core.JsonHelper2.AddInt(e, this.Horizontal, c, Core2.ResourceKeys.LeftKey());
            Core.JsonHelper2.AddInt(e, this.Vertical, c, Core2.ResourceKeys.TotalKey());
            Core.JsonHelper2.AddInt(e, this.Angle, c, Core2.ResourceKeys.StartKey());
            Core.JsonHelper2.AddInt(e, this.Ratio, c, Core2.ResourceKeys.EndKey());
            Core.JsonHelper2.AddInt(e, this.Density, c, Core2.ResourceKeys.CollapsedKey());
            Core.JsonHelper2.AddInt(e, this.Quality, c, Core2.ResourceKeys.MaxItemsKey());
            Core.JsonHelper2.AddString(e, this.Kind, c, Core2.ResourceKeys.TextKey());
            Core.JsonHelper2.AddString(e, this.Source, c, Core2.ResourceKeys.AliasKey());
            Core.JsonHelper2.AddString(e, this.Format, c, Core2.ResourceKeys.HintKey());
            Core.JsonHelper2.AddString(e, this.Codec, c, Core2.ResourceKeys.NoteKey());
        }

        /// <summary>
        /// Reads the ten keys back in the save order, ints through GetInt and strings through
        /// GetString.
        /// </summary>
        internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject c, Core.PreCompileWrapper e)
        {
            base.LoadBindingsJson(c, e);

            this.Horizontal = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.LeftKey());
            this.Vertical = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.TotalKey());
            this.Angle = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.StartKey());
            this.Ratio = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.EndKey());
            this.Density = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.CollapsedKey());
            this.Quality = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.MaxItemsKey());
            this.Kind = Core.JsonHelper2.GetString(e, c, Core2.ResourceKeys.TextKey());
            this.Source = Core.JsonHelper2.GetString(e, c, Core2.ResourceKeys.AliasKey());
            this.Format = Core.JsonHelper2.GetString(e, c, Core2.ResourceKeys.HintKey());
            this.Codec = Core.JsonHelper2.GetString(e, c, Core2.ResourceKeys.NoteKey());
        }
    }

    /// <summary>
    /// The largest attribute here: many int fields plus seven attribute objects (LinkGroup, Logo,
    /// Search, Breadcrumb, CookieBanner, SocialLinks, FooterBlock). It is saved as one attribute
    /// under SettingsKey of SiteNavModel.
    /// </summary>
    internal class NavSettings : QuanoTec.Design.BaseAttr
    {
        public int Mode = 0;

        /// <summary>
        /// Each attribute object starts as a fresh instance. LoadBindingsJson replaces the
        /// reference with the object GetAttr returns, so a reference taken before a load does not
        /// see the loaded values.
        /// </summary>
        public NavLinkGroup LinkGroup = new NavLinkGroup();

        public GridAttr Logo = new GridAttr();

        public int Hue = 0;

        public int Tone = 0;

        public int Warmth = 0;

        public int Glow = 0;

        public int Sharpness = 0;

        public int Gamma = 0;

        public int Exposure = 0;

        public int Vignette = 0;

        public int Grain = 0;

        public int Noise = 0;

        public int Bloom = 0;

        public int Fade = 0;

        /// <summary>
        /// Search is a NavSearch and is saved under HeaderKey, not a key named after the field.
        /// </summary>
        public NavSearch Search = new NavSearch();

        public int Dither = 0;

        public int Invert = 0;

        public int Flip = 0;

        public int Rotate = 0;

        public int Tilt = 0;

        public int Pan = 0;

        public int Zoom = 0;

        public int Snap = 0;

        public int Lock = 0;

        public int Anchor = 0;

        public int Pivot = 0;

        public int Snapshot = 0;

        public int Trail = 0;

        public int Echo = 0;

        public int Ripple = 0;

        public int Wave = 0;

        public int Pulse = 0;

        public int Beat = 0;

        public int Tempo = 0;

        public int Meter = 0;

        public int Chord = 0;

        public int Scale2 = 0;

        public int Key2 = 0;

        public SummaryAttr Breadcrumb = new SummaryAttr();

        public FormatAttr CookieBanner = new FormatAttr();

        public int Cap = 0;

        public int Floor = 0;

        public int Ceiling = 0;

        public ReportAttr SocialLinks = new ReportAttr();

        public ChartAttr FooterBlock = new ChartAttr();

        /// <summary>
        /// The constructor does no work of its own. Nested objects come from their field
        /// initializers.
        /// </summary>
        public NavSettings()
        {    
        }

        /// <summary>
        /// Writes the base fields, then every field in declaration order. Most ints use a key named
        /// after the field, but a few do not: Mode goes under EnabledKey, LinkGroup under
        /// FooterKey, Search under HeaderKey, and Dither, Invert and Flip under SpacingKey,
        /// WidthKey and HeightKey. Key2 goes under KeySignatureKey. The seven attribute objects go
        /// through AddAttrAlways rather than a typed Add call.
        /// </summary>
        internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject c, Core.PreCompileWrapper e)
        {
            base.SaveBindingsJson(c, e);

            Core.JsonHelper2.AddInt(e, this.Mode, c, Core2.ResourceKeys.EnabledKey());
            Core.JsonHelper2.AddAttrAlways(e, this.LinkGroup, c, Core2.ResourceKeys.FooterKey());
            Core.JsonHelper2.AddAttrAlways(e, this.Logo, c, Core2.ResourceKeys.LogoKey());
            Core.JsonHelper2.AddInt(e, this.Hue, c, Core2.ResourceKeys.HueKey());
            Core.JsonHelper2.AddInt(e, this.Tone, c, Core2.ResourceKeys.ToneKey());
            Core.JsonHelper2.AddInt(e, this.Warmth, c, Core2.ResourceKeys.WarmthKey());
            Core.JsonHelper2.AddInt(e, this.Glow, c, Core2.ResourceKeys.GlowKey());
            Core.JsonHelper2.AddInt(e, this.Sharpness, c, Core2.ResourceKeys.SharpnessKey());
            Core.JsonHelper2.AddInt(e, this.Gamma, c, Core2.ResourceKeys.GammaKey());
            Core.JsonHelper2.AddInt(e, this.Exposure, c, Core2.ResourceKeys.ExposureKey());
            Core.JsonHelper2.AddInt(e, this.Vignette, c, Core2.ResourceKeys.VignetteKey());
            Core.JsonHelper2.AddInt(e, this.Grain, c, Core2.ResourceKeys.GrainKey());
            Core.JsonHelper2.AddInt(e, this.Noise, c, Core2.ResourceKeys.NoiseKey());
            Core.JsonHelper2.AddInt(e, this.Bloom, c, Core2.ResourceKeys.BloomKey());
            Core.JsonHelper2.AddInt(e, this.Fade, c, Core2.ResourceKeys.FadeKey());
            Core.JsonHelper2.AddAttrAlways(e, this.Search, c, Core2.ResourceKeys.HeaderKey());
            Core.JsonHelper2.AddInt(e, this.Dither, c, Core2.ResourceKeys.SpacingKey());
            Core.JsonHelper2.AddInt(e, this.Invert, c, Core2.ResourceKeys.WidthKey());
            Core.JsonHelper2.AddInt(e, this.Flip, c, Core2.ResourceKeys.HeightKey());
            Core.JsonHelper2.AddInt(e, this.Rotate, c, Core2.ResourceKeys.RotateKey());
            Core.JsonHelper2.AddInt(e, this.Tilt, c, Core2.ResourceKeys.TiltKey());
            Core.JsonHelper2.AddInt(e, this.Pan, c, Core2.ResourceKeys.PanKey());
            Core.JsonHelper2.AddInt(e, this.Zoom, c, Core2.ResourceKeys.ZoomKey());
            Core.JsonHelper2.AddInt(e, this.Snap, c, Core2.ResourceKeys.SnapKey());
            Core.JsonHelper2.AddInt(e, this.Lock, c, Core2.ResourceKeys.LockKey());
            Core.JsonHelper2.AddInt(e, this.Anchor, c, Core2.ResourceKeys.AnchorKey());
            Core.JsonHelper2.AddInt(e, this.Pivot, c, Core2.ResourceKeys.PivotKey());
            Core.JsonHelper2.AddInt(e, this.Snapshot, c, Core2.ResourceKeys.SnapshotKey());
            Core.JsonHelper2.AddInt(e, this.Trail, c, Core2.ResourceKeys.TrailKey());
            Core.JsonHelper2.AddInt(e, this.Echo, c, Core2.ResourceKeys.EchoKey());
            Core.JsonHelper2.AddInt(e, this.Ripple, c, Core2.ResourceKeys.RippleKey());
            Core.JsonHelper2.AddInt(e, this.Wave, c, Core2.ResourceKeys.WaveKey());
            Core.JsonHelper2.AddInt(e, this.Pulse, c, Core2.ResourceKeys.PulseKey());
            Core.JsonHelper2.AddInt(e, this.Beat, c, Core2.ResourceKeys.BeatKey());
            Core.JsonHelper2.AddInt(e, this.Tempo, c, Core2.ResourceKeys.TempoKey());
            Core.JsonHelper2.AddInt(e, this.Meter, c, Core2.ResourceKeys.MeterKey());
            Core.JsonHelper2.AddInt(e, this.Chord, c, Core2.ResourceKeys.ChordKey());
            Core.JsonHelper2.AddInt(e, this.Scale2, c, Core2.ResourceKeys.Scale2Key());
            Core.JsonHelper2.AddInt(e, this.Key2, c, Core2.ResourceKeys.KeySignatureKey());
            Core.JsonHelper2.AddAttrAlways(e, this.Breadcrumb, c, Core2.ResourceKeys.BreadcrumbKey());
            Core.JsonHelper2.AddAttrAlways(e, this.CookieBanner, c, Core2.ResourceKeys.CookieBannerKey());
            Core.JsonHelper2.AddInt(e, this.Cap, c, Core2.ResourceKeys.CapKey());
            Core.JsonHelper2.AddInt(e, this.Floor, c, Core2.ResourceKeys.FloorKey());
            Core.JsonHelper2.AddInt(e, this.Ceiling, c, Core2.ResourceKeys.CeilingKey());
            Core.JsonHelper2.AddAttrAlways(e, this.SocialLinks, c, Core2.ResourceKeys.SocialLinksKey());
            Core.JsonHelper2.AddAttrAlways(e, this.FooterBlock, c, Core2.ResourceKeys.FooterBlockKey());
        }

        /// <summary>
        /// Mirrors SaveBindingsJson key for key. Each attribute object is rebuilt by GetAttr with
        /// its concrete type argument, such as NavLinkGroup for FooterKey and NavSearch for
        /// HeaderKey. The type argument must match the field's type, or the assignment does not
        /// compile.
        /// </summary>
        internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject c, Core.PreCompileWrapper e)
        {
            base.LoadBindingsJson(c, e);

            this.Mode = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.EnabledKey());
            this.LinkGroup = Core.JsonHelper2.GetAttr<NavLinkGroup>(e, c, Core2.ResourceKeys.FooterKey());
            this.Logo = Core.JsonHelper2.GetAttr<GridAttr>(e, c, Core2.ResourceKeys.LogoKey());
            this.Hue = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.HueKey());
            this.Tone = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.ToneKey());
            this.Warmth = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.WarmthKey());
            this.Glow = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.GlowKey());
            this.Sharpness = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.SharpnessKey());
            this.Gamma = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.GammaKey());
            this.Exposure = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.ExposureKey());
            this.Vignette = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.VignetteKey());
            this.Grain = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.GrainKey());
            this.Noise = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.NoiseKey());
            this.Bloom = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.BloomKey());
            this.Fade = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.FadeKey());
            this.Search = Core.JsonHelper2.GetAttr<NavSearch>(e, c, Core2.ResourceKeys.HeaderKey());
            this.Dither = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.SpacingKey());
            this.Invert = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.WidthKey());
            this.Flip = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.HeightKey());
            this.Rotate = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.RotateKey());
            this.Tilt = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.TiltKey());
            this.Pan = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.PanKey());
            this.Zoom = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.ZoomKey());
            this.Snap = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.SnapKey());
            this.Lock = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.LockKey());
            this.Anchor = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.AnchorKey());
            this.Pivot = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.PivotKey());
            this.Snapshot = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.SnapshotKey());
            this.Trail = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.TrailKey());
            this.Echo = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.EchoKey());
            this.Ripple = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.RippleKey());
            this.Wave = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.WaveKey());
            this.Pulse = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.PulseKey());
            this.Beat = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.BeatKey());
            this.Tempo = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.TempoKey());
            this.Meter = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.MeterKey());
            this.Chord = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.ChordKey());
            this.Scale2 = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.Scale2Key());
            this.Key2 = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.KeySignatureKey());
            this.Breadcrumb = Core.JsonHelper2.GetAttr<SummaryAttr>(e, c, Core2.ResourceKeys.BreadcrumbKey());
            this.CookieBanner = Core.JsonHelper2.GetAttr<FormatAttr>(e, c, Core2.ResourceKeys.CookieBannerKey());
            this.Cap = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.CapKey());
            this.Floor = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.FloorKey());
            this.Ceiling = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.CeilingKey());
            this.SocialLinks = Core.JsonHelper2.GetAttr<ReportAttr>(e, c, Core2.ResourceKeys.SocialLinksKey());
            this.FooterBlock = Core.JsonHelper2.GetAttr<ChartAttr>(e, c, Core2.ResourceKeys.FooterBlockKey());
        }
    }

    /// <summary>
    /// Search settings: two ints, a Query string and four flags. NavSettings keeps one under
    /// HeaderKey.
    /// </summary>
    internal class NavSearch : QuanoTec.Design.BaseAttr
    {
        public int Quantity = 0;

        public int Sort = 0;

        public string Query = string.Empty;

        public bool IsExact = false;

        public bool IsCaseSensitive = false;

        public bool IsRegex = false;

        public bool IsWrapped = false;

        public NavSearch()
        {
        }

        /// <summary>
        /// Uses the seven-key layout shared with NavHeader. Quantity and Sort go under LeftKey and
        /// TopKey, and Query under TextKey. IsExact, IsCaseSensitive, IsRegex and IsWrapped go
        /// under EnabledKey, VisibleKey, HeaderKey and CollapsedKey.
        /// </summary>
        internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject c, Core.PreCompileWrapper e)
        {
            base.SaveBindingsJson(c, e);

            Core.JsonHelper2.AddInt(e, this.Quantity, c, Core2.ResourceKeys.LeftKey());
            Core.JsonHelper2.AddInt(e, this.Sort, c, Core2.ResourceKeys.TopKey());
            Core.JsonHelper2.AddString(e, this.Query, c, Core2.ResourceKeys.TextKey());
            Core.JsonHelper2.AddBool(e, this.IsExact, c, Core2.ResourceKeys.EnabledKey());
            Core.JsonHelper2.AddBool(e, this.IsCaseSensitive, c, Core2.ResourceKeys.VisibleKey());
            Core.JsonHelper2.AddBool(e, this.IsRegex, c, Core2.ResourceKeys.HeaderKey());
            Core.JsonHelper2.AddBool(e, this.IsWrapped, c, Core2.ResourceKeys.CollapsedKey());
        }

        /// <summary>
        /// Reads each of the seven keys back into the field that was saved under it.
        /// </summary>
        internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject c, Core.PreCompileWrapper e)
        {
            base.LoadBindingsJson(c, e);

            this.Quantity = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.LeftKey());
            this.Sort = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.TopKey());
            this.Query = Core.JsonHelper2.GetString(e, c, Core2.ResourceKeys.TextKey());
            this.IsExact = Core.JsonHelper2.GetBool(e, c, Core2.ResourceKeys.EnabledKey());
            this.IsCaseSensitive = Core.JsonHelper2.GetBool(e, c, Core2.ResourceKeys.VisibleKey());
            this.IsRegex = Core.JsonHelper2.GetBool(e, c, Core2.ResourceKeys.HeaderKey());
            this.IsWrapped = Core.JsonHelper2.GetBool(e, c, Core2.ResourceKeys.CollapsedKey());
        }
    }

    /// <summary>
    /// Six int and four string fields. NavSettings keeps one under FooterKey.
    /// </summary>
    internal class NavLinkGroup : QuanoTec.Design.BaseAttr
    {
        public int Minimum = 0;

        public int Maximum = 0;

        public int Step2 = 0;

        public int Batch = 0;

        public int Retries = 0;

        public int Timeout = 0;

        public string Endpoint = string.Empty;

        public string Protocol = string.Empty;

        public string Host = string.Empty;

        /// <summary>
        /// Port is a string and is saved and loaded as a string under NoteKey, not as an int.
        /// </summary>
        public string Port = string.Empty;

        public NavLinkGroup()
        {
        }

        /// <summary>
        /// Uses the ten-key layout shared with NavFooter. Minimum, Maximum, Step2, Batch, Retries
        /// and Timeout go to LeftKey, TotalKey, StartKey, EndKey, CollapsedKey and MaxItemsKey.
        /// Endpoint, Protocol, Host and Port go to TextKey, AliasKey, HintKey and NoteKey.
        /// </summary>
        internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject c, Core.PreCompileWrapper e)
        {
            base.SaveBindingsJson(c, e);

            Core.JsonHelper2.AddInt(e, this.Minimum, c, Core2.ResourceKeys.LeftKey());
            Core.JsonHelper2.AddInt(e, this.Maximum, c, Core2.ResourceKeys.TotalKey());
            Core.JsonHelper2.AddInt(e, this.Step2, c, Core2.ResourceKeys.StartKey());
            Core.JsonHelper2.AddInt(e, this.Batch, c, Core2.ResourceKeys.EndKey());
            Core.JsonHelper2.AddInt(e, this.Retries, c, Core2.ResourceKeys.CollapsedKey());
            Core.JsonHelper2.AddInt(e, this.Timeout, c, Core2.ResourceKeys.MaxItemsKey());
            Core.JsonHelper2.AddString(e, this.Endpoint, c, Core2.ResourceKeys.TextKey());
            Core.JsonHelper2.AddString(e, this.Protocol, c, Core2.ResourceKeys.AliasKey());
            Core.JsonHelper2.AddString(e, this.Host, c, Core2.ResourceKeys.HintKey());
            Core.JsonHelper2.AddString(e, this.Port, c, Core2.ResourceKeys.NoteKey());
        }

        /// <summary>
        /// Reads the same ten keys back into the same fields, in the save order.
        /// </summary>
        internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject c, Core.PreCompileWrapper e)
        {
            base.LoadBindingsJson(c, e);

            this.Minimum = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.LeftKey());
            this.Maximum = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.TotalKey());
            this.Step2 = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.StartKey());
            this.Batch = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.EndKey());
            this.Retries = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.CollapsedKey());
            this.Timeout = Core.JsonHelper2.GetInt(e, c, Core2.ResourceKeys.MaxItemsKey());
            this.Endpoint = Core.JsonHelper2.GetString(e, c, Core2.ResourceKeys.TextKey());
            this.Protocol = Core.JsonHelper2.GetString(e, c, Core2.ResourceKeys.AliasKey());
            this.Host = Core.JsonHelper2.GetString(e, c, Core2.ResourceKeys.HintKey());
            this.Port = Core.JsonHelper2.GetString(e, c, Core2.ResourceKeys.NoteKey());
        }
    }
}
