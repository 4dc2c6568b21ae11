/*
 * Copies one script source file into the generated output, with optional device preprocessing and
 * an appended global assignment that depends on the script language. PrepareOutput must be called
 * first: it records the source file, derives the base name and splits the folder path into the
 * output root and the remaining path parts. InitializeWriter then reads the file, sets up the
 * writer and writes the content. When the file is saved, Vue and React targets also get a second
 * copy written under a web folder that mirrors the same path parts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys;
using QuanoTec.Sys.Model;
using QuanoTec.ZmTemplate;
using Newtonsoft.Json;
using QuanoTec.Util.Com;
using com.jalvanix.ixritec.appcom.common.util;
using com.jalvanix.ixritec.appcom.common.framework;
namespace DataAccess
{
    /// <summary>
    /// 写入端点配置文件
    /// </summary>
    internal class ScriptGenerator : CodeGeneration.OutputPathWriter
    {
        /// <summary>
        /// When true the source is copied without preprocessing and the template name is the fixed
        /// core script path.
        /// </summary>
        internal bool IsRaw;
        internal const string ScriptExtension = "js";
        /// <summary>
        /// 获取配置文件，名称由工具决定，请不要修改使用
        /// </summary>
        internal string GetTemplateName()
        {
            // The returned template name is the folder marker PrepareOutput uses to split the
            // source path.
            if (IsRaw)
            {
                return "js/zmuicore.js";
            }
            else
            {
                return Core2.ResourceKeys.avar();
            }
        }

        internal string GetContent()
        {
            return contentText;
        }
        internal void SetContent(string value)
        {
            contentText = value;
        }
        private string contentText;

        private void WriteContent()
        {
            // An empty or whitespace-only source writes nothing at all, including no trailing
            // assignment.
            if (!String.IsNullOrWhiteSpace(GetContent()))
            {
                //非 zmuicore.js 类型工程，用{}进行模板标记替换
                string content = GetContent();
                if (!IsRaw)
                {
                    // Non-raw content goes through the device preprocessor for the current script
                    // language before being written.
                    content = Core.PreCompiler.PreprocessForDevice(GetContent(), ScriptLanguage());
                }
                Writer().WriteString(content);

                // WeiXin and UniApp scripts get a global assignment naming FileBaseName; e.g.
                // source "setting.js" yields "const AppWebJson = setting;" or, for UniApp, an
                // exported config_app_web.
                if (ScriptLanguage() == DallaRen.LanguageType.WeiXinScript || ScriptLanguage() == DallaRen.LanguageType.UniAppScript)
                {
                    Writer().WriteLine();
                    if (IsUniAppScript())
                    {
                        Writer().WriteString("export const config_app_web =" + FileBaseName() + ";");
                    }
                    else
                    {
                        Writer().WriteString("const AppWebJson = " + FileBaseName() + ";");
                    }
                }
                else if (ScriptLanguage() == DallaRen.LanguageType.WeexScript || ScriptLanguage() == DallaRen.LanguageType.ReactNativeScript)
                {
                    // Weex and React Native scripts get an "AppJson" assignment instead; other
                    // languages get no extra line.
                    Writer().WriteLine();
                    Writer().WriteString("const AppJson = " + FileBaseName() + ";");
                }
            }
        }

        /// <summary>
        /// 核心构造单元文件，如model的统一加载文件，ui编译文件等
        /// </summary>
        internal override void InitializeWriter()
        {
            // The content is read before the base writer setup and written after it; this needs
            // PrepareOutput to have set the source file, otherwise the source lookup fails.
            ReadContent();
            base.InitializeWriter();
            WriteContent();
        }
        private void ReadContent()
        {
            SetContent(System.IO.File.ReadAllText(GetSourceFile().FullName, Encoding.UTF8));
        }

        internal override QuanoTec.Sys.GenCode.ZmNameSpace GetRootSubNamespace()
        {
            // Clears the shared project namespace rule's segments, so this call changes the rule
            // for any later user of it.
            ProjectContext().GetNamespaceRule().segments.Clear();
            if (ScriptLanguage() == DallaRen.LanguageType.WeexScript || ScriptLanguage() == DallaRen.LanguageType.ReactNativeScript)
            {
                // Weex and React Native output always goes under a fixed "App" namespace, ignoring
                // the path parts.
                return ProjectContext().GetNamespaceRule().NewSelfNameSpace(new string[] { "App" });
            }
            ProjectContext().GetNamespaceRule().segments.Add(Core2.ResourceKeys.aqyh());
            // Other languages get one resource-named segment followed by the path parts saved by
            // PrepareOutput.
            return ProjectContext().GetNamespaceRule().NewSelfNameSpace(GetPathParts().ToArray());
        }

        internal override string GetOutputFolder()
        {
            return base.GetTemplateOutputFolder();
        }

        protected List<string> GetPathParts()
        {
            return pathParts;
        }
        protected void SetPathParts(List<string> value)
        {
            pathParts = value;
        }
        private List<string> pathParts;

        /// <summary>
        /// 当前项目使用配置类型的文件
        /// </summary>
        protected System.IO.FileInfo GetSourceFile()
        {
            return sourceFile;
        }
        protected void SetSourceFile(System.IO.FileInfo value)
        {
            sourceFile = value;
        }
        private System.IO.FileInfo sourceFile;

        /// <summary>
        /// Returns the part of the source folder before the template name and stores the rest as
        /// path parts; returns "" when the split yields nothing, leaving the path parts unchanged.
        /// </summary>
        internal string PrepareOutput(System.IO.FileInfo file)
        {
            SetSourceFile(file);
            // The base name drops only the last extension, e.g. "a.config.js" gives "a.config"; a
            // name without a dot makes Substring throw.
            SetFileBaseName(file.Name.Substring(0, file.Name.LastIndexOf('.')));
            var outFiles = QuanoTec.Util.Com.FileKit.SplitPathAfterFolder(file.DirectoryName, GetTemplateName());
            if (outFiles.Count < 1)
            {
                return "";
            }
            string first = outFiles[0];
            outFiles.RemoveAt(0);
            SetPathParts(outFiles);
            return first;
        }

        protected override void WriteTextFile(string realPath, string baseContent, bool override_)
        {
            base.WriteTextFile(realPath, baseContent, override_);
            // After the normal write, Vue and React scripts are copied again into an index folder;
            // other languages stop at the first write.
            if (ScriptLanguage() == DallaRen.LanguageType.WebVueScript || ScriptLanguage() == DallaRen.LanguageType.WebReactScript)
            {
                // Sources inside a folder named by WebCustomPage go under the wwwroot path, with
                // React using a different subfolder; all others go under the static path.
                if (GetSourceFile().FullName.Contains(Path.DirectorySeparatorChar + QuanoTec.Sys.Global.AppEnvironment.WebCustomPage + Path.DirectorySeparatorChar))
                {
                    string fileName = Core2.ResourceKeys.aqyh();
                    if (ScriptLanguage() == DallaRen.LanguageType.WebReactScript)
                    {
                        fileName = Core2.ResourceKeys.bouh();
                    }
                    WriteIndexFile(QuanoTec.Sys.Global.AppEnvironment.WwwrootPath, fileName, realPath, baseContent, override_);
                }
                else
                {
                    WriteIndexFile(QuanoTec.Sys.Global.AppEnvironment.GetStaticPath(), Core2.ResourceKeys.aqyh(), realPath, baseContent, override_);
                }
            }
        }

        /// <summary>
        /// 写入文件索引配置文件
        /// </summary>
        private void WriteIndexFile(string parentFolderName, string subFolderName, string realPath, string baseContent, bool override_)
        {
            // The target folder is parent, then subfolder, then each saved path part, e.g.
            // static/x/a/b.
            var parentsPath = new List<string>() { parentFolderName, subFolderName };
            parentsPath.AddRange(GetPathParts());
            var parentFolder = new DirectoryInfo(Path.Combine(parentsPath.ToArray()));
            if (!parentFolder.Exists)
            {
                parentFolder.Create();
            }
            // The copy keeps the source file's full name, extension included, and the same content
            // and overwrite flag as the main write.
            var configPath = Path.Combine(parentFolder.FullName, GetSourceFile().Name);
            base.WriteTextFile(configPath, baseContent, override_);
        }
    }
}
