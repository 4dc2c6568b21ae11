/*
 * Design-time model for a single tab. It saves and loads its id, alignment, key and title, picks
 * its tag from Alignment, and writes title and key as quoted attributes. The static
 * ApplyAlignmentToAll takes the tab container's type, maps it to one of two alignments, and sets
 * that alignment on tab items in the given models and one level of their children.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using QuanoTec.Design;

namespace AndroidWriting
{
    /// <summary>
    /// 选项卡子项
    /// </summary>
    internal class TabItemDesigner : Widgets.FlexModel
    {
        internal const string TabItemDesignerName = "tabitemDesigner";

        /// <summary>
        /// Key and Title start as ahpr, Id as ahvf and Alignment as bvvi; after loading, only Id
        /// and Alignment fall back to these defaults when empty.
        /// </summary>
        internal string Key = Core2.ResourceKeys.ahpr();

        internal string Title = Core2.ResourceKeys.ahpr();

        internal string Id = Core2.ResourceKeys.ahvf();

        internal string Alignment = Core2.ResourceKeys.bvvi();

        internal override void SaveBindingsJson(JObject json, Core.PreCompileWrapper wrapper)
        {
            // Keys here (boaw, ahqd, alls, aknj) must match the ones LoadBindingsJson reads.
            base.SaveBindingsJson(json, wrapper);
            Core.JsonHelper2.AddString(wrapper, Id, json, Core2.ResourceKeys.boaw());
            Core.JsonHelper2.AddString(wrapper, Alignment, json, Core2.ResourceKeys.ahqd());
            Core.JsonHelper2.AddString(wrapper, Key, json, Core2.ResourceKeys.alls());
            Core.JsonHelper2.AddString(wrapper, Title, json, Core2.ResourceKeys.aknj());
        }

        internal override void LoadBindingsJson(JObject json, Core.PreCompileWrapper wrapper)
        {
            base.LoadBindingsJson(json, wrapper);
            Id = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.boaw());
            if (string.IsNullOrEmpty(Id))
            {
                Id = Core2.ResourceKeys.ahvf();
            }
            Alignment = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.ahqd());
            if (string.IsNullOrEmpty(Alignment))
            {
                Alignment = Core2.ResourceKeys.bvvi();
            }
            Key = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.alls());
            Title = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.aknj());
        }

        internal override string GetTagName()
        {
            // bvvh maps to bvvj, avsw to arzl, and anything else, including the default bvvi, to
            // avsu.
            if (Alignment == Core2.ResourceKeys.bvvh())
            {
                return Core2.ResourceKeys.bvvj();
            }
            if (Alignment == Core2.ResourceKeys.avsw())
            {
                return Core2.ResourceKeys.arzl();
            }
            return Core2.ResourceKeys.avsu();
        }

        internal override void OnRenderAfter(App.Codegen.HtmlPageWriter writer)
        {
            // Writes title and key only, without calling the base OnRenderAfter.
            writer.CurrentWriter().WriteQuotedAttribute(Core2.ResourceKeys.ajsv(), Title, true);
            writer.CurrentWriter().WriteQuotedAttribute(Core2.ResourceKeys.alls(), Key, true);
        }

        internal static TabItemDesigner FindInstance()
        {
            return Core.ModelRegistry2.Instance.CreateModelFor(Core2.ResourceKeys.babr()) as TabItemDesigner;
        }

        /// <summary>
        /// Accepts both type values and the tag names TabControlDesigner.GetTagName derives from
        /// them. avsw or aqed sets alignment avsw, and arpp or bvvh sets bvvh. Any other type, such
        /// as the default bvvi, leaves every model unchanged. Example: TabType avsw gives items
        /// alignment avsw, so their tag becomes arzl.
        /// </summary>
        public static void ApplyAlignmentToAll(string tabType, List<QuanoTec.Design.BaseDesignModel> models)
        {
            if (tabType == Core2.ResourceKeys.avsw() || tabType == Core2.ResourceKeys.aqed())
            {
                ApplyAlignmentToList(Core2.ResourceKeys.avsw(), models);
                return;
            }
            if (tabType == Core2.ResourceKeys.arpp() || tabType == Core2.ResourceKeys.bvvh())
            {
                ApplyAlignmentToList(Core2.ResourceKeys.bvvh(), models);
            }
        }

        /// <summary>
        /// Visits each model and, when it is a ContainerModel2, its direct children only; deeper
        /// descendants are not reached.
        /// </summary>
        private static void ApplyAlignmentToList(string alignment, List<QuanoTec.Design.BaseDesignModel> models)
        {
            foreach (QuanoTec.Design.BaseDesignModel model in models)
            {
                ApplyAlignment(alignment, model);
                DataAccess.ContainerModel2 container = model as DataAccess.ContainerModel2;
                if (container != null)
                {
                    foreach (QuanoTec.Design.BaseDesignModel child in container.Children)
                    {
                        ApplyAlignment(alignment, child);
                    }
                }
            }
        }

        private static void ApplyAlignment(string alignment, QuanoTec.Design.BaseDesignModel model)
        {
            // Models that are not TabItemDesigner are ignored, and an item whose Id equals amck
            // keeps its own alignment.
            if (model is TabItemDesigner)
            {
                TabItemDesigner item = (TabItemDesigner)model;
                if (item.Id != Core2.ResourceKeys.amck())
                {
                    item.Alignment = alignment;
                }
            }
        }
    }
}
