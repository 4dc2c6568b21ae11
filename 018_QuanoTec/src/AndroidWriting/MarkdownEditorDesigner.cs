/*
 * Designer model for a markdown editor built on the pair-value base. It adds a bindable disabled
 * flag and an optional event binding, which is captured when a named child slot with one specific
 * event name is rendered. Translation writes fixed script lines around a reference name made from
 * the processing path and a suffix. After rendering, it writes the disabled binding. If the event
 * binding has a non-empty path, it also writes that path as a class value and appends a listener
 * entry to the page's outer output, keyed by the control's own binding path plus the same suffix.
 */
using System.Collections.Generic;
using HtmlAgilityPack;
using QuanoTec;
using QuanoTec.Design;
using QuanoTec.Sys;
using QuanoTec.Sys.GenCode;
using Consts = Core2.ResourceKeys;

namespace AndroidWriting
{
    /// <summary>
    /// markdown编辑器
    /// </summary>
    class MarkdownEditorDesigner : PageGeneration.PairValueDesignerBase
    {
        #region "控件标签属性相关全局参数"

        internal const string tag = "mdeditorDesigner";
        internal const string tag_name = "md编辑器";

        /// <summary>
        /// 禁用绑定
        /// </summary>
        internal BoolBindingAttr MyDisabled = new BoolBindingAttr();

		/// <summary>
        /// 富文本编辑器插件附加事件
        /// </summary>
        public const string MD_HTML_CHANGED = "MdHtmlChanged";

		/// <summary>
        /// 富文本编辑器插件附加事件上下文
        /// </summary>
        private Core.BindingEntry mdHtmlChanged;

        #endregion

        internal MarkdownEditorDesigner()
        {
        }

        #region "【重载】扩展标签属性接口*必须实现"

		/// <summary>
		/// 【重载】扩展标签属性接口
		/// </summary>
		/// <param name="jdata"></param>
		/// <param name="tagData"></param>
		internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject jdata, Core.PreCompileWrapper tagData) {
			base.SaveBindingsJson(jdata, tagData);
			
			 // The disabled binding uses the same key that LoadBindingsJson reads and
			 // OnRenderAfter writes.
			 Core.JsonHelper2.AddAttrAlways(tagData, MyDisabled, jdata, Consts.bvup());
		}

		/// <summary>
		/// 【重载】扩展标签属性解析器
		/// </summary>
		/// <param name="jdata"></param>
		/// <param name="tagData"></param>
		internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject jdata, Core.PreCompileWrapper tagData)
        {
            base.LoadBindingsJson(jdata, tagData);
			
            // The instance returned by ReadFrom replaces the one created by the field initializer.
            MyDisabled = BoolBindingAttr.ReadFrom(tagData, jdata, Consts.bvup());
        }
        #endregion


		internal override string GetSourceTag() => Consts.brai();

		/// <summary>
		/// 标签转为UI渲染脚本代码
		/// </summary>
		/// <param name="designer"></param>
		/// <param name="tagConf"></param>
		internal override void WriteTranslation(UiTransWriter designer, Core.ProcessContext tagConf)
		{
            designer.WriteStringLine(Consts.btgs());
            designer.WriteStringLine(Consts.bvuq());
            // Example: a path value p gives refName p plus the suffix. OnRenderAfter appends the
            // same suffix key to GetBinding().GetPath() for the outer-output reference.
            string refName = tagConf.Process().pathValue + Consts.bvur();
            designer.WriteStringLine(Consts.aumx() + refName + Consts.axdr());
            designer.WriteStringLine(Consts.apzj() + refName + Consts.btgv());
            designer.WriteStringLine(Consts.ahoy());
        }


		
		/// <summary>
        /// 创建钩子插件Exports文件
		/// </summary>
		/// <param name="designer"></param>
		/// <param name="tagConf"></param>
		internal override void WriteTranslationBody(UiTransWriter designer, Core.ProcessContext tagConf)
        {
            string pathvalue = tagConf.Process().pathValue;
			WriteTagBody(designer, pathvalue, Consts.akni());
        }


		/// <summary>
		/// 获取外挂处理脚本地址path
		/// </summary>
		/// <returns></returns>
		internal  Core.BindingEntry GetSource()
		{
            return mdHtmlChanged;
		}


		/// <summary>
		/// 设置处理脚本地址path
		/// </summary>
		/// <returns></returns>
		internal  void SetBinding(Core.BindingEntry tip)
		{
			// A later call replaces the stored binding, and passing null clears it.
			mdHtmlChanged = tip;
		}

        /// <summary>
        /// 重载支持按需设置插槽处理脚本
        /// </summary>
        /// <param name="designer"></param>
        /// <param name="eventName"></param>
        /// <param name="eventTag"></param>
        internal override void RenderNamedChild(App.Codegen.HtmlPageWriter designer, string eventName, Core.BindingEntry eventTag)
        {
            // Only this one event name is intercepted and stored. Every other event name is
            // handled by the base class.
            if (eventName == Consts.bvus())
            {
                SetBinding(eventTag);//自建支持
                return;
            }
            base.RenderNamedChild(designer, eventName, eventTag);//父类支持
        }

		/// <summary>
		/// 钩子文件生成器
		/// </summary>
		/// <param name="designer"></param>
		internal override void OnRenderAfter(App.Codegen.HtmlPageWriter designer)
        {
		  base.OnRenderAfter(designer);
		  
		  // The disabled binding is written after the pair-value attributes from the base call.
		  this.WriteBinding(designer, Consts.bvup(), MyDisabled, Consts.ahvp());
		  List<string> arrListener = new List<string>();
		  
          // A null binding or an empty path skips both the class value and the listener. The list
          // then stays empty and OuterOutput is not touched.
          if (GetSource() != null && !string.IsNullOrEmpty(GetSource().GetPath()))
		  {
		     string onMdHtmlChanged = GetSource().GetPath();
		     designer.CurrentWriter().WriteClassValue(Consts.bvus(), onMdHtmlChanged);
		     arrListener.Add(onMdHtmlChanged+Consts.bvut());
		  }
		  
		  // OuterOutput receives a comma if it already has content, a new line, the reference
		  // name, a separator string, and then the listeners joined inside wrapper strings. With
		  // one listener the join yields that single entry unchanged.
		  if(arrListener.Count>0){
            // GetBinding is only reached when at least one listener exists.
            string rnname = GetBinding().GetPath()+Consts.bvur();
            designer.OuterOutput.WriteCommaIfNotEmpty();
            designer.OuterOutput.WriteLine();
            designer.OuterOutput.WriteString(rnname);
            designer.OuterOutput.WriteString(Consts.btgy());
            designer.OuterOutput.WriteString(Consts.btgz()+string.Join(Consts.aixa(),arrListener)+Consts.btha());
            designer.OuterOutput.WriteString(Consts.bthb());
		  }
		 
		}

		
        #region "其余标签属性"

        /// <summary>
        /// 控件名称
        /// </summary>
        /// <returns></returns>
        internal override string GetTagName()
        {
            return Consts.arwu();
        }
        /// <summary>
        /// 控件逻辑设计对象
        /// </summary>
        /// <returns></returns>
        internal static MarkdownEditorDesigner GetDesigner()
        {
            //取缓存对象，直接引用新标签的属性
            var obj = Core.ModelRegistry2.Instance.CreateModelFor(Consts.baba());
            return obj as MarkdownEditorDesigner;
        }
        #endregion
    }
}
