/*
 * Abstract base for upload-style and signature controls on the pair-value base. It adds one data
 * field that is stored and rendered under the shared data key, fixes the source and target tag
 * keys, and writes one translation line. It produces two tag bodies: one under the path value and
 * one under the path value with a leading text appended.
 */
using HtmlAgilityPack;
using QuanoTec;
using QuanoTec.Design;
using QuanoTec.Sys;
using QuanoTec.Sys.GenCode;
using Consts = Core2.ResourceKeys;

namespace AndroidWriting
{
    /// <summary>
    /// 表单控件基类(文件图片)
    /// </summary>
    abstract class TagDesignerBase : PageGeneration.PairValueDesignerBase
    {
        #region "控件标签属性相关全局参数"

        /// <summary>
        /// 字段数据类型
        /// </summary>
        internal string MyPickData = Consts.akjy();

        #endregion

        #region "上层渲染脚本处理"

        internal override string GetSourceTag() => Consts.brai();

        internal override string GetTargetTag() => Consts.aizf();

        #region "标签基础属性附加"

        /// <summary>
        /// 【重载】扩展标签全局属性附加
        /// </summary>
        internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject jdata, Core.PreCompileWrapper tagData)
        {
            base.SaveBindingsJson(jdata, tagData);
            // The shared data key is used here, in LoadBindingsJson and in OnRenderAfter.
            Core.JsonHelper2.AddString(tagData, this.MyPickData, jdata, Consts.btif());
        }

        /// <summary>
        /// 【重载】扩展标签解析器
        /// </summary>
        /// <param name="jdata"></param>
        /// <param name="tagData"></param>
        internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject jdata, Core.PreCompileWrapper tagData)
        {
            base.LoadBindingsJson(jdata, tagData);

            // The initializer value is passed as the fallback argument, so load and field default
            // agree.
            this.MyPickData = Core.JsonHelper2.GetStringOrDefault(tagData, jdata, Consts.btif(), Consts.akjy());
        }

        /// <summary>
        ///  【重载】创建钩子插件JavaScript文件
        /// </summary>
        /// <param name="sw">构建器</param>
        internal override void OnRenderAfter(App.Codegen.HtmlPageWriter sw)
        {
            base.OnRenderAfter(sw);
			// The data attribute is written after the base attributes, so it follows the upload
			// URL and organisation attributes written by PairValueDesignerBase.
			this.WriteAttribute(sw, Consts.btif(), MyPickData);
        }
        #endregion

        #region "双渲染脚本抽象代码行为"

        /// <summary>
        /// 【重载】标签转为UI渲染脚本代码
        /// </summary>
        /// <param name="sw">构建器</param>
        /// <param name="tagConf">标签解析数据</param>
        internal override void WriteTranslation(UiTransWriter sw, Core.ProcessContext tagConf)
        {
            sw.WriteStringLine(Consts.bvuw());
        }

        /// <summary>
        /// 【重载】创建钩子文件Exports
        /// </summary>
        /// <param name="sw">构建器</param>
        internal override void WriteTranslationBody(UiTransWriter sw, Core.ProcessContext tagConf)
        {
            var refName = tagConf.Process().pathValue;
            // Example: a path value p yields one body for p and one for p plus
            // SheetCodeGenerator.LeadingText, each with its own key.
            WriteTagBody(sw, refName, Consts.axba());   //UI渲染脚本
            WriteTagBody(sw, refName + DataAccess2.SheetCodeGenerator.LeadingText, Consts.btik());//ajax插件脚本
        }

        #endregion

        #endregion
    }
}
