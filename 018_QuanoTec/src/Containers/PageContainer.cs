/*
 * Base for page-level containers that adds enabled, template and dirty flags and a route name to
 * the flex model's saved state. Save and load call the base first and then use one key per field,
 * so any subclass that calls base gets these values too. IsDirty follows the child list:
 * ClearItems sets it and SetItems clears it.
 */
using System.Collections.Generic;
using QuanoTec.Design;
using QuanoTec.Sys.GenCode;
using Core;
using Core2;
namespace Containers
{
    internal class PageContainer : Widgets.FlexModel
    {
        internal bool IsEnabled;
        internal string RouteName = ResourceKeys.ahpr();
        internal bool IsTemplate;
        internal bool IsDirty;
        internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject jObjContainer, PreCompileWrapper converter)
        {
            base.SaveBindingsJson(jObjContainer, converter);
            JsonHelper2.AddBool(converter, IsEnabled, jObjContainer, ResourceKeys.almi());
            JsonHelper2.AddBool(converter, IsTemplate, jObjContainer, ResourceKeys.bvit());
            JsonHelper2.AddString(converter, RouteName, jObjContainer, ResourceKeys.aknj());
            JsonHelper2.AddBool(converter, IsDirty, jObjContainer, ResourceKeys.bviu());
        }
        internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject jObj, PreCompileWrapper converter)
        {
            base.LoadBindingsJson(jObj, converter);
            IsEnabled = JsonHelper2.GetBool(converter, jObj, ResourceKeys.almi());
            IsTemplate = JsonHelper2.GetBool(converter, jObj, ResourceKeys.bvit());
            // Unlike DetailPage's title, RouteName takes whatever GetString returns, with no
            // fallback to its initial value.
            RouteName = JsonHelper2.GetString(converter, jObj, ResourceKeys.aknj());
            IsDirty = JsonHelper2.GetBool(converter, jObj, ResourceKeys.bviu());
        }
        internal void ClearItems()
        {
            Children.Clear();
            // Emptying the children marks the page dirty until a new list is supplied through
            // SetItems.
            IsDirty = true;
        }
        internal void SetItems(List<BaseDesignModel> items)
        {
            // The caller's list becomes Children by reference, not as a copy, so later changes the
            // caller makes to that list show up here.
            Children = items;
            IsDirty = false;
        }
    }
}
