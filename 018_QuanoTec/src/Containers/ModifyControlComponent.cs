/*
 * A fit-div variant whose constructor replaces the tag style and value text that FitDivComponent's
 * constructor set first. RenderModifyControl gives an HTML node to a new HtmlModelParser, which
 * parses it into this component's Children using the given page model and writer.
 */
namespace Containers {
    /// <summary>
    /// 修改控件类。
    /// </summary>
    internal class ModifyControlComponent : App.Wrappers.FitDivComponent {

        /// <summary>
        /// 初始化构造函数。
        /// </summary>
        internal ModifyControlComponent() {
            //设置：控件所用的XML标签
            this.SetTagStyle( QuanoTec.Design.ModelTagStyle.ModifyControl );
            this.SetValueText( Core2.ResourceKeys.ModifyControlValue() );
        }

        internal void RenderModifyControl(HtmlAgilityPack.HtmlNode node, Core.PageViewModel page, CodeGen.Pages.CodeWriterBase writer) {

            // A new parser is created for each call, so no parser state carries over between
            // renders.
            Core.HtmlModelParser parser = new Core.HtmlModelParser();
            parser.ParseNode(node, this.Children, page, writer);

        }
    }
}
