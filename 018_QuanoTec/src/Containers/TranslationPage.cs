/*
 * Implements a flex container page that carries a title string and renders as two header blocks in
 * a row. The first block holds the title and the second holds the rendered children. The
 * constructor sets the page's tag style and layout objects. The title is round-tripped through
 * JSON after the base fields, and GetClassList adds one class to those the base class returns.
 */
using System.Collections.Generic;

namespace Containers
{
    internal class TranslationPage : Widgets.FlexModel
    {
        /// <summary>
        /// 标题
        /// </summary>
        internal string PageTitle = Core2.ResourceKeys.awpj();

        internal TranslationPage() : base()
        {
            this.SetTagStyle(QuanoTec.Design.ModelTagStyle.bannerTitle);
            this.SetLayoutHorizontal(new Models.StyleConfig());
            this.SetLayoutVertical(new Models.ModelDefaults());
        }

        internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject json, Core.PreCompileWrapper wrapper)
        {
            base.SaveBindingsJson(json, wrapper);
            Core.JsonHelper2.AddString(wrapper, PageTitle, json, Core2.ResourceKeys.ajwu());    //标题
        }
        internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject json, Core.PreCompileWrapper wrapper)
        {
            base.LoadBindingsJson(json, wrapper);
            PageTitle = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.ajwu());
        }
        internal override List<string> GetClassList()
        {
            List<string> classes = base.GetClassList();
            classes.Add(Core2.ResourceKeys.bviq());
            return classes;
        }
        internal override void OnRenderBefore(App.Codegen.HtmlPageWriter writer)
        {
            TranslationPage page = this;
            QuanoTec.Sys.GenCode.UiTransWriter output = writer.CurrentWriter();
            output.WriteHeaderOpen();
            // Class names end with the page's Order so that each page's blocks get their own
            // classes. For Order 3, the title block's class is the bvir key followed by 3.
            output.WriteClassAttribute(new string[] { Core2.ResourceKeys.bvir() + page.Order.ToString() });
            output.WriteIndent();
            output.WriteString(page.PageTitle);
            output.WriteHeaderClose();
            output.WriteHeaderOpen();
            output.WriteClassAttribute(new string[] { Core2.ResourceKeys.bvis() + page.Order.ToString() });
            output.WriteIndent();
            // Children are rendered only when the list is present and not empty. A null or empty
            // list still produces an empty second block, because its open and close calls run in
            // every case.
            if (page.Children != null && page.Children.Count > 0)
            {
                writer.LinkList_GenHtm(page.Children);
            }
            output.WriteHeaderClose();
        }
    }
}
