/*
 * A vertical flex container model for an automatic list. It stores five string settings in the
 * design JSON and writes three of them as quoted attributes on a fixed tag. Save and load use the
 * same resource key for each field, so the two methods must stay in step. gridname and gridurl are
 * saved and loaded but not written in OnRenderAfter. GetClassList appends one extra class to the
 * base list.
 */
using QuanoTec.Module.DesignerModule;


using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json.Linq;
using Core;
using Core2;
using App.Codegen;

namespace App.Scripting
{
    class AutoListDesignModel : Containers.VerticalFlex
    {
        internal string divname = ResourceKeys.aigd();
        internal string height = ResourceKeys.ahpr();
        /// <summary>
        /// Starts as string.Empty, while the other string fields take resource defaults.
        /// </summary>
        internal string gridname = string.Empty;
        internal string gridurl = string.Empty;
        internal string beforefun = ResourceKeys.ahpr();
        /// <summary>
        /// 标题
        /// </summary>
        internal const string DisplayName = "自动列表";
        /// <summary>
        /// 从编辑器到json
        /// </summary>
        /// <param name="jarr"></param>
        /// <param name="pro"></param>
        internal override void SaveBindingsJson(JObject jarr, PreCompileWrapper pro)
        {
            base.SaveBindingsJson(jarr, pro);
            JsonHelper2.AddString(pro, divname, jarr, ResourceKeys.azvc());
            JsonHelper2.AddString(pro, gridname, jarr, ResourceKeys.bsma());
            JsonHelper2.AddString(pro, gridurl, jarr, ResourceKeys.bzmx());
            JsonHelper2.AddString(pro, height, jarr, ResourceKeys.aknj());
            JsonHelper2.AddString(pro, beforefun, jarr, ResourceKeys.bzmz());
        }
        /// <summary>
        /// 从json到编辑器
        /// </summary>
        /// <param name="jarr"></param>
        /// <param name="pro"></param>
        internal override void LoadBindingsJson(JObject jarr, PreCompileWrapper pro)
        {
            base.LoadBindingsJson(jarr, pro);
            divname = JsonHelper2.GetString(pro, jarr, ResourceKeys.azvc());
            gridname = JsonHelper2.GetString(pro, jarr, ResourceKeys.bsma());
            gridurl = JsonHelper2.GetString(pro, jarr, ResourceKeys.bzmx());
            height = JsonHelper2.GetString(pro, jarr, ResourceKeys.aknj());
            beforefun = JsonHelper2.GetString(pro, jarr, ResourceKeys.bzmz());
        }
        internal override void OnRenderAfter(HtmlPageWriter pnode)
        {
        
            // These attributes are written before the base is called, so on the same writer they
            // come ahead of the base output.
            pnode.CurrentWriter().WriteQuotedAttribute(ResourceKeys.bzkj(), divname, true);
            pnode.CurrentWriter().WriteQuotedAttribute(ResourceKeys.bzkm(), beforefun, true);
           
            // The aknj key serves both as the JSON key in save and load and as the attribute name
            // here.
            pnode.CurrentWriter().WriteQuotedAttribute(ResourceKeys.aknj(), height, true);
            base.OnRenderAfter(pnode);
        }
        internal override string GetTagName()
        {
            return ResourceKeys.avtv();
        }
        internal override List<string> GetClassList()
        {
            List<string> arr = base.GetClassList();
            // The list returned by the base is extended directly instead of being copied into a
            // new list first.
            arr.Add(ResourceKeys.bzna());
            return arr;
        }
        /// <summary>
        /// 取得编辑器
        /// </summary>
        /// <returns></returns>
        internal static AutoListDesignModel GetInstance()
        {
            // Yields null if the registry creates some other type for this tag style.
            return ModelRegistry2.Instance.CreateModelFor(QuanoTec.Design.ModelTagStyle.autoListDesigner) as AutoListDesignModel;


        }
    }
}
