using System.Collections.Generic;
using QuanoTec.Design;
using QuanoTec.Sys.GenCode;
using Core;
using Core2;
namespace Containers
{
    /// <summary>
    /// Flex container carrying page state: enabled flag, route name and a dirty marker.
    /// </summary>
    internal class PageContainer : Widgets.FlexModel
    {
        internal bool IsEnabled;
        internal string RouteName = ResourceKeys.ahpr();
        internal bool IsTemplate;
        internal bool IsDirty;
        internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject c, PreCompileWrapper e)
        {
            base.SaveBindingsJson(c, e);
            JsonHelper2.AddBool(e, IsEnabled, c, ResourceKeys.almi());
            JsonHelper2.AddBool(e, IsTemplate, c, ResourceKeys.bvit());
            JsonHelper2.AddString(e, RouteName, c, ResourceKeys.aknj());
            JsonHelper2.AddBool(e, IsDirty, c, ResourceKeys.bviu());
        }
        internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject c, PreCompileWrapper e)
        {
            base.LoadBindingsJson(c, e);
            IsEnabled = JsonHelper2.GetBool(e, c, ResourceKeys.almi());
            IsTemplate = JsonHelper2.GetBool(e, c, ResourceKeys.bvit());
            RouteName = JsonHelper2.GetString(e, c, ResourceKeys.aknj());
            IsDirty = JsonHelper2.GetBool(e, c, ResourceKeys.bviu());
        }
        /// <summary>
        /// Clearing marks the container dirty; SetItems resets the flag.
        /// </summary>
        internal void ClearItems()
        {
            Children.Clear();
            IsDirty = true;
        }
        /// <summary>
        /// The caller's list becomes Children without a copy, so later changes to it show up here.
        /// </summary>
        internal void SetItems(List<BaseDesignModel> c)
        {
            Children = c;
            IsDirty = false;
        }
    }
}
