/*
 * Maps SysReportChart chart settings between DataRows and named provider parameters for one table.
 * CurrentCreateModel, CurrentInsertPara and CurrentColumns each cover the same 29 columns, all of
 * them required in any row read, and TableName supplies the table name. SelectByKey relies on the
 * base class's BaseSelect to produce both the SQL and the provider, binds the chart title, and
 * maps every returned row into a list.
 */
namespace DataAccess2
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Text;
	using QuanoTec.Sys.Model;
	using QuanoTec.Sys.DAL;
	using QuanoTec.Framework.ADO;
	using QuanoTec.Util.Com;

	internal class ReportChartDal : BasicDALBase<SysReportChart>
    {
        /// <summary>
        /// Every column is read unconditionally, so a row missing any of them throws from the
        /// DataRow indexer; the numeric fields go through DataConvert.ToInt32 and the rest through
        /// ToString.
        /// </summary>
        protected override SysReportChart CurrentCreateModel(DataRow dr)
        {
            return new SysReportChart
            {
                ChartTitle = DataConvert.ToString(dr[Core2.ResourceKeys.atrw()]),
                ChartSubtitle = DataConvert.ToString(dr[Core2.ResourceKeys.atrx()]),
                ChartLeft = DataConvert.ToInt32(dr[Core2.ResourceKeys.atry()]),
                ExtraText = DataConvert.ToString(dr[Core2.ResourceKeys.atrz()]),
                SequenceNo = DataConvert.ToInt32(dr[Core2.ResourceKeys.atsa()]),
                ChartHeight = DataConvert.ToInt32(dr[Core2.ResourceKeys.atsb()]),
                XAxisTitle = DataConvert.ToString(dr[Core2.ResourceKeys.atsc()]),
                YAxisTitle = DataConvert.ToString(dr[Core2.ResourceKeys.atsd()]),
                XAxisField = DataConvert.ToString(dr[Core2.ResourceKeys.atse()]),
                YAxisField = DataConvert.ToString(dr[Core2.ResourceKeys.atsf()]),
                SeriesField = DataConvert.ToString(dr[Core2.ResourceKeys.atsg()]),
                SeriesColor = DataConvert.ToString(dr[Core2.ResourceKeys.atsh()]),
                LegendPosition = DataConvert.ToString(dr[Core2.ResourceKeys.atsi()]),
                LabelField = DataConvert.ToString(dr[Core2.ResourceKeys.atsj()]),
                TooltipFormat = DataConvert.ToString(dr[Core2.ResourceKeys.atsk()]),
                ColorScheme = DataConvert.ToString(dr[Core2.ResourceKeys.atsl()]),
                BackgroundColor = DataConvert.ToString(dr[Core2.ResourceKeys.atsm()]),
                GridLines = DataConvert.ToString(dr[Core2.ResourceKeys.atsn()]),
                ChartTheme = DataConvert.ToString(dr[Core2.ResourceKeys.atso()]),
                ChartType = DataConvert.ToString(dr[Core2.ResourceKeys.atsp()]),
                DataSource = DataConvert.ToString(dr[Core2.ResourceKeys.atsq()]),
                SortField = DataConvert.ToString(dr[Core2.ResourceKeys.atsr()]),
                SortDirection = DataConvert.ToString(dr[Core2.ResourceKeys.atss()]),
                FilterExpression = DataConvert.ToString(dr[Core2.ResourceKeys.atst()]),
                AggregateMode = DataConvert.ToString(dr[Core2.ResourceKeys.atsu()]),
                AggregateField = DataConvert.ToString(dr[Core2.ResourceKeys.atsv()]),
                CaptionText = DataConvert.ToString(dr[Core2.ResourceKeys.atsw()]),
                FooterText = DataConvert.ToString(dr[Core2.ResourceKeys.atsx()]),
                NotesText = DataConvert.ToString(dr[Core2.ResourceKeys.atsy()]),
            };
        }
        /// <summary>
        /// Binding order differs from CurrentColumns, but each parameter is named by the same key
        /// that the column list and the reader use.
        /// </summary>
        protected override void CurrentInsertPara(IProvider db, SysReportChart obj)
        {
            db.AddParameter(Core2.ResourceKeys.atrw(), obj.ChartTitle);
            db.AddParameter(Core2.ResourceKeys.atrx(), obj.ChartSubtitle);
            db.AddParameter(Core2.ResourceKeys.atry(), obj.ChartLeft);
            db.AddParameter(Core2.ResourceKeys.atsb(), obj.ChartHeight);
            db.AddParameter(Core2.ResourceKeys.atsc(), obj.XAxisTitle);
            db.AddParameter(Core2.ResourceKeys.atsd(), obj.YAxisTitle);
            db.AddParameter(Core2.ResourceKeys.atse(), obj.XAxisField);
            db.AddParameter(Core2.ResourceKeys.atrz(), obj.ExtraText);
            db.AddParameter(Core2.ResourceKeys.atsa(), obj.SequenceNo);
            db.AddParameter(Core2.ResourceKeys.atsf(), obj.YAxisField);
            db.AddParameter(Core2.ResourceKeys.atsg(), obj.SeriesField);
            db.AddParameter(Core2.ResourceKeys.atsh(), obj.SeriesColor);
            db.AddParameter(Core2.ResourceKeys.atsi(), obj.LegendPosition);
            db.AddParameter(Core2.ResourceKeys.atsj(), obj.LabelField);
            db.AddParameter(Core2.ResourceKeys.atsk(), obj.TooltipFormat);
            db.AddParameter(Core2.ResourceKeys.atsl(), obj.ColorScheme);
            db.AddParameter(Core2.ResourceKeys.atsm(), obj.BackgroundColor);
            db.AddParameter(Core2.ResourceKeys.atsn(), obj.GridLines);
            db.AddParameter(Core2.ResourceKeys.atso(), obj.ChartTheme);
            db.AddParameter(Core2.ResourceKeys.atsp(), obj.ChartType);
            db.AddParameter(Core2.ResourceKeys.atsq(), obj.DataSource);
            db.AddParameter(Core2.ResourceKeys.atsr(), obj.SortField);
            db.AddParameter(Core2.ResourceKeys.atss(), obj.SortDirection);
            db.AddParameter(Core2.ResourceKeys.atst(), obj.FilterExpression);
            db.AddParameter(Core2.ResourceKeys.atsu(), obj.AggregateMode);
            db.AddParameter(Core2.ResourceKeys.atsv(), obj.AggregateField);
            db.AddParameter(Core2.ResourceKeys.atsw(), obj.CaptionText);
            db.AddParameter(Core2.ResourceKeys.atsx(), obj.FooterText);
            db.AddParameter(Core2.ResourceKeys.atsy(), obj.NotesText);
        }
        protected override string[] CurrentColumns
        {
            get
            {
                // Returns a new array on each read; a column added to the reader or the binder has
                // to be added here under the same key.
                return new string[]{Core2.ResourceKeys.atrw(),
                Core2.ResourceKeys.atrx(),
                Core2.ResourceKeys.atry(),
                Core2.ResourceKeys.atrz(),
                Core2.ResourceKeys.atsa(),
                Core2.ResourceKeys.atsb(),
                Core2.ResourceKeys.atsc(),
                Core2.ResourceKeys.atsd(),
                Core2.ResourceKeys.atse(),
                Core2.ResourceKeys.atsf(),
                Core2.ResourceKeys.atsg(),
                Core2.ResourceKeys.atsh(),
                Core2.ResourceKeys.atsi(),
                Core2.ResourceKeys.atsj(),
                Core2.ResourceKeys.atsk(),
                Core2.ResourceKeys.atsl(),
                Core2.ResourceKeys.atsm(),
                Core2.ResourceKeys.atsn(),
                Core2.ResourceKeys.atso(),
                Core2.ResourceKeys.atsp(),
                Core2.ResourceKeys.atsq(),
                Core2.ResourceKeys.atsr(),
                Core2.ResourceKeys.atss(),
                Core2.ResourceKeys.atst(),
                Core2.ResourceKeys.atsu(),
                Core2.ResourceKeys.atsv(),
                Core2.ResourceKeys.atsw(),
                Core2.ResourceKeys.atsx(),
                Core2.ResourceKeys.atsy()};
            }
        }
        protected override string TableName
        {
            // Table name comes from a resource-key method, like the column names.
            get { return Core2.ResourceKeys.atsz(); }
        }
        internal bool SelectByKey(SysReportChart obj, out List<SysReportChart> outList, ref StringBuilder sbrMsg)
        {
            // outList is created first, so a query with no rows returns an empty list and true.
            outList = new List<SysReportChart>();
            StringBuilder sql;
            // BaseSelect is given CurrentSelectColumns, the atta fragment and BASE_ORDER_BY,
            // returns the SQL through sql, and returns the provider the query runs on, so the
            // parameter must be added to that same provider.
            IProvider db = BaseSelect(CurrentSelectColumns, Core2.ResourceKeys.atta(), BASE_ORDER_BY, out sql, ref sbrMsg);
            // Only ChartTitle is bound; no other field of obj affects the query.
            db.AddParameter(Core2.ResourceKeys.atrw(), obj.ChartTitle);

            try
            {
                // Each row of the first result table becomes one SysReportChart, in the order the
                // query returns them.
                foreach (DataRow dr in db.ExecDataSet(sql.ToString()).Tables[0].Rows)
                {
                    SysReportChart temp = CreateModel(dr);
                    outList.Add(temp);
                }
                return true;
            }
            catch (Exception ex)
            {
                // Errors propagate to the caller; sbrMsg is not written here.
                throw ex;
            }
        }
    }
}
