/*
 * Imports Markdown documents from a folder tree into the project database, converting each one to
 * HTML on the way. The tree is read as project folders, then sub folders, then .md files. Each
 * folder level is matched against rows loaded once from T_PROJECT and T_MD_TO_HTML, and an
 * unmatched folder stops the run with an exception. SaveMarkdown inserts a row for a document name
 * not yet present under its sub project, and otherwise updates the first matching row. Start runs
 * a full sync limited to one default project, sub folder and document. HttpPostData is a separate
 * helper that posts a UTF-8 JSON body and returns the response text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.IO;
using System.Xml;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.db;
using QuanoTec.Sys.Global;

namespace QuanoTec.Toolkit.Test
{
    public class MdToDb
    {
        public void Start()
        {
            SyncMarkdownFiles(true, DateTime.Now,
                new List<string>() { DocMarkup.DefaultProjectDir() },
                new List<string>() { DocMarkup.DefaultSubDir() },
                new List<string>() { DocMarkup.DefaultDocName() });
        }

        /// <summary>
        /// A null or empty filter list allows every name at its level. When isSyncAll is false, a
        /// file is skipped only if both its last write time and its creation time are earlier than
        /// timeRecord.
        /// </summary>
        private void SyncMarkdownFiles(bool isSyncAll, DateTime timeRecord, List<string> dirNameList = null, List<string> subDirNameList = null, List<string> listNameWithoutExt = null)
        {
            BaseProvider pvdr = AppEnvironment.GetCurDbByDb(AppEnvironment.ProjectDb);
            // Both lookup tables are read in full before the folders are walked, so rows added
            // during the run are not seen by the lookups.
            ZmHashList listProject = pvdr.SelectHashListWhere("SELECT * FROM T_PROJECT", DocMarkup.AllRowsFilter(), new string[] { DocMarkup.AllColumns() });

            ZmHashList listSyncMdFile = pvdr.SelectHashListWhere("SELECT * FROM T_MD_TO_HTML", DocMarkup.AllRowsFilter(), new string[] { DocMarkup.AllColumns() });

            string rootDir = GetDocumentsRoot();
            foreach (var dir in System.IO.Directory.GetDirectories(rootDir))
            {
                System.IO.DirectoryInfo modDir = new DirectoryInfo(dir);
                if (dirNameList != null && dirNameList.Count > 0 && !dirNameList.Contains(modDir.Name))
                {
                    continue;
                }
                ZmHash hashMod = FindProject(listProject, modDir.Name);
                if (hashMod == null)
                {
                    throw new System.Exception("Please Initialize This Documents ProjectDir : " + modDir.Name);
                }
                // The project id ties this project folder to its sub-folder rows in the Markdown
                // table.
                int projectId = hashMod.GetIntValue("PROJECT_ID");
                foreach (var dir2 in modDir.GetDirectories())
                {
                    if (subDirNameList != null && subDirNameList.Count > 0 && !subDirNameList.Contains(dir2.Name))
                    {
                        continue;
                    }
                    ZmHash hashMod2 = FindSubProject(listSyncMdFile, projectId, dir2.Name);
                    if (hashMod2 == null)
                    {
                        throw new System.Exception("Please Create New Directory : " + dir2.Name);
                    }
                    int projectSubId = hashMod2.GetIntValue("PROJECT_SUB_ID");
                    // Sort numbers start at 10 and rise by 10 for each file saved within one sub
                    // folder, in the order GetFiles returns the files. Skipped files take no
                    // number. Example: three matching files get 10, 20 and 30.
                    int sortNum = 10;
                    foreach (var file in dir2.GetFiles("*.md"))
                    {
                        if (isSyncAll == false)
                        {
                            if (file.LastWriteTime < timeRecord)
                            {
                                if (file.CreationTime < timeRecord)
                                {
                                    continue;
                                }
                            }
                        }
                        string nameNoExt = System.IO.Path.GetFileNameWithoutExtension(file.Name);
                        // Only the text after the last ". " is kept, so "3. Intro" becomes
                        // "Intro". That shorter name is used for filtering and storage.
                        if (nameNoExt.Contains(". "))
                        {
                            string[] items = nameNoExt.Split(". ", StringSplitOptions.None);
                            nameNoExt = items[items.Length - 1];
                        }
                        if (listNameWithoutExt != null && listNameWithoutExt.Count > 0 && !listNameWithoutExt.Contains(nameNoExt))
                        {
                            continue;
                        }
                        // The lines are read as UTF-8 and converted to HTML, then rejoined with
                        // the platform newline for the raw Markdown column.
                        string[] arr = System.IO.File.ReadAllLines(file.FullName, Encoding.UTF8);
                        MdToHtml mdToHtml = new MdToHtml();
                        string result = mdToHtml.Start(arr);
                        SaveMarkdown(nameNoExt, result, string.Join(System.Environment.NewLine, arr), projectId, pvdr, projectSubId, sortNum);
                        sortNum = sortNum + 10;
                    }
                }
            }
        }

        /// <summary>
        /// The documents root is a fixed path under the parent folder of the application root.
        /// </summary>
        private string GetDocumentsRoot()
        {
            System.IO.DirectoryInfo rootPathDir = new DirectoryInfo(AppEnvironment.RootPath);
            return Path.Combine(rootPathDir.Parent.FullName, "zzz_codegen", "zm-documents", "zhumafw");
        }

        /// <summary>
        /// The text, version and Markdown parameters are used by both insert and update. The
        /// remaining columns, including counters, timestamps and sort number, are set only on
        /// insert, so an update keeps their existing values.
        /// </summary>
        private void SaveMarkdown(string mdName, string mdText, string mdMarkdown, int projectId, BaseProvider pvdr, int projectSubId, int sortNum)
        {
            string tableName = "T_MD_TO_HTML";
            TalreViaParamList parames = new TalreViaParamList();
            parames.AddTextParam("MD_TEXT", mdText);
            parames.AddIntParam("VER_NO", 1);
            parames.AddTextParam("MD_MARKDOWN", mdMarkdown);
            // Single quotes are doubled because the name goes inside a quoted literal in the
            // filter string.
            string safeMdName = mdName == null ? null : mdName.Replace("'", "''");
            ZmHashList listOld = pvdr.SelectHashListWhere(tableName, DocMarkup.SubProjectFilterPrefix() + projectSubId.ToString() + DocMarkup.MarkdownNameFilter() + safeMdName + "'", new string[] { DocMarkup.AllColumns() });
            if (listOld.Count < 1)
            {
                parames.AddStringParam("MD_NAME", mdName, 500);
                parames.AddIntParam("PROJECT_ID", projectId);
                parames.AddIntParam("PROJECT_SUB_ID", projectSubId);

                parames.AddStringParam("MD_ICON", string.Empty, 500);

                parames.AddStringParam("MD_KEYWORD", string.Empty, 500);

                parames.AddIntParam("REPLY_NUM", 0);
                parames.AddIntParam("LIKE_NUM", 0);
                parames.AddIntParam("VIEW_NUM", 0);
                parames.AddIntParam("OTHER_NUM", 0);

                parames.AddStringParam("OP_FRIEND_ID", string.Empty, 500);
                parames.AddDateTimeParam("BTM", DateTime.Now);

                parames.AddDateTimeParam("EXP_INFO", DateTime.Now);

                parames.AddIntParam("SORT_NO", sortNum);

                pvdr.Insert(tableName, parames);
            }
            else
            {
                TalreViaParamList parames2 = new TalreViaParamList();
                // Only the first matching row is updated, selected by its ID.
                parames2.AddIntParam("ID", listOld[0].GetIntValue("ID"));
                pvdr.UpdateByParamsAndKey(tableName, parames, parames2);
            }
        }

        /// <summary>
        /// Exact, case-sensitive match on the alias. The first match wins, and null is returned
        /// when nothing matches.
        /// </summary>
        private ZmHash FindProject(ZmHashList listProject, string nameRaw)
        {
            foreach (var item in listProject)
            {
                if (nameRaw == item.GetStringValue("PROJECT_ALIAS"))
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// A match requires both the project id and the sub-folder name. The first match wins, and
        /// null is returned when nothing matches.
        /// </summary>
        private ZmHash FindSubProject(ZmHashList listSyncMdFile, int projectId, string pSubName)
        {
            foreach (var item in listSyncMdFile)
            {
                if (projectId == item.GetIntValue("PROJECT_ID") && pSubName == item.GetStringValue("PROJECT_SUB_NAME"))
                {
                    return item;
                }
            }
            return null;
        }

        private string GetXmlPath(ClassDocType classDocType)
        {
            // Defaults to the QuanoTecFW folder. AppJs and UICs switch to their own folders on the
            // same drive.
            string strXmlPath = string.Format(DocMarkup.XmlPathFormat(), "D:\\", "QuanoTecFW");
            if (classDocType == ClassDocType.AppJs)
            {
                strXmlPath = string.Format(DocMarkup.XmlPathFormat(), "D:\\", "JsCode");
            }
            else if (classDocType == ClassDocType.UICs)
            {
                strXmlPath = string.Format(DocMarkup.XmlPathFormat(), "D:\\", "CodeCs");
            }
            return strXmlPath;
        }

        /// <summary>
        /// Sends param as a UTF-8 body with a JSON content type and no keep-alive, following
        /// redirects, and reads the whole response as UTF-8. Failures, including non-success
        /// statuses, surface as exceptions from GetResponse.
        /// </summary>
        public String HttpPostData(String url, String param)
        {
            String result = string.Empty;
            byte[] postData = Encoding.UTF8.GetBytes(param);
            HttpWebRequest http = WebRequest.Create(url) as HttpWebRequest;

            http.Method = "POST";
            http.KeepAlive = false;
            http.AllowAutoRedirect = true;
            http.ContentType = "application/json";
            http.UserAgent = "QQPimSecure";

            // ContentLength is the byte count of the encoded body, which differs from the
            // character count for non-ASCII text.
            http.ContentLength = postData.Length;
            Stream postStream = http.GetRequestStream();
            postStream.Write(postData, 0, postData.Length);
            postStream.Close();

            HttpWebResponse response = http.GetResponse() as HttpWebResponse;
            Stream responseStream = response.GetResponseStream();
            StreamReader streamReader = new StreamReader(responseStream, Encoding.GetEncoding("utf-8"));
            result = streamReader.ReadToEnd();
            streamReader.Close();

            return result;
        }

        private void ApplyXmlDoc(XmlDocument xmlDoc, ClassDocType classDocType)
        {

        }
    }
}
