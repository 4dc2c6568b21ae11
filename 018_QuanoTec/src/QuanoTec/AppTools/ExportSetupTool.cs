/*
 * Builds a release package of the running application for the current project. ExecExportSetup
 * copies a filtered set of files and folders from the application directory into a fresh export
 * folder named by time and type. It adds project static content, optional images and, for online
 * clients, a JSON settings file. It then either zips the folder or hands it to
 * PrvWriteWxsFileAndMakeMsi, which clears old WiX outputs, has WriteWixSource walk the folder
 * through WriteDirectoryAndComponent to write a .wxs, and runs candle.exe then light.exe through
 * execProcess. The tool-path methods validate a WiX bin folder by reading candle.exe's help text,
 * and save or load it through ProjectConfig.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security;
using System.Text;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using Core2;
using QuanoTec.Util.Com;

namespace QuanoTec.AppTools
{
    /// <summary>
    /// Holds only static members; the three name lists are public mutable fields, so a change to
    /// them affects every later export in the same process.
    /// </summary>
    public class ExportSetupTool
    {
        #region 发布安装程序

        /// <summary>
        /// Matched by prefix in IsQuanoTecLink to drop these names from online-client releases.
        /// </summary>
        public static List<String> QuanoTecLinkList = new List<string>
        {
            "DuiLibDemo.exe",
            "QuanoTecLua.exe",
            "DirectUIDemo.exe",
            "QCefCrossBrowser.exe",
            "QCefCrossBrowserTest.exe",
            "QuanoTecCSharpLogTest.exe",
            "QuanoTecCSharpLuaRun.exe",
            "QuanoTecCSharpPdfTest.exe",
            "QuanoTecCSharpWebBrowserCtrlTest.exe",
            "QuanoTecCSharpWebBrowserCtrlTest1.exe",
            "QuanoTecCSharpWordRun.exe",
            "QuanoTecCSharpWordRun_bak.exe",
            "QuanoTecNodeJs.exe",
            "QuanoTecPython.exe",
            "QuanoTecWathcherSvr.exe"
        };

        /// <summary>
        /// Exact, case-sensitive file names that ExecExportSetup leaves out of the root-folder copy
        /// when the export config has HasCefRunTime set to false.
        /// </summary>
        public static List<String> ChomeCefFileList = new List<String>
        {
            "chrome_elf.dll",
            "CefSharp.BrowserSubprocess.Core.dll",
            "CefSharp.BrowserSubprocess.exe",
            "CefSharp.Core.dll",
            "CefSharp.Core.Runtime.dll",
            "CefSharp.dll",
            "CefSharp.WinForms.dll",
            "libcef.dll",
            "libGLESv2.dll",
            "icudtl.dat",
            "d3dcompiler_47.dll",
            "libEGL.dll",
            "snapshot_blob.bin",
            "v8_context_snapshot.bin",
            "vk_swiftshader.dll"
        };

        /// <summary>
        /// Compared with each root file's name after its extension and two optional suffixes are
        /// stripped; a matching file is kept only if it equals azef for a stand-alone export, or
        /// azee for any other export type, so the other listed programs are dropped.
        /// </summary>
        public static List<String> QuanoTecExeList = new List<string>
        {
            ResourceKeys.azki(),
            ResourceKeys.azkj(),
            ResourceKeys.azkk(),
            ResourceKeys.azkl(),
            ResourceKeys.azkm(),
            ResourceKeys.azkn(),
            ResourceKeys.azko(),
            ResourceKeys.azkp(),
            ResourceKeys.azkq(),
            ResourceKeys.azee(),
            ResourceKeys.azkr(),
            ResourceKeys.azef(),
            ResourceKeys.azks(),
            ResourceKeys.azkt()
        };

        /// <summary>
        /// Serves both as the length bound in GetName, where names of 70 or more characters are
        /// shortened to 69, and as the progress value of the first log call in
        /// PrvWriteWxsFileAndMakeMsi.
        /// </summary>
        private const int ConstWxsSourceSearchline = 70;

        /// <summary>
        /// wix bin路径
        /// </summary>
        public const string WixBinPathName = "wix bin路径";

        /// <summary>
        /// 默认wix bin路径
        /// </summary>
        public const string WixBinPathDir = @"C:\Program Files (x86)\WiX Toolset v3.14\bin";

        /// <summary>
        /// 执行发布安装程序
        /// </summary>
        private static bool PrvWriteWxsFileAndMakeMsi(
            string cultureTag,
            ExportSetupConfig exportConfig,
            DelLogWriter log,
            Sys.Model.SysGlobal curGlobal,
            StringBuilder sbrMsg)
        {
            // Progress values passed to log run from 70 to 100 in this method, continuing the
            // scale ExecExportSetup used before calling it.
            log.Invoke(LogType.SystemInformation, "生成安装文件 wxs ", ConstWxsSourceSearchline);

            // ExportPath was set by ExecExportSetup to the filled export folder; the .wxs,
            // .wixobj, .msi and command log are all written there under appName.
            var exportPath = exportConfig.ExportPath;
            var appName = ResourceKeys.azed();
            // Removes any .wixobj, .wixpdb and .msi from an earlier run, so the File.Exists checks
            // in PrvExecWixToolByLight only see files produced by this run.
            PrvWriteErrorMsg(exportPath, appName);
            var company = exportConfig.Manufacturer;
            var productNameVersion = exportConfig.Title;
            var runVersionCode = exportConfig.RunVersionCode;
            var websiteUrl = exportConfig.WebsiteUrl;
            // The export type picks the program the installer names: azef for stand-alone, azee
            // otherwise, which is the same QuanoTecExeList entry ExecExportSetup kept in the
            // folder.
            var isStandalone = exportConfig.ExportType == ExportSetupType.StandAlone;
            var pro4Local = isStandalone ? ResourceKeys.azef() : ResourceKeys.azee();
            log.Invoke(LogType.SystemInformation, "生成安装文件 wxs ", 72);
            WriteWixSource(exportPath, appName, company, productNameVersion, runVersionCode, pro4Local, websiteUrl,
                isStandalone);

            log.Invoke(LogType.SystemInformation, "执行 wix light 生成 msi", 75);
            var WixToolPath = exportConfig.WixToolPath;
            // The command log starts with a header line; PrvExecWixToolByLight appends the candle
            // and light command lines to it, and it is written to disk on both branches below.
            var sbrCmdOutput = PrvWriteMsiOutStringBuilder();
            var msiFullName = "";
            // On success msiFullName holds exportPath combined with appName.msi, the file light
            // produced.
            if (PrvExecWixToolByLight(WixToolPath, appName, exportPath, log, ref msiFullName, sbrCmdOutput, sbrMsg))
            {
                // 执行 wixobj 生成 msi 成功
                PrvWriteMsiOutFile(exportPath, appName, sbrCmdOutput);
                log.Invoke(LogType.SystemInformation, "拷贝到程序下载目录", 96);
                // Name was set from curGlobal by ExecExportSetup just before this call; the .msi
                // is moved, not copied, into the output folder that ExecExportSetup created.
                var outMsiFullName = Path.Combine(exportConfig.ExportOutputPath, exportConfig.Name + ".msi");
                File.Move(msiFullName, outMsiFullName);
                log.Invoke(LogType.SystemInformation, "执行发布安装程序完毕", 100);
                sbrMsg.Append("生成安装成功!");
                return true;
            }
            else
            {
                PrvWriteMsiOutFile(exportPath, appName, sbrCmdOutput);
                sbrMsg.Append("生成安装包失败错误!");
                return false;
            }
        }

        /// <summary>
        /// 写入打开安装包输出文件
        /// </summary>
        private static StringBuilder PrvWriteMsiOutStringBuilder()
        {
            var sbrCmdOutput = new StringBuilder();
            sbrCmdOutput.AppendLine("发布安装包执行");
            return sbrCmdOutput;
        }

        /// <summary>
        /// 写入发布安装包输出文件
        /// </summary>
        private static void PrvWriteMsiOutFile(string exportPath, string appName, StringBuilder sbrCmdOutput)
        {
            // 写入 发布安装包执行过程输出
            sbrCmdOutput.AppendLine("\r\n\r\n\r\n");
            // The log file sits beside the .wxs in the export folder, named appName plus azeo.
            File.WriteAllText(Path.Combine(exportPath, appName + ResourceKeys.azeo()), sbrCmdOutput.ToString(),
                Encoding.ASCII);
        }

        /// <summary>
        /// 生成安装文件 wxs
        /// </summary>
        internal static void WriteWixSource(
            string exportPath,
            string appName,
            string company,
            string productNameVersion,
            string runVersionCode,
            string pro4Local,
            string websiteUrl,
            bool isStandalone)
        {
            // exeIdName is pro4Local with every occurrence of aige removed; it goes into
            // identifiers, while pro4Local itself is used where the full name is needed.
            var exeIdName = pro4Local.Replace(ResourceKeys.aige(), "");
            // Only the company and product strings are escaped; SecurityElement.Escape turns
            // characters such as < and & into XML entities so they cannot break the generated
            // markup.
            company = SecurityElement.Escape(company);
            productNameVersion = SecurityElement.Escape(productNameVersion);
            var sbrWxsContent = new StringBuilder();
            // The XML declaration ends in an explicit CRLF; every later fragment uses AppendLine,
            // which adds Environment.NewLine.
            sbrWxsContent.Append("<?xml version='1.0' encoding='UTF-8'?>\r\n");
            sbrWxsContent.AppendLine(ResourceKeys.azeq()
                                     + productNameVersion
                                     + ResourceKeys.azer()
                                     + runVersionCode
                                     + ResourceKeys.azes()
                                     + company
                                     + ResourceKeys.azet());
            sbrWxsContent.AppendLine(ResourceKeys.azeu());
            sbrWxsContent.AppendLine(ResourceKeys.azev() + productNameVersion + ResourceKeys.azew());
            sbrWxsContent.AppendLine(ResourceKeys.azex());
            sbrWxsContent.AppendLine(ResourceKeys.azey());
            sbrWxsContent.AppendLine(ResourceKeys.azez() + exeIdName + ResourceKeys.azfa());

            // The recursive walk fills separate builders that are spliced in at fixed places
            // below: nested directory elements go straight into sbrWxsContent, root-level file
            // entries into sbrRootFileContent, subfolder components into sbrComponentContent and
            // their references into sbrComponentRefContent; sbrGuid records every generated name
            // to catch repeats.
            var sbrComponentRefContent = new StringBuilder();
            var sbrComponentContent = new StringBuilder();
            var sbrRootFileContent = new StringBuilder();
            var sbrGuid = new List<String>();
            // The walk starts at depth 0 with an empty name path; the directoryCompName argument
            // is aihr for stand-alone exports and aqsp otherwise.
            WriteDirectoryAndComponent(sbrWxsContent, sbrComponentRefContent, sbrComponentContent, sbrRootFileContent,
                sbrGuid, exportPath, isStandalone ? ResourceKeys.aihr() : ResourceKeys.aqsp(), new string[0], 0);

            sbrWxsContent.AppendLine(ResourceKeys.azfb());
            sbrWxsContent.AppendLine(ResourceKeys.azfc() + company + ResourceKeys.azfd());
            sbrWxsContent.AppendLine(ResourceKeys.azfe());
            sbrWxsContent.AppendLine(ResourceKeys.azff());
            sbrWxsContent.AppendLine(ResourceKeys.azfg());
            sbrWxsContent.AppendLine(ResourceKeys.azfh());
            // Root files are placed between the azfh and azfi fragments and the subfolder
            // components after azfi, so the two kinds end up in separate blocks of the source.
            sbrWxsContent.Append(sbrRootFileContent);
            sbrWxsContent.AppendLine(ResourceKeys.azfi());
            sbrWxsContent.Append(sbrComponentContent);
            sbrWxsContent.AppendLine(ResourceKeys.azfj() + exeIdName + ResourceKeys.azfk());
            sbrWxsContent.Append(sbrComponentRefContent);
            sbrWxsContent.AppendLine(ResourceKeys.azfl());
            sbrWxsContent.AppendLine(ResourceKeys.azfm() + productNameVersion + ResourceKeys.azfn() + pro4Local +
                                     ResourceKeys.azfo() + productNameVersion + ResourceKeys.azfp() + pro4Local +
                                     ResourceKeys.azfq() + pro4Local + ResourceKeys.azfr());
            // The website fragment is written only when a URL was given; RunDefaultExport passes
            // an empty string, so it is left out there.
            if (!string.IsNullOrEmpty(websiteUrl))
            {
                sbrWxsContent.AppendLine(ResourceKeys.azfs() + websiteUrl + ResourceKeys.azft());
            }

            sbrWxsContent.AppendLine(ResourceKeys.azfu() + productNameVersion + ResourceKeys.azfv() + exeIdName +
                                     ResourceKeys.azfw());
            sbrWxsContent.AppendLine(ResourceKeys.azfx() + productNameVersion + ResourceKeys.azfy() + pro4Local +
                                     ResourceKeys.azfz() + pro4Local + ResourceKeys.azga() + exeIdName +
                                     ResourceKeys.azgb());
            sbrWxsContent.AppendLine(ResourceKeys.azgc());
            sbrWxsContent.AppendLine(ResourceKeys.azgd());

            // UTF8Encoding(false) writes no byte order mark, so the file begins directly with the
            // XML declaration.
            File.WriteAllText(Path.Combine(exportPath, appName + ResourceKeys.azge()), sbrWxsContent.ToString(),
                new UTF8Encoding(false));
        }


        private static void WriteDirectoryAndComponent(
            StringBuilder wxsContent,
            StringBuilder sbrComponentRefContent,
            StringBuilder sbrComponentContent,
            StringBuilder sbrRootFileContent,
            List<String> guidList,
            string directory,
            string directoryCompName,
            string[] compName,
            int depth)
        {
            // Each folder, and below each file, gets an identifier from GetName over its path
            // segments; the root's empty path yields GetName's fixed fallback name.
            var dirCompName = GetName(compName);
            // Because GetName shortens long names and drops separators, two different paths can
            // map to the same string; a repeat is replaced by 其它组件 plus SNO.NEW before it is
            // recorded in guidList.
            if (guidList.Contains(dirCompName))
            {
                dirCompName = "其它组件" + SNO.NEW;
            }

            guidList.Add(dirCompName);
            // dirCompNameID names the directory element and dirCompGUID the component; both share
            // one suffix, so the reference written later points back to this component.
            var dirCompNameID = "comp" + dirCompName;
            var dirCompGUID = "xgcomp" + dirCompName;
            var files = Directory.GetFiles(directory);
            var strGuid = ResourceKeys.azgf();
            // check depth > 0 是为了把最上层的文件放到默认目录/bin目录
            if (depth > 0)
            {
                // Only subfolders (depth > 0) open a component here; the root's files are emitted
                // without one.
                sbrComponentContent.AppendLine(ResourceKeys.azgg() + dirCompNameID + ResourceKeys.aysi());
                // A folder with no files gets strGuid inside its component fragment; a folder with
                // files leaves it empty there and attaches strGuid to its first file instead
                // (fileIndex 0).
                var file = files.Length > 0 ? "" : strGuid;
                sbrComponentContent.AppendLine(ResourceKeys.azgh() + dirCompGUID + ResourceKeys.azgi() +
                                               Guid.NewGuid().ToString() + ResourceKeys.azgj() + file +
                                               ResourceKeys.azgk());
            }

            var fileIndex = 0;
            foreach (var filePath in files)
            {
                var fileName = new FileInfo(filePath).Name;
                var fileCompNames = new List<String>();
                fileCompNames.AddRange(compName);
                fileCompNames.Add(fileName);
                // fileCompName is the file's path relative to the export folder, the folder
                // segments plus the file name joined by ajsh; candle runs with the export folder
                // as its working directory.
                var fileCompName = string.Join(ResourceKeys.ajsh(), fileCompNames.ToArray());
                // The file identifier comes from that whole relative path, so equal file names in
                // different folders normally get different identifiers.
                var fileName2 = GetName(fileCompName);
                if (guidList.Contains(fileName2))
                {
                    fileName2 = "其它组件" + SNO.NEW;
                }

                guidList.Add(fileName2);
                var fileTarget = fileIndex > 0 ? "" : strGuid;
                var content2 = ResourceKeys.azgl() + fileName2 + ResourceKeys.azgm() + fileCompName +
                               ResourceKeys.azgj() + fileTarget + ResourceKeys.ajtv();
                // Root-level files go to sbrRootFileContent and deeper files into the component of
                // their own folder.
                if (depth > 0)
                {
                    sbrComponentContent.AppendLine(content2);
                }
                else
                {
                    sbrRootFileContent.AppendLine(content2);
                }

                fileIndex += 1;
            }

            if (depth > 0)
            {
                // Closes the component opened above, after all of this folder's files.
                sbrComponentContent.AppendLine(ResourceKeys.azgn());
                sbrComponentContent.AppendLine(ResourceKeys.azgo());
            }

            if (depth > 0)
            {
                // Each subfolder component gets one reference line, collected for the block
                // WriteWixSource writes after azfj.
                sbrComponentRefContent.AppendLine(ResourceKeys.azgp() + dirCompGUID + ResourceKeys.azft());
            }

            // compName is empty only at the root, where the azgq fallback is never written because
            // the next block needs depth > 0.
            var dirName = compName.Length != 0 ? compName[compName.Length - 1] : ResourceKeys.azgq();
            if (depth > 0)
            {
                // The directory element is opened before the recursion below and closed with azgu
                // after it, so child folders nest inside their parent's element.
                wxsContent.AppendLine(ResourceKeys.azgr() + dirCompNameID + ResourceKeys.azgs() + dirName +
                                      ResourceKeys.aysi());
            }

            // Children are visited in the order Directory.GetDirectories returns them; each call
            // gets a copy of the name path extended by the child's name, and depth + 1.
            foreach (var childDir in Directory.GetDirectories(directory))
            {
                var childDirInfo = new DirectoryInfo(childDir);
                // Only top-level folders named exactly wwwroot or ending with quanotecPro4local
                // are skipped; folders with those names deeper down are included.
                if (depth == 0 && (childDirInfo.Name == "wwwroot" ||
                                   childDirInfo.Name.EndsWith("quanotecPro4local")))
                {
                    continue;
                }

                var childDirNames = new List<String>();
                childDirNames.AddRange(compName);
                childDirNames.Add(childDirInfo.Name);
                WriteDirectoryAndComponent(wxsContent, sbrComponentRefContent, sbrComponentContent, sbrRootFileContent,
                    guidList, childDir, directoryCompName, childDirNames.ToArray(),
                    depth + 1);
            }

            // end dir
            if (depth > 0)
            {
                wxsContent.AppendLine(ResourceKeys.azgu());
            }
        }

        /// <summary>
        /// sno转换
        /// </summary>
        private static string GetName(String sno)
        {
            var newSno = "";
            // Removes ajsh, spaces, aige and ajsf from the input, maps each remaining character
            // through GetChart, then bounds the length using ConstWxsSourceSearchline.
            var tmpStr = sno.Replace(ResourceKeys.ajsh(), "").Replace(" ", "").Replace(ResourceKeys.aige(), "").Replace(
                ResourceKeys.ajsf(), "");
            for (var i = 0; i < tmpStr.Length; i++)
            {
                newSno += GetChart(tmpStr[i]);
            }

            // Results of up to 69 characters are returned unchanged.
            if (newSno.Length < ConstWxsSourceSearchline)
            {
                return newSno;
            }

            // Longer results keep the characters at even indexes first. Example: 100 characters
            // give 50 from indexes 0, 2, …, 98; cou is 69 - 50 = 19, so odd indexes 1, 3, …, 37
            // are appended, for 69 in total. From 200 characters the even half has 100 and is cut
            // to its first 69.
            var newSno1 = "";
            for (var i = 0; i < newSno.Length; i += 2)
            {
                newSno1 += newSno[i];
            }

            if (newSno1.Length > (ConstWxsSourceSearchline - 1))
            {
                return newSno1.Substring(0, ConstWxsSourceSearchline - 1);
            }

            var cou = (ConstWxsSourceSearchline - 1) - newSno1.Length;
            // The loop stops when cou is used up or j passes the end; it adds at most cou
            // characters, so the result never exceeds 69.
            for (int i = cou, j = 1; i > 0 && j < newSno.Length; i--, j += 2)
            {
                newSno1 += newSno[j];
            }

            return newSno1;
        }

        /// <summary>
        /// 简单转换
        /// </summary>
        private static string GetChart(char c)
        {
            // An ASCII digit is shifted by 65 from its character code: '0' (48) becomes 'q' (113)
            // and '9' (57) becomes 'z' (122), so digits turn into lowercase letters.
            if (Char.IsDigit(c))
            {
                var xc = (char)(65 + c);
                return xc + "";
            }

            // Characters that ValidUtil.IsPureLetter accepts are kept as they are.
            if (ValidUtil.IsPureLetter(c + ""))
            {
                return c + "";
            }

            // Anything else is encoded as UTF-8; each byte is written as unpadded uppercase hex,
            // and each hex digit goes through GetChart again, so digits become q–z. Example: '中'
            // is E4 B8 AD, giving "EuByAD" when A–F pass IsPureLetter.
            var data = Encoding.UTF8.GetBytes(c + "");
            var ret = "";
            foreach (var b in data)
            {
                String s = String.Format("{0:X}", b).Trim();
                for (int i = 0; i < s.Length; i++)
                {
                    char xc = s[i];
                    ret += GetChart(xc);
                }
            }

            return ret;
        }

        /// <summary>
        /// 目录，组件名称
        /// </summary>
        private static string GetName(String[] name)
        {
            // An empty segment list, which means the root folder, gets the fixed name WebSites
            // without passing through GetChart.
            if (name.Length == 0)
            {
                return "WebSites"; // 目录名称不可为空
            }

            var xx = new List<String>();
            xx.AddRange(name);
            // Segments are joined with no separator before conversion, so a/bc and ab/c give the
            // same name; the repeat check in WriteDirectoryAndComponent handles that.
            return GetName(string.Join("", xx.ToArray()));
        }

        private static void PrvWriteErrorMsg(string exportPath, string appName)
        {
            // Deletes the candle and light outputs of a previous run under appName in exportPath;
            // each file is removed only if present, so an already clean folder is not an error.
            var msiObjFullName = Path.Combine(exportPath, appName + ".wixobj");
            if (File.Exists(msiObjFullName))
            {
                File.Delete(msiObjFullName);
            }

            var wixPdbFullName = Path.Combine(exportPath, appName + ".wixpdb");
            if (File.Exists(wixPdbFullName))
            {
                File.Delete(wixPdbFullName);
            }

            var releaseMsiFullName = Path.Combine(exportPath, appName + ".msi");
            if (File.Exists(releaseMsiFullName))
            {
                File.Delete(releaseMsiFullName);
            }
        }


        /// <summary>
        /// exec wix candle
        /// </summary>
        private static bool PrvExecWixToolByLight(string wixToolPath, string appName, string exportPath, DelLogWriter log,
            ref string msiFullName, StringBuilder sbrCmdOutput, StringBuilder sbrMsg)
        {
            // Runs candle on appName.wxs, then light on appName.wixobj, both with exportPath as
            // working directory; each step counts as successful when its output file exists, and
            // the exit codes are only reported.
            var strList = new ZmStringList();

            // 执行 wix candle 生成语法树文件
            var exeFullName = "\"" + Path.Combine(wixToolPath, "candle.exe") + "\"";
            var arguments = appName + ".wxs";
            sbrCmdOutput.AppendLine(exeFullName + " " + arguments);
            log.Invoke(LogType.SystemInformation, "执行 wix candle 生成 wixObj", 76);
            var exitCode = execProcess(exeFullName, arguments, exportPath, strList);
            // The tool's captured standard output goes into sbrMsg; sbrCmdOutput only records the
            // command lines.
            sbrMsg.AppendLine(strList.Join(Environment.NewLine));

            // 执行 wix light 生成 msi
            exeFullName = "\"" + Path.Combine(wixToolPath, "light.exe") + "\"";
            arguments = appName + ".wixobj";
            sbrCmdOutput.AppendLine(exeFullName + " " + arguments);
            // This check relies on PrvWriteErrorMsg having deleted any old .wixobj; light is not
            // started when candle left no .wixobj.
            if (!File.Exists(Path.Combine(exportPath, appName + ".wixobj")))
            {
                sbrMsg.AppendLine("生成语法树文件文件失败 wixObj:" + exitCode);
                log.Invoke(LogType.SystemInformation, "生成语法树文件文件失败 wixObj:" + exitCode, 78);
                return false;
            }
            else
            {
                sbrMsg.AppendLine("生成语法树文件文件成功 wixObj:" + exitCode);
                log.Invoke(LogType.SystemInformation, "生成语法树文件文件成功 wixObj:" + exitCode, 78);
            }
            // A fresh list keeps light's output separate from candle's.
            strList = new ZmStringList();
            log.Invoke(LogType.SystemInformation, "执行 wix light 生成 msi", 80);
            exitCode = execProcess(exeFullName, arguments, exportPath, strList);
            sbrMsg.AppendLine(strList.Join(Environment.NewLine));
            // msiFullName is assigned before the check, so the caller's variable holds the
            // expected path even when false is returned.
            msiFullName = Path.Combine(exportPath, appName + ".msi");
            if (!File.Exists(msiFullName))
            {
                sbrMsg.AppendLine("生成 msi 安装包失败:" + exitCode);
                log.Invoke(LogType.SystemInformation, "生成 msi 安装包失败:" + exitCode, 95);
                return false;
            }
            else
            {
                sbrMsg.AppendLine("生成 msi 安装包成功:" + exitCode);
                log.Invoke(LogType.SystemInformation, "生成 msi 安装包成功:" + exitCode, 95);
                // 安装包文件 msi 生成完毕
                sbrMsg.AppendLine("安装包文件 msi 生成完毕:" + msiFullName);
                return true;
            }
        }

        /// <summary>
        /// exec wix candle
        /// </summary>
        public static void WixCandle()
        {
            // Runs candle.exe from the default WiX install folder on a fixed input in a fixed
            // folder, collecting the exit code and output into a local builder.
            var strList = new ZmStringList();
            var exeFullName = @"C:\Program Files (x86)\WiX Toolset v3.14\bin\candle.exe";
            var exportPath = @"F:\QuanoTecCSharpRun\branche\trunk\QuanoTecStandAlone4x8\bin\x64\Release\Quanotec";
            var inputFileName = ResourceKeys.azhk();
            var exitCode = execProcess(exeFullName, inputFileName, exportPath, strList);
            var sbrMsg = new StringBuilder();
            sbrMsg.AppendLine(ResourceKeys.azhm() + exitCode);
            sbrMsg.AppendLine(strList.Join(Environment.NewLine));
        }

        /// <summary>
        /// exec wix light
        /// </summary>
        public static void WixLight()
        {
            // Same as WixCandle but runs light.exe on its own fixed input.
            var strList = new ZmStringList();
            var exeFullName = @"C:\Program Files (x86)\WiX Toolset v3.14\bin\light.exe";
            var exportPath = @"F:\QuanoTecCSharpRun\branche\trunk\QuanoTecStandAlone4x8\bin\x64\Release\Quanotec";
            var inputFileName = ResourceKeys.azho();
            var exitCode = execProcess(exeFullName, inputFileName, exportPath, strList);
            var sbrMsg = new StringBuilder();
            sbrMsg.AppendLine(ResourceKeys.azhm() + exitCode);
            sbrMsg.AppendLine(strList.Join(Environment.NewLine));
        }

        /// <summary>
        /// exec Process
        /// </summary>
        public static int execProcess(string cmd, string arguments, String workingDirectory, ZmStringList outStrList)
        {
            // UseShellExecute must be false for output redirection to work; standard input is
            // redirected too, but nothing is written to it.
            var startInfo = new System.Diagnostics.ProcessStartInfo(cmd, arguments)
            {
                CreateNoWindow = true,
                WorkingDirectory = workingDirectory,
                RedirectStandardOutput = true,
                RedirectStandardInput = true,
                UseShellExecute = false
            };
            var process = System.Diagnostics.Process.Start(startInfo);
            var reader = process.StandardOutput;
            // Standard output is read to its end before WaitForExit, because waiting first could
            // block if the child filled the pipe buffer; standard error is not redirected and so
            // not captured.
            while (!reader.EndOfStream)
            {
                var line = reader.ReadLine();
                outStrList.Add(line);
            }

            // The exit code is read after WaitForExit, since it is only available once the process
            // has ended.
            process.WaitForExit();
            var exitCode = process.ExitCode;
            process.Close();
            reader.Close();
            return exitCode;
        }

        /// <summary>
        /// 执行发布安装程序
        /// </summary>
        /// <param name="cultureTag">国际化标记</param>
        /// <param name="exportConfig">发布配置</param>
        /// <param name="log">log</param>
        /// <param name="curGlobal">curGlobal</param>
        /// <param name="sbrMsg">CMD 结果</param>
        /// <returns>成功:True或失败:False</returns>
        public static bool ExecExportSetup(
            string cultureTag,
            ExportSetupConfig exportConfig,
            DelLogWriter log,
            Sys.Model.SysGlobal curGlobal,
            StringBuilder sbrMsg)
        {
            // 发布到目录
            var exportPath1 = Path.Combine(Sys.Global.AppEnvironment.AppDomainPath, ResourceKeys.azhp(),
                Sys.Global.AppEnvironment.CurProjectId.ToString());
            // ExportDateTime is formatted with allb into the folder name, followed by the export
            // and package types separated by ajsf; an existing folder of the same name is deleted
            // with all its contents.
            exportConfig.ExportDateTime = DateTime.Now;
            var PathSeg = exportConfig.ExportDateTime.ToString(ResourceKeys.allb()) + ResourceKeys.ajsf() +
                          exportConfig.ExportType + ResourceKeys.ajsf() +
                          exportConfig.PackageType;
            var exportPath = Path.Combine(exportPath1, PathSeg);
            if (Directory.Exists(exportPath))
            {
                Directory.Delete(exportPath, true);
            }

            Directory.CreateDirectory(exportPath);
            exportConfig.ExportPath = exportPath;
            // ExportOutputPath is built by string concatenation, not Path.Combine, so any
            // separator must come from azhq itself.
            exportConfig.ExportOutputPath = exportPath + ResourceKeys.azhq();

            log.Invoke(LogType.SystemInformation, "开始根目录文件复制", 10);
            // 根目录文件复制
            var sourcePath = Sys.Global.AppEnvironment.AppDomainPath;
            // Only files directly in the application folder are handled here; subfolders are
            // handled by the loop further down.
            var fileNames = Directory.GetFiles(sourcePath);
            foreach (var copyFileName in fileNames)
            {
                var fileInfo = new FileInfo(copyFileName);
                var fileEx = fileInfo.Extension.ToLower();
                if (!exportConfig.HasCefRunTime && ChomeCefFileList.Contains(fileInfo.Name))
                {
                    continue;
                }

                // Files with any of four extensions, or whose name starts with azht, are never
                // copied; fileEx is lowercased, so the extension test ignores case.
                if (fileEx == ResourceKeys.azeo() ||
                    fileEx == ResourceKeys.azhs() ||
                    fileEx == ResourceKeys.auns() ||
                    fileEx == ResourceKeys.avne() ||
                    fileInfo.Name.StartsWith(ResourceKeys.azht()))
                {
                    continue;
                }

                // 去掉输出名称中的扩展名和后缀后，和声明的可执行程序比较是否一致
                var fsName = fileInfo.Name.Substring(0, fileInfo.Name.Length - fileEx.Length);
                // After the extension, azhu and then azhv are each stripped once if present, in
                // that order, before the name is compared with the lists.
                if (fsName.EndsWith(ResourceKeys.azhu()))
                {
                    fsName = fsName.Substring(0, fsName.Length - ResourceKeys.azhu().Length);
                }

                if (fsName.EndsWith(ResourceKeys.azhv()))
                {
                    fsName = fsName.Substring(0, fsName.Length - ResourceKeys.azhv().Length);
                }

                // A program from QuanoTecExeList is copied only when it matches the export type:
                // azef for stand-alone, azee for any other type.
                if (QuanoTecExeList.Contains(fsName))
                {
                    if (exportConfig.ExportType == ExportSetupType.StandAlone)
                    {
                        if (fsName != ResourceKeys.azef())
                        {
                            continue;
                        }
                    }
                    else
                    {
                        if (fsName != ResourceKeys.azee())
                        {
                            continue;
                        }
                    }
                }
                else if (exportConfig.ExportType == ExportSetupType.OnLineClient)
                {
                    // For online clients, names starting with one of these prefixes or with an
                    // QuanoTecLinkList entry are dropped, except a name equal to azhw.
                    if (fsName != ResourceKeys.azhw() && (
                            fsName.StartsWith(ResourceKeys.azhx()) ||
                            fsName.StartsWith(ResourceKeys.azhy()) ||
                            fsName.StartsWith(ResourceKeys.azhz()) ||
                            fsName.StartsWith(ResourceKeys.azia()) ||
                            IsQuanoTecLink(fsName)
                        ))
                    {
                        continue;
                    }
                }

                // CopyTo without overwrite would throw on an existing target, which cannot occur
                // here because the export folder was just recreated empty.
                fileInfo.CopyTo(Path.Combine(exportPath, fileInfo.Name));
            }

            // isX64 is aihr on an x64 deployment and aqxr otherwise; it is one of the child names
            // the auzh predicate below accepts.
            var isX64 = Sys.Global.AppEnvironment.IsDeployX64()
                ? ResourceKeys.aihr()
                : ResourceKeys.aqxr();
            log.Invoke(LogType.SystemInformation, "开始子目录文件复制 ", 30);
            log.Invoke(LogType.SystemInformation, "开始子目录文件复制 三方DLL类库", 30);
            var dirNames = Directory.GetDirectories(sourcePath);
            // Only named subfolders are copied: aqxq for every export type, and aqwf and auzh in
            // addition for stand-alone exports; any other folder is left out.
            foreach (var dirName in dirNames)
            {
                var dir = new DirectoryInfo(dirName);
                var dirNameX = dir.Name;
                // 三方DLL类库
                if (dirNameX == ResourceKeys.aqxq())
                {
                    Utility.CopyDirectory(dirName, Path.Combine(exportPath, dirNameX), sbrMsg, false, null, null);
                }
                else if (exportConfig.ExportType == ExportSetupType.StandAlone)
                {
                    if (dirNameX == ResourceKeys.aqwf())
                    {
                        Utility.CopyDirectory(dirName, Path.Combine(exportPath, dirNameX), sbrMsg, false, null, null);
                    }
                    else if (dirNameX == ResourceKeys.auzh())
                    {
                        Utility.CopyOrMoveDirectory(dirName, Path.Combine(exportPath, dirNameX), sbrMsg, false, true,
                            null, null,
                            (parentPath, childName) => {
                                // The predicate answers true only for child names equal to isX64,
                                // alvf, alvg or aqvu, and false for every other child.
                                if (childName == isX64 || childName == ResourceKeys.alvf() ||
                                    childName == ResourceKeys.alvg() ||
                                    childName == ResourceKeys.aqvu())
                                {
                                    return true;
                                }
                                return false;
                            });
                    }
                }
            }

            log.Invoke(LogType.SystemInformation, "生成 bat 执行程序 并 生成到目录", 50);
            log.Invoke(LogType.SystemInformation, "生成 bat 执行程序 完毕", 50);
            // 单机版 Server 下面需要
            if (exportConfig.ExportType == ExportSetupType.StandAlone &&
                Path.Combine(sourcePath, ResourceKeys.aqwf()) != Sys.Global.AppEnvironment.WwwrootPath)
            {
                var dstWWWroot = Path.Combine(exportPath, ResourceKeys.aqwf());
                Utility.CopyDirectory(Sys.Global.AppEnvironment.WwwrootPath, dstWWWroot, sbrMsg, false, null, null);
            }

            if (exportConfig.ExportType == ExportSetupType.StandAlone)
            {
                var WebProject = Sys.Global.AppEnvironment.ProjectPath;
                // For stand-alone exports aqsp is recreated empty, then receives the default store
                // file if the project has one, and the project content below FirstSpace,
                // ProductSpace and Name.
                var S3path = Path.Combine(exportPath, ResourceKeys.aqsp());
                if (Directory.Exists(S3path))
                {
                    Directory.Delete(S3path, true);
                }

                Directory.CreateDirectory(S3path);
                var defaultStoreName = ResourceKeys.aqsr();
                var outXmlFileFullName = Path.Combine(WebProject, defaultStoreName);
                if (File.Exists(outXmlFileFullName))
                {
                    File.Copy(outXmlFileFullName, Path.Combine(S3path, defaultStoreName), true);
                }

                var pSnoDir = Path.Combine(S3path, Sys.Global.AppEnvironment.CurProject.FirstSpace,
                    Sys.Global.AppEnvironment.CurProject.ProductSpace,
                    Sys.Global.AppEnvironment.CurProject.Name);
                // Static, store, font, custom JS and custom CSS folders are copied in turn, with
                // progress values 70 to 95 passed on for logging.
                GenTemplates.CopyDirectoryWithLog(Sys.Global.AppEnvironment.GetStaticPath(), Path.Combine(pSnoDir, Sys.Global.AppEnvironment.StaticPathName), sbrMsg, log, Sys.Global.AppEnvironment.StaticPathName, 70);
                GenTemplates.CopyDirectoryWithLog(Sys.Global.AppEnvironment.GetStorePath(), Path.Combine(pSnoDir, Sys.Global.AppEnvironment.StorePathName), sbrMsg, log, Sys.Global.AppEnvironment.StorePathName, 80);
                GenTemplates.CopyDirectoryWithLog(Sys.Global.AppEnvironment.GetFontBasePath(), Path.Combine(pSnoDir, Sys.Global.AppEnvironment.CustomFontsName), sbrMsg, log, Sys.Global.AppEnvironment.CustomFontsName, 85);
                GenTemplates.CopyDirectoryWithLog(Sys.Global.AppEnvironment.GetCustomJsPath(), Path.Combine(pSnoDir, Sys.Global.AppEnvironment.CustomJsName), sbrMsg, log, Sys.Global.AppEnvironment.CustomJsName, 90);
                GenTemplates.CopyDirectoryWithLog(Sys.Global.AppEnvironment.GetCustomCssPath(), Path.Combine(pSnoDir, Sys.Global.AppEnvironment.CustomCssName), sbrMsg, log, Sys.Global.AppEnvironment.CustomCssName, 95);
                // Finally the files matching azis directly in CurProjectStaticStoreParentPath are
                // copied into pSnoDir, overwriting any of the same name.
                PrvCopyFilesInDir(Sys.Global.AppEnvironment.CurProjectStaticStoreParentPath, pSnoDir, sbrMsg, log, Sys.Global.AppEnvironment.CustomCssName, 95);
            }

            if (exportConfig.CustomLoadingImage)
            {
                // Each optional image replaces the file of a fixed name in the export folder;
                // File.Copy with overwrite true allows the replacement.
                File.Copy(exportConfig.LoadingImagePath, Path.Combine(exportPath, ResourceKeys.azif()), true);
            }

            if (exportConfig.CustomFormSmallPngImage)
            {
                File.Copy(exportConfig.FormSmallPngImagePath, Path.Combine(exportPath, ResourceKeys.azig()), true);
            }

            if (exportConfig.CustomAppIcoImage)
            {
                File.Copy(exportConfig.AppIcoImagePath, Path.Combine(exportPath, ResourceKeys.azih()), true);
            }

            // These fields are set here because later steps read them: Name names the zip or .msi
            // in the output folder, and Title becomes the product name in the .wxs.
            exportConfig.Title = curGlobal.ModuleCode;
            exportConfig.FullName = curGlobal.NamePackageDot;
            exportConfig.Name = curGlobal.Name;
            // 写入配置文件
            if (ExportSetupType.OnLineClient == exportConfig.ExportType)
            {
                // The online-client settings carry module code, package name, default time zone,
                // app theme, manufacturer, website and version, and are written as JSON to azip in
                // the export folder.
                var gCfg = new ZmHash
                {
                    { ResourceKeys.aywc(), curGlobal.ModuleCode },
                    { ResourceKeys.azii(), curGlobal.NamePackageDot }
                };
                // 获取默认时区
                var cTimeResultRun =
                    QuanoTec.WebStart.Controllers.ConfigTimeController.GetConfigTimeDefaultData(cultureTag,
                        false, sbrMsg);
                var cTimeSno = cTimeResultRun.GetStringValue(ResourceKeys.azij());
                gCfg.Add(ResourceKeys.azik(), cTimeSno);

                // app 主题默认
                var appTheme = "";
                Sys.Model.SysSetTheme sysSetTheme = null;
                var sysSetThemeDAL = new Sys.DAL.SysSetThemeDal();
                // When no theme record is found for curGlobal.AppStyle, the theme value stays an
                // empty string; sbrMsg is passed by ref so the lookup can add its own messages.
                if (sysSetThemeDAL.SelectBySNO(curGlobal.AppStyle, out sysSetTheme, ref sbrMsg))
                {
                    appTheme = sysSetTheme.ThemeDefault;
                }

                gCfg.Add(ResourceKeys.azil(), appTheme);

                gCfg.Add(ResourceKeys.azim(), exportConfig.Manufacturer);
                gCfg.Add(ResourceKeys.azin(), exportConfig.WebsiteUrl);
                gCfg.Add(ResourceKeys.azio(), exportConfig.RunVersionCode);
                var cfgJson = JsonHelper.HashToJson(gCfg);
                // Encoding.UTF8 writes a byte order mark, unlike the .wxs file, which uses
                // UTF8Encoding(false).
                File.WriteAllText(Path.Combine(exportPath, ResourceKeys.azip()), cfgJson, Encoding.UTF8);
            }

            log.Invoke(LogType.SystemInformation, "删除发布准备的文件", 60);
            // The output folder must exist before the .msi is moved into it or the zip is created
            // there.
            if (!Directory.Exists(exportConfig.ExportOutputPath))
            {
                Directory.CreateDirectory(exportConfig.ExportOutputPath);
            }

            // ThirdParty packages go through the WiX path, which returns its own result; every
            // other package type becomes a zip, and true is returned once CreateZip2 returns.
            if (exportConfig.PackageType == ExportSetupPackageType.ThirdParty)
            {
                return PrvWriteWxsFileAndMakeMsi(cultureTag, exportConfig, log, curGlobal, sbrMsg);
            }
            else
            {
                var exportZipFileName =
                    Path.Combine(exportConfig.ExportOutputPath, exportConfig.Name + ResourceKeys.ajsc());
                // An older zip with the same name is deleted first.
                if (File.Exists(exportZipFileName))
                {
                    File.Delete(exportZipFileName);
                }

                log.Invoke(LogType.SystemInformation, "压缩发布文件夹", 70);
                Tools.SoftInit.File2Zips.CreateZip2(exportZipFileName, exportConfig.ExportPath, sbrMsg);
                log.Invoke(LogType.SystemInformation, "执行发布完毕", 100);
                return true;
            }
        }

        /// <summary>
        /// 复制目录下匹配的文件
        /// </summary>
        private static void PrvCopyFilesInDir(string sourceDir, string dirToCreate, StringBuilder sbrMsg, DelLogWriter log, string name, int progress)
        {
            // Copies only files directly in sourceDir that match the azis pattern, overwriting
            // existing ones; subfolders are not visited.
            var srcFileNames = Directory.GetFiles(sourceDir, ResourceKeys.azis());
            foreach (var srcFileName in srcFileNames)
            {
                var srcFileInfo = new FileInfo(srcFileName);
                srcFileInfo.CopyTo(Path.Combine(dirToCreate, srcFileInfo.Name), true);
            }
        }

        /// <summary>
        /// 指定名称字符串，是一个有连接ZhuMa的文件字符串
        /// </summary>
        private static bool IsQuanoTecLink(string fileName)
        {
            // Returns true as soon as fileName begins with any list entry, compared
            // case-sensitively; no match gives false.
            foreach (var str1 in QuanoTecLinkList)
            {
                if (fileName.StartsWith(str1))
                {
                    return true;
                }
            }

            return false;
        }

        internal static void Initialize()
        {
        }

        internal static void RunDefaultExport()
        {
            // Writes a stand-alone .wxs from fixed ResourceKeys values into azit after clearing
            // old WiX outputs there; candle and light are not run.
            var exportPath = ResourceKeys.azit();
            var appName = ResourceKeys.azed();
            PrvWriteErrorMsg(exportPath, appName);
            var company = ResourceKeys.aziw();
            var productNameVersion = ResourceKeys.azix();
            var runVersionCode = ResourceKeys.aziv();
            var pro4Local = ResourceKeys.azef();
            WriteWixSource(exportPath, appName, company, productNameVersion, runVersionCode, pro4Local, "", true);
        }

        #endregion

        #region 工具

        // 检查 wix 工具路径是否有效
        public static bool CheckAndSaveToolPath(string wixToolsetBinPath, StringBuilder sbrMsg)
        {
            // The path is saved through ProjectConfig only after CheckToolPath accepts it; on
            // failure sbrMsg holds the reason and nothing is saved.
            if (!CheckToolPath(wixToolsetBinPath, sbrMsg))
            {
                return false;
            }

            return PrvSavePath(wixToolsetBinPath, sbrMsg);
        }

        private static bool PrvSavePath(string wixToolsetBinPath, StringBuilder sbrMsg)
        {
            // Returns true once SaveWixToolsetPath returns.
            ProjectConfig.SaveWixToolsetPath(wixToolsetBinPath);
            return true;
        }

        // 检查 wix 工具路径是否有效
        public static bool CheckToolPath(string wixToolsetBinPath, StringBuilder sbrMsg)
        {
            // 监测是否文件夹是否存在
            if (!Directory.Exists(wixToolsetBinPath))
            {
                sbrMsg.Append("指定的WIX工具目录不存在！");
                return false;
            }

            // 在指定目录是否有 candle.exe 文件存在
            var testFile = Path.Combine(wixToolsetBinPath, "candle.exe");
            // The presence of candle.exe is the only file test used to recognise a WiX bin folder.
            if (!File.Exists(testFile))
            {
                sbrMsg.Append("WIX工具目录下没有 candle.exe 文件！");
                return false;
            }

            var strList = new ZmStringList();
            // The path is wrapped in double quotes and run with -? to print its help text;
            // ZmUtil.execProcess is used here, not the local execProcess.
            var testEXE = '"' + testFile + '"';
            var testAGM = "-?";
            try
            {
                ZmUtil.execProcess(testEXE, testAGM, strList);
            }
            catch (Exception e)
            {
                // An exception is added to sbrMsg rather than rethrown; the captured text then
                // lacks the help options, so the method still returns false.
                sbrMsg.Append(e.Message);
            }

            var testMsg = strList.Join(" ");
            // The folder counts as valid only when the help text names all three options
            // -bindfiles, -reusecab and -pedantic; otherwise azje and the captured text are added
            // to explain the failure.
            if (testMsg.Contains("-bindfiles") && testMsg.Contains("-reusecab") && testMsg.Contains("-pedantic"))
            {
                return true;
            }

            sbrMsg.Append(ResourceKeys.azje());
            sbrMsg.Append(testMsg);

            return false;
        }

        /// <summary>
        /// 检查 wix 工具路径是否有效 并 返回 wix 工具路径
        /// </summary>
        /// <param name="wixToolPath">输出返回 wix 工具路径</param>
        /// <param name="sbrMsg">失败原因</param>
        /// <returns>返回true:成功，返回false:失败</returns>
        public static bool CheckAndGetToolPath(ref string wixToolPath, StringBuilder sbrMsg)
        {
            // Validates the saved path, or the azjf default when none is saved; wixToolPath
            // changes only on success, so on failure the caller's value stays as it was.
            var defaultWixToolPath = GetToolPathOrDefault();
            // 验证系统默认目录
            if (!CheckToolPath(defaultWixToolPath, sbrMsg))
            {
                return false;
            }

            wixToolPath = defaultWixToolPath;
            return true;
        }

        /// <summary>
        /// 工具路径或默认值
        /// </summary>
        public static string GetToolPathOrDefault()
        {
            // 检验 工具路径 自定义的默认目录
            var wixToolPath = ProjectConfig.LoadWixToolsetPath();
            // A null or empty saved value falls back to azjf.
            if (string.IsNullOrEmpty(wixToolPath))
            {
                wixToolPath = ResourceKeys.azjf();
            }

            return wixToolPath;
        }

        #endregion
    }
}
