/*
 * Base for chart models that adds grid layout options and two adapter lists, Series2 and Markers,
 * to the inherited chart model. LoadBindingsJson and WriteComponents move these to and from the
 * JSON object under three resource keys. InitSeries seeds one visible entry in each list. When the
 * series block is written, base output comes first and WriteBody then emits one line per Series2
 * entry that has a short name. Markers are saved and loaded but not written by WriteBody.
 */
using Core;
using Newtonsoft.Json.Linq;
using Core2;
using QuanoTec.Design;
using QuanoTec.Sys.GenCode;
using System.Collections.Generic;
using Attributes;
using Models;
using App.Codegen;

namespace Widgets
{
    internal class ChartModelBase : ChartModel
    {
        public GridLayoutAttr Options { get; set; }
        /// <summary>
        /// Starts empty, but LoadBindingsJson replaces it with whatever GetAttrList returns.
        /// </summary>
        public List<PrimaryAdapter> Series2 = new List<PrimaryAdapter>();
        public List<SecondaryAdapter> Markers = new List<SecondaryAdapter>();
        internal override void WriteComponents(JObject arObj, PreCompileWrapper argConfig)
        {
            base.WriteComponents(arObj, argConfig);
            argConfig.AddAttr(Options, arObj, ResourceKeys.bsnr());
            argConfig.AddList(Series2, arObj, ResourceKeys.bsns());
            argConfig.AddList(Markers, arObj, ResourceKeys.bsnt());
        }
        internal override void LoadBindingsJson(JObject arObj, PreCompileWrapper argConfig)
        {
            base.LoadBindingsJson(arObj, argConfig);
            Options = argConfig.GetOptionalAttr<GridLayoutAttr>(arObj, ResourceKeys.bsnr());
            // Assigns new lists, so entries added before loading, such as those from InitSeries,
            // are replaced.
            Series2 = argConfig.GetAttrList<PrimaryAdapter>(arObj, ResourceKeys.bsns());
            Markers = argConfig.GetAttrList<SecondaryAdapter>(arObj, ResourceKeys.bsnt());
        }

        internal override void InitSeries()
        {
            base.InitSeries();
            // Seeds each list with one visible entry whose title comes from a resource string.
            this.Series2.Add(new PrimaryAdapter() { Visible = true, Title = ResourceKeys.aqar() });
            this.Markers.Add(new SecondaryAdapter() { Visible = true, Title = ResourceKeys.aizf() });
        }


        protected override void WriteSeriesBlock(HtmlPageWriter aPage, UiTransWriter aDest)
        {
            base.WriteSeriesBlock(aPage, aDest);
            // Runs after the base block, so the per-series lines follow the base output.
            WriteBody(aPage, aDest);
        }

        protected virtual void WriteBody(HtmlPageWriter aPage, UiTransWriter aDest)
        {
            // Skips output when Series2 is null or empty.
            if (Series2 != null && Series2.Count > 0)
            {
                for (int i = 0; i < Series2.Count; i++)
                {
                    var j = Series2[i];
                    var 显示名 = GetShortName(aPage, j);
                    // Entries with an empty short name are skipped, but i still counts them. With
                    // three entries where index 1 has no name, lines are written for 0 and 2.
                    if (!string.IsNullOrEmpty(显示名))
                    {
                        aDest.WriteLine();
                        // Builds the line as a prefix, the index, a separator, the name, then a
                        // suffix. Index 2 named "Sales" becomes prefix + "2" + separator + "Sales"
                        // + suffix.
                        aDest.WriteString(ResourceKeys.bsnu() + i.ToString() + ResourceKeys.boxq() + 显示名 + ResourceKeys.auit());
                    }
                }
            }
        }

    }
}
