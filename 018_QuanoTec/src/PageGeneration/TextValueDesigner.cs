/*
 * Base for single-value form controls such as the slider and stepper. It keeps one bound value and
 * saves and loads it under a key that also serves as its attribute name. It supplies its own
 * source tag key, writes two fixed translation lines, and emits the value attribute before the
 * base output.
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
    /// 表单控件数值基类
    /// </summary>
    class TextValueDesigner : CodeGen.Pages.ControlDesignModel
    {
        #region "控件标签属性相关全局参数"

        /// <summary>
        /// 绑定表达值
        /// </summary>
        internal string MyValue = string.Empty;

        #endregion

        internal TextValueDesigner()
        {
        }

        #region

		/// <summary>
        /// 【重载】扩展标签全局属性附加
        /// </summary>
        /// <returns></returns>
		internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject jdata, Core.PreCompileWrapper tagData)
        {
            base.SaveBindingsJson(jdata, tagData);

            // This key is also the attribute name in OnRenderAfter.
            Core.JsonHelper2.AddString(tagData,
                this.MyValue,
                jdata,
                Consts.alho());
        }
			/// <summary>
			/// 控件名称
			/// </summary>
			/// <returns></returns>
			internal override string GetSourceTag()
			{
					 // This source key differs from the one returned by DesignerBase and the
					 // pair-value designers.
					 return Consts.apgx();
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

            // The loaded value replaces the empty initializer.
            this.MyValue = Core.JsonHelper2.GetString(tagData,
                jdata,
                Consts.alho());
        }

        /// <summary>
        /// 【重载】标签转为UI渲染脚本代码
        /// </summary>
        /// <param name="sw">构建器</param>
        /// <param name="tagConf">标签解析数据</param>
        internal override void WriteTranslation(UiTransWriter sw, Core.ProcessContext tagConf)
        {
            sw.WriteStringLine(Consts.btgs());
            sw.WriteStringLine(Consts.btig());
        }

        /// <summary>
        ///  【重载】创建钩子插件JavaScript文件
        /// </summary>
        /// <param name="sw">构建器</param>
        internal override void OnRenderAfter(App.Codegen.HtmlPageWriter sw)
        {
            // The value is written even when empty, and before the base attributes.
            sw.CurrentWriter().WriteQuotedAttribute(Consts.alho(), MyValue, true);
			base.OnRenderAfter(sw);
		   
        }
    }
}
