/*
 * Two scroller models, horizontal and vertical, that differ from ScrollerBaseDesignModel only in
 * the tag name they return. Each has a GetInstance that asks ModelRegistry2 for its own tag style
 * and casts the result.
 */
using QuanoTec.Module.DesignerModule;


using Core;
using Core2;
using App.Codegen;

namespace App.Scripting
{
    class HorizontalScrollerDesignModel : AndroidWriting.ScrollerBaseDesignModel
    {
        /// <summary>
        /// 横向滚动条
        /// </summary>
        internal const string  DisplayName= "横向滚动条";

        /// <summary>
        /// 取得编辑器
        /// </summary>
        /// <returns></returns>
        internal static HorizontalScrollerDesignModel GetInstance()
        {
            // The as cast yields null if the registry builds a model of another type for
            // hDivScrollerDesigner.
            return ModelRegistry2.Instance.CreateModelFor(QuanoTec.Design.ModelTagStyle.hDivScrollerDesigner) as HorizontalScrollerDesignModel;
        }
        /// <summary>
        /// 取得编辑说明
        /// </summary>
        /// <returns></returns>
        internal override string GetTagName()
        {
           
            return ResourceKeys.avtd();
        }
        /// <summary>
        /// This only forwards to the base, so the horizontal scroller renders exactly like its
        /// parent apart from the tag name.
        /// </summary>
        internal override void OnRenderAfter(HtmlPageWriter writer)
        {
            base.OnRenderAfter(writer);
        }
    }
    class VerticalScrollerDesignModel : AndroidWriting.ScrollerBaseDesignModel
    {
        /// <summary>
        /// 纵向滚动条
        /// </summary>
        internal const string DisplayName = "纵向滚动条";

       

        /// <summary>
        /// 取得编辑器
        /// </summary>
        /// <returns></returns>
        internal static VerticalScrollerDesignModel GetInstance()
        {
            // Same lookup as the horizontal scroller, keyed by vDivScrollerDesigner, and it
            // likewise returns null on a type mismatch.
            return ModelRegistry2.Instance.CreateModelFor(QuanoTec.Design.ModelTagStyle.vDivScrollerDesigner) as VerticalScrollerDesignModel;
        }
        /// <summary>
        /// 取得编辑说明
        /// </summary>
        /// <returns></returns>
        internal override string GetTagName()
        {
            // The tag name is the only output difference from the horizontal variant.
            return ResourceKeys.avtf();
        }

    }
}
