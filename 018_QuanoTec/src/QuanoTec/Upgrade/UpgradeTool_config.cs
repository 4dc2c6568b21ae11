/*
 * Runs the configuration-database upgrade chain for either the project database or one project's
 * database, reporting progress through the supplied log delegate. It selects the steps from the
 * current version onward, builds one shared InstallContext, and calls each step's UpgradeSchema in
 * order.
 */
using System;
using System.Text;
using App.Export;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Util.Com;

namespace QuanoTec.Upgrade
{
    public partial class UpgradeTool
    {
        public static bool UpgradeConfigDb(bool isProject, SysProject sysProject, string curCfgDbVersion,
            StringBuilder sbMsg,
            DelLogWriter log)
        {
            var upgradeList = GetUpgradeList(isProject, curCfgDbVersion);

            var progressValue = 5;

            var context = new InstallContext();
            context.IsReady = isProject;
            // sysProject is read only when isProject is false.
            context.ConnectionName = isProject ? Core2.ResourceKeys.azqm() : Core2.ResourceKeys.azql() + sysProject.Name;

            log(LogType.SystemInformation, Core2.ResourceKeys.azqy() + context.ConnectionName, progressValue);


            SysProject oldPorject = null;
            // A non-project upgrade swaps the global current project for the duration, and the
            // finally block restores it even if a step throws.
            if (isProject == false)
            {
                oldPorject = AppEnvironment.CurProject;
                AppEnvironment.CurProject = sysProject;
            }

            try
            {
                context.LogWriter = log;
                context.LogBuilder = sbMsg;
                if (isProject == false)
                {
                    context.Global = AppEnvironment.CurGlobal;
                    context.Database = AppEnvironment.PRIMARY_DB;
                    context.ThemeDatabase = AppEnvironment.MainBusinessDbOf(sysProject);
                }
                else
                {
                    // Project mode sets only Database; Global and ThemeDatabase stay unset.
                    context.Database = AppEnvironment.ProjectDb;
                }


                var progressValue_remind = 90;

                for (var i = 0; i < upgradeList.Count; i++)
                {
                    var upgradeBase = upgradeList[i];

                    // Progress starts at 5 and the steps share the next 90 points, so the last
                    // step logs 95 and the closing message 100; for example, three steps log 35,
                    // 65 and 95.
                    var progress_detail = progressValue +
                                          (int)(1.0 * progressValue_remind * (i + 1) / (1.0 * upgradeList.Count));

                    log(LogType.SystemInformation, Core2.ResourceKeys.azqz() + upgradeBase.Title, progress_detail);


                    upgradeBase.UpgradeSchema(context);
                }
            }
            finally
            {
                if (isProject == false)
                {
                    AppEnvironment.CurProject = oldPorject;
                }
            }

            log(LogType.SystemInformation, Core2.ResourceKeys.azra() + context.ConnectionName, 100);

            // Failures surface as exceptions, so a normal return is always true.
            return true;
        }
    }
}
