/*
 * Builds a detail table with its main form and, for an inactive model in a multi-step init config,
 * a parallel chart form over the same table. The private overload adds columns and form fields in
 * one pass. Each main-form field takes an order number from a running counter. When the chart form
 * exists, the column just added is mirrored onto it through table.GetLastColumn(), so every mirror
 * call must directly follow the column it copies. A default value for each column goes into
 * DetailRegistry as it is created. Locked models get many extra hidden fields and columns that
 * have no form field.
 */
namespace CodeGeneration
{
    using System.Text;
    using AndroidWriting;
    using Core;
    using QuanoTec.Design;
    using QuanoTec.Sys.Model;
    using QuanoTec.AppTools;

    internal class DetailFormBuilder : SysSetupBuilder
    {
        /// <summary>
        /// Exposed to the rest of the model as model.Items; it holds the table and the default
        /// value set for each column.
        /// </summary>
        internal InsertSqlBuilder DetailRegistry = new InsertSqlBuilder();

        internal void BuildDetailForm(GenerateModel model, StringBuilder log)
        {
            // The table name is the model's TitleCaseAlias plus a fixed suffix, so each model gets
            // its own detail table.
            SysSetTable table = base.CreateTable(model, model.TitleCaseAlias + Core2.ResourceKeys.alye(), log);
            table.Alias = model.QualifyName(Core2.ResourceKeys.ancl());
            model.SourceTable = table;
            this.DetailRegistry.SetTable(table);
            model.Items = this.DetailRegistry;
            SysSetForm form = SysSetupBuilder.CreateForm(model, table, log);
            // The form's SearchFilter is the table's serial number.
            form.SearchFilter = table.SerialNo;
            model.MainForm = form;
            GenerateModel baseModel = null;
            // The chart form is made only for an inactive model when the init config has more than
            // one step; otherwise baseModel stays null and the overload never reaches the calls
            // that use it.
            if (!model.IsActive && (this.GetInitConfig().InitSteps.Count > 1))
            {
                baseModel = this.GetInitConfig().FindSecondaryStep();
                // The table name is suffixed with the secondary step's alias only while the chart
                // form is created, then restored, so the table keeps its own name. Example: table
                // "Orders" with alias "Audit" is named "OrdersAudit" during that CreateForm call
                // only.
                string name = table.Name;
                table.Name = table.Name + baseModel.TitleCaseAlias;
                SysSetForm chartForm = SysSetupBuilder.CreateForm(baseModel, table, log);
                table.Name = name;
                chartForm.SearchFilter = table.SerialNo;
                model.ChartForm = chartForm;
            }
            // The overload sets hasChart from whether model.ChartForm is non-null.
            this.BuildDetailForm(model, table, form, baseModel, model.ChartForm, log);
            this.BuildFormHtml(form);
            // Only the chart form gets a package number here, and its HTML, like the main form's,
            // is built after the overload has added every field.
            if (model.ChartForm != null)
            {
                this.SetPackageNo(model.ChartForm, model, true);
                this.BuildFormHtml(model.ChartForm);
            }
        }

        private void BuildDetailForm(GenerateModel model, SysSetTable table, SysSetForm form, GenerateModel baseModel, SysSetForm chartForm, StringBuilder log)
        {
            // There are two separate design documents and attribute sets: rxNice and ctlAttr for
            // the main form, subNice and subAttr for the chart form. Each pair is finished by its
            // own CreateOnlineDesign call at the end.
            datalistAttr ctlAttr = new datalistAttr();
            FitLayoutDesignModel rxNice = CreateDesignDocument();
            datalistAttr subAttr = new datalistAttr();
            FitLayoutDesignModel subNice = CreateDesignDocument();
            bool hasChart = chartForm != null;
            string className = model.Name;
            bool hasClassName = true;
            // A model with a null or empty Name falls back to a fixed key-column name, and
            // hasClassName records which case applied for CreatePrimaryKeyColumn.
            if (string.IsNullOrEmpty(className))
            {
                className = Core2.ResourceKeys.alye();
                hasClassName = false;
            }
            // The primary key is kept as model.AuditColumn and is added to the form only near the
            // end, through AddFormColumnOnly.
            SysSetColumn column = this.CreatePrimaryKeyColumn(table, this.DetailRegistry, className, Core2.ResourceKeys.axkb(), hasClassName);
            model.AuditColumn = column;
            // The run key is built from the model alias; only with KeyType 2 is it stored as the
            // key column's default and as a registry value.
            string rxValue = Core.KeyMigrator.BuildRunKey(QuanoTec.AppTools.RunSnoKey.SACD, new string[] { model.Alias });
            if (this.GetInitConfig().KeyType == 2)
            {
                this.DetailRegistry.SetValue(column.Name, rxValue);
                this.DetailRegistry.SetValue(rxValue);
            }
            // num advances only on main-form calls, while chart mirrors read it without
            // incrementing. Example: the empty field takes 0 and the first column field takes 1,
            // so the mirror sees 2, the same number the next main-form call then takes.
            int num = 0;
            base.CreateEmptyFormField(model, table, form, num++, log);
            base.AddFormColumnField(model, form, table, this.DetailRegistry, Core2.ResourceKeys.akez(), Core2.ResourceKeys.ajyh(), 50, true, true, true, num++, rxNice, ctlAttr, log);
            // The default is set right after its column is created, under the same column name.
            this.DetailRegistry.SetValue(Core2.ResourceKeys.akez(), model.QualifyName(Core2.ResourceKeys.ancl()));
            if (hasChart)
            {
                // GetLastColumn() returns the column AddFormColumnField just added, so no other
                // column may be created between the two calls.
                base.AddFormFieldFromColumn(baseModel, chartForm, table, table.GetLastColumn(), true, true, num, subNice, subAttr, true, log);
            }
            // Locked models get pairs of a null form field followed by a hidden field, each
            // consuming its own order number, with every hidden field defaulting to the same
            // resource value.
            if (model.IsLocked)
            {
                this.CreateNullFormField(model, table, form, num++, log);
                this.AddHiddenFormField(model, form, table, this.DetailRegistry, Core2.ResourceKeys.azpn(), Core2.ResourceKeys.ajyg(), 50, true, false, false, num++, rxNice, ctlAttr, log);
                this.DetailRegistry.SetValue(Core2.ResourceKeys.azpn(), Core2.ResourceKeys.ahpr());
                if (hasChart)
                {
                    base.AddFormFieldFromColumn(baseModel, chartForm, table, table.GetLastColumn(), false, false, num, subNice, subAttr, false, log);
                }
                this.CreateNullFormField(model, table, form, num++, log);
                this.AddHiddenFormField(model, form, table, this.DetailRegistry, Core2.ResourceKeys.blib(), Core2.ResourceKeys.bceu(), 50, true, false, false, num++, rxNice, ctlAttr, log);
                this.DetailRegistry.SetValue(Core2.ResourceKeys.blib(), Core2.ResourceKeys.ahpr());
                if (hasChart)
                {
                    base.AddFormFieldFromColumn(baseModel, chartForm, table, table.GetLastColumn(), false, false, num, subNice, subAttr, false, log);
                }
            }
            this.CreateNullFormField(model, table, form, num++, log);
            this.AddFormColumnField(model, form, table, this.DetailRegistry, Core2.ResourceKeys.avvl(), Core2.ResourceKeys.bibw(), 50, true, true, true, num++, rxNice, ctlAttr, log);
            this.DetailRegistry.SetValue(Core2.ResourceKeys.avvl(), Core2.ResourceKeys.blic());
            if (hasChart)
            {
                base.AddFormFieldFromColumn(baseModel, chartForm, table, table.GetLastColumn(), true, true, num, subNice, subAttr, true, log);
            }
            if (model.IsLocked)
            {
                this.CreateNullFormField(model, table, form, num++, log);
                this.AddHiddenFormField(model, form, table, this.DetailRegistry, Core2.ResourceKeys.blid(), Core2.ResourceKeys.blie(), 50, true, false, false, num++, rxNice, ctlAttr, log);
                this.DetailRegistry.SetValue(Core2.ResourceKeys.blid(), Core2.ResourceKeys.ahpr());
                if (hasChart)
                {
                    base.AddFormFieldFromColumn(baseModel, chartForm, table, table.GetLastColumn(), false, false, num, subNice, subAttr, false, log);
                }
                this.CreateNullFormField(model, table, form, num++, log);
                this.AddHiddenFormField(model, form, table, this.DetailRegistry, Core2.ResourceKeys.blif(), Core2.ResourceKeys.blig(), 50, true, false, false, num++, rxNice, ctlAttr, log);
                this.DetailRegistry.SetValue(Core2.ResourceKeys.blif(), Core2.ResourceKeys.ahpr());
                if (hasChart)
                {
                    base.AddFormFieldFromColumn(baseModel, chartForm, table, table.GetLastColumn(), false, false, num, subNice, subAttr, false, log);
                }
                // Here the null field comes after the text field and before the chart mirror, so
                // the mirror uses the number after that null field, and another null field follows
                // at once.
                this.AddFormValueTextField(model, form, table, this.DetailRegistry, Core2.ResourceKeys.arbd(), Core2.ResourceKeys.arbd(), 0x200, true, false, false, num++, rxNice, ctlAttr, false, log);
                this.DetailRegistry.SetValue(Core2.ResourceKeys.arbd(), Core2.ResourceKeys.awbu());
                this.CreateNullFormField(model, table, form, num++, log);
                if (hasChart)
                {
                    this.AddFormValueTextFromColumn(baseModel, chartForm, table, table.GetLastColumn(), false, false, num, subNice, subAttr, false, log);
                }
                this.CreateNullFormField(model, table, form, num++, log);
                this.AddHiddenFormField(model, form, table, this.DetailRegistry, Core2.ResourceKeys.blih(), Core2.ResourceKeys.blii(), 200, true, false, false, num++, rxNice, ctlAttr, log);
                this.DetailRegistry.SetValue(Core2.ResourceKeys.blih(), Core2.ResourceKeys.ahpr());
                if (hasChart)
                {
                    base.AddFormFieldFromColumn(baseModel, chartForm, table, table.GetLastColumn(), false, false, num, subNice, subAttr, false, log);
                }
                this.CreateNullFormField(model, table, form, num++, log);
                this.AddHiddenFormField(model, form, table, this.DetailRegistry, Core2.ResourceKeys.blij(), Core2.ResourceKeys.blik(), 200, true, false, false, num++, rxNice, ctlAttr, log);
                this.DetailRegistry.SetValue(Core2.ResourceKeys.blij(), Core2.ResourceKeys.ahpr());
                if (hasChart)
                {
                    base.AddFormFieldFromColumn(baseModel, chartForm, table, table.GetLastColumn(), false, false, num, subNice, subAttr, false, log);
                }
                this.CreateNullFormField(model, table, form, num++, log);
                this.AddHiddenFormField(model, form, table, this.DetailRegistry, Core2.ResourceKeys.blil(), Core2.ResourceKeys.blim(), 50, true, false, false, num++, rxNice, ctlAttr, log);
                this.DetailRegistry.SetValue(Core2.ResourceKeys.blil(), Core2.ResourceKeys.ahpr());
                if (hasChart)
                {
                    base.AddFormFieldFromColumn(baseModel, chartForm, table, table.GetLastColumn(), false, false, num, subNice, subAttr, false, log);
                }
                this.CreateNullFormField(model, table, form, num++, log);
                this.AddHiddenFormField(model, form, table, this.DetailRegistry, Core2.ResourceKeys.blin(), Core2.ResourceKeys.blio(), 50, true, false, false, num++, rxNice, ctlAttr, log);
                this.DetailRegistry.SetValue(Core2.ResourceKeys.blin(), Core2.ResourceKeys.ahpr());
                if (hasChart)
                {
                    base.AddFormFieldFromColumn(baseModel, chartForm, table, table.GetLastColumn(), false, false, num, subNice, subAttr, false, log);
                }
                this.CreateNullFormField(model, table, form, num++, log);
                this.AddHiddenFormField(model, form, table, this.DetailRegistry, Core2.ResourceKeys.blip(), Core2.ResourceKeys.bliq(), 50, true, false, false, num++, rxNice, ctlAttr, log);
                this.DetailRegistry.SetValue(Core2.ResourceKeys.blip(), Core2.ResourceKeys.ahpr());
                if (hasChart)
                {
                    base.AddFormFieldFromColumn(baseModel, chartForm, table, table.GetLastColumn(), false, false, num, subNice, subAttr, false, log);
                }
                this.CreateNullFormField(model, table, form, num++, log);
                this.AddHiddenFormField(model, form, table, this.DetailRegistry, Core2.ResourceKeys.avvk(), Core2.ResourceKeys.blir(), 100, true, false, false, num++, rxNice, ctlAttr, log);
                this.DetailRegistry.SetValue(Core2.ResourceKeys.avvk(), Core2.ResourceKeys.ahpr());
                if (hasChart)
                {
                    base.AddFormFieldFromColumn(baseModel, chartForm, table, table.GetLastColumn(), false, false, num, subNice, subAttr, false, log);
                }
                this.CreateNullFormField(model, table, form, num++, log);
                this.AddHiddenFormField(model, form, table, this.DetailRegistry, Core2.ResourceKeys.blis(), Core2.ResourceKeys.blit(), 50, true, false, false, num++, rxNice, ctlAttr, log);
                this.DetailRegistry.SetValue(Core2.ResourceKeys.blis(), Core2.ResourceKeys.ahpr());
                if (hasChart)
                {
                    base.AddFormFieldFromColumn(baseModel, chartForm, table, table.GetLastColumn(), false, false, num, subNice, subAttr, false, log);
                }
                this.CreateNullFormField(model, table, form, num++, log);
                this.AddHiddenFormField(model, form, table, this.DetailRegistry, Core2.ResourceKeys.bliu(), Core2.ResourceKeys.bliv(), 50, true, false, false, num++, rxNice, ctlAttr, log);
                this.DetailRegistry.SetValue(Core2.ResourceKeys.bliu(), Core2.ResourceKeys.ahpr());
                if (hasChart)
                {
                    base.AddFormFieldFromColumn(baseModel, chartForm, table, table.GetLastColumn(), false, false, num, subNice, subAttr, false, log);
                }
                this.CreateNullFormField(model, table, form, num++, log);
                // The column gets a default of 0, and on the chart form it is mirrored as a
                // name-values field rather than a plain field.
                this.CreateColumnWithFormField(model, form, table, this.DetailRegistry, Core2.ResourceKeys.bliw(), Core2.ResourceKeys.blix(), Core2.ResourceKeys.bbgt(), true, false, false, num++, rxNice, false, ctlAttr, log, false);
                this.DetailRegistry.SetValue(Core2.ResourceKeys.bliw(), 0);
                if (hasChart)
                {
                    base.AddNameValuesField(baseModel, chartForm, table, table.GetLastColumn(), false, false, num, subNice, subAttr, false, log);
                }
                // The next three optional fields repeat the chart-form condition (inactive model,
                // more than one init step) and add their own model flag. The matching pick list or
                // lookup on the model must exist, because its SerialNo is read.
                if (model.IsHidden && (!model.IsActive && (this.GetInitConfig().InitSteps.Count > 1)))
                {
                    this.CreateNullFormField(model, table, form, num++, log);
                    this.CreateOptionalColumnWithFormField(model, form, table, this.DetailRegistry, Core2.ResourceKeys.betj(), Core2.ResourceKeys.aqez(), model.PrintPickList.SerialNo, true, false, true, num++, rxNice, true, ctlAttr, log, false, true);
                    // This column is added as a registry parameter instead of getting a fixed
                    // default, and it is kept as model.HelpColumn.
                    this.DetailRegistry.AddParameter(table.GetLastColumn().Name);
                    model.HelpColumn = table.GetLastColumn();
                    if (hasChart)
                    {
                        base.AddNameValuesField(baseModel, chartForm, table, table.GetLastColumn(), false, false, num, subNice, subAttr, false, log);
                    }
                }
                if (model.IsUnique && (!model.IsActive && (this.GetInitConfig().InitSteps.Count > 1)))
                {
                    this.CreateNullFormField(model, table, form, num++, log);
                    // This column is bound to DashboardPickList, kept as FooterColumn, and, like
                    // the one above, becomes a registry parameter.
                    this.CreateOptionalColumnWithFormField(model, form, table, this.DetailRegistry, Core2.ResourceKeys.bliy(), Core2.ResourceKeys.bliz(), model.DashboardPickList.SerialNo, true, false, true, num++, rxNice, true, ctlAttr, log, false, true);
                    model.FooterColumn = table.GetLastColumn();
                    this.DetailRegistry.AddParameter(table.GetLastColumn().Name);
                    if (hasChart)
                    {
                        base.AddNameValuesField(baseModel, chartForm, table, table.GetLastColumn(), false, false, num, subNice, subAttr, false, log);
                    }
                }
                if (model.IsRequired && (!model.IsActive && (this.GetInitConfig().InitSteps.Count > 1)))
                {
                    this.CreateNullFormField(model, table, form, num++, log);
                    // This column is bound to PrintLookup and defaults to 0.
                    this.CreateColumnWithFormField(model, form, table, this.DetailRegistry, Core2.ResourceKeys.blja(), Core2.ResourceKeys.aitn(), model.PrintLookup.SerialNo, true, false, false, num++, rxNice, false, ctlAttr, log, false);
                    this.DetailRegistry.SetValue(Core2.ResourceKeys.blja(), 0);
                    if (hasChart)
                    {
                        base.AddNameValuesField(baseModel, chartForm, table, table.GetLastColumn(), false, false, num, subNice, subAttr, false, log);
                    }
                }
                // From here on, columns are created without form fields, so num does not advance
                // and nothing is mirrored onto the chart form.
                this.CreateKeyColumn(table, this.DetailRegistry, Core2.ResourceKeys.bljb(), Core2.ResourceKeys.bljc(), true, false);
                this.CreateKeyColumn(table, this.DetailRegistry, Core2.ResourceKeys.bljd(), Core2.ResourceKeys.blje(), true, false);
                this.CreateKeyColumn(table, this.DetailRegistry, Core2.ResourceKeys.bljf(), Core2.ResourceKeys.blje(), true, false);
                this.CreateKeyColumn(table, this.DetailRegistry, Core2.ResourceKeys.bljg(), Core2.ResourceKeys.blje(), true, false);
                // Each of the six varchar columns is named by a base key plus a suffix, with a
                // caption built the same way. Each is 500 long with the same default.
                foreach (string suffix in new string[]
                {
                    Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.baqn(), Core2.ResourceKeys.baqm(), Core2.ResourceKeys.bljh(), Core2.ResourceKeys.blji(), Core2.ResourceKeys.bljj()
                })
                {
                    this.CreateVarcharColumn(table, this.DetailRegistry, Core2.ResourceKeys.bljk() + suffix, Core2.ResourceKeys.bljl() + suffix, 500, true);
                    this.DetailRegistry.SetValue(Core2.ResourceKeys.bljk() + suffix, Core2.ResourceKeys.ahpr());
                }
                // Three int columns take the first three suffixes of the list above, each
                // defaulting to 0.
                foreach (string suffix in new string[]
                {
                    Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.baqn(), Core2.ResourceKeys.baqm()
                })
                {
                    this.CreateIntColumn(table, this.DetailRegistry, Core2.ResourceKeys.bjbq() + suffix, Core2.ResourceKeys.bljm() + suffix, true);
                    this.DetailRegistry.SetValue(Core2.ResourceKeys.bjbq() + suffix, 0);
                }
                // Three decimal columns use the same three suffixes, each defaulting to 0.
                foreach (string suffix in new string[]
                {
                    Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.baqn(), Core2.ResourceKeys.baqm()
                })
                {
                    this.CreateDecimalColumn(table, this.DetailRegistry, Core2.ResourceKeys.bljn() + suffix, Core2.ResourceKeys.bljo() + suffix, true);
                    this.DetailRegistry.SetValue(Core2.ResourceKeys.bljn() + suffix, 0);
                }
                // This int column defaults to 1, the same key and default used in the setup and
                // tree builders.
                this.CreateIntColumn(table, this.DetailRegistry, Core2.ResourceKeys.axrj(), Core2.ResourceKeys.bhzi(), true);
                this.DetailRegistry.SetValue(Core2.ResourceKeys.axrj(), 1);
            }
            // Both select fields are added for every model, locked or not, and both get the same
            // model-qualified default.
            this.CreateNullFormField(model, table, form, num++, log);
            this.AddFormSelectField(model, form, table, this.DetailRegistry, Core2.ResourceKeys.avvm(), Core2.ResourceKeys.bhju(), 0x400, true, false, false, num++, rxNice, ctlAttr, log);
            this.DetailRegistry.SetValue(Core2.ResourceKeys.avvm(), model.QualifyName(Core2.ResourceKeys.bhju()));
            if (hasChart)
            {
                this.AddFormSelectFromColumn(baseModel, chartForm, table, table.GetLastColumn(), false, false, num, subNice, subAttr, false, log);
            }
            this.CreateNullFormField(model, table, form, num++, log);
            this.AddFormSelectField(model, form, table, this.DetailRegistry, Core2.ResourceKeys.amtg(), Core2.ResourceKeys.avjv(), 0x400, true, false, false, num++, rxNice, ctlAttr, log);
            this.DetailRegistry.SetValue(Core2.ResourceKeys.amtg(), model.QualifyName(Core2.ResourceKeys.bhju()));
            if (hasChart)
            {
                this.AddFormSelectFromColumn(baseModel, chartForm, table, table.GetLastColumn(), false, false, num, subNice, subAttr, false, log);
            }
            // The primary key goes onto the form near the end, and a null sub-form field follows;
            // neither is mirrored onto the chart form.
            this.AddFormColumnOnly(model, form, table, this.DetailRegistry, column, num++, rxNice, ctlAttr, log);
            base.CreateNullSubFormField(model, table, form, num++, log);
            // Each design document is finished only after all its fields have been added, and the
            // chart design is finished only when the chart form exists.
            this.CreateOnlineDesign(rxNice, form, ctlAttr, log);
            if (hasChart)
            {
                this.CreateOnlineDesign(subNice, chartForm, subAttr, log);
            }
        }
    }
}
