/*
 * Sets up a project database in one of two ways, logging the result to sbrMsg. For SQLite it
 * copies a bundled template file into the target folder. For other types it creates the database
 * through the master database and runs setup scripts.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;

namespace QuanoTec.Tools.SoftInit
{
    /// <summary>
    /// 项目库初始化
    /// </summary>
    public class ProjectDbInit
    {
        /// <summary>
        /// 初始化项目库Db
        /// </summary>
        /// <param name="projectDb">项目库</param>
        /// <param name="projectMasterDb">项目指定的主库</param>
        /// <param name="dbFilePath">项目库文件保存路径</param>
        /// <param name="sbrMsg">消息日志</param>
        /// <returns>是否成功</returns>
        public bool InitDb(SysSetDatabase projectDb, SysSetDatabase projectMasterDb, string dbFilePath, StringBuilder sbrMsg)
        {
            //1.初始化路径
            var destAdress = Path.Combine(AppEnvironment.ExportPathOverride, Core2.ResourceKeys.akrg(), Core2.ResourceKeys.aypv(), projectDb.DbType.ToString());

            // The SQLite template is copied with overwrite, so an existing file with the same name
            // is replaced. A missing source makes File.Copy throw rather than return false.
            if (projectDb.DbType == DatabaseType.SQLite)
            {
                #region sqlite项目库初始化
                var sqliteFileName = Path.Combine(destAdress, Core2.ResourceKeys.aypw());
                var destSqliteFile = Path.Combine(dbFilePath, projectDb.Name + Core2.ResourceKeys.aqxy());
                //复制拷贝
                File.Copy(sqliteFileName, destSqliteFile, true);
                sbrMsg.AppendLine(Core2.ResourceKeys.aypx());
                return true;
                #endregion
            }
            else
            {
                #region 关系型数据库项目库初始化
                //创建项目库Db
                if (Framework.ETL.PhysicalFactory.CreateDatabase(projectMasterDb, projectDb.Name, ref sbrMsg))
                {
                    var replaceWord = new Dictionary<string, string>();
                    // Scripts come from the same type-specific folder the SQLite branch copies
                    // from, and the same success message is logged in both branches.
                    CodeGeneration.DatabaseInstaller.RunSetupScripts(destAdress, projectDb, replaceWord, sbrMsg);
                    sbrMsg.AppendLine(Core2.ResourceKeys.aypx());
                    return true;
                }
                else
                {
                    // False is returned only when CreateDatabase fails, and no setup scripts run
                    // in that case.
                    sbrMsg.AppendLine(Core2.ResourceKeys.aypy());
                    return false;
                }
                #endregion
            }
        }
    }
}
