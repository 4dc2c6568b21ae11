using System;
using System.IO;
using QuanoTec.Sys.Global;
using com.jalvanix.ixritec.appcom.common.framework;

namespace ActionRoutes
{
    /// <summary>
    /// Per-project settings kept as a JSON file in the folder a subclass names, under the
    /// application base directory. A missing file reads as an empty hash.
    /// </summary>
    abstract class ProjectConfigBase
    {
        internal abstract string GetConfigFolder();

        internal string GetConfigFilePath()
        {
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, GetConfigFolder());
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
            QuanoTec.Sys.Model.SysProject project = AppEnvironment.CurProject;
            return Path.Combine(folder, project.FirstSpace + "_" + project.ProductSpace + "_" + project.Name + "_" + project.ProjectId.ToString() + ".json");
        }

        public void writeconfigfile(ZmHash hash)
        {
            File.WriteAllText(GetConfigFilePath(), com.jalvanix.ixritec.appcom.common.util.JsonHelper.ObjectToJson(hash));
        }

        public ZmHash readconfigfileHash()
        {
            string filename = GetConfigFilePath();
            if (!File.Exists(filename))
            {
                return new ZmHash();
            }
            string json = File.ReadAllText(filename);
            return string.IsNullOrEmpty(json) ? new ZmHash() : com.jalvanix.ixritec.appcom.common.util.JsonHelper.JsonToHash(json);
        }
    }
}
