/*
 * Generates the client script for a form page from a tree of form models and writes its load,
 * save, query and related methods through a UiTransWriter. InitializeWriter sets the file name,
 * lets the base prepare the writer, and then calls BuildPage. BuildPage walks the model tree once
 * to fill the shared ScriptSections batch, and only then writes the document. Each overridden hook
 * emits one region of the page, and most of them splice in user scripts that BuildFormScripts
 * gathers from the main form and from the child and grandchild forms listed by GetRunnableForms.
 * GetWriterContent post-processes the finished text and can replace a link placeholder with lines
 * built from menu targets.
 */
using System;
using System.Text;
using System.Collections.Generic;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Core;
using Models;
using Utilities;
using Core2;
using App.Localization;
using Core;
using DataAccess2;
using CodeGen.Pages;

namespace PageGeneration
{
    //系统窗体表单脚本代码部分
    internal class FormPageGenerator : PageCodeGenerator
    {
        /// <summary>
        /// Shared batch that WriteFormFields fills for every form in the tree, children included.
        /// WriteTailSections later reads its ContentWriters, WriteExtraVariables its ScriptWriters
        /// and WriteEndHook its ResourceNames, so it has to be populated before those hooks run.
        /// </summary>
        internal WriterBatch ScriptSections = new WriterBatch();

        internal const string ConfigMarker = "/*--sys__bill__code__config--*/";
        ///得到所有配置的子表单模块的列表
        internal List<SysSetForm> RunnableForms;
        ///当前主模块的主单内容
        internal SysSetForm GetMainForm => PageDefinition().CurrentForm();
        /// <summary>
        /// Sets the file base name from SheetCodeGenerator.OpeningText. InitializeWriter calls this
        /// first, so the name is in place before base initialization.
        /// </summary>
        internal void InitializeLayout()
        {
            SetFileBaseName(SheetCodeGenerator.OpeningText);
        }
        /// <summary>
        /// The order matters: layout first, then base initialization, then BuildPage last, because
        /// BuildPage writes the whole document into Writer().
        /// </summary>
        internal override void InitializeWriter()
        {
            InitializeLayout();
            base.InitializeWriter();
            BuildPage();
        }
        //***Sql语句部分***//
        internal override string GetWriterContent()
        {
            // Starts from the base's generated text; the placeholder replacement below is the only
            // change this override makes.
            string result = base.GetWriterContent();
            var cfg = PageDefinition().AppSetting();
            // All four conditions must hold: a setting exists, its quota is positive, its anchor
            // equals the form's SearchFilter, and the generated text contains the placeholder. If
            // any one fails, the base text is returned unchanged.
            if (cfg != null && cfg.GetQuota() > 0 && cfg.GetAnchor() == PageDefinition().Form().SearchFilter
                && result.Contains(ResourceKeys.LinkSqlPlaceholder()))
            {
                // Holds the header line plus one line per qualifying menu target. When no target
                // qualifies, the placeholder is replaced by the header line alone.
                StringBuilder finalSql2 = new StringBuilder();
                finalSql2.AppendLine(ResourceKeys.LinkSqlHeader());
                // Runs once per menu target of the current app number. The callback reads only the
                // table name, alias, function code and selected-field string, and ignores
                // targetType and row.
                LoadGenData.ForEachMenuTarget(PageDefinition().AppNumber(), (queryTableName, queryTableAlias, menuFun, selStr, targetType, row) =>
                {
                    // Function code 7 emits a join line that carries a field list, and code 5
                    // emits one without fields. Any other code adds nothing.
                    if (menuFun == 7)
                    {
                        //处理选中字段
                        if (string.IsNullOrEmpty(selStr))
                        {
                            selStr = ResourceKeys.AllFields();
                        }
                        finalSql2.AppendLine(ResourceKeys.LinkJoinPrefix() + queryTableName + ResourceKeys.LinkAliasSeparator() + queryTableAlias + ResourceKeys.LinkFieldsMiddle() + selStr + ResourceKeys.LinkFieldsEnd());
                        // Ends this target so that a code-7 row never also reaches the code-5
                        // check below.
                        return;
                    }
                    if (menuFun == 5)
                    {
                        finalSql2.AppendLine(ResourceKeys.LinkJoinPrefix() + queryTableName + ResourceKeys.LinkAliasSeparator() + queryTableAlias + ResourceKeys.LinkJoinSuffix());
                    }
                });
                var finalsql1 = finalSql2.ToString();
                // string.Replace substitutes every occurrence, so each copy of the placeholder
                // gets the same block.
                result = result.Replace(ResourceKeys.LinkSqlPlaceholder(), finalsql1);
            }
            return result;
        }
        ///得到配置的所有子表单模块表
        internal List<SysSetForm> GetRunnableForms
        {
            get
            {
                // Built on first read and cached in RunnableForms. Later changes to the model tree
                // are not picked up unless RunnableForms is set back to null.
                if (RunnableForms == null)
                {
                    RunnableForms = new List<SysSetForm>();
                    // Only two levels are scanned: direct children and their children. Deeper
                    // forms are never listed. The order is each qualifying child followed by its
                    // qualifying grandchildren, and a grandchild is included on its own RunAt even
                    // when its parent is not.
                    if (PageDefinition().children != null)
                    {
                        foreach (var child in PageDefinition().children)
                        {
                            if (child.Form().RunAt == 1) //取服务器端配置模块
                            {
                                // There is no duplicate check, so a form reached twice appears
                                // twice.
                                RunnableForms.Add(child.Form());
                            }
                            if (child.children != null)
                            {
                                foreach (var grandChild in child.children)
                                {
                                    if (grandChild.Form().RunAt == 1) //取服务器端配置模块
                                    {
                                        RunnableForms.Add(grandChild.Form());
                                    }
                                }
                            }
                        }
                    }
                }
                // Never null: when the page has no children the result is an empty list.
                return RunnableForms;
            }
        }
        /// <summary>
        /// Fills ScriptSections for the whole tree first, starting at the root with no parent and
        /// no sub-form. Only then does it write the document, so any hook that reads ScriptSections
        /// during writing sees every section.
        /// </summary>
        void BuildPage()
        {
            WriteFormFields(PageDefinition(), null, ScriptSections, PageDefinition().Form(), null, true);
            WriteDocument(Writer());
        }
        /// <summary>
        /// Recursive per-form step. It sets the model's current form and builds a
        /// FormTranslationWriter for it. It then adds a translation for every entry in the model's
        /// field map, recurses into each child whose RunAt is 1, and only after that calls Generate
        /// on this form's translator.
        /// </summary>
        internal void WriteFormFields(PageViewModel model, PageViewModel parentModel, WriterBatch batch, SysSetForm form, SysSetSubForm subForm, bool isMain)
        {
            // Must come first; with the root model this is what makes GetMainForm resolve to the
            // root form.
            model.CurrentForm(form);
            var translator = new FormTranslationWriter();
            translator.FormModel = model;
            translator.TranslationContext = ProjectContext();
            translator.LanguageSet = LanguageSet();
            translator.CurrentForm = form;
            translator.ParentModel = parentModel;
            // Base scripts and column translations go into the translator before any per-field
            // translation.
            translator.WriteBaseScripts();
            translator.AddColumnTranslations();
            // Each field is fetched by key and translated under the display name looked up through
            // its SerialNo. The first argument is null for every field here.
            foreach (var key in model.FormFieldMap().Keys)
            {
                var field = model.FormFieldMap()[key];
                var displayName = model.GetDisplayName(field.SerialNo);
                translator.AddFieldTranslation(null, field, displayName);
            }
            // A child whose RunAt is not 1 is skipped together with its whole subtree.
            if (model.children != null && model.children.Count > 0)
            {
                foreach (var child in model.children)
                {
                    if (child.Form().RunAt == 1) //取服务器端配置模块
                    {
                        var childSubForm = child.CurrentSubForm();
                        // The sub-form translation is added to this parent's translator. The
                        // child's own fields are handled by the recursive call with the child's
                        // own translator.
                        translator.AddSubFormTranslations(childSubForm, child.Form(), child);
                        // Both child data sources take defaults from TranslationMap() before the
                        // child is recursed into. The recursive call then passes ScriptSections
                        // rather than the batch argument, so every level writes into the shared
                        // batch.
                        child.MainDataSource().MergeDefaults(TranslationMap());
                        child.SubDataSource().MergeDefaults(TranslationMap());
                        //单身子表递归处理
                        WriteFormFields(child, model, ScriptSections, child.Form(), childSubForm, false);
                    }
                }
            }
            // Runs after the loop over children, so each child's Generate call happens before its
            // parent's.
            translator.Generate(batch);
        }

        /// <summary>
        /// Walks the tree below parentModel depth-first. It writes one cell-click handler for each
        /// field of each child whose RunAt is 1, bound to a name composed from the parent and child
        /// form names. Children that are skipped are not descended into.
        /// </summary>
        void WriteChildCellClicks(UiTransWriter writer, PageViewModel parentModel)
        {
            if (parentModel.children != null && parentModel.children.Count > 0)
            {
                foreach (var childModel in parentModel.children)
                {
                    if (childModel.Form().RunAt == 1) //取服务器端配置模块
                    {
                        foreach (var key in childModel.FormFieldMap().Keys)
                        {
                            var field = childModel.FormFieldMap()[key];
                            var displayName = childModel.GetDisplayName(field.SerialNo);
                            // The binding depends only on the two form names, so every field of
                            // one child gets the same binding; it is rebuilt on each pass of the
                            // loop.
                            var binding = NameHelpers.ComposeBinding(parentModel.Form().Name, childModel.Form().Name);
                            WriteCellClick(writer, childModel.Form().Name, field, displayName, field.Name, binding);
                        }
                        // Recurses after the child's own fields, so a child's handlers come before
                        // those of its descendants.
                        WriteChildCellClicks(writer, childModel);
                    }
                }
            }
        }
        #region 字段设置相关
        /// <summary>
        /// Each of these overrides feeds one pair of SysSetForm script properties into
        /// BuildFormScripts. The first selector is read on the main form and on every runnable
        /// form; the second is read only on runnable forms. Among these overrides, only ExtraCode
        /// uses the class-script conversion.
        /// </summary>
        internal override string ExtraCode()
        {
            return BuildFormScripts(true, (f) => f.ReportTemplate, (f) => f.PrintTemplate);
        }
        internal override string WeexExtras()
        {
            return BuildFormScripts(false, (f) => f.ExtraOnCancel, (f) => f.ListPageExtraFour);
        }
        internal override string ComputedScript()
        {
            return BuildFormScripts(false, (f) => f.ExtraOnExport, (f) => f.ListPageExtraFive);
        }
        internal override string MethodsScript()
        {
            return BuildFormScripts(false, (f) => f.ExtraOnImport, (f) => f.ListPageExtraFive);
        }
        internal override string ComponentBlock()
        {
            return BuildFormScripts(false, (f) => f.ExtraOnSave, (f) => f.ListPageExtraTwo);
        }
        internal override string ComponentItems()
        {
            return BuildFormScripts(false, (f) => f.ExtraOnLoad, (f) => f.RowStyleRule);
        }
        internal override string DirectiveItems()
        {
            return BuildFormScripts(false, (f) => f.ExtraOnDelete, (f) => f.RowStyleRule);
        }
        internal override string SearchInitScript()
        {
            return BuildFormScripts(false, (f) => f.GetChangeScript(), (f) => f.RowStyleRule);
        }
        internal override string FilterItems()
        {
            return BuildFormScripts(false, (f) => f.BeforeQueryScript, (f) => f.RowStyleRule);
        }
        /// <summary>
        /// Concatenates the scripts picked by formGetter and listGetter across the main form and
        /// GetRunnableForms, converting each piece to the target language. Blank pieces are
        /// skipped. The main form contributes only formGetter; each runnable form contributes
        /// formGetter and then listGetter. Getters may also be called purely for their side
        /// effects, as WriteCutInScripts does.
        /// </summary>
        public string BuildFormScripts(bool isClassScript, FormValueGetter formGetter, FormValueGetter listGetter)
        {
            StringBuilder lvStr = new StringBuilder();
            var lvTemp = formGetter(GetMainForm);
            // isClassScript picks one conversion for the whole call, and every piece goes through
            // it, the main form's text included.
            lvTemp = isClassScript ? ConvertClassScriptForLanguage(lvTemp) : ConvertMethodScriptForLanguage(lvTemp);
            // Records whether anything has been appended, so a separator is written only between
            // pieces and never before the first.
            bool hasOutput = false;
            // Null, empty and whitespace-only scripts add nothing. When every script is blank the
            // method returns an empty string, which callers test with IsNullOrWhiteSpace.
            if (!string.IsNullOrWhiteSpace(lvTemp) && !string.IsNullOrWhiteSpace(lvTemp.Trim()))
            {
                lvStr.AppendLine(ResourceKeys.SectionStart());
                lvStr.AppendLine(lvTemp);
                hasOutput = true;
            }
            foreach (var form in GetRunnableForms)
            {
                lvTemp = formGetter(form);
                lvTemp = isClassScript ? ConvertClassScriptForLanguage(lvTemp) : ConvertMethodScriptForLanguage(lvTemp);
                if (!string.IsNullOrWhiteSpace(lvTemp) && !string.IsNullOrWhiteSpace(lvTemp.Trim()))
                {
                    // Between two pieces, class mode writes SectionEnd and method mode writes
                    // SectionStart. Example in class mode: main script "a" plus one runnable form
                    // whose list script is "b" gives the lines SectionStart, a, SectionEnd,
                    // SectionStart, b.
                    if (hasOutput)
                        lvStr.AppendLine(isClassScript ? ResourceKeys.SectionEnd() : ResourceKeys.SectionStart());
                    lvStr.AppendLine(ResourceKeys.SectionStart());
                    lvStr.AppendLine(lvTemp);
                    hasOutput = true;
                }
                // listGetter is read for runnable forms only, never for the main form.
                lvTemp = listGetter(form);
                lvTemp = isClassScript ? ConvertClassScriptForLanguage(lvTemp) : ConvertMethodScriptForLanguage(lvTemp);
                if (!string.IsNullOrWhiteSpace(lvTemp) && !string.IsNullOrWhiteSpace(lvTemp.Trim()))
                {
                    if (hasOutput)
                        lvStr.AppendLine(isClassScript ? ResourceKeys.SectionEnd() : ResourceKeys.SectionStart());
                    lvStr.AppendLine(ResourceKeys.SectionStart());
                    lvStr.AppendLine(lvTemp);
                    hasOutput = true;
                }
            }
            return lvStr.ToString();
        }
        #endregion

        #region 构建默认的页面Load 与Save方法
        /// <summary>
        /// After the base tail, writes in a fixed order: extra script blocks, function source text,
        /// sub-form editors, the generated methods, print sets, the ScriptSections content writers,
        /// child cell clicks, and cut-in scripts last.
        /// </summary>
        internal override void WriteTailSections(UiTransWriter writer)
        {
            base.WriteTailSections(writer);
            var lvStr = BuildFormScripts(true, (f) => f.ExtraQueryTwo, (f) => f.ExtraListParams);
            // The collected scripts are wrapped in SectionStart and SectionEnd only when something
            // was collected; otherwise nothing is written.
            if (!string.IsNullOrWhiteSpace(lvStr))
            {
                writer.WriteStringLine(ResourceKeys.SectionStart());
                writer.WriteStringLine(lvStr);
                writer.WriteStringLine(ResourceKeys.SectionEnd());
            }
            // Both getters pass writer.Language to BuildFunSourceText, so the text follows the
            // writer's language, and form-level and list-level method types are requested
            // separately.
            string lvTemp = BuildFormScripts(true,
                (f) => ProjectContext().BuildFunSourceText(f.SerialNo, PackageSubFunType.ClientJsMethods, writer.Language),
                (f) => ProjectContext().BuildFunSourceText(f.SerialNo, PackageSubFunType.ClientListJsMethods, writer.Language));
            WriteWrappedBlock(writer, lvTemp);
            //输出直接子表模块的扩展JS方法
            foreach (var form in GetRunnableForms)
            {
                // The entries of GetRunnableForms were selected by this same test when the list
                // was built; each one gets a single editor method.
                if (form.RunAt == 1) //取服务器端配置模块
                    WriteSubFormEditor(writer, form);
            }
            WriteBeforeSubmitMethod(writer);
            // The summary method is written only for multi-select forms with at least one flow
            // definition. This is the same withFlow test used by WriteEndHook, WriteImportHook and
            // WriteExtraVariables.
            if (PageDefinition().Form().IsMultiSelect && GetFlowDefines.Count > 0)
                WriteSummaryMethod(writer);
            WriteSaveMethod(writer);
            WriteAreaSaveMethod(writer);
            WriteSaveOkOrCancelMethods(writer);
            WriteQueryMethod(writer);
            WriteLoadByIdMethod(writer);
            WriteRequiredCheckMethod(writer);
            WriteReloadMethod(writer);
            WritePrintSets(writer, PageDefinition().PrintSets(), ResourceKeys.PrintSetsName());
            // A comma line follows each content writer, including the last one.
            AppendWriters(ScriptSections.ContentWriters, writer, ',');
            // Starts from RootNode(), so handlers cover server-run descendants that are reached
            // only through server-run parents.
            WriteChildCellClicks(writer, RootNode());
            WriteCutInScripts(writer);
        }
        /// <summary>
        /// Uses BuildFormScripts only to visit the forms in its order. The getters gather cut-in
        /// scripts into the local dictionary and lists and return LineIndent, and the concatenated
        /// text is thrown away.
        /// </summary>
        void WriteCutInScripts(UiTransWriter bu)
        {
            List<string> cutInNames = new List<string>();
            Dictionary<string, StringBuilder> cutInSections = new Dictionary<string, StringBuilder>();
            List<string> cutInLabels = new List<string>();
            BuildFormScripts(true,
                (f) =>
                {
                    // For a runnable form this collect call runs twice with the same SerialNo,
                    // once through each getter; the main form is visited once.
                    ProjectContext().CollectCutInScripts(f.SerialNo, PackageSubFunType.ClientCutInScript, cutInSections, cutInNames, cutInLabels);
                    return ResourceKeys.LineIndent();
                },
                (f) =>
                {
                    ProjectContext().CollectCutInScripts(f.SerialNo, PackageSubFunType.ClientCutInScript, cutInSections, cutInNames, cutInLabels);
                    return ResourceKeys.LineIndent();
                });
            // The output is built from the collected cutInSections alone and written as one text
            // block.
            var backOutSQL = ProjectContext().FormatScriptSections(PackageSubFunType.ClientCutInScript, cutInSections);
            WriteTextBlock(bu, backOutSQL);
        }

        /// <summary>
        /// Writes one editor method named after the form, with a body line that depends on
        /// ListViewType. editTableAll gets the mobile-compatible edit table, pcEditTableMobiTable
        /// and pcEditTableMobiCustom get the mobile edit table, and every other type gets the plain
        /// edit table.
        /// </summary>
        void WriteSubFormEditor(UiTransWriter writer, SysSetForm form)
        {
            writer.WriteStringLine(ResourceKeys.SubFormEditorPrefix() + form.Name + ResourceKeys.SubFormEditorSuffix());
            writer.WriteStringLine(ResourceKeys.BodyOpen());
            if (form.ListViewType == ListViewTypeEnum.editTableAll)
                writer.WriteStringLine(ResourceKeys.EditTableMobileCompat());
            else if (form.ListViewType == ListViewTypeEnum.pcEditTableMobiTable || form.ListViewType == ListViewTypeEnum.pcEditTableMobiCustom)
                writer.WriteStringLine(ResourceKeys.EditTableMobile());
            else
                writer.WriteStringLine(ResourceKeys.EditTable());
            writer.WriteStringLine(ResourceKeys.StatementEnd());
            writer.WriteStringLine(ResourceKeys.SectionEnd());
        }
        /// <summary>
        /// Writes two methods. The first is a confirm method with a fixed body. The second embeds
        /// the form's OnPageSaveOkOrCancel script, followed by a fixed return line.
        /// </summary>
        void WriteSaveOkOrCancelMethods(UiTransWriter writer)
        {
            writer.WriteStringLine(ResourceKeys.DocCommentStart());
            writer.WriteStringLine(ResourceKeys.SaveConfirmDoc());
            writer.WriteStringLine(ResourceKeys.DocCommentEnd());
            writer.WriteStringLine(ResourceKeys.SaveConfirmSignature());
            writer.WriteStringLine(ResourceKeys.BodyOpen());
            writer.WriteStringLine(ResourceKeys.SaveConfirmBody());
            writer.WriteStringLine(ResourceKeys.BodyClose());
            writer.WriteStringLine(ResourceKeys.SectionEnd());
            writer.WriteStringLine(ResourceKeys.DocCommentStart());
            writer.WriteStringLine(ResourceKeys.SaveOkOrCancelDoc());
            writer.WriteStringLine(ResourceKeys.DocCommentEnd());
            writer.WriteStringLine(ResourceKeys.SaveOkOrCancelSignature());
            writer.WriteStringLine(ResourceKeys.BodyOpen());
            WriteMethodScript(writer, PageDefinition().Form().OnPageSaveOkOrCancel);
            writer.WriteStringLine(ResourceKeys.SaveOkOrCancelReturn());
            writer.WriteStringLine(ResourceKeys.BodyClose());
            writer.WriteStringLine(ResourceKeys.SectionEnd());
        }
        /// <summary>
        /// Query body: the parameter start, a conditions opener only when there is at least one
        /// active condition, and one line per active condition pairing the column name with its
        /// LowerFirstLetter form. It ends with a call built from ComposeFileName() and the root
        /// node's TargetName.
        /// </summary>
        void WriteQueryMethod(UiTransWriter writer)
        {
            writer.WriteStringLine(ResourceKeys.DocCommentStart());
            writer.WriteStringLine(ResourceKeys.QueryDoc());
            writer.WriteStringLine(ResourceKeys.DocCommentEnd());
            writer.WriteStringLine(ResourceKeys.QuerySignature());
            writer.WriteStringLine(ResourceKeys.BodyOpen());
            writer.WriteStringLine(ResourceKeys.QueryParamsStart());
            if (PageDefinition().activeConditions.Count > 0)
            {
                writer.WriteStringLine(ResourceKeys.QueryConditionsStart());
            }
            foreach (var condition in PageDefinition().activeConditions)
            {
                writer.WriteStringLine(ResourceKeys.QueryConditionPrefix() + condition.GetColumnName() + ResourceKeys.QueryConditionMiddle() + CaseConverter.LowerFirstLetter(condition.GetColumnName()) + ResourceKeys.QueryConditionEnd());
            }
            writer.WriteStringLine(ResourceKeys.QueryCallPrefix() + ComposeFileName() + ResourceKeys.NameSeparator() + RootNode().TargetName + ResourceKeys.QueryCallSuffix());
            writer.WriteStringLine(ResourceKeys.BodyClose());
            writer.WriteStringLine(ResourceKeys.SectionEnd());
        }
        /// <summary>
        /// Load-by-id and reload differ only in their doc text, signature and call suffix; both
        /// call through ComposeFileName() and RootNode().TargetName.
        /// </summary>
        void WriteLoadByIdMethod(UiTransWriter writer)
        {
            writer.WriteStringLine(ResourceKeys.DocCommentStart());
            writer.WriteStringLine(ResourceKeys.LoadByIdDoc());
            writer.WriteStringLine(ResourceKeys.DocCommentEnd());
            writer.WriteStringLine(ResourceKeys.LoadByIdSignature());
            writer.WriteStringLine(ResourceKeys.BodyOpen());
            writer.WriteStringLine(ResourceKeys.LoadCallPrefix() + ComposeFileName() + ResourceKeys.NameSeparator() + RootNode().TargetName + ResourceKeys.LoadByIdCallSuffix());
            writer.WriteStringLine(ResourceKeys.BodyClose());
            writer.WriteStringLine(ResourceKeys.SectionEnd());
        }
        void WriteReloadMethod(UiTransWriter writer)
        {
            writer.WriteStringLine(ResourceKeys.DocCommentStart());
            writer.WriteStringLine(ResourceKeys.ReloadDoc());
            writer.WriteStringLine(ResourceKeys.DocCommentEnd());
            writer.WriteStringLine(ResourceKeys.ReloadSignature());
            writer.WriteStringLine(ResourceKeys.BodyOpen());
            writer.WriteStringLine(ResourceKeys.LoadCallPrefix() + ComposeFileName() + ResourceKeys.NameSeparator() + RootNode().TargetName + ResourceKeys.ReloadCallSuffix());
            writer.WriteStringLine(ResourceKeys.BodyClose());
            writer.WriteStringLine(ResourceKeys.SectionEnd());
        }
        /// <summary>
        /// Only two lines depend on the page: the root TargetName and the ComposeFileName() service
        /// call. Every other line comes from fixed ResourceKeys text.
        /// </summary>
        void WriteRequiredCheckMethod(UiTransWriter writer)
        {
            writer.WriteStringLine(ResourceKeys.DocCommentStart());
            writer.WriteStringLine(ResourceKeys.RequiredCheckDoc());
            writer.WriteStringLine(ResourceKeys.DocCommentEnd());
            writer.WriteStringLine(ResourceKeys.RequiredCheckSignature());
            writer.WriteStringLine(ResourceKeys.BodyOpen());
            writer.WriteStringLine(ResourceKeys.RequiredCheckLine1());
            writer.WriteStringLine(ResourceKeys.RequiredCheckLine2());
            writer.WriteStringLine(ResourceKeys.RequiredCheckTargetPrefix() + RootNode().TargetName + ResourceKeys.RequiredCheckTargetSuffix());
            writer.WriteStringLine(ResourceKeys.ServiceCallPrefix() + ComposeFileName() + ResourceKeys.RequiredCheckCallSuffix());
            writer.WriteStringLine(ResourceKeys.RequiredCheckLine3());
            writer.WriteStringLine(ResourceKeys.RequiredCheckLine4());
            writer.WriteStringLine(ResourceKeys.RequiredCheckLine5());
            writer.WriteStringLine(ResourceKeys.BlockClose());
            writer.WriteStringLine(ResourceKeys.BlockClose());
            writer.WriteStringLine(ResourceKeys.BodyClose());
            writer.WriteStringLine(ResourceKeys.SectionEnd());
        }

        /// <summary>
        /// The body is fixed text between the async open and close lines, followed by the normal
        /// body close.
        /// </summary>
        void WriteBeforeSubmitMethod(UiTransWriter writer)
        {
            writer.WriteStringLine(ResourceKeys.DocCommentStart());
            writer.WriteStringLine(ResourceKeys.BeforeSubmitDoc());
            writer.WriteStringLine(ResourceKeys.DocCommentEnd());
            writer.WriteStringLine(ResourceKeys.BeforeSubmitSignature());
            writer.WriteStringLine(ResourceKeys.AsyncBodyOpen());
            writer.WriteStringLine(ResourceKeys.BeforeSubmitBody());
            writer.WriteStringLine(ResourceKeys.AsyncBodyClose());
            writer.WriteStringLine(ResourceKeys.BodyClose());
            writer.WriteStringLine(ResourceKeys.SectionEnd());
        }
        /// <summary>
        /// Written from WriteTailSections only when the page is multi-select and has flows. The
        /// body is fixed text inside the async open and close pair.
        /// </summary>
        void WriteSummaryMethod(UiTransWriter writer)
        {
            writer.WriteStringLine(ResourceKeys.DocCommentStart());
            writer.WriteStringLine(ResourceKeys.SummaryDoc());
            writer.WriteStringLine(ResourceKeys.DocCommentEnd());
            writer.WriteStringLine(ResourceKeys.SummarySignature());
            writer.WriteStringLine(ResourceKeys.AsyncBodyOpen());
            writer.WriteStringLine(ResourceKeys.SummaryLine1());
            writer.WriteStringLine(ResourceKeys.SummaryLine2());
            writer.WriteStringLine(ResourceKeys.SummaryLine3());
            writer.WriteStringLine(ResourceKeys.SummaryLine4());
            writer.WriteStringLine(ResourceKeys.SummaryLine5());
            writer.WriteStringLine(ResourceKeys.SectionStart());
            writer.WriteStringLine(ResourceKeys.AsyncBodyClose());
            writer.WriteStringLine(ResourceKeys.BodyClose());
            writer.WriteStringLine(ResourceKeys.SectionEnd());
        }

        /// <summary>
        /// The save method has four user hook points, in this order: OnPageBeforeSave before the
        /// before-save call, OnPageSaveCheckData inside the check block, OnPageSaveBeforePostData
        /// after the condition fields are copied into the post data, and OnPageAfterSave after the
        /// save call.
        /// </summary>
        void WriteSaveMethod(UiTransWriter writer)
        {
            writer.WriteStringLine(ResourceKeys.DocCommentStart());
            writer.WriteStringLine(ResourceKeys.SaveDoc());
            writer.WriteStringLine(ResourceKeys.DocCommentEnd());
            writer.WriteStringLine(ResourceKeys.SaveSignature());
            writer.WriteStringLine(ResourceKeys.SaveBodyOpen());
            WriteMethodScript(writer, PageDefinition().Form().OnPageBeforeSave);
            writer.WriteStringLine(ResourceKeys.BeforeSaveCallPrefix() + GetFormName + ResourceKeys.BeforeSaveCallSuffix());
            writer.WriteStringLine(ResourceKeys.SaveCheckStart());
            WriteMethodScript(writer, PageDefinition().Form().OnPageSaveCheckData);
            writer.WriteStringLine(ResourceKeys.SaveCheckEnd());
            writer.WriteStringLine(ResourceKeys.PostDataPrefix() + GetFormName + ResourceKeys.PostDataSuffix());
            // Writes one assignment per active condition, with the two name forms in the reverse
            // order from WriteQueryMethod's lines.
            foreach (var condition in PageDefinition().activeConditions)
            {
                writer.WriteStringLine(ResourceKeys.ConditionAssignPrefix() + CaseConverter.LowerFirstLetter(condition.GetColumnName()) + ResourceKeys.ConditionAssignMiddle() + condition.GetColumnName() + ResourceKeys.ConditionAssignSuffix());
            }
            WriteMethodScript(writer, PageDefinition().Form().OnPageSaveBeforePostData);
            writer.WriteStringLine(ResourceKeys.PostDataEnd());
            writer.WriteStringLine(ResourceKeys.SaveCallPrefix() + ComposeFileName() + ResourceKeys.NameSeparator() + RootNode().TargetName + ResourceKeys.SaveCallSuffix());
            WriteMethodScript(writer, PageDefinition().Form().OnPageAfterSave);
            writer.WriteStringLine(ResourceKeys.AfterSaveEnd());
            writer.WriteStringLine(ResourceKeys.SectionStart());
            writer.WriteStringLine(ResourceKeys.SaveResultLine());
            writer.WriteStringLine(ResourceKeys.SectionStart());
            writer.WriteStringLine(ResourceKeys.BodyClose());
            writer.WriteStringLine(ResourceKeys.SectionEnd());
        }
        /// <summary>
        /// Area save writes fixed opening lines and then a tail chosen by GetDetailDepth(). Depth 1
        /// shows a message box that goes back on confirm, 2 goes back directly, 3 jumps to a form,
        /// 5 asks whether to continue and then resets, 7 writes the bubble-submit line, and 9 asks
        /// whether to continue and then returns to the query. Any other value, such as 0 or 4, just
        /// resets the form.
        /// </summary>
        void WriteAreaSaveMethod(UiTransWriter writer)
        {//生成区域保存
            writer.WriteStringLine(ResourceKeys.DocCommentStart());
            writer.WriteStringLine(ResourceKeys.SaveDoc());
            writer.WriteStringLine(ResourceKeys.DocCommentEnd());
            writer.WriteStringLine(ResourceKeys.AreaSaveSignature());
            writer.WriteStringLine(ResourceKeys.SaveBodyOpen());
            writer.WriteStringLine(ResourceKeys.AreaSaveLine1());
            writer.WriteStringLine(ResourceKeys.AreaSaveLine2());
            // GetDetailDepth() is evaluated again for each test, and the first matching value
            // wins.
            if (PageDefinition().Form().GetDetailDepth() == 1)
            {
                writer.WriteStringLine(ResourceKeys.MessageBoxStart());
                writer.WriteStringLine(ResourceKeys.GoBackLine());
                writer.WriteStringLine(ResourceKeys.MessageBoxCallback());
                writer.WriteStringLine(ResourceKeys.MessageBoxConfirmReturn());
                writer.WriteStringLine(ResourceKeys.StatementEnd());
            }
            else if (PageDefinition().Form().GetDetailDepth() == 2)
            {
                writer.WriteStringLine(ResourceKeys.GoBackLine());
            }
            else if (PageDefinition().Form().GetDetailDepth() == 3)
            {
                writer.WriteStringLine(ResourceKeys.JumpToFormLine());
            }
            else if (PageDefinition().Form().GetDetailDepth() == 5)
            {
                writer.WriteStringLine(ResourceKeys.MessageBoxStart());
                writer.WriteStringLine(ResourceKeys.AskContinueLine());
                writer.WriteStringLine(ResourceKeys.MessageBoxCallback());
                writer.WriteStringLine(ResourceKeys.ResetFormLine());
                writer.WriteStringLine(ResourceKeys.StatementEnd());
            }
            else if (PageDefinition().Form().GetDetailDepth() == 7)
            {
                writer.WriteStringLine(ResourceKeys.BubbleSubmitLine());
            }
            else if (PageDefinition().Form().GetDetailDepth() == 9)
            {
                writer.WriteStringLine(ResourceKeys.MessageBoxStart());
                writer.WriteStringLine(ResourceKeys.AskContinueLine());
                writer.WriteStringLine(ResourceKeys.MessageBoxCallback());
                writer.WriteStringLine(ResourceKeys.BackToQueryLine());
                writer.WriteStringLine(ResourceKeys.StatementEnd());
            }
            else
            {
                writer.WriteStringLine(ResourceKeys.ResetFormLine());
            }
            writer.WriteStringLine(ResourceKeys.AreaSaveEnd());
            writer.WriteStringLine(ResourceKeys.BodyClose());
            writer.WriteStringLine(ResourceKeys.SectionEnd());
        }
        /// <summary>
        /// After the base end hook, writes the data-load call and what follows it. That covers the
        /// form data assignment, the resource names, flow data when withFlow holds, the
        /// OnPageLoadSetData class script, flow image lines, PageAfterLoadData, the form finish
        /// line, active condition values, and finally PageFinishLoadData.
        /// </summary>
        internal override void WriteEndHook(UiTransWriter writer)
        {
            base.WriteEndHook(writer);
            writer.WriteStringLine(ResourceKeys.ServiceCallPrefix() + ComposeFileName() + ResourceKeys.NameSeparator() + RootNode().TargetName + ResourceKeys.LoadDataCallSuffix());
            writer.WriteStringLine(ResourceKeys.LoadDataLine1());
            writer.WriteStringLine(ResourceKeys.LoadDataLine2());
            writer.WriteStringLine(ResourceKeys.LoadDataLine3());
            writer.WriteStringLine(ResourceKeys.FormDataPrefix() + GetFormName + ResourceKeys.FormDataSuffix());
            writer.WriteStringLine(ResourceKeys.InnerBlockClose());
            writer.WriteStringLine(ResourceKeys.ResourceNamesStart());
            // The names come from ScriptSections, which is filled during BuildPage; each is
            // written on its own line followed by SectionEnd.
            foreach (string resourceName in ScriptSections.ResourceNames)
            {
                writer.WriteStringLine(resourceName + ResourceKeys.SectionEnd());
            }
            // Computed once here and reused for both the flow data lines and the flow image lines.
            bool withFlow = PageDefinition().Form().IsMultiSelect && GetFlowDefines.Count > 0;
            if (withFlow)
            {
                writer.WriteStringLine(ResourceKeys.FlowDataLine1());
                writer.WriteStringLine(ResourceKeys.FlowDataLine2());
            }
            writer.WriteStringLine(ResourceKeys.LoadSetDataStart());
            // SectionEnd is written only when WriteClassScript returns true; otherwise the
            // set-data block closes without it.
            if (WriteClassScript(writer, GetMainForm.OnPageLoadSetData))
            {
                writer.WriteStringLine(ResourceKeys.SectionEnd());
            }
            writer.WriteStringLine(ResourceKeys.LoadSetDataEnd());
            writer.WriteStringLine(ResourceKeys.AfterLoadStart());
            if (withFlow)
            {
                writer.WriteStringLine(ResourceKeys.FlowImageLine1());
                writer.WriteStringLine(ResourceKeys.FlowImageLine2());
                writer.WriteStringLine(ResourceKeys.FlowImageLine3());
                writer.WriteStringLine(ResourceKeys.InnerBlockClose());
            }
            WriteMethodScript(writer, GetMainForm.PageAfterLoadData);
            writer.WriteStringLine(ResourceKeys.FormDataPrefix() + GetFormName + ResourceKeys.FormFinishSuffix());
            if (PageDefinition().activeConditions.Count > 0)
            {
                writer.WriteStringLine(ResourceKeys.ConditionValuesStart());
                List<string> conditionValues = new List<string>();
                foreach (var condition in PageDefinition().activeConditions)
                {
                    conditionValues.Add(condition.GetColumnName() + ResourceKeys.ConditionValueMiddle() + CaseConverter.LowerFirstLetter(condition.GetColumnName()) + ResourceKeys.ConditionValueEnd());
                }
                // string.Join puts the separator between entries but not after the last. With
                // conditions A and B the line is A's entry, SectionEnd, then B's entry. With no
                // active conditions the whole block is skipped.
                writer.WriteStringLine(string.Join(ResourceKeys.SectionEnd(), conditionValues));
                writer.WriteStringLine(ResourceKeys.ConditionValuesEnd());
            }
            WriteMethodScript(writer, GetMainForm.PageFinishLoadData);
            writer.WriteStringLine(ResourceKeys.BlockClose());
        }
        internal string GetFormName => GetMainForm.Name;
        /// <summary>
        /// Never returns null: a missing FlowDefines gives a new empty dictionary, so Count can
        /// always be read. Anything added to that empty dictionary is not kept.
        /// </summary>
        public Dictionary<string, SysFlowDefine> GetFlowDefines
        {
            get
            {
                if (PageDefinition().FlowDefines() != null)
                {
                    return PageDefinition().FlowDefines();
                }
                return new Dictionary<string, SysFlowDefine>();
            }
        }
        #endregion

        #region 构建输出JS函数部分
        /// <summary>
        /// After the base import hook, writes the import and load-start section. The key is
        /// declared with IntTypeName when the selected column's KeyType is 1 or its DataType is
        /// INT, and with KeyTypeDefault otherwise.
        /// </summary>
        internal override void WriteImportHook(UiTransWriter writer)
        {
            base.WriteImportHook(writer);
            string keyType = ResourceKeys.KeyTypeDefault();
            if (GetSelectedColumn().KeyType == 1 || GetSelectedColumn().DataType == DbCommonDataType.INT)
            {
                keyType = ResourceKeys.IntTypeName();
            }
            writer.WriteStringLine(ResourceKeys.ImportLine1());
            writer.WriteStringLine(ResourceKeys.KeyDeclarationPrefix() + keyType + ResourceKeys.KeyDeclarationSuffix());
            bool withFlow = PageDefinition().Form().IsMultiSelect && GetFlowDefines.Count > 0;
            if (withFlow)
            {
                writer.WriteStringLine(ResourceKeys.FlowImportLine1());
                writer.WriteStringLine(ResourceKeys.FlowImportLine2());
            }
            writer.WriteStringLine(ResourceKeys.ImportLine2());
            writer.WriteStringLine(ResourceKeys.ImportLine3());
            writer.WriteStringLine(ResourceKeys.ImportLine4());
            writer.WriteStringLine(ResourceKeys.ImportLine5());
            writer.WriteStringLine(ResourceKeys.ImportLine6());
            WriteMethodScript(writer, GetMainForm.PageLoadStart);
            // On-load scripts from the main and runnable forms land after PageLoadStart and before
            // the load-start end line, in the writer's language.
            string onLoadScript = BuildFormScripts(false,
                (f) => ProjectContext().BuildFunClientText(f.SerialNo, PackageSubFunType.ClientOnLoadScript, writer.Language),
                (f) => ProjectContext().BuildFunClientText(f.SerialNo, PackageSubFunType.ClientListOnLoadScript, writer.Language));
            WriteRawScript(writer, onLoadScript);
            writer.WriteStringLine(ResourceKeys.LoadStartEnd());
            // Each active condition writes its column name on both sides of ConditionFieldMiddle.
            foreach (var condition in PageDefinition().activeConditions)
            {
                writer.WriteStringLine(ResourceKeys.LineIndent() + condition.GetColumnName() + ResourceKeys.ConditionFieldMiddle() + condition.GetColumnName() + ResourceKeys.SectionEnd());
            }
            // Exactly one branch is written: the four flow load lines, or the single no-flow line.
            if (withFlow)
            {
                writer.WriteStringLine(ResourceKeys.FlowLoadLine1());
                writer.WriteStringLine(ResourceKeys.FlowLoadLine2());
                writer.WriteStringLine(ResourceKeys.FlowLoadLine3());
                writer.WriteStringLine(ResourceKeys.FlowLoadLine4());
            }
            else
            {
                writer.WriteStringLine(ResourceKeys.NoFlowLoadLine());
            }
            writer.WriteStringLine(ResourceKeys.LoadEndLine1());
            writer.WriteStringLine(ResourceKeys.LoadEndLine2());
            WriteMethodScript(writer, GetMainForm.PageLoadEnd);
            writer.WriteStringLine(ResourceKeys.ImportEnd());
        }
        /// <summary>
        /// Legacy body code is written only when the AfterLoadFilter and ColumnAlignRule scripts
        /// produce non-blank text.
        /// </summary>
        internal override void WriteTemplateStart(UiTransWriter writer)
        {
            base.WriteTemplateStart(writer);
            string lvStr = BuildFormScripts(true, (f) => f.AfterLoadFilter, (f) => f.ColumnAlignRule);
            if (!string.IsNullOrWhiteSpace(lvStr))
            {
                WriteBodyCodeLegacy(writer, lvStr);
            }
        }
        /// <summary>
        /// Appends each writer to target in list order and writes the separator on its own line
        /// after each one, so n writers give n separators; an empty list writes nothing.
        /// </summary>
        void AppendWriters(List<UiTransWriter> writers, UiTransWriter target, char separator)
        {
            foreach (var writer in writers)
            {
                target.AppendWriter(writer);
                target.WriteStringLine(separator.ToString());
            }
        }
        /// <summary>
        /// Writes ten fixed variable lines and a script-mode line when GetScriptMode() is positive.
        /// Then come one typed line per active condition, the flow variables when withFlow holds,
        /// the ScriptSections script writers and the extra query-parameter scripts.
        /// </summary>
        internal override void WriteExtraVariables(UiTransWriter writer)
        {
            writer.WriteStringLine(ResourceKeys.VariableLine1());
            writer.WriteStringLine(ResourceKeys.VariableLine2());
            writer.WriteStringLine(ResourceKeys.VariableLine3());
            writer.WriteStringLine(ResourceKeys.VariableLine4());
            writer.WriteStringLine(ResourceKeys.VariableLine5());
            writer.WriteStringLine(ResourceKeys.VariableLine6());
            writer.WriteStringLine(ResourceKeys.VariableLine7());
            writer.WriteStringLine(ResourceKeys.VariableLine8());
            writer.WriteStringLine(ResourceKeys.VariableLine9());
            writer.WriteStringLine(ResourceKeys.VariableLine10());
            if (PageDefinition().Form().GetScriptMode() > 0)
            {
                writer.WriteStringLine(ResourceKeys.ScriptModeLine());
            }
            foreach (var condition in PageDefinition().activeConditions)
            {
                // Only INT columns get IntTypeName; every other data type gets StringTypeName.
                writer.WriteStringLine(ResourceKeys.LineIndent() + condition.GetColumnName() + ResourceKeys.TypeSeparator() + (condition.GetDataType() == DbCommonDataType.INT ? ResourceKeys.IntTypeName() : ResourceKeys.StringTypeName()) + ResourceKeys.SectionEnd());
            }
            writer.WriteStringLine(ResourceKeys.VariableConditionsEnd());
            if (PageDefinition().Form().IsMultiSelect && GetFlowDefines.Count > 0)
            {
                writer.WriteStringLine(ResourceKeys.FlowVariableLine1());
                writer.WriteStringLine(ResourceKeys.FlowVariableLine2());
                writer.WriteStringLine(ResourceKeys.FlowVariableLine3());
                writer.WriteStringLine(ResourceKeys.FlowVariableLine4());
                writer.WriteStringLine(ResourceKeys.FlowVariableLine5());
                writer.WriteStringLine(ResourceKeys.FlowVariableLine6());
                writer.WriteStringLine(ResourceKeys.FlowVariableLine7());
            }
            AppendWriters(ScriptSections.ScriptWriters, writer, ',');
            string lvStr = BuildFormScripts(true, (f) => f.AfterQueryParams, (f) => f.ExtraQueryParams);
            if (!string.IsNullOrWhiteSpace(lvStr))
            {
                writer.WriteStringLine(ResourceKeys.SectionStart());
                writer.WriteStringLine(lvStr);
                writer.WriteStringLine(ResourceKeys.SectionEnd());
            }
            // Called last, so the base's variables follow the ones written here.
            base.WriteExtraVariables(writer);
        }
        /// <summary>
        /// Client data comes from each form's function code and is wrapped only when the result is
        /// non-blank. Otherwise nothing is written, and no base call is made.
        /// </summary>
        internal override void WriteClientJsData(UiTransWriter writer)
        {
            string lvStr = BuildFormScripts(true,
                (f) => ProjectContext().BuildFunCodeText(f.SerialNo, PackageSubFunType.ClientJsData, writer.Language),
                (f) => ProjectContext().BuildFunCodeText(f.SerialNo, PackageSubFunType.ClientListJsData, writer.Language));
            if (!string.IsNullOrWhiteSpace(lvStr) && !string.IsNullOrWhiteSpace(lvStr.Trim()))
            {
                writer.WriteStringLine(ResourceKeys.SectionStart());
                writer.WriteStringLine(lvStr);
                writer.WriteStringLine(ResourceKeys.SectionEnd());
            }
        }
        #endregion 构建输出JS函数部分

        /// <summary>
        /// Selector for BuildFormScripts: takes one SysSetForm and returns the script text to
        /// include for it. Null or blank text adds nothing.
        /// </summary>
        public delegate string FormValueGetter(SysSetForm form);
    }
}
