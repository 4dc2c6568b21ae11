/*
 * Creates the message table and its report, recording them on the model as JoinTable and
 * ReportMain. BuildReportTable creates and registers the table, stores its serial number through
 * model.Setting.SetReason, creates the report, calls BuildReportFields and then InitReportMain.
 * BuildReportFields uses report positions 0 to 12. It keeps several of the created columns on the
 * model, copies their serial numbers into model.Setting, and builds the select text from the names
 * the helpers collect.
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
    /// 初始化消息数据表和报表
    /// </summary>
    internal class ReportSetupBuilder : Core.SysSetupBuilder
    {
        /// <summary>
        /// 初始化消息数据表和报表
        /// </summary>
        internal void BuildReportTable(GenerateModel model, System.Text.StringBuilder output)
        {
            // 构造消息表
            SysSetTable table = this.CreateTable(model, model.TitleCaseAlias + Core2.ResourceKeys.bflb(), output);

            table.Alias = model.QualifyName(Core2.ResourceKeys.blsg());
            model.JoinTable = table;

            // 消息表主键标记
            model.Setting.SetReason(table.SerialNo);

            // 一次性编辑参数
            this.reportColumns.SetTable(table);

            // 构造消息报表
            SysReportMain report = Core.SysSetupBuilder.CreateReport(model, table, Core2.ResourceKeys.awsu() + model.TitleCaseAlias + Core2.ResourceKeys.azdf(), output);
            report.Alias = Core2.ResourceKeys.blsg();

            model.ReportMain = report;

            BuildReportFields(model, table, report, output);

            this.InitReportMain(report);
        }

        /// <summary>
        /// 构造消息报表
        /// </summary>
        private void BuildReportFields(GenerateModel model, SysSetTable table, SysReportMain report, StringBuilder output)
        {
            datalistAttr listAttr = new datalistAttr();
            FitLayoutDesignModel design = this.CreateDesignDocument();
            // The report helpers fill this list with the names of the placed columns, and
            // BuildSelectSql reads it once at the end.
            List<string> columnNames = new List<string>();

            // 消息数据来源
            string source = Core2.ResourceKeys.beds();

            // 消息表主键
            SysSetColumn keyColumn = this.CreatePrimaryKeyColumn(table, reportColumns, Core2.ResourceKeys.azdf(), Core2.ResourceKeys.ajyg(), false);
            model.ForeignKeyColumn = keyColumn;

            // Positions: empty field 0, primary key 1, two text columns at 2 and 3 (lengths 100
            // and 2048), first reference column 4, date-time column 5, TitleColumn 6, second
            // reference column 7, DescriptionColumn 8, two text columns at 9 and 10 (length 200
            // each), key column 11, null field 12.
            int index = 0;

            // 系统页面ID
            this.CreateEmptyReportField(model, table, report, index++, output);

            // 消息表主键(消息流转时会将键值清空，所以此处只在创建物理表时用)
            this.CreateReportFieldWithList(model, table, keyColumn, report, index++, false, false, columnNames, source, output);

            // 收信人姓名
            this.CreateReportColumn(model, report, table, reportColumns, Core2.ResourceKeys.blsh(), Core2.ResourceKeys.ajyh(), 100, false, columnNames, source, true, index++, design, listAttr, true, output);

            // 收信人账号
            this.CreateReportColumn(model, report, table, reportColumns, Core2.ResourceKeys.blsi(), Core2.ResourceKeys.bhmh(), 2048, false, columnNames, source, true, index++, design, listAttr, true, output);

            // 发消息的人
            this.CreateReportRefColumn(model, report, table, reportColumns, Core2.ResourceKeys.blsj(), Core2.ResourceKeys.blsk(), Core2.ResourceKeys.bbgt(), false, columnNames, source, false, index++, design, false, false, listAttr, true, output);

            // 备注
            SysSetColumn remarkColumn = CreateDateTimeColumn(table, reportColumns, Core2.ResourceKeys.awvx(), Core2.ResourceKeys.bhnf(), false);
            // Unlike the date-time column in the log report, this one is placed with both list
            // flags set to false.
            this.CreateReportFieldWithList(model, table, remarkColumn, report, index++, false, false, columnNames, source, output);

            // 消息状态
            model.TitleColumn = this.CreateReportNameValuesColumn(model, report, table, reportColumns, Core2.ResourceKeys.blsl(), Core2.ResourceKeys.blsm(), model.LookupList.SerialNo, false, columnNames, source, true, index++, design, false, true, listAttr, false, output);
            // The serial number is copied into model.Setting as MessageRuserColSno.
            // DescriptionColumn's serial number is stored the same way as MessageFuserColSno.
            model.Setting.MessageRuserColSno = model.TitleColumn.SerialNo;

            // 读信人
            this.CreateReportRefColumn(model, report, table, reportColumns, Core2.ResourceKeys.blsn(), Core2.ResourceKeys.blso(), Core2.ResourceKeys.bbgt(), false, columnNames, source, false, index++, design, false, false, listAttr, true, output);

            // 读信人编号
            model.DescriptionColumn = this.CreateReportNameValuesColumn(model, report, table, reportColumns, Core2.ResourceKeys.blsp(), Core2.ResourceKeys.blsq(), model.LookupList.SerialNo, true, columnNames, source, false, index++, design, false, true, listAttr, true, output);
            model.Setting.MessageFuserColSno = model.DescriptionColumn.SerialNo;

            // 消息标题
            this.CreateReportColumn(model, report, table, reportColumns, Core2.ResourceKeys.blsr(), Core2.ResourceKeys.blss(), 200, true, columnNames, source, true, index++, design, listAttr, false, output);

            // 超链接
            this.CreateReportColumn(model, report, table, reportColumns, Core2.ResourceKeys.blst(), Core2.ResourceKeys.blsu(), 200, true, columnNames, source, true, index++, design, listAttr, false, output);

            this.AddReportKeyColumn(model, table, reportColumns, report, columnNames, source, index++, output);
            this.CreateNullReportField(model, table, report, index++, output);

            // Icon receives the select text built from the collected names, the physical table
            // name and the data source.
            report.Icon = Core.SysSetupBuilder.BuildSelectSql(columnNames, table.PhysicalTableName, source, Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.ahpr());

            this.SetReportDesign(design, report, listAttr, output);
        }

        /// <summary>
        /// This is bound to the message table in BuildReportTable before any column helper receives
        /// it.
        /// </summary>
        internal Core.InsertSqlBuilder reportColumns = new Core.InsertSqlBuilder();
    }
}
