/*
 * Holds a content-part model for one binding and round-trips it through the binding JSON under the
 * content key, after the base class has handled its own fields.
 */
using Newtonsoft.Json.Linq;
using Core;
using Consts = Core2.ResourceKeys;
using QuanoTec.Design;
using Containers;

namespace App.Codegen
{
    /*内容部分属性
     */
    internal class CenterPartAttr : BaseAttr
    {
        internal CenterPartModel centerPart = new CenterPartModel();
        internal override void SaveBindingsJson(JObject modelInfo, PreCompileWrapper c)
        {
            base.SaveBindingsJson(modelInfo, c);
            JsonHelper2.AddAttrAlways(c, centerPart, modelInfo, Consts.const_content_name);
        }

        internal override void LoadBindingsJson(JObject modelInfo, PreCompileWrapper c)
        {
            base.LoadBindingsJson(modelInfo, c);
            // A missing or unreadable entry leaves centerPart null, so an empty model is put back
            // and callers never see null.
            centerPart = JsonHelper2.GetAttr<CenterPartModel>(c, modelInfo, Consts.const_content_name);
            if (centerPart == null)
                centerPart = new CenterPartModel();
        }
    }
}
