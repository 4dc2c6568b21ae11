/*
 * An inline component model over BaseDesignModel that keeps two integers and a Text string in the
 * design JSON. Its RenderTo override replaces the base rendering entirely: it writes Text straight
 * to the current writer and calls no base method. As a result, height and inputwidth only
 * round-trip through JSON and affect no output.
 */
using QuanoTec.Module.DesignerModule;


using System.Text;
using Newtonsoft.Json.Linq;
using Core;
using Core2;
using App.Codegen;

namespace CodeGen.Pages
{
    class InlineControlDesignModel : QuanoTec.Design.BaseDesignModel
    {
        public InlineControlDesignModel()
        {

        }
        /// <summary>
        /// 行高
        /// </summary>
        internal int height=50;
        /// <summary>
        /// 输入框最大长度
        /// </summary>
        internal int inputwidth=7;
        /// <summary>
        /// 显示文本
        /// </summary>
        internal string Text= ResourceKeys.ahpr();
        /// <summary>
        /// 编辑器唯一标识
        /// </summary>
        internal const int ModelCode = 205;
        /// <summary>
        /// 编辑器类型
        /// </summary>
        internal const string DesignerInlineControl = "inlineControlDesigner";
        /// <summary>
        /// 标题
        /// </summary>
        internal const string DisplayName = "内联组件";
        /// <summary>
        /// 从编辑器转到json
        /// </summary>
        /// <param name="jarr"></param>
        /// <param name="pro"></param>
        internal override void SaveBindingsJson(JObject jarr, PreCompileWrapper pro)
        {
            base.SaveBindingsJson(jarr, pro);
            // height and inputwidth use the akes and aker keys, the same keys
            // InputButtonDesignModel uses for height and Rows.
            JsonHelper2.AddInt(pro, height, jarr, ResourceKeys.akes());
            JsonHelper2.AddInt(pro, inputwidth, jarr, ResourceKeys.aker());
            JsonHelper2.AddString(pro, Text, jarr, ResourceKeys.brao());
        }
        /// <summary>
        /// 从json转到编辑器
        /// </summary>
        /// <param name="jarr"></param>
        /// <param name="pro"></param>
        internal override void LoadBindingsJson(JObject jarr, PreCompileWrapper pro)
        {
            base.LoadBindingsJson(jarr, pro);
            height = JsonHelper2.GetInt(pro, jarr, ResourceKeys.akes());
            inputwidth = JsonHelper2.GetInt(pro, jarr, ResourceKeys.aker());
            Text = JsonHelper2.GetString(pro, jarr, ResourceKeys.brao());
        }
        /// <summary>
        /// 从json转到生成
        /// </summary>
        /// <param name="pnode"></param>
        internal override void RenderTo(HtmlPageWriter pnode)
        {
            // No element, tag name or attributes are produced; Text is emitted verbatim and is
            // passed to WriteString unchanged even when null.
            pnode.CurrentWriter().WriteString(Text);
        }
        /// <summary>
        /// 取得编辑器
        /// </summary>
        /// <returns></returns>
        internal static InlineControlDesignModel GetInstance()
        {
            // This lookup uses a resource key rather than a ModelTagStyle member, and it returns
            // null if the created model is another type.
            return ModelRegistry2.Instance.CreateModelFor(ResourceKeys.baal()) as InlineControlDesignModel;
        }
    }
}
