/*
 * Three schema-upgrade steps derive from InstanceRecordUpgrade. Each one overrides GetBaseTitle
 * and UpgradeSchema, runs a fixed sequence of helpers, and calls base.UpgradeSchema last. Most
 * helpers fill a fresh SysSetColumn list through AddIntColumn, AddTextColumn and
 * AddNumericAssignment, hand it to SyncTableColumns for one table, and then run fixed statements
 * through ExecuteNonQuery on context.Database. Two helpers also rewrite stored scripts. One adds
 * two generated methods to matching SysFreeController scripts. The other adds two parameters to
 * four named methods in every script row from QueryAllTables and saves the rebuilt script. Every
 * SQL text, table name and column name comes from a Core2.ResourceKeys call.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using QuanoTec.Sys.Model;
using QuanoTec.Util.Com;

namespace CodeGen.Pages
{
    /// <summary>
    /// Upgrade step that syncs an int column into tables alqn and alqo and eighteen columns into
    /// alql. It then rewrites the free-controller scripts that belong to the current install's
    /// serial number.
    /// </summary>
    internal class ScriptUpgradeStep : App.Layouts.InstanceRecordUpgrade
    {
        /// <summary>
        /// Supplies this step's title from the resource string bnqd.
        /// </summary>
        internal override string GetBaseTitle()
        {
            return Core2.ResourceKeys.bnqd();
        }

        /// <summary>
        /// The helpers run in sequence with no error handling here. An exception in any of them
        /// skips the later helpers and the base call.
        /// </summary>
        internal override void UpgradeSchema(App.Export.InstallContext context)
        {
            AddColumnToMainTable(context);
            AddColumnToSubTable(context);
            UpgradeListTable(context);
            UpgradeFreeControllerScripts(context);
            base.UpgradeSchema(context);
        }

        /// <summary>
        /// Adds the int column bqsf to table alqn, then runs statement bqsg. AddColumnToSubTable
        /// adds a column under the same key bqsf to table alqo.
        /// </summary>
        private void AddColumnToMainTable(App.Export.InstallContext context)
        {
            List<SysSetColumn> columns = new List<SysSetColumn>();
            AddIntColumn(columns, Core2.ResourceKeys.bqsf());
            // SyncTableColumns is called before ExecuteNonQuery, so the follow-up statement runs
            // only after the column list has been applied to alqn.
            SyncTableColumns(Core2.ResourceKeys.alqn(), columns, context.Database, context.LogBuilder);

            ExecuteNonQuery(Core2.ResourceKeys.bqsg(), context.Database);
        }

        /// <summary>
        /// Builds eighteen column definitions for table alql: ten int, four text, and four through
        /// AddNumericAssignment with the number argument 100. After the sync it runs bqss, bqst
        /// and, through ApplyPostUpgradeSql, bqsu, in that order.
        /// </summary>
        private void UpgradeListTable(App.Export.InstallContext context)
        {
            List<SysSetColumn> columns = new List<SysSetColumn>();
            AddIntColumn(columns, Core2.ResourceKeys.bqsh());
            AddIntColumn(columns, Core2.ResourceKeys.bqsi());
            AddNumericAssignment(columns, Core2.ResourceKeys.bqsj(), 100);
            AddIntColumn(columns, Core2.ResourceKeys.bqfc());
            AddIntColumn(columns, Core2.ResourceKeys.bqfd());
            AddIntColumn(columns, Core2.ResourceKeys.bqfe());
            AddIntColumn(columns, Core2.ResourceKeys.bqff());
            AddNumericAssignment(columns, Core2.ResourceKeys.bqsk(), 100);
            AddNumericAssignment(columns, Core2.ResourceKeys.bqsl(), 100);
            AddNumericAssignment(columns, Core2.ResourceKeys.bqsm(), 100);
            AddIntColumn(columns, Core2.ResourceKeys.bqfg());
            AddIntColumn(columns, Core2.ResourceKeys.bqfh());
            AddIntColumn(columns, Core2.ResourceKeys.bqfi());
            AddTextColumn(columns, Core2.ResourceKeys.bqsn());
            AddTextColumn(columns, Core2.ResourceKeys.bqso());
            AddIntColumn(columns, Core2.ResourceKeys.bqsp());
            AddTextColumn(columns, Core2.ResourceKeys.bqsq());
            AddTextColumn(columns, Core2.ResourceKeys.bqsr());

            // The sync comes first, so the three statements below run against alql after its
            // columns have been applied.
            SyncTableColumns(Core2.ResourceKeys.alql(), columns, context.Database, context.LogBuilder);

            ExecuteNonQuery(Core2.ResourceKeys.bqss(), context.Database);
            ExecuteNonQuery(Core2.ResourceKeys.bqst(), context.Database);

            ApplyPostUpgradeSql(context);
        }

        /// <summary>
        /// Runs the single statement bqsu. Within this class it is reached only through
        /// UpgradeListTable, after the alql sync and the statements bqss and bqst.
        /// </summary>
        internal void ApplyPostUpgradeSql(App.Export.InstallContext context)
        {
            ExecuteNonQuery(Core2.ResourceKeys.bqsu(), context.Database);
        }

        /// <summary>
        /// Does the same as AddColumnToMainTable with the same column key bqsf, but targets table
        /// alqo and runs statement bqsv afterwards.
        /// </summary>
        private void AddColumnToSubTable(App.Export.InstallContext context)
        {
            List<SysSetColumn> columns = new List<SysSetColumn>();
            AddIntColumn(columns, Core2.ResourceKeys.bqsf());
            SyncTableColumns(Core2.ResourceKeys.alqo(), columns, context.Database, context.LogBuilder);

            ExecuteNonQuery(Core2.ResourceKeys.bqsv(), context.Database);
        }

        /// <summary>
        /// Loads every SysFreeController and picks those whose SerialNo equals
        /// context.Global.SerialNo and whose ControllerKey text contains bqsw. For each one it
        /// parses the text as a script, adds a bmig method and a bney method to its class, rebuilds
        /// the script and writes it back with Update6. A controller is left untouched when either
        /// lookup returns no rows or when the parse status equals ajvb.
        /// </summary>
        internal void UpgradeFreeControllerScripts(App.Export.InstallContext context)
        {
            // This empty list is replaced through the out parameter of SelectList before the loop
            // reads it.
            List<SysFreeController> controllers = new List<SysFreeController>();

            // One message buffer is shared by SelectList and by every Update6 call in the loop.
            StringBuilder sbrMsg = new StringBuilder();
            new DataAccess2.SysFreeControllerDAL().SelectList(out controllers, ref sbrMsg);

            foreach (SysFreeController controller in controllers)
            {
                // ControllerKey holds the script text that is tested, parsed and later overwritten
                // with the rebuilt script.
                string storedScript = controller.ControllerKey;
                // All three tests must pass. IsNullOrEmpty comes before Contains, so a null
                // ControllerKey is skipped without Contains ever being called on it.
                if (controller.SerialNo == context.Global.SerialNo && !string.IsNullOrEmpty(storedScript) && storedScript.Contains(Core2.ResourceKeys.bqsw()))
                {
                    // The query text uses nothing from controller, so every matching controller reads the
                    // same first row.
                    DataTable firstTable = QueryDataTable(Core2.ResourceKeys.bqsx(), context.Database);
                    // continue skips only the current controller. The loop goes on with the next
                    // one.
                    if (firstTable.Rows.Count == 0) continue;

                    // Only the first row is read. Any further rows returned by the query are
                    // ignored.
                    DataRow firstRow = firstTable.Rows[0];
                    // t comes from column astt and lookupKey from column audf. t later decides
                    // whether the extra body text is spliced in.
                    string t = DbUtil.GetRowStringValue(firstRow, Core2.ResourceKeys.astt());
                    string lookupKey = DbUtil.GetRowStringValue(firstRow, Core2.ResourceKeys.audf());

                    // The second lookup is keyed on lookupKey from the first row. Its ajsv value types a
                    // parameter of both new methods, and its akhd value names the table whose
                    // columns feed AddFieldMethod.
                    DataTable secondTable = QueryDataTable(Core2.ResourceKeys.bqsy() + lookupKey + Core2.ResourceKeys.aiyr(), context.Database);
                    // A lookupKey with no matching row skips this controller, and nothing is
                    // written for it.
                    if (secondTable.Rows.Count == 0) continue;

                    DataRow secondRow = secondTable.Rows[0];
                    string paramTypeName = DbUtil.GetRowStringValue(secondRow, Core2.ResourceKeys.ajsv());
                    // tableName is used only by AddFieldMethod, which puts it between bqte and
                    // aiyr to build its column query.
                    string tableName = DbUtil.GetRowStringValue(secondRow, Core2.ResourceKeys.akhd());

                    // A new builder is created per controller, so each script is parsed into its
                    // own builder state.
                    App.Export.ScriptBuilder builder = new App.Export.ScriptBuilder();
                    builder.ParseScript(storedScript);
                    // A status equal to ajvb leaves the controller unchanged. Any other status
                    // goes on to add the methods.
                    if (builder.Status != Core2.ResourceKeys.ajvb())
                    {
                        // When parsing leaves ClassDef null, the two methods are added to this
                        // empty ClassDef, which is then passed explicitly to
                        // BuildScriptWithContext.
                        Nodes.ClassDef classDef = new Nodes.ClassDef();
                        if (builder.ClassDef != null)
                        {
                            classDef = builder.ClassDef;
                        }
                        // The bmig method has return TypeName aqon, Modifier ahpr and Condition
                        // bnia. Its body is built from bqsz below.
                        Nodes.MethodDef method = classDef.AddMethod();
                        method.Name = Core2.ResourceKeys.bmig();
                        method.TypeName = Core2.ResourceKeys.aqon();
                        method.Modifier = Core2.ResourceKeys.ahpr();
                        method.Condition = Core2.ResourceKeys.bnia();

                        // Seven parameters are added in order, all with Kind amhy. Five are typed
                        // aipx, bnid is typed aksv, and the fourth, bnbf, is typed paramTypeName
                        // from the second lookup.
                        method.parameters.Add(new Nodes.ParamDef() { Name = Core2.ResourceKeys.aycp(), Kind = Core2.ResourceKeys.amhy(), Text = Core2.ResourceKeys.bnib(), TypeName = Core2.ResourceKeys.aipx() });
                        method.parameters.Add(new Nodes.ParamDef() { Name = Core2.ResourceKeys.akju(), Kind = Core2.ResourceKeys.amhy(), Text = Core2.ResourceKeys.bnic(), TypeName = Core2.ResourceKeys.aipx() });
                        method.parameters.Add(new Nodes.ParamDef() { Name = Core2.ResourceKeys.bnid(), Kind = Core2.ResourceKeys.amhy(), Text = Core2.ResourceKeys.bnie(), TypeName = Core2.ResourceKeys.aksv() });
                        // AddFieldMethod gives bney one parameter with this same Name, Kind and
                        // Text, and the same paramTypeName as its type.
                        method.parameters.Add(new Nodes.ParamDef() { Name = Core2.ResourceKeys.bnbf(), Kind = Core2.ResourceKeys.amhy(), Text = Core2.ResourceKeys.bnfa(), TypeName = paramTypeName });
                        method.parameters.Add(new Nodes.ParamDef() { Name = Core2.ResourceKeys.bnaz(), Kind = Core2.ResourceKeys.amhy(), Text = Core2.ResourceKeys.bnig(), TypeName = Core2.ResourceKeys.aipx() });
                        method.parameters.Add(new Nodes.ParamDef() { Name = Core2.ResourceKeys.bmzo(), Kind = Core2.ResourceKeys.amhy(), Text = Core2.ResourceKeys.bnih(), TypeName = Core2.ResourceKeys.aipx() });
                        method.parameters.Add(new Nodes.ParamDef() { Name = Core2.ResourceKeys.akjz(), Kind = Core2.ResourceKeys.amhy(), Text = Core2.ResourceKeys.bnii(), TypeName = Core2.ResourceKeys.aipx() });

                        // language and imports are reused by BuildScriptWithContext after both
                        // methods exist.
                        DallaRen.LanguageType language = DallaRen.LanguageType.ZmScript;
                        string imports = Core2.ResourceKeys.ahpr();
                        string functionName = Core2.ResourceKeys.ahpr();
                        // body starts with bqsz, optionally gains the t-dependent text, and always
                        // ends with bqtd. For an empty t it is just bqsz followed by bqtd.
                        string body = Core2.ResourceKeys.bqsz();
                        // The t-dependent part is added only when t is non-empty. The capitalised
                        // form capitalized is spliced in twice. bqtd always closes body.
                        if (!string.IsNullOrEmpty(t))
                        {
                            string capitalized = Utilities.CaseConverter.UpperFirstLetter(t);
                            body += Core2.ResourceKeys.bqta() + capitalized + Core2.ResourceKeys.bqtb() + capitalized + Core2.ResourceKeys.bqtc();
                        }

                        body += Core2.ResourceKeys.bqtd();
                        // method.Body stores the wrapped form of body. The unwrapped body string
                        // is also passed to BuildScriptWithContext further down.
                        method.Body = DataAccess2.SheetCodeGenerator.JoinTypedMethodScript(body, imports, Core2.ResourceKeys.ahpr(), functionName, Core2.ResourceKeys.ahpr());

                        // The field method is added to classDef before the build, so both new methods
                        // appear in the one rebuilt script.
                        AddFieldMethod(context, classDef, paramTypeName, tableName);

                        // The call receives classDef, which now holds both new methods, together
                        // with body, imports and the ZmScript language. Its result is the new
                        // stored script.
                        string script = builder.BuildScriptWithContext(classDef, body, imports, language);


                        // The controller is changed in memory first and then written by a fresh
                        // SysFreeControllerDAL through Update6, one update per matching
                        // controller.
                        controller.ControllerKey = script;
                        new DataAccess2.SysFreeControllerDAL().Update6(controller, ref sbrMsg);
                    }
                }
            }
        }

        /// <summary>
        /// Adds method bney to class classDef. Its single parameter is typed typeName, and its body has one line
        /// per qualifying column of table tableName.
        /// </summary>
        private void AddFieldMethod(App.Export.InstallContext context, Nodes.ClassDef classDef, string typeName, string tableName)
        {
            // The method is added to whatever classDef the caller passes, so the caller has to
            // build the script after this call for bney to appear.
            Nodes.MethodDef method = classDef.AddMethod();
            method.Name = Core2.ResourceKeys.bney();
            // bney has return TypeName ahxr and Condition bnez, both different from bmig's.
            // Modifier, imports and functionName use ahpr as bmig does.
            method.TypeName = Core2.ResourceKeys.ahxr();
            method.Modifier = Core2.ResourceKeys.ahpr();
            method.Condition = Core2.ResourceKeys.bnez();

            method.parameters.Add(new Nodes.ParamDef() { Name = Core2.ResourceKeys.bnbf(), Kind = Core2.ResourceKeys.amhy(), Text = Core2.ResourceKeys.bnfa(), TypeName = typeName });

            string imports = Core2.ResourceKeys.ahpr();
            string functionName = Core2.ResourceKeys.ahpr();
            // The query text is bqte + tableName + aiyr. Each returned row is read for an int
            // under asii, a name under ajsv and a type code under atda.
            var columnTable = QueryDataTable(Core2.ResourceKeys.bqte() + tableName + Core2.ResourceKeys.aiyr(), context.Database);
            StringBuilder body = new StringBuilder();
            foreach (DataRow row in columnTable.Rows)
            {
                // v is read before the filters but tested only after dataType has been cast.
                int v = DbUtil.GetRowIntValue(row, Core2.ResourceKeys.asii());
                string columnName = DbUtil.GetRowStringValue(row, Core2.ResourceKeys.ajsv());

                // The stored int is cast straight to DbCommonDataType. A value matching none of
                // the six cases below falls through the switch and adds no line.
                DbCommonDataType dataType = (DbCommonDataType)DbUtil.GetRowIntValue(row, Core2.ResourceKeys.atda());
                // A row is dropped when v is 1 or more or when its name is akez or avvz. For
                // example, v = 0 with any other name reaches the switch.
                if (v >= 1) continue;
                if (columnName == Core2.ResourceKeys.akez()) continue;
                if (columnName == Core2.ResourceKeys.avvz()) continue;
                // Each kept column yields one line: the prefix aybg, then the column name, then a
                // suffix chosen by type. The suffix is aydd for INT, ayde for DATE and DATETIME,
                // and aydf for VARCHAR, TEXT and CHAR. So a TEXT column named Code gives aybg +
                // Code + aydf.
                switch (dataType)
                {
                    case DbCommonDataType.INT:
                        body.AppendLine(Core2.ResourceKeys.aybg() + columnName + Core2.ResourceKeys.aydd());
                        break;
                    case DbCommonDataType.DATE:
                    case DbCommonDataType.DATETIME:
                        body.AppendLine(Core2.ResourceKeys.aybg() + columnName + Core2.ResourceKeys.ayde());
                        break;
                    case DbCommonDataType.VARCHAR:
                    case DbCommonDataType.TEXT:
                    case DbCommonDataType.CHAR:
                        body.AppendLine(Core2.ResourceKeys.aybg() + columnName + Core2.ResourceKeys.aydf());
                        break;
                }
            }
            // With no qualifying columns, bodyText is empty and the method gets an empty body.
            string bodyText = body.ToString();
            // The body is wrapped with JoinTypedMethodScript, with ahpr for imports, function name
            // and the two other string arguments, as bmig's is.
            method.Body = DataAccess2.SheetCodeGenerator.JoinTypedMethodScript(bodyText, imports, Core2.ResourceKeys.ahpr(), functionName, Core2.ResourceKeys.ahpr());
        }
    }

    /// <summary>
    /// Upgrade step that syncs three columns into table aqjt and sixteen into table ards, runs the
    /// follow-up statements for each, and then calls the base upgrade.
    /// </summary>
    internal class WorkflowUpgradeStep : App.Layouts.InstanceRecordUpgrade
    {
        /// <summary>
        /// Supplies this step's title from the resource string aqut.
        /// </summary>
        internal override string GetBaseTitle()
        {
            return Core2.ResourceKeys.aqut();
        }

        /// <summary>
        /// aqjt is handled before ards. An exception in the first helper skips the second and the
        /// base call.
        /// </summary>
        internal override void UpgradeSchema(App.Export.InstallContext context)
        {
            UpgradeSettingColumns(context);
            UpgradeFlowTable(context);

            base.UpgradeSchema(context);
        }

        /// <summary>
        /// Sixteen columns go to table ards: four int, five text and seven through
        /// AddNumericAssignment with the numbers 50, 200 or 1024. Statements bqtl and bqtm follow
        /// the sync in that order.
        /// </summary>
        private void UpgradeFlowTable(App.Export.InstallContext context)
        {
            List<SysSetColumn> columns = new List<SysSetColumn>();
            AddIntColumn(columns, Core2.ResourceKeys.bqtf());
            AddIntColumn(columns, Core2.ResourceKeys.bqtg());
            AddIntColumn(columns, Core2.ResourceKeys.bjbx());
            AddNumericAssignment(columns, Core2.ResourceKeys.bqth(), 50);
            AddNumericAssignment(columns, Core2.ResourceKeys.bqti(), 50);
            AddNumericAssignment(columns, Core2.ResourceKeys.asmv(), 200);
            AddNumericAssignment(columns, Core2.ResourceKeys.bqos(), 200);
            AddNumericAssignment(columns, Core2.ResourceKeys.bqot(), 200);
            AddTextColumn(columns, Core2.ResourceKeys.bqou());
            // AddMenuGroupColumns adds a column under the same key bjbu with AddTextColumn, on
            // tables arcv and ardc.
            AddNumericAssignment(columns, Core2.ResourceKeys.bjbu(), 1024);
            AddIntColumn(columns, Core2.ResourceKeys.bqqw());
            AddTextColumn(columns, Core2.ResourceKeys.bqqx());
            AddNumericAssignment(columns, Core2.ResourceKeys.bjce(), 50);
            AddTextColumn(columns, Core2.ResourceKeys.bqtj());
            AddTextColumn(columns, Core2.ResourceKeys.bqtk());
            AddTextColumn(columns, Core2.ResourceKeys.bqqy());

            SyncTableColumns(Core2.ResourceKeys.ards(), columns, context.Database, context.LogBuilder);
            ExecuteNonQuery(Core2.ResourceKeys.bqtl(), context.Database);
            ExecuteNonQuery(Core2.ResourceKeys.bqtm(), context.Database);
        }

        /// <summary>
        /// Adds two int columns and one text column to table aqjt, then runs bqtq.
        /// ColumnUpgradeStep.CreateTableIfMissing also syncs columns into aqjt but returns early
        /// once column bqxs exists there.
        /// </summary>
        private void UpgradeSettingColumns(App.Export.InstallContext context)
        {
            List<SysSetColumn> columns = new List<SysSetColumn>();
            AddIntColumn(columns, Core2.ResourceKeys.bqtn());
            AddIntColumn(columns, Core2.ResourceKeys.bqto());
            AddTextColumn(columns, Core2.ResourceKeys.bqtp());

            SyncTableColumns(Core2.ResourceKeys.aqjt(), columns, context.Database, context.LogBuilder);
            ExecuteNonQuery(Core2.ResourceKeys.bqtq(), context.Database);
        }
    }

    /// <summary>
    /// Upgrade step that adds columns to many tables, ensures a pick list exists, and rewrites
    /// script rows by adding two parameters to four named methods.
    /// </summary>
    internal class ColumnUpgradeStep : App.Layouts.InstanceRecordUpgrade
    {
        /// <summary>
        /// Supplies this step's title from the resource string bqtr.
        /// </summary>
        internal override string GetBaseTitle()
        {
            return Core2.ResourceKeys.bqtr();
        }

        /// <summary>
        /// CreateTableIfMissing runs first. UpgradeScriptRows sits among the column helpers, and
        /// EnsurePickList runs before the four menu and form group helpers. An exception anywhere
        /// skips everything after it, including the base call.
        /// </summary>
        internal override void UpgradeSchema(App.Export.InstallContext context)
        {
            CreateTableIfMissing(context);
            AddTextColumns(context);
            AddStatusColumns(context);
            AddCategoryColumns(context);
            UpgradeScriptRows(context);
            AddFlagColumns(context);
            AddNamedColumns(context);
            AddCompositeColumns(context);
            EnsurePickList(context);
            AddEnabledMenuGroup(context);
            AddDisabledMenuGroup(context);
            AddEnabledFormGroup(context);
            AddDisabledFormGroup(context);
            base.UpgradeSchema(context);
        }

        /// <summary>
        /// The enabled form group targets table alqo with l set to anca. AddColumnToSubTable and
        /// AddCategoryColumns use the same table alqo.
        /// </summary>
        internal void AddEnabledFormGroup(App.Export.InstallContext context)
        {
            AddFormGroupColumns(context, true, Core2.ResourceKeys.alqo(), Core2.ResourceKeys.anca());
        }

        /// <summary>
        /// The disabled form group targets table alqp with l set to anbv. AddStatusColumns uses the
        /// same table alqp.
        /// </summary>
        internal void AddDisabledFormGroup(App.Export.InstallContext context)
        {
            AddFormGroupColumns(context, false, Core2.ResourceKeys.alqp(), Core2.ResourceKeys.anbv());
        }

        /// <summary>
        /// Adds the shared form columns to table tableName, plus five extra columns when enabled is true or one
        /// different column when enabled is false. Then it runs SQL built around l.
        /// </summary>
        private void AddFormGroupColumns(App.Export.InstallContext context, bool enabled, string tableName, string l)
        {
            // There are eighteen shared columns: five int, eight text and five numeric with 1024
            // or 255. With enabled the total is 23, otherwise 19.
            List<SysSetColumn> columns = new List<SysSetColumn>();
            AddIntColumn(columns, Core2.ResourceKeys.bqkr());
            AddNumericAssignment(columns, Core2.ResourceKeys.bqts(), 1024);
            AddNumericAssignment(columns, Core2.ResourceKeys.bqtt(), 1024);
            AddTextColumn(columns, Core2.ResourceKeys.bqtu());
            AddTextColumn(columns, Core2.ResourceKeys.bqtv());
            AddIntColumn(columns, Core2.ResourceKeys.bqtw());
            AddTextColumn(columns, Core2.ResourceKeys.bqtx());
            AddNumericAssignment(columns, Core2.ResourceKeys.bqty(), 1024);
            AddIntColumn(columns, Core2.ResourceKeys.bqtz());
            AddIntColumn(columns, Core2.ResourceKeys.bqua());
            AddNumericAssignment(columns, Core2.ResourceKeys.bqub(), 255);
            AddNumericAssignment(columns, Core2.ResourceKeys.bquc(), 255);
            AddTextColumn(columns, Core2.ResourceKeys.bqud());
            AddTextColumn(columns, Core2.ResourceKeys.bque());
            AddTextColumn(columns, Core2.ResourceKeys.bquf());
            AddTextColumn(columns, Core2.ResourceKeys.bqug());
            AddTextColumn(columns, Core2.ResourceKeys.bquh());
            AddIntColumn(columns, Core2.ResourceKeys.bqui());

            if (enabled)
            {
                AddNumericAssignment(columns, Core2.ResourceKeys.bquj(), 1024);
                AddNumericAssignment(columns, Core2.ResourceKeys.bquk(), 1024);
                AddNumericAssignment(columns, Core2.ResourceKeys.bqul(), 1024);
                AddIntColumn(columns, Core2.ResourceKeys.bqum());
                AddIntColumn(columns, Core2.ResourceKeys.bqun());
            }
            else
            {
                AddIntColumn(columns, Core2.ResourceKeys.bquo());
            }

            // The sync happens before the SQL is built and run, so the statement executes against
            // the synced table.
            SyncTableColumns(tableName, columns, context.Database, context.LogBuilder);
            // For the enabled call the statement is bqjo + anca + bqup + bquq. For the disabled
            // call it is bqjo + anbv + bqup + bqur.
            string sql = Core2.ResourceKeys.bqjo() + l + Core2.ResourceKeys.bqup();

            if (enabled)
            {
                sql += Core2.ResourceKeys.bquq();
            }
            else
            {
                sql += Core2.ResourceKeys.bqur();
            }
            ExecuteNonQuery(sql, context.Database);
        }

        /// <summary>
        /// The enabled menu group targets table arcv with l set to ardz.
        /// </summary>
        internal void AddEnabledMenuGroup(App.Export.InstallContext context)
        {
            AddMenuGroupColumns(context, true, Core2.ResourceKeys.arcv(), Core2.ResourceKeys.ardz());
        }

        /// <summary>
        /// The disabled menu group targets table ardc with l set to ardx.
        /// </summary>
        internal void AddDisabledMenuGroup(App.Export.InstallContext context)
        {
            AddMenuGroupColumns(context, false, Core2.ResourceKeys.ardc(), Core2.ResourceKeys.ardx());
        }

        /// <summary>
        /// When enabled is true, eight columns are added first: three int, three numeric with 100
        /// and two text. Seventy-five shared columns then follow for both cases, giving 83 columns
        /// when enabled and 75 otherwise.
        /// </summary>
        private void AddMenuGroupColumns(App.Export.InstallContext context, bool enabled, string tableName, string l)
        {
            List<SysSetColumn> columns = new List<SysSetColumn>();

            if (enabled)
            {
                AddIntColumn(columns, Core2.ResourceKeys.bqus());
                AddIntColumn(columns, Core2.ResourceKeys.bqrm());
                AddNumericAssignment(columns, Core2.ResourceKeys.bqut(), 100);
                AddNumericAssignment(columns, Core2.ResourceKeys.asmz(), 100);
                AddTextColumn(columns, Core2.ResourceKeys.bquu());
                AddTextColumn(columns, Core2.ResourceKeys.bquv());
                AddIntColumn(columns, Core2.ResourceKeys.bquw());
                AddNumericAssignment(columns, Core2.ResourceKeys.bqux(), 100);
            }

            AddIntColumn(columns, Core2.ResourceKeys.bquy());
            AddNumericAssignment(columns, Core2.ResourceKeys.bquz(), 1024);
            AddNumericAssignment(columns, Core2.ResourceKeys.bqva(), 100);
            AddNumericAssignment(columns, Core2.ResourceKeys.bqvb(), 100);
            AddNumericAssignment(columns, Core2.ResourceKeys.bqvc(), 100);
            AddNumericAssignment(columns, Core2.ResourceKeys.bqvd(), 100);
            AddNumericAssignment(columns, Core2.ResourceKeys.bqve(), 100);
            AddNumericAssignment(columns, Core2.ResourceKeys.bqvf(), 100);
            AddNumericAssignment(columns, Core2.ResourceKeys.bqvg(), 255);
            AddNumericAssignment(columns, Core2.ResourceKeys.bqvh(), 255);
            AddNumericAssignment(columns, Core2.ResourceKeys.bqvi(), 255);
            AddNumericAssignment(columns, Core2.ResourceKeys.bqvj(), 255);
            AddNumericAssignment(columns, Core2.ResourceKeys.bqvk(), 255);
            AddNumericAssignment(columns, Core2.ResourceKeys.bqvl(), 255);
            AddIntColumn(columns, Core2.ResourceKeys.bqvm());
            AddIntColumn(columns, Core2.ResourceKeys.bqvn());
            // bqth and bqti get 100 here, while UpgradeFlowTable defines them with 50 on table
            // ards.
            AddNumericAssignment(columns, Core2.ResourceKeys.bqgu(), 100);
            AddNumericAssignment(columns, Core2.ResourceKeys.bqgv(), 100);
            AddNumericAssignment(columns, Core2.ResourceKeys.bqth(), 100);
            AddNumericAssignment(columns, Core2.ResourceKeys.bqti(), 100);
            AddNumericAssignment(columns, Core2.ResourceKeys.bqvo(), 100);
            AddNumericAssignment(columns, Core2.ResourceKeys.bqvp(), 100);
            AddNumericAssignment(columns, Core2.ResourceKeys.bqvq(), 100);
            AddNumericAssignment(columns, Core2.ResourceKeys.bqvr(), 100);
            AddNumericAssignment(columns, Core2.ResourceKeys.bqvs(), 100);
            AddNumericAssignment(columns, Core2.ResourceKeys.bqvt(), 100);
            AddNumericAssignment(columns, Core2.ResourceKeys.bqvu(), 100);
            AddNumericAssignment(columns, Core2.ResourceKeys.bqvv(), 100);
            AddTextColumn(columns, Core2.ResourceKeys.bqvw());
            AddNumericAssignment(columns, Core2.ResourceKeys.bqvx(), 1024);
            AddNumericAssignment(columns, Core2.ResourceKeys.bqvy(), 1024);
            AddNumericAssignment(columns, Core2.ResourceKeys.bqvz(), 100);
            AddNumericAssignment(columns, Core2.ResourceKeys.bqwa(), 100);
            AddNumericAssignment(columns, Core2.ResourceKeys.bqwb(), 100);
            AddIntColumn(columns, Core2.ResourceKeys.bqwc());
            AddNumericAssignment(columns, Core2.ResourceKeys.bqwd(), 100);
            AddNumericAssignment(columns, Core2.ResourceKeys.bqwe(), 100);
            AddNumericAssignment(columns, Core2.ResourceKeys.bqwf(), 100);
            AddNumericAssignment(columns, Core2.ResourceKeys.bqwg(), 100);
            AddNumericAssignment(columns, Core2.ResourceKeys.bqwh(), 100);
            AddNumericAssignment(columns, Core2.ResourceKeys.bqwi(), 100);
            AddNumericAssignment(columns, Core2.ResourceKeys.bqwj(), 100);
            AddNumericAssignment(columns, Core2.ResourceKeys.bqwk(), 100);
            AddNumericAssignment(columns, Core2.ResourceKeys.bqwl(), 100);
            AddNumericAssignment(columns, Core2.ResourceKeys.bqwm(), 100);
            AddNumericAssignment(columns, Core2.ResourceKeys.bqwn(), 100);
            AddNumericAssignment(columns, Core2.ResourceKeys.bqwo(), 100);
            AddNumericAssignment(columns, Core2.ResourceKeys.bqwp(), 100);
            AddNumericAssignment(columns, Core2.ResourceKeys.bqwq(), 100);
            AddNumericAssignment(columns, Core2.ResourceKeys.bqwr(), 100);
            AddNumericAssignment(columns, Core2.ResourceKeys.bqws(), 100);
            AddNumericAssignment(columns, Core2.ResourceKeys.bqwt(), 100);
            AddNumericAssignment(columns, Core2.ResourceKeys.bqwu(), 100);
            AddIntColumn(columns, Core2.ResourceKeys.bjbq());
            AddIntColumn(columns, Core2.ResourceKeys.bjbr());
            AddNumericAssignment(columns, Core2.ResourceKeys.bjbs(), 255);
            AddTextColumn(columns, Core2.ResourceKeys.bjbt());
            AddTextColumn(columns, Core2.ResourceKeys.bjbu());
            AddNumericAssignment(columns, Core2.ResourceKeys.bqwv(), 255);
            AddNumericAssignment(columns, Core2.ResourceKeys.bqww(), 100);
            AddNumericAssignment(columns, Core2.ResourceKeys.bqwx(), 100);
            AddIntColumn(columns, Core2.ResourceKeys.bqwy());
            AddIntColumn(columns, Core2.ResourceKeys.bqwz());
            AddNumericAssignment(columns, Core2.ResourceKeys.bqxa(), 255);
            AddNumericAssignment(columns, Core2.ResourceKeys.bqxb(), 255);
            AddNumericAssignment(columns, Core2.ResourceKeys.bqxc(), 100);
            AddNumericAssignment(columns, Core2.ResourceKeys.bqxd(), 100);
            AddNumericAssignment(columns, Core2.ResourceKeys.bqxe(), 100);
            AddNumericAssignment(columns, Core2.ResourceKeys.bqxf(), 100);
            AddNumericAssignment(columns, Core2.ResourceKeys.bqxg(), 100);
            AddNumericAssignment(columns, Core2.ResourceKeys.bqxh(), 100);
            AddNumericAssignment(columns, Core2.ResourceKeys.bqxi(), 100);
            AddIntColumn(columns, Core2.ResourceKeys.bqxj());
            AddIntColumn(columns, Core2.ResourceKeys.bqxk());
            AddNumericAssignment(columns, Core2.ResourceKeys.bqxl(), 50);
            // The SQL is bqjo + l + bqxm + bqxn, with bqxo appended only when enabled. The enabled
            // call therefore runs bqjo + ardz + bqxm + bqxn + bqxo.
            SyncTableColumns(tableName, columns, context.Database, context.LogBuilder);
            string sql = Core2.ResourceKeys.bqjo() + l + Core2.ResourceKeys.bqxm();

            sql += Core2.ResourceKeys.bqxn();

            if (enabled)
            {
                sql += Core2.ResourceKeys.bqxo();
            }
            ExecuteNonQuery(sql, context.Database);
        }

        /// <summary>
        /// Saves the global pick lists only when the lookup by name bmaf leaves pickList null. Once
        /// that list exists, later runs do nothing here.
        /// </summary>
        internal void EnsurePickList(App.Export.InstallContext context)
        {
            // log is a local copy of the reference. If SelectByName replaces the builder through
            // ref, context.LogBuilder still points at the old one.
            StringBuilder log = context.LogBuilder;
            DataAccess2.PickListDal pickListDal = new DataAccess2.PickListDal();
            SysPickList pickList = null;
            pickListDal.SelectByName(Core2.ResourceKeys.bmaf(), out pickList, ref log);
            if (pickList == null)
            {
                // BuildGlobalPickLists and SavePickLists both write to the same log.
                CodeGeneration.SoftwareInitializer.SavePickLists(CodeGeneration.SoftwareInitializer.BuildGlobalPickLists(log), log);
            }
        }

        /// <summary>
        /// Adds the int column bqxp to table arda, then runs bqxq.
        /// </summary>
        internal void AddNamedColumns(App.Export.InstallContext context)
        {
            List<SysSetColumn> columns = new List<SysSetColumn>();
            AddIntColumn(columns, Core2.ResourceKeys.bqxp());
            SyncTableColumns(Core2.ResourceKeys.arda(), columns, context.Database, context.LogBuilder);

            ExecuteNonQuery(Core2.ResourceKeys.bqxq(), context.Database);
        }

        /// <summary>
        /// Adds asmz with the number 100 to table arcz, then runs bqxr. The enabled menu group adds
        /// a column under the same key asmz with the same number.
        /// </summary>
        internal void AddCompositeColumns(App.Export.InstallContext context)
        {
            List<SysSetColumn> columns = new List<SysSetColumn>();
            AddNumericAssignment(columns, Core2.ResourceKeys.asmz(), 100);
            SyncTableColumns(Core2.ResourceKeys.arcz(), columns, context.Database, context.LogBuilder);

            ExecuteNonQuery(Core2.ResourceKeys.bqxr(), context.Database);
        }

        /// <summary>
        /// Returns at once when table aqjt already has column bqxs. Otherwise it syncs bqxs, blse
        /// and seven numeric columns with 100, then runs bqya. The statement therefore runs only
        /// while bqxs is still absent.
        /// </summary>
        internal void CreateTableIfMissing(App.Export.InstallContext context)
        {
            if (HasTableColumn(Core2.ResourceKeys.aqjt(), Core2.ResourceKeys.bqxs(), context.Database, context.LogBuilder)) return;

            List<SysSetColumn> columns = new List<SysSetColumn>();
            AddIntColumn(columns, Core2.ResourceKeys.bqxs());
            AddIntColumn(columns, Core2.ResourceKeys.blse());

            AddNumericAssignment(columns, Core2.ResourceKeys.bqxt(), 100);
            AddNumericAssignment(columns, Core2.ResourceKeys.bqxu(), 100);
            AddNumericAssignment(columns, Core2.ResourceKeys.bqxv(), 100);
            AddNumericAssignment(columns, Core2.ResourceKeys.bqxw(), 100);
            AddNumericAssignment(columns, Core2.ResourceKeys.bqxx(), 100);
            AddNumericAssignment(columns, Core2.ResourceKeys.bqxy(), 100);
            AddNumericAssignment(columns, Core2.ResourceKeys.bqxz(), 100);

            SyncTableColumns(Core2.ResourceKeys.aqjt(), columns, context.Database, context.LogBuilder);
            ExecuteNonQuery(Core2.ResourceKeys.bqya(), context.Database);
        }

        /// <summary>
        /// Adds three text columns to table alqn, which AddColumnToMainTable also extends, then
        /// runs bqye.
        /// </summary>
        internal void AddFlagColumns(App.Export.InstallContext context)
        {
            List<SysSetColumn> columns = new List<SysSetColumn>();
            AddTextColumn(columns, Core2.ResourceKeys.bqyb());
            AddTextColumn(columns, Core2.ResourceKeys.bqyc());
            AddTextColumn(columns, Core2.ResourceKeys.bqyd());
            SyncTableColumns(Core2.ResourceKeys.alqn(), columns, context.Database, context.LogBuilder);

            ExecuteNonQuery(Core2.ResourceKeys.bqye(), context.Database);
        }

        /// <summary>
        /// Adds the int column bqyf to table alqo, then runs bqyg. AddStatusColumns adds the same
        /// key to alqp and runs bqyh.
        /// </summary>
        internal void AddCategoryColumns(App.Export.InstallContext context)
        {
            List<SysSetColumn> columns = new List<SysSetColumn>();
            AddIntColumn(columns, Core2.ResourceKeys.bqyf());
            SyncTableColumns(Core2.ResourceKeys.alqo(), columns, context.Database, context.LogBuilder);

            ExecuteNonQuery(Core2.ResourceKeys.bqyg(), context.Database);
        }

        /// <summary>
        /// Adds the int column bqyf to table alqp, then runs bqyh.
        /// </summary>
        internal void AddStatusColumns(App.Export.InstallContext context)
        {
            List<SysSetColumn> columns = new List<SysSetColumn>();
            AddIntColumn(columns, Core2.ResourceKeys.bqyf());
            SyncTableColumns(Core2.ResourceKeys.alqp(), columns, context.Database, context.LogBuilder);

            ExecuteNonQuery(Core2.ResourceKeys.bqyh(), context.Database);
        }

        /// <summary>
        /// Reads every row from QueryAllTables and parses its arer text. In each row whose status
        /// is not ajvb it adds two aksv parameters to any method named blpo, blrb, blon or blpv. It
        /// then rebuilds the script and saves it under the row key read from akhd.
        /// </summary>
        internal void UpgradeScriptRows(App.Export.InstallContext context)
        {
            StringBuilder sbrMsg = new StringBuilder();
            // All rows share one message buffer and use the same ZmScript language when rebuilt.
            var tables = QueryAllTables(context.Database);

            foreach (DataRow row in tables.Rows)
            {
                string rowKey = DbUtil.GetRowStringValue(row, Core2.ResourceKeys.akhd());
                string storedScript = DbUtil.GetRowStringValue(row, Core2.ResourceKeys.arer());

                // A new builder is created per row, so each stored script is parsed and rebuilt on
                // its own.
                App.Export.ScriptBuilder builder = new App.Export.ScriptBuilder();
                builder.ParseScript(storedScript);
                if (builder.Status != Core2.ResourceKeys.ajvb())
                {
                    Nodes.ClassDef classDef = new Nodes.ClassDef();
                    if (builder.ClassDef != null)
                    {
                        classDef = builder.ClassDef;
                    }
                    foreach (Nodes.MethodDef method in classDef.Methods)
                    {
                        string methodName = method.Name;

                        // Only these four method names are changed. Every other method in the
                        // class is left as parsed.
                        if (methodName == Core2.ResourceKeys.blpo() || methodName == Core2.ResourceKeys.blrb() || methodName == Core2.ResourceKeys.blon() || methodName == Core2.ResourceKeys.blpv())
                        {
                            var parameters = method.parameters;
                            // Both ParamDef objects are created anew for each matching method, so
                            // no parameter instance is shared between methods. Both have Kind amhy
                            // and type aksv.
                            Nodes.ParamDef secondParam = new Nodes.ParamDef() { Name = Core2.ResourceKeys.blou(), Kind = Core2.ResourceKeys.amhy(), Text = Core2.ResourceKeys.bqyi(), TypeName = Core2.ResourceKeys.aksv() },
                            firstParam = new Nodes.ParamDef() { Name = Core2.ResourceKeys.blos(), Kind = Core2.ResourceKeys.amhy(), Text = Core2.ResourceKeys.blot(), TypeName = Core2.ResourceKeys.aksv() };

                            if (methodName == Core2.ResourceKeys.blpv())
                            {
                                // Both new parameters go before the last two existing ones. With
                                // [A, B, C, D], inserting at Count - 2 gives [A, B, firstParam, C, D],
                                // and the second insert (Count is now 5) gives [A, B, firstParam, secondParam, C,
                                // D]. The list needs at least two entries, or the index is
                                // negative and Insert throws.
                                parameters.Insert(parameters.Count - 2, firstParam);
                                parameters.Insert(parameters.Count - 2, secondParam);

                                var body = method.Body;
                                // The Contains check makes Split return at least two parts, so
                                // parts[1] exists. Scripts without the separator keep their text and
                                // only gain the two parameters.
                                if (body.Contains(QuanoTec.Sys.Global.AppEnvironment.SplitMethodScript))
                                {
                                    var parts = body.Split(QuanoTec.Sys.Global.AppEnvironment.SplitMethodScript);
                                    var imports = parts[1];
                                    // parts.Length > 4 means at least five parts, so parts[3]
                                    // exists. The model is parsed only when the third part equals
                                    // aqnj.
                                    if (parts.Length > 4 && parts[2] == Core2.ResourceKeys.aqnj())
                                    {
                                        // The JSON model in parts[3] is parsed, and its FieldSets
                                        // seed the registry that the new child nodes are created
                                        // against.
                                        var catalog = App.Export.ScriptCodeGen.ParseModel(parts[3]);
                                        App.Export.TypeRegistry registry = new App.Export.TypeRegistry();
                                        registry.SetItems(catalog.FieldSets);
                                        bool changed = false;
                                        // A match needs a TableNode whose KeyNode is a
                                        // MemberTypeSpec, whose MemberType is a LinkElement, and
                                        // whose Label2 equals blpo.
                                        foreach (Nodes.CodeNode entry in catalog.Entries)
                                        {
                                            if (entry is PageGeneration.TableNode tableNode)
                                            {
                                                if (tableNode.KeyNode() is PageGeneration.MemberTypeSpec keySpec)
                                                {
                                                    if (keySpec.MemberType is AndroidWriting.LinkElement link)
                                                    {
                                                        if (link.Label2() == Core2.ResourceKeys.blpo())
                                                        {
                                                            var children = link.Children();
                                                            changed = true;

                                                            // Each entry is registered in registry before its node is
                                                            // created from the returned value. blos is added
                                                            // before blou, matching the parameter order inserted
                                                            // above.
                                                            var firstVar = registry.AddType(Core2.ResourceKeys.blos(), Core2.ResourceKeys.aksv(), Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.blot());
                                                            var firstNode = ActionModels.NamedValueNode.Create(registry, firstVar);
                                                            children.Add(firstNode);

                                                            var secondVar = registry.AddType(Core2.ResourceKeys.blou(), Core2.ResourceKeys.aksv(), Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.bqyi());
                                                            var secondNode = ActionModels.NamedValueNode.Create(registry, secondVar);
                                                            children.Add(secondNode);
                                                            // break leaves the loop over catalog.Entries, so at
                                                            // most one link per method body gains the two child
                                                            // nodes.
                                                            break;
                                                        }
                                                    }
                                                }
                                            }

                                        }

                                        // The script is re-rendered and rejoined only if a node
                                        // was changed. Otherwise method.Script keeps its text, and
                                        // only the parameter list differs.
                                        if (changed)
                                        {
                                            string useTip = Core2.ResourceKeys.ahpr(), functionName = Core2.ResourceKeys.ahpr();

                                            // RenderModel may update useTip and functionName
                                            // through ref. The functionName it leaves behind is
                                            // passed to JoinMethodScript.
                                            var code = App.Export.ScriptCodeGen.RenderModel(catalog, context.Global, DallaRen.LanguageType.ZmScript, ref useTip, ref functionName);

                                            // The second part of the old split (imports) is
                                            // carried over unchanged. The rendered code, the model
                                            // JSON and functionName replace the rest.
                                            method.Body = DataAccess2.SheetCodeGenerator.JoinMethodScript(code, imports, catalog.ToJson(), functionName, Core2.ResourceKeys.ahpr());
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // The other three methods get the same pair appended at the end,
                                // in the same order as the blpv branch: firstParam (blos), then secondParam
                                // (blou).
                                parameters.Add(firstParam);
                                parameters.Add(secondParam);
                            }
                        }
                    }

                    // Every row that passed the status check is rebuilt and saved, even when no
                    // method matched. Only the arer field of the row keyed by rowKey is replaced.
                    var settingDal = new QuanoTec.Sys.DAL.SysSettingDal();
                    var language = DallaRen.LanguageType.ZmScript;
                    // BuildScript takes only the language and rebuilds from the builder's own
                    // parsed state.
                    string script = builder.BuildScript(language);
                    Dictionary<string, object> fields = new Dictionary<string, object>();
                    fields.Add(Core2.ResourceKeys.arer(), script);
                    // UpdateRawFields gets a one-entry dictionary keyed arer, so only that field
                    // of the rowKey row changes.
                    settingDal.UpdateRawFields(rowKey, fields, ref sbrMsg);

                }
            }
        }

        /// <summary>
        /// Adds four text columns to table bqjm, then runs bqyj. It is the second helper in
        /// UpgradeSchema, after CreateTableIfMissing.
        /// </summary>
        private void AddTextColumns(App.Export.InstallContext context)
        {
            List<SysSetColumn> columns = new List<SysSetColumn>();
            AddTextColumn(columns, Core2.ResourceKeys.azap());
            AddTextColumn(columns, Core2.ResourceKeys.azah());
            AddTextColumn(columns, Core2.ResourceKeys.azai());
            AddTextColumn(columns, Core2.ResourceKeys.azaj());
            SyncTableColumns(Core2.ResourceKeys.bqjm(), columns, context.Database, context.LogBuilder);

            ExecuteNonQuery(Core2.ResourceKeys.bqyj(), context.Database);
        }
    }
}
