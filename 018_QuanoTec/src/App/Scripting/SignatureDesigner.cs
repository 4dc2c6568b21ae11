/*
 * Designer model for a handwritten signature control. It uses TagDesignerBase for data,
 * translation and tag bodies and adds only a tag name and a registry lookup.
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
    /// 内置签名控件
    /// </summary>
    class SignatureDesigner : AndroidWriting.TagDesignerBase
    {
        internal const string SignatureLabel = "手写签名";

        /// <summary>
        /// 控件名称
        /// </summary>
        /// <returns></returns>
        internal override string GetTagName()
        {
            return Consts.arvj();
        }

        /// <summary>
        /// 控件逻辑设计对象
        /// </summary>
        /// <returns></returns>
        internal static SignatureDesigner GetDesigner()
        {
            // The as cast yields null if the registry returns another type.
            var obj = Core.ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.hwsignatureDesigner);
            return obj as SignatureDesigner;
        }
    }
}
