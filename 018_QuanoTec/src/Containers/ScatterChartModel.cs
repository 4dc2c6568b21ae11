/*
 * Specializes the base chart model for scatter charts. The constructor tags the model with
 * ModelTagStyle.scatterChart, and CreateSeries hands out ScatterSeriesAttr objects, which extend
 * SeriesAttr with a label and an opacity. Loading and component writing add nothing to the base
 * behaviour, while ScatterSeriesAttr loads and saves its two extra values after the inherited
 * series members.
 */
using System;

namespace Containers
{
    internal class ScatterChartModel : Widgets.ChartModelBase
    {
        internal ScatterChartModel()
        {
            // The tag style is set during construction, so it is already in place before any load
            // or write call on the instance.
            this.SetTagStyle(QuanoTec.Design.ModelTagStyle.scatterChart);
        }

        /// <summary>
        /// Factory override: each call returns a new ScatterSeriesAttr typed as SeriesAttr.
        /// </summary>
        internal override Attributes.SeriesAttr CreateSeries()
        {
            return new Models.ScatterSeriesAttr();
        }

        internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject jObj, Core.PreCompileWrapper converter)
        {
            base.LoadBindingsJson(jObj, converter);
        }

        internal override void WriteComponents(Newtonsoft.Json.Linq.JObject jo, Core.PreCompileWrapper maker)
        {
            base.WriteComponents(jo, maker);
        }
    }
}
namespace Models
{
    internal class ScatterSeriesAttr : Attributes.SeriesAttr
    {
        private string label;
        public string GetLabel()
        {
            return label;
        }
        public void SetLabel(string value)
        {
            label = value;
        }

        private int? opacity;
        public int? GetOpacity()
        {
            return opacity;
        }
        public void SetOpacity(int? value)
        {
            opacity = value;
        }

        internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject jObj, Core.PreCompileWrapper converter)
        {
            base.LoadBindingsJson(jObj, converter);

            // boyj and boyk are the same keys LegendAttr uses for text and offset.
            SetLabel(Core.JsonHelper2.GetNullableString(converter, jObj, Core2.ResourceKeys.boyj()));
            SetOpacity(Core.JsonHelper2.GetOptionalInt(converter, jObj, Core2.ResourceKeys.boyk()));
        }

        internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject jObjContainer, Core.PreCompileWrapper converter)
        {
            base.SaveBindingsJson(jObjContainer, converter);

            Core.JsonHelper2.AddOptionalString(converter, GetLabel(), jObjContainer, Core2.ResourceKeys.boyj());
            Core.JsonHelper2.AddOptionalBool(converter, GetOpacity(), jObjContainer, Core2.ResourceKeys.boyk());
        }
    }
}
