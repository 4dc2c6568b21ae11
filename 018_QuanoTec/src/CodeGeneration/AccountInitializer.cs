/*
 * Generates the account-set table and its forms during software initialization, either as the main
 * user form or as a reference form for one model. InitAccount picks the path. With isUser it
 * creates the table, binds AccountKeyRow to it and registers both in the init config, and then
 * AddAppForm lays out the columns and fields and writes default values into AccountKeyRow.
 * Otherwise it reuses the stored table, and AddRefForm adds fields only for the columns it
 * recognizes. When IsNewAccountType is off, both paths attach a query script from
 * BuildSwitchScript and a load script from BuildLoadScript, which turn the init config's InitSteps
 * into chained flow nodes compiled to ZmScript.
 */
namespace CodeGeneration
{
    using System.Text;
    using ActionModels;
    using AndroidWriting;
    using App.Export;
    using Containers;
    using Core;
    using Core2;
    using Nodes;
    using PageGeneration;
    using DallaRen;
    using QuanoTec.AppTools;
    using QuanoTec.Design;
    using QuanoTec.Flow;
    using QuanoTec.Sys.Global;
    using QuanoTec.Sys.Model;

    /// <summary>
    /// 软件初始化服务-账套表及其表单生成
    /// </summary>
    internal class AccountInitializer : SysSetupBuilder
    {
        internal const string ManageCaption = "管理";

        /// <summary>
        /// Builds one account form and then its HTML. The isUser branch creates and registers the
        /// table and the main form. The other branch reads the table stored earlier through
        /// SetAccountTable, so it depends on an isUser call having run first, and it produces a
        /// form tied to model c that is kept as c.SummaryForm.
        /// </summary>
        internal void InitAccount(GenerateModel c, StringBuilder sb, bool isUser)
        {
            SysSetTable t = null;
            if (isUser)
            {
                //（1）数据库表设计
                t = this.CreateTable(c, ResourceKeys.账户_账套(), sb);
                t.Alias = ResourceKeys.Account套();
                GetInitConfig().SetAccountTable(t);
                //（2）添加账套的主键
                AccountKeyRow.SetTable(t);
                // The login binding receives AccountKeyRow, the same builder that AddAppForm fills
                // with default column values afterwards.
                GetInitConfig().SetLoginBinding(AccountKeyRow);
            }
            else
            {
                // No table is created on this path, so the account table must already be in the
                // init config.
                t = GetInitConfig().GetAccountTable();
            }

            var f1 = CreateForm(c, t, sb);
            f1.SearchFilter = t.SNO;
            if (isUser)
            {
                GetInitConfig().SetMainForm(f1);
                AddAppForm(c, t, f1, sb);
            }
            else
            {
                f1.Name = c.TitleCaseAlias + ResourceKeys.账户应用表单();
                // The key is rebuilt from the new name, so the form key follows the renamed form
                // rather than the one CreateForm produced.
                f1.SNO = KeyMigrator.BuildInitKey(InitSnoKey.SysForm, new string[] { f1.Name });
                c.SummaryForm = f1;
                AddRefForm(c, t, f1, sb);
            }

            // HTML is built last, after AddAppForm or AddRefForm has added all fields and the
            // layout.
            this.BuildFormHtml(f1);

        }
        /// <summary>
        /// Adds fields to a reference form over the existing account table and keeps only the
        /// columns that belong to model c. defaultTableKey and newTableKey are built the same way
        /// as the per-step key and value column names in AddAppForm. For a model whose
        /// TitleCaseAlias is "Crm", the loop matches the prefix-plus-"Crm" key column and the
        /// column built from "Crm" plus the account-key suffix. Columns of other steps get no
        /// field.
        /// </summary>
        void AddRefForm(GenerateModel c, SysSetTable t, SysSetForm f1, StringBuilder sb)
        {
            var defaultDataList = new datalistAttr();
            FitLayoutDesignModel layout = CreateDesignDocument();
            int rowIndex = 0;
            // Row 0 is an empty leading field. Every later call takes the next index through
            // rowIndex++, so the order of the calls is the order of the rows.
            this.CreateEmptyFormField(c, t, f1, rowIndex++, sb);
            string defaultTableKey = ResourceKeys.AccountKeyPrefix() + c.TitleCaseAlias;
            string newTableKey = this.BuildColumnName(c.TitleCaseAlias + ResourceKeys.账套主键(), false);

            foreach (SysSetColumn column in t.ColumnList)
            {
                string columnName = column.Name;
                if (columnName == ResourceKeys.AccountNameColumn())
                {
                    this.AddFormFieldFromColumn(c, f1, t, column, true, true, rowIndex++, layout, defaultDataList, true, sb);
                    this.CreateNullFormField(c, t, f1, rowIndex++, sb);
                }
                else if (columnName == ResourceKeys.AccountInfoColumn())
                {
                    this.AddFormFieldFromColumn(c, f1, t, column, false, false, rowIndex++, layout, defaultDataList, false, sb);
                    this.CreateNullFormField(c, t, f1, rowIndex++, sb);
                }
                else if (columnName == defaultTableKey)
                {
                    // The account-set picker uses the column's own RefSno as its list source. The
                    // field is renamed so that its Name and TaSNO match the plain account-set
                    // caption that AddAppForm uses.
                    SysSetFormField appTableId = this.CreatePickListField(c, t, column, f1, rowIndex++, false, false, column.RefSno, sb);
                    appTableId.Name = ResourceKeys.AccountSetField();
                    appTableId.TaSNO = ResourceKeys.AccountSetField();
                    this.RegisterFormDesign(f1, layout, t, column.Name, ResourceKeys.AccountSetField(), ResourceKeys.PickListControl(), column.RefSno, column, defaultDataList, appTableId.SNO);
                    // The binding is applied through GetDesignContext right after
                    // RegisterFormDesign, matching the single-step binding in AddAppForm.
                    GetDesignContext(layout).Binding.SetBindingValue(ResourceKeys.BindingKey(), ResourceKeys.BindingValue(), true);
                }
                else if (columnName == newTableKey)
                {
                    // The value picker lists from the model's own LookupList instead of from the
                    // column's RefSno.
                    string lookupNo = c.LookupList.SNO;
                    SysSetFormField keyField = this.CreatePickListField(c, t, column, f1, rowIndex++, false, false, lookupNo, sb);
                    keyField.Name = ResourceKeys.AccountField();
                    keyField.TaSNO = ResourceKeys.AccountField();
                    this.RegisterFormDesign(f1, layout, t, column.Name, ResourceKeys.AccountField(), ResourceKeys.PickListControl(), lookupNo, column, defaultDataList, keyField.SNO);
                }
                else if (columnName == ResourceKeys.OptionColumn())
                {
                    // The option column is stored as a text-area field, while its layout entry
                    // uses SelectControl with an empty list source.
                    SysSetFormField optionField = this.CreateTextAreaField(c, t, column, f1, rowIndex++, false, false, sb);
                    this.RegisterFormDesign(f1, layout, t, column.Name, column.Alias, ResourceKeys.SelectControl(), ResourceKeys.Empty(), column, defaultDataList, optionField.SNO);
                    this.CreateNullFormField(c, t, f1, rowIndex++, sb);
                }
            }
            // Scripts are attached only when IsNewAccountType is off. The load script is built
            // with isSingle set to true, so every step's label uses the unqualified account field
            // name.
            if (!AppEnvironment.IsNewAccountType)
            {
                f1.QueryScript = BuildSwitchScript(c, t, f1, defaultTableKey, sb);
                f1.SubSetLoadScript = BuildLoadScript(c, t, f1, true, sb);
            }
            // AccountKeyColumn is the primary key column that AddAppForm stores in the init
            // config. It is added form-only, after all the visible fields.
            SysSetColumn tableKeyColumn = GetInitConfig().AccountKeyColumn;
            this.AddFormColumnOnly(c, f1, t, AccountKeyRow, tableKeyColumn, rowIndex++, layout, defaultDataList, sb);
            CreateNullSubFormField(c, t, f1, rowIndex++, sb);
            this.CreateOnlineDesign(layout, f1, defaultDataList, sb);
        }

        /// <summary>
        /// Compiles a ZmScript with one TableNode per init step. Each TableNode is disabled with
        /// count 0, its key node pairs the step's account-set key column with its account key
        /// column on the table variable, and its item writes the step's field caption. The tables
        /// are chained through Child in InitSteps order, and only the head is added to the catalog:
        /// for steps A and B, the catalog holds table A, whose Child is table B.
        /// </summary>
        string BuildLoadScript(GenerateModel c, SysSetTable t, SysSetForm f1, bool isSingle, StringBuilder sb)
        {
            TypeRegistry registry = new TypeRegistry();
            ItemCatalog catalog = new ItemCatalog();
            registry.SetItems(catalog.FieldSets);
            registry.AddBaseImports();
            // tableVariable is the name the registry returns for table t. Every PairStringNode
            // below refers to its column through it.
            string tableVariable = registry.AddType(ResourceKeys.TableVariable(), t.Name, ResourceKeys.Empty(), ResourceKeys.Empty());
            TableNode first = null;
            TableNode last = null;
            foreach (GenerateModel step in GetInitConfig().InitSteps)
            {
                string keyColumn = ResourceKeys.AccountKeyPrefix() + step.TitleCaseAlias;
                string idColumn = this.BuildColumnName(step.TitleCaseAlias + ResourceKeys.账套主键(), false);
                TableNode table = FlowModelRegister._CreateShape(ResourceKeys.TableNodeType(), registry) as TableNode;
                table.Count(0);
                table.IsEnabled(false);
                KeyValueSpec pair = FlowModelRegister._CreateShape(ResourceKeys.KeyValueNodeType(), registry) as KeyValueSpec;
                pair.Label = ResourceKeys.KeyValueLabel();
                DictionaryTypeSpec keyDictionary = FlowModelRegister._CreateShape(ResourceKeys.DictionaryNodeType(), registry) as DictionaryTypeSpec;
                keyDictionary.Label = ResourceKeys.DictionaryLabel();
                PairStringNode keyNode = FlowModelRegister._CreateShape(ResourceKeys.PairNodeType(), registry) as PairStringNode;
                keyNode.FirstValue = keyColumn;
                keyNode.SecondValue = tableVariable;
                keyDictionary.KeyType = keyNode;
                LiteralBlock keyLiteral = FlowModelRegister._CreateShape(ResourceKeys.LiteralNodeType(), registry) as LiteralBlock;
                keyLiteral.SetValue(ResourceKeys.LiteralValue());
                keyDictionary.ValueType = keyLiteral;
                pair.KeyType = keyDictionary;
                PairStringNode idNode = FlowModelRegister._CreateShape(ResourceKeys.PairNodeType(), registry) as PairStringNode;
                idNode.FirstValue = idColumn;
                idNode.SecondValue = tableVariable;
                // KeyType 2 wraps the id column in a PrefixNode. Any other KeyType uses a
                // dictionary keyed by the id column, holding the same literal value as the key
                // side. The same KeyType test in AddAppForm decides whether the primary key gets a
                // run key.
                if (GetInitConfig().KeyType == 2)
                {
                    PrefixNode prefix = FlowModelRegister._CreateShape(ResourceKeys.PrefixNodeType(), registry) as PrefixNode;
                    prefix.SetOperand(idNode);
                    pair.ValueType = prefix;
                }
                else
                {
                    DictionaryTypeSpec valueDictionary = FlowModelRegister._CreateShape(ResourceKeys.DictionaryNodeType(), registry) as DictionaryTypeSpec;
                    valueDictionary.Label = ResourceKeys.ValueDictionaryLabel();
                    valueDictionary.KeyType = idNode;
                    LiteralBlock valueLiteral = FlowModelRegister._CreateShape(ResourceKeys.LiteralNodeType(), registry) as LiteralBlock;
                    valueLiteral.SetValue(ResourceKeys.LiteralValue());
                    valueDictionary.ValueType = valueLiteral;
                    pair.ValueType = valueDictionary;
                }
                table.KeyNode(pair);
                ContainerStep container = FlowModelRegister._CreateShape(ResourceKeys.ContainerNodeType(), registry) as ContainerStep;
                container.SetName(ResourceKeys.ContainerName());
                OutputWriter output = FlowModelRegister._CreateShape(ResourceKeys.OutputNodeType(), registry) as OutputWriter;
                output.SetName(ResourceKeys.OutputName());
                TextValueNode2 text = FlowModelRegister._CreateShape(ResourceKeys.TextNodeType(), registry) as TextValueNode2;
                // With a single step the caption is the plain account field name. Otherwise
                // step.QualifyName adds the step to it, matching the captions that AddAppForm
                // gives the value columns.
                string fieldName = isSingle ? ResourceKeys.AccountField() : step.QualifyName(ResourceKeys.AccountField());
                text.SetText(fieldName + ResourceKeys.FieldTextSuffix());
                output.SetChild(text);
                container.SetBody(output);
                table.ItemNode(container);
                // first holds the head of the chain and last holds the tail, so each new table is
                // linked directly after the previous one.
                if (first == null)
                {
                    first = table;
                }
                else
                {
                    last.Child = table;
                }
                last = table;
            }
            catalog.Entries.Add(first);
            return ColumnFlowFactory.GenerateScriptForLanguage(catalog, GetInitConfig().GetSysGlobal(), LanguageType.ZmScript);
        }

        /// <summary>
        /// Compiles a ZmScript chain of ReferenceNode2 items on the table variable. The head names
        /// currentKey with LiteralValue, and each step whose key column differs from currentKey
        /// follows with OtherLiteralValue, in InitSteps order. With steps A, B and C and currentKey
        /// equal to the prefix plus B, the chain is B(LiteralValue), then A(Other), then C(Other).
        /// With an empty currentKey, the head names an empty key and all three steps follow.
        /// </summary>
        string BuildSwitchScript(GenerateModel c, SysSetTable t, SysSetForm f1, string currentKey, StringBuilder sb)
        {
            TypeRegistry registry = new TypeRegistry();
            ItemCatalog catalog = new ItemCatalog();
            registry.SetItems(catalog.FieldSets);
            registry.AddBaseImports();
            string tableVariable = registry.AddType(ResourceKeys.TableVariable(), t.Name, ResourceKeys.Empty(), ResourceKeys.Empty());
            ReferenceNode2 head = FlowModelRegister._CreateShape(ResourceKeys.ReferenceNodeType(), registry) as ReferenceNode2;
            head.Name2 = currentKey;
            head.Alias = tableVariable;
            LiteralBlock headValue = FlowModelRegister._CreateShape(ResourceKeys.LiteralNodeType(), registry) as LiteralBlock;
            headValue.SetValue(ResourceKeys.LiteralValue());
            head.Target = headValue;
            ReferenceNode2 last = head;
            foreach (GenerateModel step in GetInitConfig().InitSteps)
            {
                string keyColumn = ResourceKeys.AccountKeyPrefix() + step.TitleCaseAlias;
                // Skipping the current key keeps it from appearing twice, once as the head and
                // once in the chain.
                if (currentKey != keyColumn)
                {
                    ReferenceNode2 reference = FlowModelRegister._CreateShape(ResourceKeys.ReferenceNodeType(), registry) as ReferenceNode2;
                    reference.Name2 = keyColumn;
                    reference.Alias = tableVariable;
                    LiteralBlock value = FlowModelRegister._CreateShape(ResourceKeys.LiteralNodeType(), registry) as LiteralBlock;
                    value.SetValue(ResourceKeys.OtherLiteralValue());
                    reference.Target = value;
                    last.Child = reference;
                    last = reference;
                }
            }
            catalog.Entries.Add(head);
            return ColumnFlowFactory.GenerateScriptForLanguage(catalog, GetInitConfig().GetSysGlobal(), LanguageType.ZmScript);
        }

        /// <summary>
        /// Defines the account table's columns and the main form's fields, and records a default
        /// value for each column in AccountKeyRow. The primary key column comes first and is stored
        /// as AccountKeyColumn for AddRefForm. With the older account type, each init step adds a
        /// key column, an optional pick-list column and an account value column, and records their
        /// SNOs on step.Setting. Two flag columns, the remark, create-time and option columns
        /// follow, and the primary key closes the layout as a form-only field.
        /// </summary>
        void AddAppForm(GenerateModel c, SysSetTable t, SysSetForm f1, StringBuilder sb)
        {
            var defaultDataList = new datalistAttr();
            FitLayoutDesignModel layout = CreateDesignDocument();
            SysSetColumn tableKeyColumn = CreatePrimaryKeyColumn(t, AccountKeyRow, ResourceKeys.AccountPrimaryKey(), ResourceKeys.PrimaryKeyCaption(), false);
            string newTableKey = KeyMigrator.BuildRunKey(RunSnoKey.SALC, new string[] { ResourceKeys.AccountRunKey() });
            if (GetInitConfig().KeyType == 2)
            {
                // With KeyType 2 the run key becomes both the primary key column's value and the
                // row's own key value. Other key types leave AccountKeyRow without a preset key.
                AccountKeyRow.SetValue(tableKeyColumn.Name, newTableKey);
                AccountKeyRow.SetValue(newTableKey);
            }
            GetInitConfig().AccountKeyColumn = tableKeyColumn;
            int rowIndex = 0;
            this.CreateEmptyFormField(c, t, f1, rowIndex++, sb);
            this.AddFormColumnField(c, f1, t, AccountKeyRow, ResourceKeys.AccountNameColumn(), ResourceKeys.Account套(), 50, false, true, true, rowIndex++, layout, defaultDataList, sb);
            AccountKeyRow.SetValue(ResourceKeys.AccountNameColumn(), ResourceKeys.DefaultAccountValue());
            this.CreateNullFormField(c, t, f1, rowIndex++, sb);
            this.AddFormColumnFieldWithDisplay(c, f1, t, AccountKeyRow, ResourceKeys.AccountInfoColumn(), ResourceKeys.AccountInfoCaption(), 50, false, false, false, rowIndex++, layout, defaultDataList, false, sb);
            AccountKeyRow.SetValue(ResourceKeys.AccountInfoColumn(), ResourceKeys.DefaultAccountValue());
            this.CreateNullFormField(c, t, f1, rowIndex++, sb);
            if (!AppEnvironment.IsNewAccountType)
            {
                // isSingle is true only when there is exactly one step. It selects plain captions
                // instead of step-qualified ones and changes how the pickers are bound.
                bool isSingle = GetInitConfig().InitSteps.Count == 1;
                string currentKey = ResourceKeys.Empty();
                foreach (GenerateModel step in GetInitConfig().InitSteps)
                {
                    SysSetColumn keyColumn = this.CreateColumnWithFormField(c, f1, t, AccountKeyRow, ResourceKeys.AccountKeyPrefix() + step.TitleCaseAlias, isSingle ? ResourceKeys.AccountSetField() : step.QualifyName(ResourceKeys.AccountSetField()), ResourceKeys.NameValuesType(), true, false, false, rowIndex++, layout, false, defaultDataList, sb, false);
                    if (step.IsActive)
                    {
                        // currentKey ends as the key column of the last active step, or stays
                        // empty when no step is active. It becomes the head of the switch script.
                        currentKey = keyColumn.Name;
                    }
                    this.CreateNullFormField(c, t, f1, rowIndex++, sb);
                    // Each step's account-set key defaults to 1 in the inserted row.
                    AccountKeyRow.SetValue(ResourceKeys.AccountKeyPrefix() + step.TitleCaseAlias, 1);
                    // The path of the key field just added is read from defaultDataList here. With
                    // several steps, it is the binding source for this step's pick-list and value
                    // pickers.
                    string accountPickPathName = GetLastDataProcessAttr(defaultDataList).pathValue;
                    if (isSingle)
                    {
                        GetDesignContext(layout).Binding.SetBindingValue(ResourceKeys.BindingKey(), ResourceKeys.BindingValue(), true);
                    }
                    bool hasPickList = false;
                    string pickListPathName = ResourceKeys.Empty();
                    // A pick-list column named step.Name is added only for an inactive step that
                    // has a PickList. hasPickList then lets the value column list from
                    // SummaryPickList instead of LookupList.
                    if (step.PickList != null && !step.IsActive)
                    {
                        hasPickList = true;
                        this.CreateOptionalColumnWithFormField(c, f1, t, AccountKeyRow, step.Name, step.QualifyName(ResourceKeys.PickListField()), step.PickList.SNO, true, false, true, rowIndex++, layout, true, defaultDataList, sb, true, true);
                        pickListPathName = GetLastDataProcessAttr(defaultDataList).pathValue;
                        if (!isSingle)
                        {
                            GetDesignContext(layout).Binding.SetBinding(accountPickPathName, ResourceKeys.LiteralValue());
                        }
                        AccountKeyRow.AddParameter(step.Name);
                        this.CreateNullFormField(c, t, f1, rowIndex++, sb);
                    }
                    string lookupNo = step.LookupList.SNO;
                    if (hasPickList && step.SummaryPickList != null)
                    {
                        lookupNo = step.SummaryPickList.SNO;
                    }
                    string caption = isSingle ? ResourceKeys.AccountField() : step.QualifyName(ResourceKeys.AccountField());
                    SysSetColumn valueColumn = this.CreateOptionalColumnWithFormField(c, f1, t, AccountKeyRow, step.TitleCaseAlias + ResourceKeys.账套主键(), caption, lookupNo, true, false, true, rowIndex++, layout, true, defaultDataList, sb, false, true);
                    // The parameter is the value column's base name plus GetKeyName(), while the
                    // pick-list parameter above uses step.Name unchanged.
                    AccountKeyRow.AddParameter(step.TitleCaseAlias + ResourceKeys.账套主键() + GetKeyName());
                    FitCellDesignModel cell = GetDesignContext(layout);
                    if (!isSingle)
                    {
                        cell.Binding.SetBinding(accountPickPathName, ResourceKeys.LiteralValue());
                    }
                    if (hasPickList && step.SummaryPickList != null)
                    {
                        // The extra attributes wrap the pick-list field's path, which exists only
                        // when hasPickList is true and SummaryPickList is set.
                        GetFormDesignFromContext(cell).ExtraAttributes = ResourceKeys.ExtraAttributePrefix() + pickListPathName + ResourceKeys.ExtraAttributeSuffix();
                    }
                    this.CreateNullFormField(c, t, f1, rowIndex++, sb);
                    // The step's setting records weight 1, the key column SNO as zone and the
                    // value column SNO as region.
                    step.Setting.SetWeight(1);
                    step.Setting.SetZone(keyColumn.SNO);
                    step.Setting.SetRegion(valueColumn.SNO);
                }
                // The scripts are built after the loop so that currentKey holds its final value.
                f1.QueryScript = BuildSwitchScript(c, t, f1, currentKey, sb);
                f1.SubSetLoadScript = BuildLoadScript(c, t, f1, isSingle, sb);
            }
            this.CreateColumnWithFormField(c, f1, t, AccountKeyRow, ResourceKeys.FlagColumn1(), ResourceKeys.FlagCaption1(), ResourceKeys.NameValuesType(), true, false, true, rowIndex++, layout, false, defaultDataList, sb, true);
            AccountKeyRow.SetValue(ResourceKeys.FlagColumn1(), 0);
            this.CreateColumnWithFormField(c, f1, t, AccountKeyRow, ResourceKeys.FlagColumn2(), ResourceKeys.FlagCaption2(), ResourceKeys.NameValuesType(), true, false, true, rowIndex++, layout, false, defaultDataList, sb, true);
            AccountKeyRow.SetValue(ResourceKeys.FlagColumn2(), 0);
            // The remark and create-time columns are added to the table and the row without a form
            // field, so rowIndex does not advance for them.
            this.CreateVarcharColumn(t, AccountKeyRow, ResourceKeys.RemarkColumn(), ResourceKeys.RemarkCaption(), 300, true);
            AccountKeyRow.SetValue(ResourceKeys.RemarkColumn(), ResourceKeys.Empty());
            CreateDateTimeColumn(t, AccountKeyRow, ResourceKeys.CreateTimeColumn(), ResourceKeys.CreateTimeCaption(), true);
            AccountKeyRow.SetValue(ResourceKeys.CreateTimeColumn(), ResourceKeys.CreateTimeDefault());
            AddFormSelectField(c, f1, t, AccountKeyRow, ResourceKeys.OptionColumn(), ResourceKeys.OptionCaption(), 1024, true, false, false, rowIndex++, layout, defaultDataList, sb);
            AccountKeyRow.SetValue(ResourceKeys.OptionColumn(), ResourceKeys.OptionCaption());
            this.AddFormColumnOnly(c, f1, t, AccountKeyRow, tableKeyColumn, rowIndex++, layout, defaultDataList, sb);
            CreateNullSubFormField(c, t, f1, rowIndex++, sb);
            this.CreateOnlineDesign(layout, f1, defaultDataList, sb);
        }

        /// <summary>
        /// Insert-row builder shared by InitAccount, which binds it to the table and hands it to
        /// the login binding, and AddAppForm, which fills it with default values column by column.
        /// </summary>
        internal InsertSqlBuilder AccountKeyRow = new InsertSqlBuilder();
    }
}
