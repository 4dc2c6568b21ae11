/*
 * Serves add, delete, fetch and update requests for SysReportChart records through
 * ReportChartService. It also has two private list builders that filter on a chart title read from
 * the query string. GetSysReportChartJSON is the one mapping from a chart record to a JSON object,
 * and both the fetch action and the paged list use it. Update reads the stored record first and
 * copies the posted fields onto it, so SerialNo and any field not copied keep their stored values,
 * while EditTime takes the server's local time. Failures in the public actions reply with a false
 * flag and the text gathered in msg.
 */
using System;
using System.Collections.Generic;
using System.Text;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using QuanoTec.WebStart.Controllers;
using QuanoTec.Util.Com;
using Services;
using Core2;
namespace QuanoTec.WebApp.Service
{
    /// <summary>
    /// 系统报表图形
    /// </summary>
    [DesignRoute("SysReportChart/[action].aspx")]
    public class SysReportChartController : WebAppServiceBase
    {
        #region 增删改查

        /// <summary>
        /// Sets a fresh GUID string as SerialNo after binding, overwriting any posted value, then
        /// inserts; the reply carries only the success flag, not the new key.
        /// </summary>
        public void addData()
        {
            StringBuilder msg = new StringBuilder();
            SysReportChart model = new SysReportChart();
            if (this.ModelFromPostData(model, ref msg))
            {
                model.SerialNo = QuanoTec.Sys.Global.AppEnvironment.NewGuidString();
                if (BasicInstance<ReportChartService>.Instance.AddRecord(this.CurrentSession.GetSessionKey(), model, ref msg))
                    QuanoTec.Util.Com.JSON.WriteResponse(this.Context, true);
                else
                    QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(this.Context, false, msg);
            }
            else
                QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(this.Context, false, msg);
        }

        /// <summary>
        /// A null or empty id skips RemoveRecord and replies false with an empty msg.
        /// </summary>
        public void deleteData(string id)
        {
            StringBuilder msg = new StringBuilder();
            SysReportChart model = new SysReportChart();
            model.SerialNo = id;

            if (!string.IsNullOrEmpty(id)
                && BasicInstance<ReportChartService>.Instance.RemoveRecord(this.CurrentSession.GetSessionKey(), model, ref msg))
                QuanoTec.Util.Com.JSON.WriteResponse(this.Context, true);
            else
                QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(this.Context, false, msg);
        }

        /// <summary>
        /// Fetches by SerialNo and replies with the object from GetSysReportChartJSON instead of a
        /// WriteData hash, so the reply holds exactly the keys that method adds.
        /// </summary>
        public void getData(string id)
        {
            StringBuilder msg = new StringBuilder();
            SysReportChart model = new SysReportChart();
            model.SerialNo = id;
            if (!string.IsNullOrEmpty(id))
            {
                SysReportChart newModel = null;
                if (BasicInstance<ReportChartService>.Instance.FetchRecord(this.CurrentSession.GetSessionKey(), model, out newModel, ref msg))
                {
                  
                    JSON m_data = GetSysReportChartJSON(newModel);
                    JSON.WriteResponseWithData(this.Context, true, m_data);
                }
                else
                    JSON.WriteResponseWithBuilder(this.Context, false, msg);
            }
            else
                JSON.WriteResponseWithBuilder(this.Context, false, msg);
        }

        /// <summary>
        /// Maps one chart record to a flat JSON object keyed by ResourceKeys names. ChartLeft,
        /// ChartHeight and SequenceNo go in as ints, IsEnabled as a bool, and the rest as strings.
        /// A new chart field must be added here to reach fetch and paged-list replies, and to
        /// updateData to be saved.
        /// </summary>
        private JSON GetSysReportChartJSON(SysReportChart model)
        {
            JSON m_data = new JSON();
            m_data.AddString(ResourceKeys.SerialNoKey(), model.SerialNo);
            m_data.AddString(ResourceKeys.NameKey(), model.Name);
            m_data.AddString(ResourceKeys.ChartTitleKey(), model.ChartTitle);
            m_data.AddString(ResourceKeys.ChartSubtitleKey(), model.ChartSubtitle);
            m_data.AddInt(ResourceKeys.ChartLeftKey(), model.ChartLeft);
            m_data.AddInt(ResourceKeys.ChartHeightKey(), model.ChartHeight);
            m_data.AddString(ResourceKeys.XAxisTitleKey(), model.XAxisTitle);
            m_data.AddString(ResourceKeys.YAxisTitleKey(), model.YAxisTitle);
            m_data.AddInt(ResourceKeys.SequenceNoKey(), model.SequenceNo);
            m_data.AddString(ResourceKeys.ExtraTextKey(), model.ExtraText);
            m_data.AddString(ResourceKeys.XAxisFieldKey(), model.XAxisField);
            m_data.AddString(ResourceKeys.YAxisFieldKey(), model.YAxisField);
            m_data.AddString(ResourceKeys.SeriesFieldKey(), model.SeriesField);
            m_data.AddString(ResourceKeys.SeriesColorKey(), model.SeriesColor);
            m_data.AddString(ResourceKeys.LegendPositionKey(), model.LegendPosition);
            m_data.AddString(ResourceKeys.LabelFieldKey(), model.LabelField);
            m_data.AddString(ResourceKeys.TooltipFormatKey(), model.TooltipFormat);
            m_data.AddString(ResourceKeys.ColorSchemeKey(), model.ColorScheme);
            m_data.AddString(ResourceKeys.BackgroundColorKey(), model.BackgroundColor);
            m_data.AddString(ResourceKeys.GridLinesKey(), model.GridLines);
            m_data.AddString(ResourceKeys.ChartThemeKey(), model.ChartTheme);
            m_data.AddString(ResourceKeys.ChartTypeKey(), model.ChartType);
            m_data.AddString(ResourceKeys.DataSourceKey(), model.DataSource);
            m_data.AddString(ResourceKeys.SortFieldKey(), model.SortField);
            m_data.AddString(ResourceKeys.SortDirectionKey(), model.SortDirection);
            m_data.AddString(ResourceKeys.FilterExpressionKey(), model.FilterExpression);
            m_data.AddString(ResourceKeys.AggregateModeKey(), model.AggregateMode);
            m_data.AddString(ResourceKeys.AggregateFieldKey(), model.AggregateField);
            m_data.AddString(ResourceKeys.CaptionTextKey(), model.CaptionText);
            m_data.AddString(ResourceKeys.FooterTextKey(), model.FooterText);
            m_data.AddString(ResourceKeys.NotesTextKey(), model.NotesText);
            m_data.AddBool(ResourceKeys.IsEnabledKey(), model.IsEnabled);
            return m_data;
        }

        /// <summary>
        /// Filters charts by ChartTitle using the ChartTitleKey query-string value, lists matches
        /// through ListCharts, and returns full chart objects as an array under TextDataListKey.
        /// </summary>
        private void getPagedDataList()
        {
            // The same key name serves as both the query-string parameter and the JSON field for
            // the chart title.
            string querySNO = Context.Request.QueryString(ResourceKeys.ChartTitleKey());
            StringBuilder msg = new StringBuilder();
            List<SysReportChart> list = new List<SysReportChart>();
            SysReportChart queryModel = new SysReportChart();
            queryModel.ChartTitle = querySNO;
            if (BasicInstance<ReportChartService>.Instance.ListCharts(this.CurrentSession.GetSessionKey(), queryModel, out list, ref msg))
            {
                QuanoTec.Util.Com.JSON jsonResult = new QuanoTec.Util.Com.JSON();
                List<QuanoTec.Util.Com.JSON> jsons = new List<QuanoTec.Util.Com.JSON>();
                // Each chart goes through GetSysReportChartJSON, so list entries have the same
                // shape as a single fetch reply.
                foreach (SysReportChart item in list)
                {
                    jsons.Add(GetSysReportChartJSON(item));
                }
                jsonResult.AddArray(ResourceKeys.TextDataListKey(), jsons);
                QuanoTec.Util.Com.JSON.WriteResponseJson(this.Context, true, msg.ToString(), jsonResult, string.Empty);
            }
        }

        /// <summary>
        /// Uses the same title filter as getPagedDataList but returns three matching arrays: values
        /// from SerialNo, names, and descriptions from ChartSubtitle. These sit in one outer array
        /// stored as a string under TextDataListKey.
        /// </summary>
        private void getDataList()
        {
            string querySNO = Context.Request.QueryString(ResourceKeys.ChartTitleKey());
            StringBuilder msg = new StringBuilder();
            List<SysReportChart> list = new List<SysReportChart>();
            SysReportChart queryModel = new SysReportChart();
            queryModel.ChartTitle = querySNO;
            if (BasicInstance<ReportChartService>.Instance.ListCharts(this.CurrentSession.GetSessionKey(), queryModel, out list, ref msg))
            {
                StringBuilder sb_name = new StringBuilder();
                StringBuilder sb_value = new StringBuilder();
                StringBuilder sb_desc = new StringBuilder();
                sb_name.Append(ResourceKeys.ListOpen());
                sb_value.Append(ResourceKeys.ListOpen());
                sb_desc.Append(ResourceKeys.ListOpen());
                // flag starts true and is cleared after the first chart, so all three arrays get
                // separators only between items and stay the same length.
                bool flag = true;
                foreach (SysReportChart item in list)
                {
                    if (!flag)
                    {
                        sb_name.Append(ResourceKeys.ListSeparator());
                        sb_value.Append(ResourceKeys.ListSeparator());
                        sb_desc.Append(ResourceKeys.ListSeparator());
                    }
                    flag = false;
                    var name = item.Name;
                    sb_name.Append(ResourceKeys.Quote());
                    // Quote marks in the name get a backslash in front, so the hand-built text
                    // keeps its quoting.
                    sb_name.Append(name.Replace(ResourceKeys.Quote(), "\\" + ResourceKeys.Quote()));
                    sb_name.Append(ResourceKeys.Quote());
                    sb_value.Append(ResourceKeys.Quote());
                    sb_value.Append(item.SerialNo.Replace(ResourceKeys.Quote(), ResourceKeys.Quote()));
                    sb_value.Append(ResourceKeys.Quote());
                    sb_desc.Append(ResourceKeys.Quote());
                    // ChartSubtitle gets the same backslash treatment as Name before it goes into
                    // the description array.
                    sb_desc.Append(item.ChartSubtitle.Replace(ResourceKeys.Quote(), "\\" + ResourceKeys.Quote()));
                    sb_desc.Append(ResourceKeys.Quote());
                }
                sb_name.Append(ResourceKeys.ListClose());
                sb_value.Append(ResourceKeys.ListClose());
                sb_desc.Append(ResourceKeys.ListClose());
                QuanoTec.Util.Com.JSON jsonResult = new QuanoTec.Util.Com.JSON();
                // The inner arrays are placed in the order values, names, descriptions, so index i
                // in each refers to the same chart; two charts give three inner arrays of two
                // entries each.
                jsonResult.AddStringFlag(ResourceKeys.TextDataListKey(), ResourceKeys.ListOpen() + sb_value.ToString() + ResourceKeys.ListSeparator()
                     + sb_name.ToString() + ResourceKeys.ListSeparator()
                    + sb_desc.ToString()
                    + ResourceKeys.ListClose(), false);
                QuanoTec.Util.Com.JSON.WriteResponseJson(this.Context, true, msg.ToString(), jsonResult, string.Empty);
            }
        }

        /// <summary>
        /// Binds the posted fields, then fetches the stored record keyed by that model into
        /// prvModel. It copies the editable fields across before calling UpdateRecord, so stored
        /// fields not copied here, including SerialNo, are left as they were.
        /// </summary>
        public void updateData()
        {
            StringBuilder msg = new StringBuilder();
            SysReportChart model = new SysReportChart();
            if (this.ModelFromPostData(model, ref msg))
            {
                SysReportChart prvModel;
                if (BasicInstance<ReportChartService>.Instance.FetchRecord(this.CurrentSession.GetSessionKey(), model, out prvModel, ref msg))
                {
                    // Every field meant to be editable must be copied here; a field left out keeps
                    // its stored value whatever the client posts.
                    prvModel.Name = model.Name;
                    prvModel.IsEnabled = model.IsEnabled;
                    // EditTime comes from DateTime.Now on the server, not from the post.
                    prvModel.EditTime = DateTime.Now;
                    prvModel.ChartTitle = model.ChartTitle;
                    prvModel.ChartSubtitle = model.ChartSubtitle;
                    prvModel.ChartLeft = model.ChartLeft;
                    prvModel.ChartHeight = model.ChartHeight;
                    prvModel.XAxisTitle = model.XAxisTitle;
                    prvModel.YAxisTitle = model.YAxisTitle;
                    prvModel.XAxisField = model.XAxisField;
                    prvModel.YAxisField = model.YAxisField;
                    prvModel.SeriesField = model.SeriesField;
                    prvModel.SeriesColor = model.SeriesColor;
                    prvModel.LegendPosition = model.LegendPosition;
                    prvModel.LabelField = model.LabelField;
                    prvModel.TooltipFormat = model.TooltipFormat;
                    prvModel.ColorScheme = model.ColorScheme;
                    prvModel.BackgroundColor = model.BackgroundColor;
                    prvModel.GridLines = model.GridLines;
                    prvModel.ChartTheme = model.ChartTheme;
                    prvModel.ChartType = model.ChartType;
                    prvModel.DataSource = model.DataSource;
                    prvModel.SortField = model.SortField;
                    prvModel.SortDirection = model.SortDirection;
                    prvModel.FilterExpression = model.FilterExpression;
                    prvModel.AggregateMode = model.AggregateMode;
                    prvModel.AggregateField = model.AggregateField;
                    prvModel.CaptionText = model.CaptionText;
                    prvModel.FooterText = model.FooterText;
                    prvModel.NotesText = model.NotesText;
                    prvModel.SequenceNo = model.SequenceNo;
                    prvModel.ExtraText = model.ExtraText;
                    // The fetched prvModel, not the posted model, is what gets saved.
                    if (BasicInstance<ReportChartService>.Instance.UpdateRecord(this.CurrentSession.GetSessionKey(), prvModel, ref msg))
                        QuanoTec.Util.Com.JSON.WriteResponse(this.Context, true);
                    else
                        QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(this.Context, false, msg);
                }
                else
                    QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(this.Context, false, msg);
            }
            else
                QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(this.Context, false, msg);
        }
        #endregion

    }
}
