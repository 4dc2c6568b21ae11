/*
 * Runs the settings part of an install upgrade. It brings a series of configuration tables up to
 * date and writes derived values into some of them, then creates the bqlw settings table and
 * converts flow scripts. After that it builds one initial configuration entry. Each table step
 * puts column definitions into lists, hands them to a sync or create call, and then runs fixed or
 * concatenated statements. InitFromSettings is shared by the upgrade path and by RunInitialSetup.
 * It picks a setting, a category and a master record and saves them through SoftInitTool.
 */
using System.Collections.Generic;
using System.Data;
using QuanoTec.Sys.Model;
using QuanoTec.Util.Com;

namespace CodeGen.Pages
{
    /// <summary>
    /// 对系统自动检查和初始化
    /// </summary>
    internal class GlobalSettingsInit : App.Layouts.InstanceRecordUpgrade
    {
        internal override string GetBaseTitle()
        {
            return Core2.ResourceKeys.bqll();
        }

        internal override void UpgradeSchema(App.Export.InstallContext context)
        {
            // The order matters because each table step syncs its columns before writing to them.
            // FlowScriptBuilder.ConvertAll and InitFromSettings run only after every table step
            // has been issued.
            InitDatabaseLinks(context);
            InitPathSettings(context);
            InitViewPictures(context);
            SyncPrimaryTable(context);
            SyncGroupTable(context);
            SyncItemTable(context);
            InitDisplayColumns(context);
            CreateSettingsTable(context);
            App.Export.FlowScriptBuilder.ConvertAll(context);

            // This path uses the install context's global, database and log, so messages land in
            // context.LogBuilder.
            InitFromSettings(context.Global, context.Database, context.LogBuilder);
            base.UpgradeSchema(context);
        }
        /// <summary>
        /// 初始化配置考虑多种情况
        /// </summary>
        public static void RunInitialSetup()
        {
            // Use this outside an install. Global and primary database come from AppEnvironment,
            // and the log built here is neither returned nor read after the call.
            SysGlobal global = QuanoTec.Sys.Global.AppEnvironment.CurGlobal;
            SysSetDatabase database = QuanoTec.Sys.Global.AppEnvironment.PRIMARY_DB;

            System.Text.StringBuilder log = new System.Text.StringBuilder();
            InitFromSettings(global, database, log);
        }
        /// <summary>
        /// Builds and saves one configuration entry. It picks a setting, fills a GenerateModel from
        /// it and the global, then attaches a category and a master when these can be found.
        /// SaveConfigEntry runs whether or not those lookups succeed.
        /// </summary>
        private static void InitFromSettings(SysGlobal global, SysSetDatabase database, System.Text.StringBuilder log)
        {
            var settingDal = new QuanoTec.Sys.DAL.SysSettingDal();
            List<SysSetting> settings = null;
            // The result of SelectList is not checked. When settings comes back null or without
            // rows, nothing is initialised.
            settingDal.SelectList(out settings, ref log);
            if (settings == null || settings.Count == 0)
            {
                return;
            }
            // The default is the first row, and the loop keeps the last row whose Level is Only or
            // Leaf. With three rows where rows 1 and 2 are Leaf, row 2 is chosen. With no such
            // row, row 0 stays.
            SysSetting setting = settings[0];
            foreach (var item in settings)
            {
                if (item.Level == ProjectLevelType.Only || item.Level == ProjectLevelType.Leaf)
                {
                    setting = item;
                }
            }
            var primaryDb = database;
            // The secondary database is a new object with no fields set, passed as it is to
            // ApplyGlobalSettings.
            SysSetDatabase secondaryDb = new SysSetDatabase();// 辅助数据库设置
            QuanoTec.Tools.SoftInit.InitConfig config = new QuanoTec.Tools.SoftInit.InitConfig(); // 初始化访问数据
            new QuanoTec.AppTools.SoftInitTool().ApplyGlobalSettings(config, global, primaryDb, secondaryDb);
            // The model comes from config.AddInitStep. It is filled in the following lines and
            // handed back to SaveConfigEntry together with the same config.
            CodeGeneration.GenerateModel model = config.AddInitStep();
            model.PageTitle = setting.SerialNo;
            QuanoTec.AppTools.SoftInitTool.FillSettingFields(model, setting, global.PrimaryKeytype);
            model.IsVisible = true;
            List<SysCategory> categories = null;
            // ParentCategory is set only when the call returns true and gives at least one
            // category. It then takes the first one; otherwise the property is not assigned.
            if (QuanoTec.Sys.Service.BasicInstance<Services.SysCategoryService>.Instance.SelectAllCategories(out categories, ref log)
                && categories != null && categories.Count > 0)
            {
                model.ParentCategory = categories[0];
            }

            List<SysMaster> masters = null;
            SysMaster master = null;
            // Masters are looked up by the current CultureTag and the chosen setting's SerialNo.
            if (QuanoTec.Sys.Service.BasicInstance<QuanoTec.Sys.Service.SysMasterService>.Instance.FetchRecord(QuanoTec.Sys.Global.AppEnvironment.CultureTag, setting.SerialNo,
                                                                  out masters, ref log)
                && masters != null && masters.Count > 0)
            {
                master = masters[0];

                // Unlike the setting loop, this one stops at the first match. It keeps the first
                // master with MasterType 0 and an OnLine design type. If none matches, masters[0]
                // is used. For masters [type 1, type 0 OnLine, type 0 OnLine], the second is
                // chosen.
                foreach (var item in masters)
                {
                    if ((item.MasterType == 0) && (item.GetDesignType() == DesignTypeEnum.OnLine))
                    {
                        master = item;
                        break;
                    }
                }

                model.SecondaryMaster = master;
            }

            // This runs even when no category or master was found, so the entry can be saved
            // without them.
            QuanoTec.AppTools.SoftInitTool.SaveConfigEntry(config, model, log);
        }
        /// <summary>
        /// Unlike the other steps, this one calls CreateTable for the bqlw table. AddCommonColumns
        /// adds its columns first, followed by 24 more definitions; the numeric ones carry sizes of
        /// 50, 100, 255, 500, 1024 and 3600.
        /// </summary>
        private void CreateSettingsTable(App.Export.InstallContext context)
        {
            List<SysSetColumn> columns = new List<SysSetColumn>();
            this.AddCommonColumns(columns);
            AddTextColumn(columns, Core2.ResourceKeys.bqlm());
            AddTextColumn(columns, Core2.ResourceKeys.azaj());
            AddIntColumn(columns, Core2.ResourceKeys.bqln());
            AddIntColumn(columns, Core2.ResourceKeys.bqlo());
            AddIntColumn(columns, Core2.ResourceKeys.bqlp());
            AddIntColumn(columns, Core2.ResourceKeys.bqlq());
            AddShortTextColumn(columns, Core2.ResourceKeys.apfm());
            AddTextColumn(columns, Core2.ResourceKeys.bqlr());
            this.AddNumericAssignment(columns, Core2.ResourceKeys.bqls(), 500);
            AddIntColumn(columns, Core2.ResourceKeys.bqlt());
            AddTextColumn(columns, Core2.ResourceKeys.bqlu());
            AddTextColumn(columns, Core2.ResourceKeys.bqlv());
            AddTextColumn(columns, Core2.ResourceKeys.bqjr());
            AddTextColumn(columns, Core2.ResourceKeys.bahc());
            this.AddNumericAssignment(columns, Core2.ResourceKeys.bqjs(), 100);
            this.AddNumericAssignment(columns, Core2.ResourceKeys.bqjt(), 1024);
            this.AddNumericAssignment(columns, Core2.ResourceKeys.bqju(), 1024);
            this.AddNumericAssignment(columns, Core2.ResourceKeys.bmyi(), 50);
            AddShortTextColumn(columns, Core2.ResourceKeys.ailu());
            this.AddNumericAssignment(columns, Core2.ResourceKeys.atls(), 3600);
            AddShortTextColumn(columns, Core2.ResourceKeys.bjce());
            AddIntColumn(columns, Core2.ResourceKeys.bjbq());
            this.AddNumericAssignment(columns, Core2.ResourceKeys.bjbs(), 255);
            AddTextColumn(columns, Core2.ResourceKeys.bjbu());

            CreateTable(Core2.ResourceKeys.bqlw(), columns, context.Database, context.LogBuilder);
        }
        /// <summary>
        /// 初始化辅助数据库
        /// </summary>
        private void InitDatabaseLinks(App.Export.InstallContext context)
        {
            // Key columns and ordinary columns go into separate lists for SyncTableChanges. Only
            // bqlx, sized 1000, is a key here.
            List<SysSetColumn> columns = new List<SysSetColumn>();
            List<SysSetColumn> keyColumns = new List<SysSetColumn>();
            this.AddNumericAssignment(keyColumns, Core2.ResourceKeys.bqlx(), 1000);
            this.AddNumericAssignment(columns, Core2.ResourceKeys.bqly(), 200);
            this.AddNumericAssignment(columns, Core2.ResourceKeys.bqlz(), 50);
            AddIntColumn(columns, Core2.ResourceKeys.bqma());
            this.AddNumericAssignment(columns, Core2.ResourceKeys.bqmb(), 50);
            this.AddNumericAssignment(columns, Core2.ResourceKeys.bqmc(), 50);
            this.AddNumericAssignment(columns, Core2.ResourceKeys.bqmd(), 50);
            AddIntColumn(columns, Core2.ResourceKeys.bqme());
            AddIntColumn(columns, Core2.ResourceKeys.bqmf());
            AddIntColumn(columns, Core2.ResourceKeys.bqmg());
            this.AddNumericAssignment(columns, Core2.ResourceKeys.bqmh(), 200);
            AddTextColumn(columns, Core2.ResourceKeys.bqmi());

            // The old rows are read before SyncTableChanges runs, so the loop below works on what
            // the table held before the change.
            var oldPhysicalTable = this.QueryDataTable(Core2.ResourceKeys.bqmj(), context.Database);
            this.SyncTableChanges(Core2.ResourceKeys.arct(), columns, keyColumns, context.Database, context.LogBuilder);

            // Writes one statement per old row, taking data source, user, password and catalog
            // from that row's connection string and keying the statement by the row's akhd id. An
            // empty table sends no statements.
            foreach (DataRow item in oldPhysicalTable.Rows)
            {
                string id = DbUtil.GetRowStringValue(item, Core2.ResourceKeys.akhd());
                string connectionString = DbUtil.GetRowStringValue(item, Core2.ResourceKeys.atze());
                var physicalBuilder = new QuanoTec.Framework.ETL.PhysicalConnectionStringBuilder(
                                          (DatabaseType)DbUtil.GetRowIntValue(item, Core2.ResourceKeys.atyi()), connectionString);
                string dataSource = physicalBuilder.DataSource;
                // A missing user or password falls back to the same ahpr() value used as the
                // default text elsewhere in this class. Data source and catalog have no fallback.
                string userId = physicalBuilder.UserID ?? Core2.ResourceKeys.ahpr();
                string password = physicalBuilder.Password ?? Core2.ResourceKeys.ahpr();
                string catalog = physicalBuilder.InitialCatalog;
                // The statement is pieced together by string concatenation from the resource texts
                // and the parsed values, in fixed order.
                string text = Core2.ResourceKeys.bqmk() + dataSource + Core2.ResourceKeys.bqml() + userId + Core2.ResourceKeys.azco() + password + Core2.ResourceKeys.azcp() + catalog + Core2.ResourceKeys.bqmm() + id + Core2.ResourceKeys.aiyr();
                ExecuteNonQuery(text, context.Database);
            }
        }
        /// <summary>
        /// Syncs columns on aqjt, then finds three layout records and writes their presence flags
        /// and ids in a single statement. FreeControllerInit and SystemMenuInit also sync columns
        /// on aqjt.
        /// </summary>
        private void InitPathSettings(App.Export.InstallContext context)
        {
            List<SysSetColumn> columns = new List<SysSetColumn>();
            AddIntColumn(columns, Core2.ResourceKeys.bahf());
            AddIntColumn(columns, Core2.ResourceKeys.bnnv());
            this.AddNumericAssignment(columns, Core2.ResourceKeys.bqmn(), 50);
            AddIntColumn(columns, Core2.ResourceKeys.bqmo());
            AddIntColumn(columns, Core2.ResourceKeys.bqmp());
            this.AddNumericAssignment(columns, Core2.ResourceKeys.bqmq(), 50);
            this.AddNumericAssignment(columns, Core2.ResourceKeys.bqmr(), 50);
            AddTextColumn(columns, Core2.ResourceKeys.bqms());
            AddIntColumn(columns, Core2.ResourceKeys.bqmt());
            this.AddNumericAssignment(columns, Core2.ResourceKeys.bqmu(), 50);
            this.AddNumericAssignment(columns, Core2.ResourceKeys.bqmv(), 50);
            this.AddNumericAssignment(columns, Core2.ResourceKeys.bqmw(), 50);
            this.SyncTableColumns(Core2.ResourceKeys.aqjt(), columns, context.Database, context.LogBuilder);

            DataTable resultTable = QueryTableByName(Core2.ResourceKeys.alfq(), context.Database);
            // The same pattern is used three times. The flag starts at 0 with the default path and
            // becomes 1, with the first row's akhd id, when the lookup returns any row.
            int psId = 0;
            string psPath = Core2.ResourceKeys.ahpr();
            if (resultTable.Rows.Count > 0)
            {
                psId = 1;
                psPath = DbUtil.GetRowStringValue(resultTable.Rows[0], Core2.ResourceKeys.akhd());
            }

            resultTable = QueryTableByName(Core2.ResourceKeys.bmvi(), context.Database);
            int pgId = 0;
            string pgPath = Core2.ResourceKeys.ahpr();
            if (resultTable.Rows.Count > 0)
            {
                pgId = 1;
                pgPath = DbUtil.GetRowStringValue(resultTable.Rows[0], Core2.ResourceKeys.akhd());
            }

            // The third lookup has two stages. A layout row alone is not enough: whId becomes 1
            // only if that layout's pictures contain a row named ayag, and whPath takes that
            // picture's id, not the layout's.
            resultTable = QueryTableByName(Core2.ResourceKeys.blhp(), context.Database);
            int whId = 0;
            string whPath = Core2.ResourceKeys.ahpr();
            if (resultTable.Rows.Count > 0)
            {
                var layoutId = DbUtil.GetRowStringValue(resultTable.Rows[0], Core2.ResourceKeys.akhd());
                var view_pic = QueryTableByKey(layoutId, context.Database);
                var picRow = this.FindRowByName(view_pic, Core2.ResourceKeys.ayag());
                if (picRow != null)
                {
                    whId = 1;
                    whPath = DbUtil.GetRowStringValue(picRow, Core2.ResourceKeys.akhd());
                }
            }

            // Holds eight assignments: three flag/path pairs from the lookups, then athl fixed at
            // 0 and athk at the default text. If only the first lookup finds a row, athe gets 1
            // and athf its id, while athh and athg get 0.
            var preset = new List<string>();
            this.AddNumericAssignment(preset, Core2.ResourceKeys.athe(), psId);
            this.AddAssignment(preset, Core2.ResourceKeys.athf(), psPath);
            this.AddNumericAssignment(preset, Core2.ResourceKeys.athh(), pgId);
            this.AddAssignment(preset, Core2.ResourceKeys.athj(), pgPath);
            this.AddNumericAssignment(preset, Core2.ResourceKeys.athg(), whId);
            this.AddAssignment(preset, Core2.ResourceKeys.athi(), whPath);
            this.AddNumericAssignment(preset, Core2.ResourceKeys.athl(), 0);
            this.AddAssignment(preset, Core2.ResourceKeys.athk(), Core2.ResourceKeys.ahpr());
            // The assignments are joined with the aixa separator and appended to bqmx, so all
            // eight values go out in one statement.
            string text = Core2.ResourceKeys.bqmx() + string.Join(Core2.ResourceKeys.aixa(), preset);
            ExecuteNonQuery(text, context.Database);
        }

        /// <summary>
        /// Syncs columns on alql, then writes an update for every row that QueryAllTables returns.
        /// The update sets option, logo and process-picture values, each found by name lookups
        /// built from the row's code.
        /// </summary>
        private void InitViewPictures(App.Export.InstallContext context)
        {
            List<SysSetColumn> columns = new List<SysSetColumn>();
            this.AddNumericAssignment(columns, Core2.ResourceKeys.bqmy(), 50);
            AddIntColumn(columns, Core2.ResourceKeys.bqmz());
            this.AddNumericAssignment(columns, Core2.ResourceKeys.bqna(), 50);
            this.AddNumericAssignment(columns, Core2.ResourceKeys.bqnb(), 50);
            AddIntColumn(columns, Core2.ResourceKeys.bqnc());
            this.AddNumericAssignment(columns, Core2.ResourceKeys.bqnd(), 50);
            AddIntColumn(columns, Core2.ResourceKeys.bqmt());
            this.AddNumericAssignment(columns, Core2.ResourceKeys.bqmu(), 50);
            this.AddNumericAssignment(columns, Core2.ResourceKeys.bqmv(), 50);
            this.SyncTableColumns(Core2.ResourceKeys.alql(), columns, context.Database, context.LogBuilder);

            DataTable views = this.QueryAllTables(context.Database);
            DataTable resultTable = QueryTableByName(Core2.ResourceKeys.alfq(), context.Database);
            // The picture table is loaded only when the alfq layout exists. Otherwise it stays
            // null and every view keeps the default logo values.
            DataTable view_pic = null;
            if (resultTable.Rows.Count > 0)
            {
                var layoutId = DbUtil.GetRowStringValue(resultTable.Rows[0], Core2.ResourceKeys.akhd());
                view_pic = QueryTableByKey(layoutId, context.Database);
            }

            foreach (DataRow viewRow in views.Rows)
            {
                List<string> values = new List<string>();
                string view_code = DbUtil.GetRowStringValue(viewRow, Core2.ResourceKeys.ajsv());
                string viewId = DbUtil.GetRowStringValue(viewRow, Core2.ResourceKeys.akhd());
                // relName is the base for each lookup below, used both as prefix and as suffix,
                // e.g. bmug() + relName and relName + axvg().
                string relName = Utilities.CaseConverter.UpperFirstLetter(view_code);
                var relTable = QueryTableByName(relName + Core2.ResourceKeys.alye(), context.Database);
                int optionId = 0;
                string optionPath = Core2.ResourceKeys.ahpr();
                if (relTable.Rows.Count > 0)
                {
                    optionId = 1;
                    optionPath = DbUtil.GetRowStringValue(relTable.Rows[0], Core2.ResourceKeys.akhd());
                }
                this.AddNumericAssignment(values, Core2.ResourceKeys.aucz(), optionId);
                this.AddAssignment(values, Core2.ResourceKeys.auda(), optionPath);

                // Both logo lookups can set logoId to 1 on their own. It is 1 when either the
                // normal or the highlight picture exists, and each path keeps the default if its
                // own row is missing.
                int logoId = 0;
                string logoNormalPic = Core2.ResourceKeys.ahpr();
                string logoHLPic = Core2.ResourceKeys.ahpr();

                if (view_pic != null && view_pic.Rows.Count > 0)
                {
                    DataRow picRow = this.FindRowByName(view_pic, Core2.ResourceKeys.bmug() + relName);
                    if (picRow != null)
                    {
                        logoId = 1;
                        logoNormalPic = DbUtil.GetRowStringValue(picRow, Core2.ResourceKeys.akhd());
                    }

                    picRow = this.FindRowByName(view_pic, relName + Core2.ResourceKeys.axvg());
                    if (picRow != null)
                    {
                        logoId = 1;
                        logoHLPic = DbUtil.GetRowStringValue(picRow, Core2.ResourceKeys.akhd());
                    }
                }

                this.AddNumericAssignment(values, Core2.ResourceKeys.aucw(), logoId);
                this.AddAssignment(values, Core2.ResourceKeys.aucy(), logoHLPic);
                this.AddAssignment(values, Core2.ResourceKeys.aucx(), logoNormalPic);

                var layout_pic = QueryTableByName(relName + Core2.ResourceKeys.blwv(), context.Database);
                // A process picture is looked for only when the view's audb value is above zero
                // and the relName + blwv layout has rows. Zero or negative leaves logopath at the
                // default.
                int natProcessID = DbUtil.GetRowIntValue(viewRow, Core2.ResourceKeys.audb());
                string logopath = Core2.ResourceKeys.ahpr();
                if ((natProcessID > 0) && (layout_pic != null) && (layout_pic.Rows.Count > 0))
                {
                    string layoutId = DbUtil.GetRowStringValue(layout_pic.Rows[0], Core2.ResourceKeys.akhd());
                    DataTable pictures = QueryTableByKey(layoutId, context.Database);
                    DataRow taskRow = this.FindRowByName(pictures, (relName) + Core2.ResourceKeys.bqne());
                    if (taskRow != null)
                    {
                        logopath = DbUtil.GetRowStringValue(taskRow, Core2.ResourceKeys.akhd());
                    }
                }

                this.AddAssignment(values, Core2.ResourceKeys.aucv(), logopath);
                this.AddNumericAssignment(values, Core2.ResourceKeys.athl(), 0);
                // Each view gets its own statement: the joined assignments go between bqnf and
                // avfm, followed by that view's id and aiyr.
                ExecuteNonQuery(Core2.ResourceKeys.bqnf() + string.Join(Core2.ResourceKeys.aixa(), values) + Core2.ResourceKeys.avfm() + viewId + Core2.ResourceKeys.aiyr(), context.Database);
            }
        }
        /// <summary>
        /// Syncs two columns of size 100 on arda, then runs two fixed statements in order.
        /// SystemMenuInit syncs other columns on the same table.
        /// </summary>
        private void InitDisplayColumns(App.Export.InstallContext context)
        {
            List<SysSetColumn> columns = new List<SysSetColumn>();
            this.AddNumericAssignment(columns, Core2.ResourceKeys.bqng(), 100);
            this.AddNumericAssignment(columns, Core2.ResourceKeys.bqnh(), 100);
            this.SyncTableColumns(Core2.ResourceKeys.arda(), columns, context.Database, context.LogBuilder);
            ExecuteNonQuery(Core2.ResourceKeys.bqni(), context.Database);
            ExecuteNonQuery(Core2.ResourceKeys.bqnj(), context.Database);
        }
        /// <summary>
        /// SyncPrimaryTable, SyncGroupTable and SyncItemTable build on one key pattern. The primary
        /// table bqhr is keyed by bqnk alone, the group table alqp adds bqno, and the item table
        /// alqo adds bqnq, sized 10, plus bqnr and bqns.
        /// </summary>
        private void SyncPrimaryTable(App.Export.InstallContext context)
        {
            List<SysSetColumn> keyColumns = new List<SysSetColumn>();
            List<SysSetColumn> columns = new List<SysSetColumn>();
            AddIntColumn(keyColumns, Core2.ResourceKeys.bqnk());
            AddIntColumn(columns, Core2.ResourceKeys.bqjp());
            AddTextColumn(columns, Core2.ResourceKeys.bqnl());
            this.AddNumericAssignment(columns, Core2.ResourceKeys.bqnm(), 100);
            this.AddNumericAssignment(columns, Core2.ResourceKeys.bqng(), 100);
            this.AddNumericAssignment(columns, Core2.ResourceKeys.bqnh(), 100);
            this.SyncTableChanges(Core2.ResourceKeys.bqhr(), columns, keyColumns, context.Database, context.LogBuilder);
            // The fixed statement runs after SyncTableChanges, so it sees the table with these
            // columns.
            ExecuteNonQuery(Core2.ResourceKeys.bqnn(), context.Database);
        }
        private void SyncGroupTable(App.Export.InstallContext context)
        {
            List<SysSetColumn> keyColumns = new List<SysSetColumn>();
            List<SysSetColumn> columns = new List<SysSetColumn>();
            AddIntColumn(keyColumns, Core2.ResourceKeys.bqnk());
            AddTextColumn(keyColumns, Core2.ResourceKeys.bqno());
            AddIntColumn(columns, Core2.ResourceKeys.bqjp());
            AddTextColumn(columns, Core2.ResourceKeys.bqnl());
            this.AddNumericAssignment(columns, Core2.ResourceKeys.bqnm(), 100);
            this.AddNumericAssignment(columns, Core2.ResourceKeys.bqng(), 100);
            this.SyncTableChanges(Core2.ResourceKeys.alqp(), columns, keyColumns, context.Database, context.LogBuilder);
            // As with the primary table, the group's statement follows its column sync.
            ExecuteNonQuery(Core2.ResourceKeys.bqnp(), context.Database);
        }
        private void SyncItemTable(App.Export.InstallContext context)
        {
            List<SysSetColumn> keyColumns = new List<SysSetColumn>();
            List<SysSetColumn> columns = new List<SysSetColumn>();
            // The item key repeats the group's two key columns and adds three of its own, giving
            // five in all.
            AddIntColumn(keyColumns, Core2.ResourceKeys.bqnk());
            AddTextColumn(keyColumns, Core2.ResourceKeys.bqno());
            this.AddNumericAssignment(keyColumns, Core2.ResourceKeys.bqnq(), 10);
            AddIntColumn(keyColumns, Core2.ResourceKeys.bqnr());
            AddTextColumn(keyColumns, Core2.ResourceKeys.bqns());
            AddIntColumn(columns, Core2.ResourceKeys.bqjp());
            AddTextColumn(columns, Core2.ResourceKeys.bqnl());
            this.AddNumericAssignment(columns, Core2.ResourceKeys.bqnm(), 100);
            AddIntColumn(columns, Core2.ResourceKeys.bqnt());
            AddTextColumn(columns, Core2.ResourceKeys.bqnu());
            this.AddNumericAssignment(columns, Core2.ResourceKeys.bqnv(), 100);
            this.SyncTableChanges(Core2.ResourceKeys.alqo(), columns, keyColumns, context.Database, context.LogBuilder);
            // The items' fixed statement runs last among the three keyed tables, after alqo's
            // column sync.
            ExecuteNonQuery(Core2.ResourceKeys.bqnw(), context.Database);
        }
    }
}
