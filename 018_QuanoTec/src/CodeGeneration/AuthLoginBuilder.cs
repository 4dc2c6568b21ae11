/*
 * Generates a table and a report over it, then records the key objects on the shared init config
 * so later builders can reach them. BuildAuthLogin creates the table and registers it with
 * TableRegistry, then creates the report. The private overload adds a primary key column and a
 * fixed series of report fields, numbered by one running counter. The column names gathered while
 * adding fields become the select SQL stored on the report, and InitReportMain runs only after
 * every field exists.
 */
namespace CodeGeneration
{
    using System.Collections.Generic;
    using System.Text;
    using AndroidWriting;
    using Core;
    using QuanoTec.Design;
    using QuanoTec.Sys.Model;

    internal class AuthLoginBuilder : SysSetupBuilder
    {
        /// <summary>
        /// Holds the table and the columns created for it; SetTable is called before any column is
        /// created against it.
        /// </summary>
        internal InsertSqlBuilder TableRegistry = new InsertSqlBuilder();

        internal void BuildAuthLogin(GenerateModel model, StringBuilder log)
        {
            // The table is kept on the init config as AuthLoginTable and also registered here, so
            // both refer to the same object.
            SysSetTable table = base.CreateTable(model, Core2.ResourceKeys.blhp(), log);
            table.Alias = model.QualifyName(Core2.ResourceKeys.blhq());
            this.GetInitConfig().AuthLoginTable = table;
            this.TableRegistry.SetTable(table);
            SysReportMain main = SysSetupBuilder.CreateReport(model, table, Core2.ResourceKeys.azdg(), log);
            main.Alias = Core2.ResourceKeys.blhq();
            this.GetInitConfig().AuthLoginReport = main;
            // The overload adds every column and field first, and InitReportMain is called only
            // afterwards, on the finished report.
            this.BuildAuthLogin(model, table, main, log);
            this.InitReportMain(main);
        }

        private void BuildAuthLogin(GenerateModel model, SysSetTable table, SysReportMain report, StringBuilder log)
        {
            datalistAttr attr = new datalistAttr();
            FitLayoutDesignModel rxNice = CreateDesignDocument();
            List<string> columns = new List<string>();
            string tableSNO = Core2.ResourceKeys.ajxt();
            SysSetColumn column = this.CreatePrimaryKeyColumn(table, this.TableRegistry, Core2.ResourceKeys.blhr(), Core2.ResourceKeys.ajyg(), false);
            this.GetInitConfig().AuthLoginKeyColumn = column;
            // num is post-incremented in each field call, so the six report fields get order
            // numbers 0 through 5 in call order.
            int num = 0;
            base.CreateEmptyReportField(model, table, report, num++, log);
            base.CreateReportFieldWithList(model, table, column, report, num++, false, false, columns, tableSNO, log);
            base.CreateReportColumn(model, report, table, this.TableRegistry, Core2.ResourceKeys.blhs(), Core2.ResourceKeys.blht(), 100, false, columns, tableSNO, true, num++, rxNice, attr, true, log);
            base.CreateReportColumn(model, report, table, this.TableRegistry, Core2.ResourceKeys.blhu(), Core2.ResourceKeys.blhv(), 100, false, columns, tableSNO, true, num++, rxNice, attr, true, log);
            // LoginAccountPick is read from the init config for its SerialNo, so that pick list
            // must already be set before this builder runs. The returned column is stored as
            // AuthLoginAccountColumn.
            this.GetInitConfig().AuthLoginAccountColumn = this.CreateReportNameValuesColumn(model, report, table, this.TableRegistry, Core2.ResourceKeys.blhw(), Core2.ResourceKeys.blhx(), this.GetInitConfig().LoginAccountPick.SerialNo, false, columns, tableSNO, true, num++, rxNice, false, true, attr, true, log);
            this.CreateNullReportField(model, table, report, num++, log);
            // columns was filled by the field calls above, so this select SQL covers exactly those
            // columns. It is stored in report.Icon.
            report.Icon = SysSetupBuilder.BuildSelectSql(columns, table.PhysicalTableName, tableSNO, Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.ahpr());
            // The design document collected while adding columns is applied to the report last.
            this.SetReportDesign(rxNice, report, attr, log);
        }
    }
}
