/*
 * Base for file upload controls. It keeps an initial value and a maximum size, round-trips both
 * through the tag JSON, and captures an optional event binding when a named child slot with one
 * specific event name is rendered. Translation writes one fixed line and two tag bodies, one for
 * the path value and one for the path plus a leading text. After rendering it writes the value
 * attribute, then the binding path as a class value when one is present, then the size when it
 * differs from its default, and finally the base output.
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
    /// 表单控件文件上传基类
    /// </summary>
    class UploadDesignerBase : CodeGen.Pages.ControlDesignModel
    {
        #region "控件标签属性相关全局参数"

        /// <summary>
        /// 初始值
        /// </summary>
        internal string MyValue = string.Empty;

        /// <summary>
        /// 允许提交的文件大小
        /// </summary>
        internal string MyMaxSize = Consts.btih();

		/// <summary>
        /// 事件 
        /// </summary>
        private Core.BindingEntry GetFormatEventTips;

        #endregion

        internal UploadDesignerBase()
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

            // The value key also names the attribute in OnRenderAfter, and the size key is reused
            // for the size attribute.
            Core.JsonHelper2.AddString(tagData,
                this.MyValue,
                jdata,
                Consts.alho());

            Core.JsonHelper2.AddString(tagData,
                this.MyMaxSize,
                jdata,
                Consts.btii());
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

            // The loaded values replace the initializers, including the size default.
            this.MyValue = Core.JsonHelper2.GetString(tagData,
                jdata,
                Consts.alho());

            this.MyMaxSize = Core.JsonHelper2.GetString(tagData,
                jdata,
                Consts.btii());
        }

        

        /// <summary>
        /// 【重载】标签转为UI渲染脚本代码
        /// </summary>
        /// <returns></returns>
        internal override void WriteTranslation(UiTransWriter designer, Core.ProcessContext tagConf)
        {
            designer.WriteStringLine(Consts.btij());
        }


        /// <summary>
        /// 创建钩子插件Exports文件
        /// </summary>
        /// <param name="designer">构建器</param>
        /// <param name="tagConf">标签解析数据</param>
        internal override void WriteTranslationBody(UiTransWriter designer, Core.ProcessContext tagConf)
        {
            string pathvalue = tagConf.Process().pathValue;
            WriteTagBody(designer, pathvalue, Consts.axba());//UI脚本
            // Example: a path value p yields bodies for p and for p plus
            // SheetCodeGenerator.LeadingText.
            WriteTagBody(designer, pathvalue + DataAccess2.SheetCodeGenerator.LeadingText, Consts.btik());//ajax
        }

		/// <summary>
		/// 获取外挂处理脚本地址path
		/// </summary>
		/// <returns></returns>
		internal  Core.BindingEntry GetSource()
		{
            return GetFormatEventTips;
		}

		/// <summary>
		/// 设置处理脚本地址path
		/// </summary>
		/// <returns></returns>
		internal  void SetBinding(Core.BindingEntry tip)
		{
			// A later call replaces the stored binding, and passing null clears it.
			this.GetFormatEventTips = tip;
		}

        /// <summary>
        /// 重载支持按需设置插槽处理脚本
        /// </summary>
        /// <param name="designer"></param>
        /// <param name="eventName"></param>
        /// <param name="eventTag"></param>
        internal override void RenderNamedChild(App.Codegen.HtmlPageWriter designer, string eventName, Core.BindingEntry eventTag)
        {
            // Only this event name is stored here; all other names go to the base handler.
            if (eventName == Consts.axkk())
            {
                SetBinding(eventTag);//自建支持
                return;
            }
            base.RenderNamedChild(designer, eventName, eventTag);//父类支持
        }

        /// <summary>
        ///  【重载】创建钩子插件JavaScript文件
        /// </summary>
        /// <param name="sw">构建器</param>
        internal override void OnRenderAfter(App.Codegen.HtmlPageWriter sw)
        {
            // The value attribute is written even when empty.
            sw.CurrentWriter().WriteQuotedAttribute(Consts.alho(), MyValue, true);
			// A null binding or an empty path writes no class value.
			if (GetSource() != null && !string.IsNullOrEmpty(GetSource().GetPath()))
			{
				string p = GetSource().GetPath();
				sw.CurrentWriter().WriteClassValue(Consts.axkk(), p);//外挂文件地址
			}
			// Example: an empty size, or one equal to the initializer default, writes no
			// attribute. Any other string is written exactly as given.
			if (!string.IsNullOrEmpty(MyMaxSize) && MyMaxSize!=Consts.btih()) {
                sw.CurrentWriter().WriteQuotedAttribute(Consts.btii(), MyMaxSize, true);//允许提交的文件大小
            }
			// The base output comes last. Subclasses such as PathUploadDesigner write their own
			// attributes before calling this method.
			base.OnRenderAfter(sw);

		}
    }
}
