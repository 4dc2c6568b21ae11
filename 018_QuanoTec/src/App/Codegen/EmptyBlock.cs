/*
 * Defines two attribute types whose JSON save and load overrides only call the BaseAttr versions.
 * Each one persists exactly what the base class writes and adds no keys of its own. The two differ
 * in their type and nothing else.
 */
namespace App.Codegen
{
    internal class EmptyBlock : QuanoTec.Design.BaseAttr
    {
        internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject json, Core.PreCompileWrapper wrapper)
        {
            base.SaveBindingsJson(json, wrapper);
        }
        internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject json, Core.PreCompileWrapper wrapper)
        {
            base.LoadBindingsJson(json, wrapper);
        }
    }

    internal class SpacerBlock : QuanoTec.Design.BaseAttr
    {
        internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject json, Core.PreCompileWrapper wrapper)
        {
            base.SaveBindingsJson(json, wrapper);
        }
        internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject json, Core.PreCompileWrapper wrapper)
        {
            base.LoadBindingsJson(json, wrapper);
        }
    }
}
