using System;

namespace Containers
{
    /// <summary>
    /// Scatter chart model. It sets its tag style at construction, and CreateSeries hands back a
    /// ScatterSeriesAttr instead of a plain SeriesAttr.
    /// </summary>
    internal class ScatterChartModel : Widgets.ChartModelBase
    {
        internal ScatterChartModel()
        {
            this.SetTagStyle(QuanoTec.Design.ModelTagStyle.scatterChart);
        }

        internal override Attributes.SeriesAttr CreateSeries()
        {
            return new Models.ScatterSeriesAttr();
        }

        /// <summary>
        /// Adds no fields of its own, so reading and writing are left to the base model.
        /// </summary>
        internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject c, Core.PreCompileWrapper e)
        {
            base.LoadBindingsJson(c, e);
        }

        internal override void WriteComponents(Newtonsoft.Json.Linq.JObject c, Core.PreCompileWrapper e)
        {
            base.WriteComponents(c, e);
        }
    }
}
namespace Models
{
    /// <summary>
    /// Base series fields are handled first, then label and opacity under boyj and boyk. These are
    /// the keys LegendAttr uses for text and offset.
    /// </summary>
    internal class ScatterSeriesAttr : Attributes.SeriesAttr
    {
        private string label;
        public string GetLabel()
        {
            return label;
        }
        public void SetLabel(string c)
        {
            label = c;
        }

        private int? opacity;
        public int? GetOpacity()
        {
            return opacity;
        }
        public void SetOpacity(int? c)
        {
            opacity = c;
        }

        internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject c, Core.PreCompileWrapper e)
        {
            base.LoadBindingsJson(c, e);

            SetLabel(Core.JsonHelper2.GetNullableString(e, c, Core2.ResourceKeys.boyj()));
            SetOpacity(Core.JsonHelper2.GetOptionalInt(e, c, Core2.ResourceKeys.boyk()));
        }

        internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject c, Core.PreCompileWrapper e)
        {
            base.SaveBindingsJson(c, e);

            Core.JsonHelper2.AddOptionalString(e, GetLabel(), c, Core2.ResourceKeys.boyj());
            Core.JsonHelper2.AddOptionalBool(e, GetOpacity(), c, Core2.ResourceKeys.boyk());
        }
    }
}
