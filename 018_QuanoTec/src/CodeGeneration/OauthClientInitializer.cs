/*
 * Creates the OAuth client table and its form, and registers the table, the form, the key column
 * and the ClientRow insert builder in the init config. InitializeOauthClient binds ClientRow to
 * the new table and to the auth binding before AddClientForm runs. AddClientForm then adds each
 * column with its form field and records the column's default value in ClientRow. Fields take rows
 * in call order through rowIndex, with a spacer after most fields, and the primary key is added
 * last as a form-only field.
 */
namespace CodeGeneration
{
    using System.Text;
    using AndroidWriting;
    using Core;
    using Core2;
    using QuanoTec.AppTools;
    using QuanoTec.Design;
    using QuanoTec.Sys.Model;

    /// <summary>
    /// 生成OAuth客户端表及其表单
    /// </summary>
    internal class OauthClientInitializer : SysSetupBuilder
    {
        internal void InitializeOauthClient(GenerateModel c, StringBuilder sb)
        {
            SysSetTable t = this.CreateTable(c, ResourceKeys.OauthClientTable(), sb);
            t.Alias = ResourceKeys.OauthClientCaption();
            GetInitConfig().OauthClientTable = t;
            // ClientRow must be bound to the table before AddClientForm writes column values into
            // it.
            ClientRow.SetTable(t);
            GetInitConfig().SetAuthBinding(ClientRow);
            SysSetForm f1 = CreateForm(c, t, sb);
            f1.SearchFilter = t.SNO;
            GetInitConfig().OauthClientForm = f1;
            AddClientForm(c, t, f1, sb);
            this.BuildFormHtml(f1);
        }

        void AddClientForm(GenerateModel c, SysSetTable t, SysSetForm f1, StringBuilder sb)
        {
            var defaultDataList = new datalistAttr();
            FitLayoutDesignModel layout = CreateDesignDocument();
            SysSetColumn keyColumn = CreatePrimaryKeyColumn(t, ClientRow, ResourceKeys.OauthClientPrimaryKey(), ResourceKeys.PrimaryKeyCaption(), false);
            // The run key is built from c.Alias. With KeyType 2 it becomes both the key column's
            // value and the row key; other key types leave the row key unset.
            string newKey = KeyMigrator.BuildRunKey(RunSnoKey.SAOC, new string[] { c.Alias });
            if (GetInitConfig().KeyType == 2)
            {
                ClientRow.SetValue(keyColumn.Name, newKey);
                ClientRow.SetValue(newKey);
            }
            GetInitConfig().OauthClientKeyColumn = keyColumn;
            int rowIndex = 0;
            // After the empty row 0, rows alternate between field and spacer: row 1 holds the
            // first column, row 2 a spacer, row 3 the second column, and so on.
            this.CreateEmptyFormField(c, t, f1, rowIndex++, sb);
            this.AddFormColumnField(c, f1, t, ClientRow, ResourceKeys.OauthColumn1(), ResourceKeys.OauthCaption1(), 255, false, true, true, rowIndex++, layout, defaultDataList, sb);
            // The first three columns default to SNO.NEW, and columns 4 to 6 default to an empty
            // value.
            ClientRow.SetValue(ResourceKeys.OauthColumn1(), QuanoTec.Util.Com.SNO.NEW);
            this.CreateNullFormField(c, t, f1, rowIndex++, sb);
            this.AddFormColumnField(c, f1, t, ClientRow, ResourceKeys.OauthColumn2(), ResourceKeys.OauthCaption2(), 255, false, false, false, rowIndex++, layout, defaultDataList, sb);
            ClientRow.SetValue(ResourceKeys.OauthColumn2(), QuanoTec.Util.Com.SNO.NEW);
            this.CreateNullFormField(c, t, f1, rowIndex++, sb);
            AddFormFieldNoDisplay(c, f1, t, ClientRow, ResourceKeys.OauthColumn3(), ResourceKeys.OauthCaption3(), 255, true, false, false, rowIndex++, layout, defaultDataList, sb);
            ClientRow.SetValue(ResourceKeys.OauthColumn3(), QuanoTec.Util.Com.SNO.NEW);
            this.CreateNullFormField(c, t, f1, rowIndex++, sb);
            this.AddFormColumnField(c, f1, t, ClientRow, ResourceKeys.OauthColumn4(), ResourceKeys.OauthCaption4(), 255, false, false, false, rowIndex++, layout, defaultDataList, sb);
            ClientRow.SetValue(ResourceKeys.OauthColumn4(), ResourceKeys.Empty());
            this.CreateNullFormField(c, t, f1, rowIndex++, sb);
            AddFormFieldNoDisplay(c, f1, t, ClientRow, ResourceKeys.OauthColumn5(), ResourceKeys.OauthCaption5(), 255, true, false, false, rowIndex++, layout, defaultDataList, sb);
            ClientRow.SetValue(ResourceKeys.OauthColumn5(), ResourceKeys.Empty());
            this.CreateNullFormField(c, t, f1, rowIndex++, sb);
            AddFormFieldNoDisplay(c, f1, t, ClientRow, ResourceKeys.OauthColumn6(), ResourceKeys.OauthCaption6(), 255, true, false, false, rowIndex++, layout, defaultDataList, sb);
            ClientRow.SetValue(ResourceKeys.OauthColumn6(), ResourceKeys.Empty());
            this.CreateNullFormField(c, t, f1, rowIndex++, sb);
            // The account key picker lists from the model's LookupList. Unlike the other columns,
            // it gets no default value in ClientRow and no spacer after it.
            this.CreateOptionalColumnWithFormField(c, f1, t, ClientRow, ResourceKeys.账套主键(), ResourceKeys.AccountField(), c.LookupList.SNO, true, false, true, rowIndex++, layout, true, defaultDataList, sb, false, true);
            // Column 7 is a key column whose picker lists from the config's LoginAccountPick,
            // which must already be set in the init config when this runs.
            SysSetColumn accountColumn = this.CreateKeyColumn(t, ClientRow, ResourceKeys.OauthColumn7(), ResourceKeys.OauthCaption7(), true, true);
            this.AddNameValuesFormField(c, accountColumn, f1, t, ClientRow, GetInitConfig().LoginAccountPick.SNO, false, true, rowIndex++, layout, true, defaultDataList, sb, true);
            ClientRow.SetValue(ResourceKeys.OauthColumn7(), ResourceKeys.Empty());
            this.CreateNullFormField(c, t, f1, rowIndex++, sb);
            AddFormNumberField(c, f1, t, ClientRow, ResourceKeys.OauthColumn8(), ResourceKeys.OauthCaption8(), true, false, false, rowIndex++, layout, defaultDataList, false, sb);
            // Columns 8 and 9 are number fields, and both default to 7200.
            ClientRow.SetValue(ResourceKeys.OauthColumn8(), 7200);
            this.CreateNullFormField(c, t, f1, rowIndex++, sb);
            AddFormNumberField(c, f1, t, ClientRow, ResourceKeys.OauthColumn9(), ResourceKeys.OauthCaption9(), true, false, false, rowIndex++, layout, defaultDataList, false, sb);
            ClientRow.SetValue(ResourceKeys.OauthColumn9(), 7200);
            this.CreateNullFormField(c, t, f1, rowIndex++, sb);
            // The create-time column is added to the table and the row only, so it takes no form
            // row.
            CreateDateTimeColumn(t, ClientRow, ResourceKeys.CreateTimeColumn(), ResourceKeys.CreateTimeCaption(), true);
            ClientRow.SetValue(ResourceKeys.CreateTimeColumn(), ResourceKeys.CreateTimeDefault());
            this.CreateColumnWithFormField(c, f1, t, ClientRow, ResourceKeys.OauthColumn10(), ResourceKeys.OauthCaption10(), ResourceKeys.NameValuesType(), true, false, true, rowIndex++, layout, false, defaultDataList, sb, true);
            // Column 10 defaults to 0, and column 11 defaults to 1.
            ClientRow.SetValue(ResourceKeys.OauthColumn10(), 0);
            this.CreateNullFormField(c, t, f1, rowIndex++, sb);
            this.CreateColumnWithFormField(c, f1, t, ClientRow, ResourceKeys.OauthColumn11(), ResourceKeys.OauthCaption11(), ResourceKeys.NameValuesType(), true, false, true, rowIndex++, layout, false, defaultDataList, sb, true);
            ClientRow.SetValue(ResourceKeys.OauthColumn11(), 1);
            this.CreateNullFormField(c, t, f1, rowIndex++, sb);
            AddFormFieldNoDisplay(c, f1, t, ClientRow, ResourceKeys.OauthColumn12(), ResourceKeys.OauthCaption12(), 255, true, false, false, rowIndex++, layout, defaultDataList, sb);
            ClientRow.SetValue(ResourceKeys.OauthColumn12(), ResourceKeys.Empty());
            this.CreateNullFormField(c, t, f1, rowIndex++, sb);
            // Column 13 is a select field of length 2048 with no spacer after it; the key column
            // follows directly.
            AddFormSelectField(c, f1, t, ClientRow, ResourceKeys.OauthColumn13(), ResourceKeys.OauthCaption13(), 2048, true, false, false, rowIndex++, layout, defaultDataList, sb);
            ClientRow.SetValue(ResourceKeys.OauthColumn13(), ResourceKeys.Empty());
            this.AddFormColumnOnly(c, f1, t, ClientRow, keyColumn, rowIndex++, layout, defaultDataList, sb);
            CreateNullSubFormField(c, t, f1, rowIndex++, sb);
            this.CreateOnlineDesign(layout, f1, defaultDataList, sb);
        }

        /// <summary>
        /// Insert-row builder for the client table's default row. InitializeOauthClient also passes
        /// it to SetAuthBinding.
        /// </summary>
        internal InsertSqlBuilder ClientRow = new InsertSqlBuilder();
    }
}
