/*
 * Design-time model for a tab container. It saves and loads four string settings, picks its tag
 * from TabType, and writes three settings as quoted attributes after rendering. Before base
 * rendering it passes TabType to TabItemDesigner.ApplyAlignmentToAll, which realigns the tab items
 * among its children. GetTabItemsByKey indexes the direct TabItemDesigner children by their Key.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using QuanoTec.Design;

namespace AndroidWriting
{
    /// <summary>
    /// 选项卡控件
    /// </summary>
    internal class TabControlDesigner : Widgets.FlexModel
    {
        internal const string TabControlDesignerName = "tabcontrolDesigner";

        /// <summary>
        /// Defaults are amhl alignment, bvvi type and ahvf for both properties; LoadBindingsJson
        /// restores ahvf when either property loads empty.
        /// </summary>
        internal string HeaderAlignment = Core2.ResourceKeys.amhl();

        internal string TabType = Core2.ResourceKeys.bvvi();

        internal string IdProperty = Core2.ResourceKeys.ahvf();

        internal string NameProperty = Core2.ResourceKeys.ahvf();

        internal override void SaveBindingsJson(JObject json, Core.PreCompileWrapper wrapper)
        {
            // Each write key (bsjw, ahqd, atmz, bvvg) is matched by the same read key in
            // LoadBindingsJson.
            base.SaveBindingsJson(json, wrapper);
            Core.JsonHelper2.AddString(wrapper, HeaderAlignment, json, Core2.ResourceKeys.bsjw());
            Core.JsonHelper2.AddString(wrapper, TabType, json, Core2.ResourceKeys.ahqd());
            Core.JsonHelper2.AddString(wrapper, IdProperty, json, Core2.ResourceKeys.atmz());
            Core.JsonHelper2.AddString(wrapper, NameProperty, json, Core2.ResourceKeys.bvvg());
        }

        internal override void LoadBindingsJson(JObject json, Core.PreCompileWrapper wrapper)
        {
            base.LoadBindingsJson(json, wrapper);
            // HeaderAlignment and TabType take the loaded value as is, with no fallback.
            HeaderAlignment = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bsjw());
            TabType = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.ahqd());
            IdProperty = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.atmz());
            if (string.IsNullOrEmpty(IdProperty))
            {
                IdProperty = Core2.ResourceKeys.ahvf();
            }
            NameProperty = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bvvg());
            if (string.IsNullOrEmpty(NameProperty))
            {
                NameProperty = Core2.ResourceKeys.ahvf();
            }
        }

        internal override string GetTagName()
        {
            // bvvh maps to arpp, avsw to aqed, and any other value, including the default bvvi, to
            // avss.
            if (TabType == Core2.ResourceKeys.bvvh())
            {
                return Core2.ResourceKeys.arpp();
            }
            if (TabType == Core2.ResourceKeys.avsw())
            {
                return Core2.ResourceKeys.aqed();
            }
            return Core2.ResourceKeys.avss();
        }

        internal override void OnRenderAfter(App.Codegen.HtmlPageWriter writer)
        {
            // Writes only these three attributes, without calling the base OnRenderAfter.
            writer.CurrentWriter().WriteQuotedAttribute(Core2.ResourceKeys.bsjv(), HeaderAlignment, true);
            writer.CurrentWriter().WriteQuotedAttribute(Core2.ResourceKeys.ahqd(), TabType, true);
            writer.CurrentWriter().WriteQuotedAttribute(Core2.ResourceKeys.atmz(), IdProperty, true);
        }

        internal override void OnRenderBefore(App.Codegen.HtmlPageWriter writer)
        {
            // Runs before the base call, so each tab item's Alignment, which decides its tag, is
            // already updated when rendering continues.
            TabItemDesigner.ApplyAlignmentToAll(TabType, Children);
            base.OnRenderBefore(writer);
        }

        internal static TabControlDesigner FindInstance()
        {
            return Core.ModelRegistry2.Instance.CreateModelFor(Core2.ResourceKeys.babp()) as TabControlDesigner;
        }

        internal Dictionary<string, TabItemDesigner> GetTabItemsByKey()
        {
            // A fresh map is built on each call from direct children only. Children that are not
            // TabItemDesigner are skipped, and on a repeated Key the first item wins. A null Key
            // makes Dictionary.ContainsKey throw.
            Dictionary<string, TabItemDesigner> items = new Dictionary<string, TabItemDesigner>();
            foreach (QuanoTec.Design.BaseDesignModel child in Children)
            {
                TabItemDesigner item = child as TabItemDesigner;
                if (item != null && !items.ContainsKey(item.Key))
                {
                    items.Add(item.Key, item);
                }
            }
            return items;
        }
    }
}
