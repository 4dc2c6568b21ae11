/*
 * A numeric control model over ControlDesignModel with one integer, Amount. Amount is saved and
 * loaded under boum and written as a quoted attribute only when positive. Its source tag comes
 * from a resource key.
 */
using QuanoTec.Module.DesignerModule;


using Newtonsoft.Json.Linq;
using Core;
using Core2;
using App.Codegen;

namespace PageGeneration
{
    class NumericDesignModel : CodeGen.Pages.ControlDesignModel
    {
        /// <summary>
        /// 编辑器唯一标识
        /// </summary>
        internal const int ModelCode = 210;
        internal int Amount;
        internal NumericDesignModel()
        {
        }
        internal override void SaveBindingsJson(JObject jarr, PreCompileWrapper pro)
        {
            base.SaveBindingsJson(jarr, pro);
            JsonHelper2.AddInt(pro, Amount, jarr, ResourceKeys.boum());
        }
        internal override void LoadBindingsJson(JObject jarr, PreCompileWrapper pro)
        {
            base.LoadBindingsJson(jarr, pro);
            Amount = JsonHelper2.GetInt(pro, jarr, ResourceKeys.boum());
        }
        internal override void OnRenderAfter(HtmlPageWriter pnode)
        {
            // Zero, which is the default, and negative values write nothing; Amount 3 writes "3"
            // before the base output.
            if (Amount > 0)
            {
                pnode.CurrentWriter().WriteQuotedAttribute(ResourceKeys.boum(), Amount.ToString(), true);
            }
            base.OnRenderAfter(pnode);
        }
        internal override string GetSourceTag()
        {
            return ResourceKeys.bjph();
        }
    }
}
