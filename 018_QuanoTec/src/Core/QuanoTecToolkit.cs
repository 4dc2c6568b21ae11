/*
 * Generates the configuration records behind generated pages: a table with its columns, a form
 * with its fields, a free controller with a page, and the INSERT statement that seeds a row.
 * InsertSqlBuilder collects literal values and parameter names per column and renders them as one
 * INSERT for a chosen database type. ChildTableBuilder and TablePageBuilder each own one
 * InsertSqlBuilder: they bind it to the table they create, publish it on GenerateModel or the init
 * config, and pass it to every column helper. FreePageBuilder builds a controller and its page,
 * and TranslationWriter writes keyed script snippets. GenerationContext only holds the six objects
 * one generation step works with.
 */
using QuanoTec.AppTools;
using QuanoTec.Design;
using Core2;

namespace Core
{
    /// <summary>
    /// Accumulates INSERT content for one table: Values maps a column to its ready-made SQL text,
    /// and Parameters lists columns whose value is a provider placeholder. Call SetTable before
    /// BuildInsertSql, which reads Table.Name and throws NullReferenceException while Table is
    /// null.
    /// </summary>
    internal class InsertSqlBuilder
    {
        private QuanoTec.Sys.Model.SysSetTable table;
        internal QuanoTec.Sys.Model.SysSetTable Table
        {
            get { return table; }
            set { this.table = value; }
        }
        private string tableName;
        internal string TableName
        {
            get { return tableName; }
            set { this.tableName = value; }
        }

        internal System.Collections.Generic.List<string> Columns = new System.Collections.Generic.List<string>();
        internal void AddColumn(string column)
        {
            Columns.Add(column);
        }
        /// <summary>
        /// Each name here becomes both a column and a placeholder value in BuildInsertSql.
        /// </summary>
        internal System.Collections.Generic.List<string> Parameters = new System.Collections.Generic.List<string>();
        internal void SetTableName(string name)
        {
            TableName = name;
        }
        /// <summary>
        /// 需要设置值的列
        /// </summary>
        internal System.Collections.Generic.Dictionary<string, string> Values = new System.Collections.Generic.Dictionary<string, string>();

        /// <summary>
        /// A single value kept apart from Values and never written into the SQL; SetValue(object)
        /// stores it and GetValue returns it.
        /// </summary>
        private object storedValue;

        internal void SetTable(QuanoTec.Sys.Model.SysSetTable value)
        {
            Table = value;
        }
        /// <summary>
        /// The value is wrapped between two copies of the ResourceKeys.aiyr() text. Values.Add
        /// throws ArgumentException if the column is already present, so across SetValue(string),
        /// SetValue(int) and SetNull each column can be set only once.
        /// </summary>
        internal void SetValue(string column, string value)
        {
            Values.Add(column, ResourceKeys.aiyr() + value + ResourceKeys.aiyr());
        }
        /// <summary>
        /// Stores the ResourceKeys.ahwp() text as the column's value, with no wrapping.
        /// </summary>
        internal void SetNull(string column)
        {
            Values.Add(column, ResourceKeys.ahwp());
        }
        /// <summary>
        /// Stored unwrapped as its decimal text, so 7200 becomes 7200 in the statement.
        /// </summary>
        internal void SetValue(string column, int value)
        {
            Values.Add(column, value.ToString());
        }
        internal void AddParameter(string name)
        {
            Parameters.Add(name);
        }
        internal object GetValue()
        {
            return StoredValue;
        }
        /// <summary>
        /// Builds the statement as: the aswb() text plus the converted table name, then the column
        /// names joined with aixa() between aiwz() and aixb(), then the values joined the same way
        /// after ayqr(), then an optional suffix. Values entries come first and Parameters entries
        /// follow.
        /// </summary>
        internal string BuildInsertSql(QuanoTec.Sys.Model.DatabaseType dbType, bool returnId)
        {
            System.Text.StringBuilder sql = new System.Text.StringBuilder();
            // The provider for dbType supplies the parameter tag character and the SQL that
            // returns the inserted id.
            com.jalvanix.ixritec.appcom.common.db.BaseProvider provider = QuanoTec.Framework.ETL.ProviderFactory.GetSyntaxProvider(dbType);
            sql.Append(ResourceKeys.aswb() + com.jalvanix.ixritec.appcom.common.util.StringUtil.camelCaseToUnderScore(Table.Name));
            System.Collections.Generic.List<string> columnNames = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<string> columnValues = new System.Collections.Generic.List<string>();
            // Names and values are added in the same pass, so position i in columnNames and
            // columnValues always refers to the same column.
            foreach (string key in Values.Keys)
            {
                columnNames.Add(com.jalvanix.ixritec.appcom.common.util.StringUtil.camelCaseToUnderScore(key));
                columnValues.Add(Values[key]);
            }
            // Column names pass through camelCaseToUnderScore, but the placeholder keeps the raw
            // name: with Values {a, b} and Parameters {p}, both lists hold three entries, and the
            // third value is the provider tag followed by p.
            foreach (string name in Parameters)
            {
                columnNames.Add(com.jalvanix.ixritec.appcom.common.util.StringUtil.camelCaseToUnderScore(name));
                columnValues.Add(provider.GetParameterTag().ToString() + name);
            }
            sql.Append(ResourceKeys.aiwz() + string.Join(ResourceKeys.aixa(), columnNames) + ResourceKeys.aixb());
            // When returnId is true the provider's SqlGetInsertIncreaseId() text is appended after
            // the values; otherwise ResourceKeys.ahpr() is.
            sql.Append(ResourceKeys.ayqr() + string.Join(ResourceKeys.aixa(), columnValues) + ResourceKeys.aixb() + (returnId ? provider.SqlGetInsertIncreaseId() : ResourceKeys.ahpr()));
            return sql.ToString();
        }
        /// <summary>
        /// Unlike the column setters, this overwrites the earlier value and never throws when
        /// called again.
        /// </summary>
        internal void SetValue(object value)
        {
            StoredValue = value;
        }
        private object StoredValue
        {
            get { return this.storedValue; }
            set { this.storedValue = value; }
        }
    }
}

namespace CodeGeneration
{
    /// <summary>
    /// Generates a child table, its form and the INSERT content for it, and publishes all three on
    /// GenerateModel.
    /// </summary>
    internal class ChildTableBuilder : Core.SysSetupBuilder
    {
        /// <summary>
        /// One builder per instance; Values rejects repeated columns, so a second run on the same
        /// instance can throw if a helper sets values again.
        /// </summary>
        internal Core.InsertSqlBuilder SqlBuilder = new Core.InsertSqlBuilder();

        /// <summary>
        /// 生成
        /// </summary>
        internal void GenerateChildTable(GenerateModel cc, System.Text.StringBuilder sbMessage)
        {
            // The table name is cc.TitleCaseAlias followed by the bmyu() text, and its alias is
            // cc.QualifyName applied to bmyv().
            QuanoTec.Sys.Model.SysSetTable opt = CreateTable(cc, cc.TitleCaseAlias + ResourceKeys.bmyu(), sbMessage);
            opt.Alias = cc.QualifyName(ResourceKeys.bmyv());
            cc.ExportTable = opt;
            // The builder is bound to the table before it is handed to cc.ExportItems, so whoever
            // reads ExportItems later gets a builder whose Table is already set.
            this.SqlBuilder.SetTable(opt);
            cc.ExportItems = this.SqlBuilder;
            QuanoTec.Sys.Model.SysSetForm formOpt = Core.SysSetupBuilder.CreateForm(cc, opt, sbMessage);
            formOpt.SearchFilter = opt.SerialNo;
            cc.ImportForm = formOpt;
            // Fields have to exist on the form before BuildFormHtml renders it.
            AddColumns(cc, opt, formOpt, sbMessage);
            BuildFormHtml(formOpt);
        }
        /// <summary>
        /// Adds fields in display order, each separated by a null field, and finishes with the key
        /// column and a sub-form field before the online design is built.
        /// </summary>
        private void AddColumns(GenerateModel cc, QuanoTec.Sys.Model.SysSetTable table, QuanoTec.Sys.Model.SysSetForm form, System.Text.StringBuilder sbMessage)
        {
            datalistAttr dataList = new datalistAttr();
            AndroidWriting.FitLayoutDesignModel design = CreateDesignDocument();
            // The key column is created first so it can be published on cc.ImportColumn, but it is
            // placed on the form last through AddFormColumnOnly.
            QuanoTec.Sys.Model.SysSetColumn colKey = CreateIdColumn(table, this.SqlBuilder, ResourceKeys.ajyg());
            cc.ImportColumn = colKey;
            // Order numbers are assigned by post-increment: empty 0, column 1, null 2, column 3,
            // null 4, column 5, null 6, null 7, key 8, sub-form 9.
            int idxOrderNo = 0;

            //增加标签
            CreateEmptyFormField(cc, table, form, idxOrderNo++, sbMessage);

            //增加列
            AddFormColumnField(cc, form, table, this.SqlBuilder, ResourceKeys.bmyw(), ResourceKeys.ajyh(), 50, false, true, true, idxOrderNo++, design, dataList, sbMessage);

            CreateNullFormField(cc, table, form, idxOrderNo++, sbMessage);
            AddFormColumnField(cc, form, table, this.SqlBuilder, ResourceKeys.bmyx(), ResourceKeys.bmyy(), 50, false, true, true, idxOrderNo++, design, dataList, sbMessage);

            CreateNullFormField(cc, table, form, idxOrderNo++, sbMessage);
            AddFormColumnField(cc, form, table, this.SqlBuilder, ResourceKeys.bmyu(), ResourceKeys.bmyv(), 50, false, true, true, idxOrderNo++, design, dataList, sbMessage);

            CreateNullFormField(cc, table, form, idxOrderNo++, sbMessage);
            // Takes no order index, so it consumes no number between the null fields at 6 and 7.
            AddFormKeyColumn(cc, table, this.SqlBuilder, form, sbMessage);
            CreateNullFormField(cc, table, form, idxOrderNo++, sbMessage);
            AddFormColumnOnly(cc, form, table, this.SqlBuilder, colKey, idxOrderNo++, design, dataList, sbMessage);//主键列

            CreateNullSubFormField(cc, table, form, idxOrderNo++, sbMessage);
            // Runs last, once design and dataList hold every field added above.
            CreateOnlineDesign(design, form, dataList, sbMessage);
        }
    }
}

namespace Core
{
    /// <summary>
    /// Writes the fixed script snippets that accompany a generated translation controller.
    /// </summary>
    internal class TranslationWriter
    {
        #region 方法

        /// <summary>
        /// Collects snippets in ht keyed by ResourceKeys texts, adds table-dependent ones only when
        /// a channel table is found, passes the gathered namespaces to cs1.ParseImports, and then
        /// writes every snippet whose key is not already in sbLocalVue.
        /// </summary>
        internal static void WriteTranslations(QuanoTec.Sys.GenCode.UiTransWriter cs1, QuanoTec.Sys.Model.SysGlobal global, DataAccess2.SystemDataCache biz, QuanoTec.Sys.Model.SysFreeController c, DallaRen.Expressions.CompilationUnit cu, System.Collections.Generic.List<string> sbLocalVue, PageViewModel dataMacthInfo)
        {
            //加入表字段属性
            System.Collections.Generic.Dictionary<string, string> ht = new System.Collections.Generic.Dictionary<string, string>();
            string imports = ResourceKeys.ahpr();
            System.Collections.Generic.List<string> figDataf = new System.Collections.Generic.List<string>();
            System.Text.StringBuilder m1 = new System.Text.StringBuilder();
            QuanoTec.Sys.Model.SysSetTable t1 = null;
            System.Text.StringBuilder mOut1 = new System.Text.StringBuilder();
            // The lookup runs only when IsEnabled4 is set and uses the serial number from
            // global.GetChannel(); otherwise t1 stays null. Lookup messages go to mOut1.
            if (global.IsEnabled4)
            {
                new DataAccess2.SysSetTableDal().SelectBySNO(new QuanoTec.Sys.Model.SysSetTable() { SerialNo = global.GetChannel() }, out t1, ref mOut1);
            }
            // With a table, ht ends up with seven entries (ayqb, ayqg, ayqi, ayqk, ayqm, ayqo,
            // ayqq); without one, with four. Dictionary.Add throws if two keys produce the same
            // text.
            if (t1 != null)
            {
                m1.Append(ResourceKeys.aypz() + t1.Name + ResourceKeys.ayqa());
                ht.Add(ResourceKeys.ayqb(), m1.ToString());
                BasicScriptBuilder.AddBasicTableNamespaces(figDataf, biz, t1);
            }

            // The ayqg snippet always has its first, third and last lines; the second and fourth
            // appear only when a table was found.
            m1 = new System.Text.StringBuilder();
            m1.AppendLine(ResourceKeys.ayqc());
            if (t1 != null)
            {
                m1.AppendLine(ResourceKeys.ayqd());
            }
            m1.AppendLine(ResourceKeys.ayqe());
            if (t1 != null)
            {
                m1.AppendLine(ResourceKeys.ayqf());
            }
            m1.AppendLine(ResourceKeys.axzi());
            ht.Add(ResourceKeys.ayqg(), m1.ToString());

            if (t1 != null)
            {
                m1 = new System.Text.StringBuilder();
                m1.AppendLine(ResourceKeys.ayqh());
                ht.Add(ResourceKeys.ayqi(), m1.ToString());

                m1 = new System.Text.StringBuilder();
                m1.AppendLine(ResourceKeys.ayqj());
                ht.Add(ResourceKeys.ayqk(), m1.ToString());
            }

            m1 = new System.Text.StringBuilder();
            m1.AppendLine(ResourceKeys.ayql());
            ht.Add(ResourceKeys.ayqm(), m1.ToString());

            m1 = new System.Text.StringBuilder();
            m1.AppendLine(ResourceKeys.ayqn());
            ht.Add(ResourceKeys.ayqo(), m1.ToString());

            m1 = new System.Text.StringBuilder();
            m1.AppendLine(ResourceKeys.ayqp());
            ht.Add(ResourceKeys.ayqq(), m1.ToString());

            // figDataf is filled only inside the found-table branch, so without a table no
            // namespaces reach ParseImports.
            imports = string.Join(ResourceKeys.axpa(), figDataf);

            cs1.ParseImports(imports);

            // Keys already listed in sbLocalVue are skipped; each snippet that is written is
            // preceded by an empty line from WriteLine.
            foreach (string str in ht.Keys)
            {
                if (!sbLocalVue.Contains(str))
                {
                    cs1.WriteLine();
                    cs1.WriteString(ht[str]);
                }
            }
        }

        #endregion

    }
}

namespace CodeGeneration
{
    /// <summary>
    /// Holds the pick list, init config, model, table, form and message buffer that one generation
    /// step shares.
    /// </summary>
    internal class GenerationContext : Core.ScriptHelper
    {
        private QuanoTec.Sys.Model.SysPickList pickList;
        /// <summary>
        /// Sets all six properties in one call; nothing is validated, so null arguments are stored
        /// as given.
        /// </summary>
        public void Assign(QuanoTec.Sys.Model.SysPickList pickList, QuanoTec.Tools.SoftInit.InitConfig initOption, GenerateModel gOp, QuanoTec.Sys.Model.SysSetTable opt, QuanoTec.Sys.Model.SysSetForm formOpt, System.Text.StringBuilder sbMessage)
        {
            this.PickList = pickList;
            this.InitConfig = initOption;
            this.Context = gOp;
            this.SetTable = opt;
            this.SetForm = formOpt;
            this.Output = sbMessage;
        }
        public QuanoTec.Sys.Model.SysPickList PickList
        {
            get { return this.pickList; }
            set { this.pickList = value; }
        }
        /// <summary>
        /// 配置文件
        /// </summary>
        private QuanoTec.Tools.SoftInit.InitConfig initConfig;
        /// <summary>
        /// 属性配置文件
        /// </summary>
        public QuanoTec.Tools.SoftInit.InitConfig InitConfig
        {
            get { return initConfig; }
            set { this.initConfig = value; }
        }
        private GenerateModel context;
        public GenerateModel Context
        {
            get { return context; }
            set { this.context = value; }
        }

        /// <summary>
        /// 表配置
        /// </summary>
        private QuanoTec.Sys.Model.SysSetTable setTable;
        /// <summary>
        /// 属性表配置
        /// </summary>
        public QuanoTec.Sys.Model.SysSetTable SetTable
        {
            get { return setTable; }
            set { this.setTable = value; }
        }

        private QuanoTec.Sys.Model.SysSetForm setForm;
        public QuanoTec.Sys.Model.SysSetForm SetForm
        {
            get { return setForm; }
            set { setForm = value; }
        }

        private System.Text.StringBuilder output;
        public System.Text.StringBuilder Output
        {
            get { return output; }
            set { this.output = value; }
        }
    }
}

namespace CodeGeneration
{
    /// <summary>
    /// Creates a free controller with a header script and ControllerKey, registers it on the init
    /// config, and then creates its single page.
    /// </summary>
    internal class FreePageBuilder : Core.SysSetupBuilder
    {
        /// <summary>
        /// 生成
        /// </summary>
        internal void Generate(GenerateModel cc, System.Text.StringBuilder sbMessage)
        {
            //控制器
            QuanoTec.Sys.Model.SysFreeController c = CreateFreeController(cc, ResourceKeys.anip(), sbMessage);
            c.Alias = ResourceKeys.aluk();
            // Each header line is aufj() followed by a key from the init config and a fixed
            // suffix: four log-key lines, then a cache, a temp and a full-key line.
            System.Text.StringBuilder m1 = new System.Text.StringBuilder();
            //加入工作项
            m1.AppendLine(ResourceKeys.aufj() + GetInitConfig().BuildLogKey() + ResourceKeys.bmba());
            m1.AppendLine(ResourceKeys.aufj() + GetInitConfig().BuildLogKey() + ResourceKeys.bmbb());
            m1.AppendLine(ResourceKeys.aufj() + GetInitConfig().BuildLogKey() + ResourceKeys.bmbc());
            m1.AppendLine(ResourceKeys.aufj() + GetInitConfig().BuildLogKey() + ResourceKeys.blnc());
            m1.AppendLine(ResourceKeys.aufj() + GetInitConfig().BuildCacheKey() + ResourceKeys.bmdh());
            m1.AppendLine(ResourceKeys.aufj() + GetInitConfig().BuildTempKey() + ResourceKeys.bmbg());
            // Only this line includes the model's namespace, placed between aige() and bmbh().
            m1.AppendLine(ResourceKeys.aufj() + GetInitConfig().BuildFullKey() + ResourceKeys.aige() + cc.FullNamespaceWithPackage + ResourceKeys.bmbh());
            c.SetHeaderScript(m1.ToString());

            //加入表单页面
            c.PathSpaceType = QuanoTec.Sys.Model.PathSpaceTypeEnum.Default;
            ScriptGenerator2 cx = new ScriptGenerator2();
            // The controller key is produced from the same init config that later holds the
            // controller.
            c.ControllerKey = cx.GenerateScript(this.GetInitConfig());
            // The controller is stored on the init config before GeneratePage creates the page
            // under it.
            GetInitConfig().ControllerSys = c;
            GeneratePage(cc, c, sbMessage);
        }

        #region List
        /// <summary>
        /// Replaces any existing data list on x1 with a new one holding two list items that share
        /// Format and Key and differ only in Label.
        /// </summary>
        private void FillDataList(GenerateModel cc, Models.DataListModel x1, QuanoTec.Sys.Model.SysFreeController c, QuanoTec.Sys.Model.SysFreePage p1, System.Text.StringBuilder sbMessage)
        {
            x1.DataList = new datalistAttr();
            x1.DataList.Models = new System.Collections.Generic.List<App.Codegen.ListSourceItem>();

            App.Codegen.ListSourceItem tp = new App.Codegen.ListSourceItem()
            {
                Format = ResourceKeys.ajay(),
                Key = ResourceKeys.ajbc(),
                Label = ResourceKeys.aqch()
            };
            x1.DataList.Models.Add(tp);

            tp = new App.Codegen.ListSourceItem()
            {
                Format = ResourceKeys.ajay(),
                Key = ResourceKeys.ajbc(),
                Label = ResourceKeys.bmyo()
            };
            x1.DataList.Models.Add(tp);
        }
        #endregion

        #region Select
        /// <summary>
        /// Creates the page under controller i1, fills its fixed settings, and stores the
        /// serialized list model in QueryLabel.
        /// </summary>
        internal void GeneratePage(GenerateModel cc, QuanoTec.Sys.Model.SysFreeController i1, System.Text.StringBuilder sbMessage)
        {
            //视图Select
            QuanoTec.Sys.Model.SysFreePage p1 = CreateFreePage(cc, i1, ResourceKeys.bmyp(), sbMessage);
            p1.Alias = ResourceKeys.bmyq();
            p1.PageGroupName = ResourceKeys.aiym();
            p1.LayoutName = ResourceKeys.ahpr();
            p1.ParamJson = ResourceKeys.ahpr();
            p1.QueryConditions = ResourceKeys.ahpr();
            p1.SortFields = ResourceKeys.ahpr();
            p1.DataSourcePath = ResourceKeys.ahpr();
            p1.DataSourceName = ResourceKeys.ahpr();
            p1.BindingName = ResourceKeys.ahpr();
            p1.CustomStyle = ResourceKeys.ahpr();
            p1.FreeType = 0;
            p1.TemplateName = ResourceKeys.ahpr();
            p1.TemplatePath = ResourceKeys.ahpr();
            p1.ScriptType = 5;
            p1.ViewCodeType = QuanoTec.Sys.Model.ViewCodeTypeEnum.VueServer;
            p1.DesignType = QuanoTec.Sys.Model.DesignTypeEnum.OnLine;
            p1.GenerateType = QuanoTec.Sys.Model.GenerateTypeEnum.MutiPage;
            // Reads cc.OwnerMaster.SerialNo, so OwnerMaster must not be null here.
            p1.PageCode2 = cc.OwnerMaster.SerialNo;
            p1.ExtraText = ResourceKeys.bmyr() + GetInitConfig().BuildLogKey() + ResourceKeys.bmys();
            Models.DataListModel x1 = new Models.DataListModel();
            x1.centerPart = new Containers.CenterPartModel();

            FillDataList(cc, x1, i1, p1, sbMessage);
            // Serialized only after FillDataList has run, so the JSON contains both list items.
            p1.QueryLabel = x1.ToJsonText();
            p1.OnLoadScript = ResourceKeys.bmyt();
        }
        #endregion


    }
}

namespace CodeGeneration
{
    /// <summary>
    /// Generates the center-file table, its form and the INSERT content for its seed row, and
    /// publishes them on the init config.
    /// </summary>
    internal class TablePageBuilder : Core.SysSetupBuilder
    {
        /// <summary>
        /// 生成
        /// </summary>
        internal void GenerateTable(GenerateModel cc, System.Text.StringBuilder sbMessage)
        {
            // CreateTable receives a fixed name here, unlike the child table, whose name is
            // derived from the model alias.
            QuanoTec.Sys.Model.SysSetTable opt = CreateTable(cc, ResourceKeys.bmya(), sbMessage);
            opt.Alias = ResourceKeys.bmyb();
            GetInitConfig().CenterFileTable = opt;
            this.SqlBuilder.SetTable(opt);
            // The builder is bound to the table before it is handed to SetCenterFileBinding, and
            // the values set in AddColumns come after that.
            this.GetInitConfig().SetCenterFileBinding(this.SqlBuilder);

            QuanoTec.Sys.Model.SysSetForm formOpt = Core.SysSetupBuilder.CreateForm(cc, opt, sbMessage);
            formOpt.SearchFilter = opt.SerialNo;
            GetInitConfig().CenterFileForm = formOpt;
            AddColumns(cc, opt, formOpt, sbMessage);
            BuildFormHtml(formOpt);
        }
        /// <summary>
        /// Creates each column and, where it has one, its form field, then immediately sets that
        /// column's seed value in SqlBuilder. Every column name must be set only once, because
        /// Values.Add rejects duplicates.
        /// </summary>
        private void AddColumns(GenerateModel cc, QuanoTec.Sys.Model.SysSetTable table, QuanoTec.Sys.Model.SysSetForm form, System.Text.StringBuilder sbMessage)
        {
            datalistAttr dataList = new datalistAttr();
            AndroidWriting.FitLayoutDesignModel design = CreateDesignDocument();
            QuanoTec.Sys.Model.SysSetColumn colKey = CreateIdColumn(table, this.SqlBuilder, ResourceKeys.ajyg());
            // The key column's value is a run key built from RunSnoKey.SCF and the model alias.
            string paramTag = Core.KeyMigrator.BuildRunKey(QuanoTec.AppTools.RunSnoKey.SCF, new string[] { cc.Alias });
            // The same key is stored twice: wrapped as the key column's SQL literal, and raw as
            // the builder's stored value, which GetValue returns.
            this.SqlBuilder.SetValue(colKey.Name, paramTag);
            this.SqlBuilder.SetValue(paramTag);
            GetInitConfig().CenterFileKeyColumn = colKey;
            // Fields take order numbers 0 to 22 in call order. Columns created without a form
            // field, the LOB and date-time columns, take none, so the null fields around the LOB
            // column get 8 and 9.
            int idxOrderNo = 0;
            //增加标签
            this.CreateEmptyFormField(cc, table, form, idxOrderNo++, sbMessage);
            //增加列
            this.CreateColumnWithFormField(cc, form, table, this.SqlBuilder, ResourceKeys.akrl(), ResourceKeys.bmyc(), ResourceKeys.bbgt(), false, false, true, idxOrderNo++, design, false, dataList, sbMessage, true);
            // The int overload writes 1 unwrapped; 7200 and 0 below work the same way.
            this.SqlBuilder.SetValue(ResourceKeys.akrl(), 1);

            this.CreateNullFormField(cc, table, form, idxOrderNo++, sbMessage);
            this.AddFormColumnField(cc, form, table, this.SqlBuilder, ResourceKeys.befj(), ResourceKeys.bhpy(), 255, false, true, true, idxOrderNo++, design, dataList, sbMessage);
            this.SqlBuilder.SetValue(ResourceKeys.befj(), QuanoTec.Util.Com.SNO.NEW);

            this.CreateNullFormField(cc, table, form, idxOrderNo++, sbMessage);
            this.AddFormColumnField(cc, form, table, this.SqlBuilder, ResourceKeys.bmyd(), ResourceKeys.bmye(), 50, true, true, true, idxOrderNo++, design, dataList, sbMessage);
            this.SqlBuilder.SetValue(ResourceKeys.bmyd(), QuanoTec.Util.Com.SNO.NEW);
            this.CreateNullFormField(cc, table, form, idxOrderNo++, sbMessage);
            this.AddFormNumberField(cc, form, table, this.SqlBuilder, ResourceKeys.bmyf(), ResourceKeys.bmyg(), false, false, false, idxOrderNo++, design, dataList, false, sbMessage);
            this.SqlBuilder.SetValue(ResourceKeys.bmyf(), 7200);
            this.CreateNullFormField(cc, table, form, idxOrderNo++, sbMessage);
            // The LOB column gets no form field and no order number, and SetNull gives it the
            // ahwp() text.
            this.CreateLobColumn(table, this.SqlBuilder, ResourceKeys.befl(), ResourceKeys.bmyh(), true);
            this.SqlBuilder.SetNull(ResourceKeys.befl());
            this.CreateNullFormField(cc, table, form, idxOrderNo++, sbMessage);
            this.AddFormColumnField(cc, form, table, this.SqlBuilder, ResourceKeys.bmyi(), ResourceKeys.bmyj(), 100, true, true, true, idxOrderNo++, design, dataList, sbMessage);
            this.SqlBuilder.SetValue(ResourceKeys.bmyi(), QuanoTec.Util.Com.SNO.NEW);
            this.CreateNullFormField(cc, table, form, idxOrderNo++, sbMessage);
            this.AddFormColumnField(cc, form, table, this.SqlBuilder, ResourceKeys.bmyk(), ResourceKeys.blmo(), 100, true, false, false, idxOrderNo++, design, dataList, sbMessage);
            this.SqlBuilder.SetValue(ResourceKeys.bmyk(), QuanoTec.Util.Com.SNO.NEW);
            this.CreateNullFormField(cc, table, form, idxOrderNo++, sbMessage);
            this.AddFormFieldNoDisplay(cc, form, table, this.SqlBuilder, ResourceKeys.bmyl(), ResourceKeys.bmym(), 100, true, false, false, idxOrderNo++, design, dataList, sbMessage);
            this.SqlBuilder.SetValue(ResourceKeys.bmyl(), QuanoTec.Util.Com.SNO.NEW);
            this.CreateNullFormField(cc, table, form, idxOrderNo++, sbMessage);
            this.AddFormColumnField(cc, form, table, this.SqlBuilder, ResourceKeys.bmyn(), ResourceKeys.aliq(), 100, true, false, false, idxOrderNo++, design, dataList, sbMessage);
            this.SqlBuilder.SetValue(ResourceKeys.bmyn(), ResourceKeys.ahpr());
            this.CreateNullFormField(cc, table, form, idxOrderNo++, sbMessage);

            // The date-time column is also created without a form field, and its value is the
            // blhz() text, wrapped like any string.
            this.CreateDateTimeColumn(table, this.SqlBuilder, ResourceKeys.awvx(), ResourceKeys.bhnf(), false);
            this.SqlBuilder.SetValue(ResourceKeys.awvx(), ResourceKeys.blhz());
            this.CreateColumnWithFormField(cc, form, table, this.SqlBuilder, ResourceKeys.bbbx(), ResourceKeys.baea(), ResourceKeys.bbgt(), false, false, true, idxOrderNo++, design, false, dataList, sbMessage, true);
            this.SqlBuilder.SetValue(ResourceKeys.bbbx(), 0);

            this.CreateNullFormField(cc, table, form, idxOrderNo++, sbMessage);
            this.AddFormSelectField(cc, form, table, this.SqlBuilder, ResourceKeys.blsd(), ResourceKeys.bjav(), 256, true, false, false, idxOrderNo++, design, dataList, sbMessage);
            this.SqlBuilder.SetValue(ResourceKeys.blsd(), ResourceKeys.ahpr());

            // The key column created first is placed on the form last, with order number 21.
            this.AddFormColumnOnly(cc, form, table, this.SqlBuilder, colKey, idxOrderNo++, design, dataList, sbMessage);//主键列

            this.CreateNullSubFormField(cc, table, form, idxOrderNo++, sbMessage);
            this.CreateOnlineDesign(design, form, dataList, sbMessage);
        }

        /// <summary>
        /// 控制器中心文件
        /// </summary>
        internal Core.InsertSqlBuilder SqlBuilder = new Core.InsertSqlBuilder();
    }
}
