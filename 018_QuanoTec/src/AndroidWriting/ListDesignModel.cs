/*
 * A design model for a list widget that adds two settings, Layout4 and TagValue, to those of its
 * FlexModel base, and saves and loads them through JsonHelper2 under fixed resource keys. When
 * Layout4 is 1 and TagValue is non-empty, TagValue replaces the base tag name and is passed with
 * Children to TabItemDesigner.ApplyAlignmentToAll before rendering. IsKindSecondary chooses
 * between two render paths. Secondary instances use the base before-render and then write a bound
 * child afterwards. Other instances emit scoped hashes for a tag built from a resource prefix plus
 * Order, and skip the base before-render.
 */
using QuanoTec.Module.DesignerModule;


using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json.Linq;
using Core;
using Core2;
using App.Codegen;

namespace AndroidWriting
{
    class ListDesignModel : Widgets.FlexModel
    {
        /// <summary>
        /// Layout mode. Only the value 1 lets TagValue take effect; any other number leaves the
        /// base tag name and the children untouched.
        /// </summary>
        internal int Layout4=0;
        internal string TagValue = ResourceKeys.ahpr();
        /// <summary>
        /// 编辑器唯一标识
        /// </summary>
        internal const int ModelCode = 208;
        /// <summary>
        /// 编辑器类型
        /// </summary>
        internal const string DesignerKey = "listDesigner";
        /// <summary>
        /// 标题
        /// </summary>
        internal const string DisplayName = "循环列表";
        /// <summary>
        /// 从设置转json
        /// </summary>
        /// <param name="jarr"></param>
        /// <param name="pro"></param>
        internal override void SaveBindingsJson(JObject jarr, PreCompileWrapper pro)
        {
            base.SaveBindingsJson(jarr, pro);
            // Base settings are written first, then the two list settings under their own keys.
            // LoadBindingsJson reads the same keys, so a key changed here must change there too.
            JsonHelper2.AddInt(pro, Layout4, jarr, ResourceKeys.apxl());
            JsonHelper2.AddString(pro, TagValue, jarr, ResourceKeys.bvuz());
        }
        /// <summary>
        /// 从json转设置
        /// </summary>
        /// <param name="jarr"></param>
        /// <param name="pro"></param>
        internal override void LoadBindingsJson(JObject jarr, PreCompileWrapper pro)
        {
            base.LoadBindingsJson(jarr, pro);
            Layout4 = JsonHelper2.GetInt(pro, jarr, ResourceKeys.apxl());
            TagValue = JsonHelper2.GetString(pro, jarr, ResourceKeys.bvuz());
        }
        internal override string GetTagName()
        {
            // Both conditions are required. Layout4 1 with an empty TagValue falls back to the
            // base tag name, and so does a filled TagValue with Layout4 0.
            if (Layout4 == 1 && !string.IsNullOrEmpty(TagValue))
            {

                return TagValue;
            }
            return base.GetTagName();
        }
        
        internal override void OnRenderAfter(HtmlPageWriter pnode)
        {
            if(IsKindSecondary())
            {
                 // This looks up the binding by the same key that the non-secondary path in
                 // OnRenderBefore uses. When no binding is found, nothing extra is written.
                 BindingEntry atr=pnode.FindBinding(this, ResourceKeys.aqcl());
                
                if(atr!=null)
                {
                    WriteChild(pnode,atr);
                }
            }
            base.OnRenderAfter(pnode);
        }
        internal override void RenderTo(HtmlPageWriter pnode)
        {
            base.RenderTo(pnode);
        }
        /// <summary>
        /// 从json到生成代码
        /// </summary>
        /// <param name="pnode"></param>
        internal override void OnRenderBefore(HtmlPageWriter pnode)
        {
            if (Layout4 == 1 && !string.IsNullOrEmpty(TagValue))
            {
                TabItemDesigner.ApplyAlignmentToAll(TagValue, Children);
            }
            if (IsKindSecondary())
            {
                base.OnRenderBefore(pnode);
                return;
            }
            // Order 3, for example, gives the resource prefix followed by "3". This is the same
            // prefix-plus-Order name that several page models add in GetClassList.
            string tag = ResourceKeys.bjta() + Order.ToString();

            BindingEntry atr=pnode.FindBinding(this, ResourceKeys.aqcl());
            // idex starts at zero and is passed by reference so RenderScopedHashes can advance it;
            // its final value is not used afterwards.
            int idex=0;
            // The base OnRenderBefore is not called on this path, so nothing it would write
            // appears for non-secondary lists.
            pnode.RenderScopedHashes(this, tag, atr, null, ref idex);
        }
        /// <summary>
        /// 取得导入活动的扩展内容
        /// </summary>
        /// <returns></returns>
        internal override List<string> GetClassList()
        {
            return base.GetClassList();
        }
        /// <summary>
        /// 取得编辑器
        /// </summary>
        /// <returns></returns>
        internal static ListDesignModel GetInstance()
        {
            // Returns null when the registry's model for this key is not a ListDesignModel,
            // because the as cast does not throw.
            return ModelRegistry2.Instance.CreateModelFor(ResourceKeys.baap()) as ListDesignModel;
        }
    }
}
