/*
 * Designer model for one conditional branch inside an IfElseControlDesigner. It stores a condition
 * type and a condition value, round-trips both through the tag JSON under fixed keys, and writes
 * them as quoted attributes after rendering. The parent calls EmitItem once per branch. The branch
 * then picks one of two output shapes depending on whether the parent reports IsKindPrimary, and
 * in both shapes the condition type decides how the condition value is written.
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
    /// 三元分支组件
    /// </summary>
    class IfElseItemDesigner : Widgets.FlexModel
    {
        #region "标签扩展属性"
        internal const string tag = "ifelseitemDesigner";

        /// <summary>
        /// 判断类型
        /// </summary>
        internal string MyBoolType = Consts.ahpr();
        /// <summary>
        /// 表达式或值
        /// </summary>
        internal string ConditionValue = Consts.ahpr();

        #endregion

        #region "基础" 

        /// <summary>
        /// 【重写】扩展标签全局属性附加
        /// </summary>
        /// <returns></returns>
        internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject jdata, Core.PreCompileWrapper tagData)
        {
            base.SaveBindingsJson(jdata, tagData);
            // Each field is paired with one key, and LoadBindingsJson and OnRenderAfter use the
            // same two keys, so changing a key means changing it in all three places.
            Core.JsonHelper2.AddString(tagData,
                this.MyBoolType,
                jdata,
                Consts.bunh());

            Core.JsonHelper2.AddString(tagData,
                this.ConditionValue,
                jdata,
                Consts.bvuy());
        }
        /// <summary>
        /// 【重写】解析json属性(相当于解析设计对象JSON数据)
        /// </summary>
        /// <param name="jdata">json数据</param>
        /// <param name="tagData">标签属性解析器</param>
        internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject jdata, Core.PreCompileWrapper tagData)
        {
            base.LoadBindingsJson(jdata, tagData);

            // The loaded values replace the field initializers.
            this.MyBoolType = Core.JsonHelper2.GetString(tagData,
                jdata,
                Consts.bunh());

            this.ConditionValue = Core.JsonHelper2.GetString(tagData,
                jdata,
                Consts.bvuy());
        }

        /// <summary>
        /// 控件名称
        /// </summary>
        /// <returns></returns>
        internal override string GetTagName()
        {
            return Consts.avse();
        }
        #endregion

        /// <summary>
        /// 【重载】创建钩子插件JavaScript文件
        /// </summary>
        /// <param name="sw">构建器</param>
        internal override void OnRenderAfter(App.Codegen.HtmlPageWriter sw)
        {
            // Both attributes are written even when empty, using the same keys as the JSON.
            sw.CurrentWriter().WriteQuotedAttribute(Consts.bvuy(), ConditionValue,true);
            sw.CurrentWriter().WriteQuotedAttribute(Consts.bunh(), MyBoolType, true);
        }

       

        #region "UI渲染脚本层行为"



        /// <summary>
        /// 渲染当前分支(UI设计器渲染)
        /// </summary>
        internal  void EmitItem(App.Codegen.HtmlPageWriter designer, IfElseControlDesigner parent,int index, bool isLast)
        {
			// Primary parent: write the condition suffix, then render the branch content. Only the
			// last branch closes the enclosing loop block through WriteForeachEnd, so earlier
			// branches leave it open for the ones that follow.
			if(parent.IsKindPrimary()){
				designer.CurrentWriter().WriteLine();
				WriteBranchSuffix(designer.CurrentWriter());
				OnRenderBefore(designer);
					   
				if (isLast) designer.CurrentWriter().WriteForeachEnd();
				designer.CurrentWriter().WriteLine();
				return;
			}
            // Non-primary parent: write the tag name, the condition prefix, the indent, the branch
            // content and finally the tag-name opening, in that order.
            designer.CurrentWriter().WriteLine();
			RenderTagName(designer);

			WriteBranchPrefix(designer.CurrentWriter());
			RenderIndent(designer);
			OnRenderBefore(designer);
			WriteTagNameOpen(designer);

			designer.CurrentWriter().WriteLine();
        }

        /// <summary>
        /// UI设计器渲染
        /// </summary>
        private void WriteBranchSuffix(UiTransWriter sw)
        {
            // There are three cases. The first type key writes only a span close and ignores
            // ConditionValue. The second wraps ConditionValue in a span. Any other value,
            // including the initializer default, wraps ConditionValue as text.
            if (MyBoolType == Consts.ahvk())
            {
                sw.WriteSpanClose();
                return;
            }
            if (MyBoolType == Consts.bejs())
            {
                sw.WriteWrappedSpan(ConditionValue);
                return;
            }
            sw.WriteWrappedText(ConditionValue);
        }

        private void WriteBranchPrefix(UiTransWriter sw)
        {
            // Same three-way choice as WriteBranchSuffix: a blank line, a handler value, or a
            // binding value as the fallback.
            if (MyBoolType == Consts.ahvk())
            {
                sw.WriteBlankLine();
                return;
            }
            if (MyBoolType == Consts.bejs())
            {
                sw.WriteHandlerValue(ConditionValue);
                return;
            }
            sw.WriteBindingValue(ConditionValue);
        }

        #endregion

        /// <summary>
        /// 控件逻辑设计对象
        /// </summary>
        /// <returns></returns>
        internal static IfElseItemDesigner GetDesigner()
        {
            //取缓存对象，直接引用新标签的属性
            var obj = Core.ModelRegistry2.Instance.CreateModelFor(Consts.babv());
            // The as cast yields null if the registry returns another model type.
            return obj as IfElseItemDesigner;
        }
    }
}
