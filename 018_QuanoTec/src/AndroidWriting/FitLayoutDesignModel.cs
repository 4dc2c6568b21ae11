/*
 * Describes a fit-layout container in the designer. On top of FlexModel's state it saves two
 * integers, LayoutWidth and LayoutSpan, into the bindings JSON. It adds one class-list entry and
 * writes a matching attribute at render time. Its direct children may include FitCellDesignModel
 * instances, and two lookups walk those cells' own children to find the one whose binding path
 * equals a uid. Current gets an instance from ModelRegistry2 using the key that
 * DesignerModels.Register pairs with this class.
 */
using QuanoTec.Design;
using Containers;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Core;
using Core2;
using App.Codegen;
using Widgets;

namespace AndroidWriting
{
    internal class FitLayoutDesignModel : FlexModel
    {
        internal const string FitLayoutDesignerKey = "fitlayoutDesigner";

        /// <summary>
        /// A width of 50 and a span of 7 stay in force only until LoadBindingsJson overwrites both
        /// from JSON.
        /// </summary>
        internal int LayoutWidth = 50;
        internal int LayoutSpan = 7;

        internal override void SaveBindingsJson(JObject json, PreCompileWrapper context)
        {
            // The base fields go first, so FlexModel's data and these two integers share one
            // JObject. LoadBindingsJson reads back the same keys, akes() and aker(), so the two
            // methods must change together.
            base.SaveBindingsJson(json, context);
            JsonHelper2.AddInt(context, this.LayoutWidth, json, ResourceKeys.akes());
            // The key aker() is also the one FitCellDesignModel uses for CellSpan.
            JsonHelper2.AddInt(context, this.LayoutSpan, json, ResourceKeys.aker());
        }

        internal override void LoadBindingsJson(JObject json, PreCompileWrapper context)
        {
            // Mirrors SaveBindingsJson: base state first, then both integers from the same keys,
            // replacing the field defaults.
            base.LoadBindingsJson(json, context);
            this.LayoutWidth = JsonHelper2.GetInt(context, json, ResourceKeys.akes());
            this.LayoutSpan = JsonHelper2.GetInt(context, json, ResourceKeys.aker());
        }

        internal override List<string> GetClassList()
        {
            // The base list is extended, not replaced. The added entry auhf() is also the value
            // OnRenderAfter writes under auhb().
            List<string> drops = base.GetClassList();
            drops.Add(ResourceKeys.auhf());
            return drops;
        }

        internal override void OnRenderAfter(HtmlPageWriter context)
        {
            // FitCellDesignModel writes the same attribute name auhb() with its own value auhg().
            context.CurrentWriter().WriteQuotedAttribute(ResourceKeys.auhb(), ResourceKeys.auhf(), true);
        }

        internal static FitLayoutDesignModel Current()
        {
            // Relies on DesignerModels.Register having paired ResourceKeys.babl() with the
            // FitLayoutDesignModel factory. The as-cast yields null for any result of another
            // type.
            return ModelRegistry2.Instance.CreateModelFor(ResourceKeys.babl()) as FitLayoutDesignModel;
        }

        /// <summary>
        /// Looks only at direct fit-cell children and their immediate children, skipping other
        /// children. On the first binding whose GetPath() equals uid, it sets designer to that child
        /// and returns its cell. Otherwise it returns null and leaves designer unchanged.
        /// </summary>
        internal FitCellDesignModel FindParentWithChild(string uid, ref BaseDesignModel designer)
        {
            foreach (var one in base.Children)
            {
                var cellLayout = one as FitCellDesignModel;
                if (cellLayout != null)
                {
                    foreach (var two in cellLayout.Children)
                    {
                        foreach (var key in two.bindings.Keys)
                        {
                            if (two.bindings[key].GetPath() == uid)
                            {
                                designer = two;
                                return cellLayout;
                            }
                        }
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Walks the tree the same way as FindParentWithChild: fit cells among the direct children,
        /// then each cell's children, then every binding. It returns only the cell and does not
        /// report which child matched. It returns null when there are no fit cells or no binding
        /// path equals uid.
        /// </summary>
        internal FitCellDesignModel FindParent(string uid)
        {
            foreach (var item in Children)
            {
                FitCellDesignModel fitcell = item as FitCellDesignModel;
                if (fitcell != null)
                {
                    foreach (var itiem in fitcell.Children)
                    {
                        foreach (var key in itiem.bindings.Keys)
                        {
                            if (itiem.bindings[key].GetPath() == uid)
                            {
                                return fitcell;
                            }
                        }
                    }
                }
            }
            return null;
        }
    }
}
