/*
 * Designer model for a container whose children are conditional branches. During the before-render
 * pass it collects the IfElseItemDesigner children in their original order and has each one emit
 * itself, passing its position and whether it is the final branch. A child of any other type is
 * not rendered as a branch; a fixed resource string is written in its place instead. JSON save and
 * load only defer to the base model, so this container keeps no settings of its own.
 */
using System.Collections.Generic;
using HtmlAgilityPack;
using QuanoTec;
using QuanoTec.Design;
using QuanoTec.Sys;
using QuanoTec.Sys.GenCode;
using Consts = Core2.ResourceKeys;

namespace AndroidWriting
{
    /// <summary>
    /// 逻辑三元组件
    /// </summary>
    class IfElseControlDesigner : Widgets.FlexModel
    {
        #region "标签扩展属性"
        internal const string tag = "ifelsecontrolDesigner";
        #endregion



        #region "载入时解析" 

        /// <summary>
        /// 【重写】扩展标签全局属性附加
        /// </summary>
        /// <param name="jdata">json数据</param>
        /// <param name="tagData">标签属性解析器</param>
        internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject jdata, Core.PreCompileWrapper tagData)
        {
            base.SaveBindingsJson(jdata, tagData);
        }

        /// <summary>
        /// 【重写】解析json属性(相当于解析设计对象JSON数据)
        /// </summary>
        /// <param name="jdata">json数据</param>
        /// <param name="tagData">标签属性解析器</param>
        internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject jdata, Core.PreCompileWrapper tagData)
        {
            base.LoadBindingsJson(jdata, tagData);
        }

        #endregion
        #region "UI渲染脚本层行为"
        /// <summary>
        /// 【重写】上层渲染
        /// </summary>
        internal override void OnRenderBefore(App.Codegen.HtmlPageWriter designer)
        {
            // Branches are gathered before any is emitted because the last-branch flag needs the
            // total count.
            var archildren = new List<IfElseItemDesigner>();
            foreach (var item in Children)
            {
                if (item is IfElseItemDesigner)
                {
                    var subitem = item as IfElseItemDesigner;
                    archildren.Add(subitem);
                } else {
                    // These strings are written during the gathering loop, so all of them come
                    // before the output of every branch, whatever their position among the
                    // children.
                    designer.CurrentWriter().WriteString(Consts.bvux());
                }
            }

            for (int i = 0; i < archildren.Count; i++)
            {
                // Example: with three branch children, indexes 0, 1 and 2 are passed and only
                // index 2 gets isLast true. With no branch children nothing is emitted.
                archildren[i].EmitItem(designer, this, i, (i == archildren.Count - 1));
            }
        }

        #endregion

        /// <summary>
        /// 控件名称
        /// </summary>
        /// <returns></returns>
        internal override string GetTagName()
        {
            return Consts.avse();
        }

        /// <summary>
        /// 控件逻辑设计对象
        /// </summary>
        /// <returns></returns>
        internal static IfElseControlDesigner GetDesigner()
        {
            //取缓存对象，直接引用新标签的属性
            var obj = Core.ModelRegistry2.Instance.CreateModelFor(Consts.babt());
            // The as cast yields null, not an exception, if the registry returns a model of
            // another type.
            return obj as IfElseControlDesigner;
        }
    }
}
