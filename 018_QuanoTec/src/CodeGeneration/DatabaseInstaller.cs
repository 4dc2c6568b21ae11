/*
 * Sets up and tears down a project's two databases, the configuration database and the main
 * business database, and logs each step to the caller's StringBuilder. For SQLite the
 * configuration database is a file copied from the design folder. For other database types it is
 * created on the server and then filled by setup scripts. Both paths then create the business
 * database and run scripts from the script path against it. Scripts are taken folder by folder in
 * a fixed order, and each matching file goes to ExecuteSqlFile with the target database's
 * connection string.
 */
using System.IO;
using System.Text;
using System.Threading;
using System.Collections.Generic;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Framework.ETL;
using Core;
using Core2;

namespace CodeGeneration
{
    /// <summary>
    /// Connection settings, names and folders all come from members inherited from SysSetupBuilder.
    /// </summary>
    internal class DatabaseInstaller : SysSetupBuilder
    {
        /// <summary>
        /// The configured database type picks the restore path, and this method returns that path's
        /// result. SQLite takes the file-copy path; every other type takes the create-and-script
        /// path.
        /// </summary>
        internal bool RestoreDatabases(StringBuilder log)
        {
            // The package directory must exist before either restore path runs, so it is created
            // first when missing.
            if (!Directory.Exists(GetPackageDirectory()))
            {
                Directory.CreateDirectory(GetPackageDirectory());
            }
            if (GetConfigDbType() == DatabaseType.SQLite)
            {
                return this.RestoreSqliteDatabases(log);
            }
            return RestoreServerDatabases(log);
        }
        /// <summary>
        /// No server-side create step runs here. The configuration database file is copied into
        /// place, and then the business database is restored as usual.
        /// </summary>
        bool RestoreSqliteDatabases(StringBuilder log)
        {
            string source=Path.Combine(GetDesignFolderPath(), ResourceKeys.aypw());
            // The target is resolved from the configured data source together with its path type,
            // so the same data source can land in different locations.
            string target=AppEnvironment.BuildCurProjectDbSourceForPathType(GetInitConfig().CfgDataSource, GetInitConfig().CfgDbPathType);
            // Overwrite is true, so an existing file at the target is replaced rather than causing
            // an exception.
            File.Copy(source, target, true);
            log.AppendLine(ResourceKeys.bmaj());
            return RestoreBusinessDatabase(log);
        }
        bool RestoreServerDatabases(StringBuilder log)
        {
            // If creation fails, the business database is never attempted. The failure message is
            // logged and false is returned.
            bool created=this.CreatePhysicalDatabase(GetConfigDatabase(), GetConfigDbName(), log);
            if (created)
            {
                // The dictionary is empty, so configuration scripts run with no placeholder
                // substitution.
                Dictionary<string, string> replacements=new Dictionary<string, string>();
                RunSetupScripts(GetDesignFolderPath(), GetProjectDatabase(), replacements, log);
                // A 10 ms sleep separates the script run from the business database step.
                this.Pause();
                log.AppendLine(ResourceKeys.bmaj());
                return RestoreBusinessDatabase(log);
            }
            log.AppendLine(ResourceKeys.bmak());
            return false;
        }
        bool RestoreBusinessDatabase(StringBuilder log)
        {
            // The business database is created through the main business connection, under the
            // name from the init config.
            bool created=this.CreatePhysicalDatabase(GetMainBusDatabase(), GetInitConfig().MainBusDbName, log);
            if (created)
            {
                Dictionary<string, string> replacements=new Dictionary<string, string>();
                // Generation data is used as replacements only when the sort order is positive.
                // For example, a sort order of 0 leaves the dictionary empty, so the scripts run
                // unchanged.
                if (GetInitConfig().GetSortOrder() > 0)
                {
                    replacements = GetInitConfig().LoadGenerationData();
                }
                RunSetupScripts(GetDbScriptPath(), GetAppDatabase(), replacements, log);
                this.PrepareDatabase(GetAppDatabase(), log);
                this.Pause();
                log.AppendLine(ResourceKeys.bmal());
                return true;
            }
            log.AppendLine(ResourceKeys.bmam());
            return false;
        }
        internal void PrepareDatabase(SysSetDatabase database, StringBuilder log)
        {
        }
        private void Pause()
        {
            Thread.Sleep(10);
        }
        /// <summary>
        /// Both deletions are always attempted, even if the first one fails. The result is false
        /// when either of them fails.
        /// </summary>
        internal bool DeleteAllDatabases(StringBuilder log)
        {
            bool result=true;
            if (!DeleteBusinessDatabase(log))
            {
                result = false;
            }
            bool deleted=DeleteConfigDatabase(log);
            if (!deleted)
            {
                result = false;
            }
            return result;
        }
        bool DeleteBusinessDatabase(StringBuilder log)
        {
            return this.DropDatabase(GetInitConfig().MainBusDbName, log);
        }
        bool DeleteConfigDatabase(StringBuilder log)
        {
            return PhysicalFactory.DeleteDatabase(GetConfigDatabase(), GetConfigDbName(), ref log);
        }
        /// <summary>
        /// Returns true whether or not the file existed; the log is not written.
        /// </summary>
        bool DeleteFileIfExists(string path, StringBuilder log)
        {
            if (File.Exists(path))
            {
                File.Delete(path);
            }
            return true;
        }
        /// <summary>
        /// The drop always uses the main business connection, whatever name is passed.
        /// </summary>
        bool DropDatabase(string name, StringBuilder log)
        {
            return PhysicalFactory.DeleteDatabase(GetMainBusDatabase(), name, ref log);
        }
        /// <summary>
        /// Runs eleven subfolders of the given folder in this fixed order. A later folder's scripts
        /// can therefore rely on objects created by an earlier folder. A subfolder that does not
        /// exist is skipped.
        /// </summary>
        internal static void RunSetupScripts(string folder, SysSetDatabase database, Dictionary<string, string> replacements, StringBuilder log)
        {
            RunScriptsInDirectory(Path.Combine(folder, ResourceKeys.aqmh()), database, replacements, log);
            RunScriptsInDirectory(Path.Combine(folder, ResourceKeys.bman()), database, replacements, log);
            RunScriptsInDirectory(Path.Combine(folder, ResourceKeys.bmao()), database, replacements, log);
            RunScriptsInDirectory(Path.Combine(folder, ResourceKeys.bmap()), database, replacements, log);
            RunScriptsInDirectory(Path.Combine(folder, ResourceKeys.bmaq()), database, replacements, log);
            RunScriptsInDirectory(Path.Combine(folder, ResourceKeys.bmar()), database, replacements, log);
            RunScriptsInDirectory(Path.Combine(folder, ResourceKeys.bmas()), database, replacements, log);
            RunScriptsInDirectory(Path.Combine(folder, ResourceKeys.bmat()), database, replacements, log);
            RunScriptsInDirectory(Path.Combine(folder, ResourceKeys.bmau()), database, replacements, log);
            RunScriptsInDirectory(Path.Combine(folder, ResourceKeys.bmav()), database, replacements, log);
            RunScriptsInDirectory(Path.Combine(folder, ResourceKeys.bmaw()), database, replacements, log);
        }
        internal static void RunScriptsInDirectory(string folder, SysSetDatabase database, Dictionary<string, string> replacements, StringBuilder log)
        {
            // A missing folder returns quietly and adds nothing to the log.
            if (!Directory.Exists(folder))
            {
                return;
            }
            log.AppendLine(ResourceKeys.bmax() + folder);
            // Only files in this folder that match the resource-key pattern are taken, not files
            // in subfolders. They run in the order Directory.GetFiles returns them, with no
            // sorting here.
            string[] files=Directory.GetFiles(folder, ResourceKeys.bmay());
            for (int index=0; index < files.Length; index++)
            {
                string file=files[index];
                ExecuteSqlFile(database, file, database.ConnStr, replacements, log);
            }
        }
        bool CreatePhysicalDatabase(SysSetDatabase database, string name, StringBuilder log)
        {
            // The log is passed by ref, so the factory may replace the caller's builder instance.
            if (!PhysicalFactory.CreateDatabase(database, name, ref log))
            {
                return false;
            }
            return true;
        }
    }
}
