/*
 * Abstract base for editor-style controls that carry an upload URL and an organisation ID. Both
 * are saved and loaded under their own JSON keys and written unconditionally as quoted attributes
 * after the base output.
 */
using HtmlAgilityPack;
using QuanoTec;
using QuanoTec.Design;
using QuanoTec.Sys;
using QuanoTec.Sys.GenCode;
using Consts = Core2.ResourceKeys;

namespace PageGeneration
{
    /// <summary>
    /// 表单控件基类(富文本控件、MarkDown编辑器)
    /// </summary>
    abstract class PairValueDesignerBase : CodeGen.Pages.ControlDesignModel
    {
        internal string MyUploadAjaxUrl = Consts.akjf();//附件上传地址
        internal string MyUploaderOrgid = Consts.akeh();//组织ID

        #region

		/// <summary>
        /// 【重载】扩展标签全局属性附加
        /// </summary>
        internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject jdata, Core.PreCompileWrapper tagData)
        {
            base.SaveBindingsJson(jdata, tagData);

            // The same two keys serve as attribute names in OnRenderAfter.
            Core.JsonHelper2.AddString(tagData, MyUploadAjaxUrl, jdata, Consts.akrf());
            Core.JsonHelper2.AddString(tagData,MyUploaderOrgid,jdata, Consts.bsnn());
        }

        #endregion

        /// <summary>
        /// 【重载】扩展标签解析器
        /// </summary>
        /// <param name="jdata"></param>
        /// <param name="tagData"></param>
        internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject jdata, Core.PreCompileWrapper tagData)
        {
            base.LoadBindingsJson(jdata, tagData);

            // The loaded values replace the initializer defaults.
            MyUploadAjaxUrl = Core.JsonHelper2.GetString(tagData, jdata, Consts.akrf());
            MyUploaderOrgid = Core.JsonHelper2.GetString(tagData, jdata, Consts.bsnn());
        }

        internal override void OnRenderAfter(App.Codegen.HtmlPageWriter sw)
        {
            base.OnRenderAfter(sw);
            // Both attributes are written even when they equal their defaults or are empty.
            sw.CurrentWriter().WriteQuotedAttribute(Consts.akrf(), MyUploadAjaxUrl, true);
            sw.CurrentWriter().WriteQuotedAttribute(Consts.bsnn(), MyUploaderOrgid, true);
        }
    }
}
