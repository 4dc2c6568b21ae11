/*
 * Designer model for general file upload. It takes all JSON, rendering and translation behaviour
 * from TagDesignerBase and adds only a tag name and a registry lookup.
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
    /// 任意文件上传
    /// </summary>
    class FileUploadDesigner : AndroidWriting.TagDesignerBase
    {
        internal const string tag = "文件选择上传";

        #region "其余标签属性"

        /// <summary>
        /// 控件名称
        /// </summary>
        /// <returns></returns>
        internal override string GetTagName()
        {
            return Consts.amiu();
        }

        /// <summary>
        /// 控件逻辑设计对象
        /// </summary>
        /// <returns></returns>
        internal static FileUploadDesigner GetDesigner()
        {
            // The as cast yields null if the registry returns another model type.
            var obj = Core.ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.ctrfileDesigner);
            return obj as FileUploadDesigner;
        }
        #endregion

    }
}
