/*
 * Holds a button's action settings, saves and loads them as JSON bindings, and writes the matching
 * JavaScript into the page writer's outer output. LoadBindingsJson reads the same five keys that
 * SaveBindingsJson writes, and restores the default Placement when the stored one is empty.
 * WriteScript writes output only when ActionType equals the script-mode key awzc and ScriptText is
 * non-empty. It mixes fixed fragments with caller callbacks in a fixed order: someEvent,
 * actionEvent, converted PreScript, the placement block around ClickEnd, converted PostScript,
 * then endEvent. SetScriptSource switches the object into script mode with a given text.
 */
namespace App.Codegen
{


    /// <summary>
    /// 按钮组件配置
    /// </summary>
    class ScriptAttr : QuanoTec.Design.BaseAttr
    {
        /// <summary>
        /// 用户行为类型
        /// </summary>
        public string ActionType = Core2.ResourceKeys.avxz();
        /// <summary>
        /// True only while ActionType equals the key avxz it is initialised with; a load can
        /// replace it with any stored string, so neither mode test may be true.
        /// </summary>
        public bool IsDefaultMode() { return ActionType == Core2.ResourceKeys.avxz(); }
        public bool IsScriptMode() { return ActionType == Core2.ResourceKeys.awzc(); }
        /// <summary>
        /// url跳转相关属性
        /// </summary>
        public string ScriptText = "";
        /// <summary>
        /// 跳转类型
        /// </summary>
        public string Placement = Core2.ResourceKeys.amck();
        public string PreScript = "";
        public string PostScript = "";
        /// <summary>
        /// Each value goes under its own key; LoadBindingsJson must read exactly these keys for a
        /// round trip to work.
        /// </summary>
        internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject j, Core.PreCompileWrapper c)
        {
            base.SaveBindingsJson(j, c);
            Core.JsonHelper2.AddString(c, this.ActionType, j, Core2.ResourceKeys.bjvd());
            Core.JsonHelper2.AddString(c, this.ScriptText, j, Core2.ResourceKeys.ajsv());
            Core.JsonHelper2.AddString(c, this.Placement, j, Core2.ResourceKeys.bjva());
            Core.JsonHelper2.AddString(c, this.PreScript, j, Core2.ResourceKeys.awfk());
            Core.JsonHelper2.AddString(c, this.PostScript, j, Core2.ResourceKeys.bjve());
        }

        /// <summary>
        /// A missing or empty Placement is reset to amck, the same default as the field, so
        /// WriteScript's placement test still matches after loading; ActionType, ScriptText and the
        /// two scripts get no fallback.
        /// </summary>
        internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject j, Core.PreCompileWrapper c)
        {
            base.LoadBindingsJson(j, c);
            this.ActionType = Core.JsonHelper2.GetString(c, j, Core2.ResourceKeys.bjvd());
            this.ScriptText = Core.JsonHelper2.GetString(c, j, Core2.ResourceKeys.ajsv());
            this.Placement = Core.JsonHelper2.GetString(c, j, Core2.ResourceKeys.bjva());
            if (string.IsNullOrEmpty(this.Placement)) this.Placement = Core2.ResourceKeys.amck();
            this.PreScript = Core.JsonHelper2.GetString(c, j, Core2.ResourceKeys.awfk());
            this.PostScript = Core.JsonHelper2.GetString(c, j, Core2.ResourceKeys.bjve());
        }


        /// <summary>
        /// Returns true whenever script mode is on, even if ScriptText is empty and nothing is
        /// written, and false in every other mode. someEvent and ClickEnd are called without a null
        /// check, so they are required; actionEvent and endEvent are optional.
        /// </summary>
        internal bool WriteScript(HtmlPageWriter pageWriter, System.Action someEvent, System.Action ClickEnd, System.Action actionEvent = null, System.Action endEvent = null)
        {

            if (IsScriptMode())
            {
                if (!string.IsNullOrEmpty(this.ScriptText))
                {
                    // Adds a comma only when the outer output already holds text, so this block is
                    // separated from what came before.
                    pageWriter.OuterOutput.WriteCommaIfNotEmpty();
                    pageWriter.OuterOutput.WriteLine();
                    pageWriter.OuterOutput.WriteString(this.ScriptText);
                    pageWriter.OuterOutput.WriteString(Core2.ResourceKeys.bjvf());
                    someEvent();
                    pageWriter.OuterOutput.WriteString(Core2.ResourceKeys.bjvg());
                    if (actionEvent != null) actionEvent();
                    // PreScript is converted to JavaScript first; an empty result writes nothing,
                    // not even the line break.
                    string str = DataAccess2.SheetCodeGenerator.ConvertMethodScript(this.PreScript, DallaRen.LanguageType.JavaScript);
                    if (!string.IsNullOrEmpty(str))
                    {
                        pageWriter.OuterOutput.WriteLine();
                        pageWriter.OuterOutput.WriteString(str);
                    }
                    // ClickEnd runs only for the placements amck and aqif; with any other
                    // Placement it is skipped, but the pre and post scripts are still written.
                    if (this.Placement == Core2.ResourceKeys.amck() || this.Placement == Core2.ResourceKeys.aqif())
                    {
                        pageWriter.OuterOutput.WriteLine();
                        // For aqif, ClickEnd's output is placed between a prefix built around
                        // ScriptText and the closing fragment bjvj.
                        if (this.Placement == Core2.ResourceKeys.aqif())
                        {
                            pageWriter.OuterOutput.WriteString(Core2.ResourceKeys.awyl() + this.ScriptText + Core2.ResourceKeys.bjvh());
                            pageWriter.OuterOutput.WriteString(Core2.ResourceKeys.bjvi());
                        }
                        ClickEnd();
                        if (this.Placement == Core2.ResourceKeys.aqif())
                        {
                            pageWriter.OuterOutput.WriteString(Core2.ResourceKeys.bjvj());
                        }
                    }
                    string str2 = DataAccess2.SheetCodeGenerator.ConvertMethodScript(this.PostScript, DallaRen.LanguageType.JavaScript);
                    if (!string.IsNullOrEmpty(str2))
                    {
                        pageWriter.OuterOutput.WriteLine();
                        pageWriter.OuterOutput.WriteString(str2);
                    }
                    if (endEvent != null) endEvent();
                    // Written after endEvent, so that callback's output comes before this closing
                    // fragment.
                    pageWriter.OuterOutput.WriteString(Core2.ResourceKeys.bjvk());
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Turns on script mode and sets the text; Placement, PreScript and PostScript keep their
        /// current values.
        /// </summary>
        internal void SetScriptSource(string url)
        {

            this.ActionType = Core2.ResourceKeys.awzc();
            this.ScriptText = url;
        }
    }
}
