using System;
using System.IO;
using System.Linq;
using System.Text;
using QuanoTec.Util;
using QuanoTec.Sys.Global;
using com.jalvanix.ixritec.appcom.common.framework;

namespace ActionRoutes
{
    /// <summary>
    /// Export helper over the project config base. Its settings file lives in the folder named by
    /// the resource key returned below.
    /// </summary>
    class ProjectConfigExporter :ProjectConfigBase
    {
        internal override string GetConfigFolder()
        {
            return Core2.ResourceKeys.beiu() ;
        }

        internal static bool SaveConfig(ZmHash hashsrc)
        {
            ProjectConfigExporter c = new ProjectConfigExporter();
            c.writeconfigfile(hashsrc);
            return true;
        }


        internal static ZmHash LoadConfig()
        {
            ProjectConfigExporter c = new ProjectConfigExporter();
            ZmHash hash1 = c.readconfigfileHash();
            // An empty or missing settings file gets four defaults. They are returned in memory
            // only and are not saved until SaveConfig is called.
            if (hash1.Count < 1)
            {
                hash1.Set(Core2.ResourceKeys.awbz(), Core2.ResourceKeys.beiv());
                hash1.Set(Core2.ResourceKeys.beiw(), Core2.ResourceKeys.beix());
                hash1.Set(Core2.ResourceKeys.beiy(), Core2.ResourceKeys.beix());
                hash1.Set(Core2.ResourceKeys.beiz(), Core2.ResourceKeys.beiv());
            }
            return hash1;
        }

        internal static string GetPrimaryValue(ZmHash hash1)
        {
            return hash1.GetStringValue(Core2.ResourceKeys.awbz());
        }

        internal static string GetSecondaryValue(ZmHash hash1)
        {
            return hash1.GetStringValue(Core2.ResourceKeys.beiw());
        }

        internal static string GetTertiaryValue(ZmHash hash1)
        {
            return hash1.GetStringValue(Core2.ResourceKeys.beiy());
        }

        internal static string GetQuaternaryValue(ZmHash hash1)
        {
            return hash1.GetStringValue(Core2.ResourceKeys.beiz());
        }


        internal static ZmHash ExportDocument(string title, ZmHash enumcase, ZmHash hashruncase)
        {
            ProjectConfigExporter c = new ProjectConfigExporter();
            // Next's upper bound is exclusive, so this gives five digits, 10000 to 99998. Together
            // with the timestamp, it keeps repeated exports from overwriting each other.
            int rnd = new Random().Next(10000, 99999);
            string nowTime = DateTime.Now.ToString(Core2.ResourceKeys.allb());
            // For title "T" and random 12345, the name is "T", then the formatted time, then
            // "12345", then the extension for T, with no separators.
            string xmindname = title.ToString() + nowTime + rnd.ToString() + GetFileExtension(title);
            string casesubfold = AppEnvironment.ProjectIdString(AppEnvironment.CurProject);

            // With no project id, the file lands directly in the web root.
            if (!string.IsNullOrEmpty(casesubfold))
            {
                xmindname = Path.Combine(casesubfold, xmindname);
            }
            string locallocation = Path.Combine(AppEnvironment.WwwrootFullPath(), xmindname);
            // Path.Combine uses backslashes on Windows, but the web address needs forward slashes.
            string htmlinnerurl = AppEnvironment.DefaultIndexFile() + Core2.ResourceKeys.ajsh()  + xmindname.Replace('\\', '/');

            // These title checks must stay in step with GetFileExtension. Any other title is
            // written as JSON.
            if (title == Core2.ResourceKeys.alvh())
            {
                c.SaveMindMap(enumcase, hashruncase, locallocation, Core2.ResourceKeys.alls(), Core2.ResourceKeys.aken());
            }
            else if (title == Core2.ResourceKeys.alvi())
            {
                MdDoc dc = new MdDoc();
                dc.SaveMarkdown(enumcase, locallocation);
            }
            else
                writefile(com.jalvanix.ixritec.appcom.common.util.JsonHelper.HashToJson(enumcase), locallocation);

            // The caller's hash is changed in place and also returned.
            hashruncase.Set(Core2.ResourceKeys.aufv(), locallocation);
            hashruncase.Set(Core2.ResourceKeys.aufw(), htmlinnerurl);
            return hashruncase;

        }

        public static string GetFileExtension(string title)
        {
            if (title == Core2.ResourceKeys.alvh())
            {
                return Core2.ResourceKeys.ajph();
            }
            else if (title == Core2.ResourceKeys.alvi())
            {
                return Core2.ResourceKeys.allw();
            }
            else
                return Core2.ResourceKeys.allz();
        }


        public byte[] RenderMindMap(ZmHash hash, ZmHash statics, string labelKey = "label", string childkey = "child")
        {
            return new Storage.VerificationCodeHandler().GetDrawing().DrawMindCore(hash, statics, labelKey, childkey);

        }
        private static void writefile(string strhashsrcjson, string outfile)
        {
            string copybzimageToken = outfile;
            FileInfo fic = new FileInfo(copybzimageToken);
            if (!fic.Directory.Exists)
            {
                fic.Directory.Create();
            }
            if (fic.Exists)
            {
                fic.Delete();

            }
            // Encoding.UTF8 makes WriteAllText write a byte order mark first.
            System.IO.File.WriteAllText(copybzimageToken, strhashsrcjson, System.Text.Encoding.UTF8);
        }
        /// <summary>
        /// Renders the cases hash as a mind map image and writes it to outfile.
        /// </summary>
        public bool SaveMindMap(ZmHash hashcases, ZmHash statics, string outfile, string labelKey = "label", string childkey = "child")
        {
            // Rendering runs before the old file is deleted, so a render failure leaves that file
            // untouched.
            byte[] webmapresult = RenderMindMap(hashcases, statics, labelKey, childkey);
            string copybzimageToken = outfile;
            FileInfo fic = new FileInfo(copybzimageToken);
            if (!fic.Directory.Exists)
            {
                fic.Directory.Create();
            }
            if (fic.Exists)
            {
                fic.Delete();

            }
            System.IO.File.WriteAllBytes(copybzimageToken, webmapresult);
            return true;
        }
    }
}
