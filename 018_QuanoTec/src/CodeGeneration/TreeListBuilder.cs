/*
 * Builds a reference table whose form lists rows as a tree. After the key and the first text field
 * exist, the PickListBuilder creates a pick list over that key and text column. A later optional
 * column is bound to that pick list and set as its parent field, so rows can point to other rows
 * of the same table. The form then uses that parent column for its tree view, with a reference
 * value chosen by KeyType. The remaining int, varchar and datetime columns are added without form
 * fields.
 */
using System.Text;
using AndroidWriting;
using Core;
using QuanoTec.Design;
using QuanoTec.Sys.Model;

namespace CodeGeneration
{
    internal class TreeListBuilder : SysSetupBuilder
    {
        internal InsertSqlBuilder TreeRegistry = new InsertSqlBuilder();

        /// <summary>
        /// pickListBuilder is used to build the pick list that the parent column depends on.
        /// </summary>
        internal void BuildTreeList(GenerateModel model, PickListBuilder pickListBuilder, StringBuilder log)
        {
            SysSetTable table = base.CreateTable(model, model.TitleCaseAlias + Core2.ResourceKeys.bljp(), log);
            table.Alias = model.QualifyName(Core2.ResourceKeys.bbqy());
            // ReferenceTable is set before the overload runs, because the overload reads
            // model.ReferenceTable when it builds the pick list.
            model.ReferenceTable = table;
            this.TreeRegistry.SetTable(table);
            SysSetForm form = SysSetupBuilder.CreateForm(model, table, log);
            form.SearchFilter = table.SerialNo;
            model.FormSettings = form;
            this.BuildTreeList(model, pickListBuilder, table, form, log);
            this.BuildFormHtml(form);
        }

        private void BuildTreeList(GenerateModel model, PickListBuilder pickListBuilder, SysSetTable table, SysSetForm form, StringBuilder log)
        {
            datalistAttr attr = new datalistAttr();
            FitLayoutDesignModel rxNice = CreateDesignDocument();
            SysSetColumn column = this.CreatePrimaryKeyColumn(table, this.TreeRegistry, Core2.ResourceKeys.bljp(), Core2.ResourceKeys.bljq(), false);
            // The primary key is kept as model.CreatedColumn and passed to the pick list as its
            // key column.
            model.CreatedColumn = column;
            int num = 0;
            base.CreateEmptyFormField(model, table, form, num++, log);
            base.AddFormColumnField(model, form, table, this.TreeRegistry, Core2.ResourceKeys.akez(), Core2.ResourceKeys.ajyh(), 100, true, true, true, num++, rxNice, attr, log);
            // FindColumnByName looks up the column created by the preceding AddFormColumnField
            // call, so that call must come first. The pick list's SerialNo also becomes the
            // setting's owner.
            model.TypeList = pickListBuilder.CreateColumnPickList(model, model.ReferenceTable, model.CreatedColumn, this.FindColumnByName(model.ReferenceTable, Core2.ResourceKeys.akez()), log);
            model.Setting.SetOwner(model.TypeList.SerialNo);
            base.AddFormColumnField(model, form, table, this.TreeRegistry, Core2.ResourceKeys.axrr(), Core2.ResourceKeys.bljr(), 100, true, true, true, num++, rxNice, attr, log);
            // This column's choices come from TypeList, the list over this same table, and the
            // column is kept as UpdatedColumn.
            model.UpdatedColumn = this.CreateOptionalColumnWithFormField(model, form, table, this.TreeRegistry, Core2.ResourceKeys.bljs(), Core2.ResourceKeys.bljt(), model.TypeList.SerialNo, true, false, true, num++, rxNice, true, attr, log, false, true);
            // The pick list is switched to category mode only after its parent column exists,
            // since SetParentField needs that column's serial number.
            model.TypeList.IsCategoryEnabled = true;
            model.TypeList.SetParentField(model.UpdatedColumn.SerialNo);
            this.CreateColumnWithFormField(model, form, table, this.TreeRegistry, Core2.ResourceKeys.blju(), Core2.ResourceKeys.blix(), Core2.ResourceKeys.bbgt(), true, false, true, num++, rxNice, false, attr, log, true);
            base.AddFormSelectField(model, form, table, this.TreeRegistry, Core2.ResourceKeys.amtg(), Core2.ResourceKeys.avjv(), 0x400, true, false, false, num++, rxNice, attr, log);
            this.AddFormColumnOnly(model, form, table, this.TreeRegistry, column, num++, rxNice, attr, log);
            base.CreateNullSubFormField(model, table, form, num++, log);
            this.CreateIntColumn(table, this.TreeRegistry, Core2.ResourceKeys.axrj(), Core2.ResourceKeys.bhzi(), true);
            // This int column defaults to 1, and the varchar column below defaults to the same
            // resource value as the detail builder's defaults.
            this.TreeRegistry.SetValue(Core2.ResourceKeys.axrj(), 1);
            this.CreateVarcharColumn(table, this.TreeRegistry, Core2.ResourceKeys.axqr(), Core2.ResourceKeys.bjax(), 300, true);
            this.TreeRegistry.SetValue(Core2.ResourceKeys.axqr(), Core2.ResourceKeys.ahpr());
            base.CreateDateTimeColumn(table, this.TreeRegistry, Core2.ResourceKeys.awvx(), Core2.ResourceKeys.bhnf(), true);
            base.CreateDateTimeColumn(table, this.TreeRegistry, Core2.ResourceKeys.awvy(), Core2.ResourceKeys.blia(), true);
            // AddFormKeyColumn runs after every column is created, and the design is finished
            // after that.
            this.AddFormKeyColumn(model, table, this.TreeRegistry, form, log);
            this.CreateOnlineDesign(rxNice, form, attr, log);
            // The tree view uses RefColSno as the parent column and RefColValue as its reference
            // value, which takes one resource value for KeyType 2 and another for every other key
            // type.
            form.ListViewType = ListViewTypeEnum.tree;
            form.RefColSno = model.UpdatedColumn.SerialNo;
            form.RefColValue = this.GetInitConfig().KeyType == 2 ? Core2.ResourceKeys.ahpr() : Core2.ResourceKeys.aizx();
        }
    }
}
