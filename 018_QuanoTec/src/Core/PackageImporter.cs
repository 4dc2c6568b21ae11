/*
 * Imports an application package folder into the current system. It reads the package manifest,
 * runs the package's scripts, plans per-table deletes and conflict checks, and then executes the
 * queued SQL and database setup scripts. ImportPackage drives the whole flow, and the Sync helpers
 * append to one shared statements list and one shared errors list. Table rows are therefore
 * written only after every table has been checked and no conflict was found. Ids gathered by the
 * main-table passes feed the later detail and child passes, so the call order in ImportPackage
 * matters. The script helpers share one parser and one binding: the initial script run fills the
 * scope and argument array that the before-import and after-import functions use later.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Security.Permissions;
using DallaRen.Native;
using QuanoTec.Sys.Model;
using QuanoTec.Util.Com;

namespace Core
{
    internal class PackageImporter
    {
        /// <summary>
        /// Returns false and appends a message to log when the manifest is missing, the manifest
        /// type is wrong, the package number and version were already imported, or any conflict was
        /// found. Returns true once the queued statements, alter statements and setup scripts have
        /// run. The file copies, the initial script run and the before-import function happen
        /// before the conflict decision, so their effects stay even when the method later returns
        /// false.
        /// </summary>
        internal bool ImportPackage(string packageName, string packagePath, QuanoTec.Sys.Model.SysGlobal currentGlobal, StringBuilder log, QuanoTec.Util.Com.DelLogWriter logWriter, int logLevel)
        {
            // The manifest sits directly inside packagePath; every other package part is located
            // relative to that same folder.
            string manifestPath = System.IO.Path.Combine(packagePath, Core2.ResourceKeys.PackageManifestFile());
            if (!System.IO.File.Exists(manifestPath))
            {
                log.Append(Core2.ResourceKeys.MsgManifestMissing());
                return false;
            }
            // The manifest is parsed as UTF-8 JSON into a hash whose type entry, global section,
            // package section and tables section drive the rest of the import.
            com.jalvanix.ixritec.appcom.common.framework.ZmHash manifest = com.jalvanix.ixritec.appcom.common.util.JsonHelper.JsonToHash(System.IO.File.ReadAllText(manifestPath, Encoding.UTF8));
            if (manifest.GetStringValue(Core2.ResourceKeys.KeyType()) != Core2.ResourceKeys.AppPackageType())
            {
                log.Append(Core2.ResourceKeys.MsgNotAppPackage());
                return false;
            }
            // tablesHash maps each table name to the incoming rows for that table; every Sync
            // helper reads its rows from here by table name.
            com.jalvanix.ixritec.appcom.common.framework.ZmHash globalHash = manifest.GetHashValue(Core2.ResourceKeys.KeyGlobal());
            com.jalvanix.ixritec.appcom.common.framework.ZmHash packageHash = manifest.GetHashValue(Core2.ResourceKeys.KeyPackage());
            com.jalvanix.ixritec.appcom.common.framework.ZmHash tablesHash = manifest.GetHashValue(Core2.ResourceKeys.KeyTables());
            QuanoTec.Sys.Model.SysSetDatabase primaryDb = QuanoTec.Sys.Global.AppEnvironment.PRIMARY_DB;
            QuanoTec.Sys.Model.SysSetDatabase businessDb = QuanoTec.Sys.Global.AppEnvironment.MainBusinessDb;
            // packageGlobal holds the package's own global settings. It supplies the project
            // template, the schema version and the serial number used later, while currentGlobal
            // stays the running system's settings.
            QuanoTec.Sys.Model.SysGlobal packageGlobal = new QuanoTec.Sys.Model.SysGlobal();
            packageGlobal.ReadData(globalHash);
            // Setup scripts are picked per database type, for example
            // packagePath/<setup>/<primary>/<type name of the primary database>, so a package can
            // ship different scripts for each engine.
            string primarySetupPath = System.IO.Path.Combine(packagePath, Core2.ResourceKeys.SetupFolder(), Core2.ResourceKeys.PrimaryDbFolder(), SysSetupBuilder.GetDbTypeName(primaryDb.DbType));
            string businessSetupPath = System.IO.Path.Combine(packagePath, Core2.ResourceKeys.SetupFolder(), Core2.ResourceKeys.BusinessDbFolder(), SysSetupBuilder.GetDbTypeName(businessDb.DbType));
            // Placeholders from the package's project template are mapped to the current system's
            // company, product, name and module codes before the setup scripts run.
            Dictionary<string, string> replacements = QuanoTec.Sys.Core.LoadGenData.BuildTemplateReplacements(packageGlobal.CreateProjectTemplate(), currentGlobal.CompanyCode, currentGlobal.ProductCode, currentGlobal.Name, currentGlobal.ModuleCode);
            // Each of the three package scripts goes through StripMethodScript before use. A null
            // or empty result later makes RunImportScript and RunScriptFunction skip that script.
            string initScript = DataAccess2.SheetCodeGenerator.StripMethodScript(packageHash.GetStringValue(Core2.ResourceKeys.KeyInitScript()));
            string beforeScript = DataAccess2.SheetCodeGenerator.StripMethodScript(packageHash.GetStringValue(Core2.ResourceKeys.KeyBeforeImportScript()));
            string afterScript = DataAccess2.SheetCodeGenerator.StripMethodScript(packageHash.GetStringValue(Core2.ResourceKeys.KeyAfterImportScript()));
            Utilities.ScriptBinding binding = new Utilities.ScriptBinding();
            Binding.ScriptParser parser = new Binding.ScriptParser();
            // Runs the combined package script as a full import, with the primary database
            // provider as source and the business database provider as target. This run fills
            // binding.Scope and binding.Members, which the before-import and after-import calls at
            // the end rely on. It happens before the already-imported check.
            RunImportScript(parser, binding, Core2.ResourceKeys.ImportScriptName(), Core2.ResourceKeys.ImportScriptSource(), true, QuanoTec.Sys.Global.AppEnvironment.GetCurDbByDb(primaryDb), QuanoTec.Sys.Global.AppEnvironment.GetCurDbByDb(businessDb), globalHash, packageGlobal, packageHash, tablesHash, manifest, initScript, beforeScript, afterScript, logWriter, logLevel);
            string rulesJson = packageHash.GetStringValue(Core2.ResourceKeys.KeyReplaceRules());
            com.jalvanix.ixritec.appcom.common.framework.ZmHashList rules = new com.jalvanix.ixritec.appcom.common.framework.ZmHashList();
            Dictionary<string, com.jalvanix.ixritec.appcom.common.framework.ZmHash> replaceRules = new Dictionary<string, com.jalvanix.ixritec.appcom.common.framework.ZmHash>();
            // Replace rules are parsed only when the raw JSON contains the rules marker. Otherwise
            // replaceRules stays empty and no incoming row is treated as a replacement.
            if (rulesJson != null && rulesJson.Contains(Core2.ResourceKeys.RulesMark()))
            {
                rules = com.jalvanix.ixritec.appcom.common.util.JsonHelper.JsonToHash(rulesJson).GetHashListValue(Core2.ResourceKeys.KeyRules());
                if (rules != null && rules.Count > 0)
                {
                    foreach (com.jalvanix.ixritec.appcom.common.framework.ZmHash rule in rules)
                    {
                        string ruleId = rule.GetStringValue(Core2.ResourceKeys.KeyId());
                        string mode = rule.GetStringValue(Core2.ResourceKeys.KeyMode());
                        // Rules with an empty or default mode are dropped, and for a repeated rule
                        // id only the first rule is kept. With two rules for id X, the second is
                        // ignored.
                        if (mode != Core2.ResourceKeys.EmptyText() && mode != Core2.ResourceKeys.ModeDefault() && !replaceRules.ContainsKey(ruleId))
                        {
                            replaceRules.Add(ruleId, rule);
                        }
                    }
                }
            }
            string packageNo = packageHash.GetStringValue(Core2.ResourceKeys.KeyPackageNo());
            List<string> allMainIds = new System.Collections.Generic.List<string>();
            com.jalvanix.ixritec.appcom.common.db.BaseProvider provider = QuanoTec.Sys.Global.AppEnvironment.GetCurDbByDb(primaryDb);
            System.Collections.Generic.List<string> statements = new System.Collections.Generic.List<string>();
            List<string> errors = new System.Collections.Generic.List<string>();
            string version = packageHash.GetStringValue(Core2.ResourceKeys.KeyVersion());
            // The package-number and version values are escaped and placed inside quoted SQL
            // literals. Any matching row in the package table stops the import before files are
            // copied or statements are queued.
            if (provider.SelectHashList(Core2.ResourceKeys.TableAppPackage(), Core2.ResourceKeys.WherePackageNo() + EscapeSql(packageNo) + Core2.ResourceKeys.AndVersion() + EscapeSql(version) + Core2.ResourceKeys.QuoteEnd(), Core2.ResourceKeys.EmptyText(), new string[]
            {
                Core2.ResourceKeys.SelectIdColumn()
            }).Count > 0)
            {
                string message = Core2.ResourceKeys.MsgPackageAlreadyImported();
                log.AppendLine(message);
                logWriter(LogType.SystemInformation, message, logLevel);
                return false;
            }
            string staticFiles = packageHash.GetStringValue(Core2.ResourceKeys.KeyStaticFiles());
            // Static files are listed as relative paths and copied from the package folder to the
            // project's static store parent path. This runs before the conflict checks, so copies
            // remain even if the import returns false.
            if (staticFiles != null && staticFiles.Contains(Core2.ResourceKeys.FilesMark()))
            {
                com.jalvanix.ixritec.appcom.common.framework.ZmHashList files = com.jalvanix.ixritec.appcom.common.util.JsonHelper.JsonToHash(staticFiles).GetHashListValue(Core2.ResourceKeys.KeyFiles());
                if (files.Count > 0)
                {
                    foreach (com.jalvanix.ixritec.appcom.common.framework.ZmHash file in files)
                    {
                        string relativePath = file.GetStringValue(Core2.ResourceKeys.KeyPath());
                        QuanoTec.AppTools.GenTemplates.CopyFileIfExists(packagePath, QuanoTec.Sys.Global.AppEnvironment.CurProjectStaticStoreParentPath, relativePath, log, logWriter, logLevel);
                    }
                }
            }
            // The before-import function runs after the file copy and before any table is planned.
            // It receives the arguments prepared during the initial script run.
            RunScriptFunction(beforeScript, Core2.ResourceKeys.BeforeImportFunction(), parser, binding);
            // mainTable01Ids receives the ids replaced in the first main table. The following
            // detail passes use them as parent keys: detail rows linked to those parents are
            // deleted and exempted from the conflict check.
            List<string> mainTable01Ids = new System.Collections.Generic.List<string>();
            SyncMainTable(tablesHash, mainTable01Ids, allMainIds, Core2.ResourceKeys.MainTable01(), packageNo, errors, provider, statements, replaceRules, log);
            SyncDetailTable(tablesHash, mainTable01Ids, Core2.ResourceKeys.DetailTable01(), Core2.ResourceKeys.LinkColumn01(), Core2.ResourceKeys.MainTable01(), packageNo, errors, provider, statements, replaceRules, log);
            SyncDetailTable(tablesHash, mainTable01Ids, Core2.ResourceKeys.DetailTable02(), Core2.ResourceKeys.LinkColumn01(), Core2.ResourceKeys.MainTable01(), packageNo, errors, provider, statements, replaceRules, log);
            SyncDetailTable(tablesHash, mainTable01Ids, Core2.ResourceKeys.DetailTable03(), Core2.ResourceKeys.LinkColumn01(), Core2.ResourceKeys.MainTable01(), packageNo, errors, provider, statements, replaceRules, log);
            SyncDetailTable(tablesHash, mainTable01Ids, Core2.ResourceKeys.DetailTable04(), Core2.ResourceKeys.LinkColumn02(), Core2.ResourceKeys.MainTable01(), packageNo, errors, provider, statements, replaceRules, log);
            SyncDetailTable(tablesHash, mainTable01Ids, Core2.ResourceKeys.DetailTable05(), Core2.ResourceKeys.LinkColumn01(), Core2.ResourceKeys.MainTable01(), packageNo, errors, provider, statements, replaceRules, log);
            SyncTable(tablesHash, Core2.ResourceKeys.MainTable02(), packageNo, errors, provider, statements, replaceRules, log);
            SyncTable(tablesHash, Core2.ResourceKeys.MainTable03(), packageNo, errors, provider, statements, replaceRules, log);
            List<string> mainTable04Ids = new System.Collections.Generic.List<string>();
            // The ids replaced in the fourth main table become the parent ids for the fifth main
            // table's child pass, which also applies replace rules to its own rows.
            SyncMainTable(tablesHash, mainTable04Ids, allMainIds, Core2.ResourceKeys.MainTable04(), packageNo, errors, provider, statements, replaceRules, log);
            List<string> mainTable05Ids = new System.Collections.Generic.List<string>();
            SyncChildTable(tablesHash, mainTable05Ids, packageNo, Core2.ResourceKeys.MainTable05(), Core2.ResourceKeys.LinkColumn03(), mainTable04Ids, errors, provider, statements, replaceRules, log, true);
            SyncTable(tablesHash, Core2.ResourceKeys.MainTable06(), packageNo, errors, provider, statements, replaceRules, log);
            List<string> mainTable07Ids = new System.Collections.Generic.List<string>();
            List<string> mainTable07Collected = new System.Collections.Generic.List<string>();
            // The seventh, fifteenth and seventeenth main tables collect into their own lists
            // instead of allMainIds. As a result they do not feed the thirteenth detail table or
            // the keyed passes below, and only reach the fourteenth detail table through ownerIds.
            SyncMainTable(tablesHash, mainTable07Ids, mainTable07Collected, Core2.ResourceKeys.MainTable07(), packageNo, errors, provider, statements, replaceRules, log);
            SyncTable(tablesHash, Core2.ResourceKeys.MainTable08(), packageNo, errors, provider, statements, replaceRules, log);
            SyncTable(tablesHash, Core2.ResourceKeys.MainTable09(), packageNo, errors, provider, statements, replaceRules, log);
            SyncTable(tablesHash, Core2.ResourceKeys.MainTable10(), packageNo, errors, provider, statements, replaceRules, log);
            List<string> mainTable11Ids = new System.Collections.Generic.List<string>();
            SyncMainTable(tablesHash, mainTable11Ids, allMainIds, Core2.ResourceKeys.MainTable11(), packageNo, errors, provider, statements, replaceRules, log);
            SyncDetailTable(tablesHash, mainTable11Ids, Core2.ResourceKeys.DetailTable06(), Core2.ResourceKeys.LinkColumn04(), Core2.ResourceKeys.MainTable11(), packageNo, errors, provider, statements, replaceRules, log);
            SyncDetailTable(tablesHash, mainTable11Ids, Core2.ResourceKeys.DetailTable07(), Core2.ResourceKeys.LinkColumn04(), Core2.ResourceKeys.MainTable11(), packageNo, errors, provider, statements, replaceRules, log);
            SyncDetailTable(tablesHash, mainTable11Ids, Core2.ResourceKeys.DetailTable08(), Core2.ResourceKeys.LinkColumn04(), Core2.ResourceKeys.MainTable11(), packageNo, errors, provider, statements, replaceRules, log);
            SyncDetailTable(tablesHash, mainTable11Ids, Core2.ResourceKeys.DetailTable09(), Core2.ResourceKeys.LinkColumn04(), Core2.ResourceKeys.MainTable11(), packageNo, errors, provider, statements, replaceRules, log);
            SyncDetailTable(tablesHash, mainTable11Ids, Core2.ResourceKeys.DetailTable10(), Core2.ResourceKeys.LinkColumn04(), Core2.ResourceKeys.MainTable11(), packageNo, errors, provider, statements, replaceRules, log);
            List<string> mainTable12Ids = new System.Collections.Generic.List<string>();
            SyncMainTable(tablesHash, mainTable12Ids, allMainIds, Core2.ResourceKeys.MainTable12(), packageNo, errors, provider, statements, replaceRules, log);
            SyncDetailTable(tablesHash, mainTable12Ids, Core2.ResourceKeys.DetailTable11(), Core2.ResourceKeys.LinkColumn05(), Core2.ResourceKeys.MainTable12(), packageNo, errors, provider, statements, replaceRules, log);
            SyncTable(tablesHash, Core2.ResourceKeys.MainTable13(), packageNo, errors, provider, statements, replaceRules, log);
            SyncTable(tablesHash, Core2.ResourceKeys.MainTable14(), packageNo, errors, provider, statements, replaceRules, log);
            List<string> mainTable15Ids = new System.Collections.Generic.List<string>();
            List<string> mainTable15Collected = new System.Collections.Generic.List<string>();
            SyncMainTable(tablesHash, mainTable15Ids, mainTable15Collected, Core2.ResourceKeys.MainTable15(), packageNo, errors, provider, statements, replaceRules, log);
            SyncDetailTable(tablesHash, mainTable15Ids, Core2.ResourceKeys.DetailTable12(), Core2.ResourceKeys.LinkColumn06(), Core2.ResourceKeys.MainTable15(), packageNo, errors, provider, statements, replaceRules, log);
            // The fifteenth main table's rows are read here, while the queued deletes have not yet
            // run, so the rows about to be replaced are still present. Their names drive the alter
            // statements after the data is written.
            com.jalvanix.ixritec.appcom.common.framework.ZmHashList changedTables = SelectByKeys(provider, Core2.ResourceKeys.MainTable15(), Core2.ResourceKeys.KeyId(), mainTable15Ids);
            SyncTable(tablesHash, Core2.ResourceKeys.MainTable16(), packageNo, errors, provider, statements, replaceRules, log);
            List<string> mainTable17Ids = new System.Collections.Generic.List<string>();
            List<string> mainTable17Collected = new System.Collections.Generic.List<string>();
            SyncMainTable(tablesHash, mainTable17Ids, mainTable17Collected, Core2.ResourceKeys.MainTable17(), packageNo, errors, provider, statements, replaceRules, log);
            SyncTable(tablesHash, Core2.ResourceKeys.MainTable18(), packageNo, errors, provider, statements, replaceRules, log);
            SyncTable(tablesHash, Core2.ResourceKeys.MainTable19(), packageNo, errors, provider, statements, replaceRules, log);
            // The result list passed here is discarded. Only the deletes and conflict checks for
            // rows linked to allMainIds or to this package number matter.
            SyncChildTable(tablesHash, new System.Collections.Generic.List<string>(), packageNo, Core2.ResourceKeys.DetailTable13(), Core2.ResourceKeys.LinkColumn07(), allMainIds, errors, provider, statements, replaceRules, log);
            // ownerIds gathers every collected main-table id plus the package's serial number. The
            // fourteenth detail table is then cleared and checked for all of them at once.
            List<string> ownerIds = new System.Collections.Generic.List<string>();
            ownerIds.AddRange(allMainIds);
            ownerIds.AddRange(mainTable15Ids);
            ownerIds.AddRange(mainTable17Ids);
            ownerIds.AddRange(mainTable07Ids);
            ownerIds.Add(packageGlobal.SerialNo);
            SyncChildTable(tablesHash, new System.Collections.Generic.List<string>(), packageNo, Core2.ResourceKeys.DetailTable14(), Core2.ResourceKeys.LinkColumn07(), ownerIds, errors, provider, statements, replaceRules, log, false);
            SyncTableByKeys(tablesHash, Core2.ResourceKeys.DetailTable15(), Core2.ResourceKeys.LinkColumn08(), allMainIds, errors, provider, statements, replaceRules, log);
            SyncTableByKeys(tablesHash, Core2.ResourceKeys.DetailTable16(), Core2.ResourceKeys.LinkColumn07(), allMainIds, errors, provider, statements, replaceRules, log);
            // The seventeenth detail table is keyed both by the collected main ids and by the
            // package number itself.
            List<string> packageOwnerIds = new System.Collections.Generic.List<string>();
            packageOwnerIds.AddRange(allMainIds);
            packageOwnerIds.Add(packageNo);
            SyncTableByKeys(tablesHash, Core2.ResourceKeys.DetailTable17(), Core2.ResourceKeys.LinkColumn07(), packageOwnerIds, errors, provider, statements, replaceRules, log);
            // All conflict messages are reported together, one per line, and the method returns
            // before any queued statement runs. The database tables are left as they were.
            if (errors.Count > 0)
            {
                StringBuilder errorText = new StringBuilder();
                foreach (string error in errors)
                {
                    errorText.AppendLine(error);
                }
                log.AppendLine(errorText.ToString());
                logWriter(LogType.SystemInformation, errorText.ToString(), logLevel);
                return false;
            }
            // Statements run in the order they were queued: each table's deletes come before the
            // next table's, following the sequence of Sync calls above.
            foreach (string statement in statements)
            {
                provider.ExecNonQuery(statement);
            }
            if (changedTables != null && changedTables.Count > 0)
            {
                foreach (com.jalvanix.ixritec.appcom.common.framework.ZmHash table in changedTables)
                {
                    // Each changed table's name is normalized with underscores and used to run a
                    // named alter statement against the business database. Messages go into log by
                    // reference.
                    QuanoTec.Framework.ETL.PhysicalFactory.ExecNamedAlterStatement(Utilities.CaseConverter.NormalizeWithUnderscore(table.GetStringValue(Core2.ResourceKeys.KeyName())), businessDb, ref log);
                }
            }
            // Setup scripts run after the data changes, first for the primary database and then
            // for the business database, with the same placeholder replacements.
            CodeGeneration.DatabaseInstaller.RunSetupScripts(primarySetupPath, primaryDb, replacements, log);
            CodeGeneration.DatabaseInstaller.RunSetupScripts(businessSetupPath, businessDb, replacements, log);
            // The stored schema version only moves forward. With a current value of 3 and a
            // package value of 5, 5 is saved and currentGlobal is updated to 5; with equal or
            // lower package values nothing changes.
            if (currentGlobal.SchemaVersion < packageGlobal.SchemaVersion)
            {
                QuanoTec.Sys.DAL.SysGlobalDal globalDal = new QuanoTec.Sys.DAL.SysGlobalDal();
                globalDal.SaveMaxId(packageGlobal.SchemaVersion, ref log);
                currentGlobal.SchemaVersion = packageGlobal.SchemaVersion;
            }
            // The after-import function runs last, once data, alter statements, setup scripts and
            // the schema version are done.
            RunScriptFunction(afterScript, Core2.ResourceKeys.AfterImportFunction(), parser, binding);
            return true;
        }

        /// <summary>
        /// Does nothing when all three scripts are null or empty. Otherwise it clears the argument
        /// array, builds one combined script and executes it, and throws when execution returns
        /// null. isFullImport is passed through to the script as its first argument.
        /// </summary>
        internal static void RunImportScript(Binding.ScriptParser parser, Utilities.ScriptBinding binding, string scriptName, string scriptSource, bool isFullImport, com.jalvanix.ixritec.appcom.common.db.BaseProvider sourceProvider, com.jalvanix.ixritec.appcom.common.db.BaseProvider targetProvider, com.jalvanix.ixritec.appcom.common.framework.ZmHash globalHash, QuanoTec.Sys.Model.SysGlobal packageGlobal, com.jalvanix.ixritec.appcom.common.framework.ZmHash packageHash, com.jalvanix.ixritec.appcom.common.framework.ZmHash tablesHash, com.jalvanix.ixritec.appcom.common.framework.ZmHash manifest, string initScript, string beforeScript, string afterScript, QuanoTec.Util.Com.DelLogWriter logWriter, int logLevel)
        {
            if (!string.IsNullOrEmpty(beforeScript) || !string.IsNullOrEmpty(afterScript) || !string.IsNullOrEmpty(initScript))
            {
                // The arguments are reset before execution, so members from an earlier run are
                // never reused if ApplyScriptArgs is not reached.
                binding.Members = new DallaRen.Native.JsInstance[0];
                Dictionary<string, string> genParams = BuildGenParams(packageHash, globalHash, packageGlobal, initScript, beforeScript, afterScript);
                // Arguments are positional: globalHash lands in ExecuteWithContext's packageHash,
                // packageHash in configHash, tablesHash in scriptHash, and manifest in
                // contextHash.
                if (ExecuteWithContext(parser, binding, scriptName, scriptSource, isFullImport, sourceProvider, targetProvider, globalHash, packageHash, tablesHash, manifest, genParams, logWriter, logLevel) == null)
                {
                    throw new Exception(Core2.ResourceKeys.MsgScriptFailed());
                }
            }
        }

        /// <summary>
        /// Finds rows already tied to this package number, or linked through parentColumn to
        /// parentIds. It queues a delete of the rows linked to parentIds, and conflict-checks
        /// incoming rows that are not among those found. When applyRules is set, rows named by
        /// replace rules are also deleted and exempted. The found and replaced ids are appended to
        /// resultIds only when the table has incoming rows.
        /// </summary>
        private void SyncChildTable(com.jalvanix.ixritec.appcom.common.framework.ZmHash tablesHash, System.Collections.Generic.List<string> resultIds, string packageNo, string tableName, string parentColumn, System.Collections.Generic.List<string> parentIds, System.Collections.Generic.List<string> errors, com.jalvanix.ixritec.appcom.common.db.BaseProvider provider, System.Collections.Generic.List<string> statements, Dictionary<string, com.jalvanix.ixritec.appcom.common.framework.ZmHash> replaceRules, StringBuilder log, bool applyRules = false)
        {
            // SqlIsNull substitutes a replacement value for a null package number, so rows without
            // a package number can still be compared with the quoted packageNo.
            string packageColumn = provider.SqlIsNull(Core2.ResourceKeys.ColPackageNo(), Core2.ResourceKeys.NullReplacement());
            string where = Core2.ResourceKeys.Space() + packageColumn + Core2.ResourceKeys.EqualsQuote() + EscapeSql(packageNo) + Core2.ResourceKeys.QuoteEnd();
            // Without parent ids the filter matches only on the package number. With parent ids it
            // gains a second branch, built from resource fragments, that tests the package column
            // together with parentColumn against the escaped id list.
            if (parentIds.Count > 0)
            {
                string parentFilter = Core2.ResourceKeys.InOpen() + string.Join(Core2.ResourceKeys.ListSeparator(), parentIds.ConvertAll<string>(EscapeSql)) + Core2.ResourceKeys.QuoteEnd();
                where = where + Core2.ResourceKeys.OrPartStart() + packageColumn + Core2.ResourceKeys.OrPartAnd() + parentColumn + Core2.ResourceKeys.OrPartIn() + parentFilter + Core2.ResourceKeys.OrPartEnd();
            }
            com.jalvanix.ixritec.appcom.common.framework.ZmHashList existing = provider.SelectHashList(tableName, where, Core2.ResourceKeys.EmptyText(), new string[]
            {
                Core2.ResourceKeys.SelectIdColumn()
            });
            System.Collections.Generic.List<string> existingIds = CollectIds(existing);
            // The delete covers only rows linked to parentIds. Rows found solely through the
            // package-number match are exempted from the conflict check but are not deleted here.
            AddDeleteByKeys(tableName, parentColumn, parentIds, statements);
            com.jalvanix.ixritec.appcom.common.framework.ZmHashList incoming = tablesHash.GetHashListValue(tableName);
            // An empty incoming list ends the pass after the delete is queued, so linked rows are
            // still removed even when the package brings none.
            if (incoming.Count < 1)
            {
                return;
            }
            if (applyRules)
            {
                System.Collections.Generic.List<string> replacedIds = new System.Collections.Generic.List<string>();
                CollectReplacedIds(incoming, replacedIds, tableName, provider, replaceRules);
                AddDeleteByIds(tableName, replacedIds, statements);
                existingIds.AddRange(replacedIds);
            }
            CheckConflicts(provider, existingIds, tableName, incoming, errors);
            resultIds.AddRange(existingIds);
        }

        /// <summary>
        /// Deletes every existing row whose keyColumn value is in keys, then conflict-checks
        /// incoming rows whose ids were not among those existing rows. With empty keys no query or
        /// delete happens, and every incoming row is checked.
        /// </summary>
        private void SyncTableByKeys(com.jalvanix.ixritec.appcom.common.framework.ZmHash tablesHash, string tableName, string keyColumn, System.Collections.Generic.List<string> keys, System.Collections.Generic.List<string> errors, com.jalvanix.ixritec.appcom.common.db.BaseProvider provider, System.Collections.Generic.List<string> statements, Dictionary<string, com.jalvanix.ixritec.appcom.common.framework.ZmHash> replaceRules, StringBuilder log)
        {
            com.jalvanix.ixritec.appcom.common.framework.ZmHashList existing = SelectByKeys(provider, tableName, keyColumn, keys);
            System.Collections.Generic.List<string> existingIds = CollectIds(existing);
            AddDeleteByKeys(tableName, keyColumn, keys, statements);
            com.jalvanix.ixritec.appcom.common.framework.ZmHashList incoming = tablesHash.GetHashListValue(tableName);
            if (incoming.Count < 1)
            {
                return;
            }
            CheckConflicts(provider, existingIds, tableName, incoming, errors);
        }

        /// <summary>
        /// Treats rows linked to parentIds through linkColumn as owned by the replaced parents.
        /// They are all deleted, and incoming rows with those ids are not reported as conflicts.
        /// For parents [A], existing detail rows d1 and d2 linked to A are queued for deletion, and
        /// incoming d1 passes without a check.
        /// </summary>
        private void SyncDetailTable(com.jalvanix.ixritec.appcom.common.framework.ZmHash tablesHash, System.Collections.Generic.List<string> parentIds, string tableName, string linkColumn, string parentTable, string packageNo, System.Collections.Generic.List<string> errors, com.jalvanix.ixritec.appcom.common.db.BaseProvider provider, System.Collections.Generic.List<string> statements, Dictionary<string, com.jalvanix.ixritec.appcom.common.framework.ZmHash> replaceRules, StringBuilder log)
        {
            com.jalvanix.ixritec.appcom.common.framework.ZmHashList existing = SelectByKeys(provider, tableName, linkColumn, parentIds);
            System.Collections.Generic.List<string> existingIds = CollectIds(existing);
            AddDeleteByKeys(tableName, linkColumn, parentIds, statements);
            com.jalvanix.ixritec.appcom.common.framework.ZmHashList incoming = tablesHash.GetHashListValue(tableName);
            if (incoming.Count < 1)
            {
                return;
            }
            CheckConflicts(provider, existingIds, tableName, incoming, errors);
        }

        /// <summary>
        /// Queues a single delete with an IN list over the escaped keys. An empty key list queues
        /// nothing, which avoids emitting an empty IN list.
        /// </summary>
        private void AddDeleteByKeys(string tableName, string keyColumn, System.Collections.Generic.List<string> keys, System.Collections.Generic.List<string> statements)
        {
            if (keys.Count > 0)
            {
                string where = Core2.ResourceKeys.Space() + keyColumn + Core2.ResourceKeys.InListOpen() + string.Join(Core2.ResourceKeys.ListSeparator(), keys.ConvertAll<string>(EscapeSql)) + Core2.ResourceKeys.InListClose();
                statements.Add(Core2.ResourceKeys.DeleteFrom() + tableName + Core2.ResourceKeys.WhereKeyword() + where);
            }
        }

        /// <summary>
        /// Each row's id is taken from the id key. A row without one contributes a null entry,
        /// which still counts when lists are compared later.
        /// </summary>
        private System.Collections.Generic.List<string> CollectIds(com.jalvanix.ixritec.appcom.common.framework.ZmHashList rows)
        {
            System.Collections.Generic.List<string> ids = new System.Collections.Generic.List<string>();
            foreach (com.jalvanix.ixritec.appcom.common.framework.ZmHash row in rows)
            {
                string id = row.GetStringValue(Core2.ResourceKeys.KeyId());
                ids.Add(id);
            }
            return ids;
        }

        /// <summary>
        /// Returns an empty list without querying when keys is empty. Otherwise it selects only the
        /// id column of rows whose keyColumn is in the escaped key list.
        /// </summary>
        private com.jalvanix.ixritec.appcom.common.framework.ZmHashList SelectByKeys(com.jalvanix.ixritec.appcom.common.db.BaseProvider provider, string tableName, string keyColumn, System.Collections.Generic.List<string> keys)
        {
            com.jalvanix.ixritec.appcom.common.framework.ZmHashList rows = new com.jalvanix.ixritec.appcom.common.framework.ZmHashList();
            if (keys.Count > 0)
            {
                string where = Core2.ResourceKeys.Space() + keyColumn + Core2.ResourceKeys.InListOpen() + string.Join(Core2.ResourceKeys.ListSeparator(), keys.ConvertAll<string>(EscapeSql)) + Core2.ResourceKeys.InListClose();
                rows = provider.SelectHashList(tableName, where, Core2.ResourceKeys.EmptyText(), new string[]
                {
                    Core2.ResourceKeys.SelectIdColumn()
                });
            }
            return rows;
        }

        /// <summary>
        /// Plans one main table. Ids chosen by replace rules are queued for deletion and exempted
        /// from the conflict check, and then appended to collectedIds. replacedIds doubles as the
        /// output the caller passes on to the detail passes. When the table has no incoming rows,
        /// both lists stay untouched.
        /// </summary>
        private void SyncMainTable(com.jalvanix.ixritec.appcom.common.framework.ZmHash tablesHash, System.Collections.Generic.List<string> replacedIds, System.Collections.Generic.List<string> collectedIds, string tableName, string packageNo, System.Collections.Generic.List<string> errors, com.jalvanix.ixritec.appcom.common.db.BaseProvider provider, System.Collections.Generic.List<string> statements, Dictionary<string, com.jalvanix.ixritec.appcom.common.framework.ZmHash> replaceRules, StringBuilder log)
        {
            com.jalvanix.ixritec.appcom.common.framework.ZmHashList incoming = tablesHash.GetHashListValue(tableName);
            if (incoming.Count < 1)
            {
                return;
            }
            CollectReplacedIds(incoming, replacedIds, tableName, provider, replaceRules);
            AddDeleteByIds(tableName, replacedIds, statements);
            CheckConflicts(provider, replacedIds, tableName, incoming, errors);
            collectedIds.AddRange(replacedIds);
        }

        /// <summary>
        /// Maps incoming rows that have a replace rule to the existing ids that must be deleted.
        /// By-target mode looks up the rule's target id in the same table. By-code mode applies
        /// only to the fifth main table and queries with the target id and target code. Any other
        /// kept mode deletes the row's own id. Lookups that find nothing add no id.
        /// </summary>
        private void CollectReplacedIds(com.jalvanix.ixritec.appcom.common.framework.ZmHashList rows, System.Collections.Generic.List<string> replacedIds, string tableName, com.jalvanix.ixritec.appcom.common.db.BaseProvider provider, Dictionary<string, com.jalvanix.ixritec.appcom.common.framework.ZmHash> replaceRules)
        {
            foreach (com.jalvanix.ixritec.appcom.common.framework.ZmHash row in rows)
            {
                string rowId = row.GetStringValue(Core2.ResourceKeys.KeyId());
                if (replaceRules.ContainsKey(rowId))
                {
                    com.jalvanix.ixritec.appcom.common.framework.ZmHash rule = replaceRules[rowId];
                    string mode = rule.GetStringValue(Core2.ResourceKeys.KeyMode());
                    if (mode == Core2.ResourceKeys.ModeReplaceByTarget())
                    {
                        string targetId = rule.GetStringValue(Core2.ResourceKeys.KeyTargetId());
                        // A row is counted as existing only when the lookup yields a non-empty id.
                        string existingId = provider.SelectHash(tableName, Core2.ResourceKeys.WhereKeyEquals() + EscapeSql(targetId) + Core2.ResourceKeys.QuoteEnd(), Core2.ResourceKeys.EmptyText(), new string[]
                        {
                            Core2.ResourceKeys.SelectIdColumn()
                        }).GetStringValue(Core2.ResourceKeys.KeyId());
                        if (!string.IsNullOrEmpty(existingId))
                        {
                            replacedIds.Add(existingId);
                        }
                    }
                    else if (mode == Core2.ResourceKeys.ModeReplaceByCode())
                    {
                        // For other tables a by-code rule adds nothing, so such rows are still
                        // conflict-checked like rows without a rule.
                        if (tableName == Core2.ResourceKeys.MainTable05())
                        {
                            string codeTargetId = rule.GetStringValue(Core2.ResourceKeys.KeyTargetId());
                            string targetCode = rule.GetStringValue(Core2.ResourceKeys.KeyTargetCode());
                            string codeExistingId = provider.ExecHsHash(Core2.ResourceKeys.SelectIdByCodeStart() + EscapeSql(codeTargetId) + Core2.ResourceKeys.SelectIdByCodeMid() + EscapeSql(targetCode) + Core2.ResourceKeys.SqlValueEnd()).GetStringValue(Core2.ResourceKeys.KeyId());
                            if (!string.IsNullOrEmpty(codeExistingId))
                            {
                                replacedIds.Add(codeExistingId);
                            }
                        }
                    }
                    else
                    {
                        replacedIds.Add(rowId);
                    }
                }
            }
        }

        /// <summary>
        /// Same planning as SyncMainTable, except the replaced ids stay local because no other
        /// table depends on them.
        /// </summary>
        private void SyncTable(com.jalvanix.ixritec.appcom.common.framework.ZmHash tablesHash, string tableName, string packageNo, System.Collections.Generic.List<string> errors, com.jalvanix.ixritec.appcom.common.db.BaseProvider provider, System.Collections.Generic.List<string> statements, Dictionary<string, com.jalvanix.ixritec.appcom.common.framework.ZmHash> replaceRules, StringBuilder log)
        {
            System.Collections.Generic.List<string> replacedIds = new System.Collections.Generic.List<string>();
            com.jalvanix.ixritec.appcom.common.framework.ZmHashList incoming = tablesHash.GetHashListValue(tableName);
            if (incoming.Count < 1)
            {
                return;
            }
            CollectReplacedIds(incoming, replacedIds, tableName, provider, replaceRules);
            AddDeleteByIds(tableName, replacedIds, statements);
            CheckConflicts(provider, replacedIds, tableName, incoming, errors);
        }

        /// <summary>
        /// removedIds holds ids that are already queued for deletion. Incoming rows with those ids
        /// would not collide after the deletes run, so only the remaining rows are checked against
        /// the database.
        /// </summary>
        private void CheckConflicts(com.jalvanix.ixritec.appcom.common.db.BaseProvider provider, System.Collections.Generic.List<string> removedIds, string tableName, com.jalvanix.ixritec.appcom.common.framework.ZmHashList rows, System.Collections.Generic.List<string> errors)
        {
            foreach (com.jalvanix.ixritec.appcom.common.framework.ZmHash row in rows)
            {
                string rowId = row.GetStringValue(Core2.ResourceKeys.KeyId());
                if (!removedIds.Contains(rowId))
                {
                    CheckConflict(provider, tableName, row, rowId, errors);
                }
            }
        }

        /// <summary>
        /// Queues one delete statement per id, in list order. An empty list queues nothing.
        /// </summary>
        private void AddDeleteByIds(string tableName, System.Collections.Generic.List<string> ids, System.Collections.Generic.List<string> statements)
        {
            if (ids.Count > 0)
            {
                foreach (string id in ids)
                {
                    statements.Add(Core2.ResourceKeys.DeleteFrom() + tableName + Core2.ResourceKeys.WhereIdEquals() + EscapeSql(id) + Core2.ResourceKeys.SqlValueEnd());
                }
            }
        }

        /// <summary>
        /// An incoming row conflicts when the table already holds a row with its id. The message
        /// combines the table's display text, the id, and the row's name and caption, so several
        /// conflicts can be reported together.
        /// </summary>
        private void CheckConflict(com.jalvanix.ixritec.appcom.common.db.BaseProvider provider, string tableName, com.jalvanix.ixritec.appcom.common.framework.ZmHash row, string rowId, System.Collections.Generic.List<string> errors)
        {
            if (!string.IsNullOrEmpty(provider.SelectHash(tableName, Core2.ResourceKeys.WhereIdQuote() + EscapeSql(rowId) + Core2.ResourceKeys.QuoteEnd(), Core2.ResourceKeys.EmptyText(), new string[]
            {
                Core2.ResourceKeys.SelectIdColumn()
            }).GetStringValue(Core2.ResourceKeys.KeyId())))
            {
                errors.Add(Core2.ResourceKeys.MsgConflictPrefix() + GetBillTypeText(tableName) + Core2.ResourceKeys.MsgConflictId() + rowId + Core2.ResourceKeys.Space() + row.GetStringValue(Core2.ResourceKeys.KeyName()) + Core2.ResourceKeys.Space() + row.GetStringValue(Core2.ResourceKeys.KeyCaption()));
            }
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal. For example, it's
        /// becomes it''s. A null value stays null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Uses the package bill-type pick list to show a readable table label, and falls back to
        /// the raw table name when the list has no text for it.
        /// </summary>
        private string GetBillTypeText(string tableName)
        {
            string text = QuanoTec.Util.PickListUtil.GetPickText(QuanoTec.Util.PickListUtil.Sys_App_Package_Bill_Type, tableName);
            if (string.IsNullOrEmpty(text))
            {
                text = tableName;
            }
            return text;
        }

        /// <summary>
        /// Calls a function defined by the earlier import script run. The function is looked up by
        /// name in binding.Scope and receives binding.Members as its arguments, and the visitor's
        /// result is returned. An empty script returns null without touching the scope, which
        /// matches RunImportScript skipping execution when all scripts are empty.
        /// </summary>
        internal static object RunScriptFunction(string script, string functionName, Binding.ScriptParser parser, Utilities.ScriptBinding binding)
        {
            if (!string.IsNullOrEmpty(script))
            {
                DallaRen.ExecutionVisitor visitor = (DallaRen.ExecutionVisitor)parser.GetVisitor();
                // Expects binding.Scope to hold a descriptor under functionName whose value is a
                // script function.
                DallaRen.Native.JsFunction function = (object)((object)binding.Scope.GetDescriptor(functionName) as Binding.ValueDescriptor).ReadValue(binding.Scope) as DallaRen.Native.JsFunction;
                visitor.ExecuteFunctionAndReturnResult(function, binding.Scope, binding.Members);
                return visitor.Result;
            }
            return null;
        }
        /// <summary>
        /// Builds the text that ExecuteWithContext hands to the script callbacks. The init, before
        /// and after scripts are placed in order between four resource fragments and stored under a
        /// single key. Null or empty before and after scripts become the resource's empty text. A
        /// null init script adds nothing, because string concatenation treats null as empty.
        /// </summary>
        public static Dictionary<string, string> BuildGenParams(com.jalvanix.ixritec.appcom.common.framework.ZmHash packageHash, com.jalvanix.ixritec.appcom.common.framework.ZmHash globalHash, QuanoTec.Sys.Model.SysGlobal packageGlobal, string initScript, string beforeScript, string afterScript)
        {
            string before = string.IsNullOrEmpty(beforeScript) ? Core2.ResourceKeys.EmptyText() : beforeScript;
            string after = string.IsNullOrEmpty(afterScript) ? Core2.ResourceKeys.EmptyText() : afterScript;
            string script = Core2.ResourceKeys.ParamsScriptPart1() + initScript + Core2.ResourceKeys.ParamsScriptPart2() + before + Core2.ResourceKeys.ParamsScriptPart3() + after + Core2.ResourceKeys.ParamsScriptPart4();
            return new Dictionary<string, string>
            {{
                    Core2.ResourceKeys.ParamsKey(),
                    script
            }};
        }

        /// <summary>
        /// Copies the context into a private ScriptBinding and configures the parser and binding.
        /// It attaches the generated scripts, with the data cache from the current context item, as
        /// callbacks and then executes the parser's program. ApplyScriptArgs is registered as the
        /// binding's executor, so the hashes and providers reach the script when that executor is
        /// invoked. Errors are logged with their stack trace at level 50 and thrown again.
        /// </summary>
        internal static object ExecuteWithContext(Binding.ScriptParser parser, Utilities.ScriptBinding binding, string scriptName, string scriptSource, bool isFullImport, com.jalvanix.ixritec.appcom.common.db.BaseProvider sourceProvider, com.jalvanix.ixritec.appcom.common.db.BaseProvider targetProvider, com.jalvanix.ixritec.appcom.common.framework.ZmHash packageHash, com.jalvanix.ixritec.appcom.common.framework.ZmHash configHash, com.jalvanix.ixritec.appcom.common.framework.ZmHash scriptHash, com.jalvanix.ixritec.appcom.common.framework.ZmHash contextHash, Dictionary<string, string> genParams, QuanoTec.Util.Com.DelLogWriter logWriter, int logLevel)
        {
            ScriptBinding scriptBinding = new ScriptBinding();
            scriptBinding.PackageHash = packageHash;
            scriptBinding.ConfigHash = configHash;
            scriptBinding.ScriptHash = scriptHash;
            scriptBinding.SourceProvider = sourceProvider;
            scriptBinding.TargetProvider = targetProvider;
            scriptBinding.LogWriter = logWriter;
            scriptBinding.LogLevel = logLevel;
            scriptBinding.IsFullImport = isFullImport;
            scriptBinding.ContextHash = contextHash;
            object result = null;
            try
            {
                // The cache is read from the current context item and is null when that item is
                // missing or of another type.
                DataAccess2.SystemDataCache dataCache = com.jalvanix.ixritec.appcom.common.framework.HttpContextStatic.GetCurrentItem(Core2.ResourceKeys.KeySystemDataCache()) as DataAccess2.SystemDataCache;
                binding.Name = scriptName;
                binding.Path = scriptSource;
                binding.IsEnabled = false;
                parser.BeginConfigure();
                // The parser is given unrestricted UI permission between BeginConfigure and
                // EndConfigure, before the program runs.
                parser.AddPermission(new UIPermission(PermissionState.Unrestricted));
                parser.EndConfigure();
                System.Collections.Generic.List<string> scripts = new System.Collections.Generic.List<string>();
                // The values of genParams become the script list in dictionary order;
                // BuildGenParams supplies exactly one entry.
                foreach (string key in genParams.Keys)
                {
                    scripts.Add(genParams[key]);
                }
                QuanoTec.Sys.Core.LoadGenData.AttachScriptCallbacks(parser, scripts.ToArray(), dataCache);
                binding.Executor = new Action<Binding.ScriptParser, DallaRen.ExecutionVisitor, DallaRen.Native.JsDictionaryObject, DallaRen.Native.JsFunction, Utilities.ScriptBinding>(scriptBinding.ApplyScriptArgs);
                result = parser.Execute(parser.GetContext().Program, true, binding);
            }
            catch (Exception ex)
            {
                scriptBinding.LogWriter(QuanoTec.Util.Com.LogType.SystemError, ex.Message + Core2.ResourceKeys.Space() + ex.StackTrace, 50);
                throw ex;
            }
            return result;
        }

        public PackageImporter()
        {
        }

        /// <summary>
        /// Holds the context captured by ExecuteWithContext until the parser calls ApplyScriptArgs.
        /// It pushes the hashes, providers and log settings into the script's data context and
        /// builds the argument array.
        /// </summary>
        private sealed class ScriptBinding
        {
            public com.jalvanix.ixritec.appcom.common.framework.ZmHash PackageHash;
            public com.jalvanix.ixritec.appcom.common.framework.ZmHash ConfigHash;
            public com.jalvanix.ixritec.appcom.common.framework.ZmHash ScriptHash;
            public com.jalvanix.ixritec.appcom.common.db.BaseProvider SourceProvider;
            public com.jalvanix.ixritec.appcom.common.db.BaseProvider TargetProvider;
            public QuanoTec.Util.Com.DelLogWriter LogWriter;
            public int LogLevel;
            public bool IsFullImport;
            public com.jalvanix.ixritec.appcom.common.framework.ZmHash ContextHash;

            public ScriptBinding()
            {
            }

            /// <summary>
            /// Requires the scope to be a class object whose fallback object is a script wrapper
            /// with a data context, and throws a distinct message for each missing piece. The
            /// hashes map in order to the request, session and global slots. The source provider
            /// becomes the secondary database and the target provider the primary.
            /// </summary>
            internal void ApplyScriptArgs(Binding.ScriptParser parser, DallaRen.ExecutionVisitor visitor, DallaRen.Native.JsDictionaryObject scope, DallaRen.Native.JsFunction function, Utilities.ScriptBinding binding)
            {
                DallaRen.Native.ClassObject classObject = (DallaRen.Native.ClassObject)(object)scope;
                if (classObject == null)
                {
                    throw new Exception(Core2.ResourceKeys.MsgScriptFailed());
                }
                App.Wrappers.ScriptObjectWrapper wrapper = (object)classObject.GetFallbackObject() as App.Wrappers.ScriptObjectWrapper;
                if (wrapper == null)
                {
                    throw new Exception(Core2.ResourceKeys.MsgWrapperMissing());
                }
                App.Localization.DataContext context = wrapper.GetDataContext();
                if (context == null)
                {
                    throw new Exception(Core2.ResourceKeys.MsgContextMissing());
                }
                context.SetRequestHash(PackageHash);
                context.SetSessionHash(ConfigHash);
                context.SetGlobalHash(ScriptHash);
                context.SetSecondaryDb(SourceProvider);
                context.SetPrimaryDb(TargetProvider);
                context.SetLogWriter(LogWriter);
                context.SetLogLevel(LogLevel);
                // Arguments are positional: the full-import flag, a data-access object over the
                // source provider, and the wrapped context hash. Scripts must accept them in that
                // order.
                System.Collections.Generic.List<DallaRen.Native.JsInstance> arguments = new System.Collections.Generic.List<DallaRen.Native.JsInstance>();
                DallaRen.Native.JsInstance fullImport = visitor.Global.BooleanClass.New(IsFullImport);
                arguments.Add(fullImport);
                Bindings.ScriptDataAccess dataAccess = Constructors.CacheStoreConstructor.Create(visitor.Global, SourceProvider);
                arguments.Add(dataAccess);
                Bindings.HashObject contextObject = App.Caching.HashScriptClass.WrapHash(visitor.Global, ContextHash);
                arguments.Add(contextObject);
                // Storing the array in binding.Members lets RunScriptFunction pass these same
                // arguments to the before-import and after-import functions later.
                binding.Members = arguments.ToArray();
            }
        }
    }
}
