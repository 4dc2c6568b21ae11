/*
 * Stores style options for a component, round-trips them through JSON bindings, and turns the
 * options that differ from their defaults into key/value pairs for the page writer. WriteStyles
 * builds a flat list in which each key is followed by its value, and registers the list under
 * ssName only when it holds at least one pair. SetSizePx and SetSizeQpx store the same magnitude
 * with opposite signs, and WriteStyles passes the signed value on.
 */
namespace App.Codegen
{
    /// <summary>
    /// 边框属性
    /// </summary>
    class StyleAttr : QuanoTec.Design.BaseAttr
    {
        /// <summary>
        /// 边框样式
        /// </summary>
        internal int Index = 0;
        /// <summary>
        /// 颜色
        /// </summary>
        internal string CssClass = string.Empty;
        /// <summary>
        /// 阴影
        /// </summary>
        internal string InlineStyle = string.Empty;
        /// <summary>
        /// 左右边框宽度，单位像素，正数代表左边框,负数代表右边框
        /// </summary>
        internal int Size = -1;
        /// <summary>
        /// 设置上下边框宽度，单位像素，正数代表上边框,负数代表下边框
        /// </summary>
        internal int Margin = -1;
        /// <summary>
        /// 是否显示左边框
        /// </summary>
        internal bool IsHighlighted = false;
        /// <summary>
        /// 是否显示右边框
        /// </summary>
        internal bool IsBlock = false;
        /// <summary>
        /// 是否显示上边框
        /// </summary>
        internal bool IsInline = false;
        /// <summary>
        /// 设置边框弧角半数,单位像素，正数是圆角,负数是斜角
        /// </summary>
        internal string Alignment = Core2.ResourceKeys.aiio();
        /// <summary>
        /// Stores c unchanged, so a positive c gives a positive Size.
        /// </summary>
        public void SetSizePx(int c)
        {
            Size = c;
        }
        /// <summary>
        /// Stores the negated value: c = 4 gives Size = -4. The sign is the only thing that tells
        /// this form apart from SetSizePx.
        /// </summary>
        public void SetSizeQpx(int c)
        {
            Size = (-1 * c);
        }
        /// <summary>
        /// Each option goes under its own key; LoadBindingsJson must read exactly the same keys.
        /// </summary>
        internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject j, Core.PreCompileWrapper c)
        {
            base.SaveBindingsJson(j, c);
            Core.JsonHelper2.AddInt(c, this.Index, j, Core2.ResourceKeys.aqbm());
            Core.JsonHelper2.AddString(c, this.CssClass, j, Core2.ResourceKeys.awbz());
            Core.JsonHelper2.AddString(c, this.InlineStyle, j, Core2.ResourceKeys.azvj());
            Core.JsonHelper2.AddInt(c, this.Size, j, Core2.ResourceKeys.awii());

            Core.JsonHelper2.AddBool(c, this.IsHighlighted, j, Core2.ResourceKeys.azue());
            Core.JsonHelper2.AddBool(c, this.IsBlock, j, Core2.ResourceKeys.azvk());
            Core.JsonHelper2.AddBool(c, this.IsInline, j, Core2.ResourceKeys.azvl());
            Core.JsonHelper2.AddInt(c, this.Margin, j, Core2.ResourceKeys.azvm());
            Core.JsonHelper2.AddString(c, this.Alignment, j, Core2.ResourceKeys.awic());
        }
        internal bool WriteStyles(HtmlPageWriter pageWriter, string ssName, QuanoTec.Design.BaseModel model)
        {
            // 写边框样式

            System.Collections.Generic.List<string> outRefLs = new System.Collections.Generic.List<string>();
            // Each present option adds two entries, its key and then its value, so the list length
            // is always even.
            if (!string.IsNullOrEmpty(this.CssClass))
            {
                outRefLs.Add(Core2.ResourceKeys.aqza());
                outRefLs.Add(this.CssClass);
            }
            if (!string.IsNullOrEmpty(this.InlineStyle))
            {
                outRefLs.Add(Core2.ResourceKeys.bjvl());
                outRefLs.Add(this.InlineStyle);
            }
            // Skipped when empty or still equal to the default key aiio.
            if (!string.IsNullOrEmpty(this.Alignment) && this.Alignment != Core2.ResourceKeys.aiio())
            {
                outRefLs.Add(Core2.ResourceKeys.bjvm());
                outRefLs.Add(this.Alignment);
            }
            // Written only when the magnitude is over 1: the default -1, 0 and 1 are all skipped.
            // Size = 2 or -2 is written, Size = 1 is not. Margin below uses the same rule.
            if (this.Size > 1 || this.Size < -1)
            {
                outRefLs.Add(Core2.ResourceKeys.bjvn());
                outRefLs.Add(QuanoTec.Design.BaseAttr.GetSizePxOrQpx(this.Size));

            }
            if (this.Margin > 1 || this.Margin < -1)
            {
                outRefLs.Add(Core2.ResourceKeys.bjvo());
                outRefLs.Add(QuanoTec.Design.BaseAttr.GetSizePxOrQpx(this.Margin));

            }
            // Each flag adds a fixed key/value pair; the bool itself is never written.
            if (this.IsHighlighted)
            {
                outRefLs.Add(Core2.ResourceKeys.bjvp());
                outRefLs.Add(Core2.ResourceKeys.bjvq());


            }
            if (this.IsBlock)
            {

                outRefLs.Add(Core2.ResourceKeys.bjvr());
                outRefLs.Add(Core2.ResourceKeys.azvk());
            }
            if (this.IsInline)
            {

                outRefLs.Add(Core2.ResourceKeys.bjvs());
                outRefLs.Add(Core2.ResourceKeys.bjvt());
            }
            // With no pairs nothing is registered, and the false return tells the caller so.
            if (outRefLs.Count > 0)
            {
                pageWriter.AddAttr(ssName, outRefLs.ToArray());
                return true;
            }
            return false;

        }


        /// <summary>
        /// Reads the keys SaveBindingsJson writes. No fallback is applied, so Size, Margin and
        /// Alignment take the values read, not the field defaults -1 and aiio.
        /// </summary>
        internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject j, Core.PreCompileWrapper c)
        {
            base.LoadBindingsJson(j, c);
            this.Index = Core.JsonHelper2.GetInt(c, j, Core2.ResourceKeys.aqbm());
            this.CssClass = Core.JsonHelper2.GetString(c, j, Core2.ResourceKeys.awbz());
            this.InlineStyle = Core.JsonHelper2.GetString(c, j, Core2.ResourceKeys.azvj());
            this.Size = Core.JsonHelper2.GetInt(c, j, Core2.ResourceKeys.awii());

            this.IsHighlighted = Core.JsonHelper2.GetBool(c, j, Core2.ResourceKeys.azue());
            this.IsBlock = Core.JsonHelper2.GetBool(c, j, Core2.ResourceKeys.azvk());
            this.IsInline = Core.JsonHelper2.GetBool(c, j, Core2.ResourceKeys.azvl());
            this.Margin = Core.JsonHelper2.GetInt(c, j, Core2.ResourceKeys.azvm());
            this.Alignment = Core.JsonHelper2.GetString(c, j, Core2.ResourceKeys.awic());

        }

    }
}
