/*
 * Designer model for a password input that shares the numeric input base and adds only its tag
 * name and registry lookup. JSON handling and rendering come from the base class.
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
    /// 密码输入框
    /// </summary>
    class PasswordInputDesigner : PageGeneration.NumericDesignModel
    {
        internal const string tag = "密码输入框";

        /// <summary>
        /// 控件名称
        /// </summary>
        /// <returns></returns>
        internal override string GetTagName()
        {
            return Consts.amis();
        }

        /// <summary>
        /// 控件逻辑设计对象
        /// </summary>
        /// <returns></returns>
        internal static PasswordInputDesigner GetDesigner()
        {
            // The lookup uses a model tag style entry, and the as cast yields null when the
            // registry returns another type.
            var obj = Core.ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.inputpasswordDesigner);
            return obj as PasswordInputDesigner;
        }
    }
}
