/*
 * A form-button model extending ControlDesignModel with height, Rows, itype, Caption7 and width,
 * each saved and loaded under a matching key. Rendering runs the base first and then writes two
 * quoted attributes. One always carries the augz resource value, which is also Caption7's default;
 * the other carries Caption7. The remaining three fields only round-trip through JSON, and the
 * class list gains one extra entry.
 */
using QuanoTec.Module.DesignerModule;


using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json.Linq;
using Core;
using Core2;
using App.Codegen;

namespace PageGeneration
{
    class InputButtonDesignModel : CodeGen.Pages.ControlDesignModel
    {
        /// <summary>
        /// 高度
        /// </summary>
        internal int height = 50;
        /// <summary>
        /// The default is 7. It is saved under aker, the key that InlineControlDesignModel uses for
        /// inputwidth.
        /// </summary>
        internal int Rows = 7;
        /// <summary>
        /// 弹出框类型
        /// </summary>
        internal string Caption7 = ResourceKeys.augz();
        /// <summary>
        /// 弹出框选择类型
        /// </summary>
        internal string itype = ResourceKeys.akjf();
        /// <summary>
        /// 宽度
        /// </summary>
        internal string width = ResourceKeys.akeh();
        /// <summary>
        /// 编辑器唯一标识
        /// </summary>
        internal const int ModelCode = 207;
        /// <summary>
        /// 编辑器类型
        /// </summary>
        internal const string DesignerInputButton = "inputbuttonDesigner";
        /// <summary>
        /// 标题
        /// </summary>
        internal const string DisplayName = "表单按钮";
        internal override void SaveBindingsJson(JObject jarr, PreCompileWrapper pro)
        {
            base.SaveBindingsJson(jarr, pro);
            JsonHelper2.AddInt(pro, height, jarr, ResourceKeys.akes());
            JsonHelper2.AddInt(pro, Rows, jarr, ResourceKeys.aker());
            // itype is stored under akrf while its default comes from akjf, so the JSON key and
            // the default value are separate resources.
            JsonHelper2.AddString(pro, itype, jarr, ResourceKeys.akrf());
            JsonHelper2.AddString(pro, Caption7, jarr, ResourceKeys.avpz());
            JsonHelper2.AddString(pro, width, jarr, ResourceKeys.bsnn());
        }
        internal override void LoadBindingsJson(JObject jarr, PreCompileWrapper pro)
        {
            base.LoadBindingsJson(jarr, pro);
            height = JsonHelper2.GetInt(pro, jarr, ResourceKeys.akes());
            Rows = JsonHelper2.GetInt(pro, jarr, ResourceKeys.aker());
            itype = JsonHelper2.GetString(pro, jarr, ResourceKeys.akrf());
            Caption7 = JsonHelper2.GetString(pro, jarr, ResourceKeys.avpz());
            width = JsonHelper2.GetString(pro, jarr, ResourceKeys.bsnn());
        }
        internal override void OnRenderAfter(HtmlPageWriter pnode)
        {
            base.OnRenderAfter(pnode);
            // This writes the fixed augz value, not Caption7, so the attribute stays the same
            // whatever the settings are.
            pnode.CurrentWriter().WriteQuotedAttribute(ResourceKeys.auhb(), ResourceKeys.augz(), true);
            pnode.CurrentWriter().WriteQuotedAttribute(ResourceKeys.ahqd(), Caption7, true);
        }
        internal override List<string> GetClassList()
        {
            List<string> arr = base.GetClassList();
            // The list returned by the base is extended in place.
            arr.Add(ResourceKeys.btil());
            return arr;
        }
        internal override string GetTagName()
        {
            return ResourceKeys.ajvv();
        }
        internal static InputButtonDesignModel GetInstance()
        {
            // Yields null if the registry creates another type for this key.
            return ModelRegistry2.Instance.CreateModelFor(ResourceKeys.baaj()) as InputButtonDesignModel;

        }
    }
}
