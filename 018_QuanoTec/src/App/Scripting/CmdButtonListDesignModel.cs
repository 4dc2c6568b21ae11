/*
 * A horizontal flex container model for a scrolling list, holding two strings and three boolean
 * bindings. The strings round-trip through AddString and GetString. The bindings round-trip
 * through AddAttrAlways and BoolBindingAttr.ReadFrom. On render, each string is written as an id
 * value only when it is non-empty. The three bindings then go to WriteBinding with the same last
 * argument, and the base output comes last. The tag name and the extra class come from the same
 * resource key.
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
    class CmdButtonListDesignModel:Containers.HorizontalFlex
    {
        /// <summary>
        /// 标题
        /// </summary>
        internal const string DisplayName = "滚动列表";
        internal string showValues = string.Empty;
        internal string Footer = string.Empty;

        internal QuanoTec.Design.BoolBindingAttr HorizontalBinding = new QuanoTec.Design.BoolBindingAttr();
        internal QuanoTec.Design.BoolBindingAttr showNext = new QuanoTec.Design.BoolBindingAttr();
        internal QuanoTec.Design.BoolBindingAttr VerticalBinding = new QuanoTec.Design.BoolBindingAttr();
        internal override void SaveBindingsJson(JObject jarr, PreCompileWrapper pro)
        {
            base.SaveBindingsJson(jarr, pro);
            JsonHelper2.AddString(pro, showValues, jarr, ResourceKeys.bpvj());
            JsonHelper2.AddString(pro, Footer, jarr, ResourceKeys.bsma());
            // The JSON keys for the bindings are not the attribute names used in OnRenderAfter.
            // For example, HorizontalBinding is saved under bzmx but rendered under bslx, so the
            // two sets change separately.
            JsonHelper2.AddAttrAlways(pro, HorizontalBinding, jarr, ResourceKeys.bzmx());
            JsonHelper2.AddAttrAlways(pro, showNext, jarr, ResourceKeys.bznb());
            JsonHelper2.AddAttrAlways(pro, VerticalBinding, jarr, ResourceKeys.bznc());
            
        }
        internal override void LoadBindingsJson(JObject jarr, PreCompileWrapper pro)
        {
            base.LoadBindingsJson(jarr, pro);
            showValues = JsonHelper2.GetString(pro, jarr, ResourceKeys.bpvj());
            Footer = JsonHelper2.GetString(pro, jarr, ResourceKeys.bsma());
            // Each binding field is replaced with whatever ReadFrom returns instead of being
            // filled in place.
            HorizontalBinding = QuanoTec.Design.BoolBindingAttr.ReadFrom(pro, jarr, ResourceKeys.bzmx());
            showNext = QuanoTec.Design.BoolBindingAttr.ReadFrom(pro, jarr, ResourceKeys.bznb());
            VerticalBinding = QuanoTec.Design.BoolBindingAttr.ReadFrom(pro, jarr, ResourceKeys.bznc());
            
        }
        internal override string GetTagName()
        {
            return ResourceKeys.avtz();
        }
        /// <summary>
        /// 从json到生成代码
        /// </summary>
        /// <param name="pnode"></param>
        internal override void OnRenderAfter(HtmlPageWriter pnode)
        {
            // A null or empty value is left out entirely rather than written as an empty id.
            if (!string.IsNullOrEmpty( showValues))
            {
                pnode.CurrentWriter().WriteIdValue(ResourceKeys.bpvj(), showValues);
                
            }
            if (!string.IsNullOrEmpty(Footer))
            {
                pnode.CurrentWriter().WriteIdValue(ResourceKeys.bsma(), Footer);
               
            }
            // The bindings are rendered in the order vertical, next, horizontal, which differs
            // from the save order. The output follows the order of these calls.
            WriteBinding(pnode,ResourceKeys.bznd(),VerticalBinding,ResourceKeys.ahvp());
            WriteBinding(pnode,ResourceKeys.bzne(),showNext,ResourceKeys.ahvp());
            WriteBinding(pnode,ResourceKeys.bslx(),HorizontalBinding,ResourceKeys.ahvp());
            base.OnRenderAfter(pnode);
        }
        internal override List<string> GetClassList()
        {
            List<string> padarr = base.GetClassList();
            // The tag-name key is reused as a class name, so the element also carries it as a
            // class.
            padarr.Add(ResourceKeys.avtz());
            return padarr;
        }
        /// <summary>
        /// 取得编辑器
        /// </summary>
        /// <returns></returns>
        internal static CmdButtonListDesignModel GetInstance()
        {
            return ModelRegistry2.Instance.CreateModelFor(QuanoTec.Design.ModelTagStyle.cmdbuttonlistDesigner) as CmdButtonListDesignModel;


        }
    }
}
