/*
 * Writes style-variable files and copies existing CSS files into generated output. CssWriterBase
 * frames the content with CssBlockStart and CssBlockEnd. Inside it writes a settings block of the
 * language set's StyleVariables, then an optional variables block built from the main data
 * source's Extras. Small subclasses choose only the file name and output folder, and
 * DefaultCssWriter appends default entries for keys the configuration lacks. CssFileWriter works
 * differently: ReadSourceEntry must be called first to set the source file, base name and path
 * segments. InitializeWriter then reads that file and writes its text, and for web Vue or React
 * CSS each write is copied to a second location.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using CodeGeneration;
using Core2;
using DataAccess;
using DataAccess2;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Util.Com;
using DallaRen;

namespace DataAccess
{
    /// <summary>
    /// Base writer for style-variable output. All of its content is produced inside
    /// InitializeWriter, right after base initialization.
    /// </summary>
    internal class CssWriterBase : OutputPathWriter
    {
        internal override void InitializeWriter()
        {
            base.InitializeWriter();
            WriteContent();
        }
        internal virtual void WriteContent()
        {
            // The settings block is always written. The variables block is written only when
            // Extras has entries.
            this.Writer().WriteString(ResourceKeys.CssBlockStart);
            WriteSections();
            this.Writer().WriteString(ResourceKeys.CssBlockEnd);
        }
        internal virtual void WriteSections()
        {
            WriteSettingsBlock(this.Writer());
            WriteVariables(this.Writer());
        }
        internal virtual void WriteVariables(UiTransWriter writer)
        {
            // Skipped when there is no page definition, no main data source or no Extras entries,
            // so the output then holds only the settings block.
            if (this.PageDefinition() != null && this.PageDefinition().MainDataSource() != null && this.PageDefinition().MainDataSource().Extras.Count > 0)
            {
                // The separator written before the variables block divides it from the preceding
                // settings block.
                writer.WriteStringLine(ResourceKeys.EntrySeparator);
                writer.WriteString(ResourceKeys.VariablesOpen);
                writer.WriteStringLine(ResourceKeys.Empty());
                List<string> entries = new List<string>();
                foreach (string key in this.PageDefinition().MainDataSource().Extras.Keys)
                {
                    object value = this.PageDefinition().MainDataSource().Extras[key];
                    // Each entry is VariablePrefix() + key + VariableColon + value + VariableEnd,
                    // and entries are joined with EntrySeparator.
                    string entry = ResourceKeys.VariablePrefix() + key + ResourceKeys.VariableColon;
                    if (value is JObject)
                    {
                        // JObject values are written as indented JSON.
                        string json = JsonConvert.SerializeObject(value as JObject, Formatting.Indented);
                        entry += json;
                    }
                    else
                    {
                        // Other values are written as their lower-cased ToString(). A boolean true
                        // becomes "true", not "True". A null value throws NullReferenceException
                        // here.
                        entry += value.ToString().ToLower();
                    }
                    entry += ResourceKeys.VariableEnd;
                    entries.Add(entry);
                }
                writer.WriteStringLine(string.Join(ResourceKeys.EntrySeparator, entries));
                writer.WriteStringLine(ResourceKeys.Empty());
                writer.WriteString(ResourceKeys.BlockClose());
            }
        }
        internal virtual void WriteSettingsBlock(UiTransWriter writer)
        {
            // Wraps the entry list between SettingsOpen and BlockClose(), with Empty() lines
            // around the entries.
            writer.WriteString(ResourceKeys.SettingsOpen);
            writer.WriteStringLine(ResourceKeys.Empty());
            WriteEntries(writer);
            writer.WriteStringLine(ResourceKeys.Empty());
            writer.WriteString(ResourceKeys.BlockClose());
        }
        /// <summary>
        /// Returns the same dictionary that WriteEntryList iterates, so subclasses can check which
        /// keys were already written.
        /// </summary>
        internal Dictionary<string, string> ResourceMap
        {
            get
            {
                return this.LanguageSet().StyleVariables;
            }
        }
        /// <summary>
        /// This is the hook for subclasses to add entries after the configured ones.
        /// </summary>
        internal virtual void WriteEntries(UiTransWriter writer)
        {
            WriteEntryList(writer);
        }
        internal virtual void WriteEntryList(UiTransWriter writer)
        {
            // Entries follow the dictionary's enumeration order, each written through WriteEntry
            // so that separators stay consistent.
            foreach (string key in this.LanguageSet().StyleVariables.Keys)
            {
                WriteEntry(writer, key, this.LanguageSet().StyleVariables[key]);
            }
        }
        /// <summary>
        /// Writes one Quote()-wrapped key and value with indent markers replaced. Every entry
        /// except the first is preceded by EntrySeparator. With keys a and b plus one default
        /// entry, the output is a, separator, b, separator, default.
        /// </summary>
        internal virtual void WriteEntry(UiTransWriter writer, string key, string value)
        {
            if (!isFirstEntry)
            {
                writer.WriteStringLine(ResourceKeys.EntrySeparator);
            }
            else
            {
                isFirstEntry = false;
            }
            writer.WriteStringLine(ResourceKeys.Quote() + key + ResourceKeys.EntryColon + this.ReplaceIndentMarker(value) + ResourceKeys.Quote());
        }
        /// <summary>
        /// This per-instance flag is never reset. Entries added after WriteEntryList, such as
        /// DefaultCssWriter's defaults, still get a leading separator when configured entries came
        /// before them.
        /// </summary>
        private bool isFirstEntry = true;
    }
}

namespace App.Wrappers
{
    /// <summary>
    /// Writes the settings file named OpeningText and fills in four built-in entries for any of
    /// those keys the configuration does not define.
    /// </summary>
    internal class DefaultCssWriter : CssWriterBase
    {
        internal override void InitializeWriter()
        {
            this.SetFileBaseName(SheetCodeGenerator.OpeningText);
            base.InitializeWriter();
        }
        internal override void WriteSections()
        {
            base.WriteSections();
        }
        internal override void WriteEntries(UiTransWriter writer)
        {
            // The defaults are appended after the configured entries. Each is added only if its
            // key is absent, so a configured value wins and no key appears twice.
            base.WriteEntries(writer);
            if (!this.ResourceMap.ContainsKey(ResourceKeys.FirstDefaultKey))
            {
                WriteEntry(writer, ResourceKeys.FirstDefaultKey, ResourceKeys.FirstDefaultValue);
            }
            if (!this.ResourceMap.ContainsKey(ResourceKeys.SecondDefaultKey))
            {
                WriteEntry(writer, ResourceKeys.SecondDefaultKey, ResourceKeys.SecondDefaultValue);
            }
            if (!this.ResourceMap.ContainsKey(ResourceKeys.ThirdDefaultKey))
            {
                WriteEntry(writer, ResourceKeys.ThirdDefaultKey, ResourceKeys.ThirdDefaultValue);
            }
            if (!this.ResourceMap.ContainsKey(ResourceKeys.FourthDefaultKey))
            {
                WriteEntry(writer, ResourceKeys.FourthDefaultKey, ResourceKeys.FourthDefaultValue);
            }
        }
    }

    /// <summary>
    /// Style-variable file named after the free page. A positive FreeType sends it to the custom
    /// directory under WorkPath.
    /// </summary>
    internal class FreePageWriter : CssWriterBase
    {
        internal SysFreePage CurrentFreePage
        {
            get
            {
                return this.PageDefinition().FreePage();
            }
        }
        /// <summary>
        /// The path-space type comes from the free controller, not from the page.
        /// </summary>
        internal override PathSpaceTypeEnum PathSpaceType()
        {
            return this.PageDefinition().FreeController().PathSpaceType;
        }
        internal override void InitializeWriter()
        {
            this.SetFileBaseName(this.CurrentFreePage.Name);
            base.InitializeWriter();
        }
        internal override string GetOutputFolder()
        {
            if (this.CurrentFreePage.FreeType > 0)
            {
                return Path.Combine(this.LanguageSet().WorkPath, ResourceKeys.CustomDir);
            }
            return base.GetOutputFolder();
        }
    }

    /// <summary>
    /// Style-variable file named ClosingText, with the base output folder.
    /// </summary>
    internal class ListWriter : CssWriterBase
    {
        internal override void InitializeWriter()
        {
            this.SetFileBaseName(SheetCodeGenerator.ClosingText);
            base.InitializeWriter();
        }
    }

    /// <summary>
    /// Style-variable file named after the report's GenCurClassName. A positive report type sends
    /// it to the custom directory under WorkPath.
    /// </summary>
    internal class ReportWriter : CssWriterBase
    {
        internal override void InitializeWriter()
        {
            this.SetFileBaseName(this.PageDefinition().ReportMain().GenCurClassName);
            base.InitializeWriter();
        }
        internal override string GetOutputFolder()
        {
            if (this.PageDefinition().ReportMain().GetReportType() > 0)
            {
                return Path.Combine(this.LanguageSet().WorkPath, ResourceKeys.CustomDir);
            }
            return base.GetOutputFolder();
        }
    }

    /// <summary>
    /// Copies one existing CSS source file into the generated project. The output namespace and the
    /// optional second copy location come from the directory segments below the style folder.
    /// </summary>
    internal class CssFileWriter : CssTranslator
    {
        internal const string CssExtension = "css";
        private string fileContent;
        private List<string> pathSegments;
        private FileInfo sourceFile;
        /// <summary>
        /// Folder name used to split the source directory. It is NestedStyleFolder unless
        /// FlatOutput is set, in which case it is FlatStyleFolder.
        /// </summary>
        internal string CssFileName
        {
            get
            {
                if (!this.FlatOutput)
                {
                    return ResourceKeys.NestedStyleFolder;
                }
                return ResourceKeys.FlatStyleFolder;
            }
        }
        private void WriteFileContent()
        {
            // Blank or whitespace-only source files produce no CSS body.
            if (!string.IsNullOrWhiteSpace(this.FileContent))
            {
                this.WriteCss(this.Writer(), this.FileContent);
            }
        }
        internal override void InitializeWriter()
        {
            // The source file is read before base initialization, so SourceFile must already be
            // set by ReadSourceEntry.
            LoadFileContent();
            base.InitializeWriter();
            WriteFileContent();
        }
        private void LoadFileContent()
        {
            // Reads the whole source file as UTF-8.
            AssignFileContent(File.ReadAllText(this.SourceFile.FullName, Encoding.UTF8));
        }
        internal override ZmNameSpace GetRootSubNamespace()
        {
            // Changes the project context's shared namespace rule: all existing segments are
            // cleared and only CssFolder is left, then the remaining path segments of this file
            // are appended.
            this.ProjectContext().GetNamespaceRule().segments.Clear();
            this.ProjectContext().GetNamespaceRule().segments.Add(ResourceKeys.CssFolder);
            return this.ProjectContext().GetNamespaceRule().NewSelfNameSpace(this.PathSegments.ToArray());
        }
        internal override string GetOutputFolder()
        {
            // The four Vue and React CSS languages write under the template output folder. Every
            // other language writes under WorkPath.
            if (this.ScriptLanguage() == LanguageType.WebVueCss || this.ScriptLanguage() == LanguageType.WebReactCss || this.ScriptLanguage() == LanguageType.MobiVueCss || this.ScriptLanguage() == LanguageType.WinVueCss)
            {
                return base.GetTemplateOutputFolder();
            }
            return this.LanguageSet().WorkPath;
        }
        internal string FileContent
        {
            get
            {
                return this.fileContent;
            }
        }
        internal void AssignFileContent(string content)
        {
            this.fileContent = content;
        }
        protected List<string> PathSegments
        {
            get
            {
                return this.pathSegments;
            }
        }
        protected void AssignPathSegments(List<string> segments)
        {
            this.pathSegments = segments;
        }
        protected FileInfo SourceFile
        {
            get
            {
                return this.sourceFile;
            }
        }
        protected void AssignSourceFile(FileInfo file)
        {
            this.sourceFile = file;
        }
        /// <summary>
        /// Prepares the writer for a source file and returns the first directory segment after the
        /// style folder. The base name drops only the last extension, so main.min.css becomes
        /// main.min. The file name must contain a dot. With segments [x, y, z], x is returned and
        /// PathSegments becomes [y, z]. With no segments, Empty() is returned and PathSegments is
        /// left unchanged.
        /// </summary>
        internal string ReadSourceEntry(FileInfo file)
        {
            AssignSourceFile(file);
            this.SetFileBaseName(file.Name.Substring(0, file.Name.LastIndexOf('.')));
            List<string> segments = FileKit.SplitPathAfterFolder(file.DirectoryName, this.CssFileName);
            if (segments.Count < 1)
            {
                return ResourceKeys.Empty();
            }
            string first = segments[0];
            segments.RemoveAt(0);
            AssignPathSegments(segments);
            return first;
        }
        protected override void WriteTextFile(string path, string content, bool overwrite)
        {
            // The normal write always happens first. Only WebVueCss and WebReactCss then add a
            // second copy.
            base.WriteTextFile(path, content, overwrite);
            if (this.ScriptLanguage() == LanguageType.WebVueCss || this.ScriptLanguage() == LanguageType.WebReactCss)
            {
                // Sources under a WebCustomPage directory are copied under WwwrootPath, using
                // ReactCssFolder for React and CssFolder otherwise. All other sources go to the
                // project root's CssFolder.
                if (this.SourceFile.FullName.Contains(Path.DirectorySeparatorChar.ToString() + AppEnvironment.WebCustomPage + Path.DirectorySeparatorChar.ToString()))
                {
                    string folder = ResourceKeys.CssFolder;
                    if (this.ScriptLanguage() == LanguageType.WebReactCss)
                    {
                        folder = ResourceKeys.ReactCssFolder;
                    }
                    WriteCopy(AppEnvironment.WwwrootPath, folder, path, content, overwrite);
                    return;
                }
                WriteCopy(AppEnvironment.GetProjectRootPath(), ResourceKeys.CssFolder, path, content, overwrite);
            }
        }
        /// <summary>
        /// Builds root/folder/PathSegments, creates it if needed and writes the content under the
        /// source file's own name, extension included.
        /// </summary>
        private void WriteCopy(string root, string folder, string path, string content, bool overwrite)
        {
            List<string> parts = new List<string>() { root, folder };
            parts.AddRange(this.PathSegments);
            DirectoryInfo directory = new DirectoryInfo(Path.Combine(parts.ToArray()));
            if (!directory.Exists)
            {
                directory.Create();
            }
            string target = Path.Combine(directory.FullName, this.SourceFile.Name);
            // This calls base.WriteTextFile directly. Calling this.WriteTextFile would re-enter
            // the override and copy again without end.
            base.WriteTextFile(target, content, overwrite);
        }
    }
}
