/*
 * Models one cell of a fit layout. Besides FlexModel's state it saves a title and a span into the
 * bindings JSON, adds one class-list entry and writes two attributes when rendered. Current gets
 * an instance from ModelRegistry2 through the key that DesignerModels.Register pairs with this
 * class.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Core;
using Core2;
using App.Codegen;
using Widgets;

namespace Containers
{
    internal class FitCellDesignModel : FlexModel
    {
        internal const string thisTagType = "fitcellDesigner";

        /// <summary>
        /// LoadBindingsJson replaces both defaults. The span is stored under aker(), the same JSON
        /// key FitLayoutDesignModel uses for LayoutSpan.
        /// </summary>
        internal int CellSpan = 7;
        internal string CellTitle = ResourceKeys.bsir();

        internal override void SaveBindingsJson(JObject json, PreCompileWrapper context)
        {
            base.SaveBindingsJson(json, context);
            JsonHelper2.AddString(context, this.CellTitle, json, ResourceKeys.avpz());
            JsonHelper2.AddInt(context, this.CellSpan, json, ResourceKeys.aker());
        }

        internal override void LoadBindingsJson(JObject json, PreCompileWrapper context)
        {
            base.LoadBindingsJson(json, context);
            // Reads the title back from avpz(), the key SaveBindingsJson wrote it under, and the
            // span from aker().
            this.CellTitle = JsonHelper2.GetString(context, json, ResourceKeys.avpz());
            this.CellSpan = JsonHelper2.GetInt(context, json, ResourceKeys.aker());
        }

        internal override List<string> GetClassList()
        {
            List<string> drops = base.GetClassList();
            drops.Add(ResourceKeys.bvun());
            return drops;
        }

        internal override void OnRenderAfter(HtmlPageWriter context)
        {
            context.CurrentWriter().WriteQuotedAttribute(ResourceKeys.auhb(), ResourceKeys.auhg(), true);
            // CellTitle is written as an attribute under avpz(), the same key that holds it in the
            // bindings JSON.
            context.CurrentWriter().WriteQuotedAttribute(ResourceKeys.avpz(), this.CellTitle, true);
        }

        internal static FitCellDesignModel Current()
        {
            // Works only if Register paired ResourceKeys.babn() with this class; otherwise the
            // as-cast gives null.
            return ModelRegistry2.Instance.CreateModelFor(ResourceKeys.babn()) as FitCellDesignModel;
        }
    }
}
