/*
 * Holds a page's data settings: a controller string, a column id, the integer PageSize and four
 * nested attribute objects. They can be filled from request form fields or from JSON bindings, and
 * both use the same key names. LoadFromRequest parses each nested object from the JSON text of a
 * form field, while LoadBindingsJson reads them from a JObject. ParseModels is a static helper
 * that turns a JSON array string into design models.
 */
namespace QuanoTec.Design
{
    /// <summary>
    /// 页面用于数据对象
    /// </summary>
    public class PageDataAttr : BaseAttr
    {
        internal string Controller = string.Empty;

        /// <summary>
        /// 当前用户权限范围模式
        /// 0--所有数据
        /// 1--本人创建数据
        /// 2--指定条件权限过滤
        /// </summary>
        internal int PageSize = 0;//默认0

        public string _colId = Core2.ResourceKeys.ahpr();
        public infoAttr info = new infoAttr();
        public deleteAttr delete = new deleteAttr();
        public datalistAttr datalist = new datalistAttr();
        public seoOptionsAttr seoOptions = new seoOptionsAttr();
        /// <summary>
        /// The three plain values come from form fields, with PageSize 0 when the field is absent
        /// or not numeric. Each nested object is parsed from its field's JSON text, and one new
        /// PreCompileWrapper is shared by all four parses.
        /// </summary>
        internal void LoadFromRequest(com.jalvanix.ixritec.appcom.common.framework.ZmActiveRequest cnn)
        {
            Controller = Core.RequestReader.GetFormString(cnn, Core2.ResourceKeys.bjvu());
            _colId = Core.RequestReader.GetFormString(cnn, Core2.ResourceKeys.bjvv());
            PageSize = Core.RequestReader.GetFormInt(cnn, Core2.ResourceKeys.bjvw());



            Core.PreCompileWrapper assign = new Core.PreCompileWrapper();
            info = Core.JsonHelper2.ParseAttr<infoAttr>(assign, Core.RequestReader.GetFormString(cnn, Core2.ResourceKeys.ajdo()));
            delete = Core.JsonHelper2.ParseAttr<deleteAttr>(assign, Core.RequestReader.GetFormString(cnn, Core2.ResourceKeys.ahvg()));
            datalist = Core.JsonHelper2.ParseAttr<datalistAttr>(assign, Core.RequestReader.GetFormString(cnn, Core2.ResourceKeys.awjq()));
            seoOptions = Core.JsonHelper2.ParseAttr<seoOptionsAttr>(assign, Core.RequestReader.GetFormString(cnn, Core2.ResourceKeys.bjvx()));
        }
        /// <summary>
        /// Returns an empty list for empty JSON. Otherwise the text is expected to be a JSON array,
        /// because the as cast gives null for any other top-level value.
        /// </summary>
        internal static System.Collections.Generic.List<BaseDesignModel> ParseModels(Core.PreCompileWrapper assgin, string joString)
        {
            System.Collections.Generic.List<BaseDesignModel> ls = new System.Collections.Generic.List<BaseDesignModel>();
            if (!Core.JsonHelper2.IsEmptyJson(joString))
            {
                Newtonsoft.Json.Linq.JArray array = Newtonsoft.Json.JsonConvert.DeserializeObject(joString) as Newtonsoft.Json.Linq.JArray;
                BaseDesignModel.ParseModelList(ls, array, assgin, false);
            }
            return ls;
        }
        /// <summary>
        /// The nested objects are written under the same keys that LoadFromRequest reads as form
        /// field names, so saved JSON and request fields use the same names.
        /// </summary>
        internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject j, Core.PreCompileWrapper c)
        {
            base.SaveBindingsJson(j, c);
            Core.JsonHelper2.AddString(c, this.Controller, j, Core2.ResourceKeys.bjvu());
            Core.JsonHelper2.AddString(c, this._colId, j, Core2.ResourceKeys.bjvv());
            Core.JsonHelper2.AddInt(c, this.PageSize, j, Core2.ResourceKeys.bjvw());
            Core.JsonHelper2.AddAttrAlways(c, this.info, j, Core2.ResourceKeys.ajdo());
            Core.JsonHelper2.AddAttrAlways(c, this.delete, j, Core2.ResourceKeys.ahvg());
            Core.JsonHelper2.AddAttrAlways(c, this.datalist, j, Core2.ResourceKeys.awjq());
            Core.JsonHelper2.AddAttrAlways(c, this.seoOptions, j, Core2.ResourceKeys.bjvx());
        }
        /// <summary>
        /// Each nested object is replaced by whatever GetAttr returns for its key, with no default
        /// kept.
        /// </summary>
        internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject j, Core.PreCompileWrapper c)
        {
            base.LoadBindingsJson(j, c);
            this.Controller = Core.JsonHelper2.GetString(c, j, Core2.ResourceKeys.bjvu());
            this._colId = Core.JsonHelper2.GetString(c, j, Core2.ResourceKeys.bjvv());
            this.PageSize = Core.JsonHelper2.GetInt(c, j, Core2.ResourceKeys.bjvw());
            this.info = Core.JsonHelper2.GetAttr<infoAttr>(c, j, Core2.ResourceKeys.ajdo());
            this.delete = Core.JsonHelper2.GetAttr<deleteAttr>(c, j, Core2.ResourceKeys.ahvg());
            this.datalist = Core.JsonHelper2.GetAttr<datalistAttr>(c, j, Core2.ResourceKeys.awjq());
            this.seoOptions = Core.JsonHelper2.GetAttr<seoOptionsAttr>(c, j, Core2.ResourceKeys.bjvx());
        }

    }
}
