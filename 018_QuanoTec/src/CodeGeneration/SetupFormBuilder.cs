/*
 * Builds a summary table and a print form for the model. The public method stores the table and
 * its registry on the model as SummaryTable and PrintItems, then creates the form. It applies the
 * secondary init step's generate type to the form and sets the form's package number. The overload
 * then adds a primary key, a column field and a number field on the form. It also adds two
 * datetime columns with no form field, each with its default in FormRegistry.
 */
namespace CodeGeneration
{
    using System.Text;
    using AndroidWriting;
    using Core;
    using QuanoTec.Design;
    using QuanoTec.Sys.Model;

    internal class SetupFormBuilder : SysSetupBuilder
    {
        internal InsertSqlBuilder FormRegistry = new InsertSqlBuilder();

        internal void BuildSetupForm(GenerateModel model, StringBuilder log)
        {
            SysSetTable table = base.CreateTable(model, model.TitleCaseAlias + Core2.ResourceKeys.betj(), log);
            // Unlike the other builders, the alias here comes from QualifyPath rather than
            // QualifyName.
            table.Alias = model.QualifyPath(Core2.ResourceKeys.aqez());
            model.SummaryTable = table;
            this.FormRegistry.SetTable(table);
            this.FormRegistry.SetTable(table);
            model.PrintItems = this.FormRegistry;
            SysSetForm form = SysSetupBuilder.CreateForm(model, table, log);
            // FindSecondaryStep is called here with no step-count check, unlike the detail
            // builder.
            SysSetupBuilder.ApplyFormGenerateType(this.GetInitConfig().FindSecondaryStep(), form);
            form.SearchFilter = table.SerialNo;
            model.PrintForm = form;
            this.SetPackageNo(model.PrintForm, model, true);
            this.BuildSetupForm(model, table, form, log);
            this.BuildFormHtml(form);
        }

        private void BuildSetupForm(GenerateModel model, SysSetTable table, SysSetForm form, StringBuilder log)
        {
            datalistAttr attr = new datalistAttr();
            FitLayoutDesignModel rxNice = CreateDesignDocument();
            SysSetColumn column = this.CreatePrimaryKeyColumn(table, this.FormRegistry, Core2.ResourceKeys.betj(), Core2.ResourceKeys.blhy(), false);
            // The run key is built from the model alias; only with KeyType 2 does it become the
            // key column's default and a registry value.
            string rxValue = Core.KeyMigrator.BuildRunKey(QuanoTec.AppTools.RunSnoKey.SACG, new string[] { model.Alias });
            if (this.GetInitConfig().KeyType == 2)
            {
                this.FormRegistry.SetValue(column.Name, rxValue);
                this.FormRegistry.SetValue(rxValue);
            }
            model.PrintColumn = column;
            // Form order numbers: empty field 0, column field 1, null field 2, number field 3, key
            // column 4, null sub-form field 5.
            int num = 0;
            base.CreateEmptyFormField(model, table, form, num++, log);
            base.AddFormColumnField(model, form, table, this.FormRegistry, Core2.ResourceKeys.atfq(), Core2.ResourceKeys.ajyh(), 50, true, true, true, num++, rxNice, attr, log);
            this.FormRegistry.SetValue(Core2.ResourceKeys.atfq(), Core2.ResourceKeys.almg());
            this.CreateNullFormField(model, table, form, num++, log);
            base.AddFormNumberField(model, form, table, this.FormRegistry, Core2.ResourceKeys.axrj(), Core2.ResourceKeys.bhzi(), true, false, false, num++, rxNice, attr, false, log);
            this.FormRegistry.SetValue(Core2.ResourceKeys.axrj(), 1);
            base.AddFormColumnOnly(model, form, table, this.FormRegistry, column, num++, rxNice, attr, log);
            base.CreateNullSubFormField(model, table, form, num++, log);
            // The two datetime columns share the same default value and have no form field.
            base.CreateDateTimeColumn(table, this.FormRegistry, Core2.ResourceKeys.awvx(), Core2.ResourceKeys.bhnf(), true);
            this.FormRegistry.SetValue(Core2.ResourceKeys.awvx(), Core2.ResourceKeys.blhz());
            base.CreateDateTimeColumn(table, this.FormRegistry, Core2.ResourceKeys.awvy(), Core2.ResourceKeys.blia(), true);
            this.FormRegistry.SetValue(Core2.ResourceKeys.awvy(), Core2.ResourceKeys.blhz());
            this.CreateOnlineDesign(rxNice, form, attr, log);
        }
    }
}
