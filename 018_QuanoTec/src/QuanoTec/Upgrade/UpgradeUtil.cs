/*
 * Finds the local toolkit version from the file version of QuanoTec.Toolkit.dll, fetches the
 * newest version as the "version" field of a JSON note document, and decides whether an upgrade is
 * needed by comparing the two. UpgradeToolContext carries two control-id counters whose setters
 * are internal.
 */
using System.Diagnostics;
using System.IO;
using QuanoTec.Sys.Global;
using QuanoTec.Util;
using com.jalvanix.ixritec.appcom.common.util;
using System.Threading.Channels;

namespace QuanoTec.Upgrade
{
    public class UpgradeToolContext
    {
        public int MaxControlId { get; internal set; }
        public int BeforeMaxControlId { get; internal set; }
    }

    public class UpgradeUtil
    {
        public static readonly string VersionFileName = "QuanoTec.Toolkit.dll";

        /// <summary>
        /// Reads the file version of the core, QuanoTec.Toolkit.dll, in the application domain path.
        /// FileVersionInfo.GetVersionInfo throws FileNotFoundException when the file is not there.
        /// </summary>
        public static string GetFileVersion()
        {
            var path = Path.Combine(QuanoTec.Sys.Global.AppEnvironment.AppDomainPath, VersionFileName);
            var versionInfo = FileVersionInfo.GetVersionInfo(path);
            return versionInfo.FileVersion;
        }

        public static string GetNewestVersion()
        {
            // note.txt 的地址由设置给出：环境变量 QUANOTEC_UPGRADE_NOTE，未设置时为下面的地址
            var downUrl = System.Environment.GetEnvironmentVariable("QUANOTEC_UPGRADE_NOTE") ?? "http://download.example/Framework/QianFan/note.txt";
            // The downloaded text is parsed as JSON and only its "version" field is read; a
            // missing field is whatever GetStringValue returns for an absent key.
            var newestVersion = JsonHelper.JsonToHash(HttpRequestUtil.HttpGetString(downUrl))
                        .GetStringValue("version");
            return newestVersion;
        }

        public static bool CheckNeedUpdgrade(string localVersion, string newestVersion)
        {
            // This returns true only when Config.CompareVersion gives a negative result; equal
            // versions give false.
            return Config.CompareVersion(localVersion, newestVersion) < 0;
        }
    }
}
