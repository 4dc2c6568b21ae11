/*
 * Designer model for a slider on the text-value base. Its JSON save, load and render overrides
 * only call the base class, so the bound value, the translation lines and the attribute output all
 * come from TextValueDesigner. The class itself adds only a tag name and a registry lookup.
 */
using HtmlAgilityPack;
using QuanoTec;
using QuanoTec.Design;
using QuanoTec.Sys;
using QuanoTec.Sys.GenCode;
using Consts = Core2.ResourceKeys;
namespace AndroidWriting { /// <summary>
/// 表单控件滑块
/// </summary>
class SliderDesigner : PageGeneration.TextValueDesigner
    {
        internal const string SliderDesignerName = "sliderDesigner";
        internal const string SliderLabel = "滑块";

        internal SliderDesigner()
        {
        }

		/// <summary>
        /// 【重载】扩展标签全局属性附加
        /// </summary>
        /// <returns></returns>
        internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject jdata, Core.PreCompileWrapper tagData)
        {
            // A new slider setting would be written here and read back in LoadBindingsJson under
            // the same key.
            base.SaveBindingsJson(jdata, tagData);
		 
        }


		
		 /// <summary>
        /// 【重载】扩展标签解析器
        /// </summary>
        /// <param name="jdata"></param>
        /// <param name="tagData"></param>
       internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject jdata, Core.PreCompileWrapper tagData)
        {
          // Only the base value is loaded; no slider-specific field exists to read.
          base.LoadBindingsJson(jdata, tagData);

        }


			#region "渲染脚本层底层处理的行为(由绑定事件扩展出来的行为)"

			
		 /// <summary>
        ///  【重载】创建钩子插件JavaScript文件
        /// </summary>
        /// <param name="sw">构建器</param>
        internal override void OnRenderAfter(App.Codegen.HtmlPageWriter sw)
        {
			// Attributes written before this call would precede the value attribute from
			// TextValueDesigner; attributes written after it would follow.
			base.OnRenderAfter(sw);
        }

            #endregion
            

        #region "其余业务代码"

        /// <summary>
        /// 控件名称
        /// </summary>
        /// <returns></returns>
        internal override string GetTagName()
        {
            return Consts.avrr();
        }

        /// <summary>
        /// 控件逻辑设计对象
        /// </summary>
        /// <returns></returns>
        internal static SliderDesigner GetDesigner()
        {
            //取缓存对象，直接引用新标签的属性
            var obj = Core.ModelRegistry2.Instance.CreateModelFor(Consts.baaw());
            // The as cast yields null if the registry returns another type.
            return obj as SliderDesigner;
        }

        #endregion

    }
}
