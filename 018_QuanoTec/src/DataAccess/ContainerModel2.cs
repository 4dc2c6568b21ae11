/*
 * Defines two container bases. ContainerModel2 keeps its children in a design-model list that is
 * loaded from and saved to JSON under the children key, and it hands that list to the page writer
 * before rendering. ChildContainerModel parses child HTML nodes into its own list and, on output,
 * writes each child inside the current transform context. It passes the output mode down at the
 * first child and resets it after the last.
 */
namespace DataAccess
{
    /// <summary>
    /// 设计模型数据
    /// </summary>
    internal class ContainerModel2 : QuanoTec.Design.BaseDesignModel
    {
        /// <summary>
        /// Replaced wholesale by ReadChildren on load, so any reference held to the previous list
        /// is not updated.
        /// </summary>
        internal System.Collections.Generic.List<QuanoTec.Design.BaseDesignModel> Children = new System.Collections.Generic.List<QuanoTec.Design.BaseDesignModel>();
        internal ContainerModel2()
        {
            // 父类
            this.SetTagStyle(QuanoTec.Design.ModelTagStyle.ContainerModel);
        }
        internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject json, Core.PreCompileWrapper wrapper)
        {
            // 加载
            base.LoadBindingsJson(json, wrapper);

            // Base bindings load first, and then the child list.
            ReadChildren(json, wrapper);
        }

        internal virtual void ReadChildren(Newtonsoft.Json.Linq.JObject json, Core.PreCompileWrapper wrapper)
        {
            Children = Core.JsonHelper2.GetAttrList<QuanoTec.Design.BaseDesignModel>(wrapper, json, Core2.ResourceKeys.ChildrenKey());
        }

        internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject json, Core.PreCompileWrapper wrapper)
        {
            base.SaveBindingsJson(json, wrapper);

            // Children are saved under the same key ReadChildren reads from, after the base
            // bindings.
            Core.JsonHelper2.AddList(wrapper, Children, json, Core2.ResourceKeys.ChildrenKey());
        }

        #region 创建函数
        internal override void OnRenderBefore(App.Codegen.HtmlPageWriter writer)
        {
            writer.LinkList_GenHtm(Children);
        }

        /// <summary>
        /// Ignores its name, binding, data and depth arguments and passes the same list to the
        /// writer as OnRenderBefore does.
        /// </summary>
        internal virtual void VisitChildren(App.Codegen.HtmlPageWriter writer, string name, Core.BindingEntry binding, System.Collections.Generic.Dictionary<string, object> data, int depth)
        {
            writer.LinkList_GenHtm(Children);
        }

        #endregion

    }

    /// <summary>
    /// 转换容器
    /// </summary>
    internal class ChildContainerModel : QuanoTec.Design.BaseModel
    {
        internal System.Collections.Generic.List<QuanoTec.Design.BaseModel> Children = new System.Collections.Generic.List<QuanoTec.Design.BaseModel>();
        internal ChildContainerModel()
        {
            SetTagStyle(QuanoTec.Design.ModelTagStyle.ContainerModel);
        }
        /// <summary>
        /// The child at index 0 inherits the current writer and output mode along with the context,
        /// and the last child has its mode reset with false. A single child gets both updates, and
        /// an empty list writes nothing.
        /// </summary>
        internal override void WriteEmptyHook(QuanoTec.Sys.GenCode.UiTransWriter writer, System.Collections.Generic.Dictionary<string, object> data)
        {
            // 转换输出
            foreach (QuanoTec.Design.BaseModel child in Children)
            {
                // 设置输出模式
                if (child == Children[0])
                {
                    // 这里需要继承输出类型，可能有多级转化
                    child.SetOutputMode(GetTransContext().CurrentWriter(), GetTransContext().OutputMode, GetTransContext());
                }

                // Every child receives the context, but it is written only when CanWrite allows
                // it. Skipped children still get the output-mode updates.
                child.ApplyContext(GetTransContext());
                if (GetTransContext().CanWrite())
                {
                    child.WriteNode(writer, data);
                }

                // 重置回前置模版
                if (child == Children[Children.Count - 1])
                {
                    // Resets the output mode after the last child so the parent template's mode is
                    // restored for whatever follows.
                    child.SetOutputMode(GetTransContext().CurrentWriter(), GetTransContext().OutputMode, false);
                }
            }
        }


        #region 解析
        internal override void ProcessNodeAttributes(HtmlAgilityPack.HtmlNode node, Core.HtmlNodeProcessor processor)
        {
            // 解析单元属性模式
            base.ProcessNodeAttributes(node, processor);

            // Every child node, including the text nodes HtmlAgilityPack exposes, is passed to
            // ReadChild in document order after the node's own attributes are processed.
            foreach (HtmlAgilityPack.HtmlNode child in node.ChildNodes)
            {
                ReadChild(child, node, processor);
            }
        }

        internal virtual void ReadChild(HtmlAgilityPack.HtmlNode child, HtmlAgilityPack.HtmlNode parent, Core.HtmlNodeProcessor processor)
        {
            // Children is handed to the processor as the target list. Subclasses can override
            // ReadChild to filter or redirect nodes.
            processor.Process(child, Children);
        }

        internal override void ApplyAttribute(string name, string value, HtmlAgilityPack.AttributeValueQuote quote, HtmlAgilityPack.HtmlNode node, Core.HtmlNodeProcessor processor)
        {
            base.ApplyAttribute(name, value, quote, node, processor);
        }

        #endregion
    }
}
