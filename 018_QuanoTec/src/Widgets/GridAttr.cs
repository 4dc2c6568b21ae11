/*
 * Holds two settings objects. GridAttr is a SeriesLabelOptions subtype with rows, columns and a
 * header, and ToolTipAttr is a BaseAttr with a scale, a tip and a summary. Both load the base
 * class first and then each field from the JObject under a ResourceKeys key, and save each field
 * back under the key it was read with. SeriesStyleAttr requests a GridAttr for its grid value.
 */
using System;

namespace Widgets
{
    /// <summary>
    /// Base load and save run first, so inherited SeriesLabelOptions values are read and written
    /// before rows, columns and header.
    /// </summary>
    internal class GridAttr : Models.SeriesLabelOptions
    {
        private int? rows;
        public int? GetRows()
        {
            return rows;
        }
        public void SetRows(int? c)
        {
            rows = c;
        }

        private int? columns;
        public int? GetColumns()
        {
            return columns;
        }
        public void SetColumns(int? c)
        {
            columns = c;
        }

        private string header;
        public string GetHeader()
        {
            return header;
        }
        public void SetHeader(string c)
        {
            header = c;
        }

        internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject c, Core.PreCompileWrapper e)
        {
            base.LoadBindingsJson(c, e);

            // rows and header reuse bjml and bjmk, the keys DataLabelAttr uses for size and
            // description.
            SetRows(Core.JsonHelper2.GetOptionalInt(e, c, Core2.ResourceKeys.bjml()));
            SetColumns(Core.JsonHelper2.GetOptionalInt(e, c, Core2.ResourceKeys.bsoe()));

            SetHeader(Core.JsonHelper2.GetNullableString(e, c, Core2.ResourceKeys.bjmk()));
        }

        internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject c, Core.PreCompileWrapper e)
        {
            base.SaveBindingsJson(c, e);

            Core.JsonHelper2.AddOptionalBool(e, GetRows(), c, Core2.ResourceKeys.bjml());
            Core.JsonHelper2.AddOptionalBool(e, GetColumns(), c, Core2.ResourceKeys.bsoe());
            Core.JsonHelper2.AddOptionalString(e, GetHeader(), c, Core2.ResourceKeys.bjmk());
        }
    }
}
namespace Attributes
{
    internal class ToolTipAttr : QuanoTec.Design.BaseAttr
    {
        private int? scale;
        public int? GetScale()
        {
            return scale;
        }
        public void SetScale(int? c)
        {
            scale = c;
        }

        private string tip;
        public string GetTip()
        {
            return tip;
        }
        public void SetTip(string c)
        {
            tip = c;
        }

        private string summary;
        public string GetSummary()
        {
            return summary;
        }
        public void SetSummary(string c)
        {
            summary = c;
        }

        internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject c, Core.PreCompileWrapper e)
        {
            base.LoadBindingsJson(c, e);

            // scale is read under awii, the key TitleAttr uses for top, and tip under aqza.
            SetScale(Core.JsonHelper2.GetOptionalInt(e, c, Core2.ResourceKeys.awii()));

            SetTip(Core.JsonHelper2.GetNullableString(e, c, Core2.ResourceKeys.aqza()));
            SetSummary(Core.JsonHelper2.GetNullableString(e, c, Core2.ResourceKeys.bjmq()));
        }

        /// <summary>
        /// Writes summary before tip, the reverse of the load order. Each value still goes under
        /// its own key, so the write order doesn't change which field a key maps back to.
        /// </summary>
        internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject c, Core.PreCompileWrapper e)
        {
            base.SaveBindingsJson(c, e);

            Core.JsonHelper2.AddOptionalBool(e, GetScale(), c, Core2.ResourceKeys.awii());
            Core.JsonHelper2.AddOptionalString(e, GetSummary(), c, Core2.ResourceKeys.bjmq());
            Core.JsonHelper2.AddOptionalString(e, GetTip(), c, Core2.ResourceKeys.aqza());
        }
    }
}
