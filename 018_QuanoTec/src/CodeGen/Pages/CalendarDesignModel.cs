/*
 * A calendar view model over BaseDesignModel with two string settings, showYpage and showWpage.
 * They are saved and loaded under the same keys that are later used as attribute names. Rendering
 * writes each one only when it is non-empty and then runs the base. A named child is written as an
 * attribute holding its binding path. The class list adds a prefix-plus-Order entry to the base
 * classes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json.Linq;
using QuanoTec.Module.DesignerModule;
using Core;
using Core2;
using App.Codegen;

namespace CodeGen.Pages
{
    class CalendarDesignModel : QuanoTec.Design.BaseDesignModel
    {
        internal string showYpage = ResourceKeys.ahpr();
        internal string showWpage = ResourceKeys.ahpr();
        internal const string DisplayName = "日历视图";

        internal override void SaveBindingsJson(JObject jarr, PreCompileWrapper pro)
        {
            base.SaveBindingsJson(jarr, pro);
            JsonHelper2.AddString(pro, showYpage, jarr, ResourceKeys.brau());
            JsonHelper2.AddString(pro, showWpage, jarr, ResourceKeys.brav());
            
        }
        internal override void LoadBindingsJson(JObject jarr, PreCompileWrapper pro)
        {
            base.LoadBindingsJson(jarr, pro);
            showWpage = JsonHelper2.GetString(pro, jarr, ResourceKeys.brav());
            showYpage = JsonHelper2.GetString(pro, jarr, ResourceKeys.brau());
            
        }
        internal override void OnWriteNamedChild(HtmlPageWriter writer, string name, BindingEntry binding)
        {
            base.OnWriteNamedChild(writer, name, binding);
            // After the base handling, the child's name becomes an attribute whose value is
            // binding.GetPath(), so binding must not be null here.
            writer.CurrentWriter().WriteAttribute(name, binding.GetPath());
            
        }
        internal override string GetTagName()
        {
            return ResourceKeys.arnx();
        }
        internal override List<string> GetClassList()
        {
            // The base classes are copied into a new list before the new class is added. Unlike
            // LabelDesignModel, there is no duplicate check and no Order test, so Order 0 adds the
            // prefix followed by "0".
            List<String> li = new List<string>();
            li.AddRange(base.GetClassList());
            string pp = ResourceKeys.bjta() + Order.ToString();
            li.Add(pp);
            return li;
        }
        internal static CalendarDesignModel GetInstance()
        {
            return ModelRegistry2.Instance.CreateModelFor(QuanoTec.Design.ModelTagStyle.calendarDesigner) as CalendarDesignModel;
        }
        internal override void OnRenderAfter(HtmlPageWriter writer)
        {
            // A null or empty value produces no attribute.
            if (!string.IsNullOrEmpty(showYpage))
            {
                writer.CurrentWriter().WriteAttribute(ResourceKeys.brau(), showYpage);
            }
            if (!string.IsNullOrEmpty(showWpage))
            {
                writer.CurrentWriter().WriteAttribute(ResourceKeys.brav(), showWpage);
            }
            base.OnRenderAfter(writer);
        }

    }
}
