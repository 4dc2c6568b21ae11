/*
 * Abstract base for form controls on ControlDesignModel. It adds one current-value field that is
 * round-tripped under the shared data key and written as an attribute after the base output. It
 * also fixes the source and target tag keys, writes one translation line, and produces a single
 * tag body named by the processing path.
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
    /// 表单控件基类(所有控件依赖的父类)
    /// </summary>
    abstract class DesignerBase : CodeGen.Pages.ControlDesignModel
    {
        /// <summary>
        /// 字段数据类型
        /// </summary>
        internal string CurrentValue = Consts.akjy();

        internal override string GetSourceTag() => Consts.brai();

        internal override string GetTargetTag() => Consts.aizf();

        /// <summary>
        /// 【重载】扩展标签全局属性附加
        /// </summary>
        internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject jdata, Core.PreCompileWrapper tagData)
        {
            base.SaveBindingsJson(jdata, tagData);
            // The same key is used here, in LoadBindingsJson and in OnRenderAfter.
            Core.JsonHelper2.AddString(tagData, this.CurrentValue, jdata, Consts.btif());
        }

        /// <summary>
        /// 【重载】扩展标签解析器
        /// </summary>
        /// <param name="jdata"></param>
        /// <param name="tagData"></param>
        internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject jdata, Core.PreCompileWrapper tagData)
        {
            base.LoadBindingsJson(jdata, tagData);
            // The initializer value is passed as the fallback argument.
            this.CurrentValue = Core.JsonHelper2.GetStringOrDefault(tagData, jdata, Consts.btif(), Consts.akjy());
        }

        /// <summary>
        ///  【重载】创建钩子插件JavaScript文件
        /// </summary>
        /// <param name="sw">构建器</param>
        internal override void OnRenderAfter(App.Codegen.HtmlPageWriter sw)
        {
            base.OnRenderAfter(sw);
            // The value attribute follows everything the base writes.
            this.WriteAttribute(sw, Consts.btif(), CurrentValue);
        }

        /// <summary>
        /// 【重载】标签转为UI渲染脚本代码
        /// </summary>
        /// <param name="sw">构建器</param>
        /// <param name="tagConf">标签解析数据</param>
        internal override void WriteTranslation(UiTransWriter sw, Core.ProcessContext tagConf)
        {
            sw.WriteStringLine(Consts.braj());
        }

        /// <summary>
        /// 【重载】创建钩子文件Exports
        /// </summary>
        /// <param name="sw">构建器</param>
        /// <param name="tagConf">标签解析数据</param>
        internal override void WriteTranslationBody(UiTransWriter sw, Core.ProcessContext tagConf)
        {
            var refName = tagConf.Process().pathValue;
            // Unlike TagDesignerBase, only one body is produced, with no leading-text variant.
            WriteTagBody(sw, refName, Consts.akni());
        }
    }
}
