/*
 * Generates CSS output files for application pages, forms, lists, free pages, reports and themes,
 * one CssTranslator subclass per kind. In each InitializeWriter the subclass sets the base file
 * name, and often a Separator, then calls base.InitializeWriter, then writes its styles with
 * WriteCss. Those styles come from the page definition, field and operation styles, and package
 * CSS that the project context looks up by serial number. Free pages and reports with a positive
 * type are written to a custom directory. For Vue or React targets their CSS text is stored in
 * project-context collections keyed by name and serial number, and no file is saved.
 */
using System.IO;
using System.Text;
using Core;
using Core2;
using DataAccess;
using DataAccess2;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.Model;
using DallaRen;

namespace App.Wrappers
{
    /// <summary>
    /// Writes the application-wide style from the project's global settings into a file named
    /// WebCssFileName, placed in the CSS folder under the template output folder.
    /// </summary>
    internal class WebCssPage : CssTranslator
    {
        internal override void InitializeWriter()
        {
            // The base name is set before base.InitializeWriter. Writer() is used only after that
            // call returns.
            this.SetFileBaseName(ResourceKeys.WebCssFileName);
            base.InitializeWriter();
            this.WriteCss(this.Writer(), this.ProjectContext().GetGlobalSettings().AppStyle);
        }
        internal override string GetOutputFolder()
        {
            // The folder is created on demand so that the file written there later has a target
            // directory.
            string path = Path.Combine(base.GetTemplateOutputFolder(), ResourceKeys.CssFolder);
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            return path;
        }
    }

    /// <summary>
    /// Writes one stylesheet for a form page. It gathers custom text, operation styles and field
    /// styles from the main form and its child pages, then adds the form's package CSS.
    /// </summary>
    internal class FormCssPage : CssTranslator
    {
        /// <summary>
        /// Falls back to the page definition's own form when no current form is set.
        /// </summary>
        internal SysSetForm ResolveForm()
        {
            if (this.PageDefinition().CurrentForm() == null)
            {
                return this.PageDefinition().Form();
            }
            return this.PageDefinition().CurrentForm();
        }
        internal override void InitializeWriter()
        {
            this.SetFileBaseName(SheetCodeGenerator.OpeningText);
            // BuildFileName is called only after SetFileBaseName has run.
            this.Separator = this.BuildFileName();
            base.InitializeWriter();
            WriteFormStyles();
        }
        /// <summary>
        /// Appends styles for one page, then recurses into its qualifying children in list order.
        /// Trace for a main page with children A (RunAt 1) and B (RunAt 2): main CustomButtonsTwo,
        /// main Edit operation styles, A field styles, A CustomButtonsTwo, A ListPageExtraEight, A
        /// List operation styles, then A's own children. B and its whole subtree are skipped. Each
        /// custom block is followed by an Empty() line.
        /// </summary>
        private void AppendFormStyles(PageViewModel page, PageViewModel parent, StringBuilder builder, SysSetForm form, SysSetSubForm subForm, bool isMain)
        {
            // Passes this form to the page's CurrentForm before anything is appended for it. The
            // root call does this with the main form, before ResolveForm is used in
            // WriteFormStyles.
            page.CurrentForm(form);
            if (!string.IsNullOrWhiteSpace(form.CustomButtonsTwo))
            {
                builder.AppendLine(form.CustomButtonsTwo);
                builder.AppendLine(ResourceKeys.Empty());
            }
            // Only child pages contribute ListPageExtraEight. The main page's value is not written
            // here.
            if (!isMain && !string.IsNullOrWhiteSpace(form.ListPageExtraEight))
            {
                builder.AppendLine(form.ListPageExtraEight);
                builder.AppendLine(ResourceKeys.Empty());
            }
            // The main page gets Edit operation styles and every nested page gets List operation
            // styles.
            this.AppendOperateStyles(page, builder, isMain ? OpPageType.Edit : OpPageType.List);
            if (page.children != null && page.children.Count > 0)
            {
                foreach (PageViewModel child in page.children)
                {
                    // A child is included only when its form's RunAt is exactly 1. Its field
                    // styles are appended before the recursive call adds its custom text and
                    // operation styles.
                    if (child.Form().RunAt == 1)
                    {
                        SysSetSubForm childSubForm = child.CurrentSubForm();
                        this.AppendFieldStyles(child, builder);
                        AppendFormStyles(child, page, builder, child.Form(), childSubForm, false);
                    }
                }
            }
        }
        private void WriteFormStyles()
        {
            StringBuilder builder = new StringBuilder();
            // The root call passes no parent and no sub form, and marks the page as main.
            AppendFormStyles(this.PageDefinition(), null, builder, this.PageDefinition().Form(), null, true);
            // Package CSS is looked up only after the whole tree has been appended, using the
            // serial number of the resolved form.
            string packageStyle = this.ProjectContext().GetPackageStyle(ResolveForm().SerialNo, PackageSubFunType.Css);
            // Order in the file: all gathered tree styles first, then the package CSS.
            this.WriteCss(this.Writer(), new string[] { builder.ToString(), packageStyle });
        }
    }

    /// <summary>
    /// Writes the stylesheet for a free page. The page's FreeType decides the separator, the output
    /// folder and whether the text is saved as a file or stored in the project context.
    /// </summary>
    internal class FreePageCss : CssTranslator
    {
        internal override PathSpaceTypeEnum PathSpaceType()
            {
                return this.PageDefinition().FreeController().PathSpaceType;
            }
        internal SysFreePage CurrentFreePage
        {
            get
            {
                return this.PageDefinition().FreePage();
            }
        }
        internal override void InitializeWriter()
        {
            this.SetFileBaseName(this.CurrentFreePage.Name);
            // A positive FreeType gives an empty Separator. Any other value uses BuildFileName.
            if (this.CurrentFreePage.FreeType > 0)
            {
                this.Separator = ResourceKeys.Empty();
            }
            else
            {
                this.Separator = this.BuildFileName();
            }
            base.InitializeWriter();
            WriteFreePageStyles();
        }
        private void WriteFreePageStyles()
        {
            // Only free pages with a positive type, generated for WeiXinCss, start with an empty
            // line and the WeiXin import line, ahead of all other styles.
            if (this.CurrentFreePage.FreeType > 0 && this.ScriptLanguage() == LanguageType.WeiXinCss)
            {
                this.Writer().WriteStringLine(ResourceKeys.Empty());
                this.Writer().WriteStringLine(ResourceKeys.WeiXinCssImport);
            }
            string packageStyle = this.ProjectContext().GetPackageStyle(this.CurrentFreePage.SerialNo, PackageSubFunType.Css);
            StringBuilder builder = new StringBuilder();
            this.AppendOperateStyles(this.PageDefinition(), builder, OpPageType.All);
            // Order in the file: the page's CustomStyle, then operation styles for all page types,
            // then package CSS.
            this.WriteCss(this.Writer(), new string[] { this.CurrentFreePage.CustomStyle, builder.ToString(), packageStyle });
        }
        internal override string GetOutputFolder()
        {
            if (this.CurrentFreePage.FreeType > 0)
            {
                return Path.Combine(this.LanguageSet().WorkPath, ResourceKeys.CustomDir);
            }
            return base.GetOutputFolder();
        }
        internal override void SaveFile()
        {
            if (this.CurrentFreePage.FreeType > 0)
            {
                // Only positive-type pages built for WebVue, WebReact, WinVue or MobiVue are
                // stored rather than saved. All other combinations fall through to base.SaveFile.
                if (this.LanguageSet().TransType == TransType.WebVue || this.LanguageSet().TransType == TransType.WebReact || this.LanguageSet().TransType == TransType.WinVue || this.LanguageSet().TransType == TransType.MobiVue)
                {
                    // The key joins the page name and serial number. For example, name Home and
                    // serial 12 give Home + NameSnoSeparator + 12.
                    string key = this.CurrentFreePage.Name + ResourceKeys.NameSnoSeparator + this.CurrentFreePage.SerialNo;
                    if (this.LanguageSet().TransType == TransType.WinVue)
                    {
                        // WinVue and MobiVue each have their own collection. WebVue and WebReact
                        // share WebCustomCss. Each branch returns so that no file is written.
                        this.ProjectContext().WinVueCustomCss.Add(key, this.GetWriterText());
                        return;
                    }
                    if (this.LanguageSet().TransType == TransType.MobiVue)
                    {
                        this.ProjectContext().MobiVueCustomCss.Add(key, this.GetWriterText());
                        return;
                    }
                    this.ProjectContext().WebCustomCss.Add(key, this.GetWriterText());
                    return;
                }
            }
            base.SaveFile();
        }
    }

    /// <summary>
    /// Writes the list stylesheet for the resolved form.
    /// </summary>
    internal class ListCssPage : CssTranslator
    {
        internal SysSetForm ResolveForm()
        {
            if (this.PageDefinition().CurrentForm() == null)
            {
                return this.PageDefinition().Form();
            }
            return this.PageDefinition().CurrentForm();
        }
        internal override void InitializeWriter()
        {
            this.SetFileBaseName(SheetCodeGenerator.ClosingText);
            this.Separator = this.BuildFileName();
            base.InitializeWriter();
            WriteListStyles();
        }
        private void WriteListStyles()
        {
            // The package lookup uses the ListCss sub type, not Css as on the form page.
            string packageStyle = this.ProjectContext().GetPackageStyle(ResolveForm().SerialNo, PackageSubFunType.ListCss);
            StringBuilder builder = new StringBuilder();
            this.AppendFieldStyles(this.PageDefinition(), builder);
            this.AppendOperateStyles(this.PageDefinition(), builder, OpPageType.List);
            // Order in the file: the form's ListPageExtraEight, then package CSS, then field
            // styles followed by List operation styles.
            this.WriteCss(this.Writer(), new string[] { ResolveForm().ListPageExtraEight, packageStyle, builder.ToString() });
        }
    }

    /// <summary>
    /// Writes a report's stylesheet. A positive report type switches to an empty separator, the
    /// custom output directory and, for Vue targets, in-memory storage.
    /// </summary>
    internal class ReportCssPage : CssTranslator
    {
        internal SysReportMain CurrentReport
        {
            get
            {
                return this.PageDefinition().ReportMain();
            }
        }
        internal override void InitializeWriter()
        {
            this.SetFileBaseName(this.CurrentReport.GenCurClassName);
            this.Separator = this.BuildFileName();
            // The Separator assigned just above is replaced here in both branches: a positive
            // report type gives empty, any other value gives BuildFileName again.
            if (this.ActiveReport.GetReportType() > 0)
            {
                this.Separator = ResourceKeys.Empty();
            }
            else
            {
                this.Separator = this.BuildFileName();
            }
            base.InitializeWriter();
            WriteReportStyles();
        }
        private void WriteReportStyles()
        {
            // Only positive-type reports generated for WeiXinCss get the blank line and WeiXin
            // import first.
            if (this.ActiveReport.GetReportType() > 0 && this.ScriptLanguage() == LanguageType.WeiXinCss)
            {
                this.Writer().WriteStringLine(ResourceKeys.Empty());
                this.Writer().WriteStringLine(ResourceKeys.WeiXinCssImport);
            }
            // Styles are built as one string. ExportTarget comes first with no separator, and each
            // later non-blank part is added after SelchildSpace. With ExportTarget blank, package
            // CSS P and field styles F, the result is Empty() + SelchildSpace + P + SelchildSpace
            // + F.
            string styles = ResourceKeys.Empty();
            if (!string.IsNullOrWhiteSpace(this.CurrentReport.ExportTarget))
            {
                styles += this.CurrentReport.ExportTarget;
            }
            string packageStyle = this.ProjectContext().GetPackageStyle(this.CurrentReport.SerialNo, PackageSubFunType.ListCss);
            if (!string.IsNullOrWhiteSpace(packageStyle))
            {
                styles = styles + ResourceKeys.SelchildSpace + packageStyle;
            }
            StringBuilder builder = new StringBuilder();
            AppendReportFields(this.PageDefinition(), builder);
            this.AppendOperateStyles(this.PageDefinition(), builder, OpPageType.All);
            string fieldStyles = builder.ToString();
            if (!string.IsNullOrWhiteSpace(fieldStyles))
            {
                styles = styles + ResourceKeys.SelchildSpace + fieldStyles;
            }
            this.WriteCss(this.Writer(), styles);
        }
        /// <summary>
        /// Appends a style for each enabled report field, passing the field's Name and Alias.
        /// Disabled fields add nothing.
        /// </summary>
        protected void AppendReportFields(PageViewModel page, StringBuilder builder)
        {
            foreach (SysReportField field in page.ReportMain().ReportFields)
            {
                if (field.IsEnabled)
                {
                    this.AppendFieldStyle(builder, page, field, page.ReportMain(), field.Name, field.Alias);
                }
            }
        }
        internal SysReportMain ActiveReport
        {
            get
            {
                return this.PageDefinition().ReportMain();
            }
        }
        internal override string GetOutputFolder()
        {
            if (this.ActiveReport.GetReportType() > 0)
            {
                return Path.Combine(this.LanguageSet().WorkPath, ResourceKeys.CustomDir);
            }
            return base.GetOutputFolder();
        }
        internal override void SaveFile()
        {
            if (this.ActiveReport.GetReportType() > 0)
            {
                // Unlike free pages, WebReact is not in this list, so positive-type reports for
                // WebReact go through base.SaveFile.
                if (this.LanguageSet().TransType == TransType.WebVue || this.LanguageSet().TransType == TransType.WinVue || this.LanguageSet().TransType == TransType.MobiVue)
                {
                    string key = this.ActiveReport.Name + ResourceKeys.NameSnoSeparator + this.ActiveReport.SerialNo;
                    if (this.LanguageSet().TransType == TransType.WinVue)
                    {
                        this.ProjectContext().WinVueCustomCss.Add(key, this.GetWriterText());
                        return;
                    }
                    if (this.LanguageSet().TransType == TransType.MobiVue)
                    {
                        this.ProjectContext().MobiVueCustomCss.Add(key, this.GetWriterText());
                        return;
                    }
                    this.ProjectContext().WebCustomCss.Add(key, this.GetWriterText());
                    return;
                }
            }
            base.SaveFile();
        }
    }

    /// <summary>
    /// Writes one theme's ThemeStyle into a file named after the theme, in the theme directory
    /// under the template CSS folder.
    /// </summary>
    internal class ThemeCssPage : CssTranslator
    {
        private SysSetTheme theme;
        internal SysSetTheme CurrentTheme
        {
            get
            {
                return this.theme;
            }
        }
        /// <summary>
        /// Must be called before InitializeWriter, which reads CurrentTheme.Name and fails with a
        /// NullReferenceException while the theme is unset.
        /// </summary>
        internal void AssignTheme(SysSetTheme value)
        {
            this.theme = value;
        }
        internal override void InitializeWriter()
        {
            this.SetFileBaseName(this.CurrentTheme.Name);
            base.InitializeWriter();
            this.WriteCss(this.Writer(), this.CurrentTheme.ThemeStyle);
        }
        internal override string GetOutputFolder()
        {
            // Creates the nested CSS and theme folders on demand before returning the path.
            string path = Path.Combine(base.GetTemplateOutputFolder(), ResourceKeys.CssFolder, ResourceKeys.ThemeDir);
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            return path;
        }
    }
}
