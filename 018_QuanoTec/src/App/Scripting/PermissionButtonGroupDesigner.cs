/*
 * Designer model for a button group on a horizontal flex container. It keeps five string settings,
 * saves and loads each under its own JSON key, and appends one fixed class name to the inherited
 * class list. Rendering writes three of them (permission code, auth key and secondary code) as
 * quoted attributes before the container's own output. The title and rules-key settings are only
 * round-tripped through JSON in this class.
 */
using System.Collections.Generic;
using HtmlAgilityPack;
using QuanoTec;
using QuanoTec.Design;
using QuanoTec.Sys;
using QuanoTec.Sys.GenCode;
using Consts = Core2.ResourceKeys;

namespace App.Scripting
{
    /// <summary>
    /// 权限按钮组设计标签
    /// </summary>
    class PermissionButtonGroupDesigner : Containers.HorizontalFlex
    {
        internal const string PermissionGroupLabel = "权限按钮组";

        #region "控件标签属性相关全局参数"

        /// <summary>
        /// 自定义操作项数据
        /// <para>json数据</para>
        /// </summary>
        internal string PermissionCode = Consts.aigd();

        /// <summary>
        /// 点击操作事件函数名
        /// </summary>
        internal string SecondaryCode = Consts.alwz();

        /// <summary>
        /// 操作按钮的权限码赋值到的目标控件名称
        /// </summary>
        internal string OperatesAuthKey = Consts.ahpr();

        /// <summary>
        /// 数据来自哪个绑定属性
        /// </summary>
        internal string PermissionTitle = string.Empty;

        /// <summary>
        /// 控制显示隐藏的数据来自哪个绑定属性
        /// </summary>
        internal string OperatesRulesKey = string.Empty;

		#endregion

		#region "基础"

		
		 /// <summary>
        /// 【重载】扩展标签全局属性附加
        /// </summary>
        /// <returns></returns>
        internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject jdata, Core.PreCompileWrapper tagData)
        {
            base.SaveBindingsJson(jdata, tagData);
			
			 // Each field is paired with one key, and LoadBindingsJson reads the same five keys.
			 Core.JsonHelper2.AddString(tagData,
                 this.PermissionCode,
                 jdata,
                 Consts.azvc()
                 );
			Core.JsonHelper2.AddString(tagData, 
                this.PermissionTitle, 
                jdata, 
                Consts.bsma());
			Core.JsonHelper2.AddString(tagData,
                this.OperatesRulesKey, 
                jdata,
                Consts.bzmx());

            Core.JsonHelper2.AddString(tagData,
                this.SecondaryCode,
                jdata, 
                Consts.bzmy());

            Core.JsonHelper2.AddString(tagData, 
                this.OperatesAuthKey,
                jdata,
                Consts.bzmz());
		}

        /// <summary>
		/// 控件名称
		/// </summary>
		/// <returns></returns>
		internal override string GetTagName()
		{
			 return Consts.avtn();
		}

		/// <summary>
		/// 【重载】扩展标签解析器
		/// </summary>
		/// <param name="jdata"></param>
		/// <param name="tagData"></param>
		internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject jdata, Core.PreCompileWrapper tagData)
        {
            base.LoadBindingsJson(jdata, tagData);

            // Each loaded value replaces its field initializer, including the fields that start as
            // resource strings.
            this.PermissionCode = Core.JsonHelper2.GetString(tagData, jdata, Consts.azvc());
			this.PermissionTitle = Core.JsonHelper2.GetString(tagData, jdata, Consts.bsma());
			this.OperatesRulesKey = Core.JsonHelper2.GetString(tagData, jdata, Consts.bzmx());

            this.SecondaryCode = Core.JsonHelper2.GetString(tagData, jdata, Consts.bzmy());
            this.OperatesAuthKey = Core.JsonHelper2.GetString(tagData, jdata, Consts.bzmz());
        }

        #endregion

		/// <summary>
        ///  【重载】创建钩子插件JavaScript文件
        /// </summary>
        /// <param name="sw">构建器</param>
        internal override void OnRenderAfter(App.Codegen.HtmlPageWriter sw)
        {
			//设置常规属性
			sw.CurrentWriter().WriteQuotedAttribute(Consts.bzkj(), PermissionCode,true);
			// The attribute keys are different resource keys from the JSON keys of the same
			// fields, so changing one set does not change the other.
			sw.CurrentWriter().WriteQuotedAttribute(Consts.bzkm(), OperatesAuthKey,true);
			sw.CurrentWriter().WriteQuotedAttribute(Consts.bzko(), SecondaryCode,true);

			// The container's output comes after these three attributes.
			base.OnRenderAfter(sw);
        }



        #region "UI渲染脚本层行为"


		/// <summary>
        /// 【重载】注入样式类名
        /// </summary>
        /// <returns></returns>
        internal override List<string> GetClassList()
		{
			// The extra class is appended after the inherited ones.
			var arList = base.GetClassList();
			
			arList.Add(Consts.avtz());
			return arList;
		}

		#endregion

        /// <summary>
        /// 控件逻辑设计对象
        /// </summary>
        /// <returns></returns>
        internal static PermissionButtonGroupDesigner GetDesigner()
        {
            // The as cast yields null if the registry returns another model type.
            return Core.ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.funOperatesDesigner) as PermissionButtonGroupDesigner;
        }
    }
}
