/*
 * Defines two designer models and the attributes they use. SplitPanelModel computes pixel sizes
 * from its ratio and scale factors and the percentages held by its LeftSize and RightSize layout
 * attributes, and registers them as style rules named with Order. It then writes an optional label
 * header and a content container that holds two variants of the content element. ItemListModel
 * writes a variant with option rows built from Items4 and a variant with a single element, but
 * RenderTo skips all rendering unless Mode is 1. RightSize, LeftSize and PanelBinding only carry
 * values to and from JSON.
 */
namespace Models
{

    /// <summary>
    /// 格子组件
    /// </summary>
    class SplitPanelModel : QuanoTec.Design.BaseDesignModel
    {
        /// <summary>
        /// 样式  
        /// </summary>
        internal int LayoutKind = 0;
        /// <summary>
        /// 排版方向 水平 垂直
        /// </summary>
        internal PanelBinding Binding2 = new PanelBinding();
        internal string Template = string.Empty;
        internal string Footer = string.Empty;
        /// <summary>
        /// Installs LeftSize and RightSize as the horizontal and vertical layout attributes.
        /// LeftSize() and RightSize() cast them back and return null if another type is set later.
        /// </summary>
        public SplitPanelModel()
        {
            SetLayoutHorizontal(new LeftSize());
            SetLayoutVertical(new RightSize());
        }

        internal LeftSize LeftSize() { return GetLayoutHorizontal() as LeftSize; }

        internal RightSize RightSize() { return GetLayoutVertical() as RightSize; }

        /// <summary>
        /// Binding2 is written with AddAttrAlways and read back with GetAttr under the same key
        /// bpab.
        /// </summary>
        internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject j, Core.PreCompileWrapper c)
        {
            base.SaveBindingsJson(j, c);
            Core.JsonHelper2.AddInt(c, LayoutKind, j, Core2.ResourceKeys.bozy());
            Core.JsonHelper2.AddAttrAlways(c, Binding2, j, Core2.ResourceKeys.bpab());
            Core.JsonHelper2.AddString(c, Template, j, Core2.ResourceKeys.ajer());
            Core.JsonHelper2.AddString(c, Footer, j, Core2.ResourceKeys.bphb());
        }
        /// <summary>
        /// OnRenderBefore reads Binding2.Value, so the Binding2 loaded here must be non-null before
        /// rendering.
        /// </summary>
        internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject j, Core.PreCompileWrapper c)
        {
            base.LoadBindingsJson(j, c);
            LayoutKind = Core.JsonHelper2.GetInt(c, j, Core2.ResourceKeys.bozy());
            Binding2 = Core.JsonHelper2.GetAttr<PanelBinding>(c, j, Core2.ResourceKeys.bpab());
            Template = Core.JsonHelper2.GetString(c, j, Core2.ResourceKeys.ajer());
            Footer = Core.JsonHelper2.GetString(c, j, Core2.ResourceKeys.bphb());
        }

        internal override void OnRenderBefore(App.Codegen.HtmlPageWriter pageWriter)
        {
            SplitPanelModel a5 = this;
            QuanoTec.Sys.GenCode.UiTransWriter aa5 = pageWriter.CurrentWriter();

            string str = a5.GetLayoutClass(a5);
            string str15 = Core2.ResourceKeys.bphc() + this.Order.ToString();
            // Sizing rules are registered only when the ratio factor is positive; otherwise only
            // markup is written.
            bool a9 = a5.GetRatioFactor() > 0;

            if (a9)
            {
                // The ratio factor is stored as a half-px value and the scale factor as a
                // double-px value, both on the rule bphc + Order.
                pageWriter.AddHalfPxAttribute(str15, Core2.ResourceKeys.akej(), a5.GetRatioFactor()); ;
                pageWriter.AddDoublePxAttribute(str15, Core2.ResourceKeys.akej(), a5.GetScaleFactor());
            }
            double w5 = a5.GetRatioFactor();
            double w10 = a5.GetScaleFactor();

            // Percentages become sizes. LeftSize.Percent 30 with ratio factor 200 gives ab5 = 60;
            // RightSize.Percent 25 with scale factor 80 gives ac5 = 20, leaving af5 = 80 - 20 =
            // 60.
            double ab5 = a5.LeftSize().Percent / 100d * w5;
            double ac5 = a5.RightSize().Percent / 100d * w10;
            double af5 = w10 - ac5;
            // LayoutKind 2 drops the label header and gives the rule str13 the full scale factor.
            bool v = a5.LayoutKind == 2;

            string str2, str3, str4;
            if (a9)
            {
                string str9 = Core2.ResourceKeys.bphd() + this.Order.ToString();

                if (!v)
                {
                    // Sizes below 0.01 are skipped, so a zero percentage adds no value to rule
                    // str9.
                    if (ab5 >= 0.01) pageWriter.AddHalfPxAttribute(str9, Core2.ResourceKeys.akej(), ab5);
                    if (ac5 >= 0.01) pageWriter.AddDoublePxAttribute(str9, Core2.ResourceKeys.akej(), ac5);
                }
                else
                {
                    // With LayoutKind 2, af5 becomes the whole scale factor, while ac5 keeps its
                    // percentage-based value for str9 below.
                    af5 = w10;
                }

                string str13 = Core2.ResourceKeys.bphe() + this.Order.ToString();
                // Order matters: af5 and ac5 are formatted inside the double-px scope, and the
                // fixed bphf/bphg selection on str13 is applied between ApplyActionChild and
                // ApplyAction for aspa.
                pageWriter.BeginDoublePxScope();
                pageWriter.ApplySelects(str13, new string[] { Core2.ResourceKeys.akej(), pageWriter.FormatDoublePx(af5) });
                pageWriter.ApplySelects(str9, new string[] { Core2.ResourceKeys.akek(), pageWriter.FormatDoublePx(ac5) });
                pageWriter.EndDoublePxScope();
                pageWriter.ApplyActionChild(Core2.ResourceKeys.aspa());
                pageWriter.ApplySelects(str13, new string[] { Core2.ResourceKeys.bphf(), Core2.ResourceKeys.bphg() });
                pageWriter.ApplyAction(Core2.ResourceKeys.aspa());
            }
            // str2 is the label value resolved from Binding2.Value under key aqca; it is written
            // only in the header for layouts other than 2.
            str2 = pageWriter.ResolveModelBinding(a5, Core2.ResourceKeys.aqca(), a5.Binding2.Value);
            // Header class joins bphh, the layout class, bphi and Order. Inside it a label named
            // ahpr carries str2 in attribute ajxa.
            if (!v)
            {
                aa5.WriteHeaderOpen();
                aa5.WriteClassAttribute(new string[] { Core2.ResourceKeys.bphh() + str + Core2.ResourceKeys.bphi() + this.Order.ToString() });
                aa5.WriteIndent();

                aa5.WriteLabelOpen();
                aa5.WriteClassAttribute(new string[] { Core2.ResourceKeys.bphj() + this.Order.ToString() });
                aa5.WriteNameAttribute(Core2.ResourceKeys.ahpr());
                aa5.WriteQuotedAttribute(Core2.ResourceKeys.ajxa(), str2, true);
                aa5.WriteQuotedAttribute(Core2.ResourceKeys.bkku(), Core2.ResourceKeys.ahpr(), true);
                aa5.WriteLabelClose();
                aa5.WriteHeaderClose();
            }





            // The content container is written for every LayoutKind.
            aa5.WriteHeaderOpen();
            aa5.WriteClassAttribute(new string[] { Core2.ResourceKeys.bphk() + this.Order.ToString() });
            aa5.WriteIndent();

            str3 = Core2.ResourceKeys.ajer();
            str4 = Core2.ResourceKeys.ahpr();
            // Uses the ajer binding only when its path is longer than one character, so a path of
            // length 1 falls back to expanding Template with ExpandBindings.
            if (a5.bindings.ContainsKey(str3) && a5.bindings[str3].GetPath() != null && a5.bindings[str3].GetPath().Length > 1)
            {
                string text3 = a5.bindings[str3].GetPath();
                // Secondary kind wraps the raw path in aqcf and aqcg instead of resolving it.
                // WriteContentElement detects this through the aqcf prefix and replaces both
                // markers with ahpr.
                if (this.IsKindSecondary())
                {
                    str4 = Core2.ResourceKeys.aqcf() + text3 + Core2.ResourceKeys.aqcg();
                }
                else
                {
                    // In all other cases the path is resolved with a lookup context labelled benl,
                    // the binding's converter and fallback value, and ahpr as the default.
                    Core.LookupContext opt = new Core.LookupContext();
                    opt.SetLabel(Core2.ResourceKeys.benl());
                    str4 = pageWriter.ResolveTarget(opt, text3, a5.bindings[str3].GetConverterName(), a5.bindings[str3].GetFallbackValue(), Core2.ResourceKeys.ahpr(), false, false);
                }
            }
            else
            {
                str4 = pageWriter.ExpandBindings(a5.Template, null);
            }
            // The content goes out twice: an open form inside the asor declaration and a closed
            // form under the asor variant attribute, each followed by an empty variant
            // declaration.
            aa5.WriteVariantDeclaration(new string[] { Core2.ResourceKeys.asor() });

            WriteContentElement(a5, str4, true);
            aa5.WriteEmptyVariantDeclaration();

            aa5.WriteVariantAttribute(new string[] { Core2.ResourceKeys.asor() });
            WriteContentElement(a5, str4, false);
            aa5.WriteEmptyVariantDeclaration();

            aa5.WriteHeaderClose();
            // Base rendering runs only after this model's own markup.
            base.OnRenderBefore(pageWriter);
        }
        /// <summary>
        /// Takes its writer from GetWriter(), not from a page writer passed in. With isOpen it
        /// writes element ajxi with class bphl + Order, then either a bphm attribute holding the
        /// unwrapped path (secondary kind with an aqcf-prefixed text) or the text as the body.
        /// Otherwise it writes element avsl with class bphn + Order and the text in attribute bowh.
        /// </summary>
        private void WriteContentElement(SplitPanelModel a5, string text, bool isOpen)
        {

            QuanoTec.Sys.GenCode.UiTransWriter tool = GetWriter().CurrentWriter();
            string name = isOpen ? Core2.ResourceKeys.ajxi() : Core2.ResourceKeys.avsl();
            tool.WriteLineElement(name);
            if (isOpen)
            {
                tool.WriteQuotedAttribute(Core2.ResourceKeys.auhb(), Core2.ResourceKeys.avdg(), true);
                tool.WriteClassAttribute(new string[] { Core2.ResourceKeys.bphl() + a5.Order.ToString() });
                if (this.IsKindSecondary() && text != null && text.StartsWith(Core2.ResourceKeys.aqcf()))
                {
                    tool.WriteQuotedAttribute(Core2.ResourceKeys.bphm(), text.Replace(Core2.ResourceKeys.aqcg(), Core2.ResourceKeys.ahpr()).Replace(Core2.ResourceKeys.aqcf(), Core2.ResourceKeys.ahpr()), true);
                    tool.WriteIndent();
                }
                else
                {
                    tool.WriteIndent();
                    tool.WriteString(text);
                }
                tool.WriteSpanElement(name);

            }
            else
            {
                tool.WriteClassAttribute(new string[] { Core2.ResourceKeys.bphn() + a5.Order.ToString() });
                tool.WriteQuotedAttribute(Core2.ResourceKeys.bowh(), text, true);
                tool.WriteSeparator();
            }
        }

        /// <summary>
        /// Maps LayoutKind to a class key: 1 gives aijb, 2 gives akjy, and every other value,
        /// including the default 0, gives aiio.
        /// </summary>
        private string GetLayoutClass(SplitPanelModel group)
        {
            if (1 == group.LayoutKind)
            {
                //h垂直
                return Core2.ResourceKeys.aijb();

            }
            else if (2 == group.LayoutKind)
            {
                //v水平
                return Core2.ResourceKeys.akjy();
            }
            else
            {
                //g格子
                return Core2.ResourceKeys.aiio();
            }
        }

        /// <summary>
        /// Adds one class to the base list: LayoutKind 1 and Order 3 give bpho + aijb + bphp + "3".
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal override System.Collections.Generic.List<string> GetClassList()
        {
            System.Collections.Generic.List<string> outRef = base.GetClassList();

            string layoutClass = GetLayoutClass(this);
            outRef.Add(Core2.ResourceKeys.bpho() + layoutClass + Core2.ResourceKeys.bphp() + this.Order.ToString());
            return outRef;
        }
    }

    /// <summary>
    /// Saves and loads Percent under key bphq. OnRenderBefore scales the scale factor by it.
    /// </summary>
    class RightSize : Attributes.DefaultAttrA
    {
        /// <summary>
        /// 子节点占百分比 格子模式下 子节点高度
        /// </summary>
        public int Percent;
        internal override void WriteToJson(Newtonsoft.Json.Linq.JObject j, Core.PreCompileWrapper c)
        {
            base.WriteToJson(j, c);
            Core.JsonHelper2.AddInt(c, this.Percent, j, Core2.ResourceKeys.bphq());

        }

        internal override void ReadFromJson(Newtonsoft.Json.Linq.JObject j, Core.PreCompileWrapper c)
        {
            base.ReadFromJson(j, c);
            this.Percent = Core.JsonHelper2.GetInt(c, j, Core2.ResourceKeys.bphq());

        }
    }
    /// <summary>
    /// Uses the same key bphq as RightSize, each in its own JSON object. OnRenderBefore scales the
    /// ratio factor by its Percent.
    /// </summary>
    class LeftSize : Attributes.DefaultAttrB
    {
        /// <summary>
        /// 子节点百分比宽
        /// </summary>
        internal int Percent;

        internal override void WriteToJson(Newtonsoft.Json.Linq.JObject j, Core.PreCompileWrapper c)
        {
            base.WriteToJson(j, c);
            Core.JsonHelper2.AddInt(c, this.Percent, j, Core2.ResourceKeys.bphq());

        }

        internal override void ReadFromJson(Newtonsoft.Json.Linq.JObject j, Core.PreCompileWrapper c)
        {
            base.ReadFromJson(j, c);
            this.Percent = Core.JsonHelper2.GetInt(c, j, Core2.ResourceKeys.bphq());

        }
    }
    /// <summary>
    /// Adds four values to LabelAttr, each saved and loaded under its own key; SplitPanelModel
    /// reads only Value.
    /// </summary>
    class PanelBinding : App.Codegen.LabelAttr
    {
        internal string Field = string.Empty;

        internal string Value = string.Empty;
        internal int Position = 0;
        internal string Expression = string.Empty;
        internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject j, Core.PreCompileWrapper c)
        {
            base.SaveBindingsJson(j, c);
            Core.JsonHelper2.AddString(c, this.Field, j, Core2.ResourceKeys.bedr());
            Core.JsonHelper2.AddString(c, this.Value, j, Core2.ResourceKeys.akei());
            Core.JsonHelper2.AddInt(c, this.Position, j, Core2.ResourceKeys.awcx());
            Core.JsonHelper2.AddString(c, this.Expression, j, Core2.ResourceKeys.axhj());
        }
        internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject j, Core.PreCompileWrapper c)
        {
            base.LoadBindingsJson(j, c);
            this.Field = Core.JsonHelper2.GetString(c, j, Core2.ResourceKeys.bedr());
            this.Value = Core.JsonHelper2.GetString(c, j, Core2.ResourceKeys.akei());
            this.Position = Core.JsonHelper2.GetInt(c, j, Core2.ResourceKeys.awcx());
            this.Expression = Core.JsonHelper2.GetString(c, j, Core2.ResourceKeys.axhj());
        }
    }
    /// <summary>
    /// A单项选择组件
    /// </summary>
    class ItemListModel : QuanoTec.Design.BaseDesignModel
    {
        /// <summary>
        /// 1 is the default and the only value for which RenderTo renders anything.
        /// </summary>
        internal int Mode = 1;
        /// <summary>
        /// 选项列表 默认值绑定
        /// </summary>
        internal System.Collections.Generic.List<string> Items4 = new System.Collections.Generic.List<string>();
        internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject j, Core.PreCompileWrapper c)
        {
            base.SaveBindingsJson(j, c);
            Core.JsonHelper2.AddInt(c, Mode, j, Core2.ResourceKeys.bphr());
            Core.JsonHelper2.AddList(c, Items4, j, Core2.ResourceKeys.bphs());

        }

        internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject j, Core.PreCompileWrapper c)
        {
            base.LoadBindingsJson(j, c);
            Mode = Core.JsonHelper2.GetInt(c, j, Core2.ResourceKeys.bphr());
            Items4 = Core.JsonHelper2.GetStringList(c, j, Core2.ResourceKeys.bphs());
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal override System.Collections.Generic.List<string> GetClassList()
        {
            System.Collections.Generic.List<string> d = base.GetClassList();
            d.Add(Core2.ResourceKeys.bpht());
            return d;
        }
        /// <summary>
        /// With any Mode other than 1 the base rendering is skipped entirely.
        /// </summary>
        internal override void RenderTo(App.Codegen.HtmlPageWriter pageWriter)
        {
            if (this.Mode == 1) base.RenderTo(pageWriter);
        }
        /// <summary>
        /// Writes an asor variant holding two nested headers, two field blocks and the option list,
        /// and an aspb variant holding a single avsb element. It then writes bpic + Order + aums to
        /// the inner output before calling the base rendering.
        /// </summary>
        internal override void OnRenderBefore(App.Codegen.HtmlPageWriter pageWriter)
        {
            ItemListModel a5 = this;
            QuanoTec.Sys.GenCode.UiTransWriter aa5 = pageWriter.CurrentWriter();
            string str12 = Core2.ResourceKeys.bjta() + this.Order.ToString();

            aa5.WriteVariantDeclaration(new string[] { Core2.ResourceKeys.asor() });

            aa5.WriteHeaderOpen();
            aa5.WriteClassAttribute(new string[] { Core2.ResourceKeys.bphu() });
            // The style name bjta + Order is the same one OnRenderAfter puts on the component
            // element.
            aa5.WriteStyleAttribute(str12);
            aa5.WriteIndent();

            aa5.WriteHeaderOpen();
            aa5.WriteClassAttribute(new string[] { Core2.ResourceKeys.bphv() });
            aa5.WriteIndent();

            aa5.WriteFieldOpen();

            // The global cache setting picks the class: bphw when caching is disabled, bphx
            // otherwise. The avsb element below makes the same choice between bphz and bpia.
            if (QuanoTec.Sys.Global.AppEnvironment.IsGlobalCacheDisabled())
            {
                aa5.WriteClassAttribute(new string[] { Core2.ResourceKeys.bphw() });
            }
            else
            {
                aa5.WriteClassAttribute(new string[] { Core2.ResourceKeys.bphx() });
            }

            aa5.WriteIndent();
            aa5.WriteFieldClose();


            aa5.WriteFieldOpen();

            aa5.WriteClassAttribute(new string[] { Core2.ResourceKeys.bphy() });
            aa5.WriteIndent();

            aa5.WriteString(Core2.ResourceKeys.awwp());
            aa5.WriteFieldClose();
            WriteOptionList(a5);
            // These two closes match the two header opens at the start of the asor variant;
            // WriteOptionList closes its own headers.
            aa5.WriteHeaderClose();//取消右边的
            aa5.WriteHeaderClose();

            aa5.WriteEmptyVariantDeclaration();

            // 选项参数
            aa5.WriteVariantDeclaration(new string[] { Core2.ResourceKeys.aspb() });
            // <form

            aa5.WriteLineElement(Core2.ResourceKeys.avsb());
            if (QuanoTec.Sys.Global.AppEnvironment.IsGlobalCacheDisabled())
            {
                aa5.WriteClassAttribute(new string[] { Core2.ResourceKeys.bphz() });
            }
            else
            {
                aa5.WriteClassAttribute(new string[] { Core2.ResourceKeys.bpia() });
            }
            aa5.WriteQuotedAttribute(Core2.ResourceKeys.bpib(), Core2.ResourceKeys.axiz(), true);
            aa5.WriteIndent();
            aa5.WriteString(Core2.ResourceKeys.awwp());
            aa5.WriteSpanElement(Core2.ResourceKeys.avsb());
            aa5.WriteEmptyVariantDeclaration();
            // </form>
            pageWriter.InnerOutput.WriteLine();
            pageWriter.InnerOutput.WriteString(Core2.ResourceKeys.bpic() + this.Order.ToString() + Core2.ResourceKeys.aums());
            base.OnRenderBefore(pageWriter);
        }

        /// <summary>
        /// 写常规界面
        /// </summary>
        /// <param name="group"></param>
        private void WriteOptionList(ItemListModel group)
        {
            QuanoTec.Sys.GenCode.UiTransWriter tool = GetWriter().CurrentWriter();
            App.Codegen.HtmlPageWriter tt = GetWriter();

            tool.WriteHeaderOpen();
            tool.WriteClassAttribute(new string[] { Core2.ResourceKeys.bpid() });
            tool.WriteIndent();
            tool.WriteHeaderOpen();
            tool.WriteClassAttribute(new string[] { Core2.ResourceKeys.bpie() });
            tool.WriteIndent();
            tool.WriteHeaderClose();
            tool.WriteHeaderOpen();
            tool.WriteClassAttribute(new string[] { Core2.ResourceKeys.bpif() });
            tool.WriteIndent();

            Core.BindingEntry opt = tt.FindBinding(group, Core2.ResourceKeys.aqcq());
            tt.FindBinding(group, Core2.ResourceKeys.aqcr());
            tt.FindBinding(group, Core2.ResourceKeys.aqco());
            tt.FindBinding(group, Core2.ResourceKeys.bpig());

            // Without an aqcq binding every row gets ahpr as its bpii value; otherwise one
            // resolved target is shared by all rows.
            string text1 = opt == null ? Core2.ResourceKeys.ahpr() : tt.ResolveTarget(null
                , opt.GetPath(), opt.GetConverterName(), opt.GetFallbackValue(), Core2.ResourceKeys.ahpr(), true, false);




            // Each item becomes a row whose aqng attribute is the item text. Class, id bmie and
            // the bpii value are the same for every row.
            foreach (string str in group.Items4)
            {
                tool.WriteRowOpen();
                tool.WriteQuotedAttribute(Core2.ResourceKeys.aqng(), str, true);
                tool.WriteClassAttribute(new string[] { Core2.ResourceKeys.bpih() });
                tool.WriteIdAttribute(Core2.ResourceKeys.bmie());
                tool.WriteQuotedAttribute(Core2.ResourceKeys.bpii(), text1, true);
                tool.WriteIndent();

                tool.WriteRowClose();
            }
            tool.WriteHeaderClose();
            tool.WriteHeaderClose();

        }
        /// <summary>
        /// Adds Order as attribute bpfv and the style bjta + Order, the same style name
        /// OnRenderBefore uses on the outer header.
        /// </summary>
        internal override void OnRenderAfter(App.Codegen.HtmlPageWriter pageWriter)
        {
            base.OnRenderAfter(pageWriter);

            string str = Core2.ResourceKeys.bjta() + this.Order.ToString();

            pageWriter.CurrentWriter().WriteQuotedAttribute(Core2.ResourceKeys.bpfv(), this.Order.ToString(), true);
            pageWriter.CurrentWriter().WriteStyleAttribute(str);
        }
    }

}
