/*
 * Designer model for a numeric input on the numeric base class. It adds a tag name, a registry
 * lookup and a single-line tag body; all other behaviour comes from the base.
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
    /// 数字输入框
    /// </summary>
    class NumberInputDesigner : PageGeneration.NumericDesignModel
    {
        internal const string tag = "数字输入框";

        /// <summary>
        /// 控件名称
        /// </summary>
        /// <returns></returns>
        internal override string GetTagName()
        {
            return Consts.amip();
        }

        /// <summary>
        /// 控件逻辑设计对象
        /// </summary>
        /// <returns></returns>
        internal static NumberInputDesigner GetDesigner()
        {
            // The as cast yields null if the registry returns another type.
            var obj = Core.ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.inputnumberDesigner);
            return obj as NumberInputDesigner;
        }
        internal override void WriteTagBody(QuanoTec.Sys.GenCode.UiTransWriter sw, string parent, string asName)
        {
            // The body line is three fixed strings with the parent reference and the alias name
            // placed between them, in that order.
            sw.WriteStringLine(Consts.auhz() + parent + Consts.bvuo() + asName + Consts.auia());
        }

    }


}
