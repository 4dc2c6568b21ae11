/*
 * Designer model for a rich text editor on the pair-value base. Apart from its tag name and
 * registry lookup, it only overrides the source and target tag keys, using the same two keys as
 * TagDesignerBase and DesignerBase.
 */
using HtmlAgilityPack;
using QuanoTec;
using QuanoTec.Design;
using QuanoTec.Sys;
using QuanoTec.Sys.GenCode;
using Consts = Core2.ResourceKeys;
namespace AndroidWriting { /// <summary>
/// 富文本编辑器
/// </summary>
class RichTextDesigner : PageGeneration.PairValueDesignerBase
    {
        internal const string RichTextLabel = "超文本";


			#region "上层渲染脚本处理"

        internal override string GetSourceTag() => Consts.brai();
        internal override string GetTargetTag() => Consts.aizf();

			#endregion

        #region "其余业务代码"

        /// <summary>
        /// 控件名称
        /// </summary>
        /// <returns></returns>
        internal override string GetTagName()
        {
            return Consts.amiy();
        }

        /// <summary>
        /// 控件逻辑设计对象
        /// </summary>
        /// <returns></returns>
        internal static RichTextDesigner GetDesigner()
        {
			// The as cast yields null if the registry returns another type.
			var obj = Core.ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.richeditorDesigner);
            return obj as RichTextDesigner;
        }

        #endregion
    }
}
