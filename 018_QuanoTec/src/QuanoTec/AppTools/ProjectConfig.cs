/*
 * Stores per-project settings as JSON files in a ProjectConfig folder under the application base
 * directory. Each project has a main config hash and a separate package hash. A single text file
 * holds the WiX toolset path for all projects. The lowercase instance methods forward to the
 * static ones using the global AppEnvironment.CurProject. Each path getter creates the folder on
 * demand, and reads return an empty string or empty hash when a file is missing, so callers get
 * defaults.
 */
using System;

using QuanoTec.Sys.Model;
using QuanoTec.Sys.Global;

namespace QuanoTec.AppTools
{
    public class ProjectConfig
    {
        public const string LanguagePathTypeKey = "LanguagePathType";

        /// <summary>
        /// Reads AppEnvironment.CurProject on each access, so it follows any later change to the
        /// current project.
        /// </summary>
        public SysProject CurProject { get { return AppEnvironment.CurProject; } }

        /// <summary>
        /// The name joins FirstSpace, ProductSpace, Name and ProjectId with underscores. For
        /// example, parts "A", "B", "C" and id 7 give A_B_C_7.json.
        /// </summary>
        public static string GetConfigfileFullPath(SysProject project)
        {
            string projectConfigFolder = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ProjectConfig");
            if (!System.IO.Directory.Exists(projectConfigFolder))
            {
                System.IO.Directory.CreateDirectory(projectConfigFolder);
            }
            return System.IO.Path.Combine(projectConfigFolder, project.FirstSpace + "_" + project.ProductSpace + "_" + project.Name + "_" + project.ProjectId.ToString() + ".json");
        }

        public void writeconfigfile(com.jalvanix.ixritec.appcom.common.framework.ZmHash hash)
        {

            WriteConfigFile(hash, CurProject);
        }

        /// <summary>
        /// Deleting first makes AppendAllText write a fresh file instead of adding to old content.
        /// </summary>
        public static void WriteConfigFile(com.jalvanix.ixritec.appcom.common.framework.ZmHash hash, SysProject project)
        {
            string jsonstr = com.jalvanix.ixritec.appcom.common.util.JsonHelper.ObjectToJson(hash);

            string filename = GetConfigfileFullPath(project);

            if (System.IO.File.Exists(filename))
            {
                System.IO.File.Delete(filename);
            }
            System.IO.File.AppendAllText(filename, jsonstr);

        }


        /// <summary>
        /// A missing file yields "", which callers such as ReadConfigfileHash treat as no settings.
        /// </summary>
        public static string ReadConfigFile(SysProject project)
        {
            string filename = GetConfigfileFullPath(project);
            if (!System.IO.File.Exists(filename))
            {
                return "";
            }
            string jsonstr = System.IO.File.ReadAllText(filename);
            return jsonstr;
        }

        public static com.jalvanix.ixritec.appcom.common.framework.ZmHash ReadConfigfileHash(SysProject project)
        {
            string jsonstr = ReadConfigFile(project);
            com.jalvanix.ixritec.appcom.common.framework.ZmHash hash = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
            // An empty file, like a missing one, gives a new empty hash.
            if (!string.IsNullOrEmpty(jsonstr))
            {
                hash = com.jalvanix.ixritec.appcom.common.util.JsonHelper.JsonToHash(jsonstr);
            }
            return hash;
        }

        public string readconfigfile()
        {
            return ReadConfigFile(CurProject);
        }
        public com.jalvanix.ixritec.appcom.common.framework.ZmHash readconfigfileHash()
        {
            return ReadConfigfileHash(CurProject);
        }


        /// <summary>
        /// Falls back to AppEnvironment.DefaultLanguagePathType when the key is absent. The stored
        /// integer is cast directly to the enum, so a value the enum does not define passes through
        /// unchanged.
        /// </summary>
        public static LanguagePathType ReadLanguagePathType(SysProject selectProject)
        {
            com.jalvanix.ixritec.appcom.common.framework.ZmHash hash = ReadConfigfileHash(selectProject);
            LanguagePathType pvalue = AppEnvironment.DefaultLanguagePathType;
            if (hash.ContainsKey(LanguagePathTypeKey))
            {
                pvalue = (LanguagePathType)hash.GetIntValue(LanguagePathTypeKey);
            }

            return pvalue;
        }


        /// <summary>
        /// One file shared by every project, unlike the per-project JSON files.
        /// </summary>
        public static string GetWixToolsetFileFullPath()
        {
            string filepath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ProjectConfig");
            if (!System.IO.Directory.Exists(filepath))
            {
                System.IO.Directory.CreateDirectory(filepath);
            }
            return System.IO.Path.Combine(filepath, "wixtoolsetpath.txt");
        }

        public static void SaveWixToolsetPath(string toolsetPath)
        {
            string filepath = GetWixToolsetFileFullPath();
            if (System.IO.File.Exists(filepath))
            {
                System.IO.File.Delete(filepath);
            }
            // Writes the path as raw text, not JSON.
            System.IO.File.AppendAllText(filepath, toolsetPath);

        }

        /// <summary>
        /// Returns the file's content exactly as stored, including any whitespace, or "" if no path
        /// has been saved.
        /// </summary>
        public static string LoadWixToolsetPath()
        {
            string filepath = GetWixToolsetFileFullPath();
            if (System.IO.File.Exists(filepath))
            {
                return System.IO.File.ReadAllText(filepath);
            }
            return "";
        }

        /// <summary>
        /// Same naming rule as the main config plus a _Package suffix, for example
        /// A_B_C_7_Package.json beside A_B_C_7.json.
        /// </summary>
        public static string GetConfigPackageFileFullPath(SysProject project)
        {
            string projectConfigFolder = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ProjectConfig");
            if (!System.IO.Directory.Exists(projectConfigFolder))
            {
                System.IO.Directory.CreateDirectory(projectConfigFolder);
            }
            return System.IO.Path.Combine(projectConfigFolder, project.FirstSpace + "_" + project.ProductSpace + "_" + project.Name + "_" + project.ProjectId.ToString() + "_Package.json");
        }

        public static void WritePackageConfigHash(com.jalvanix.ixritec.appcom.common.framework.ZmHash hash, SysProject project)
        {
            string jsonstr = com.jalvanix.ixritec.appcom.common.util.JsonHelper.ObjectToJson(hash);

            string filename = GetConfigPackageFileFullPath(project);

            if (System.IO.File.Exists(filename))
            {
                System.IO.File.Delete(filename);
            }
            System.IO.File.AppendAllText(filename, jsonstr);

        }

        /// <summary>
        /// Same fallback rules as ReadConfigfileHash: a missing or empty file gives an empty hash.
        /// </summary>
        public static com.jalvanix.ixritec.appcom.common.framework.ZmHash ReadPackageConfigHash(SysProject project)
        {
            string filename = GetConfigPackageFileFullPath(project);
            if (!System.IO.File.Exists(filename))
            {
                return new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
            }
            string jsonstr = System.IO.File.ReadAllText(filename);
            com.jalvanix.ixritec.appcom.common.framework.ZmHash hash = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
            if (!string.IsNullOrEmpty(jsonstr))
            {
                hash = com.jalvanix.ixritec.appcom.common.util.JsonHelper.JsonToHash(jsonstr);
            }
            return hash;
        }








    }
}
