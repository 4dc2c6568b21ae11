/*
 * Holds search-page description, keyword and title strings, plus two flags for using the
 * template's description and keywords. SaveBindingsJson and LoadBindingsJson copy all twelve
 * strings and both flags to and from a JObject, each under its own Core2.ResourceKeys key from
 * bkdd to bkdq. Both call the base first so BaseAttr's bindings come along. Every string starts
 * empty and both flags start false until a load replaces them.
 */
using Newtonsoft.Json.Linq;

namespace QuanoTec.Design
{
    public class seoOptionsAttr : BaseAttr
    {

        /// <summary>
        /// 使用（或仅使用）模板的描述
        /// </summary>
        public bool _useTemplateSearchDesc = false;
        /// <summary>
        /// 使用（或仅使用）模板的关键词
        /// </summary>
        public bool _useTemplateSearchKeyword = false;

        /// <summary>
        /// 最基础，最成功的seo策略描述
        /// </summary>
        public string _searchDesc = string.Empty;
        /// <summary>
        /// 模板策略viewport 描述(去标签)
        /// </summary>
        public string _templateSearchDesc = string.Empty;

        /// <summary>
        /// 页面附加的最后描述
        /// </summary>
        public string _searchDescNow = string.Empty;

        /// <summary>
        /// 最基础，成功的关键词策略描述
        /// </summary>
        public string _searchKeyword = string.Empty;

        /// <summary>
        /// 模板关键词策略关键词
        /// </summary>
        public string _templateSearchKeyword = string.Empty;

        /// <summary>
        /// 模板使用的描述的内容
        /// </summary>
        public string _templateSearchKeywordData = string.Empty;

        /// <summary>
        /// 模板使用的标题的内容
        /// </summary>
        public string _templateBrowserTitleData = string.Empty;


        /// <summary>
        /// 模板使用的描述的内容
        /// </summary>
        public string _templateSearchDescData = string.Empty;

        /// <summary>
        /// Stored under the bkdl key. It has no doc comment, unlike the template-level fields above
        /// it.
        /// </summary>
        public string _pageSearchKeywordData = string.Empty;

        /// <summary>
        /// Stored under the bkdm key.
        /// </summary>
        public string _pageSearchDescData = string.Empty;

        /// <summary>
        /// 页面附加的最后描述
        /// </summary>
        public string _searchKeywordNow = string.Empty;

        /// <summary>
        /// 明细页面展示扩展
        /// </summary>
        public string _detailBrowserTitleExt = string.Empty;

        /// <summary>
        /// Strings are written first and the two flags last. Each key must match the one used for
        /// the same field in LoadBindingsJson, since a mismatch silently moves a value into another
        /// field on reload.
        /// </summary>
        internal override void SaveBindingsJson(JObject json, Core.PreCompileWrapper wrapper)
        {
            base.SaveBindingsJson(json, wrapper);
            // One AddString per field, covering all twelve string fields; a new field needs both a
            // line here and a matching read below.
            Core.JsonHelper2.AddString(wrapper, _searchDesc, json, Core2.ResourceKeys.bkdd());
            Core.JsonHelper2.AddString(wrapper, _templateSearchDesc, json, Core2.ResourceKeys.bkde());
            Core.JsonHelper2.AddString(wrapper, _searchDescNow, json, Core2.ResourceKeys.bkdf());
            Core.JsonHelper2.AddString(wrapper, _searchKeyword, json, Core2.ResourceKeys.bkdg());
            Core.JsonHelper2.AddString(wrapper, _templateSearchKeyword, json, Core2.ResourceKeys.bkdh());
            Core.JsonHelper2.AddString(wrapper, _templateSearchKeywordData, json, Core2.ResourceKeys.bkdi());
            Core.JsonHelper2.AddString(wrapper, _templateBrowserTitleData, json, Core2.ResourceKeys.bkdj());
            Core.JsonHelper2.AddString(wrapper, _templateSearchDescData, json, Core2.ResourceKeys.bkdk());
            Core.JsonHelper2.AddString(wrapper, _pageSearchKeywordData, json, Core2.ResourceKeys.bkdl());
            Core.JsonHelper2.AddString(wrapper, _pageSearchDescData, json, Core2.ResourceKeys.bkdm());
            Core.JsonHelper2.AddString(wrapper, _searchKeywordNow, json, Core2.ResourceKeys.bkdn());
            Core.JsonHelper2.AddString(wrapper, _detailBrowserTitleExt, json, Core2.ResourceKeys.bkdo());
            // The flags go through AddBool so they keep their boolean type in the JSON.
            Core.JsonHelper2.AddBool(wrapper, _useTemplateSearchDesc, json, Core2.ResourceKeys.bkdp());
            Core.JsonHelper2.AddBool(wrapper, _useTemplateSearchKeyword, json, Core2.ResourceKeys.bkdq());
        }

        internal override void LoadBindingsJson(JObject json, Core.PreCompileWrapper wrapper)
        {
            // All fields are assigned from their keys after the base load, so values set before
            // loading are replaced by whatever the helpers return, absent keys included.
            base.LoadBindingsJson(json, wrapper);
            _searchDesc = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bkdd());
            _templateSearchDesc = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bkde());
            _searchDescNow = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bkdf());
            _searchKeyword = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bkdg());
            _templateSearchKeyword = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bkdh());
            _templateSearchKeywordData = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bkdi());
            _templateBrowserTitleData = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bkdj());
            _templateSearchDescData = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bkdk());
            _pageSearchKeywordData = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bkdl());
            _pageSearchDescData = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bkdm());
            _searchKeywordNow = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bkdn());
            _detailBrowserTitleExt = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bkdo());
            // Both flags are read with GetBool under the same keys they were written with.
            _useTemplateSearchDesc = Core.JsonHelper2.GetBool(wrapper, json, Core2.ResourceKeys.bkdp());
            _useTemplateSearchKeyword = Core.JsonHelper2.GetBool(wrapper, json, Core2.ResourceKeys.bkdq());
        }
    }
}
