/*
 * Creates the run-log table and its report, storing both on the shared init config rather than on
 * the model. BuildLogTable makes the table with a fixed name and alias, sets global header
 * parameters, creates the report, calls BuildLogReport and then InitReportMain. BuildLogReport
 * adds columns through logColumns and records each column's serial number in a SysGlobal slot. It
 * also collects column names for the report's select text and builds the report design.
 */
using System.Collections.Generic;
using System.Text;
using QuanoTec.AppTools;
using QuanoTec.Design;
using QuanoTec.Sys.Model;
using QuanoTec.Tools.SoftInit;
using AndroidWriting;

namespace CodeGeneration
{
    /// <summary>
    /// 初始化运行日志数据表和报表
    /// </summary>
    internal class LogSetupBuilder : Core.SysSetupBuilder
    {
        /// <summary>
        /// 初始化运行日志数据表和报表
        /// </summary>
        internal void BuildLogTable(GenerateModel model, System.Text.StringBuilder output)
        {
            // 构造运行日志表
            SysSetTable table = this.CreateTable(model, Core2.ResourceKeys.blrx(), output);
            // The name and alias are fixed keys, not prefixed by the model alias, so every model
            // yields the same log table name and alias.
            table.Alias = Core2.ResourceKeys.blry();

            this.GetInitConfig().LogTable = table;
            this.logColumns.SetTable(table);

            // 表头参数设置
            this.GetInitConfig().GetSysGlobal().SetRank(1);
            this.GetInitConfig().GetSysGlobal().SetIndex(0);
            this.GetInitConfig().GetSysGlobal().SetAlpha(table.SerialNo);

            // 构造运行日志报表
            SysReportMain report = Core.SysSetupBuilder.CreateReport(model, table, Core2.ResourceKeys.blrz(), output);
            // The report alias reuses the same key as the table alias.
            report.Alias = Core2.ResourceKeys.blry();

            this.GetInitConfig().LogReport = report;

            this.BuildLogReport(model, table, report, output);
            // InitReportMain runs after BuildLogReport has filled in the report's fields and
            // select text.
            this.InitReportMain(report);
        }

        /// <summary>
        /// 构造运行日志报表
        /// </summary>
        private void BuildLogReport(GenerateModel model, SysSetTable table, SysReportMain report, StringBuilder output)
        {
            datalistAttr listAttr = new datalistAttr();
            FitLayoutDesignModel design = this.CreateDesignDocument();
            // The report helpers append here the names of the columns they place, and
            // BuildSelectSql later turns the list into the select text.
            List<string> columnNames = new List<string>();

            // 日志数据来源
            string source = Core2.ResourceKeys.beds();

            // 运行日志表主键
            SysSetColumn keyColumn = this.CreatePrimaryKeyColumn(table, logColumns, Core2.ResourceKeys.bfja(), Core2.ResourceKeys.ajyg(), false);
            // LogKeyColumn is stored on the init config. The key is placed on the report at
            // position 1, after the empty field at 0.
            this.GetInitConfig().LogKeyColumn = keyColumn;

            int index = 0;

            // 系统页面ID
            this.CreateEmptyReportField(model, table, report, index++, output);

            // 主键
            this.CreateReportFieldWithList(model, table, keyColumn, report, index++, false, false, columnNames, source, output);

            // 登录账户名称
            SysSetColumn betaColumn = this.CreateReportColumn(model, report, table, logColumns, Core2.ResourceKeys.blsa(), Core2.ResourceKeys.asma(), 2048, false, columnNames, source, true, index++, design, listAttr, true, output);
            this.GetInitConfig().GetSysGlobal().SetBeta(betaColumn.SerialNo);

            // 登录账户编号
            this.GetInitConfig().LogAccountIdColumn = this.CreateReportNameValuesColumn(model, report, table, logColumns, Core2.ResourceKeys.blhw(), Core2.ResourceKeys.blsb(), this.GetInitConfig().LoginAccountPick.SerialNo, true, columnNames, source, true, index++, design, false, true, listAttr, true, output);
            this.GetInitConfig().GetSysGlobal().SetDelta(this.GetInitConfig().LogAccountIdColumn.SerialNo);
            
            // 备注
            SysSetColumn gammaColumn = CreateDateTimeColumn(table, logColumns, Core2.ResourceKeys.awvx(), Core2.ResourceKeys.blsc(), false);
            this.GetInitConfig().GetSysGlobal().SetGamma(gammaColumn.SerialNo);
            // The date-time column is placed on the report at position 4. Positions continue from
            // there up to 9 for the final null field.
            this.CreateReportFieldWithList(model, table, gammaColumn, report, index++, true, true, columnNames, source, output);

            // 异常描述
            SysSetColumn epsilonColumn = this.CreateReportColumn(model, report, table, logColumns, Core2.ResourceKeys.blsd(), Core2.ResourceKeys.bjav(), 500, true, columnNames, source, true, index++, design, listAttr, true, output);
            this.GetInitConfig().GetSysGlobal().SetEpsilon(epsilonColumn.SerialNo);

            // 登录设备标记
            SysSetColumn zetaColumn = this.CreateReportColumn(model, report, table, logColumns, Core2.ResourceKeys.blse(), Core2.ResourceKeys.bjas(), 100, false, columnNames, source, true, index++, design, listAttr, false, output);
            this.GetInitConfig().GetSysGlobal().SetZeta(zetaColumn.SerialNo);

            SysSetColumn etaColumn = this.CreateReportColumn(model, report, table, logColumns, Core2.ResourceKeys.blsf(), Core2.ResourceKeys.bjax(), 200, true, columnNames, source, true, index++, design, listAttr, false, output);
            this.GetInitConfig().GetSysGlobal().SetEta(etaColumn.SerialNo);

            this.AddReportKeyColumn(model, table, logColumns, report, columnNames, source, index++, output);
            this.CreateNullReportField(model, table, report, index++, output);

            // The select text stored in report.Icon is built from the collected column names, the
            // table's physical name and the data source.
            report.Icon = Core.SysSetupBuilder.BuildSelectSql(columnNames, table.PhysicalTableName, source, Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.ahpr());

            this.SetReportDesign(design, report, listAttr, output);
        }

        internal Core.InsertSqlBuilder logColumns = new Core.InsertSqlBuilder();
    }
}
