/*
 * Defines a table made only of columns, with no form or report. BuildColumnSet creates and names
 * the table, stores it as the model's ViewTable and registers it, then the overload adds a primary
 * key plus varchar, key, int and datetime columns. Several of the created columns are written back
 * onto model properties so other builders can use them. Only inactive models get one extra key
 * column, named after the model.
 */
namespace CodeGeneration
{
    using System.Text;
    using Core;
    using QuanoTec.Sys.Model;

    internal class ColumnSetBuilder : SysSetupBuilder
    {
        /// <summary>
        /// Receives the table first, then each column created in the overload.
        /// </summary>
        internal InsertSqlBuilder ColumnRegistry = new InsertSqlBuilder();

        internal void BuildColumnSet(GenerateModel model, StringBuilder log)
        {
            SysSetTable table = base.CreateTable(model, model.TitleCaseAlias + Core2.ResourceKeys.blka(), log);
            table.Alias = model.QualifyName(Core2.ResourceKeys.anch());
            // ViewTable is set before any column exists, so the model refers to the table while it
            // is still being filled.
            model.ViewTable = table;
            this.ColumnRegistry.SetTable(table);
            this.BuildColumnSet(model, table, log);
        }

        private void BuildColumnSet(GenerateModel model, SysSetTable table, StringBuilder log)
        {
            // The primary key column is kept on the model as AmountColumn.
            SysSetColumn column = this.CreatePrimaryKeyColumn(table, this.ColumnRegistry, Core2.ResourceKeys.ajdu(), Core2.ResourceKeys.ajyg(), false);
            model.AmountColumn = column;
            model.KeyColumn2 = this.CreateVarcharColumn(table, this.ColumnRegistry, Core2.ResourceKeys.akez(), Core2.ResourceKeys.ajyh(), 200, false);
            this.CreateVarcharColumn(table, this.ColumnRegistry, Core2.ResourceKeys.blga(), Core2.ResourceKeys.blkb(), 200, false);
            this.CreateVarcharColumn(table, this.ColumnRegistry, Core2.ResourceKeys.blgo(), Core2.ResourceKeys.blkc(), 200, false);
            this.CreateVarcharColumn(table, this.ColumnRegistry, Core2.ResourceKeys.blkd(), Core2.ResourceKeys.blke(), 200, false);
            // The last two flags are false here; the model-named key column at the end passes true
            // for both.
            model.SerialColumn = this.CreateKeyColumn(table, this.ColumnRegistry, Core2.ResourceKeys.blkf(), Core2.ResourceKeys.blkg(), false, false);
            model.NameColumn2 = this.CreateIntColumn(table, this.ColumnRegistry, Core2.ResourceKeys.blkh(), Core2.ResourceKeys.blki(), false);
            // Length 0x800 (2048) sets this apart from the 200-long varchar columns above, and it
            // is the one varchar column here created with the final flag true.
            this.CreateVarcharColumn(table, this.ColumnRegistry, Core2.ResourceKeys.atls(), Core2.ResourceKeys.avjv(), 0x800, true);
            base.CreateDateTimeColumn(table, this.ColumnRegistry, Core2.ResourceKeys.awvx(), Core2.ResourceKeys.bhnf(), false);
            this.CreateIntColumn(table, this.ColumnRegistry, Core2.ResourceKeys.asmk(), Core2.ResourceKeys.blkj(), false);
            // Only an inactive model gets this column, whose name is model.Name itself; for an
            // active model CodeColumn2 is left as it was.
            if (!model.IsActive)
            {
                model.CodeColumn2 = this.CreateKeyColumn(table, this.ColumnRegistry, model.Name, Core2.ResourceKeys.axkb(), true, true);
            }
        }
    }
}
