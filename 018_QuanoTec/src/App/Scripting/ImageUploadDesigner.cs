/*
 * Designer model for image upload on TagDesignerBase. It supplies only a tag name and a registry
 * lookup; everything else is inherited.
 */
using HtmlAgilityPack;
using QuanoTec;
using QuanoTec.Design;
using QuanoTec.Sys;
using QuanoTec.Sys.GenCode;
using Consts = Core2.ResourceKeys;

namespace App.Scripting
{
    /// <summary>
    /// 图片文件上传
    /// </summary>
    class ImageUploadDesigner : AndroidWriting.TagDesignerBase
    {
        internal const string tag = "图片选择上传";

        #region "其余标签属性"

        /// <summary>
        /// 控件名称
        /// </summary>
        /// <returns></returns>
        internal override string GetTagName()
        {
            return Consts.amit();
        }

        /// <summary>
        /// 控件逻辑设计对象
        /// </summary>
        /// <returns></returns>
        internal static ImageUploadDesigner GetDesigner()
        {
            // The as cast yields null if the registry returns another model type.
            var obj = Core.ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.ctrimageDesigner);
            return obj as ImageUploadDesigner;
        }
        #endregion

    }
}
