/*
 * Models a page layout built from a header, a content and a footer part, each a list of child
 * design models. infoAttr saves and loads the three parts under their own keys, falls back to
 * empty parts when an entry is missing, and renders them in header, content, footer order. Each
 * part class sets its tag style when constructed and again after loading. All three share
 * ModelListBase, which reads their children from the outer-model entry of the JSON.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Core;
using App.Codegen;
using QuanoTec.Design;
using Containers;
using Widgets;
using DataAccess;
using Consts = Core2.ResourceKeys;

namespace QuanoTec.Design
{
    /*界面信息
     */
    public class infoAttr : BaseDesignModel
    {
        #region 内部结构
        /*表头部分,进入编辑的时候整体打开，退出编辑的时候，整体退出编辑
         */
        internal HeaderPartModel headerPart = new HeaderPartModel();
        /*表内容部分,容器在编辑状态则可以激活编辑
         */
        internal CenterPartModel centerPart = new CenterPartModel();
        /*表尾部分,进入编辑的时候整体打开，退出编辑的时候，整体退出编辑
         */
        internal FooterPartModel footerPart = new FooterPartModel();
        #endregion
        #region 构造函数
        public infoAttr()
        {
            SetTagStyle(ModelTagStyle.doc);
        }
        #endregion
        #region 内部函数
        internal override void SaveBindingsJson(JObject modelInfo, PreCompileWrapper owner)
        {
            base.SaveBindingsJson(modelInfo, owner);
            JsonHelper2.AddAttrAlways(owner, headerPart, modelInfo, Consts.const_header_name);
            JsonHelper2.AddAttrAlways(owner, footerPart, modelInfo, Consts.const_footer_name);
            JsonHelper2.AddAttrAlways(owner, centerPart, modelInfo, Consts.const_content_name);
        }

        internal override void LoadBindingsJson(JObject modelInfo, PreCompileWrapper owner)
        {
            base.LoadBindingsJson(modelInfo, owner);
            // Each part is checked for null after reading and replaced by an empty one, so render
            // code can use all three without null checks.
            headerPart = JsonHelper2.GetAttr<HeaderPartModel>(owner, modelInfo, Consts.const_header_name);
            footerPart = JsonHelper2.GetAttr<FooterPartModel>(owner, modelInfo, Consts.const_footer_name);
            if (headerPart == null)
                headerPart = new HeaderPartModel();
            if (footerPart == null)
                footerPart = new FooterPartModel();
            centerPart = JsonHelper2.GetAttr<CenterPartModel>(owner, modelInfo, Consts.const_content_name);
            if (centerPart == null)
                centerPart = new CenterPartModel();
        }

        /// <summary>
        /// The writer is stored first because GetClassList reads it back through GetWriter to build
        /// its caption.
        /// </summary>
        internal override void Accept(HtmlPageWriter c)
        {
            SetWriter(c);
            c.info_GenHtml(this);

        }
        internal override List<string> GetClassList()
        {
            List<string> ret = new List<string>();
            ret.AddRange(base.GetClassList());
            // Builds a caption from the page's column id. With _colId 3 and IsGridColumn true the
            // entry is "外部列数(3)"; with IsGridColumn false it is "外部列数(3)本列为栅格列".
            ret.Add("外部列数(" + GetWriter().PageData._colId + (GetWriter().IsGridColumn()==true?")":")本列为栅格列"));

            return ret;
        }
        internal override void OnRenderAfter(HtmlPageWriter c)
        {
            base.OnRenderAfter(c);
            c.CurrentWriter().WriteCaption("内容定义");
        }
        /// <summary>
        /// Base rendering runs before the parts, and the parts go in the order header, content,
        /// footer; OnRenderAfter then writes the caption.
        /// </summary>
        internal override void OnRenderBefore(HtmlPageWriter c)
        {
            c.CurrentWriter();
            base.OnRenderBefore(c);
            c.RenderModel(headerPart);
            c.RenderModel(centerPart);
            c.RenderModel(footerPart);
        }
        #endregion
    }
}
namespace Containers
{
    /*内容部分
     */
    internal class CenterPartModel : ModelListBase
    {
        public CenterPartModel()
        {
            SetTagStyle(ModelTagStyle.centerPart);
        }

        /// <summary>
        /// The tag style is set again after the base load, and then EnsureOrder runs on the loaded
        /// children; the header and footer loads take the same two steps.
        /// </summary>
        internal override void LoadBindingsJson(JObject modelInfo, PreCompileWrapper c)
        {
            base.LoadBindingsJson(modelInfo, c);
            SetTagStyle(ModelTagStyle.centerPart);
            EnsureOrder();
        }
        /// <summary>
        /// Returns only its own class constant and, unlike infoAttr, does not add the base class
        /// list.
        /// </summary>
        internal override List<string> GetClassList()
        {
            return new List<string>() { Consts.const_centerPart };
        }
        internal override void OnRenderAfter(HtmlPageWriter c)
        {
            base.OnRenderAfter(c);
        }
        internal override void OnRenderBefore(HtmlPageWriter c)
        {
            c.CurrentWriter();
            base.OnRenderBefore(c);
        }
    }
    /*内容头部分
     */
    internal class HeaderPartModel : ModelListBase
    {
        public HeaderPartModel()
        {
            SetTagStyle(ModelTagStyle.headerPart);
        }
        internal override void SaveBindingsJson(JObject modelInfo, PreCompileWrapper c)
        {
            base.SaveBindingsJson(modelInfo, c);
            // headerIndex is stored under the header-row key and read back from that key on load.
            JsonHelper2.AddInt(c, headerIndex, modelInfo, Consts.const_headerRow_name);
        }

        internal override void LoadBindingsJson(JObject modelInfo, PreCompileWrapper c)
        {
            base.LoadBindingsJson(modelInfo, c);
            SetTagStyle(ModelTagStyle.headerPart);
            headerIndex = JsonHelper2.GetInt(c, modelInfo, Consts.const_headerRow_name);
            EnsureOrder();
        }

        /// <summary>
        /// Starts at 0 and takes whatever GetInt returns on load.
        /// </summary>
        internal int headerIndex = 0;
        internal override List<string> GetClassList()
        {
            return new List<string>() {  Consts.const_headerPart };
        }
        internal override void OnRenderAfter(HtmlPageWriter c)
        {
            base.OnRenderAfter(c);
        }
        /// <summary>
        /// Skips the base OnRenderBefore and hands the whole part to RenderHeaderPart, so header
        /// rendering is decided there.
        /// </summary>
        internal override void OnRenderBefore(HtmlPageWriter c)
        {
            c.CurrentWriter();
            c.RenderHeaderPart(this);
        }
    }
    /*内容尾部分
     */
    internal class FooterPartModel : ModelListBase
    {
        public FooterPartModel()
        {
            SetTagStyle(ModelTagStyle.footerPart);
        }

        /// <summary>
        /// Adds nothing beyond the base save, since the footer has no fields of its own.
        /// </summary>
        internal override void SaveBindingsJson(JObject modelInfo, PreCompileWrapper c)
        {
            base.SaveBindingsJson(modelInfo, c);            
        }

        internal override void LoadBindingsJson(JObject modelInfo, PreCompileWrapper c)
        {
            base.LoadBindingsJson(modelInfo, c);
            SetTagStyle(ModelTagStyle.footerPart);
            EnsureOrder();
        }
        internal override List<string> GetClassList()
        {
            return new List<string>() { Consts.const_footerPart };
        }
        internal override void OnRenderAfter(HtmlPageWriter c)
        {
            base.OnRenderAfter(c);
            c.CurrentWriter().WriteCaption("内容尾");
        }
        internal override void OnRenderBefore(HtmlPageWriter c)
        {
            c.CurrentWriter();
            base.OnRenderBefore(c);
        }
    }
}
namespace Widgets
{
    /*外部模型定义
     */
    internal class ModelListBase : ContainerModel2
    {
        /// <summary>
        /// Throws away any existing children and builds a fresh list from the outer-model entry.
        /// JObject.GetValue gives null when that key is absent, and the result goes to
        /// ParseModelList unchanged.
        /// </summary>
        internal override void ReadChildren(JObject modelInfo, PreCompileWrapper c)
        {
            Children = new List<BaseDesignModel>();
            var outerModel = modelInfo.GetValue(Consts.const_outerModel);
            BaseDesignModel.ParseModelList(Children, outerModel, c, true);
        }
    }
}
