/*
 * Designer model for a text icon. It keeps an icon name, text, background colour and prefix, and
 * saves and loads all four under separate JSON keys. These values go to three different outputs:
 * text and background colour become attributes, the name becomes an extra class, and the prefix
 * becomes an extra property entry. Each output is skipped when its value is null or empty.
 */
using System.Collections.Generic;
using HtmlAgilityPack;
using QuanoTec;
using QuanoTec.Design;
using QuanoTec.Sys;
using QuanoTec.Sys.GenCode;
using Consts = Core2.ResourceKeys;

namespace CodeGen.Pages
{
    /// <summary>
    /// 字符图标
    /// </summary>
    class IconDesigner : BaseDesignModel
    {
        internal const int MyWidth = 295;


        internal const string tag = "iconDesigner";
        internal const string tag_name = "文字图标";

        #region "标签扩展属性"

        internal string IconName= Consts.ahpr();
        internal string IconText = Consts.ahpr();
        internal string MyBackgroundColor = Consts.ahpr();
        internal string MyPrefix = Consts.ahpr();


        #endregion

        #region "基础"

        /// <summary>
        /// 【重载】扩展标签全局属性附加
        /// </summary>
        /// <returns></returns>
        internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject jdata, Core.PreCompileWrapper tagData)
        {
            base.SaveBindingsJson(jdata, tagData);
            // Keys here match LoadBindingsJson one for one.
            Core.JsonHelper2.AddString(tagData, this.IconName, jdata, Consts.brak());
            Core.JsonHelper2.AddString(tagData, this.IconText, jdata, Consts.bral());
            Core.JsonHelper2.AddString(tagData, this.MyBackgroundColor, jdata, Consts.bram());
            Core.JsonHelper2.AddString(tagData, this.MyPrefix, jdata, Consts.bran());
        }
        /// <summary>
        /// 控件名称
        /// </summary>
        /// <returns></returns>
        internal override string GetTagName()
        {
            return Consts.avsi();
        }

        /// <summary>
        /// 【重载】扩展标签解析器
        /// </summary>
        /// <param name="jdata"></param>
        /// <param name="tagData"></param>
        internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject jdata, Core.PreCompileWrapper tagData)
        {
            base.LoadBindingsJson(jdata, tagData);

            // Each loaded value replaces its initializer.
            IconName = Core.JsonHelper2.GetString(tagData, jdata, Consts.brak());
            IconText = Core.JsonHelper2.GetString(tagData, jdata, Consts.bral());
            MyBackgroundColor = Core.JsonHelper2.GetString(tagData, jdata, Consts.bram());
            MyPrefix = Core.JsonHelper2.GetString(tagData, jdata, Consts.bran());
        }


        #endregion

        #region "UI渲染脚本层行为"



        /// <summary>
        /// 【重载】创建钩子插件JavaScript文件
        /// </summary>
        /// <param name="sw">构建器</param>
        internal override void OnRenderAfter(App.Codegen.HtmlPageWriter sw)
        {
            // Text and colour attributes are written before the base output.
            if(!string.IsNullOrEmpty(IconText)) sw.CurrentWriter().WriteQuotedAttribute(Consts.bpee(), IconText, true);
            // A non-empty background colour is written as a background style.
            if (!string.IsNullOrEmpty(MyBackgroundColor)) sw.CurrentWriter().WriteQuotedAttribute(Core.HtmlNames.Style, Core.CssNames.BackgroundColor + ":" + MyBackgroundColor, true);
            
            base.OnRenderAfter(sw);
        }

        /// <summary>
        /// 【重载】注入样式类名
        /// </summary>
        /// <returns></returns>
        internal override List<string> GetClassList()
		{
			var arList = base.GetClassList();
            // An empty name adds no class, leaving the inherited list as it was.
            if (!string.IsNullOrEmpty(IconName)) {
                arList.Add(IconName);
            }
			
			return arList;
		}

        /// <summary>
        /// 【重载】非无头组件注入Props属性
        /// </summary>
        /// <returns></returns>
		internal override Dictionary<string, string> GetAttributes()
		{
			var dicPropery = base.GetAttributes();

            // Dictionary.Add throws ArgumentException if the base dictionary already holds this
            // key.
            if (!string.IsNullOrEmpty(MyPrefix))
                dicPropery.Add(Consts.aqza(), MyPrefix);//图标前缀
            

            return dicPropery;
		}
        #endregion

        /// <summary>
        /// 控件逻辑设计对象
        /// </summary>
        /// <returns></returns>
        internal static IconDesigner GetDesigner()
        {
            //取缓存对象，直接引用新标签的属性
            var obj = Core.ModelRegistry2.Instance.CreateModelFor(Consts.baar());
            // The as cast yields null if the registry returns another model type.
            return obj as IconDesigner;
        }
    }
}
