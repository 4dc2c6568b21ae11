/*
 * Holds a setup folder path and copies a bundled folder into it through Utility.CopyDirectory.
 * Both path helpers read the SetupFolder field when they are called.
 */
using System;
using System.IO;
using System.Text;
using QuanoTec.Sys.Model;
using QuanoTec.Util.Com;
using Core2;

namespace Core
{
    internal class SetupFiles
    {
		internal string SetupFolderPath()
        {
            // The result is the setup folder with one resource-key segment appended.
            return Path.Combine(SetupFolder, ResourceKeys.aqwt());
        }
        internal void CreateDefaultDatabaseSetting(StringBuilder log)
        {
            SysSetDatabase database=new SysSetDatabase
            {
                Name=ResourceKeys.aypn(),
                DbType=DatabaseType.SqlServer,
                Remark=ResourceKeys.aypo(),
                EditTime=new DateTime?(DateTime.Now)
            };
        }
        internal static void CopyFolder(string source, string target, StringBuilder log)
        {
            Utility.CopyDirectory(source, target, log, false, null, null);
        }
        internal void CopyBundledFiles(StringBuilder log)
        {
            // The source folder comes from a resource key, and the target is the current value of
            // SetupFolder.
            CopyFolder(ResourceKeys.aypp(), SetupFolder, log);
        }
        /// <summary>
        /// This is an instance field, so each instance can point its copy and path helpers at a
        /// different folder.
        /// </summary>
        internal string SetupFolder=ResourceKeys.aypq();
    }
}
