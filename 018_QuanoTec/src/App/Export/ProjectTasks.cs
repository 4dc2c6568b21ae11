/*
 * Developer routines, each a private static method, that exercise the application's subsystems one
 * at a time. They cover an HTTP request with polling, regex rewriting of SQL, copying and
 * cataloguing source files across directory trees, counting field references in source files,
 * building table and report metadata as text or JSON, SQL parsing and dialect conversion,
 * select-query code generation, theme style rewriting, a machine-level environment variable
 * update, and reflection over model types. Each routine keeps its results in locals, often a
 * StringBuilder. Shared helpers include the _AddFileToList overloads, _GenerateModuleSql (which
 * calls the report service and fills a module definition), and small string-splitting helpers.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using QuanoTec.Framework.ETL;
using QuanoTec.Sys.Core;
using QuanoTec.Util.Com;
using System.Linq;
using TalreVia.Expressions;
using TalreVia;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Service;
using ResourceKeys = Core2.ResourceKeys;

namespace App.Export
{
    /// <summary>
    /// Has only static members and no fields, so each routine's state lives in its own locals and
    /// in the collections it passes to the helpers.
    /// </summary>
    internal class ProjectTasks
    {
        private const string SrcCodeDir = @"com\jalvanix\startzhuma\appcom";
        /// <summary>
        /// Empty body, so calling it has no effect.
        /// </summary>
        internal static void ReservedNoOp()
        {
        }

        /// <summary>
        /// Starts one asynchronous request through the framework HTTP helper, then waits on a
        /// polling helper until the response callback has stored text in strResult.
        /// </summary>
        private static void TestCallDataSchemaReadDbField()
        {
            var msgId = ResourceKeys.bams();
            // Each assignment replaces the previous one, so only the value from the third key
            // reaches RequestAsync.
            msgId = ResourceKeys.bamt();
            msgId = ResourceKeys.bamu();
            var headHash = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
            headHash.Add(ResourceKeys.akrd(), 1);
            var bizDataHash = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
            var authHash = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
            var setupHash = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
            setupHash.Add(ResourceKeys.akos(), true);
            // Both lambdas capture strResult: the response callback writes it and the polling
            // check reads it, which is how the request and the wait share state.
            string strResult = ResourceKeys.ahpr();
            com.jalvanix.ixritec.appcom.common.framework.HttpUtil.RequestAsync(ResourceKeys.akqi(), msgId, headHash, bizDataHash, authHash, setupHash,
                com.jalvanix.ixritec.appcom.common.framework.ZmReturnMsg.OkMsg(ResourceKeys.ahpr()), (rtnMsg, inReturnMsg) =>
                {
                    // Reads the body out of the returned message and stores it in the captured
                    // strResult; rtnMsg is passed back unchanged.
                    string responseText = com.jalvanix.ixritec.appcom.common.framework.HttpUtil.GetResponseString(inReturnMsg);
                    int oi = responseText.Length;
                    strResult = responseText;
                    return rtnMsg;
                });
            var successReturnMsg = com.jalvanix.ixritec.appcom.common.framework.ZmReturnMsg.OkMsg(ResourceKeys.ahpr());
            // The check lambda returns an OK message once strResult is non-empty and an error
            // message otherwise; successReturnMsg is handed to the helper alongside it.
            com.jalvanix.ixritec.appcom.common.framework.ZmThread.sleepWhileNotOk(2, 300, successReturnMsg, (rtnMsg, inPara) =>
            {
                if (!string.IsNullOrEmpty(strResult))
                {
                    return com.jalvanix.ixritec.appcom.common.framework.ZmReturnMsg.OkMsg(ResourceKeys.ahpr());
                }
                return com.jalvanix.ixritec.appcom.common.framework.ZmReturnMsg.ErrorMsg(ResourceKeys.bnrp());
            });
        }
        /// <summary>
        /// Fetches one address through an explicit proxy with HttpClient and blocks until the
        /// string arrives.
        /// </summary>
        private static void TestCallGet()
        {
            var msgId = ResourceKeys.bamv();
            // The proxy address comes from a resource key, and the handler is told to route every
            // request from this client through it.
            WebProxy proxy = new WebProxy(ResourceKeys.bamw());
            var handler = new HttpClientHandler();
            handler.Proxy = proxy;

            // HttpClient built from a handler disposes that handler when the client is disposed,
            // so the using block releases both.
            using (var client = new HttpClient(handler))
            {
                // target GET
                var task = client.GetStringAsync(msgId);
                // Wait blocks the calling thread; a failed request surfaces here as an
                // AggregateException that wraps the HTTP error.
                task.Wait();
                string result = task.Result;
            }
        }
        /// <summary>
        /// Rewrites SQL text by regex: only matches whose third capture group is non-empty are
        /// changed.
        /// </summary>
        private static void TestSql2MySql()
        {
            string sqlStr = ResourceKeys.bamx();
            string pattern = ResourceKeys.awxh();
            System.Text.RegularExpressions.Regex.Replace(sqlStr, pattern, new System.Text.RegularExpressions.MatchEvaluator(match =>
            {
                // Groups.Count includes group 0, so Count > 3 means the pattern defines at least
                // three groups. Example: a match "a+b" with a non-empty group 3 becomes the bnrn
                // value + "a,b" + the bnro value.
                if (match.Groups.Count > 3 && !string.IsNullOrEmpty(match.Groups[3].Value))
                {
                    return ResourceKeys.bnrn() + match.Value.Replace('+', ',') + ResourceKeys.bnro();
                }
                return match.Value;
            }));
        }
        /// <summary>
        /// Builds a list of relative file names with the three-argument _AddFileToList overload,
        /// then copies the C#-kind version of each one into an output tree.
        /// </summary>
        private static void TestCsHelper()
        {
            // The list order sets the copy order; the same entry added twice would just be copied
            // twice with overwrite.
            List<string> fileList = new List<string>();
            var tmpProjectDir = ResourceKeys.asil();
            var tmpTAtadraDir = ResourceKeys.auff();
            var tmpCoreInterfaceDir = ResourceKeys.akrg();
            // Each call appends a directory value, the ajsg separator value and a name as one
            // string; nothing touches the disk yet.
            _AddFileToList(fileList, tmpProjectDir, ResourceKeys.ajbc());
            _AddFileToList(fileList, tmpProjectDir, ResourceKeys.ajaw());
            _AddFileToList(fileList, tmpProjectDir, ResourceKeys.auzq());
            _AddFileToList(fileList, tmpProjectDir, ResourceKeys.bamy());
            _AddFileToList(fileList, tmpProjectDir, ResourceKeys.bamz());
            _AddFileToList(fileList, tmpProjectDir, ResourceKeys.bana());
            _AddFileToList(fileList, tmpProjectDir, ResourceKeys.banb());
            _AddFileToList(fileList, tmpProjectDir, ResourceKeys.aqhd());
            _AddFileToList(fileList, tmpTAtadraDir, ResourceKeys.auzn());
            _AddFileToList(fileList, tmpTAtadraDir, ResourceKeys.banc());
            _AddFileToList(fileList, tmpProjectDir, ResourceKeys.aqon());
            _AddFileToList(fileList, tmpProjectDir, ResourceKeys.band());
            _AddFileToList(fileList, tmpCoreInterfaceDir, ResourceKeys.bane());
            _AddFileToList(fileList, tmpCoreInterfaceDir, ResourceKeys.banf());
            _AddFileToList(fileList, tmpCoreInterfaceDir, ResourceKeys.bang());
            _AddFileToList(fileList, tmpCoreInterfaceDir, ResourceKeys.banh());
            _AddFileToList(fileList, tmpCoreInterfaceDir, ResourceKeys.aslr());
            _AddFileToList(fileList, tmpCoreInterfaceDir, ResourceKeys.bani());
            _AddFileToList(fileList, tmpCoreInterfaceDir, ResourceKeys.banj());
            _AddFileToList(fileList, tmpProjectDir, ResourceKeys.bank());
            _AddFileToList(fileList, tmpProjectDir, ResourceKeys.banl());
            _AddFileToList(fileList, tmpProjectDir, ResourceKeys.banm());
            _AddFileToList(fileList, tmpProjectDir, ResourceKeys.bann());
            _AddFileToList(fileList, tmpProjectDir, ResourceKeys.bano());
            _AddFileToList(fileList, tmpProjectDir, ResourceKeys.banp());
            _AddFileToList(fileList, tmpProjectDir, ResourceKeys.banq());
            _AddFileToList(fileList, tmpProjectDir, ResourceKeys.banr());
            _AddFileToList(fileList, tmpProjectDir, ResourceKeys.bans());
            _AddFileToList(fileList, tmpProjectDir, ResourceKeys.bant());
            _AddFileToList(fileList, tmpTAtadraDir, ResourceKeys.ajbb());

            _AddFileToList(fileList, tmpTAtadraDir, ResourceKeys.banu());
            _AddFileToList(fileList, tmpTAtadraDir, ResourceKeys.banv());
            _AddFileToList(fileList, tmpTAtadraDir, ResourceKeys.banw());
            _AddFileToList(fileList, tmpTAtadraDir, ResourceKeys.banx());

            // tmpOutputDir is the source tree for the copy below; the destination is built from
            // the baoa key value.
            string tmpOutputDir = Path.Combine(AppEnvironment.CsharpBasePathValue(), ResourceKeys.bany());
            string seedOutputDir = Path.Combine(AppEnvironment.JavaPath(), ResourceKeys.banz());
            // WinCSharp picks the avna extension in the copy overload, so each entry is looked up
            // as entry + that extension under tmpOutputDir.
            _AddFileToList(fileList, tmpOutputDir, DallaRen.LanguageType.WinCSharp, ResourceKeys.baoa());
        }
        /// <summary>
        /// Scans three directory trees, each for one file extension, then lists every relative path
        /// that was not found in all three kinds.
        /// </summary>
        private static void TestCollectmmiGo()
        {
            var destDir = ResourceKeys.baob();
            var frameworkDir = ResourceKeys.baoc();
            var modelDir = ResourceKeys.baod();


            StringBuilder sb = new StringBuilder();
            // Keyed by the path after the separator, with the extension removed, so the same path
            // found under different trees and extensions merges into one tracker.
            Dictionary<string, FileKindTracker> dictFiles = new Dictionary<string, FileKindTracker>();
            // The avno scan sets HasCSharpSource, the avnp scan sets HasJavaSource, and the avna
            // scan sets HasOtherSource unless avna equals one of the two keys that RecordExtension
            // tests.
            _AddFileToList(destDir, ResourceKeys.avno(), dictFiles, sb);
            _AddFileToList(modelDir, ResourceKeys.avnp(), dictFiles, sb);
            _AddFileToList(frameworkDir, ResourceKeys.avna(), dictFiles, sb);
            sb.AppendLine(ResourceKeys.baoe());
            foreach (var strKey in dictFiles.Keys)
            {
                var item = dictFiles[strKey];
                // A key is reported when any flag is missing. Example: a key seen only as C# and
                // Java is written as key + baof value + baog value.
                if (!item.HasCSharpSource || !item.HasJavaSource || !item.HasOtherSource)
                {
                    string strOutput = strKey;
                    if (item.HasCSharpSource)
                    {
                        strOutput = strOutput + ResourceKeys.baof();
                    }
                    if (item.HasJavaSource)
                    {
                        strOutput = strOutput + ResourceKeys.baog();
                    }
                    if (item.HasOtherSource)
                    {
                        strOutput = strOutput + ResourceKeys.baoh();
                    }
                    sb.AppendLine(strOutput);
                }
            }
            var tmpMsg = sb.ToString();
            int i = tmpMsg.Length;
        }
        /// <summary>
        /// Walks a tree depth-first, files before subdirectories, and records each file whose name
        /// matches ajsi + endName in dictFiles.
        /// </summary>
        private static void _AddFileToList(string inDir, string endName, Dictionary<string, FileKindTracker> dictFiles, StringBuilder li_Sb)
        {
            var childFiles = Directory.GetFiles(inDir, ResourceKeys.ajsi() + endName);
            for (int j = 0; j < childFiles.Length; j++)
            {
                var fileName = childFiles[j];
                // Index 1 is the text between the first and second occurrence of the baoi
                // separator; a path without that separator throws IndexOutOfRangeException.
                var li_Split_A = fileName.Split(ResourceKeys.baoi(), StringSplitOptions.None);
                // Replace removes every occurrence of endName in that segment, not just a trailing
                // one.
                var fileRelaDir = (li_Split_A[1]).Replace(endName, ResourceKeys.ahpr());
                // The first sighting of a key creates its tracker; later sightings, from any scan,
                // only add flags.
                if (dictFiles.ContainsKey(fileRelaDir))
                {
                    dictFiles[fileRelaDir].RecordExtension(endName);
                }
                else
                {
                    FileKindTracker li_Item = new FileKindTracker();
                    li_Item.RecordExtension(endName);
                    dictFiles.Add(fileRelaDir, li_Item);
                }
            }

            // Recursion has no depth limit and follows every subdirectory Directory.GetDirectories
            // returns.
            var childDirs = Directory.GetDirectories(inDir);
            for (int i = 0; i < childDirs.Length; i++)
            {
                var directory = childDirs[i];
                _AddFileToList(directory, endName, dictFiles, li_Sb);
            }
        }

        /// <summary>
        /// Builds the first twelve entries that TestCsHelper builds and copies the Java-kind
        /// version of each from seedOutputDir into the tree under the baoj value.
        /// </summary>
        private static void TestCopyJavaFiles()
        {
            var tmpProjectDir = ResourceKeys.asil();
            var tmpTAtadraDir = ResourceKeys.auff();
            List<string> fileList = new List<string>();
            _AddFileToList(fileList, tmpProjectDir, ResourceKeys.ajbc());
            _AddFileToList(fileList, tmpProjectDir, ResourceKeys.ajaw());
            _AddFileToList(fileList, tmpProjectDir, ResourceKeys.auzq());
            _AddFileToList(fileList, tmpProjectDir, ResourceKeys.bamy());
            _AddFileToList(fileList, tmpProjectDir, ResourceKeys.bamz());
            _AddFileToList(fileList, tmpProjectDir, ResourceKeys.bana());
            _AddFileToList(fileList, tmpProjectDir, ResourceKeys.banb());
            _AddFileToList(fileList, tmpProjectDir, ResourceKeys.aqhd());
            _AddFileToList(fileList, tmpTAtadraDir, ResourceKeys.auzn());
            _AddFileToList(fileList, tmpTAtadraDir, ResourceKeys.banc());
            _AddFileToList(fileList, tmpProjectDir, ResourceKeys.aqon());
            _AddFileToList(fileList, tmpProjectDir, ResourceKeys.band());

            string tmpOutputDir = Path.Combine(AppEnvironment.CsharpBasePathValue(), ResourceKeys.bany());
            string seedOutputDir = Path.Combine(AppEnvironment.JavaPath(), ResourceKeys.banz());
            // WinJava selects the avnp extension in the copy overload.
            _AddFileToList(fileList, seedOutputDir, DallaRen.LanguageType.WinJava, ResourceKeys.baoj());
        }
        /// <summary>
        /// Copies each listed file that exists from inDir into Path.Combine(inJavaOutputDir, amhy
        /// value), keeping the entry's relative name. Example: for entry N with WinJava,
        /// Path.Combine(inDir, N + avnp) is copied to Path.Combine(inJavaOutputDir, amhy, N +
        /// avnp).
        /// </summary>
        private static void _AddFileToList(List<string> liDirList, string inDir, DallaRen.LanguageType inLanguage, string inJavaOutputDir)
        {
            var projectDir = Path.Combine(inJavaOutputDir, ResourceKeys.amhy());
            // Any language other than WinJava gets the avna extension.
            var endName = inLanguage == DallaRen.LanguageType.WinJava ? ResourceKeys.avnp() : ResourceKeys.avna();

            foreach (var tmpName in liDirList)
            {
                // Path.Combine returns the second part unchanged when it is rooted, so an entry
                // that already holds an absolute path ignores inDir.
                var repoFilePath = Path.Combine(inDir, tmpName + endName);
                var javaFilePath = Path.Combine(projectDir, tmpName + endName);
                // A missing source is skipped without any message, so the copy only covers files
                // that are present.
                if (File.Exists(repoFilePath))
                {
                    FileInfo fileInfo = new FileInfo(javaFilePath);
                    // DirectoryInfo.Create also creates every missing parent directory, so deep
                    // relative names work on an empty output tree.
                    if (!fileInfo.Directory.Exists)
                    {
                        fileInfo.Directory.Create();
                    }
                    // Passing true overwrites an existing destination file instead of throwing.
                    File.Copy(repoFilePath, javaFilePath, true);
                }
            }
        }
        private static void _AddFileToList(List<string> liDirList, string tmpProjectDir, string ye)
        {
            // Plain concatenation with the ajsg value between the parts. No path normalisation
            // happens, and duplicates are kept.
            liDirList.Add(tmpProjectDir + ResourceKeys.ajsg() + ye);
        }
        /// <summary>
        /// 递归收集目录下的文件，并统计其中引用的字段
        /// </summary>
        private static void _AddFileToList(string destDir, Dictionary<string, int> allRefFieldHash, Dictionary<string, List<string>> allFileFieldlist, StringBuilder li_Sb)
        {
            // Writes a heading with the directory into the shared log before the directory's files
            // are scanned.
            li_Sb.AppendLine(ResourceKeys.baok() + destDir);
            // Only files in this directory that match the baol pattern are read here;
            // subdirectories are handled by the recursion below.
            var targetFiles = Directory.GetFiles(destDir, ResourceKeys.baol());
            li_Sb.AppendLine(ResourceKeys.baom() + targetFiles.Length + ResourceKeys.baon());
            for (int j = 0; j < targetFiles.Length; j++)
            {
                String fileName = targetFiles[j];
                // Each file adds its field counts to allRefFieldHash and its own field list to
                // allFileFieldlist, which the caller later cross-references.
                _CollectFileFields(fileName, allRefFieldHash, allFileFieldlist, li_Sb);
            }
            var childDirs = Directory.GetDirectories(destDir);
            for (int i = 0; i < childDirs.Length; i++)
            {
                var directory = childDirs[i];
                // Depth-first: all files of a directory are processed before any of its
                // subdirectories.
                _AddFileToList(directory, allRefFieldHash, allFileFieldlist, li_Sb);
            }
        }

        /// <summary>
        /// 统计所有被引用的字段, 引用不少于9次的字段才追加到清单中去
        /// </summary>
        private static void TestCollectISel_AUTO_SELECT_FIELD()
        {
            var destDir = ResourceKeys.baob();
            StringBuilder sb = new StringBuilder();
            // When the root is missing, the method returns before any scan, with only the message
            // in the local builder.
            if (!Directory.Exists(destDir))
            {
                sb.AppendLine(ResourceKeys.baoo() + destDir);
                return;
            }

            // Field name to total reference count across all files; repeated references in one
            // file all count.
            var allRefFieldHash = new Dictionary<string, int>();
            // Relative file path to the fields found in that file, in match order and with
            // duplicates.
            var allFileFieldlist = new Dictionary<string, List<string>>();
            _AddFileToList(destDir, allRefFieldHash, allFileFieldlist, sb);
            //到这里 值全部赋值完毕
            sb.AppendLine(ResourceKeys.baoe());
            // Header row: the first column is left-aligned in 50 characters and the count is
            // right-aligned in 10, the same widths the data rows below use.
            sb.AppendLine($"{ResourceKeys.baop(),-50}{ResourceKeys.aiym()}{ResourceKeys.baoq(),10}");
            sb.AppendLine(new string('-', 60));

            // 按引用次数降序排序
            var sortedFields = new List<KeyValuePair<string, int>>(allRefFieldHash);
            // Descending by count; List.Sort is unstable, so fields with equal counts may appear
            // in any order.
            sortedFields.Sort((a, b) => b.Value.CompareTo(a.Value));

            foreach (var field in sortedFields)
            {
                sb.AppendLine($"{field.Key,-50}{ResourceKeys.aiym()}{field.Value,10}");
            }
            sb.AppendLine(ResourceKeys.baor() + sortedFields.Count + ResourceKeys.baos());
            //这里确保 所有被引用不少于9次的字段被有序赋值
            List<string> allInterestingFields = new List<string>();
            List<string> allInterestingFiles = new List<string>();
            foreach (var field in allRefFieldHash.Keys)
            {
                // Threshold of 9: a field qualifies with 9 or more references in total, counted
                // over all files.
                if (allRefFieldHash[field] >= 9)
                {
                    allInterestingFields.Add(field);
                    // Scans every file's field list for each qualifying field and keeps each
                    // matching path once, in first-seen order.
                    foreach (var filePath in allFileFieldlist.Where(kv => kv.Value.Contains(field)).Select(kv => kv.Key))
                    {
                        if (!allInterestingFiles.Contains(filePath))
                        {
                            allInterestingFiles.Add(filePath);
                        }
                    }
                }
            }
            // Appends the collected file paths after the fields in the same list and skips any
            // path equal to an entry already there, so the list holds fields first, then files.
            foreach (var filePath in allInterestingFiles)
            {
                if (!allInterestingFields.Contains(filePath))
                {
                    allInterestingFields.Add(filePath);
                }
            }
            int filesCount = allInterestingFiles.Count;
            // Counted after the merge, so fieldsCount includes the file paths appended above.
            int fieldsCount = allInterestingFields.Count;
            sb.AppendLine(ResourceKeys.baot());
            List<string> fileContent = new List<string>();
            foreach (var tmpStr in allInterestingFields)
            {
                sb.AppendLine(tmpStr);
                // Splits on backslashes; every entry needs at least two of them, or index 2
                // throws. Example: "A\B\C" yields baou + "B" + awkp + "C" + awkn.
                var li_Split = tmpStr.Split('\\', StringSplitOptions.None);
                fileContent.Add($"{ResourceKeys.baou()}{li_Split[1]}{ResourceKeys.awkp()}{li_Split[2]}{ResourceKeys.awkn()}");
            }
            foreach (var tmpStr in fileContent)
            {
                sb.AppendLine(tmpStr);
            }
            string result = sb.ToString();
            int i = result.Length;
        }

        /// <summary>
        /// Reads one file, extracts field references with a multiline regex, and adds them to both
        /// the global counts and a per-file list.
        /// </summary>
        private static void _CollectFileFields(string fileName, Dictionary<string, int> allRefFieldHash, Dictionary<string, List<string>> allFileFieldlist, StringBuilder li_Sb)
        {
            var li_FileText = File.ReadAllText(fileName);
            // The key is the text after the first baov separator with the avno value removed; a
            // path without the separator throws IndexOutOfRangeException.
            var tmpRelaPath = (fileName.Split(ResourceKeys.baov(), StringSplitOptions.None))[1].Replace(ResourceKeys.avno(), ResourceKeys.ahpr());
            var tmpRegPattern = ResourceKeys.baow();
            System.Text.RegularExpressions.MatchCollection matches = System.Text.RegularExpressions.Regex.Matches(li_FileText, tmpRegPattern, System.Text.RegularExpressions.RegexOptions.Multiline);
            List<string> sinFieldList = new List<string>();
            foreach (System.Text.RegularExpressions.Match match in matches)
            {
                // Groups.Count counts the pattern's groups, not successful captures, so this holds
                // for every match when the pattern defines a group.
                if (match.Groups.Count > 1)
                {
                    string tmpStr = match.Groups[1].Value;
                    // Only captures starting with the baox prefix count; the prefix is cut off
                    // before the field is recorded.
                    if (tmpStr.StartsWith(ResourceKeys.baox()))
                    {
                        string li_Field = tmpStr.Substring(ResourceKeys.baox().Length);
                        // When the rest starts with the ajsg value, exactly one leading character
                        // is removed, whatever the length of that value.
                        if (li_Field.StartsWith(ResourceKeys.ajsg()))
                        {
                            li_Field = li_Field.Substring(1);
                        }
                        sinFieldList.Add(li_Field);
                        // Each occurrence adds 1, so a field referenced three times in one file
                        // adds 3 to its total.
                        if (allRefFieldHash.ContainsKey(li_Field))
                        {
                            allRefFieldHash[li_Field] += 1;
                        }
                        else
                        {
                            allRefFieldHash.Add(li_Field, 1);
                        }
                    }
                }
            }
            // Add throws ArgumentException when two files map to the same relative key, which
            // stops the whole scan.
            allFileFieldlist.Add(tmpRelaPath, sinFieldList);
        }
        /// <summary>
        /// Generates module data for the members of one table function group, then writes a text
        /// report of groups, routines, members, their generated entries, and all reports.
        /// </summary>
        private static void TestEnumTableFieldV4()
        {
            // With isRelease true, only the group whose key equals the final strOrgFunName is
            // processed, in both loops below.
            bool isRelease = true;

            string strOrgFunName = ResourceKeys.aisu();
            // Each assignment replaces the previous one, so only the aiqv value is used as the
            // filter.
            strOrgFunName = ResourceKeys.aijb();
            strOrgFunName = ResourceKeys.aihy();
            strOrgFunName = ResourceKeys.aitb();
            strOrgFunName = ResourceKeys.aitf();
            strOrgFunName = ResourceKeys.aiqz();
            strOrgFunName = ResourceKeys.aiip();
            strOrgFunName = ResourceKeys.aiuz();
            strOrgFunName = ResourceKeys.aiqn();
            strOrgFunName = ResourceKeys.aiqv();
            Dictionary<string, Utilities.ScriptUnit> tableFuncGroups = Utilities.TableRegistry.gap;
            foreach (string strKey in tableFuncGroups.Keys)
            {
                Utilities.ScriptUnit value = tableFuncGroups[strKey];
                if (!isRelease || strKey == strOrgFunName)
                {
                    foreach (Utilities.ItemDefinition item in value.members)
                    {
                        // The module and item are linked in both directions, so the report loop
                        // below can reach the module through item.Owner.
                        Utilities.ModuleDefinition module = new Utilities.ModuleDefinition();
                        module.Container = item;
                        item.Owner = module;
                        // The genMutiSqls pass fills module.Entries or throws; it runs for every
                        // member.
                        _GenerateModuleSql(module, item.Name, MutiDbSqlProcessType.genMutiSqls, item.DataType);
                        if (!item.IsRequired)
                        {
                            // Only non-required members get the genComScript pass, which sets
                            // module.Name from the service reply.
                            _GenerateModuleSql(module, item.Name, MutiDbSqlProcessType.genComScript, item.DataType);
                        }
                    }
                }
            }

            var sb = new System.Text.StringBuilder();
            string strDate = ResourceKeys.baoy();
            sb.AppendLine(ResourceKeys.baoz() + strDate);
            sb.AppendLine(ResourceKeys.ahpr());

            sb.AppendLine(ResourceKeys.bapa());
            sb.AppendLine(ResourceKeys.ahpr());

            foreach (string strKey in tableFuncGroups.Keys)
            {
                var value = tableFuncGroups[strKey];
                // Uses the same filter as the first loop, so each member reached here had its
                // Owner set there.
                if (!isRelease || strKey == strOrgFunName)
                {
                    sb.AppendLine(ResourceKeys.bapb() + strKey + ResourceKeys.aiym() + value.Author);
                    sb.AppendLine(value.Category);
                    foreach (Utilities.RoutineDefinition routine in value.routines)
                    {
                        string routineName = routine.Name;
                        // Static routines get the bapd prefix and instance routines the bapc
                        // prefix, followed by return type and name.
                        sb.AppendLine((routine.IsStatic ? ResourceKeys.bapd() : ResourceKeys.bapc()) + routine.ReturnType.ToString() + ResourceKeys.bape() + routineName);
                        sb.AppendLine(ResourceKeys.ahpr());
                    }
                    var instances = value.members;
                    // && binds tighter than ||, so the block is entered when members exist or
                    // Remarks is non-empty.
                    if (instances != null && instances.Count > 0 || !string.IsNullOrEmpty(value.Remarks))
                    {
                        sb.AppendLine(ResourceKeys.bapf());
                        if (instances.Count > 0)
                        {
                            foreach (Utilities.ItemDefinition instance in instances)
                            {
                                sb.AppendLine(ResourceKeys.bapg() + instance.DataType.ToString());
                                sb.AppendLine(ResourceKeys.baph() + instance.Name);
                                sb.AppendLine(ResourceKeys.bapi());
                                Utilities.ModuleDefinition module = instance.Owner;
                                // Entries exist only after a successful genMutiSqls pass; each
                                // setting lists its joined types and owner name.
                                if (module != null && module.Entries != null && module.Entries.Count > 0)
                                {
                                    foreach (Nodes.TypeFilterSettings setting in module.Entries)
                                    {
                                        sb.AppendLine(ResourceKeys.bapj() + setting.GetJoinedTypes() + ResourceKeys.aiym() + setting.GetOwnerName());
                                    }
                                }
                                sb.AppendLine(ResourceKeys.bapk() + module.Name);
                            }
                        }
                        sb.AppendLine(value.Remarks);
                    }
                }
            }
            sb.AppendLine(ResourceKeys.bapl());
            sb.AppendLine(ResourceKeys.ahpr());

            // Every report is listed with title and category, with no filter applied.
            var reports = Utilities.TableRegistry.Reports;
            foreach (string confKey in reports.Keys)
            {
                Utilities.ScriptUnit value = reports[confKey];
                sb.AppendLine(value.Title + ResourceKeys.aiym() + value.Category);
            }
            string outPath = Path.Combine(ResourceKeys.bapm(), ResourceKeys.bapn());
        }
        /// <summary>
        /// Turns the report registry into a JSON list with one hash per distinct title.
        /// </summary>
        private static void TestCollectReportList()
        {
            var keyValueList = new com.jalvanix.ixritec.appcom.common.framework.ZmHashList();
            List<string> liExistItems = new List<string>();
            Dictionary<string, Utilities.ScriptUnit> reports = Utilities.TableRegistry.Reports;
            System.Text.StringBuilder moSb_Attr = new System.Text.StringBuilder();
            System.Text.StringBuilder moSb_FA_Attr = new System.Text.StringBuilder();
            foreach (string strKey in reports.Keys)
            {
                Utilities.ScriptUnit value = reports[strKey];
                string mSt_Field_ID = value.Title;
                // Deduplicates by Title: the first unit with a title wins, in dictionary
                // enumeration order. List.Contains is linear, so the check costs O(n²) over all
                // reports.
                if (liExistItems.Contains(mSt_Field_ID))
                {
                    continue;
                }
                liExistItems.Add(mSt_Field_ID);

                com.jalvanix.ixritec.appcom.common.framework.ZmHash li_OneHash = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
                li_OneHash.Add(ResourceKeys.aknj(), value.Title);
                li_OneHash.Add(ResourceKeys.alls(), value.Author);
                li_OneHash.Add(ResourceKeys.akso(), value.Category);
                // Every entry gets true under the bapo key here, while entries built from the
                // array in TestCollectSelOrgAll get false.
                li_OneHash.Add(ResourceKeys.bapo(), true);
                li_OneHash.Add(ResourceKeys.bapp(), value.Version);
                keyValueList.Add(li_OneHash);
            }
            String tmpJsonList = com.jalvanix.ixritec.appcom.common.util.JsonHelper.HashListToJson(keyValueList);
            int tmpInt = tmpJsonList.Length;
        }
        /// <summary>
        /// Collects two title lists from the table registry: units with no Category and units with
        /// no members.
        /// </summary>
        private static void TestCollectESelOrgAll()
        {
            System.Text.StringBuilder moSb_FAV2_Attr = new System.Text.StringBuilder();
            System.Text.StringBuilder moSb_FA_Attr = new System.Text.StringBuilder();

            Dictionary<string, Utilities.ScriptUnit> allDbCons = Utilities.TableRegistry.gap;

            foreach (string strKey in allDbCons.Keys)
            {
                Utilities.ScriptUnit value = allDbCons[strKey];
                // Null and empty Category are treated the same.
                if (string.IsNullOrEmpty(value.Category))
                {
                    moSb_FAV2_Attr.AppendLine(value.Title);
                }
                // A null member list and an empty one both count as no members; a unit can appear
                // in both lists.
                if (value.members == null || value.members.Count < 1)
                {
                    moSb_FA_Attr.AppendLine(value.Title);
                }
            }

            string strPKOutput = moSb_FA_Attr.ToString();
            string strNoCategoryOutput = moSb_FAV2_Attr.ToString();
        }
        /// <summary>
        /// Builds one JSON list from two sources: a static two-row name/data array, then the table
        /// registry deduplicated by Summary.
        /// </summary>
        private static void TestCollectSelOrgAll()
        {
            var liKeyValueList = new com.jalvanix.ixritec.appcom.common.framework.ZmHashList();
            List<string> liExistItems = new List<string>();
            string[,] modelAndFields = QuanoTec.Util.PickListUtil.DbSelectFieldType;
            Dictionary<string, string> pkFieldMapDict = new Dictionary<string, string>();

            // GetLength(1) is the column count; column i supplies the name from row 0 and the data
            // from row 1.
            for (int i = 0; i < modelAndFields.GetLength(1); i++)
            {
                var tmpStr = modelAndFields[0, i];
                string tmpData = modelAndFields[1, i];

                com.jalvanix.ixritec.appcom.common.framework.ZmHash li_OneHash = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
                li_OneHash.Add(ResourceKeys.aknj(), tmpStr);
                li_OneHash.Add(ResourceKeys.alls(), (tmpData));
                li_OneHash.Add(ResourceKeys.akso(), ResourceKeys.ahpr());
                li_OneHash.Add(ResourceKeys.bapo(), false);
                // Array entries get false under the bapo key and a version of -1, unlike the
                // registry entries below, which take IsDeprecated and Version from the unit.
                li_OneHash.Add(ResourceKeys.bapp(), -1);
                liKeyValueList.Add(li_OneHash);
            }

            Dictionary<string, Utilities.ScriptUnit> allDbCons = Utilities.TableRegistry.gap;
            System.Text.StringBuilder moSb_Attr = new System.Text.StringBuilder();
            System.Text.StringBuilder moSb_FA_Attr = new System.Text.StringBuilder();
            foreach (string strKey in allDbCons.Keys)
            {
                Utilities.ScriptUnit value = allDbCons[strKey];
                string mSt_Field_ID = value.Summary;
                // Only registry Summaries go into liExistItems, so a Summary equal to an array
                // name is still added, and that name then appears twice in the output.
                if (liExistItems.Contains(mSt_Field_ID))
                {
                    continue;
                }
                else
                {
                    liExistItems.Add(mSt_Field_ID);
                }

                com.jalvanix.ixritec.appcom.common.framework.ZmHash li_OneHash = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
                li_OneHash.Add(ResourceKeys.aknj(), value.Summary);
                li_OneHash.Add(ResourceKeys.alls(), value.Author);
                li_OneHash.Add(ResourceKeys.akso(), value.Category);
                li_OneHash.Add(ResourceKeys.bapo(), value.IsDeprecated);
                li_OneHash.Add(ResourceKeys.bapp(), value.Version);
                liKeyValueList.Add(li_OneHash);
            }

            String tmpJsonList = com.jalvanix.ixritec.appcom.common.util.JsonHelper.HashListToJson(liKeyValueList);
            int tmpInt = tmpJsonList.Length;
        }
        /// <summary>
        /// For each table unit not yet seen by Summary, builds several code fragments from its
        /// parameter notes and appends them to three builders.
        /// </summary>
        private static void TestCollectESelOrgList()
        {
            // Seeding the list with two keys makes units with those Summaries skipped from the
            // start.
            List<string> liExistItems = new List<string>
            {
                ResourceKeys.aiud(), ResourceKeys.aiuj()
            };

            Dictionary<string, Utilities.ScriptUnit> allDbCons = Utilities.TableRegistry.gap;
            System.Text.StringBuilder moSb_FA_Attr = new System.Text.StringBuilder();
            System.Text.StringBuilder moSb_Attr = new System.Text.StringBuilder();
            System.Text.StringBuilder moSb_FAV2_Attr = new System.Text.StringBuilder();
            foreach (string strKey in allDbCons.Keys)
            {
                Utilities.ScriptUnit value = allDbCons[strKey];
                string mSt_Field_ID = value.Summary;
                if (liExistItems.Contains(mSt_Field_ID))
                {
                    continue;
                }
                else
                {
                    liExistItems.Add(mSt_Field_ID);
                }
                List<string> structKeyValueList = new List<string>();
                List<string> structPKOutStrList = new List<string>();
                List<string> gosqlOutStrList = new List<string>();
                List<string> cacheList = new List<string>();
                List<string> fieldNameList = new List<string>();
                List<string> quotedNameList = new List<string>();
                // j is the zero-based position of the parameter and is written into each
                // primary-key fragment.
                int j = 0;
                foreach (DallaRen.Native.ParameterNote field in value.parameterNotes)
                {
                    structKeyValueList.Add(ResourceKeys.bapq() + field.Name + ResourceKeys.bapr() + field.Note + ResourceKeys.baps());
                    structPKOutStrList.Add(ResourceKeys.bapt() + field.Name + ResourceKeys.bapu() + j.ToString() + ResourceKeys.bapv());
                    gosqlOutStrList.Add(ResourceKeys.aiwy() + field.Name);
                    cacheList.Add(ResourceKeys.bapw() + field.Name + ResourceKeys.aysi() + field.Note + ResourceKeys.bapx() + field.Name);
                    fieldNameList.Add(field.Name);
                    quotedNameList.Add(ResourceKeys.axvj() + field.Name + ResourceKeys.axvk());
                    j++;
                }

                // Comma-joined lists. Example: parameters A and B give strFieldNames "A,B", and
                // the key fragments use indices 0 and 1.
                string strKeyValueList = string.Join(',', structKeyValueList);
                string strPkAndFkList = string.Join(System.Environment.NewLine, structPKOutStrList);
                string structKeyValueInterfaceStr = string.Join(',', gosqlOutStrList);
                string li_CacheStr = string.Join(System.Environment.NewLine, cacheList);
                string strFieldNames = string.Join(',', fieldNameList);
                string strQuotedNames = string.Join(',', quotedNameList);

                // Throws after the lists are built but before anything for this unit is appended;
                // fragments for earlier units stay in the builders, and the routine stops.
                if (string.IsNullOrEmpty(value.Category))
                {
                    throw new Exception(ResourceKeys.bapy());
                }

                moSb_Attr.AppendLine(ResourceKeys.bapz() + value.Summary + ResourceKeys.baqa() + strPkAndFkList + ResourceKeys.baqb() + value.Summary + ResourceKeys.aiwz() + strFieldNames + ResourceKeys.baqc() + value.Category + ResourceKeys.baqd() + strKeyValueList + ResourceKeys.baqe() + value.Title + ResourceKeys.baqf());
                moSb_FA_Attr.AppendLine(ResourceKeys.baqg() + value.Category + ResourceKeys.baqh() + li_CacheStr + ResourceKeys.baqi() + value.Title + ResourceKeys.baqj() + value.Summary + ResourceKeys.aiwz() + structKeyValueInterfaceStr + ResourceKeys.baqk() + value.Title + ResourceKeys.aiwz() + strQuotedNames + ResourceKeys.baql());

                string strSt = ResourceKeys.baqm();
                // Versions 2, 1 and 0 select their own status strings; any other version keeps the
                // baqm default.
                if (value.Version == 2)
                {
                    strSt = ResourceKeys.baqn();
                }
                else if (value.Version == 1)
                {
                    strSt = ResourceKeys.baqo();
                }
                else if (value.Version == 0)
                {
                    strSt = ResourceKeys.alsl();
                }

                moSb_FAV2_Attr.AppendLine(ResourceKeys.baqp() + value.Summary + ResourceKeys.baqq() + strSt + ResourceKeys.baqr() + structKeyValueInterfaceStr + ResourceKeys.baqs() + value.Summary + ResourceKeys.aiwz() + strFieldNames + ResourceKeys.baqt());
            }
            string strLookUptable = moSb_FA_Attr.ToString();
            string strGoCommDict = moSb_Attr.ToString();
            string strSel_Parent_Org = moSb_FAV2_Attr.ToString();


            int tmpInt = strLookUptable.Length;
        }
        /// <summary>
        /// Parses and converts only the entry at targetIndex from the default names list, from the
        /// SqlServer dialect to SQLite, and logs the result or the error.
        /// </summary>
        private static void TestConvertFirstTableSql()
        {
            StringBuilder sb = new StringBuilder();
            List<string> tableNames = Utilities.TableRegistry.DefaultColumnNames();
            int targetIndex = 0;
            for (int i = 0; i < tableNames.Count; i++)
            {
                string tableName = tableNames[i];
                // With targetIndex 0, only the first entry is handled and the loop breaks right
                // after; an empty list appends nothing.
                if (i == targetIndex)
                {
                    sb.AppendLine(ResourceKeys.baqu());
                    sb.AppendLine(tableName);
                    try
                    {
                        // The entry text is parsed as SQL, so a name that is not valid SQL ends up
                        // in the catch block.
                        var convertSql = ProviderFactory.WriteSql(ProviderFactory.ParseSql(tableName), SqlVisitorType.ConvertSql, QuanoTec.Sys.Model.DatabaseType.SqlServer, QuanoTec.Sys.Model.DatabaseType.SQLite, ResourceKeys.baqv(), ResourceKeys.baqw(), RequiredClause.All);
                        sb.AppendLine(ResourceKeys.baqx());
                        sb.AppendLine(convertSql);
                    }
                    catch (Exception ex)
                    {
                        sb.AppendLine(ResourceKeys.baqy());
                        sb.AppendLine(ex.Message);
                    }
                    break;
                }
            }
            int tmpInt = sb.ToString().Length;
        }
        /// <summary>
        /// Converts every stored SQL text from the SqlServer dialect to SQLite and writes a UTF-8
        /// file listing only the statements that failed.
        /// </summary>
        private static void TestConvertAllSql()
        {
            StringBuilder sb = new StringBuilder();
            DataTable sqlTable = LoadGenData.SelectSql(ResourceKeys.baqz(), AppEnvironment.PRIMARY_DB);
            string cultureTag = AppEnvironment.CultureTag;
            Dictionary<string, int> errorCounts = new Dictionary<string, int>();
            foreach (DataRow row in sqlTable.Rows)
            {
                DbUtil.GetRowStringValue(row, ResourceKeys.akhd());
                string sqlName = DbUtil.GetRowStringValue(row, ResourceKeys.ajsv());
                string sqlText = DbUtil.GetRowStringValue(row, ResourceKeys.arjj());
                // A failed statement is logged with name, text and message, and the loop moves on,
                // so one bad statement does not stop the run.
                try
                {
                    ProviderFactory.WriteSql(ProviderFactory.ParseSql(sqlText), SqlVisitorType.ConvertSql, QuanoTec.Sys.Model.DatabaseType.SqlServer, QuanoTec.Sys.Model.DatabaseType.SQLite, ResourceKeys.baqv(), ResourceKeys.baqw(), RequiredClause.All);
                }
                catch (Exception ex)
                {
                    sb.AppendLine(ResourceKeys.baqu());
                    sb.AppendLine(sqlName);
                    sb.AppendLine(sqlText);
                    sb.AppendLine(ResourceKeys.baqy());
                    sb.AppendLine(ex.Message);
                }
            }
            string result = sb.ToString();
            // File.WriteAllText with Encoding.UTF8 writes a byte-order mark and replaces any
            // existing file.
            File.WriteAllText(Path.Combine(ResourceKeys.bapm(), ResourceKeys.bara()), result, Encoding.UTF8);
            int tmpInt = result.Length;
        }
        /// <summary>
        /// Generates select-query code for one report from a JSON settings file and packages the
        /// code and its using block into a return message.
        /// </summary>
        private static void TestGenSelectQuery()
        {
            string funcName = ResourceKeys.aqnq();
            // Replaces the previous value, so only aqnt is used as the function name below.
            funcName = ResourceKeys.aqnt();
            string reportName = ResourceKeys.barb();
            string title = ResourceKeys.aqha();
            string settingJson = File.ReadAllText(ResourceKeys.barc(), Encoding.UTF8);
            // The settings hash supplies the query writer's loaded state and its note.
            com.jalvanix.ixritec.appcom.common.framework.ZmHash settingHash = com.jalvanix.ixritec.appcom.common.util.JsonHelper.JsonToHash(settingJson);
            int languageType = 25;
            SysGlobal curGlobal = AppEnvironment.CurGlobal;
            // Namespace segments are added in order: company code, product code, then name.
            ZmNameSpace nameSpace = new ZmNameSpace();
            nameSpace.segments.Add(curGlobal.CompanyCode);
            nameSpace.segments.Add(curGlobal.ProductCode);
            nameSpace.segments.Add(curGlobal.Name);
            // The numeric value is cast straight to the LanguageType enum.
            LanguageWriter writer = new LanguageWriter((DallaRen.LanguageType)languageType);
            WriteOptions options = new WriteOptions(writer);
            options.SetSysGlobal(curGlobal);
            options.SetNameSpace(nameSpace);
            options.Extra.Add(ResourceKeys.aqng(), funcName);
            options.Extra.Add(ResourceKeys.aqnn(), reportName);
            options.Extra.Add(ResourceKeys.aqno(), title);
            Nodes.ItemCatalog catalog = new Nodes.ItemCatalog();
            // The catalog passed here is the one later passed to WriteQueryBody, so the type
            // registered below is visible during writing.
            TypeRegistry registry = Core.ScriptHelper.CreateFlow(catalog);
            // Registers the report as a type; the returned name becomes the node's ThirdValue.
            string typeName = registry.AddType(reportName, ResourceKeys.aipx(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            App.Caching.SelectQueryWriter queryWriter = new App.Caching.SelectQueryWriter();
            queryWriter.OnLoad(settingHash);
            queryWriter.SetTitle(title);
            queryWriter.SetNote(settingHash.GetStringValue(ResourceKeys.akeq()));
            // The as cast yields null when _CreateShape does not return a TripleStringNode, and
            // ApplyDefaults then throws NullReferenceException.
            ActionModels.TripleStringNode node = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqhw()) as ActionModels.TripleStringNode;
            // ApplyDefaults runs before the three values are assigned, so these assignments
            // override any defaults it sets.
            node.ApplyDefaults(registry);
            node.ThirdValue = typeName;
            node.FirstValue = reportName;
            node.SecondValue = ResourceKeys.aipx();
            queryWriter.SetChild(node);
            // Writes the query body into writer; writer.ToString and BuildUsingBlock below read
            // that output.
            queryWriter.WriteQueryBody(writer, catalog, options, funcName, AppEnvironment.GetCurBusinessDb());
            com.jalvanix.ixritec.appcom.common.framework.ZmReturnMsg returnMsg = new com.jalvanix.ixritec.appcom.common.framework.ZmReturnMsg();
            string code = writer.ToString();
            string usingBlock = writer.BuildUsingBlock();
            returnMsg.MsgContent = code;
            returnMsg.OtherData = usingBlock;
        }
        /// <summary>
        /// Runs the genComScript pass for every non-required member of every table group and
        /// collects script names and lines.
        /// </summary>
        private static void TestGenComScripts()
        {
            // With isRelease false, the key filter lets every group through.
            bool isRelease = false;
            string strOrgFunName = ResourceKeys.aisu();
            Dictionary<string, Utilities.ScriptUnit> tableFuncGroups = Utilities.TableRegistry.gap;
            List<string> scriptNames = new List<string>();
            List<string> scriptLines = new List<string>();
            foreach (string strKey in tableFuncGroups.Keys)
            {
                Utilities.ScriptUnit value = tableFuncGroups[strKey];
                if (!isRelease || strKey == strOrgFunName)
                {
                    foreach (Utilities.ItemDefinition item in value.members)
                    {
                        Utilities.ModuleDefinition module = new Utilities.ModuleDefinition();
                        module.Container = item;
                        item.Owner = module;
                        // Required members are skipped entirely; unlike TestEnumTableFieldV4, no
                        // genMutiSqls pass runs, so module.Entries stays unset.
                        if (!item.IsRequired)
                        {
                            _GenerateModuleSql(module, item.Name, MutiDbSqlProcessType.genComScript, item.DataType);
                            // The script name depends only on the group key, so a group with
                            // several non-required members produces repeated names.
                            string scriptName = strKey + ResourceKeys.bard();
                            scriptNames.Add(scriptName + ResourceKeys.bare());
                            // Uses module.Name, which _GenerateModuleSql has just set from the
                            // service reply.
                            scriptLines.Add(ResourceKeys.barf() + scriptName + ResourceKeys.barg() + module.Name + ResourceKeys.barh() + strKey + ResourceKeys.bari());
                        }
                    }
                }
            }
            string strNames = string.Join(System.Environment.NewLine, scriptNames);
            int tmpInt = string.Join(System.Environment.NewLine, scriptLines).Length;
        }
        /// <summary>
        /// Asks the report service to generate data for one item and stores the result on the
        /// module: select children as Entries for genMutiSqls, otherwise the reply text as Name.
        /// </summary>
        private static void _GenerateModuleSql(Utilities.ModuleDefinition module, string itemName, MutiDbSqlProcessType processType, QuanoTec.Sys.Model.DatabaseType dbType)
        {
            StringBuilder sb = new StringBuilder();
            com.jalvanix.ixritec.appcom.common.framework.ZmHash paraHash = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
            // The parameter hash sets a fixed function name, the process type and database type as
            // enum names, the item name, and a fixed report name and title.
            paraHash[ResourceKeys.aqng()] = ResourceKeys.aqnj();
            paraHash[ResourceKeys.aqni()] = processType.ToString();
            paraHash[ResourceKeys.aqnl()] = ResourceKeys.ahpr();
            paraHash[ResourceKeys.aqnp()] = ResourceKeys.ahpr();
            paraHash[ResourceKeys.aqnh()] = itemName;
            paraHash[ResourceKeys.aqnk()] = dbType.ToString();
            string reportName = ResourceKeys.barb();
            string title = ResourceKeys.aqha();
            paraHash[ResourceKeys.aqnn()] = reportName;
            paraHash[ResourceKeys.aqno()] = title;
            string cultureTag = AppEnvironment.CultureTag;
            com.jalvanix.ixritec.appcom.common.framework.ZmReturnMsg returnMsg = BasicInstance<Services.SysReportService>.Instance.AddRecord(cultureTag, paraHash, ref sb);
            // An error status becomes an exception carrying the service message, so callers never
            // see a failed reply.
            if (returnMsg.IsStatusError())
            {
                throw new Exception(returnMsg.MsgContent);
            }
            if (processType == MutiDbSqlProcessType.genMutiSqls)
            {
                ActionModels.SelectNode selectNode = new ActionModels.SelectNode();
                selectNode.OnLoad(returnMsg);
                // A reply without select children is treated as a failure, and module.Entries is
                // left unchanged.
                if (selectNode.Children != null && selectNode.Children.Count > 0)
                {
                    module.Entries = selectNode.Children;
                    return;
                }
                throw new Exception(ResourceKeys.barj());
            }
            // Reached only for other process types; module.Name receives the raw message content.
            module.Name = returnMsg.MsgContent;
        }
        /// <summary>
        /// Calls the report service directly for one item and, for genMutiSqls, would render the
        /// returned select tree as code.
        /// </summary>
        private static void TestGenMutiSqls()
        {
            StringBuilder sb = new StringBuilder();
            string itemName = ResourceKeys.bark();
            // processType is fixed to genComScript, so the code generation block below runs only
            // if this value is changed.
            MutiDbSqlProcessType processType = MutiDbSqlProcessType.genComScript;
            com.jalvanix.ixritec.appcom.common.framework.ZmHash paraHash = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
            paraHash[ResourceKeys.aqng()] = ResourceKeys.amcn();
            paraHash[ResourceKeys.aqni()] = processType.ToString();
            paraHash[ResourceKeys.aqnl()] = ResourceKeys.axlh();
            paraHash[ResourceKeys.aqnp()] = ResourceKeys.ahpr();
            paraHash[ResourceKeys.aqnh()] = itemName;
            paraHash[ResourceKeys.aqnk()] = ResourceKeys.ahpr();
            string reportName = ResourceKeys.barb();
            string title = ResourceKeys.aqha();
            paraHash[ResourceKeys.aqnn()] = reportName;
            paraHash[ResourceKeys.aqno()] = title;
            string cultureTag = AppEnvironment.CultureTag;
            // Unlike _GenerateModuleSql, the status is not checked here; an error reply only shows
            // up in msgStatus.
            com.jalvanix.ixritec.appcom.common.framework.ZmReturnMsg returnMsg = BasicInstance<Services.SysReportService>.Instance.AddRecord(cultureTag, paraHash, ref sb);
            string msgContent = returnMsg.MsgContent;
            if (processType == MutiDbSqlProcessType.genMutiSqls)
            {
                int languageType = 25;
                SysGlobal curGlobal = AppEnvironment.CurGlobal;
                ZmNameSpace nameSpace = new ZmNameSpace();
                nameSpace.segments.Add(curGlobal.CompanyCode);
                nameSpace.segments.Add(curGlobal.ProductCode);
                nameSpace.segments.Add(curGlobal.Name);
                LanguageWriter writer = new LanguageWriter((DallaRen.LanguageType)languageType);
                WriteOptions options = new WriteOptions(writer);
                options.SetSysGlobal(curGlobal);
                options.SetNameSpace(nameSpace);
                ActionModels.SelectNode selectNode = new ActionModels.SelectNode();
                selectNode.OnLoad(returnMsg);
                if (selectNode.Children != null && selectNode.Children.Count > 0)
                {
                    // Generation runs only when the reply contains select children; the catalog
                    // argument is null.
                    selectNode.GenerateLoop(writer, null, options, reportName, title);
                }
                string code = writer.ToString();
                string usingBlock = writer.BuildUsingBlock();
            }
            var msgStatus = returnMsg.MsgStatus;
        }
        /// <summary>
        /// Parses one SQL statement and logs the text and node type of its parts: top-level
        /// children, keyword children, columns one level deep, FROM children and tables.
        /// </summary>
        private static void TestParseQueryStatement()
        {
            string sqlText = ResourceKeys.aisx();
            StringBuilder sb = new StringBuilder();
            TalreVia.Expressions.QueryStatement statement = ProviderFactory.ParseSql(sqlText);
            CodeGen.Pages.ColumnList columnList = null;
            Nodes.FromClauseNode fromClause = null;
            CodeGen.Pages.ExpressionKeyword keyword = null;
            // Keeps the last child of each recognised kind; any other kind of top-level child
            // throws.
            foreach (TalreVia.Expression child in statement._children)
            {
                sb.AppendLine(child.Text + ResourceKeys.aiym() + child.GetType().Name);
                // Casting to object lets each pattern match compile whatever the static relation
                // between the types is.
                if ((object)child is CodeGen.Pages.ColumnList columns)
                {
                    columnList = columns;
                }
                else if ((object)child is Nodes.FromClauseNode from)
                {
                    fromClause = from;
                }
                else if ((object)child is CodeGen.Pages.ExpressionKeyword key)
                {
                    keyword = key;
                }
                else
                {
                    throw new Exception(ResourceKeys.barl());
                }
            }
            if (keyword != null)
            {
                foreach (TalreVia.Expression child in keyword._children)
                {
                    sb.AppendLine(child.Text + ResourceKeys.aiym() + child.GetType().Name);
                }
            }
            // The statement needs a column list child, since columnList is used here without a
            // null check.
            foreach (TalreVia.Expression column in columnList._children)
            {
                sb.AppendLine(column.Text + ResourceKeys.aiym() + column.GetType().Name);
                if (column._children != null && column._children.Count > 0)
                {
                    foreach (TalreVia.Expression child in column._children)
                    {
                        sb.AppendLine(child.Text + ResourceKeys.aiym() + child.GetType().Name);
                    }
                }
            }
            if (fromClause != null)
            {
                foreach (TalreVia.Expression child in fromClause._children)
                {
                    sb.AppendLine(child.Text + ResourceKeys.aiym() + child.GetType().Name);
                }
                bool isFirst = true;
                string firstTableName = null;
                // Tables are listed in FROM order, and firstTableName keeps only the first one.
                foreach (TalreVia.Expressions.Table table in fromClause.TableList())
                {
                    if (isFirst)
                    {
                        firstTableName = table.GetTableName();
                        isFirst = false;
                    }
                    sb.AppendLine(ResourceKeys.barm() + table.GetTableName() + ResourceKeys.aiym() + table.GetAlias());
                }
            }
            sb.AppendLine(statement.ChildCount.ToString());
            // The same SqlServer-to-SQLite conversion as the other SQL routines, applied to the
            // parsed statement.
            ProviderFactory.WriteSql(statement, SqlVisitorType.ConvertSql, QuanoTec.Sys.Model.DatabaseType.SqlServer, QuanoTec.Sys.Model.DatabaseType.SQLite, ResourceKeys.baqv(), ResourceKeys.baqw(), RequiredClause.All);
            string result = sb.ToString();
            string statementText = statement.Text;
        }
        /// <summary>
        /// Loads all themes and rewrites the style of each theme whose style lacks the barn marker.
        /// </summary>
        private static void TestUpgradeThemeStyles()
        {
            List<SysSetTheme> themes;
            StringBuilder sb = new StringBuilder();
            string cultureTag = AppEnvironment.CultureTag;
            // The service fills themes only when it returns true; on false nothing is upgraded.
            if (BasicInstance<Services.ThemeService>.Instance.AddRecord(cultureTag, out themes, ref sb))
            {
                foreach (SysSetTheme theme in themes)
                {
                    string themeName = theme.Name;
                    if (!theme.ThemeStyle.Contains(ResourceKeys.barn()))
                    {
                        // An exception from a theme stops the loop; themes already upgraded keep
                        // their saved changes.
                        _UpgradeThemeStyle(theme, cultureTag, sb);
                    }
                }
            }
        }
        /// <summary>
        /// Rebuilds the part of a theme style after the barp marker from three brace-delimited
        /// blocks, adds derived and default styles, and saves the theme.
        /// </summary>
        private static void _UpgradeThemeStyle(SysSetTheme theme, string cultureTag, StringBuilder sb)
        {
            string placeHolder = ResourceKeys.asjf();
            string defaultTemplate = ResourceKeys.baro();
            string themeDefault = theme.ThemeDefault;
            string[] styleParts = theme.ThemeStyle.Split(ResourceKeys.barp(), StringSplitOptions.None);
            // The marker must occur exactly once; the text before it is kept unchanged as the
            // prefix.
            if (styleParts.Length != 2)
            {
                throw new Exception(ResourceKeys.barq());
            }
            // The text after the marker must contain exactly three '{'. Example: "h{A}m{B}n{C}"
            // splits into "h", "A}m", "B}n" and "C}", giving blocks "A", "B" and "C".
            string[] blocks = styleParts[1].Split('{', StringSplitOptions.None);
            if (blocks.Length != 4)
            {
                throw new Exception(ResourceKeys.barr());
            }
            // Text outside the braces, such as "h", "m" and "n" in that example, does not appear
            // in the rebuilt style.
            string firstBlock = _TakeBeforeBrace(blocks[1]);
            string secondBlock = _TakeBeforeBrace(blocks[2]);
            string thirdBlock = _TakeBeforeBrace(blocks[3]);
            StringBuilder styleSb = new StringBuilder();
            // Writes four rules in order: marker with first block, bars with second, bart with
            // third, and baru with the first block again, each followed by ahoy.
            styleSb.AppendLine();
            styleSb.Append(ResourceKeys.barp());
            styleSb.Append(ResourceKeys.aiyn());
            styleSb.Append(firstBlock);
            styleSb.AppendLine();
            styleSb.Append(ResourceKeys.ahoy());
            styleSb.AppendLine();
            styleSb.Append(ResourceKeys.bars());
            styleSb.Append(ResourceKeys.aiyn());
            styleSb.Append(secondBlock);
            styleSb.AppendLine();
            styleSb.Append(ResourceKeys.ahoy());
            styleSb.AppendLine();
            styleSb.Append(ResourceKeys.bart());
            styleSb.Append(ResourceKeys.aiyn());
            styleSb.Append(thirdBlock);
            styleSb.AppendLine();
            styleSb.Append(ResourceKeys.ahoy());
            styleSb.AppendLine();
            styleSb.Append(ResourceKeys.baru());
            styleSb.Append(ResourceKeys.aiyn());
            styleSb.Append(firstBlock);
            styleSb.AppendLine();
            styleSb.Append(ResourceKeys.ahoy());
            // The extra style mixes all three blocks, with first and third used twice, in the
            // order shown.
            string extraStyle = ResourceKeys.barv() + secondBlock + ResourceKeys.barw() + firstBlock + ResourceKeys.asyq() + thirdBlock + ResourceKeys.barx() + thirdBlock + ResourceKeys.bary() + firstBlock + ResourceKeys.barz();
            styleSb.AppendLine();
            styleSb.Append(extraStyle);
            // The placeholder in the default template is replaced with the theme's ThemeDefault
            // value.
            string defaultStyle = defaultTemplate.Replace(placeHolder, themeDefault);
            styleSb.AppendLine();
            styleSb.Append(defaultStyle);
            styleSb.AppendLine();
            string newStyle = styleSb.ToString();
            // The style is the original prefix plus the rebuilt text; nothing after the marker
            // from the old style is kept except the three blocks.
            theme.ThemeStyle = styleParts[0] + newStyle;
            // A failed save throws, which also ends the caller's loop over themes.
            if (!BasicInstance<Services.ThemeService>.Instance.UpdateRecord(cultureTag, theme, ref sb))
            {
                throw new Exception(ResourceKeys.basa());
            }
        }
        /// <summary>
        /// Returns the text before the single '}' in a block; none or more than one '}' throws.
        /// Example: "A}m" gives "A", and "A}" gives "A".
        /// </summary>
        private static string _TakeBeforeBrace(string block)
        {
            string[] parts = block.Split('}', StringSplitOptions.None);
            if (parts.Length != 2)
            {
                throw new Exception(ResourceKeys.basb());
            }
            return parts[0];
        }
        /// <summary>
        /// Appends a value to a machine-level environment variable when the variable is missing or
        /// lacks the basc value.
        /// </summary>
        private static void TestAppendMachineEnvironmentVariable()
        {
            // Machine scope reads the system-wide value from the registry, not the process copy.
            string currentValue = Environment.GetEnvironmentVariable(ResourceKeys.aknt(), EnvironmentVariableTarget.Machine);
            if (currentValue == null || !currentValue.Contains(ResourceKeys.basc()))
            {
                // Concatenating null with a string gives just the string, so a missing variable
                // becomes the basd value alone.
                string newValue = currentValue + ResourceKeys.basd();
                // Writing at Machine scope needs administrative rights on Windows; otherwise it
                // throws a SecurityException.
                Environment.SetEnvironmentVariable(ResourceKeys.aknt(), newValue, EnvironmentVariableTarget.Machine);
            }
        }
        /// <summary>
        /// Runs every stored SQL text through _PrefixFunctionNames, logs each before and after, and
        /// tallies function names across all statements.
        /// </summary>
        private static void TestCollectSqlFunctions()
        {
            StringBuilder sb = new StringBuilder();
            DataTable sqlTable = LoadGenData.SelectSql(ResourceKeys.basf(), AppEnvironment.PRIMARY_DB);
            string cultureTag = AppEnvironment.CultureTag;
            // Shared across all rows, so the tally counts every call in every statement, keyed in
            // lower case.
            Dictionary<string, int> functionCounts = new Dictionary<string, int>();
            foreach (DataRow row in sqlTable.Rows)
            {
                DbUtil.GetRowStringValue(row, ResourceKeys.akhd());
                string sqlText = DbUtil.GetRowStringValue(row, ResourceKeys.arjj());
                sb.AppendLine(ResourceKeys.basg());
                sb.AppendLine(sqlText);
                string newSql = _PrefixFunctionNames(sqlText, AppEnvironment.MainBusinessDb.DbType, functionCounts);
                sb.AppendLine(ResourceKeys.bash());
                sb.AppendLine(newSql);
            }
            StringBuilder countSb = new StringBuilder();
            foreach (string funcName in functionCounts.Keys)
            {
                countSb.AppendLine(funcName + ResourceKeys.aiym() + functionCounts[funcName].ToString());
            }
            string result = sb.ToString();
            int tmpInt = countSb.ToString().Length;
        }
        /// <summary>
        /// Finds the word in front of each '(' and prefixes it with the akfy value, counting each
        /// name; text without any such word is returned unchanged.
        /// </summary>
        private static string _PrefixFunctionNames(string sqlText, QuanoTec.Sys.Model.DatabaseType dbType, Dictionary<string, int> functionCounts)
        {
            // Each segment except the last is the text before a '('; the last is the text after
            // the final '(' and is kept as is.
            string[] segments = sqlText.Split('(', StringSplitOptions.None);
            List<string> results = new List<string>();
            bool hasFunction = false;
            for (int index = 0; index < segments.Length - 1; index++)
            {
                string segment = segments[index];
                bool inName = false;
                string funcName = ResourceKeys.ahpr();
                string spacing = ResourceKeys.ahpr();
                int pos = segment.Length - 1;
                // Scans backwards: whitespace before any letter is kept as spacing, letters build
                // the name, and the first other character ends the scan. Example: "SELECT max "
                // gives name "max", spacing " ", and stops at index 6.
                while (pos >= 0)
                {
                    char ch = segment[pos];
                    bool isBlank = ch == ' ' || ch == '\t' || ch == '\r' || ch == '\n';
                    // char.IsLetter stops at digits, underscores and dots, so in "f1(" the scan
                    // stops at '1' and the segment is unchanged.
                    if (char.IsLetter(ch))
                    {
                        inName = true;
                        funcName = ch.ToString() + funcName;
                    }
                    else if (isBlank && !inName)
                    {
                        spacing = ch.ToString() + spacing;
                    }
                    else
                    {
                        break;
                    }
                    pos--;
                }
                // Segments with no word before the '(' are kept unchanged. Keywords also count as
                // names, so "SELECT (" prefixes SELECT.
                if (string.IsNullOrEmpty(funcName))
                {
                    results.Add(segment);
                    continue;
                }
                // Counting ignores case, so MAX and max share one entry.
                string countKey = funcName.ToLower();
                if (functionCounts.ContainsKey(countKey))
                {
                    functionCounts[countKey] = functionCounts[countKey] + 1;
                }
                else
                {
                    functionCounts.Add(countKey, 1);
                }
                string renamed = ResourceKeys.akfy() + funcName + spacing;
                if (pos >= 0)
                {
                    // Restores the text before the name. Example: for "SELECT max " the result is
                    // "SELECT " + akfy + "max" + " ".
                    renamed = segment.Substring(0, pos + 1) + renamed;
                }
                results.Add(renamed);
                hasFunction = true;
            }
            results.Add(segments[segments.Length - 1]);
            // Segments are rejoined with the aiwz value; when no name was found, the original text
            // is returned exactly.
            return hasFunction ? string.Join(ResourceKeys.aiwz(), results) : sqlText;
        }
        /// <summary>
        /// Reads model declarations from a file, gets each model's tag style by reflection, and
        /// emits code lines for models that have one plus a list of models that do not.
        /// </summary>
        private static void TestCollectModelTagStyles()
        {
            // Takes the text between the first two occurrences of either separator; a file without
            // one throws IndexOutOfRangeException.
            string modelText = File.ReadAllText(ResourceKeys.basi(), Encoding.UTF8).Split(new string[] { ResourceKeys.basj(), ResourceKeys.bask() }, StringSplitOptions.None)[1];
            com.jalvanix.ixritec.appcom.common.framework.ZmHashList modelList = new com.jalvanix.ixritec.appcom.common.framework.ZmHashList();
            string[] modelEntries = modelText.Split(ResourceKeys.basl(), StringSplitOptions.None);
            // The piece after the last basl separator is skipped, so each entry must end with that
            // separator.
            for (int i = 0; i < modelEntries.Length - 1; i++)
            {
                _AddModelEntry(modelList, modelEntries[i]);
            }
            Type baseType = typeof(QuanoTec.Design.BaseModel);
            foreach (Type modelType in baseType.Assembly.GetTypes())
            {
                // IsSubclassOf excludes BaseModel itself but includes indirect subclasses in the
                // same assembly; GetTypes throws ReflectionTypeLoadException if any type there
                // fails to load.
                if (modelType.IsSubclassOf(baseType))
                {
                    _AddTagStyle(modelList, modelType);
                }
            }
            StringBuilder sb = new StringBuilder();
            List<string> missingModels = new List<string>();
            foreach (com.jalvanix.ixritec.appcom.common.framework.ZmHash modelHash in modelList)
            {
                // Entries that no reflected type matched have no tag style and are listed as
                // missing by name.
                if (!modelHash.ContainsKey(ResourceKeys.basm()))
                {
                    string modelName = modelHash.GetStringValue(ResourceKeys.basn());
                    missingModels.Add(modelName);
                }
                else
                {
                    string tagText = ResourceKeys.ahpr();
                    string modelName = modelHash.GetStringValue(ResourceKeys.basn());
                    // Tags are concatenated in file order, each wrapped in the awkp and aiww
                    // values.
                    foreach (string tag in modelHash.GetObjectListValue(ResourceKeys.baso()))
                    {
                        tagText = tagText + ResourceKeys.awkp() + tag + ResourceKeys.aiww();
                    }
                    QuanoTec.Design.ModelTagStyle tagStyle = (QuanoTec.Design.ModelTagStyle)modelHash[ResourceKeys.basm()];
                    sb.AppendLine(ResourceKeys.basp() + modelName + ResourceKeys.basq() + tagStyle.ToString() + ResourceKeys.anjm());
                    sb.AppendLine(ResourceKeys.basr());
                    sb.AppendLine(ResourceKeys.aiyn());
                    sb.AppendLine(ResourceKeys.bass() + modelName + ResourceKeys.awjs());
                    sb.AppendLine(ResourceKeys.bast() + tagText + ResourceKeys.aums());
                }
            }
            string strMissingModels = string.Join(ResourceKeys.aixa(), missingModels);
            string strTagCode = sb.ToString();
            string tmpJsonList = com.jalvanix.ixritec.appcom.common.util.JsonHelper.HashListToJson(modelList);
        }
        /// <summary>
        /// Sets the tag style on the first entry whose model name equals the type's short name;
        /// other entries with that name are left as they are.
        /// </summary>
        private static void _AddTagStyle(com.jalvanix.ixritec.appcom.common.framework.ZmHashList modelList, Type modelType)
        {
            string typeName = modelType.Name;
            foreach (com.jalvanix.ixritec.appcom.common.framework.ZmHash modelHash in modelList)
            {
                if (modelHash.GetStringValue(ResourceKeys.basn()) == typeName)
                {
                    // The binding flags name only non-public instance constructors, and the null
                    // argument array asks for a parameterless one.
                    QuanoTec.Design.BaseModel model = (QuanoTec.Design.BaseModel)Activator.CreateInstance(modelType, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, null, null);
                    QuanoTec.Design.ModelTagStyle tagStyle = model.GetTagStyle();
                    modelHash.Add(ResourceKeys.basm(), tagStyle);
                    return;
                }
            }
        }
        /// <summary>
        /// Parses one declaration: each ':'-separated part but the last gives a tag, and the last
        /// part gives the model name.
        /// </summary>
        private static void _AddModelEntry(com.jalvanix.ixritec.appcom.common.framework.ZmHashList modelList, string entryText)
        {
            string[] parts = entryText.Split(':', StringSplitOptions.None);
            string modelName = ResourceKeys.ahpr();
            com.jalvanix.ixritec.appcom.common.framework.ZmObjectList tags = new com.jalvanix.ixritec.appcom.common.framework.ZmObjectList();
            for (int i = 0; i < parts.Length; i++)
            {
                string part = parts[i];
                if (i == parts.Length - 1)
                {
                    // The name is the text before the first '=', trimmed, up to the first space.
                    // Example: 'x"a"y:x"b"y: Foo Bar = z' gives tags a and b and name Foo.
                    modelName = part.Split('=', StringSplitOptions.None)[0].Trim().Split(' ', StringSplitOptions.None)[0].Trim();
                    if (string.IsNullOrEmpty(modelName))
                    {
                        throw new Exception(ResourceKeys.aklf());
                    }
                }
                else
                {
                    // The tag is the text between the first two double quotes; a part without a
                    // quote throws IndexOutOfRangeException.
                    tags.Add(part.Split('"', StringSplitOptions.None)[1]);
                }
            }
            // An entry with no ':' has no tags and is rejected, as is an empty name.
            if (tags.Count < 1)
            {
                throw new Exception(ResourceKeys.basv());
            }
            com.jalvanix.ixritec.appcom.common.framework.ZmHash modelHash = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
            modelHash.Add(ResourceKeys.basn(), modelName);
            modelHash.Add(ResourceKeys.baso(), tags);
            modelList.Add(modelHash);
        }

        /// <summary>
        /// Records which kinds of file were seen for one relative path during the recursive scan.
        /// </summary>
        private class FileKindTracker
        {
            /// <summary>
            /// Flags only ever become true and are never reset, so they add up over all scans that
            /// share the dictionary.
            /// </summary>
            public bool HasJavaSource;
            public bool HasOtherSource;
            public bool HasCSharpSource;

            /// <summary>
            /// Sets exactly one flag per call: avnp marks Java, avno marks C#, and any other
            /// extension marks other.
            /// </summary>
            internal void RecordExtension(string endName)
            {
                if (endName == ResourceKeys.avnp())
                {
                    HasJavaSource = true;
                    return;
                }
                if (endName == ResourceKeys.avno())
                {
                    HasCSharpSource = true;
                    return;
                }
                HasOtherSource = true;
            }
        }
    }
}
