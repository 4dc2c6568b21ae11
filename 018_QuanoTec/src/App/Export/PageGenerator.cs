/*
 * Imports page source files from the folder tree into page records and rebuilds single pages on
 * request. GenerateAll loads the controller list and scans the root folder and then the project
 * folder, and ImportPageFile reads each matching file. SplitContent cuts a file into its template,
 * script and style parts, and ProcessTemplate, ProcessScript and ProcessStyle turn those parts
 * into fields of a SysFreePage. SavePage then adds or updates the page. While doing this,
 * ProcessTemplate and ProcessScript record pattern matches in the two static dictionaries, which
 * WriteStatistics later summarizes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using QuanoTec.Sys.Model;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using DataAccess2;
using Core;
using Utilities;
using Core2;

namespace App.Export
{
    internal class PageGenerator
    {
        /// <summary>
        /// Keyed by each VueExtendPattern match found in templates, with one entry per occurrence
        /// naming the page it came from, so duplicates are kept on purpose for counting. It is
        /// static and nothing in the class clears it, so entries pile up across calls.
        /// </summary>
        private static Dictionary<string, List<string>> ParamDic = new Dictionary<string, List<string>>();
        /// <summary>
        /// Same shape as ParamDic, but keyed by ReturnPattern matches found in scripts.
        /// </summary>
        private static Dictionary<string, List<string>> FreePageTagDic = new Dictionary<string, List<string>>();

        internal static void Bootstrap()
        {
        }

        internal static void GenerateAll()
        {
            // The root folder is scanned as page-XML sources (g = false) and the project folder as
            // controller sources (g = true). Both scans must finish before the statistics run,
            // because the statistics read what the scans put in the static dictionaries.
            string d = FlowKeys.RootFolder();
            StringBuilder e = new StringBuilder();
            List<SysFreeController> l = null;
            // A failed controller load aborts the whole run. Every later import needs a matching
            // controller from l.
            if (!new SysFreeControllerDAL().SelectList(out l, ref e))
                throw new Exception(FlowKeys.LoadSysController());
            ScanFolder(d, l, false, e);
            ScanFolder(FlowKeys.ProjectFolder(), l, true, e);
            StringBuilder f = new StringBuilder();
            WriteStatistics(ParamDic, f);
            f = new StringBuilder();
            WriteStatistics(FreePageTagDic, f);
        }

        static void ScanFolder(string d, List<SysFreeController> l, bool g, StringBuilder e)
        {
            // Only direct subfolders are listed, not deeper ones. Each subfolder name is used as
            // the project name passed to ImportPageFile.
            string[] m = Directory.GetDirectories(d);
            var limitName = FlowKeys.CodeGenName();
            limitName = FlowKeys.Empty();
            foreach (string o in m)
            {
                DirectoryInfo n = new DirectoryInfo(o);
                if (n.Name == FlowKeys.CoreFolder())
                    continue;
                if (n.Name == FlowKeys.MainFolder())
                    continue;
                if (n.Name == FlowKeys.ProofFolder())
                    continue;
                if (g)
                {
                    // Project files are only imported when limitName is empty. When it is not
                    // empty this branch skips every folder.
                    if (string.IsNullOrEmpty(limitName))
                    {
                        foreach (string oFile in Directory.GetFiles(o, FlowKeys.xFreeControllerTs()))
                        {
                            FileInfo fileInfo = new FileInfo(oFile);
                            if (fileInfo.Name == FlowKeys.ControllerXTs()
                                || fileInfo.Name == FlowKeys.FreeControllerTs()
                                || fileInfo.Name == FlowKeys.FreeControllerCs())
                            {
                                // The controller name is the part of the file name before the
                                // first '.', so "a.b.c" gives "a".
                                ImportPageFile(l, g, oFile, n.Name, fileInfo.Name.Split('.')[0], e);
                            }
                        }
                    }
                }
                else
                {
                    foreach (string oFile in Directory.GetFiles(o, FlowKeys.xFreePageXml()))
                    {
                        FileInfo fileInfo = new FileInfo(oFile);
                        if (fileInfo.Name == FlowKeys.PackageNameFreePageXml())
                            continue;
                        // When limitName is empty, every matching file except
                        // PackageNameFreePageXml is imported. Otherwise only the file whose full
                        // name equals limitName is imported.
                        if (string.IsNullOrEmpty(limitName))
                        {
                            ImportPageFile(l, g, oFile, n.Name, fileInfo.Name.Split('.')[0], e);
                        }
                        else
                        {
                            if (fileInfo.Name == limitName)
                            {
                                ImportPageFile(l, g, oFile, n.Name, fileInfo.Name.Split('.')[0], e);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes one line per key: the key, a separator, the entry count, a separator, and then
        /// either TooMany or a per-value tally. For example, ["a","a","b"] gives a count of 3
        /// followed by a separator and CountItems' result. A list with 16 or more entries just gets
        /// TooMany.
        /// </summary>
        private static void WriteStatistics(Dictionary<string, List<string>> d, StringBuilder e)
        {
            foreach (var item in d.Keys)
            {
                List<string> i = d[item];
                string s = item + FlowKeys.Separator();
                s += i.Count.ToString() + FlowKeys.Separator();
                if (i.Count > 15)
                    s += FlowKeys.TooMany();
                else
                    s += FlowKeys.Separator() + CountItems(i);
                e.AppendLine(s);
            }
        }
        /// <summary>
        /// Counts how often each distinct string occurs. Each count is wrapped as
        /// Separator+value+Separator+count+Separator, and the wrapped pieces are joined with Comma,
        /// so ["a","a","b"] yields an "a" piece with 2 and a "b" piece with 1.
        /// </summary>
        private static string CountItems(List<string> i)
        {
            Dictionary<string, int> d = new Dictionary<string, int>();
            foreach (string s in i)
            {
                if (d.ContainsKey(s))
                    d[s] += 1;
                else
                    d.Add(s, 1);
            }
            List<string> l = new List<string>();
            foreach (var item in d.Keys)
                l.Add(FlowKeys.Separator() + item + FlowKeys.Separator() + d[item].ToString() + FlowKeys.Separator());
            string f = string.Join(FlowKeys.Comma(), l);
            return f;
        }

        static void ImportPageFile(List<SysFreeController> l, bool g, string oFile, string aProJect, string aController, StringBuilder e)
        {
            SysFreeController b = FindController(l, aProJect);
            SysFreePage o = new SysFreePage();
            if (g)
            {
                // Files from the project scan carry the Controller and Points tokens in their
                // names. These are stripped so the page name matches the names stored for that
                // controller.
                aController = aController.Replace(FlowKeys.Controller(), FlowKeys.Blank()).Replace(FlowKeys.Points(), FlowKeys.Empty());
            }
            List<SysFreePage> ll = null;
            // Loads the pages already stored under this controller's SerialNo. FindOrCreatePage
            // uses them to decide whether to update an existing page or create a new one.
            if (!new SysFreePageDAL().SelectListByAlias(out ll, b.SerialNo, ref e))
                throw new Exception(FlowKeys.FreePageError());
            FindOrCreatePage(b, ll, aController, g, ref o, e);
            // The statistics label is project + PointPath + controller. It is only used as the
            // value stored in the dictionaries, never as a file path.
            string t = aProJect + FlowKeys.PointPath() + aController;
            // File imports always pass FreePageXml as the page type. As a result, ProcessScript
            // always takes its TempSplit branch for imported files.
            SplitContent(File.ReadAllText(oFile, Encoding.UTF8), t, o, FlowKeys.FreePageXml(), e);
            SavePage(o, e);
        }

        internal static void Shutdown()
        {
        }

        /// <summary>
        /// Handles a request to rebuild one page from posted content. A Search page is built from
        /// the posted filter buttons (as style), content (as template) and filter controls (as
        /// script), and it is returned to the caller without being saved. Any other page type goes
        /// through SplitContent and is saved. Any exception is turned into an error message instead
        /// of being thrown.
        /// </summary>
        internal static ZmReturnMsg HandleRequest(string u, ZmHash d, SysFreePage o, ref StringBuilder e)
        {
            bool isSearchPage = false;
            ZmReturnMsg m = ZmReturnMsg.OkMsg();
            try
            {
                var pageType = d.GetStringValue(FlowKeys.xPagePath());
                var content = d.GetStringValue(FlowKeys.xContent());
                string name = o.Name;
                if (pageType == FlowKeys.Search())
                {
                    isSearchPage = true;
                    var filterControls = d.GetStringValue(FlowKeys.xFilterControls());
                    ApplyStyle(d.GetStringValue(FlowKeys.xFilterButtons()), o, pageType);
                    ProcessTemplate(content, name, o, pageType);
                    ProcessScript(filterControls, name, o, pageType);
                }
                else
                    SplitContent(content, name, o, pageType, e);
                if (isSearchPage)
                {
                    ZmHash data = new ZmHash();
                    o.WriteData(data);
                    m.Add(FlowKeys.xFreePage(), data);
                }
                else
                    SavePage(o, e);
            }
            catch (Exception p)
            {
                m = ZmReturnMsg.ErrorMsg(p.Message);
            }
            return m;
        }

        /// <summary>
        /// Runs the shared clean-up on each section. Line breaks are normalized first, then
        /// TemplateScriptPattern matches are removed, ScriptPattern matches become ReplaceToken,
        /// and finally dQuto becomes sQuto. The regexes ignore case.
        /// </summary>
        static string NormalizeContent(string oContent, string pageType, string cacheName)
        {
            oContent = NormalizeLineBreaks(oContent);
            Regex templateScriptRegex = new Regex(FlowKeys.TemplateScriptPattern(), RegexOptions.IgnoreCase);
            oContent = templateScriptRegex.Replace(oContent, FlowKeys.Blank());
            Regex scriptRegex = new Regex(FlowKeys.ScriptPattern(), RegexOptions.IgnoreCase);
            oContent = scriptRegex.Replace(oContent, FlowKeys.ReplaceToken());
            oContent = oContent.Replace(FlowKeys.dQuto(), FlowKeys.sQuto());
            return oContent;
        }

        static void SplitContent(string oContent, string oController, SysFreePage oFreePage, string pageType, StringBuilder g)
        {
            // A well-formed file has each of the five markers once, in order, which gives exactly
            // six pieces. Piece 1 is the template body, piece 3 is the script body, and piece 4
            // runs from ScriptEnd to StyleEnd and so holds the style opening and rules.
            string[] o = oContent.Split(new string[] { FlowKeys.TemplateStart(), FlowKeys.TemplateEnd(), FlowKeys.SciptStart(), FlowKeys.ScriptEnd(), FlowKeys.StyleEnd() }, StringSplitOptions.None);
            string l = FlowKeys.Empty(), j = FlowKeys.Empty(), k = FlowKeys.Empty();
            var specialStructure = false;
            if (o.Length != 6)
            {
                // With more than six pieces, the file is split again on only the script and style
                // markers. Exactly four pieces is then accepted, and in that case the template
                // becomes everything before the script, markers included. Any other count,
                // including fewer than six in the first split, throws SourceCodeModify.
                if (o.Length > 6)
                {
                    string[] parts = oContent.Split(new string[] { FlowKeys.SciptStart(), FlowKeys.ScriptEnd(), FlowKeys.StyleEnd() }, StringSplitOptions.None);
                    if (parts.Length == 4)
                    {
                        l = parts[0];
                        j = parts[1];
                        k = parts[2];
                        specialStructure = true;
                    }
                }
                if (!specialStructure)
                    throw new Exception(FlowKeys.SourceCodeModify());
            }
            else
            {
                l = o[1];
                j = o[3];
                k = o[4];
            }
            // Style is processed first, and ProcessStyle throws if the style head lacks the scoped
            // token. Because of this order, an unscoped file fails before the template or script
            // touches the page.
            ProcessStyle(k, oFreePage, pageType);
            ProcessTemplate(l, oController, oFreePage, pageType);
            ProcessScript(j, oController, oFreePage, pageType);
        }

        static void ProcessStyle(string k, SysFreePage l, string pageType)
        {
            // Everything before the first LeftBrace is treated as the style head and everything
            // after it as the rules. If LeftBrace is absent, j is -1 and Substring throws
            // ArgumentOutOfRangeException.
            int j = k.IndexOf(FlowKeys.LeftBrace());
            string o = k.Substring(0, j);
            if (!o.Contains(FlowKeys.scoped()))
            {
                throw new Exception(FlowKeys.NotScoped());
            }
            string n = k.Substring(1 + j);
            // When the head contains IncludeLess, the rules are compiled externally. They are
            // written, with the cacheVueStyle prefix, to the cache file, the compiler runs in that
            // folder, and its CSS output replaces n.
            if (o.Contains(FlowKeys.IncludeLess()))
            {

                string q = FlowKeys.PageScssMinerFolder();
                string s2 = Path.Combine(q, FlowKeys.cacheless());
                string p = Path.Combine(q, FlowKeys.cachecss());
                if (File.Exists(s2))
                    File.Delete(s2);
                string cont = FlowKeys.cacheVueStyle();
                File.WriteAllText(s2, cont + n, Encoding.UTF8);

                // The old CSS output is deleted before the compiler runs. This way, the existence
                // check afterwards proves the file came from this run and not from an earlier one.
                if (File.Exists(p))
                    File.Delete(p);

                ZmStringList m = new ZmStringList();
                RunProcess(FlowKeys.LesscPath(), FlowKeys.LesscArg(), q, m);
                if (!File.Exists(p))
                    throw new Exception(FlowKeys.LessByLessc());
                n = File.ReadAllText(p, Encoding.UTF8);
            }
            ApplyStyle(n, l, pageType);

        }

        /// <summary>
        /// Stores the style on the page after normal clean-up, with VuetableComponent renamed to
        /// VuetableReplacement.
        /// </summary>
        static void ApplyStyle(string k, SysFreePage l, string pageType)
        {
            k = NormalizeContent(k, pageType, FlowKeys.StyleCache());
            k = k.Replace(FlowKeys.VuetableComponent(), FlowKeys.VuetableReplacement());
            l.CustomStyle = k;
        }

        /// <summary>
        /// Starts c with arguments g in working folder t, collects every standard-output line into
        /// l, and returns the exit code. Output is read to the end before WaitForExit because
        /// waiting first could block once the output pipe fills.
        /// </summary>
        public static int RunProcess(string c, string g, string t, ZmStringList l)
        {
            Process process = Process.Start(new ProcessStartInfo(c, g)
            {
                CreateNoWindow = true,
                RedirectStandardOutput = true,
                RedirectStandardInput = true,
                UseShellExecute = false,
                WorkingDirectory = t
            });
            StreamReader readerOutput = process.StandardOutput;
            while (!readerOutput.EndOfStream)
            {
                string line = readerOutput.ReadLine();
                l.Add(line);
            }
            process.WaitForExit();
            var exitCode = process.ExitCode;
            process.Close();
            readerOutput.Close();
            return exitCode;
        }

        static string NormalizeLineBreaks(string k)
        {
            // The replacements run in a fixed order, and each one only sees the text the earlier
            // ones left behind. Reordering them can change which sequences are matched.
            k = k.Replace(FlowKeys.WinRnPoints(), FlowKeys.ExtraSpace());
            k = k.Replace(FlowKeys.RnPoints(), FlowKeys.ExtraSpace());
            k = k.Replace(FlowKeys.NPoints(), FlowKeys.ExtraSpace());
            k = k.Replace(FlowKeys.WinRn(), FlowKeys.LineBreak());
            k = k.Replace(FlowKeys.Rn(), FlowKeys.LineBreak());
            k = k.Replace(FlowKeys.N(), FlowKeys.LineBreak());
            return k;
        }

        static void SavePage(SysFreePage o, StringBuilder e)
        {
            // A page with a SerialNo is updated. A page without one is treated as new, gets a
            // fresh GUID and is added. Either way Update7 follows the main write, and a false
            // return from any call throws FreePageError.
            if (!string.IsNullOrEmpty(o.SerialNo))
            {
                if (!(new SysFreePageDAL().Update(o, ref e)))
                    throw new Exception(FlowKeys.FreePageError());
                if (!(new SysFreePageDAL().Update7(o, ref e)))
                    throw new Exception(FlowKeys.FreePageError());
            }
            else
            {
                o.SerialNo = StringUtil.NewGuidString();
                // FreeType is 1 for pages created from the project scan and 0 for pages from the
                // root scan. It selects either the single-page VueClient setup or the multi-page
                // VueServer setup with ViewsXam.
                if (o.FreeType > 0)
                {
                    o.PageCode2 = FlowKeys.Empty();
                    o.ViewCodeType = ViewCodeTypeEnum.VueClient;
                    o.GenerateType = GenerateTypeEnum.SinglePage;
                }
                else
                {
                    o.PageCode2 = FlowKeys.ViewsXam();
                    o.ViewCodeType = ViewCodeTypeEnum.VueServer;
                    o.GenerateType = GenerateTypeEnum.MutiPage;
                }
                o.ParamJson = FlowKeys.DefaultParam();
                if (!(new SysFreePageDAL().Add(o, ref e)))
                    throw new Exception(FlowKeys.FreePageError());
                if (!(new SysFreePageDAL().Update7(o, ref e)))
                    throw new Exception(FlowKeys.FreePageError());
            }
        }
        /// <summary>
        /// Matches an existing page by exact Name. On a match, the caller's o is replaced by the
        /// stored page and FreeType is left unchanged. Otherwise the caller's fresh object is
        /// initialized in place and its FreeType is set from g.
        /// </summary>
        static void FindOrCreatePage(SysFreeController k, List<SysFreePage> l, string name, bool g, ref SysFreePage o, StringBuilder e)
        {
            foreach (SysFreePage l2 in l)
            {
                if (l2.Name == name)
                {
                    o = l2;
                    return;
                }
            }
            InitPage(o, k, name, e);
            o.FreeType = g ? 1 : 0;
        }

        /// <summary>
        /// Fills a new page with blank text fields and links it to the controller through RouteKey.
        /// Name and Alias are both set to name, so the Name lookup in FindOrCreatePage finds it
        /// next time.
        /// </summary>
        internal static SysFreePage InitPage(SysFreePage o, SysFreeController aSysController, string name, StringBuilder e)
        {
            SysSetupBuilder.InitPackageFields(o);
            o.Name = name;
            o.Alias = name;
            o.RouteKey = aSysController.SerialNo;
            o.PageTitle2 = FlowKeys.Empty();
            o.PageStyle = FlowKeys.Empty();
            o.PageScript = FlowKeys.Empty();
            o.SortIndex = 0;
            o.PageHeader = FlowKeys.Empty();
            o.PageFooter = FlowKeys.Empty();
            o.CustomTemplate = FlowKeys.Empty();
            o.ScriptType = 0;
            o.ExtraText = FlowKeys.Empty();
            o.AfterLoadScript = FlowKeys.Empty();
            o.PackageNo = FlowKeys.PackageName();
            return o;
        }
        /// <summary>
        /// Folders named MainFolderName or ProofFolderName map to the controller named Package +
        /// folder. Every other folder maps to DefaultController. If no controller has that name, it
        /// throws.
        /// </summary>
        static SysFreeController FindController(List<SysFreeController> l, string l2)
        {
            string name = FlowKeys.DefaultController();
            if (l2 == FlowKeys.MainFolderName() || l2 == FlowKeys.ProofFolderName())
                name = FlowKeys.Package() + l2;
            foreach (SysFreeController oSysController in l)
            {
                if (oSysController.Name == name)
                    return oSysController;
            }
            throw new Exception(FlowKeys.SysControllerNull());
        }

        static void ProcessScript(string oContent, string oController, SysFreePage oFreePage, string pageType)
        {
            // For Search pages the whole content is used. Otherwise only the part after the first
            // TempSplit is used, and if TempSplit is absent, indexing [1] throws
            // IndexOutOfRangeException.
            oContent = NormalizeContent(oContent, pageType, FlowKeys.ScriptCache());

            string i = FlowKeys.Empty();
            if (pageType == FlowKeys.Search())
            {
                i = oContent;
            }
            else
            {
                i = oContent.Split(FlowKeys.TempSplit(), StringSplitOptions.None)[1];
            }
            // Keeps only the text strictly between the first '{' and the last '}', which is the
            // body of the outer object.
            int p = i.IndexOf('{');
            int j = i.LastIndexOf('}');
            string k = i.Substring(p + 1, j - p - 1);
            Regex regex = new Regex(FlowKeys.ReturnPattern(), RegexOptions.None);
            // The tag statistics are collected from the whole normalized content oContent, not
            // only from the extracted body.
            MatchCollection matches = regex.Matches(oContent);
            foreach (Match m in matches)
            {
                string a = m.Groups[FlowKeys.RW()].Value.Trim();
                AddToDictionary(FreePageTagDic, a, oController);
            }
            k = ConvertFilterModels(k);
            // Splits the body into top-level sections by brace depth. Each time the depth returns
            // to zero, the text from the start of the section up to that closing brace becomes one
            // entry. For " a{1},b{c{2}}" the entries are " a{1" and ",b{c{2}". Text after the last
            // top-level '}' is dropped, and an unmatched '}' makes Pop throw on an empty stack.
            Stack<char> stack = new Stack<char>();
            int hao = 0, aj = 0;
            List<string> xiaojielist = new List<string>();
            foreach (char ch in k)
            {
                if (ch == '{')
                    stack.Push(ch);
                else if (ch == '}')
                {
                    stack.Pop();
                    if (stack.Count == 0)
                    {
                        string u = k.Substring(aj, hao - aj);
                        aj = hao + 1;
                        xiaojielist.Add(u);
                    }
                }
                hao = hao + 1;
            }
            Dictionary<string, string> dic = new Dictionary<string, string>();
            foreach (string u in xiaojielist)
            {
                // Each section is cut at its first '{'. The text before it yields the key, and the
                // text after it is the value: " a{1" gives key "a" and value "1". A repeated key
                // makes dic.Add throw ArgumentException.
                int index = u.IndexOf('{');
                string s = ExtractKeyName(u.Substring(0, index));
                string v = u.Substring(index + 1);
                dic.Add(s, v);
            }
            ApplyScriptSections(dic, oController, oFreePage);
        }

        static string ConvertFilterModels(string k)
        {
            // Rewrites each filter-model piece into a ReplaceToken call form. The text after each
            // FilterModelSp must contain RightFilterModel and exactly one ':' before it. The value
            // after the ':' must split into at least three pieces on FilterModifierSeperator, or
            // failing that on FunctionCommaSeperator, or an exception is thrown.
            k = k.Replace(FlowKeys.InterpolationA1(), FlowKeys.InterpolationA1S());
            k = k.Replace(FlowKeys.InterpolationEscapeQ(), FlowKeys.InterpolationEscape());
            k = k.Replace(FlowKeys.InterpolationSQ(), FlowKeys.InterpolationS());
            string[] filterModels = k.Split(FlowKeys.FilterModelSp(), StringSplitOptions.None);
            if (filterModels.Length > 1)
            {
                for (int i = 1; i < filterModels.Length; i++)
                {
                    string filterModel = filterModels[i];
                    int end = filterModel.IndexOf(FlowKeys.RightFilterModel());
                    string[] twoPart = filterModel.Substring(0, end).Split(':');
                    if (twoPart.Length > 2) throw new Exception(FlowKeys.Empty());
                    string filterName = twoPart[1];
                    string[] modifierArrayStringArray = filterName.Split(FlowKeys.FilterModifierSeperator(), StringSplitOptions.None);
                    if (modifierArrayStringArray.Length < 3) modifierArrayStringArray = filterName.Split(FlowKeys.FunctionCommaSeperator(), StringSplitOptions.None);
                    if (modifierArrayStringArray.Length < 3)
                        throw new Exception(FlowKeys.Empty());
                    string actualFunctionName = modifierArrayStringArray[1];
                    string functionOprator = FlowKeys.FunctionMiddle();
                    // The operator is chosen by the prefix of the function name: FunctionStart for
                    // UpcaseL3Or, FunctionEnd for bj, and FunctionMiddle for anything else.
                    if (actualFunctionName.StartsWith(FlowKeys.UpcaseL3Or()))
                    {
                        functionOprator = FlowKeys.FunctionStart();
                    }
                    else if (actualFunctionName.StartsWith(FlowKeys.bj()))
                    {
                        functionOprator = FlowKeys.FunctionEnd();
                    }
                    string[] paramNameArray = actualFunctionName.Split(FlowKeys.FilterParamSeperator(), StringSplitOptions.None);
                    List<string> paraList = new List<string>();
                    // The first three pieces of the function name are dropped. A name that splits
                    // into five pieces keeps only its fourth and fifth, rejoined with
                    // FilterParamSeperator.
                    for (int j = 3; j < paramNameArray.Length; j++)
                    {
                        paraList.Add(paramNameArray[j]);
                    }
                    string actualParams = string.Join(FlowKeys.FilterParamSeperator(), paraList);

                    modifierArrayStringArray[1] = actualParams;
                    string actualFilterContent = string.Join(FlowKeys.FunctionCommaSeperator(), modifierArrayStringArray);
                    actualFilterContent = actualFilterContent.Trim();
                    actualFilterContent = actualFilterContent.Trim(',');
                    // The text after the end marker resumes at end + 2, which skips two characters
                    // at RightFilterModel.
                    string newcontent = FlowKeys.ReplaceToken() + functionOprator + FlowKeys.Split() + actualFilterContent + FlowKeys.RightAnglePoint() + filterModel.Substring(end + 2);
                    filterModels[i] = newcontent;
                }
                // The rewritten pieces are joined with Separator, not with FilterModelSp, so the
                // original splitter does not come back.
                k = string.Join(FlowKeys.Separator(), filterModels);
                return k;
            }
            else
                return k;
        }

        /// <summary>
        /// Copies script sections onto page fields by key. Several keys feed the same target
        /// (PageTitle2 from three keys, middlePart from two), so when more than one is present the
        /// last one enumerated wins. Unknown keys are ignored.
        /// </summary>
        static void ApplyScriptSections(Dictionary<string, string> l, string l2, SysFreePage e)
        {
            string headPart = FlowKeys.Empty();
            string tailPart = FlowKeys.Empty();
            string actionDesc = FlowKeys.Empty();
            string actionNames = FlowKeys.Empty();
            string middlePart = FlowKeys.Empty();
            string propsPart = FlowKeys.Empty();
            foreach (string key in l.Keys)
            {
                string value = l[key];
                if (key == null)
                    continue;
                if (key == FlowKeys.corrypictureStr())
                    e.RemarkText = ExtractActions(value, ref actionDesc, ref actionNames);
                else if (key == FlowKeys.organization() || key == FlowKeys.HaliteIcon() || key == FlowKeys.astgStr())
                    e.PageTitle2 = value;
                else if (key == FlowKeys.category())
                    e.DataSourcePath = value;
                else if (key == FlowKeys.content())
                    e.BindingName = value;
                else if (key == FlowKeys.creator())
                    headPart = value;
                else if (key == FlowKeys.checkStr())
                    tailPart = value;
                else if (key == FlowKeys.actCallb() || key == FlowKeys.header())
                    middlePart = value;
                else if (key == FlowKeys.groups())
                    e.PageStyle = value;
                else if (key == FlowKeys.width())
                    e.TemplatePath = value;
                else if (key == FlowKeys.props())
                    e.TemplateName = value;
                else if (key == FlowKeys.name())
                    propsPart = ExtractBraceBody(value);
            }
            // QueryConditions is propsPart, followed by Comma and the action names when both are
            // present. If neither is present it ends up as an empty value.
            if (!string.IsNullOrEmpty(actionNames))
            {
                if (string.IsNullOrEmpty(propsPart))
                {
                    e.QueryConditions = actionNames;
                }
                else
                {
                    e.QueryConditions = propsPart + FlowKeys.Comma() + actionNames;
                }
            }
            else
                e.QueryConditions = propsPart;

            // DataSourceName always has four Separator-joined slots: head, action descriptions,
            // middle and tail. Slots with no matching section stay empty.
            e.DataSourceName = headPart + FlowKeys.Separator() + actionDesc + FlowKeys.Separator() + middlePart + FlowKeys.Separator() + tailPart;
        }
        /// <summary>
        /// If k contains the Action token, the text between it and RightFilterModel is read as a
        /// comma list of name:value items. Only items containing a Colon count. Each kept name gets
        /// the size1 suffix if it is one of the seven listed names and size2 otherwise, plus a
        /// description entry. The return value is the trimmed text before the token, then
        /// Separator, then the trimmed text after the list. Without the token, k is returned as is
        /// and both ref values are left untouched.
        /// </summary>
        static string ExtractActions(string k, ref string iconCode, ref string i)
        {
            string k1 = FlowKeys.Action();
            if (k.Contains(k1))
            {
                string[] l = k.Split(new string[] { k1 }, StringSplitOptions.None);
                string z = l[0];
                string l2 = l[1];
                int index = l2.IndexOf(FlowKeys.RightFilterModel());
                string h = l2.Substring(0, index);
                string p = l2.Substring(index + 2);
                string[] names = h.Split(',');
                List<string> en = new List<string>();
                List<string> des = new List<string>();
                foreach (var name in names)
                {
                    string[] ns = name.Split(FlowKeys.Colon(), StringSplitOptions.None);
                    if (ns.Length > 1)
                    {
                        string enName = ns[0].Trim();
                        List<string> size1Icon = new List<string> { FlowKeys.add(), FlowKeys.Edit(), FlowKeys.view(), FlowKeys.Delete(), FlowKeys.SaveStr(), FlowKeys.Update(), FlowKeys.Return() };
                        if (size1Icon.Contains(enName))
                            en.Add(enName + FlowKeys.size1());
                        else
                            en.Add(enName + FlowKeys.size2());
                        des.Add(enName + FlowKeys.EmptySpace() + CaseConverter.UpperFirstLetter(enName) + FlowKeys.DescEnd());

                    }

                }
                i = string.Join(FlowKeys.Comma(), en.ToArray());
                iconCode = FlowKeys.MulType() + string.Join(FlowKeys.Comma(), des.ToArray()) + FlowKeys.MulTypeEnd();
                return TrimComma(z) + FlowKeys.Separator() + TrimComma(p);
            }
            return k;
        }
        /// <summary>
        /// Strips whitespace, then commas, then whitespace again, so " ,a, " becomes "a".
        /// </summary>
        static string TrimComma(string k)
        {
            k = k.Trim();
            k = k.Trim(',');
            k = k.Trim();
            return k;
        }

        /// <summary>
        /// Returns the text between the first '{' and the last '}', trimmed of spaces and commas.
        /// The text before the '{' must contain the right token, and once that token is removed it
        /// must not contain mayIcon or WarnIcon. Each rule throws its own error.
        /// </summary>
        static string ExtractBraceBody(string k)
        {
            int index1 = k.IndexOf('{');
            int index2 = k.LastIndexOf('}');
            string str = k.Substring(index1 + 1, index2 - index1 - 1).Trim().Trim(',').Trim();
            string str1 = k.Substring(0, index1);
            if (str1.Contains(FlowKeys.right()))
            {
                str1 = str1.Replace(FlowKeys.right(), FlowKeys.Empty()).Trim();
                if (str1.Contains(FlowKeys.mayIcon()) || str1.Contains(FlowKeys.WarnIcon()))
                    throw new Exception(FlowKeys.KeyNumError());
            }
            else
                throw new Exception(FlowKeys.CKeyError());
            return str;
        }
        /// <summary>
        /// Returns the last run of letters in k, after cutting k at its first '(' and then its
        /// first ':'. A letter run must have a non-letter before it, so " data()" gives "data",
        /// while "a" or "x1" throws because the loop ends without reaching a non-letter after a
        /// letter.
        /// </summary>
        static string ExtractKeyName(string k)
        {
            bool flag = false;
            if (k.Contains('('))
            {
                k = k.Split('(', StringSplitOptions.None)[0];
            }
            if (k.Contains(':'))
            {
                k = k.Split(':', StringSplitOptions.None)[0];
            }
            List<char> list = new List<char>();
            for (int i = k.Length - 1; i >= 0; i--)
            {
                char ch = k[i];
                if (char.IsLetter(ch))
                {
                    list.Add(ch);
                    flag = true;
                }
                else if (flag)
                {
                    list.Reverse();
                    return string.Join(FlowKeys.Empty(), list);
                }
            }
            throw new Exception(FlowKeys.Empty());
        }
        static void ProcessTemplate(string k, string l, SysFreePage e, string pageType)
        {
            k = NormalizeContent(k, pageType, FlowKeys.TemplateCache());
            // Records each VueExtendPattern match in ParamDic before any renaming. This way the
            // statistics reflect the source names, not the rewritten ones.
            Regex regex = new Regex(FlowKeys.VueExtendPattern(), RegexOptions.None);
            MatchCollection matches = regex.Matches(k);
            foreach (Match m in matches)
            {
                string a = m.Groups[FlowKeys.RW()].Value;
                AddToDictionary(ParamDic, a, l);
            }

            Dictionary<string, string> da = new Dictionary<string, string>()
            {
                { FlowKeys.navigationDrawerErhao(), FlowKeys.freepage()},
                { FlowKeys.decimalInput(),  FlowKeys.ViewPromoted()},
                { FlowKeys.multiPicture(),  FlowKeys.Viewattbar()},
                { FlowKeys.OperateI(),  FlowKeys.viewOperate()},
                { FlowKeys.TableErhao(),  FlowKeys.vueTable()},
                { FlowKeys.vActionCallback(),  FlowKeys.ActionCallbackTag()}
            };
            // Each component name is renamed in two forms: as an opening tag followed by
            // Separator, and as a NewVue constructor followed by LeftBrace. Pairs whose old and
            // new names are equal are skipped.
            foreach (string item in da.Keys)
            {
                string before = FlowKeys.Blank() + item;
                string after = da[item];
                if (before == after)
                    continue;
                k = k.Replace(FlowKeys.LT() + before + FlowKeys.Separator(), FlowKeys.LT() + after + FlowKeys.Separator());
                k = k.Replace(FlowKeys.NewVue() + before + FlowKeys.LeftBrace(), FlowKeys.NewVue() + after + FlowKeys.LeftBrace());
            }

            List<string> daN = new List<string>();
            daN.Add(FlowKeys.ThisIndex());
            daN.Add(FlowKeys.TableMessage());
            daN.Add(FlowKeys.BodyRow());
            daN.Add(FlowKeys.ModalIndex());
            daN.Add(FlowKeys.ModalButton());
            // These components keep their own name but are routed through ReplaceTag. Their
            // constructors become MyVuetable, and their tags become MyVuetable with the original
            // name wrapped in NamespaceBegin and Namespaceend.
            foreach (string item in daN)
            {
                string before = FlowKeys.Blank() + item;
                k = ReplaceTag(k, before, before);
            }


            k = ReplaceTag(k, FlowKeys.ExtendedStr(), FlowKeys.ViewBaseVt());
            // The fully rewritten template is stored in PageGroupName.
            e.PageGroupName = k;
        }

        /// <summary>
        /// Both replacements use MyVuetable as the new component. Only the tag form carries
        /// `after`, placed between NamespaceBegin and Namespaceend.
        /// </summary>
        static string ReplaceTag(string k, string before, string after)
        {
            string beforeAfter = FlowKeys.MyVuetable();
            k = k.Replace(FlowKeys.NewVue() + before + FlowKeys.LeftBrace(), FlowKeys.NewVue() + beforeAfter + FlowKeys.LeftBrace());
            k = k.Replace(FlowKeys.LT() + before + FlowKeys.Separator(), FlowKeys.LT() + beforeAfter + FlowKeys.NamespaceBegin() + after + FlowKeys.Namespaceend());
            return k;
        }

        /// <summary>
        /// Appends e to the list under key l and creates the list on first use. Repeated values are
        /// kept, which is what lets CountItems count them.
        /// </summary>
        static void AddToDictionary(Dictionary<string, List<string>> k, string l, string e)
        {
            if (k.ContainsKey(l))
                k[l].Add(e);
            else
            {
                List<string> add = new List<string>();
                add.Add(e);
                k.Add(l, add);
            }
        }
    }
}
