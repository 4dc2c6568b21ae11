/*
 * Builds and compares snapshots of an install folder for incremental updates. GenDirFileHashDic
 * walks the folder into nested dictionaries, where a file name maps to its last-write time as a
 * yyMMddHHmmss string and a folder name maps to a child dictionary. Ignored file names and ignored
 * top-level folders are left out. SaveJson and LoadJson store such a snapshot as
 * FileUpdateConfig.json in DirPath through JsonHelper. CompareDicList compares a remote snapshot
 * with a local one and fills lists of relative file paths to add or update and to delete.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
#nullable disable


namespace QuanoTec.UpgradeCommon
{
    /// <summary>
    /// 在线文件升级配置上
    /// </summary>
    public partial class FileUpdateConfig
    {
        /// <summary>
        /// Folder where the snapshot file is saved and read. It must be set before SaveJson or
        /// LoadJson; a null value makes Path.Combine throw.
        /// </summary>
        public string DirPath
        {
            get;
            set;
        }

        public const string UpdateFileConfigName = "FileUpdateConfig.json";

        /// <summary>
        /// Matched against the exact file name at every level, case-sensitively, and it includes
        /// this class's own snapshot file.
        /// </summary>
        public List<string> IgnoreFileList = new List<string>() {
          "HashGener.exe",    "HashGener.exe.lnk",
          "zml.data",
          "appsettings.json",
            "projectLocalList.json" ,
            "update.json",
            UpdateFileConfigName ,
            "web.config",
            "curProject.txt" };

        //各级目录中忽略的文件夹
        public List<string> IgnoreLevel0DirList = new List<string>() {
            "exportDocs"
             , "logs"
             , "mindConfig"
             , "monitor"
             , "projectConfig"
             , "win-x64"
             , "runtimes"
             , "tmp__upgrade"
             , "projects"
             , "csharpProjects"
             , "javaProjects"
             , "phpProjects"
             , "weixinProjects"
             , "appProjects"
             ,"uniAppProjects"
             ,"winVueProjects"

             , "fastCreate"

             , "projectTemplatePackage"

              ,"temp"

        };
        public List<string> IgnoreLevelAllDirList = new List<string>(); //所有层级的忽略的文件夹

        public List<string> NotDeleteDirList = new List<string>() {
               "plugin"

        };
        public Dictionary<string, object> GenDirFileHashDic(string dirPath)
        {
            Dictionary<string, object> gendic = new Dictionary<string, object>();
            LoadFilesHash(dirPath, gendic, 0);
            return gendic;
        }

        /// <summary>
        /// Files are added before subfolders, and an empty folder still appears as an empty
        /// dictionary. Folder exclusion applies only when level is 0: 'logs' directly under the
        /// root is skipped, but 'sub/logs' is included.
        /// </summary>
        private void LoadFilesHash(string dirPath, Dictionary<string, object> hashMap, int level)
        {
            //生成当前目录的 文件的hash表
            string[] files = Directory.GetFiles(dirPath);
            foreach (var fileName in files)
            {
                FileInfo fi = new FileInfo(fileName);
                if (IgnoreFileList.Contains(fi.Name))
                {
                    continue;
                }
                // The comparison uses this timestamp to the second, not the file content, so a
                // file rewritten without any change still counts as updated.
                hashMap.Add(fi.Name, fi.LastWriteTime.ToString("yyMMddHHmmss"));
            }

            var dirs = Directory.GetDirectories(dirPath);
            foreach (var dirPath1 in dirs)
            {
                Dictionary<string, object> dic = new Dictionary<string, object>();
                DirectoryInfo di = new DirectoryInfo(dirPath1);
                if (level == 0 && IgnoreLevel0DirList.Contains(di.Name))
                {
                    continue;
                }

                LoadFilesHash(dirPath1, dic, level + 1);
                hashMap.Add(di.Name, dic);
            }
        }

        public void SaveJson(Dictionary<string, object> dic)
        {
            string json = JsonHelper.HashToJson(dic);
            string configPath = Path.Combine(DirPath, UpdateFileConfigName);
            if (File.Exists(configPath))
            {
                File.Delete(configPath);
            }
            File.WriteAllText(configPath, json, System.Text.Encoding.UTF8);
        }

        /// <summary>
        /// 比较 文件夹内容列表
        /// </summary>
        /// <param name="rdic">远程文件内容列表</param>
        /// <param name="path">结果路径</param>
        /// <param name="addOrUpdateList">需要 新增 或更新 文件列表</param>
        /// <param name="deleteList">需要 删除 文件列表</param>
        public void CompareDicList(Dictionary<string, object> rdic, Dictionary<string, object> dic, string path, List<string> addOrUpdateList, List<string> deleteList, int level)
        {
            foreach (string key in rdic.Keys)
            {
                if (dic.ContainsKey(key))//存在
                {

                    object rso = rdic[key];
                    object so = dic[key];
                    string childPath = CompareDicGetPath(path, key);
                    //都是字典
                    if (rso is Dictionary<string, object> && so is Dictionary<string, object>)
                    {

                        CompareDicList(rso as Dictionary<string, object>, so as Dictionary<string, object>, childPath, addOrUpdateList, deleteList, level + 1);
                    }
                    else
                    {
                        //不都是字典，则为文件 对比文件修改时间
                        string rsoFileHash = (string)rso;
                        string soFileHash = (string)so;
                        if (rsoFileHash != soFileHash)
                        {
                            addOrUpdateList.Add(childPath);
                        }
                    }

                }
                else //不存在
                {
                    //添加到更新文件中

                    CompareInsertDicList(key, rdic[key], path, addOrUpdateList, false, level);
                }
            }



            foreach (string key in dic.Keys)
            {
                if (!rdic.ContainsKey(key))
                {
                    //添加到删除文件中
                    CompareInsertDicList(key, dic[key], path, deleteList, true, level);
                }
            }
        }

        private string CompareDicGetPath(string path, string key)
        {
            // An empty path returns the bare key, so entries at the root have no leading
            // separator.
            if (string.IsNullOrEmpty(path))
            {
                return key;
            }
            else
            {
                return Path.Combine(path, key);
            }
        }

        /// <summary>
        /// Adds file paths only, never folder paths: a string value is a file, a dictionary is
        /// expanded recursively, and an empty folder contributes nothing. A top-level 'plugin'
        /// folder is skipped only when isDelete is true, so local plugin files are kept while
        /// remote plugin files are still added.
        /// </summary>
        private void CompareInsertDicList(string key, object val, string path, List<string> list, bool isDelete, int level)
        {
            string dicPath = CompareDicGetPath(path, key);
            if (val is string)
            {
                //添加文件
                list.Add(dicPath);
            }
            else
            {
                //添加文件夹内的文件
                Dictionary<string, object> dic = (val as Dictionary<string, object>);
                if (dic != null && dic.Count > 0)
                {
                    //添加文件夹中的东西
                    if (isDelete && level == 0 && key == "plugin")// plugin
                    {
                        //plugin 不能删除
                        return;
                    }
                    else
                    {
                        foreach (var childkey in dic.Keys)
                        {
                            CompareInsertDicList(childkey, dic[childkey], dicPath, list, isDelete, level + 1);
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Throws when the snapshot file is missing. The file is read as UTF-8.
        /// </summary>
        public Dictionary<string, object> LoadJson()
        {
            //读取json online的
            string json = File.ReadAllText(Path.Combine(DirPath, UpdateFileConfigName), System.Text.Encoding.UTF8);
            return FromJson(json);
        }

        public Dictionary<string, object> FromJson(string json)
        {
            //读取json online的
            return JsonHelper.JsonToHash(json);
        }
    }

}
