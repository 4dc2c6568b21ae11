/*
 * Designer model for video upload on TagDesignerBase. Only the tag name and the registry lookup
 * are its own; JSON, rendering and translation are inherited.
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
    /// 视频文件上传
    /// </summary>
    class VideoUploadDesigner : AndroidWriting.TagDesignerBase
    {
        internal const string VideoUploadLabel = "视频选择上传";

        #region "其余标签属性"

        /// <summary>
        /// 控件名称
        /// </summary>
        /// <returns></returns>
        internal override string GetTagName()
        {
            return Consts.amiv();
        }

        /// <summary>
        /// 控件逻辑设计对象
        /// </summary>
        /// <returns></returns>
        internal static VideoUploadDesigner GetDesigner()
        {
            // The as cast yields null if the registry returns another model type.
            var obj = Core.ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.ctrvideoDesigner);
            return obj as VideoUploadDesigner;
        }
        #endregion

    }
}
