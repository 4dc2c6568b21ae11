/*
 * Builds exportable templates from an application package or from the whole current project, and
 * exports a package. The template methods run a SQL-script generator once for each entry in
 * databaseTypes: first against PRIMARY_DB, then against MainBusinessDb with table metadata
 * attached. They then copy the static, store, font, JS and CSS folders into the output directory
 * and write a JSON config file holding the global settings. ExportAppPackage runs the package's
 * scripts through PackageImporter and executes named statements for the package's tables. It then
 * copies the same folders under the application base directory and removes package-owned rows
 * through the DeletePackageData helper chain, which build WHERE text from ResourceKeys fragments
 * and serial numbers. Every step reports progress through the DelLogWriter with a number, and a
 * failure appends to the caller's StringBuilder and returns false.
 */
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using com.jalvanix.ixritec.appcom.common.db;
using ICSharpCode.SharpZipLib.Zip;
using QuanoTec.Framework.ETL;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Util.Com;
using QuanoTec.Tools.GenSql;
using System.Data;
using System.Text;
using System;
using System.Collections.Generic;
using System.IO;
using QuanoTec.Sys.Service;
using QuanoTec.Framework.ADO;
using QuanoTec.Tools.SoftInit;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using Core;
using Binding;
using Services;
using DataAccess2;
using Utilities;
using ResourceKeys = Core2.ResourceKeys;

namespace QuanoTec.AppTools
{
	/// <summary>
	/// A holder of static methods only; the one piece of shared state is the databaseTypes list,
	/// which every script-generating loop reads.
	/// </summary>
	public class GenTemplates
	{
		/// <summary>
		/// Every generator loop walks this list in order, producing three scripts per phase, and
		/// the loop counter feeds the progress number. In ConvertProjectSql, for example, 30 *
		/// index gives 30, 60 and 90. The list is public and mutable, so a change here alters every
		/// loop and its progress values.
		/// </summary>
		public static List<DatabaseType> databaseTypes = new List<DatabaseType> { DatabaseType.SqlServer, DatabaseType.MySql, DatabaseType.SQLite };

        /// <summary>
        /// 获取数据表中所有数据
        /// </summary>
        /// <returns></returns>
        public static DataTable GetDataTableWhere(SysSetDatabase database, string tablename, string where)
        {
            // A new provider is created from the database settings on each call; nothing is cached
            // between calls.
            IProvider provider = ProviderFactory.CreateProvider(database);
            string sbsql = "select * from " + tablename;
            if (!string.IsNullOrEmpty(where))
            {
                // The caller's condition is appended as raw SQL text, so it must already be
                // written in the target database's dialect.
                sbsql += " where " + where;
            }
            // Only the first table of the returned data set is used.
            return provider.ExecDataSet(sbsql).Tables[0];
        }

        /// <summary>
        /// 对数据表按软件包SNO条件去除记录，保留需要转换的记录
        /// </summary>
        public static DataTable GetDataTableWhereNotInAppPackage(SysSetDatabase database, string tablename, string packageNo, string where)
        {
            // Builds the base condition from ResourceKeys fragments, the database's IfNullString
            // and the package number. Single quotes in the number are doubled so it stays inside a
            // SQL string literal: "a'b" becomes "a''b". A null packageNo gives null through ?.,
            // and string concatenation then treats it as empty.
            string whereitemap = ResourceKeys.aiym() + database.IfNullString + ResourceKeys.atbd() + packageNo?.Replace("'", "''") + ResourceKeys.akhb();
            if (!string.IsNullOrEmpty(where))
            {
                // An extra caller condition is joined to the package condition with " and ".
                whereitemap = whereitemap + " and " + where;
            }
            return GetDataTableWhere(database, tablename, whereitemap);
        }

        /// <summary>
        /// Narrows the package-filtered query with an IN list on infield.
        /// </summary>
        public static DataTable GetDataTableWhereNotInAppPackageAndInFun(SysSetDatabase database, string tablename, string packageNo, string infield, List<string> inStringList)
        {
            // Items are joined with commas and no quoting. Callers must pass literals that are
            // already quoted: ["'A'", "'B'"] becomes " In('A','B')".
            string inSql = " In(" + string.Join(',', inStringList) + ")";
            string whereSql = " " + infield + " " + inSql + "";
            DataTable dataTable = GetDataTableWhereNotInAppPackage(database, tablename, packageNo, whereSql);
            return dataTable;
        }

        /// <summary>
        /// 软件包转换成模板入口方法
        /// </summary>
        public static void AppPackageStart()
        {
		}

        public static void AppPackageStart6()
        {
            new StringBuilder().ToString();
        }

        /// <summary>
        /// Exports an application package in this order: run the package scripts, execute named
        /// statements for each package table, copy the asset folders under the application base
        /// directory, delete the package's rows, delete the extra files listed in the package's
        /// JSON, and run the checksum function. It returns false at the first failing step, after
        /// appending a message and logging it. Steps that have already run are not undone.
        /// </summary>
        internal static bool ExportAppPackage(StringBuilder sbrMsg, SysAppPackage appPackage, SysSetDatabase database, Dictionary<string, List<NameAliasTypeModel>> aliasTypes, DelLogWriter log)
        {
            // The three package fields are stripped once here. All three go to RunImportScript;
            // vendorScript and checksumScript are also used later to call single functions.
            string regionScript = SheetCodeGenerator.StripMethodScript(appPackage.Region);
            string vendorScript = SheetCodeGenerator.StripMethodScript(appPackage.Vendor);
            string checksumScript = SheetCodeGenerator.StripMethodScript(appPackage.Checksum);
            SysGlobal siteGlobalModel = AppEnvironment.CurGlobal;
            // This hash is assembled the same way as in ConvertAppPackageToTemplate (fixed version
            // "2.0", global data and package data) and handed to the import script together with
            // its parts.
            ZmHash rotationSql = new ZmHash();
            rotationSql.Add("version", "2.0");
            ZmHash globalData = new ZmHash();
            siteGlobalModel.WriteData(globalData);
            rotationSql.Add("sysGlobal", globalData);
            ZmHash appPackageData = new ZmHash();
            appPackage.WriteData(appPackageData);
            rotationSql.Add("appPackage", appPackageData);
            ZmHash billConfig = new ZmHash();
            // billConfig starts empty and is stored under the convert-project key; the same object
            // is then passed to RunImportScript below.
            rotationSql.Add(GlobalConstant.GetConvertProjectSqlName, billConfig);

            // One parser and one binding are shared by the import script and both later
            // RunScriptFunction calls.
            ScriptBinding binding = new ScriptBinding();
            ScriptParser parser = new ScriptParser();
            // This provider is reused by DeletePackageData for dialect-specific null handling.
            BaseProvider provider = AppEnvironment.GetCurDbByDb(database);
            PackageImporter.RunImportScript(parser, binding, ResourceKeys.ayyp(), ResourceKeys.ayyq(), false, provider, AppEnvironment.GetCurDbByDb(AppEnvironment.MainBusinessDb), globalData, siteGlobalModel, appPackageData, billConfig, rotationSql, regionScript, vendorScript, checksumScript, log, 30);
            // The vendor-script function runs right after the import script and before any table
            // or folder work.
            PackageImporter.RunScriptFunction(vendorScript, ResourceKeys.ayyr(), parser, binding);

            // An empty aliasTypes skips both database phases: the named statements here and the
            // row deletion below. Only the scripts, the folder copies and the extra-file deletion
            // then run.
            if (aliasTypes.Count > 0)
            {
                SysSetDatabase businessDb = AppEnvironment.MainBusinessDb;
                log.Invoke(LogType.SystemInformation, ResourceKeys.ayys(), 35);

                List<SysSetTable> sysSetTables = null;
                // Loads the package's tables by package SNO. On failure the method stops before
                // any folder is copied.
                if (!BasicInstance<SetTableService>.Instance.LoadListByKey(AppEnvironment.CultureTag, appPackage.SNO, out sysSetTables, ref sbrMsg))
                {
                    string errorMsg = ResourceKeys.ayyt() + sbrMsg.ToString();
                    sbrMsg.Append(errorMsg);
                    log.Invoke(LogType.SystemInformation, errorMsg, 60);
                    return false;
                }

                // The tables are keyed by PhysicalTableName. Dictionary.Add throws on a duplicate
                // name, and because this loop runs before the try block, that exception reaches
                // the caller instead of becoming a false return.
                Dictionary<string, SysSetTable> sysSetTableDict = new Dictionary<string, SysSetTable>();
                foreach (SysSetTable sysSetTable in sysSetTables)
                {
                    List<SysSetColumn> columnList = null;
                    // Each table gets its column list attached before the named statements below
                    // run.
                    BasicInstance<ColumnService>.Instance.FetchRecord(AppEnvironment.CultureTag, new SysSetColumn() { TableSNO = sysSetTable.SNO }, out columnList, ref sbrMsg);
                    sysSetTable.ColumnList = columnList;
                    sysSetTableDict.Add(sysSetTable.PhysicalTableName, sysSetTable);
                }

                try
                {
                    // step drives the progress value 30 + 10 * step, giving 40, 50 and 60 for the
                    // first three tables. Later tables go past the 60 that is logged after the
                    // loop.
                    int step = 1;
                    foreach (string tableName in sysSetTableDict.Keys)
                    {
                        SysSetTable sysSetTable = sysSetTableDict[tableName];
                        // Views and custom views run two statements keyed by ViewName: the named
                        // statement first, then the alter statement. Every other table runs only
                        // the alter statement, keyed by its physical name.
                        if (sysSetTable.EntityType == EntityTableType.View || sysSetTable.EntityType == EntityTableType.CustomView)
                        {
                            if (!PhysicalFactory.ExecNamedStatement(sysSetTable.ViewName, businessDb, ref sbrMsg))
                            {
                                string errorMsg = ResourceKeys.ayyt() + sbrMsg.ToString();
                                sbrMsg.Append(errorMsg);
                                log.Invoke(LogType.SystemInformation, errorMsg, 60);
                                return false;
                            }
                            if (!PhysicalFactory.ExecNamedAlterStatement(sysSetTable.ViewName, businessDb, ref sbrMsg))
                            {
                                string errorMsg = ResourceKeys.ayyt() + sbrMsg.ToString();
                                sbrMsg.Append(errorMsg);
                                log.Invoke(LogType.SystemInformation, errorMsg, 60);
                                return false;
                            }
                        }
                        else if (!PhysicalFactory.ExecNamedAlterStatement(tableName, businessDb, ref sbrMsg))
                        {
                            string errorMsg = ResourceKeys.ayyt() + sbrMsg.ToString();
                            sbrMsg.Append(errorMsg);
                            log.Invoke(LogType.SystemInformation, errorMsg, 60);
                            return false;
                        }
                        log.Invoke(LogType.SystemInformation, ResourceKeys.ayyu(), 30 + 10 * step);
                        step++;
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions from either named-statement call become a false return here, with
                    // the exception message appended to sbrMsg.
                    string errorMsg = ResourceKeys.ayyt() + ex.Message.ToString();
                    sbrMsg.Append(errorMsg);
                    log.Invoke(LogType.SystemInformation, errorMsg, 60);
                    return false;
                }
                log.Invoke(LogType.SystemInformation, ResourceKeys.ayyu(), 60);
            }

            // Unlike the template methods, the folders are copied under the application's base
            // directory, not into an output folder. Progress runs 70, 80, 85, 90, 95.
            string basePath = AppDomain.CurrentDomain.BaseDirectory;
            ExportPackageFolder(appPackage, AppEnvironment.GetStaticPath(), Path.Combine(basePath, AppEnvironment.StaticPathName), sbrMsg, log, AppEnvironment.StaticPathName, 70);
            ExportPackageFolder(appPackage, AppEnvironment.GetStorePath(), Path.Combine(basePath, AppEnvironment.StorePathName), sbrMsg, log, AppEnvironment.StorePathName, 80);
            ExportPackageFolder(appPackage, AppEnvironment.GetFontBasePath(), Path.Combine(basePath, AppEnvironment.CustomFontsName), sbrMsg, log, AppEnvironment.CustomFontsName, 85);
            ExportPackageFolder(appPackage, AppEnvironment.GetCustomJsPath(), Path.Combine(basePath, AppEnvironment.CustomJsName), sbrMsg, log, AppEnvironment.CustomJsName, 90);
            ExportPackageFolder(appPackage, AppEnvironment.GetCustomCssPath(), Path.Combine(basePath, AppEnvironment.CustomCssName), sbrMsg, log, AppEnvironment.CustomCssName, 95);

            if (aliasTypes.Count > 0)
            {
                // The deletion phase restarts its progress numbers at 5 and runs after the folder
                // copies.
                log.Invoke(LogType.SystemInformation, ResourceKeys.ayyv(), 5);
                try
                {
                    // Any exception from the delete statements is turned into a false return by
                    // the catch below.
                    if (!DeletePackageData(appPackage, database, provider, aliasTypes, siteGlobalModel, sbrMsg))
                    {
                        string errorMsg = ResourceKeys.ayyw() + sbrMsg.ToString();
                        sbrMsg.Append(errorMsg);
                        log.Invoke(LogType.SystemInformation, errorMsg, 30);
                        return false;
                    }
                    log.Invoke(LogType.SystemInformation, ResourceKeys.ayyx(), 10);
                }
                catch (Exception ex)
                {
                    string errorMsg = ResourceKeys.ayyw() + ex.Message.ToString();
                    sbrMsg.Append(errorMsg);
                    log.Invoke(LogType.SystemInformation, errorMsg, 30);
                    return false;
                }
                log.Invoke(LogType.SystemInformation, ResourceKeys.ayyy(), 30);
            }

            // Language holds a JSON string. The substring test avoids parsing it when the
            // export-other-path key cannot be present.
            string jsonConfig = appPackage.Language;
            if (jsonConfig != null && jsonConfig.Contains(GlobalConstant.ExportOtherPath))
            {
                // Each list entry's ModelField is a path relative to
                // CurProjectStaticStoreParentPath; in this method those files are deleted rather
                // than copied.
                ZmHashList extraFolderList = JsonHelper.JsonToHash(jsonConfig).GetHashListValue(GlobalConstant.ExportOtherPath);
                if (extraFolderList.Count > 0)
                {
                    foreach (ZmHash extraFolderData in extraFolderList)
                    {
                        string extraFolder = extraFolderData.GetStringValue(GlobalConstant.ModelField);
                        DeleteFileIfExists(AppEnvironment.CurProjectStaticStoreParentPath, extraFolder);
                    }
                }
            }

            // The checksum function runs last, after the rows and extra files have been removed.
            PackageImporter.RunScriptFunction(checksumScript, ResourceKeys.ayza(), parser, binding);
            log.Invoke(LogType.SystemInformation, ResourceKeys.ayzb(), 100);
            return true;
        }

        private static bool DeletePackageData(SysAppPackage appPackage, SysSetDatabase database, BaseProvider provider, Dictionary<string, List<NameAliasTypeModel>> aliasTypes, SysGlobal sysGlobal, StringBuilder sbrMsg)
        {
            // relatedSnos collects serial numbers from several table keys and is reused by every
            // later owner-based and IN-list deletion.
            List<string> relatedSnos = new List<string>();
            CollectAndDelete(relatedSnos, ResourceKeys.anbv(), appPackage.SNO, database, aliasTypes, sbrMsg);
            DeleteByAliasKey(ResourceKeys.ardx(), ResourceKeys.atrw(), ResourceKeys.anbv(), appPackage.SNO, database, aliasTypes, sbrMsg);
            DeleteByAliasKey(ResourceKeys.atsz(), ResourceKeys.atrw(), ResourceKeys.anbv(), appPackage.SNO, database, aliasTypes, sbrMsg);
            DeleteByAliasKey(ResourceKeys.atua(), ResourceKeys.atrw(), ResourceKeys.anbv(), appPackage.SNO, database, aliasTypes, sbrMsg);
            DeleteByAliasKey(ResourceKeys.atee(), ResourceKeys.atcy(), ResourceKeys.anbv(), appPackage.SNO, database, aliasTypes, sbrMsg);
            DeleteByAliasKey(ResourceKeys.ardy(), ResourceKeys.atrw(), ResourceKeys.anbv(), appPackage.SNO, database, aliasTypes, sbrMsg);
            DeleteByPackage(ResourceKeys.anbn(), appPackage.SNO, database, sbrMsg);
            DeleteByPackage(ResourceKeys.anbm(), appPackage.SNO, database, sbrMsg);

            // childSnos is gathered in its own list and then merged into relatedSnos, so those
            // numbers reach the later deletions too.
            List<string> childSnos = new List<string>();
            CollectAndDelete(childSnos, ResourceKeys.anbo(), appPackage.SNO, database, aliasTypes, sbrMsg);
            relatedSnos.AddRange(childSnos);
            CollectAndDelete(relatedSnos, ResourceKeys.anbp(), appPackage.SNO, database, aliasTypes, sbrMsg);
            DeleteByPackage(ResourceKeys.anbq(), appPackage.SNO, database, sbrMsg);

            List<string> sheetSnos = new List<string>();
            CollectAndDelete(sheetSnos, ResourceKeys.anbr(), appPackage.SNO, database, aliasTypes, sbrMsg);
            DeleteByPackage(ResourceKeys.ancb(), appPackage.SNO, database, sbrMsg);
            DeleteByPackage(ResourceKeys.anbx(), appPackage.SNO, database, sbrMsg);
            DeleteByPackage(ResourceKeys.anbz(), appPackage.SNO, database, sbrMsg);

            CollectAndDelete(relatedSnos, ResourceKeys.anca(), appPackage.SNO, database, aliasTypes, sbrMsg);
            DeleteByAliasKey(ResourceKeys.ardz(), ResourceKeys.auaq(), ResourceKeys.anca(), appPackage.SNO, database, aliasTypes, sbrMsg);
            DeleteByAliasKey(ResourceKeys.aqyq(), ResourceKeys.auaq(), ResourceKeys.anca(), appPackage.SNO, database, aliasTypes, sbrMsg);
            DeleteByAliasKey(ResourceKeys.areb(), ResourceKeys.auaq(), ResourceKeys.anca(), appPackage.SNO, database, aliasTypes, sbrMsg);
            DeleteByAliasKey(ResourceKeys.area(), ResourceKeys.auaq(), ResourceKeys.anca(), appPackage.SNO, database, aliasTypes, sbrMsg);
            DeleteByAliasKey(ResourceKeys.aubz(), ResourceKeys.auaq(), ResourceKeys.anca(), appPackage.SNO, database, aliasTypes, sbrMsg);

            CollectAndDelete(relatedSnos, ResourceKeys.anbt(), appPackage.SNO, database, aliasTypes, sbrMsg);
            DeleteByAliasKey(ResourceKeys.atpb(), ResourceKeys.aqlh(), ResourceKeys.anbt(), appPackage.SNO, database, aliasTypes, sbrMsg);
            DeleteByPackage(ResourceKeys.ancc(), appPackage.SNO, database, sbrMsg);
            DeleteByPackage(ResourceKeys.anbs(), appPackage.SNO, database, sbrMsg);

            List<string> scriptSnos = new List<string>();
            CollectAndDelete(scriptSnos, ResourceKeys.ancd(), appPackage.SNO, database, aliasTypes, sbrMsg);
            DeleteByAliasKey(ResourceKeys.aqyr(), ResourceKeys.aqmm(), ResourceKeys.ancd(), appPackage.SNO, database, aliasTypes, sbrMsg);
            DeleteByPackage(ResourceKeys.ance(), appPackage.SNO, database, sbrMsg);

            List<string> reportSnos = new List<string>();
            CollectAndDelete(reportSnos, ResourceKeys.anbw(), appPackage.SNO, database, aliasTypes, sbrMsg);
            DeleteByPackage(ResourceKeys.anby(), appPackage.SNO, database, sbrMsg);
            DeleteByPackage(ResourceKeys.anbu(), appPackage.SNO, database, sbrMsg);

            // The first owner-based deletion uses only relatedSnos.
            DeleteByPackageOrOwned(appPackage.SNO, ResourceKeys.ardv(), ResourceKeys.atlk(), relatedSnos, database, provider, aliasTypes, sbrMsg);

            // ownerSnos is the union of the four lists plus the current global record's SNO, so
            // rows owned by the global record are also matched.
            List<string> ownerSnos = new List<string>();
            ownerSnos.AddRange(relatedSnos);
            ownerSnos.AddRange(scriptSnos);
            ownerSnos.AddRange(reportSnos);
            ownerSnos.AddRange(sheetSnos);
            ownerSnos.Add(sysGlobal.SNO);
            DeleteByPackageOrOwned(appPackage.SNO, ResourceKeys.atot(), ResourceKeys.atlk(), ownerSnos, database, provider, aliasTypes, sbrMsg);

            DeleteWhereIn(ResourceKeys.ardw(), ResourceKeys.arhy(), relatedSnos, database, aliasTypes, sbrMsg);
            DeleteWhereIn(ResourceKeys.aqyp(), ResourceKeys.atlk(), relatedSnos, database, aliasTypes, sbrMsg);

            // packageSnos adds the package's own SNO to relatedSnos for the last IN-list deletion.
            List<string> packageSnos = new List<string>();
            packageSnos.AddRange(relatedSnos);
            packageSnos.Add(appPackage.SNO);
            DeleteWhereIn(ResourceKeys.atzk(), ResourceKeys.atlk(), packageSnos, database, aliasTypes, sbrMsg);

            // The last statement runs against a separate table with a condition built from the
            // package SNO, after all the deletions above.
            ExecDelete(ResourceKeys.aqyo(), ResourceKeys.ayzc() + appPackage.SNO + ResourceKeys.akhb(), database, sbrMsg);
            // Returns true whenever no exception escapes; the caller's try/catch is where delete
            // failures become a false result.
            return true;
        }

        /// <summary>
        /// An empty snoList runs no statement. Otherwise the serial numbers are joined with a
        /// ResourceKeys separator into an IN-style list on fieldName.
        /// </summary>
        private static void DeleteWhereIn(string tableName, string fieldName, List<string> snoList, SysSetDatabase database, Dictionary<string, List<NameAliasTypeModel>> aliasTypes, StringBuilder sbrMsg)
        {
            if (snoList.Count > 0)
            {
                string inSql = ResourceKeys.ayyn() + string.Join(ResourceKeys.ahty(), snoList) + ResourceKeys.akhb();
                string whereSql = ResourceKeys.aiym() + fieldName + ResourceKeys.akng() + inSql + ResourceKeys.aphd();
                ExecDelete(tableName, whereSql, database, sbrMsg);
            }
        }

        /// <summary>
        /// The base condition compares the provider's null-substitute expression with the package
        /// SNO. With a non-empty snoList, that condition is wrapped together with an empty-value
        /// test and an IN list on fieldName. With an empty list, only the base condition is used.
        /// </summary>
        private static void DeleteByPackageOrOwned(string packageSno, string tableName, string fieldName, List<string> snoList, SysSetDatabase database, BaseProvider provider, Dictionary<string, List<NameAliasTypeModel>> aliasTypes, StringBuilder sbrMsg)
        {
            // SqlIsNull comes from the provider, so the null-substitute expression matches the
            // target database's dialect.
            string nullCheck = provider.SqlIsNull(ResourceKeys.apxx(), ResourceKeys.akan());
            string whereSql = ResourceKeys.aiym() + nullCheck + ResourceKeys.akne() + packageSno + ResourceKeys.akhb();
            if (snoList.Count > 0)
            {
                string inSql = ResourceKeys.ayyn() + string.Join(ResourceKeys.ahty(), snoList) + ResourceKeys.akhb();
                string inWhere = ResourceKeys.aiym() + fieldName + ResourceKeys.akng() + inSql + ResourceKeys.aphd();
                string emptyWhere = ResourceKeys.aiym() + nullCheck + ResourceKeys.ayzd();
                whereSql = ResourceKeys.avuv() + whereSql + ResourceKeys.ayze() + emptyWhere + ResourceKeys.akgz() + inWhere + ResourceKeys.ayzf();
            }
            ExecDelete(tableName, whereSql, database, sbrMsg);
        }

        /// <summary>
        /// Builds the statement from a ResourceKeys prefix and the table name, then adds a
        /// separator and the condition only when a condition is given. A fresh provider is created
        /// per statement.
        /// </summary>
        private static void ExecDelete(string tableName, string where, SysSetDatabase database, StringBuilder sbrMsg)
        {
            IProvider provider = ProviderFactory.CreateProvider(database);
            string sql = ResourceKeys.aswd() + tableName;
            if (!string.IsNullOrEmpty(where))
            {
                sql = sql + ResourceKeys.aknd() + where;
            }
            provider.ExecNonQuery(sql);
        }

        /// <summary>
        /// The serial numbers come from the aliasTypes map for tableName, not from the rows being
        /// deleted, so the order of collecting and deleting does not change the list.
        /// </summary>
        private static void CollectAndDelete(List<string> snoList, string tableName, string packageSno, SysSetDatabase database, Dictionary<string, List<NameAliasTypeModel>> aliasTypes, StringBuilder sbrMsg)
        {
            List<string> serialNos = GetAliasSerialNos(aliasTypes, tableName);
            snoList.AddRange(serialNos);
            DeleteByPackage(tableName, packageSno, database, sbrMsg);
        }

        /// <summary>
        /// Deletes a table's rows by package SNO using a condition built from ResourceKeys
        /// fragments around the number.
        /// </summary>
        private static void DeleteByPackage(string tableName, string packageSno, SysSetDatabase database, StringBuilder sbrMsg)
        {
            ExecDelete(tableName, ResourceKeys.ayzg() + packageSno + ResourceKeys.akhb(), database, sbrMsg);
        }

        /// <summary>
        /// A missing key returns an empty list, which makes the callers skip their statement.
        /// Duplicate serial numbers are kept as they are.
        /// </summary>
        private static List<string> GetAliasSerialNos(Dictionary<string, List<NameAliasTypeModel>> aliasTypes, string aliasKey)
        {
            List<string> serialNos = new List<string>();
            if (aliasTypes.ContainsKey(aliasKey))
            {
                foreach (NameAliasTypeModel aliasType in aliasTypes[aliasKey])
                {
                    serialNos.Add(aliasType.SerialNo);
                }
            }
            return serialNos;
        }

        /// <summary>
        /// aliasKey picks the serial numbers, while tableName and fieldName say where they are
        /// matched. When no numbers exist for the key, no statement runs.
        /// </summary>
        private static void DeleteByAliasKey(string tableName, string fieldName, string aliasKey, string packageSno, SysSetDatabase database, Dictionary<string, List<NameAliasTypeModel>> aliasTypes, StringBuilder sbrMsg)
        {
            List<string> serialNos = GetAliasSerialNos(aliasTypes, aliasKey);
            if (serialNos.Count > 0)
            {
                string inSql = ResourceKeys.ayyn() + string.Join(ResourceKeys.ahty(), serialNos) + ResourceKeys.akhb();
                string whereSql = ResourceKeys.aiym() + fieldName + ResourceKeys.akng() + inSql + ResourceKeys.aphd();
                ExecDelete(tableName, whereSql, database, sbrMsg);
            }
        }

        /// <summary>
        /// Converts one package into a template under curProjPath in three phases: reference-data
        /// scripts from PRIMARY_DB, run scripts from MainBusinessDb with the package's table
        /// metadata, and folder and file copies. It finishes by writing QuickAppPackage.config.
        /// Each phase can return false, and files written by earlier phases are left in place.
        /// </summary>
        public static bool ConvertAppPackageToTemplate(StringBuilder sbrMsg,SysAppPackage appPackage, string curProjPath,DelLogWriter log)
        {
            ZmHash rotationSql = new ZmHash();

            rotationSql.Add("version", "2.0");
            SysGlobal siteGlobalModel = AppEnvironment.CurGlobal;
            ZmHash globalData = new ZmHash();
            siteGlobalModel.WriteData(globalData);
            rotationSql.Add("sysGlobal", globalData);
            ZmHash appPackageData = new ZmHash();
            appPackage.WriteData(appPackageData);
            rotationSql.Add("appPackage", appPackageData);




            #region 1.生成脚本  startofsql

            // Phase 1 reads from PRIMARY_DB with IsGenRun false and writes to the template path
            // under "tables".
            SysSetDatabase database = AppEnvironment.PRIMARY_DB;
            log.Invoke(LogType.SystemInformation, "生成参考数据脚本", 5);
            try
            {
                // ie2 gives progress 10, 20 and 30 for the three dialects.
                int ie2 = 1;
                foreach (DatabaseType databaseType in databaseTypes)
                {
					AppPackageConvertSql sql = new AppPackageConvertSql();
					sql.SrcDatabase = database;
					sql.WriteDatabaseType = databaseType;
					sql.IsGenRun = false;
					sql.TemplatePath = Path.Combine(curProjPath, "tables", GlobalConstant.GetPackageConvertToProjectTemplate);
					sql.appPackage = appPackage; // 实体类
					sql.sysGlobal= siteGlobalModel; // 实体类
					StringBuilder stringBuilder1 = new StringBuilder();
					sql.Start(stringBuilder1);
					// The generator signals failure by writing into the builder rather than by
					// throwing; any text at all counts as failure.
					if (!string.IsNullOrEmpty(stringBuilder1.ToString()))
					{
						string sreMsg = "软件包转换模板失败，生成" + databaseType.ToString() + "方式脚本失败:" + stringBuilder1.ToString(); /***生成参考数据脚本****/
                        sbrMsg.Append(sreMsg);
						log(LogType.SystemInformation, sreMsg, 30);
						return false;
					}
					log.Invoke(LogType.SystemInformation, "生成" + databaseType.ToString() + "方式参考数据脚本成功...", 10 * ie2);

                    // Only the first successful dialect's BillConfig, SqlServer's with the current
                    // list, is stored in the config, because later iterations find the key already
                    // present.
                    if(!rotationSql.ContainsKey(GlobalConstant.GetConvertProjectSqlName))
                    {
                        rotationSql.Add(GlobalConstant.GetConvertProjectSqlName, sql.BillConfig);
                    }
                    ie2++;
                }
            }
            catch (Exception ex)
			{
                string sreMsg = "脚本生成失败:" + ex.Message.ToString(); /***生成脚本失败****/
                sbrMsg.Append(sreMsg);
                log.Invoke(LogType.SystemInformation, sreMsg, 30);
                return false;
            }
			log.Invoke(LogType.SystemInformation, "生成参考数据脚本成功...", 30);
            #endregion

			#region 2.生成脚本  generatesql
            // Phase 2 switches the source to MainBusinessDb.
            database = AppEnvironment.MainBusinessDb;
			log.Invoke(LogType.SystemInformation, "开始获取软件包下面的表", 35);

			#region 获取软件包下面的表并缓存
			List<SysSetTable> sysSetTables = new List<SysSetTable>();
            Dictionary<string, string> AreadyLookupExtendRelationName = new Dictionary<string, string>();
            // Loads only the tables belonging to this package's SNO.
            if (!BasicInstance<SetTableService>.Instance.LoadListByKey(AppEnvironment.CultureTag, appPackage.SNO, out sysSetTables, ref sbrMsg))

            {
				string errorMsg = "获取软件包下面的表失败" + sbrMsg.ToString(); /***获取软件包下面的表****/
				sbrMsg.Append(errorMsg);
				log.Invoke(LogType.SystemInformation, errorMsg, 60);
				return false;
			}

			// Keyed by PhysicalTableName and filled with Add outside any try, so a duplicate name
			// throws to the caller.
			Dictionary<string, SysSetTable> sysSetTableDict = new Dictionary<string, SysSetTable>();
			foreach (SysSetTable sysSetTable in sysSetTables)
			{
                #region 添加列          
                List<SysSetColumn> columnList = null;
                BasicInstance<ColumnService>.Instance.FetchRecord(AppEnvironment.CultureTag, new SysSetColumn() { TableSNO = sysSetTable.SNO }, out columnList, ref sbrMsg);

                sysSetTable.ColumnList = columnList;
                #endregion
                sysSetTableDict.Add(sysSetTable.PhysicalTableName, sysSetTable);
            }
            #endregion

            try
			{
                // ie gives progress 40, 50 and 60 for the three dialects.
                int ie = 1;
				foreach (DatabaseType databaseType in databaseTypes)
				{
                    AppPackageConvertSql sql = new AppPackageConvertSql();
                    sql.SrcDatabase = database;
                    // 转换后的数据库类型
                    sql.WriteDatabaseType = databaseType;
					// IsGenRun true together with DictView supplies the table and column metadata
					// gathered above, and the output goes to the to-run template file.
					sql.IsGenRun = true;
					sql.DictView = sysSetTableDict;
                    sql.TemplatePath = Path.Combine(curProjPath, "tables", GlobalConstant.GetPackageConvertToProjectToRun);
					sql.appPackage = appPackage;
					sql.sysGlobal= siteGlobalModel; // 实体类
					StringBuilder errorSbr = new StringBuilder();
					sql.Start(errorSbr);
					if (!string.IsNullOrEmpty(errorSbr.ToString()))
					{
						string failMsg = "软件包转换模板失败，生成" + databaseType.ToString() + "方式脚本失败:" + errorSbr.ToString();
						sbrMsg.Append(failMsg);
						log.Invoke(LogType.SystemInformation, failMsg, 60);
						return false;
                    }
                    log.Invoke(LogType.SystemInformation, "生成" + databaseType.ToString() + "方式脚本成功...", 30 + 10 * ie);
                    ie++;
				}
			}
			catch (Exception ex)
			{
				string errorMsg = "生成脚本失败:" + ex.Message.ToString(); /***生成脚本失败****/
				sbrMsg.Append(errorMsg);
				log.Invoke(LogType.SystemInformation, errorMsg, 60);
				return false;
            }

			log.Invoke(LogType.SystemInformation, "生成脚本成功", 60);
            #endregion

            #region 3. 拷贝静态缓存目录
            //3.拷贝静态缓存目录
            ExportPackageFolder(appPackage, AppEnvironment.GetStaticPath(), Path.Combine(curProjPath, AppEnvironment.StaticPathName), sbrMsg, log, AppEnvironment.StaticPathName, 70);
            // Folders are copied into curProjPath with progress 70 to 95. The package argument is
            // passed, but the copy depends only on the two paths.
            ExportPackageFolder(appPackage, AppEnvironment.GetStorePath(), Path.Combine(curProjPath, AppEnvironment.StorePathName), sbrMsg, log, AppEnvironment.StorePathName, 80);
            ExportPackageFolder(appPackage, AppEnvironment.GetFontBasePath(), Path.Combine(curProjPath, AppEnvironment.CustomFontsName), sbrMsg, log, AppEnvironment.CustomFontsName, 85);
            ExportPackageFolder(appPackage, AppEnvironment.GetCustomJsPath(), Path.Combine(curProjPath, AppEnvironment.CustomJsName), sbrMsg, log, AppEnvironment.CustomJsName, 90);
            ExportPackageFolder(appPackage, AppEnvironment.GetCustomCssPath(), Path.Combine(curProjPath, AppEnvironment.CustomCssName), sbrMsg, log, AppEnvironment.CustomCssName, 95);
            #endregion

            #region 3. 拷贝静态缓存目录

            // The same JSON list that ExportAppPackage uses for deletion is used here to copy each
            // listed file into curProjPath, each logged at progress 96.
            var jsonConfig = appPackage.Language;
            if (jsonConfig != null && jsonConfig.Contains(GlobalConstant.ExportOtherPath))
            {
                ZmHashList extraFolderList = JsonHelper.JsonToHash(jsonConfig).GetHashListValue(GlobalConstant.ExportOtherPath);
                if (extraFolderList.Count > 0)
                {
                    foreach (ZmHash extraFolderData in extraFolderList)
                    {
                        string extraFolder = extraFolderData.GetStringValue(GlobalConstant.ModelField);
                        CopyFileIfExists(AppEnvironment.CurProjectStaticStoreParentPath, curProjPath, extraFolder, sbrMsg, log, 96);
                    }
                }
            }
            #endregion

            // The config is written last, so it exists only when every earlier phase succeeded.
            // File.WriteAllText replaces any earlier file.
            string configFile = Path.Combine(curProjPath, "QuickAppPackage.config");
            string jsonContent = JsonHelper.HashToJson(rotationSql);
            File.WriteAllText(configFile, jsonContent, Encoding.UTF8);

            log.Invoke(LogType.SystemInformation, "软件包转换模板成功", 100);
            return true;
		}

		/// <summary>
		/// 软件包转换成模板相关目录复制方法
		/// </summary>
		/// <param name="sbrMsg"></param>
		internal static void CopyFileIfExists(string srcPath, string destPath, string modelPath, StringBuilder sbrMsg, DelLogWriter log, int result)
		{
			// Forward slashes become backslashes on Windows. The path is joined by plain
			// concatenation, so modelPath must begin with a separator or srcPath end with one:
			// "C:\s" + "\a\b.txt" gives "C:\s\a\b.txt".
			string destModelPath = modelPath;
			if (AppEnvironment.IsWindows) {
				destModelPath = destModelPath.Replace("/", "\\");
			}

			// Any path containing a ".." segment is ignored without a message, so a listed path
			// cannot climb above srcPath or destPath that way.
			if (HasParentSegment(destModelPath))
			{
				return;
			}

			string sourceFile = srcPath + destModelPath;
			// A missing source file is skipped without a message.
			if (File.Exists(sourceFile))
			{
				string uninstallFile = destPath + destModelPath;
				// The target directory is created when absent, and File.Copy with overwrite true
				// replaces an existing file.
				FileInfo file = new FileInfo(uninstallFile);
				if (!file.Directory.Exists)
				{
					file.Directory.Create();
				}
				File.Copy(sourceFile, uninstallFile, true);
			}
		}

		/// <summary>
		/// 软件包转换成模板相关目录删除方法
		/// </summary>
		internal static void DeleteFileIfExists(string srcPath, string modelPath)
		{
			// Uses the same separator conversion, ".." rule and plain concatenation as
			// CopyFileIfExists; a missing file is ignored.
			string destModelPath = modelPath;
			if (AppEnvironment.IsWindows)
			{
				destModelPath = destModelPath.Replace("/", "\\");
			}

			if (HasParentSegment(destModelPath))
			{
				return;
			}

			string sourceFile = srcPath + destModelPath;
			if (File.Exists(sourceFile))
			{
				File.Delete(sourceFile);
			}
		}

		private static bool HasParentSegment(string relativePath)
		{
			// Splits on both separator kinds and compares each trimmed segment. "a/ ../b" counts
			// as a parent segment, while "a/..b" does not.
			return relativePath.Split('/', '\\').Any(segment => segment.Trim() == "..");
		}

        /// <summary>
        /// 软件包转换成模板相关目录复制方法
        /// </summary>
        /// <param name="sbrMsg"></param>
        internal static void ExportPackageFolder(SysAppPackage appm, string srcPath, string destPath, StringBuilder sbrMsg, DelLogWriter log, string CopyPathName, int result)
        {
            // A missing source folder is logged with the same success text as a real copy, so the
            // log alone does not show whether anything was copied.
            if (!Directory.Exists(srcPath))
            {
                log.Invoke(LogType.SystemInformation, "复制" + CopyPathName + "文件成功......", result);
                return;
            }

            // Passes Utility.CopyDirectory a predicate matching paths that end with the
            // ResourceKeys.anhi() suffix; how that predicate is applied is decided inside
            // CopyDirectory.
            Utility.CopyDirectory(srcPath, destPath, sbrMsg,false,null,(root, path) => path.EndsWith(ResourceKeys.anhi()));
            log.Invoke(LogType.SystemInformation, "复制" + CopyPathName + "文件成功......", result);
        }

        #region 转换模板
        /// <summary>
        /// Converts the whole current project into a template. It builds a timestamped folder under
        /// projectTemplatePackagePath, generates the scripts in two phases and copies the asset
        /// folders. It then writes the config, zips the folder and returns the zip path through
        /// zipfilePath.
        /// </summary>
        public static bool ConvertCurProjectToTemplate(StringBuilder sbrMsg, ref string zipfilePath, DelLogWriter log)
        {
            string releaseProjectTemplateFile = AppEnvironment.projectTemplatePackagePath;
            // The folder name joins FirstSpace, ProductSpace and Name with dots and appends a
            // 14-digit yyyyMMddHHmmss timestamp. For example, "Co", "Erp" and "Shop" give
            // "Co.Erp.Shop" followed by the digits.
            string projectTemplateFolderName = AppEnvironment.CurProject.FirstSpace + "." + AppEnvironment.CurProject.ProductSpace + "." + AppEnvironment.CurProject.Name + DateTime.Now.ToString("yyyyMMddHHmmss");
            string projectTemplateFilePath = Path.Combine(releaseProjectTemplateFile, projectTemplateFolderName);
            // A folder with the same name is removed recursively first; that can only happen when
            // the conversion runs twice within one second.
            if (Directory.Exists(projectTemplateFilePath))
            {
                Directory.Delete(projectTemplateFilePath, true);
            }
            Directory.CreateDirectory(projectTemplateFilePath);

            #region
            //获取迁移到模版需要相关信息

            ZmHash rotationSql = new ZmHash();
            // The version comes from GlobalConstant.CurrentVersion instead of the fixed "2.0", and
            // no package or BillConfig entry is added.
            rotationSql.Add("version", GlobalConstant.CurrentVersion);
            SysGlobal siteGlobalModel = AppEnvironment.CurGlobal;
            ZmHash globalData = new ZmHash();
            siteGlobalModel.WriteData(globalData);
            rotationSql.Add("sysGlobal", globalData);
            #endregion

            #region 1.生成脚本  startofsql

            SysSetDatabase database = AppEnvironment.PRIMARY_DB;
            log.Invoke(LogType.SystemInformation, "生成参考数据脚本", 5);
            try
            {
                int ie2 = 1;
                foreach (DatabaseType databaseType in databaseTypes)
                {
                    // IsDataAll true and IsGenTemplate true are set, and the same database is used
                    // as both source and destination.
                    ConvertSql sql = new ConvertSql();
                    sql.SrcDatabase = database;
                    sql.DstDatabase = database;
                    sql.WriteDatabaseType = databaseType;
                    sql.IsForceDelete = false;
                    sql.IsGenTemplate = true;
                    sql.IsDataAll = true;
                    sql.TemplatePath = Path.Combine(projectTemplateFilePath, "tables", GlobalConstant.GetPackageConvertToProjectTemplate);
                    StringBuilder stringBuilder1 = new StringBuilder();
                    sql.Start(stringBuilder1);
                    if (!string.IsNullOrEmpty(stringBuilder1.ToString()))
                    {
                        string sreMsg = "项目转换模板失败，生成" + databaseType.ToString() + "方式脚本失败:" + stringBuilder1.ToString(); /***生成参考数据脚本****/
                        sbrMsg.Append(sreMsg);
                        log.Invoke(LogType.SystemInformation, sreMsg, 30);
                        return false;
                    }
                    log.Invoke(LogType.SystemInformation, "生成" + databaseType.ToString() + "方式参考数据脚本成功...", 10 * ie2);
                    ie2++;
                }
            }
            catch (Exception ex)
            {
                string sreMsg = "脚本生成失败:" + ex.Message.ToString(); /***生成脚本失败****/
                sbrMsg.Append(sreMsg);
                log.Invoke(LogType.SystemInformation, sreMsg, 30);
                return false;
            }
            log.Invoke(LogType.SystemInformation, "生成参考数据脚本成功...", 30);
            #endregion

            #region 2.生成脚本  generatesql
            database = AppEnvironment.MainBusinessDb;
            log.Invoke(LogType.SystemInformation, "开始获取软件包下面的表", 35);

            #region 获取软件包下面的表并缓存
            List<SysSetTable> sysSetTables = new List<SysSetTable>();
            Dictionary<string, string> AreadyLookupExtendRelationName = new Dictionary<string, string>();
            // AddRecord fills sysSetTables through its out parameter with no package filter, so
            // every table of the project is included.
            if (!BasicInstance<SetTableService>.Instance.AddRecord(AppEnvironment.CultureTag, out sysSetTables, ref sbrMsg))

            {
                string errorMsg = "获取表失败!" + sbrMsg.ToString(); /***获取软件包下面的表****/
                sbrMsg.Append(errorMsg);
                log.Invoke(LogType.SystemInformation, errorMsg, 60);
                return false;
            }

            Dictionary<string, SysSetTable> sysSetTableDict = new Dictionary<string, SysSetTable>();
            foreach (SysSetTable sysSetTable in sysSetTables)
            {
                #region 添加列          

                List<SysSetColumn> columnList = null;
                BasicInstance<ColumnService>.Instance.FetchRecord(AppEnvironment.CultureTag, new SysSetColumn() { TableSNO = sysSetTable.SNO }, out columnList, ref sbrMsg);

                sysSetTable.ColumnList = columnList;
                #endregion
                // Here a duplicate physical name becomes a false return with a message naming both
                // tables, instead of an exception from Add.
                if (sysSetTableDict.ContainsKey(sysSetTable.PhysicalTableName))
                {
                    string errorMsg = "请检查系统中是否存在相同的实体表或视图，" + sysSetTable.PhysicalTableName + "和" + sysSetTable.Name + "的物理表名一致," + sbrMsg.ToString();

                    sbrMsg.Append(errorMsg);
                    log.Invoke(LogType.SystemInformation, errorMsg, 60);
                    return false;
                }
                sysSetTableDict.Add(sysSetTable.PhysicalTableName, sysSetTable);
            }
            #endregion

            try
            {
                int ie = 1;
                foreach (DatabaseType databaseType in databaseTypes)
                {
                    ConvertSql sql = new ConvertSql();
                    sql.SrcDatabase = database;
                    sql.DstDatabase = database;
                    // 转换后的数据库类型
                    sql.WriteDatabaseType = databaseType;
                    sql.IsForceDelete = false;
                    sql.IsGenTemplate = true;
                    // IsProjectDb is set only in this second phase, which reads from
                    // MainBusinessDb.
                    sql.IsProjectDb = true;
                    sql.IsDataAll = true;
                    sql.DictView = (sysSetTableDict);

                    sql.TemplatePath = Path.Combine(projectTemplateFilePath, "tables", GlobalConstant.GetPackageConvertToProjectToRun);
                    StringBuilder stringBuilder1 = new StringBuilder();
                    sql.Start(stringBuilder1);
                    if (!string.IsNullOrEmpty(stringBuilder1.ToString()))
                    {
                        string sreMsg = "项目转换模板失败，生成" + databaseType.ToString() + "方式脚本失败:" + stringBuilder1.ToString();
                        sbrMsg.Append(sreMsg);
                        log.Invoke(LogType.SystemInformation, sreMsg, 60);
                        return false;
                    }
                    log.Invoke(LogType.SystemInformation, "生成" + databaseType.ToString() + "方式脚本成功...", 30 + 10 * ie);
                    ie++;
                }
            }
            catch (Exception ex)
            {
                string sreMsg = "脚本生成失败:" + ex.Message.ToString(); /***生成脚本失败****/
                sbrMsg.Append(sreMsg);
                log.Invoke(LogType.SystemInformation, sreMsg, 60);
                return false;
            }

            log.Invoke(LogType.SystemInformation, "生成脚本成功", 60);
            #endregion

            #region 3. 拷贝静态缓存目录
            //3.拷贝静态缓存目录
            CopyDirectoryWithLog(AppEnvironment.GetStaticPath(), Path.Combine(projectTemplateFilePath, AppEnvironment.StaticPathName), sbrMsg, log, AppEnvironment.StaticPathName, 70);
            CopyDirectoryWithLog(AppEnvironment.GetStorePath(), Path.Combine(projectTemplateFilePath, AppEnvironment.StorePathName), sbrMsg, log, AppEnvironment.StorePathName, 80);
            CopyDirectoryWithLog(AppEnvironment.GetFontBasePath(), Path.Combine(projectTemplateFilePath, AppEnvironment.CustomFontsName), sbrMsg, log, AppEnvironment.CustomFontsName, 85);
            CopyDirectoryWithLog(AppEnvironment.GetCustomJsPath(), Path.Combine(projectTemplateFilePath, AppEnvironment.CustomJsName), sbrMsg, log, AppEnvironment.CustomJsName, 90);
            CopyDirectoryWithLog(AppEnvironment.GetCustomCssPath(), Path.Combine(projectTemplateFilePath, AppEnvironment.CustomCssName), sbrMsg, log, AppEnvironment.CustomCssName, 95);
            #endregion

            // The config file holds only the version and the global data.
            string configFile = Path.Combine(projectTemplateFilePath, "QuickAppPackage.config");
            string jsonContent = JsonHelper.HashToJson(rotationSql);
            File.WriteAllText(configFile, jsonContent, Encoding.UTF8);

            #region 压缩
            // The zip sits beside the folder, named after it plus the TextSeedsTmplZip suffix. An
            // existing zip is deleted first, and the unzipped folder stays on disk.
            zipfilePath = Path.Combine(releaseProjectTemplateFile, projectTemplateFolderName + GlobalConstant.TextSeedsTmplZip);
            if (File.Exists(zipfilePath))
            {
                File.Delete(zipfilePath);
            }
            log.Invoke(LogType.SystemInformation, "压缩输出目录", 95);
            // The zip result is not checked before the final success log and the true return.
            QuanoTec.Tools.SoftInit.File2Zips.CreateZip2(zipfilePath, projectTemplateFilePath, sbrMsg);
            log.Invoke(LogType.SystemInformation, "软件包转换模板成功", 100);
            #endregion
            return true;
        }

        /// <summary>
        /// Does the same as ExportPackageFolder without the package argument, but logs different
        /// ResourceKeys messages for a missing folder and a completed copy.
        /// </summary>
        internal static void CopyDirectoryWithLog(string srcPath, string destPath, StringBuilder sbrMsg, DelLogWriter log, string copyPathName, int result)
        {
            if (!Directory.Exists(srcPath))
            {
                log.Invoke(LogType.SystemInformation, ResourceKeys.ayzw() + copyPathName, result);
                return;
            }

            Utility.CopyDirectory(srcPath, destPath, sbrMsg, false, null, (root, path) => path.EndsWith(ResourceKeys.anhi()));
            log.Invoke(LogType.SystemInformation, ResourceKeys.ayzx() + copyPathName, result);
        }

        /// <summary>
        /// Generates backup table scripts from MainBusinessDb only, into ExportPathOverride/tables,
        /// for each dialect. Progress is 30, 60 and 90, and both failure and success are logged at
        /// 100.
        /// </summary>
        public static bool ConvertProjectSql(StringBuilder sbrMsg, DelLogWriter log)
        {
            SysSetDatabase database = AppEnvironment.MainBusinessDb;
            log.Invoke(LogType.SystemInformation, "生成参考数据脚本", 5);
            try
            {
                int ie2 = 1;
                foreach (DatabaseType databaseType in databaseTypes)
                {
                    ConvertSql sql = new ConvertSql();
                    sql.SrcDatabase = database;
                    sql.DstDatabase = database;
                    sql.WriteDatabaseType = databaseType;
                    sql.IsForceDelete = false;
                    sql.IsGenTemplate = true;
                    sql.IsProjectDb = true;
                    // The output goes to the BackupProjectTables file name, not to the template
                    // files used by the conversion methods.
                    sql.TemplatePath = Path.Combine(AppEnvironment.ExportPathOverride, "tables", GlobalConstant.BackupProjectTables);
                    StringBuilder stringBuilder1 = new StringBuilder();
                    sql.Start(stringBuilder1);
                    if (!string.IsNullOrEmpty(stringBuilder1.ToString()))
                    {
                        string sreMsg = "生成" + databaseType.ToString() + "方式脚本失败:" + stringBuilder1.ToString(); /***生成参考数据脚本****/
                        sbrMsg.Append(sreMsg);
                        log.Invoke(LogType.SystemInformation, sreMsg, 100);
                        return false;
                    }
                    log.Invoke(LogType.SystemInformation, "生成" + databaseType.ToString() + "方式参考数据脚本成功...", 30 * ie2);
                    ie2++;
                }
            }
            catch (Exception ex)
            {
                string sreMsg = "脚本生成失败:" + ex.Message.ToString(); /***生成脚本失败****/
                sbrMsg.Append(sreMsg);
                log.Invoke(LogType.SystemInformation, sreMsg, 100);
                return false;
            }
            log.Invoke(LogType.SystemInformation, "生成参考数据脚本成功...", 100);
            return true;
        }

        /// <summary>
        /// Uses the same loop as ConvertProjectSql but reads PRIMARY_DB, leaves IsProjectDb unset
        /// and writes to the package template file name under ExportPathOverride.
        /// </summary>
        public static bool ConvertCfgSql(StringBuilder sbrMsg, DelLogWriter log)
        {
            SysSetDatabase database = AppEnvironment.PRIMARY_DB;
            log.Invoke(LogType.SystemInformation, "生成参考数据脚本", 5);
            try
            {
                int ie2 = 1;
                foreach (DatabaseType databaseType in databaseTypes)
                {
                    ConvertSql sql = new ConvertSql();
                    sql.SrcDatabase = database;
                    sql.DstDatabase = database;
                    sql.WriteDatabaseType = databaseType;
                    sql.IsForceDelete = false;
                    sql.IsGenTemplate = true;
                    sql.TemplatePath = Path.Combine(AppEnvironment.ExportPathOverride, "tables", GlobalConstant.GetPackageConvertToProjectTemplate);
                    StringBuilder stringBuilder1 = new StringBuilder();
                    sql.Start(stringBuilder1);
                    if (!string.IsNullOrEmpty(stringBuilder1.ToString()))
                    {
                        string sreMsg = "生成" + databaseType.ToString() + "方式脚本失败:" + stringBuilder1.ToString(); /***生成参考数据脚本****/
                        sbrMsg.Append(sreMsg);
                        log.Invoke(LogType.SystemInformation, sreMsg, 100);
                        return false;
                    }
                    log.Invoke(LogType.SystemInformation, "生成" + databaseType.ToString() + "方式参考数据脚本成功...", 30 * ie2);
                    ie2++;
                }
            }
            catch (Exception ex)
            {
                string sreMsg = "脚本生成失败:" + ex.Message.ToString(); /***生成脚本失败****/
                sbrMsg.Append(sreMsg);
                log.Invoke(LogType.SystemInformation, sreMsg, 100);
                return false;
            }
            log.Invoke(LogType.SystemInformation, "生成参考数据脚本成功...", 100);
            return true;
        }
        #endregion
    }
}
