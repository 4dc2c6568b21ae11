/*
 * Defines a model with a title, prefix and suffix strings, an enabled flag and two integers. It
 * saves and loads them through JSON bindings and writes some of them as quoted attributes on its
 * tag, whose name is the key avue. Prefix3 and Suffix3 default to the key ahvf, both when the
 * object is built and when a load finds them empty. GetCached gets an instance from the model
 * registry instead of constructing one.
 */
namespace Containers
{
    /// <summary>
    /// 活加载跳转
    /// </summary>
    class ConfigAttr : Widgets.FlexModel
    {
        internal string Title = Core2.ResourceKeys.ahpr();

        internal string Prefix3 = Core2.ResourceKeys.ahvf();
        internal string Suffix3 = Core2.ResourceKeys.ahvf();
        internal bool IsEnabled = false;
        internal int Priority = 0;
        internal int Weight = 0;
        internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject j, Core.PreCompileWrapper c)
        {
            base.SaveBindingsJson(j, c);
            Core.JsonHelper2.AddString(c, this.Prefix3, j, Core2.ResourceKeys.bsjn());
            Core.JsonHelper2.AddString(c, this.Suffix3, j, Core2.ResourceKeys.bsjo());
            Core.JsonHelper2.AddBool(c, this.IsEnabled, j, Core2.ResourceKeys.almi());
            Core.JsonHelper2.AddString(c, this.Title, j, Core2.ResourceKeys.aknj());
            Core.JsonHelper2.AddInt(c, this.Priority, j, Core2.ResourceKeys.bviv());
            Core.JsonHelper2.AddInt(c, this.Weight, j, Core2.ResourceKeys.busw());

        }

        /// <summary>
        /// Prefix3 and Suffix3 go back to the same ahvf default as their initialisers when the
        /// stored value is empty; Title, Priority and Weight are taken as read.
        /// </summary>
        internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject j, Core.PreCompileWrapper c)
        {
            base.LoadBindingsJson(j, c);
            this.Prefix3 = Core.JsonHelper2.GetString(c, j, Core2.ResourceKeys.bsjn());
            if (string.IsNullOrEmpty(this.Prefix3)) this.Prefix3 = Core2.ResourceKeys.ahvf();
            this.Suffix3 = Core.JsonHelper2.GetString(c, j, Core2.ResourceKeys.bsjo());
            if (string.IsNullOrEmpty(this.Suffix3)) this.Suffix3 = Core2.ResourceKeys.ahvf();
            this.Priority = Core.JsonHelper2.GetInt(c, j, Core2.ResourceKeys.bviv());
            this.Weight = Core.JsonHelper2.GetInt(c, j, Core2.ResourceKeys.busw());
            this.IsEnabled = Core.JsonHelper2.GetBool(c, j, Core2.ResourceKeys.almi());
            this.Title = Core.JsonHelper2.GetString(c, j, Core2.ResourceKeys.aknj());

        }


        internal override string GetTagName()
        {
            return Core2.ResourceKeys.avue();
        }
        /// <summary>
        /// Runs the base rendering first, then adds four attributes to the current writer. Priority
        /// and Weight are persisted but not written here. IsEnabled is lower-cased, so it appears
        /// as true or false.
        /// </summary>
        internal override void OnRenderAfter(App.Codegen.HtmlPageWriter pageWriter)
        {
            base.OnRenderAfter(pageWriter);
            pageWriter.CurrentWriter().WriteQuotedAttribute(Core2.ResourceKeys.bviw(), this.Title, true);
            pageWriter.CurrentWriter().WriteQuotedAttribute(Core2.ResourceKeys.almi(), this.IsEnabled.ToString().ToLower(), true);
            pageWriter.CurrentWriter().WriteQuotedAttribute(Core2.ResourceKeys.bsjn(), this.Prefix3, true);
            pageWriter.CurrentWriter().WriteQuotedAttribute(Core2.ResourceKeys.bsjo(), this.Suffix3, true);

        }
        /// <summary>
        /// A活加载组件
        /// </summary>
        /// <returns></returns>
        internal static ConfigAttr GetCached()
        {
            // The as cast gives null when the registry returns something other than a ConfigAttr
            // for key bvix.
            return Core.ModelRegistry2.Instance.CreateModelFor(Core2.ResourceKeys.bvix()) as ConfigAttr;

        }
    }
}
