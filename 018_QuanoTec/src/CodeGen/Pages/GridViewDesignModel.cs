/*
 * A grid view model over BaseDesignModel that stores Columns, Content and showValueName. It
 * renders using a binding captured from a named child. RenderNamedChild keeps the binding only for
 * one name. OnRenderAfter writes that binding's path plus a second fixed attribute when the path
 * is non-empty. OnRenderBefore writes Content directly to the writer without calling the base.
 */
using QuanoTec.Module.DesignerModule;


using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json.Linq;
using Core;
using Core2;
using App.Codegen;

namespace CodeGen.Pages
{
    class GridViewDesignModel : QuanoTec.Design.BaseDesignModel
    {
        /// <summary>
        /// 高度
        /// </summary>
        internal int Columns = 50;
        internal string Content = ResourceKeys.ahpr();
        internal string showValueName = ResourceKeys.ahpr();
        /// <summary>
        /// 标题
        /// </summary>
        internal const string DisplayName = "表格视图";
        internal override void SaveBindingsJson(JObject jarr, PreCompileWrapper pro)
        {
            base.SaveBindingsJson(jarr, pro);
            JsonHelper2.AddInt(pro, Columns, jarr, ResourceKeys.akes());
            JsonHelper2.AddString(pro, showValueName, jarr, ResourceKeys.bjnp());
            JsonHelper2.AddString(pro, Content, jarr, ResourceKeys.bepl());
            
        }
        internal override void LoadBindingsJson(JObject jarr, PreCompileWrapper pro)
        {
            base.LoadBindingsJson(jarr, pro);
            Columns = JsonHelper2.GetInt(pro, jarr, ResourceKeys.akes());
            Content = JsonHelper2.GetString(pro, jarr, ResourceKeys.bepl());
            showValueName = JsonHelper2.GetString(pro, jarr, ResourceKeys.bjnp());
        }
        internal override string GetTagName()
        {
            return ResourceKeys.aruz();
        }
        internal override List<string> GetClassList()
        {
            List<String> li = new List<string>();
            li.AddRange(base.GetClassList());
            string pp = ResourceKeys.bjta() + Order.ToString();
            li.Add(pp);
            return li;
        }
        /// <summary>
        /// Set only in RenderNamedChild and never cleared in this class, so a binding captured in
        /// one render remains for later ones.
        /// </summary>
        private BindingEntry FieldBinding { get; set; }

        internal override void RenderNamedChild(HtmlPageWriter writer, string name, BindingEntry binding)
        {
            // Any other name is ignored, and the base RenderNamedChild is not called, so those
            // children produce no output here.
            if (name == ResourceKeys.brbg())
            {
                FieldBinding=binding;
            }
        
           
        }
        internal override void OnRenderAfter(HtmlPageWriter writer)
        {
            // Either a missing binding or an empty path skips both attributes.
            if(FieldBinding!=null && !string.IsNullOrEmpty( FieldBinding.GetPath()))
            {
                writer.CurrentWriter().WriteAttribute(ResourceKeys.brbg(), FieldBinding.GetPath());
                writer.CurrentWriter().WriteAttribute(ResourceKeys.akem(), ResourceKeys.aizx());
            }
            base.OnRenderAfter(writer);
        }
        /// <summary>
        /// 取得编辑器
        /// </summary>
        /// <returns></returns>
        internal static GridViewDesignModel GetInstance()
        {
            return ModelRegistry2.Instance.CreateModelFor(QuanoTec.Design.ModelTagStyle.gridviewDesigner) as GridViewDesignModel;
        }
        internal override void OnRenderBefore(HtmlPageWriter writer)
        {
            // Content is written as-is, and the base OnRenderBefore is not invoked.
            writer.CurrentWriter().WriteString(Content);
        }

    }
}
