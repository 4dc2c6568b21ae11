/*
 * Builds a child table and a server-run form for the model, storing the table as ChildTable and
 * the form as ReportForm. The private overload adds a primary key, an optional column bound to the
 * model's LookupList, the key on the form, and a status column. The serial numbers of the lookup
 * column and the status column are written into model.Setting. HTML is built only after the
 * overload has added every field and finished the design.
 */
namespace CodeGeneration
{
    using System.Text;
    using AndroidWriting;
    using Core;
    using QuanoTec.Design;
    using QuanoTec.Sys.Model;

    internal class ScheduledTaskBuilder : SysSetupBuilder
    {
        /// <summary>
        /// Receives the table before any column is created, then each column's definition.
        /// </summary>
        internal InsertSqlBuilder TaskRegistry = new InsertSqlBuilder();

        internal void BuildScheduledTask(GenerateModel model, StringBuilder log)
        {
            SysSetTable table = base.CreateTable(model, model.TitleCaseAlias + Core2.ResourceKeys.bljv(), log);
            table.Alias = model.QualifyName(Core2.ResourceKeys.bljw());
            model.ChildTable = table;
            this.TaskRegistry.SetTable(table);
            SysSetForm form = SysSetupBuilder.CreateForm(model, table, log);
            form.SearchFilter = table.SerialNo;
            // This form is set to run on the server.
            form.RunAt = RunAtEnum.Server;
            model.ReportForm = form;
            this.BuildScheduledTask(model, table, form, log);
            this.BuildFormHtml(form);
        }

        private void BuildScheduledTask(GenerateModel model, SysSetTable table, SysSetForm form, StringBuilder log)
        {
            datalistAttr attr = new datalistAttr();
            FitLayoutDesignModel rxNice = CreateDesignDocument();
            // The primary key is stored on the model as ParentIdColumn.
            SysSetColumn column = this.CreatePrimaryKeyColumn(table, this.TaskRegistry, Core2.ResourceKeys.bljv(), Core2.ResourceKeys.ajyg(), false);
            model.ParentIdColumn = column;
            // Form order numbers run 0 to 5: empty field, lookup column, key column, status
            // column, null field, null sub-form field.
            int num = 0;
            base.CreateEmptyFormField(model, table, form, num++, log);
            // model.LookupList must already exist because its SerialNo is read; the new column is
            // kept as SortColumn, and its serial number becomes the setting's sender.
            model.SortColumn = this.CreateOptionalColumnWithFormField(model, form, table, this.TaskRegistry, Core2.ResourceKeys.aqqu(), Core2.ResourceKeys.aluj(), model.LookupList.SerialNo, true, false, true, num++, rxNice, true, attr, log, false, true);
            model.Setting.SetSender(model.SortColumn.SerialNo);
            base.AddFormColumnOnly(model, form, table, this.TaskRegistry, column, num++, rxNice, attr, log);
            // The status column's serial number is copied into Setting.Tag.
            model.StatusColumn = this.CreateColumnWithFormField(model, form, table, this.TaskRegistry, Core2.ResourceKeys.bljx(), Core2.ResourceKeys.bljy(), Core2.ResourceKeys.bbgt(), false, false, true, num++, rxNice, false, attr, log, true);
            model.Setting.Tag = model.StatusColumn.SerialNo;
            this.CreateNullFormField(model, table, form, num++, log);
            base.CreateNullSubFormField(model, table, form, num++, log);
            // NameColumn is created directly on the table with no order number, before
            // AddFormKeyColumn runs.
            model.NameColumn = this.CreateKeyColumn(table, this.TaskRegistry, Core2.ResourceKeys.bljz(), Core2.ResourceKeys.bbqy(), true, false);
            this.AddFormKeyColumn(model, table, this.TaskRegistry, form, log);
            this.CreateOnlineDesign(rxNice, form, attr, log);
        }
    }
}
