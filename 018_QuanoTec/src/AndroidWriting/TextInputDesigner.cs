/*
 * Designer model for a plain text input that shares the numeric input base and only supplies its
 * tag name and registry lookup.
 */
using HtmlAgilityPack;
using QuanoTec;
using QuanoTec.Design;
using QuanoTec.Sys;
using QuanoTec.Sys.GenCode;
using Consts = Core2.ResourceKeys;

namespace AndroidWriting
{
    /// <summary>
    /// 普通文本输入框
    /// </summary>
    class TextInputDesigner : PageGeneration.NumericDesignModel
    {
        internal const string tag = "文本输入框";

        /// <summary>
        /// 控件名称
        /// </summary>
        /// <returns></returns>
        internal override string GetTagName()
        {
            return Consts.amio();
        }

        /// <summary>
        /// 控件逻辑设计对象
        /// </summary>
        /// <returns></returns>
        internal static TextInputDesigner GetDesigner()
        {
            // The as cast yields null if the registry returns another type.
            var obj = Core.ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.inputtextDesigner);
            return obj as TextInputDesigner;
        }
    }
}
