/*
 * Gathers the configuration of a single menu target (a form, report, free page or entity-mapper
 * table) and answers questions about it: names, aliases, flags, field lists, search settings and a
 * default sort. Callers fill it through same-named getter and setter pairs and through the
 * AddConditions overloads, which pick their target field by list element type. Nearly every query
 * reads TargetType() and then reads Form(), ReportMain(), FreePage(), FreeController() or Table(),
 * so the matching object must be set first. DataContext must be set before any lookup of
 * categories, settings, masters or operates. Columns and the form-field map must be set before
 * Items, KeyItems, FormFields or the display-name map are first built, because those are cached.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Text;
using System.Web;

using System.Threading;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Data;
using QuanoTec.Sys.Model;
using HtmlAgilityPack;
using QuanoTec.Sys.Core;
using Core2;
using DataAccess2;
using Utilities;
using App.Localization;

namespace Core
{
    /// <summary>
    /// State is held in private fields behind method pairs: the parameterless overload reads and
    /// the one-argument overload writes. Derived lists (formFields, items, keyItems, relatedItems,
    /// displayNameMap, mainDataSource, subDataSource, refColumn) are built on first use and kept.
    /// Replacing their inputs later does not rebuild them, except that FreePage(...) clears
    /// mainDataSource.
    /// </summary>
    internal class PageViewModel
    {
        public PageViewModel()
        {

        }
        internal GenCodeContentType genCodeContentType;

        private List<SysSetColumn> columns;
        /// <summary>
        /// The column list is the basis for Items, KeyItems, FindColumnBySno, FindColumnByName and
        /// RefColumn. It is null until AddConditions(List&lt;SysSetColumn&gt;) is called.
        /// </summary>
        internal List<SysSetColumn> Columns()
        {
            return columns;
        }
        /// <summary>
        /// This overload replaces the column list. Items and keyItems built from an earlier list
        /// stay cached and are not rebuilt.
        /// </summary>
        internal void AddConditions(List<SysSetColumn> c)
        {
            columns = c;
        }


        private Dictionary<string, SysSetFormField> formFieldMap;

        /// <summary>
        /// 访问菜单时得到的字段key为字段SNO，值为SysSetFormField。用于显示数据。
        /// </summary>
        /// <returns></returns>
        internal Dictionary<string, SysSetFormField> FormFieldMap()
        {
            return formFieldMap;
        }

        /// <summary>
        /// This FlowDefines overload takes a dictionary of SysSetFormField values and sets
        /// formFieldMap. The overload taking SysFlowDefine values sets the flow definitions
        /// instead, so the argument type decides which field is written.
        /// </summary>
        internal void FlowDefines(Dictionary<string, SysSetFormField> c)
        {
            formFieldMap = c;
        }

        /// <summary>
        /// Guards only the one-time build of formFields.
        /// </summary>
        private object formFieldsLock = new object();
        private List<SysSetFormField> formFields;

        /// <summary>
        /// 替代SysBmmFormList.GetModel()[K].list获取用。
        /// </summary>
        /// <returns></returns>
        internal List<SysSetFormField> FormFields()
        {
            // Double-checked build: the outer test skips the lock once the list exists, and the
            // inner test stops a second thread from rebuilding it after waiting on the lock.
            // FormFieldMap must be non-null on the first call, because reading .Keys on a null map
            // throws. After the list is built it is never refreshed, even if the map is replaced.
            if (formFields == null)
            {
                lock (formFieldsLock)
                {
                    if (formFields == null)
                    {
                        formFields = new List<SysSetFormField>();
                        // Values are copied in the dictionary's key enumeration order, so the list
                        // order follows the map.
                        foreach (string q in this.FormFieldMap().Keys)
                        {
                            formFields.Add(FormFieldMap()[q]);
                        }
                    }

                }
            }

            return formFields;
        }

        private SysSetForm form;
        internal SysSetForm Form()
        {
            return form;
        }
        internal void Form(SysSetForm c)
        {
            form = c;
        }

        private List<SysPrintSet> printSets;
        internal List<SysPrintSet> PrintSets()
        {
            return printSets;
        }
        /// <summary>
        /// Replaces the print settings. Unlike the condition overload, it does not append.
        /// </summary>
        internal void AddConditions(List<SysPrintSet> c)
        {
            printSets = c;
        }
        /// <summary>
        /// 如果是多表单，这里是主表包含其他的情况。
        /// </summary>
        /// <value></value>
        internal List<SysSetCondition> activeConditions = new List<SysSetCondition>();

        /// <summary>
        /// Appends rather than replaces, so each call adds its conditions again. Every condition
        /// goes to allConditions, and only those whose GetPosition() is 0 also go to
        /// activeConditions. A null or empty list changes nothing.
        /// </summary>
        internal void AddConditions(List<SysSetCondition> c)
        {
            if (c != null && c.Count > 0)
            {
                foreach (var p in c)
                {
                    if (p.GetPosition() == 0)
                    {
                        this.activeConditions.Add(p);
                    }
                    this.allConditions.Add(p);
                }
            }
        }
        internal List<SysSetCondition> allConditions = new List<SysSetCondition>();

        internal List<PageViewModel> children = new List<PageViewModel>();

        /// <summary>
        /// Relations whose main column is read by BuildRelatedItems. It is appended to by callers
        /// and starts empty.
        /// </summary>
        internal List<SysSetFormRelation> mainRelations = new List<SysSetFormRelation>();


        private List<FormColumnField> items;

        /// <summary>
        /// 获取所有相关的
        /// </summary>
        /// <returns></returns>
        internal List<FormColumnField> Items()
        {
            // Built on the first call. BuildItems also fills keyItems as a side effect, so
            // KeyItems depends on this build having run.
            if (items == null)
            {
                items = this.BuildItems(this);
            }

            return items;
        }

        private List<FormColumnField> relatedItems;
        /// <summary>
        /// Cached after the first call, and includes Items() at the end of the list.
        /// </summary>
        internal List<FormColumnField> RelatedItems()
        {
            if (relatedItems == null)
            {
                relatedItems = this.BuildRelatedItems(this);
            }

            return relatedItems;
        }

        private List<FormColumnField> BuildRelatedItems(PageViewModel c)
        {
            // Relation columns missing from Items() are added first. Example: Items holds columns
            // S1 and S2, FormRelations has a sub column S3, and mainRelations has a main column
            // S1. S3 is added and S1 is skipped because it is already present, so the result is
            // S3, S1, S2.
            List<FormColumnField> e = new List<FormColumnField>();
            List<FormColumnField> i = this.Items();
            List<SysSetFormRelation> l = this.FormRelations();
            List<SysSetFormRelation> n = this.mainRelations;

            // A null FormRelations list is skipped. Each relation is checked only against Items(),
            // not against columns already added to e, so two relations naming the same column add
            // it twice.
            if (l != null)
            {
                foreach (SysSetFormRelation p in l)
                {
                    //如果不存在
                    if (!this.HasColumnSno(p.SubCol.SerialNo, this.Items()))
                    {
                        FormColumnField t = new FormColumnField();
                        t.Column = p.SubCol;
                        e.Add(t);
                    }
                }
            }

            // The same check runs for the main side of mainRelations, using MainCol instead of
            // SubCol.
            if (n != null)
            {
                foreach (SysSetFormRelation q in n)
                {
                    //如果不存在
                    if (!this.HasColumnSno(q.MainCol.SerialNo, this.Items()))
                    {
                        FormColumnField w = new FormColumnField();
                        w.Column = q.MainCol;
                        e.Add(w);
                    }
                }
            }

            // The regular items go after the relation-only columns.
            e.AddRange(i);

            return e;


        }



        /// <summary>
        /// Linear scan by column serial number. Every entry must have a non-null Column, and an
        /// empty list returns false.
        /// </summary>
        internal bool HasColumnSno(string c, List<FormColumnField> e)
        {
            foreach (FormColumnField l in e)
            {
                if (l.Column.SerialNo == c)
                {
                    return true;
                }
            }
            return false;
        }

        private List<FormColumnField> keyItems;
        internal List<FormColumnField> KeyItems()
        {
            // keyItems is assigned only inside BuildItems, so the test is on items: building items
            // is what fills keyItems.
            if (items == null)
            {
                items = this.BuildItems(this);
            }

            return keyItems;
        }//字段列表

        internal SysSetColumn KeyColumn()
        {

            // Takes the first key item. With no column having KeyType > 0 this indexes an empty
            // list and throws, which is why DefaultSort checks KeyItems().Count first.
            return this.KeyItems()[0].Column;

        }

        internal string DisplayName()
        {
            // For reports, the first report field's name stands in for the key column name. Other
            // targets use the first key column.
            if (this.TargetType() == MenuTargetType.Report)
            {
                return this.ReportMain().ReportFields[0].Name;
            }

            return this.KeyColumn().Name;
        }

        internal string CamelCaseName()
        {
            // Lowercases only the first character, so "OrderList" becomes "orderList". An empty
            // display name throws at index 0.
            return this.DisplayName()[0].ToString().ToLower() + this.DisplayName().Substring(1);
        }


        private JsonSettings mainDataSource;
        private JsonSettings subDataSource;

        internal SysSetColumn FindColumnBySno(string c)
        {
            // Returns the first column whose serial number matches, or null. Columns() must
            // already be set.
            foreach (SysSetColumn i in this.Columns())
            {
                if (i.SerialNo == c)
                {
                    return i;
                }
            }
            return null;
        }

        internal SysSetColumn FindColumnByName(string c)
        {
            // Same as FindColumnBySno but matches on Name. Only the first match is returned.
            foreach (SysSetColumn i in this.Columns())
            {
                if (i.Name == c)
                {
                    return i;
                }
            }
            return null;
        }


        private List<FormColumnField> BuildItems(PageViewModel c)
        {
            // Each column is paired with the form field whose ColumnSNO equals the column's serial
            // number. FormField stays null when there is no such field. Columns with KeyType > 0
            // are also collected into a fresh keyItems list, in column order.
            List<FormColumnField> e = new List<FormColumnField>();
            keyItems = new List<FormColumnField>();
            foreach (SysSetColumn d in c.Columns())
            {
                FormColumnField gg = new FormColumnField();
                gg.Column = d;

                SysSetFormField f = c.FindFormFieldByColumnSno(d.SerialNo);
                gg.FormField = f;
                e.Add(gg);
                if (d.KeyType > 0)
                {
                    this.keyItems.Add(gg);
                }
            }
            return e;
        }



        internal JsonSettings MainDataSource()
        {
            // Parsed once from MainSource(). FreePage(...) resets the cache so the next call
            // parses the new page's JSON.
            if (mainDataSource == null)
            {
                mainDataSource = JsonSettings.FromJson(this.MainSource());
            }
            return mainDataSource;
        }

        internal JsonSettings SubDataSource()
        {
            if (subDataSource == null)
            {
                // Parsed once from SubSource(). Nothing in this class resets this cache.
                subDataSource = JsonSettings.FromJson(this.SubSource());
            }
            return subDataSource;
        }

        internal string DescriptionText()
        {
            // Reads one entry from the parsed main source and appends the form's QueryScript on a
            // new line when it is non-empty. Form() must be set for any target type, because it is
            // read unconditionally.
            string dk = MainDataSource().GetValue(ResourceKeys.auhn());

            if (!string.IsNullOrEmpty(this.Form().QueryScript))
            {
                dk = dk + Environment.NewLine + this.Form().QueryScript;
            }
            return dk;
        }

        internal string MainSource()
        {
            // Reports have no main source. Free pages use their ParamJson. Every other target type
            // uses the form's BeforeQueryParams.
            if (this.TargetType() == MenuTargetType.Report)
            {
                return null;
            }

            if (this.TargetType() == MenuTargetType.FreePage)
            {
                return this.FreePage().ParamJson;
            }

            return this.Form().BeforeQueryParams;
        }

        internal string SubSource()
        {
            // Free pages return the same ParamJson here as in MainSource, so both cached sources
            // parse the same JSON.
            if (this.TargetType() == MenuTargetType.Report)
            {
                return this.ReportMain().FilterExpression;
            }

            if (this.TargetType() == MenuTargetType.FreePage)
            {
                return this.FreePage().ParamJson;
            }

            return this.Form().QueryParamRule;
        }

        internal bool IsSelectable()
        {

            // The selectable flag lives in a different field per target: Timeout for reports,
            // SortIndex for free pages and ListLevel for forms. Only the value 1 counts as
            // enabled. Other target types return false.
            if (this.TargetType() == MenuTargetType.Report)
            {
                return this.ReportMain().Timeout == 1 ? true : false;
            }

            if (this.TargetType() == MenuTargetType.FreePage)
            {
                return this.FreePage().SortIndex == 1 ? true : false;
            }

            if (this.TargetType() == MenuTargetType.Form)
            {
                return this.Form().ListLevel == 1 ? true : false;
            }

            return false;
        }


        internal bool IsPagingEnabled()
        {

            // Only reports (GetRowLimit) and forms (GetChangeLimit) can enable paging, and only
            // with the value 1. Free pages and entity-mapper targets return false.
            if (this.TargetType() == MenuTargetType.Report)
            {
                return this.ReportMain().GetRowLimit() == 1 ? true : false;
            }

            if (this.TargetType() == MenuTargetType.Form)
            {
                return this.Form().GetChangeLimit() == 1 ? true : false;
            }

            return false;
        }


        internal string PagingClause()
        {
            // Picks one of two fixed resource strings based on IsPagingEnabled(). SelectionClause
            // returns the same pair of strings, driven by IsSelectable().
            if (!IsPagingEnabled())
            {
                return ResourceKeys.ahxn();
            }

            return ResourceKeys.ahvp();
        }
        internal string SelectionClause()
        {
            if (!IsSelectable())
            {
                return ResourceKeys.ahxn();
            }

            return ResourceKeys.ahvp();
        }




        /// <summary>
        /// 报表是自己的名字。表单控制器是表单的名字。
        /// </summary>
        /// <returns></returns>
        internal string TargetName()
        {
            // Entity-mapper targets use the table name. Every target type not tested here,
            // including Form, falls to the form's name.
            if (this.TargetType() == MenuTargetType.Report)
            {
                return this.ReportMain().Name;
            }
            if (this.TargetType() == MenuTargetType.FreePage)
            {
                return this.FreeController().Name;
            }
            if (this.TargetType() == MenuTargetType.EntityMapperService)
            {
                return this.Table().Name;
            }
            else
            {
                return this.Form().Name;
            }
        }

        internal string FullTargetName()
        {
            // For a free page with a page set, the result is the controller name, a fixed
            // separator and the page name. Without a page it is just the controller name. Other
            // types defer to TargetName().
            if (this.TargetType() == MenuTargetType.FreePage)
            {
                if (this.FreePage() != null)
                {
                    return this.FreeController().Name + ResourceKeys.ajsf() + this.FreePage().Name;
                }
                return this.FreeController().Name;
            }
            return this.TargetName();
        }

        internal PageModelBase TargetModel()
        {
            // Entity-mapper targets have no page model and return null. Unlisted types fall to
            // Form().
            if (this.TargetType() == MenuTargetType.Report)
            {
                return this.ReportMain();
            }
            if (this.TargetType() == MenuTargetType.FreePage)
            {
                return this.FreePage();
            }
            if (this.TargetType() == MenuTargetType.EntityMapperService)
            {
                return null;
            }
            else
            {
                return this.Form();
            }
        }

        internal void LoadRelations()
        {
            // Forms load related nodes by the form serial number and entity-mapper targets load
            // child nodes by the table serial number. Both go through the appending AddConditions
            // overload, so calling this twice duplicates the conditions. Other types load nothing.
            if (this.TargetType() == MenuTargetType.Form)
            {
                this.AddConditions(this.DataContext().GetContextInfo().GetRelatedNodes(this.Form().SerialNo));
            }
            if (this.TargetType() == MenuTargetType.EntityMapperService)
            {
                this.AddConditions(this.DataContext().GetContextInfo().GetChildNodes(this.Table().SerialNo));
            }

        }

        private List<PickListNode> bindings;
        internal List<PickListNode> Bindings()
        {
            return bindings;
        }
        internal void AddConditions(List<PickListNode> c)
        {
            bindings = c;
        }

        internal bool HasBindings()
        {
            // True only when bindings were set to a non-empty list.
            if (this.Bindings() != null && this.Bindings().Count > 0)
            {
                return true;
            }
            return false;
        }

        internal string TargetSno()
        {
            // Entity-mapper targets are not tested here and fall to Form().SerialNo, so a form
            // must be set for them.
            if (this.TargetType() == MenuTargetType.Report)
            {
                return this.ReportMain().SerialNo;
            }

            if (this.TargetType() == MenuTargetType.FreePage)
            {
                return this.FreeController().SerialNo;
            }

            return this.Form().SerialNo;
        }

        internal string TargetAlias()
        {
            // Unlike TargetAliasOrDefault, this has no null checks and no fallback: non-report,
            // non-free-page targets need Form() set.
            if (this.TargetType() == MenuTargetType.Report)
            {
                return this.ReportMain().Alias;
            }

            if (this.TargetType() == MenuTargetType.FreePage)
            {
                return this.FreePage().Alias;
            }

            return this.Form().Alias;
        }

        /// <summary>
        /// 展示的来源表BM_FORM或者BM_Report中的MODEL1字段。
        ///自由页面因为是自由发挥所以在表结构上设计了GENERATEDEVTYPE的1。该字段本来代表报表开发的多种模式。
        /// </summary>
        /// <value></value>
        internal virtual GenerateTypeEnum GenerateType()
        {
            // Resolution order: an explicit value on the target wins; Inherit falls back to a
            // computed default. Reports and forms default to SinglePage. Free pages compute their
            // default from the view code type, as below.
            if (this.TargetType() == MenuTargetType.Report)
            {
                if (this.ReportMain().GenerateType != GenerateTypeEnum.Inherit)
                {
                    return this.ReportMain().GenerateType;
                }

                return GenerateTypeEnum.SinglePage;
            }

            if (this.TargetType() == MenuTargetType.FreePage)
            {
                // For an inheriting free page with VueServer view code, FreeType > 0 gives
                // MutiPageNoVue and 0 or less gives MutiPage. Any other view code gives
                // SinglePage.
                if (this.FreePage().GenerateType == GenerateTypeEnum.Inherit)
                {


                    if (this.FreePage().ViewCodeType == ViewCodeTypeEnum.VueServer)
                    {
                        if (this.FreePage().FreeType > 0)
                        {
                            return GenerateTypeEnum.MutiPageNoVue;
                        }
                        else
                        {
                            return GenerateTypeEnum.MutiPage;
                        }
                    }
                    else
                    {
                        return GenerateTypeEnum.SinglePage;
                    }
                }
                else
                {
                    return this.FreePage().GenerateType;
                }
            }

            if (this.Form().GenerateType != GenerateTypeEnum.Inherit)
            {
                return this.Form().GenerateType;
            }

            return GenerateTypeEnum.SinglePage;
        }

        /// <summary>
        /// 是否修改PathName模式。
        /// </summary>
        /// <value></value>
        internal virtual PathSpaceTypeEnum PathSpaceType()
        {
            // Only free pages take the path mode from their controller. Every other type uses
            // Default.
            if (this.TargetType() == MenuTargetType.FreePage)
            {
                return this.FreeController().PathSpaceType;
            }

            return PathSpaceTypeEnum.Default;
        }

        /// <summary>
        /// 获取当前模块的数据库ID
        /// </summary>
        internal string MasterCode()
        {
            // The database key comes from a different field per type: ConnectionString for
            // reports, PageCode2 for free pages, and ListName for forms and everything else.
            if (this.TargetType() == MenuTargetType.Report)
            {
                return this.ReportMain().ConnectionString;
            }

            if (this.TargetType() == MenuTargetType.FreePage)
            {
                return this.FreePage().PageCode2;
            }

            return this.Form().ListName;
        }

        /// <summary>
        /// 获取主库
        /// </summary>
        internal SysMaster MasterRecord()
        {
            // Looks up the master record by MasterCode() through DataContext, so DataContext must
            // be set.
            return this.DataContext().FindMasterBySno(this.MasterCode());
        }

        /// <summary>
        /// 获取内置的高级架构版本还是普通版本。
        /// </summary>
        /// <value></value>
        internal ArchitectureMode Architecture()
        {
            return this.DataContext().GetGlobalSettings().Architecture;
        }

        /// <summary>
        /// Entity-mapper targets take the app number from the table's SourceCode. Unlisted types
        /// use the form's AppNO.
        /// </summary>
        internal string AppNumber()
        {
            if (this.TargetType() == MenuTargetType.Report)
            {
                return this.ReportMain().AppNO;
            }

            if (this.TargetType() == MenuTargetType.FreePage)
            {
                return this.FreeController().AppNO;
            }

            if (this.TargetType() == MenuTargetType.EntityMapperService)
            {
                return this.Table().SourceCode;
            }

            return this.Form().AppNO;
        }

        /// <summary>
        /// Same dispatch as AppNumber, but reading the category fields; entity-mapper targets use
        /// the table's SourceName.
        /// </summary>
        internal string CategoryCode()
        {
            if (this.TargetType() == MenuTargetType.Report)
            {
                return this.ReportMain().Category;
            }

            if (this.TargetType() == MenuTargetType.FreePage)
            {
                return this.FreeController().Category;
            }

            if (this.TargetType() == MenuTargetType.EntityMapperService)
            {
                return this.Table().SourceName;
            }

            return this.Form().Category;
        }

        internal SysCategory Category()
        {
            // No caching: each call repeats the DataContext lookup, and the Category-based methods
            // below call this up to twice.
            return this.DataContext().FindCategory(this.CategoryCode());
        }

        internal SysSetting AppSetting()
        {
            return this.DataContext().FindSettingBySno(this.AppNumber());
        }

        internal string CategoryName()
        {
            // A missing category gives the global default name. IgnoreName is not applied here.
            if (this.Category() == null)
            {
                return this.DataContext().GetGlobalSettings().DefaultCategoryCodeName;
            }
            return this.Category().Name;
        }

        internal string CategoryDisplayName()
        {
            // The same as CategoryName, except that a category with IgnoreName set yields an empty
            // string. A missing category still gives the default name, not an empty one.
            if (this.Category() == null)
            {
                return this.DataContext().GetGlobalSettings().DefaultCategoryCodeName;
            }
            if (this.Category().IgnoreName)
            {
                return "";
            }
            return this.Category().Name;
        }
        /// <summary>
        /// 是否忽略建模分类名称头部。
        /// </summary>
        /// <value></value>
        internal bool IsCategoryNameIgnored()
        {
            // A missing category counts as not ignored.
            if (this.Category() == null)
            {
                return false;
            }
            return this.Category().IgnoreName;
        }

        internal bool IsAppNameIgnored()
        {
            if (this.AppSetting() == null)
            {
                return false;
            }
            return this.AppSetting().IgnoreName;
        }

        internal string CategoryRemark()
        {
            // A missing category falls back to the default category name, not to an empty remark.
            if (this.Category() == null)
            {
                return this.DataContext().GetGlobalSettings().DefaultCategoryCodeName;
            }
            return this.Category().Remark;
        }


        internal string AppName()
        {
            // A missing app setting gives the global default app name. IgnoreName set gives an
            // empty string. Otherwise the setting's display name is used.
            if (this.AppSetting() == null)
            {
                return this.DataContext().GetGlobalSettings().DefaultAppCodeName;
            }
            if (this.AppSetting().IgnoreName)
            {
                return "";
            }
            return this.AppSetting().GetDisplayName();
        }

        internal string AppCode()
        {
            // The same lookup as AppName without the IgnoreName check, so this stays non-empty for
            // ignored apps. IsDefaultApp compares against this value.
            if (this.AppSetting() == null)
            {
                return this.DataContext().GetGlobalSettings().DefaultAppCodeName;
            }

            return this.AppSetting().GetDisplayName();
        }

        internal string AppTitle()
        {
            // Returns the setting's Title rather than its display name, with the same default when
            // the setting is missing.
            if (this.AppSetting() == null)
            {
                return this.DataContext().GetGlobalSettings().DefaultAppCodeName;
            }

            return this.AppSetting().Title;
        }

        internal string ControllerName()
        {
            // Under NoController path mode the controller segment is a fixed resource string
            // instead of the target name.
            if (this.PathSpaceType() == PathSpaceTypeEnum.NoController)
            {
                return ResourceKeys.ahpr();
            }

            return this.TargetName();
        }

        internal string FormVariableName()
        {
            return this.FormNameCamel();
        }

        /// <summary>
        /// CustomSettingOne through CustomSettingEight each return one raw script or markup string
        /// from the form. All of them need Form() set, whatever the target type.
        /// </summary>
        internal string CustomSettingOne()
        {
            return this.Form().ToolbarHtml;
        }

        internal string CustomSettingTwo()
        {
            return this.Form().OnRowBound;
        }

        internal string CustomSettingThree()
        {
            return this.Form().OnRowClick;
        }

        internal string CustomSettingFour()
        {
            return this.Form().ColumnCssRule;
        }

        internal string CustomSettingFive()
        {
            return this.Form().ExtraScriptThree;
        }

        internal string CustomSettingSix()
        {
            return this.Form().OnRowDoubleClick;
        }

        internal string CustomSettingSeven()
        {
            return this.Form().OnLoadScript;
        }

        internal string CustomSettingEight()
        {
            return this.Form().FooterScript;
        }



        internal string TableName()
        {
            var c = this.TargetType();
            // The result always comes from Table(), whatever the target type. Table must be set.
            return this.Table().Name;
        }

        internal string FormNameCamel()
        {
            // Same first-letter lowercasing as CamelCaseName, applied to the form name. An empty
            // name throws in Substring.
            return this.Form().Name.Substring(0, 1).ToLower() + this.Form().Name.Substring(1);
        }

        internal string TargetDisplayName()
        {
            return this.TargetName();
        }

        internal string TargetSuffixName()
        {
            // The target name followed by a fixed resource suffix.
            return this.TargetName() + ResourceKeys.ajaz();
        }

        internal string TargetAliasOrDefault()
        {
            // Falls through in order: report alias, free-page alias, form alias if a form exists,
            // table alias if a table exists, and finally a fixed resource string. This makes it
            // usable when the form or table may be absent.
            if (this.TargetType() == MenuTargetType.Report)
            {
                return this.ReportMain().Alias;
            }

            if (this.TargetType() == MenuTargetType.FreePage)
            {
                return this.FreePage().Alias;
            }

            if (this.Form() != null)
            {
                return this.Form().Alias;
            }

            if (this.Table() != null)
            {
                return this.Table().Alias;
            }


            return ResourceKeys.ahpr();

        }


        /// <summary>
        /// list2相关页面属性。
        /// </summary>
        /// <returns></returns>
        internal ListModelBase ListModel()
        {

            // Free pages have no list model. Otherwise the form is used when present, else null,
            // so callers of ListModel() must handle null.
            if (this.TargetType() == MenuTargetType.Report)
            {
                return this.ReportMain();
            }

            if (this.TargetType() == MenuTargetType.FreePage)
            {
                return null;
            }


            if (this.Form() != null)
            {
                return this.Form();
            }

            return null;


        }

        internal string ListDescription()
        {
            // Returns the PageRoute field of whichever target applies, or a fixed resource string
            // when no form exists.
            if (this.TargetType() == MenuTargetType.Report)
            {
                return this.ReportMain().PageRoute;
            }

            if (this.TargetType() == MenuTargetType.FreePage)
            {
                return this.FreePage().PageRoute;
            }

            if (this.Form() != null)
            {
                return this.Form().PageRoute;
            }

            return ResourceKeys.ahpr();

        }




        private string customTitle;
        internal string CustomTitle()
        {
            return customTitle;
        }

        internal void CustomTitle(string c)
        {
            customTitle = c;
        }


        private TransType transType;
        internal TransType TransType()
        {
            return transType;
        }

        internal void TransType(TransType c)
        {
            transType = c;
        }

        private StringBuilder scriptBuilder;
        internal StringBuilder ScriptBuilder()
        {
            return scriptBuilder;
        }

        internal void ScriptBuilder(StringBuilder c)
        {
            scriptBuilder = c;
        }

        private SysSetForm currentForm;

        internal SysSetForm CurrentForm()
        {
            return currentForm;
        }

        internal void CurrentForm(SysSetForm c)
        {
            currentForm = c;
        }

        /// <summary>
        /// 根据sno获取单字段对象。
        /// </summary>
        internal SysSetFormField FindFormFieldByColumnSno(string c)
        {
            // Linear scan by ColumnSNO. A null map returns null instead of throwing, which
            // BuildItems relies on when no form fields exist.
            if (this.FormFieldMap() != null)
            {
                foreach (string r in this.FormFieldMap().Keys)
                {
                    if (this.FormFieldMap()[r].ColumnSNO == c)
                    {
                        return this.FormFieldMap()[r];
                    }
                }
            }


            return null;
        }

        private NameValueCollection queryParams;
        internal NameValueCollection QueryParams()
        {
            return queryParams;
        }

        internal void QueryParams(NameValueCollection c)
        {
            queryParams = c;
        }

        /// <summary>
        /// 此属性用来获取自动提取所有单据字段拼接成的查询变量。
        /// </summary>
        /// <returns></returns>
        internal string QuickSearchFieldNames()
        {
            // Collects the names of form fields with QuickSearch set, in FormFields() order.
            // Example: fields A and B with separator s give "AsBs". The trailing separator is
            // added only when at least one name exists, so no matches give an empty string.
            List<string> e = new List<string>();
            foreach (SysSetFormField i in this.FormFields())
            {
                if (i.QuickSearch)
                {
                    e.Add(i.Name);
                }
            }

            string r = string.Join(ResourceKeys.aixa(), e);
            if (e.Count > 0) { r += ResourceKeys.aixa(); }
            return r;
        }

        internal string QuickSearchFieldExpressions()
        {
            // Same selection and trailing-separator rule as QuickSearchFieldNames, but each name
            // carries a fixed resource prefix.
            List<string> e = new List<string>();
            foreach (SysSetFormField i in this.FormFields())
            {
                if (i.QuickSearch)
                {
                    e.Add(ResourceKeys.auho() + i.Name);
                }
            }

            string r = string.Join(ResourceKeys.aixa(), e);
            if (e.Count > 0) { r += ResourceKeys.aixa(); }
            return r;
        }

        private string sourceTag;

        internal string SourceTag()
        {
            return sourceTag;
        }
        internal void SourceTag(string c)
        {
            sourceTag = c;
        }


        private List<SysSetSubForm> subForms;
        internal List<SysSetSubForm> SubForms()
        {
            return subForms;
        }
        internal void AddConditions(List<SysSetSubForm> c)
        {
            subForms = c;
        }


        private List<SysSetFormTab> formTabs;
        internal List<SysSetFormTab> FormTabs()
        {
            return formTabs;
        }
        internal void AddConditions(List<SysSetFormTab> c)
        {
            formTabs = c;
        }

        internal int index;

        private PageViewModel parentPage;
        internal PageViewModel ParentPage()
        {
            return parentPage;
        }

        internal void ParentPage(PageViewModel c)
        {
            parentPage = c;
        }

        /// <summary>
        /// Names handed out so far. The list is shared across all calls on this instance, so
        /// uniqueness holds per page model.
        /// </summary>
        private List<string> uniqueNodeNames = new List<string>();
        internal string UniqueNodeName(HtmlNode c)
        {
            // The base name is the tag name, plus the value of one attribute when the node has it.
            string r = c.Name;
            if (c.Attributes.Contains(ResourceKeys.ajwg()))
            {
                string rr = c.Attributes[ResourceKeys.ajwg()].Value;
                r += rr;
            }
            bool u = false;
            string c1 = r;
            // The counter starts at 1 and is incremented before use, so suffixes begin at 2.
            // Example: a div whose attribute value is x yields "divx", then "divx2", then "divx3"
            // on later calls. Each returned name is recorded before returning.
            int c2 = 1;
            do
            {
                if (this.uniqueNodeNames.Contains(c1))
                {
                    c2++;
                    c1 = r + c2.ToString();
                    u = false;
                }
                else
                {
                    this.uniqueNodeNames.Add(c1);
                    u = true;
                }

            } while (u == false);
            return c1;

        }



        private SysSetSubForm currentSubForm;
        internal SysSetSubForm CurrentSubForm()
        {
            return currentSubForm;
        }

        internal void CurrentSubForm(SysSetSubForm c)
        {
            currentSubForm = c;
        }
        private Dictionary<string, string> displayNameMap;
        internal Dictionary<string, string> DisplayNameMap()
        {

            // Built once per instance. Later changes to fields or items do not update it.
            if (displayNameMap == null)
            {
                this.BuildDisplayNameMap();
            }

            return displayNameMap;
        }

        private void BuildDisplayNameMap()
        {
            displayNameMap = new Dictionary<string, string>();
            // Report fields map serial number to field name. Forms and entity-mapper targets map
            // form-field serial numbers to column names, plus the form's own serial to the target
            // name. Other types get an empty map. Dictionary.Add throws on a repeated serial
            // number.
            if (this.TargetType() == MenuTargetType.Report)
            {
                foreach (var w in this.ReportMain().ReportFields)
                {
                    displayNameMap.Add(w.SerialNo, w.Name);
                }
            }
            else if (this.TargetType() == MenuTargetType.Form || this.TargetType() == MenuTargetType.EntityMapperService)
            {
                foreach (var p in this.Items())
                {
                    // Items without both a column and a form field are left out, so their serial
                    // numbers stay unmapped.
                    if (p.Column != null && p.FormField != null)
                    {
                        displayNameMap.Add(p.FormField.SerialNo, p.ColumnName);
                    }
                }

                if (this.Form() != null)
                {
                    displayNameMap.Add(this.Form().SerialNo, TargetName());
                }

                //可以不要，但是有了不碍事。
                foreach (SysSetFormField p in this.DataFormFields())
                {
                }
            }
        }

        internal string GetDisplayName(string c)
        {
            // Unknown keys come back unchanged, so callers get the serial number itself when no
            // display name exists.
            if (DisplayNameMap().ContainsKey(c))
            {
                return DisplayNameMap()[c];
            }
            return c;
        }

        internal string SecondaryCode()
        {
            // Reports use ConnectionName, forms use ListFooter, and every other type gets a fixed
            // resource string.
            if (this.TargetType() == MenuTargetType.Report)
            {
                return this.ReportMain().ConnectionName;
            }

            if (this.TargetType() == MenuTargetType.Form)
            {
                return this.Form().ListFooter;
            }

            return ResourceKeys.ahpr();

        }




        internal string ReplaceDisplayNames(string c, bool e = false)
        {
            // Only forms rewrite text. Each map key (a serial number) is replaced everywhere in c
            // by its display name, first letter lowercased when e is true. Example: key F001
            // mapped to OrderDate turns "where F001" into "where OrderDate", or "where orderDate"
            // with e. Replacements run in dictionary order, so overlapping keys act on text
            // already changed by earlier ones.
            if (this.TargetType() == MenuTargetType.Form)
            {
                //替换SQL内容。
                foreach (var i in this.DisplayNameMap().Keys)
                {
                    string v = DisplayNameMap()[i];
                    if (e)
                    {
                        v = CaseConverter.LowerFirstLetter(v);
                    }
                    c = c.Replace(i, v);
                }
            }
            return c;

        }


        private List<SysSetFormRelation> formRelations;
        internal List<SysSetFormRelation> FormRelations()
        {
            return formRelations;
        }
        internal void AddConditions(List<SysSetFormRelation> c)
        {
            formRelations = c;
        }
        internal SysSetFormField FindFormFieldInMap(string c)
        {
            // Matches on the field's own SerialNo, not ColumnSNO. FormFieldMap must be non-null or
            // this throws, unlike FindFormFieldByColumnSno.
            foreach (string i in this.FormFieldMap().Keys)
            {
                if (this.FormFieldMap()[i].SerialNo == c)
                {
                    return this.FormFieldMap()[i];
                }
            }
            return null;
        }

        internal string ConfigKey()
        {
            // A fixed resource prefix joined to the form's serial number. Form() must be set.
            return ResourceKeys.akeu() + this.Form().SerialNo;
        }


        /// <summary>
        /// The target kind that almost every query on this class branches on.
        /// </summary>
        private MenuTargetType targetType;
        internal MenuTargetType TargetType()
        {
            return targetType;
        }
        internal void TargetType(MenuTargetType c)
        {
            targetType = c;
        }


        private SysReportMain reportMain;
        internal SysReportMain ReportMain()
        {
            return reportMain;
        }

        internal void ReportMain(SysReportMain c)
        {
            reportMain = c;
        }



        /// <summary>
        /// 表单的时候是关联表。报表是报表名称。
        /// </summary>
        /// <returns></returns>
        internal string TableOrTargetName()
        {
            // Forms return their table's name, and every other type returns TargetName().
            if (this.TargetType() == MenuTargetType.Form)
            {
                return this.Table().Name;
            }

            return this.TargetName();
        }

        internal SortField DefaultSort()
        {
            // Each fallback sets Direction to DESC. When nothing applies, the SortField is
            // returned without a field name. Reports try, in order: the first entry parsed from
            // CreatorName; an empty sort for in-memory pivots; the first DATE or DATETIME field;
            // then the first field.
            SortField w = new SortField();
            if (this.TargetType() == MenuTargetType.Report)
            {
                List<SortField> c1 = SortField.ParseSortList(this.ReportMain().CreatorName);
                if (c1 != null && c1.Count > 0) { return c1[0]; }

                //内存透视
                if (this.ReportMain().isReportPivot)
                {
                    return w;
                }

                foreach (var item in this.ReportMain().ReportFields)
                {
                    if (item.DataType == DbCommonDataType.DATETIME || item.DataType == DbCommonDataType.DATE)
                    {
                        w.FieldName = item.Name;
                        w.Direction = SortType.DESC;
                        return w;
                    }
                }

                foreach (var item in this.ReportMain().ReportFields)
                {
                    w.FieldName = item.Name;
                    w.Direction = SortType.DESC;
                    break;
                }

                return w;

            }
            else if (this.TargetType() == MenuTargetType.EntityMapperService)
            {
                // Entity-mapper order: the first entry parsed from the table's update script, then
                // the first persistable DATE or DATETIME column, then the key column (KeyType 1
                // first, then any key), then the first persistable column.
                var wq = SortField.ParseSortList(this.Table().GetUpdateScript());
                if (wq != null && wq.Count > 0) { return wq[0]; }

                foreach (var item9 in Table().ColumnList)
                {
                    if (item9 == null || item9.IsPersistable() == false)
                    {
                        continue;
                    }

                    if (item9.DataType == DbCommonDataType.DATETIME || item9.DataType == DbCommonDataType.DATE)
                    {
                        w.FieldName = item9.Name;
                        w.Direction = SortType.DESC;
                        return w;
                    }
                }


                //子表是主表的ID依附关系。
                if (this.KeyItems().Count > 0 && this.KeyColumn().KeyType == 1)
                {
                    w.FieldName = this.KeyColumn().Name;
                    w.Direction = SortType.DESC;
                    return w;
                }
                //master-detail模式

                if (this.KeyItems().Count > 0)
                {
                    w.FieldName = this.KeyColumn().Name;
                    w.Direction = SortType.DESC;
                    return w;
                }

                //都没找到，则替代为第一个。
                foreach (var itemed in Table().ColumnList)
                {
                    if (itemed == null || itemed.IsPersistable() == false)
                    {
                        continue;
                    }

                    w.FieldName = itemed.Name;
                    w.Direction = SortType.DESC;
                    break;
                }
            }
            else
            {
                // Form order: the form's ExportTemplate sort, the table's update-script sort, a
                // column with one fixed name, then a column with another fixed name, then a key
                // column whose KeyType is 1.
                var wq = SortField.ParseSortList(this.Form().ExportTemplate);
                if (wq != null && wq.Count > 0) { return wq[0]; }
                if (this.Table() != null)
                {
                    wq = SortField.ParseSortList(this.Table().GetUpdateScript());
                    if (wq != null && wq.Count > 0) { return wq[0]; }
                }

                if (this.FindColumnByName(ResourceKeys.auhp()) != null)
                {

                    w.FieldName = this.FindColumnByName(ResourceKeys.auhp()).Name;
                    w.Direction = SortType.DESC;
                    return w;

                }

                if (this.FindColumnByName(ResourceKeys.auhq()) != null)
                {

                    w.FieldName = this.FindColumnByName(ResourceKeys.auhq()).Name;
                    w.Direction = SortType.DESC;
                    return w;

                }

                //子表是主表的ID依附关系。
                if (this.KeyItems().Count > 0 && this.KeyColumn().KeyType == 1)
                {
                    w.FieldName = this.KeyColumn().Name;
                    w.Direction = SortType.DESC;
                    return w;
                }


                // This loop only records the first persistable date column and breaks; the key
                // check after it can still overwrite that choice. Example: a key column Id with
                // KeyType 2 and a DATE column Created. The loop sets Created DESC, then the key
                // check replaces it with Id DESC. Without any key, Created DESC is returned.
                foreach (var fieldItem in this.Items())
                {
                    if (fieldItem.Column == null || fieldItem.Column.IsPersistable() == false)
                    {
                        continue;
                    }
                    if (fieldItem.Column.DataType == DbCommonDataType.DATETIME || fieldItem.Column.DataType == DbCommonDataType.DATE)
                    {
                        w.FieldName = fieldItem.Column.Name;
                        w.Direction = SortType.DESC;
                        break;
                    }
                }

                //master-detail模式

                if (this.KeyItems().Count > 0)
                {
                    w.FieldName = this.KeyColumn().Name;
                    w.Direction = SortType.DESC;
                    return w;
                }
            }

            return w;
        }



        private SysFreeController freeController;
        internal SysFreeController FreeController()
        {
            return freeController;
        }
        internal void FreeController(SysFreeController c)
        {
            freeController = c;
        }


        private List<SysFreePage> freePages;
        internal List<SysFreePage> FreePages()
        {
            return freePages;
        }
        internal void AddConditions(List<SysFreePage> c)
        {
            freePages = c;
        }


        private SysFreePage freePage;
        internal SysFreePage FreePage()
        {
            return freePage;
        }

        internal void FreePage(SysFreePage c)
        {
            // Clearing the cache makes MainDataSource re-parse the new page's ParamJson.
            // subDataSource is not cleared.
            freePage = c;
            this.mainDataSource = null;
        }


        private List<SysSetFormField> allFormFields;

        internal List<SysSetFormField> AllFormFields()
        {
            return allFormFields;
        }

        internal void AddConditions(List<SysSetFormField> c)
        {
            allFormFields = c;
        }



        internal List<SysSetFormField> DataFormFields()
        {


            // Keeps only fields whose TagType is vdata. AllFormFields must be set, or the loop
            // throws.
            var result = new List<SysSetFormField>();
            foreach (SysSetFormField c in this.AllFormFields())
            {
                if (c.TagType == TagType.vdata)
                {
                    result.Add(c);
                }
            }

            return result;

        }


        private List<SysOperate> operates;

        /// <summary>
        /// 获取按钮列表
        /// </summary>
        /// <returns></returns>
        internal List<SysOperate> Operates()
        {


            return operates;
        }

        internal void AddConditions(List<SysOperate> c)
        {
            operates = c;
        }

        private SystemDataCache dataContext;
        internal SystemDataCache DataContext()
        {
            return dataContext;
        }
        internal void DataContext(SystemDataCache c)
        {
            dataContext = c;
        }


        /// <summary>
        /// 全局搜索
        /// </summary>
        /// <returns></returns>
        internal string GlobalSearchNames()
        {
            // Forms list fields flagged GlobalSearch. Reports list the Alias of fields that are
            // both QuickSearch and VARCHAR. Other types give an empty string.
            List<string> e = new List<string>();
            if (this.TargetType() == MenuTargetType.Form)
            {
                foreach (SysSetFormField i in this.AllFormFields())
                {
                    if (i.GlobalSearch)
                    {
                        e.Add(i.Name);
                    }
                }
            }
            else if (this.TargetType() == MenuTargetType.Report)
            {
                foreach (SysReportField n in this.ReportMain().ReportFields)
                {
                    if (n.QuickSearch && n.DataType == DbCommonDataType.VARCHAR)
                    {
                        e.Add(n.Alias);
                    }
                }
            }

            return string.Join(ResourceKeys.ajsh(), e);
        }

        internal bool HasGlobalSearchText()
        {
            // Depends on GlobalSearchDisplayNames, which uses the same filters as
            // GlobalSearchNames.
            return !string.IsNullOrEmpty(this.GlobalSearchDisplayNames());
        }

        internal bool IsSearchEnabled()
        {
            // Always true, so ShouldShowSearch always takes its first paging branch.
            return true;
        }

        internal bool ShouldShowSearch()
        {
            // With no search fields and no search text the answer is true before ListModel() is
            // touched, which matters for free pages where ListModel() is null. Otherwise the list
            // model's paging value decides.
            bool e = this.HasGlobalSearchFields();
            bool i = this.HasGlobalSearchText();
            if (!e && !i)
            {
                return true;
            }

            if (this.IsSearchEnabled())
            {
                // Search shows only when the list model's GetPaging() returns 0.
                return this.ListModel().GetPaging() == 0 ? true : false;
            }
            else
            {
                return this.ListModel().GetPaging() == 1 ? true : false;
            }
        }

        internal bool HasGlobalSearchFields()
        {
            if (this.TargetType() == MenuTargetType.Form)
            {
                foreach (SysSetFormField n in this.AllFormFields())
                {
                    if (n.GlobalSearch)
                    {
                        return true;
                    }
                }
            }
            else if (this.TargetType() == MenuTargetType.Report)
            {
                // For reports, any QuickSearch field counts here regardless of data type. So this
                // can be true while GlobalSearchNames, which also requires VARCHAR, is empty.
                foreach (SysReportField n1 in this.ReportMain().ReportFields)
                {
                    if (n1.QuickSearch)
                    {
                        return true;
                    }
                }
            }

            // Fixed report parameters flagged QuickSearch also count. Non-report targets get an
            // empty list from FixParams().
            foreach (SysFixParam n in this.FixParams())
            {
                if (n.QuickSearch)
                {
                    return true;
                }
            }

            return false;
        }


        internal string GlobalSearchDisplayNames()
        {
            // The same filters as GlobalSearchNames, but each field is converted to its display
            // name and the parts are joined with a different separator.
            List<string> e = new List<string>();
            if (this.TargetType() == MenuTargetType.Form)
            {
                foreach (SysSetFormField i in this.AllFormFields())
                {
                    if (i.GlobalSearch)
                    {
                        e.Add(this.GetDisplayName(i.SerialNo));
                    }
                }
            }
            else if (this.TargetType() == MenuTargetType.Report)
            {
                foreach (SysReportField n in this.ReportMain().ReportFields)
                {
                    if (n.QuickSearch && n.DataType == DbCommonDataType.VARCHAR)
                    {
                        e.Add(this.GetDisplayName(n.SerialNo));
                    }
                }
            }

            return string.Join(ResourceKeys.ajsj(), e);
        }

        internal List<SysFixParam> FixParams()
        {
            // Only reports carry fixed parameters. Other types get a new empty list on each call.
            if (this.TargetType() == MenuTargetType.Report)
            {
                return this.ReportMain().fixParams;
            }

            return new List<SysFixParam>();
        }

        private string FormatKey(string c)
        {
            // Returns the key unchanged.
            return c;
        }

        internal Dictionary<string, string> FieldTagMap()
        {
            // Maps display names to lowercase statistics type names, keeping only fields whose
            // statistics kind is not the enum default. Two fields with the same display name make
            // Dictionary.Add throw.
            Dictionary<string, string> e = new Dictionary<string, string>();
            if (this.TargetType() == MenuTargetType.Form)
            {
                foreach (SysSetFormField i in this.AllFormFields())
                {
                    if (i.GetStatisticsKind() != default(StatisticsType))
                    {
                        e.Add(this.FormatKey(this.GetDisplayName(i.SerialNo)), this.StatisticsTypeName(i.GetStatisticsKind()));
                    }
                }
            }
            else if (this.TargetType() == MenuTargetType.Report)
            {
                foreach (SysReportField n in this.ReportMain().ReportFields)
                {
                    if (n.GetStatisticsKind() != default(StatisticsType))
                    {
                        e.Add(this.FormatKey(this.GetDisplayName(n.SerialNo)), this.StatisticsTypeName(n.GetStatisticsKind()));
                    }
                }
            }

            return e;
        }

        internal List<ReportFormFieldModel> ReportFormFields()
        {
            // The same filter as FieldTagMap, but it returns the field objects themselves; form
            // and report fields both go into one list of ReportFormFieldModel.
            List<ReportFormFieldModel> e = new List<ReportFormFieldModel>();
            if (this.TargetType() == MenuTargetType.Form)
            {
                foreach (SysSetFormField i in this.AllFormFields())
                {
                    if (i.GetStatisticsKind() != default(StatisticsType))
                    {
                        e.Add(i);
                    }
                }
            }
            else if (this.TargetType() == MenuTargetType.Report)
            {
                foreach (SysReportField n in this.ReportMain().ReportFields)
                {
                    if (n.GetStatisticsKind() != default(StatisticsType))
                    {
                        e.Add(n);
                    }
                }
            }
            return e;
        }

        internal bool IsExportEnabled()
        {
            // Export is enabled when GetPosition() returns 1, for forms and reports only.
            if (this.TargetType() == MenuTargetType.Form)
            {
                return this.Form().GetPosition() == 1;
            }
            else if (this.TargetType() == MenuTargetType.Report)
            {
                return this.ReportMain().GetPosition() == 1;
            }
            return false;
        }

        internal string StatisticsTypeName(StatisticsType c)
        {
            // Example: a value named Sum becomes "sum".
            return c.ToString().ToLower();
        }

        internal SysMaster TargetMaster()
        {
            // The same source fields as MasterCode, except that non-listed types use a fixed
            // resource string instead of the form's ListName, so no form is needed.
            string e = ResourceKeys.ahpr();
            if (this.TargetType() == MenuTargetType.Report)
            {
                e = this.ReportMain().ConnectionString;
            }
            else if (this.TargetType() == MenuTargetType.FreePage)
            {
                e = this.FreePage().PageCode2;
            }
            else if (this.TargetType() == MenuTargetType.Form)
            {
                e = this.Form().ListName;
            }
            return this.DataContext().FindMasterBySno(e);
        }

        internal IAppInfo TargetSource()
        {
            // Returns the free page's controller, not the page, as the app information source.
            // Entity-mapper targets get null.
            if (this.TargetType() == MenuTargetType.Report)
            {
                return this.ReportMain();
            }
            else if (this.TargetType() == MenuTargetType.FreePage)
            {
                return this.FreeController();
            }
            else if (this.TargetType() == MenuTargetType.Form)
            {
                return this.Form();
            }

            return null;
        }

        internal string TargetMasterName()
        {
            // Each call performs the master lookup again.
            if (this.TargetMaster() != null)
            {
                return this.TargetMaster().Name;
            }

            return string.Empty;
        }

        internal string TargetMasterType()
        {
            if (this.TargetMaster() != null)
            {
                return this.TargetMaster().MasterType.ToString().ToLower();
            }

            return string.Empty;
        }

        private List<SysSetScript> scripts;
        internal List<SysSetScript> Scripts()
        {
            return scripts;
        }
        internal void AddConditions(List<SysSetScript> c)
        {
            scripts = c;
        }

        internal List<TemplateValues> RootNodes()
        {
            // Always one node, with a fixed template name and a fixed node name.
            var node = new TemplateValues();
            node.SetTemplateName(ResourceKeys.ajbc());
            node.Name = ResourceKeys.aqch();
            return new List<TemplateValues>
            {
                node
            };
        }

        internal SysSetFormField FindFormFieldInList(string c)
        {
            // Matches SerialNo within AllFormFields rather than the map. AllFormFields must be
            // set.
            foreach (SysSetFormField i in this.AllFormFields())
            {
                if (i.SerialNo == c)
                {
                    return i;
                }
            }
            return null;
        }

        internal bool IsDefaultApp()
        {
            // True when the resolved app code equals a fixed resource string. AppCode falls back
            // to the default app name when no setting is found.
            if (this.AppCode() == ResourceKeys.auhr())
            {
                return true;
            }
            return false;
        }

        private SysSetTable table;
        /// <summary>
        /// 主表，或者列表内容来自的表。
        /// </summary>
        internal SysSetTable Table()
        {
            return table;
        }

        internal void Table(SysSetTable c)
        {
            table = c;
        }

        private SysSetColumn refColumn;
        public SysSetColumn RefColumn()
        {
            // Only forms resolve a reference column. RefColSno is first treated as a form-field
            // serial and mapped to its column through ColumnSNO; if no such field exists, it is
            // used directly as a column serial. A null result is not cached, so the lookup repeats
            // on each call.
            if (refColumn == null)
            {
                if (this.TargetType() == MenuTargetType.Form)
                {
                    var bg = this.FindFormFieldInMap(this.Form().RefColSno);
                    if (bg != null)
                    {
                        refColumn = SysSetColumn.FindColumnBySNO(this.Columns(), bg.ColumnSNO);
                    }
                    else
                    {
                        refColumn = SysSetColumn.FindColumnBySNO(this.Columns(), this.Form().RefColSno);
                    }
                }
            }
            return refColumn;
        }

        /// <summary>
        /// Holds flow definitions keyed by serial number, set through the FlowDefines overload that
        /// takes SysFlowDefine values.
        /// </summary>
        private Dictionary<string, SysFlowDefine> flowDefines;

        /// <summary>
        /// 所有流程定义，以SNO为键值，SysFlowDefine为值。
        /// </summary>
        public Dictionary<string, SysFlowDefine> FlowDefines()
        {
            return flowDefines;
        }

        internal void FlowDefines(Dictionary<string, SysFlowDefine> c)
        {

            flowDefines = c;
        }

        private SysFreePage mainFreePage;
        public SysFreePage MainFreePage()
        {
            return mainFreePage;
        }

        internal void MainFreePage(SysFreePage c)
        {
            mainFreePage = c;
        }

        public bool IsCalendarView()
        {
            // The calendar, Gantt, main-sub and category view flags are read only for forms and
            // reports. Every other type returns false.
            return (this.TargetType() == MenuTargetType.Form && this.Form().IsCalendarView) || (this.TargetType() == MenuTargetType.Report && this.ReportMain().IsCalendarView);
        }


        public bool IsGanttView()
        {
            return (this.TargetType() == MenuTargetType.Form && this.Form().IsGanttView) || (this.TargetType() == MenuTargetType.Report && this.ReportMain().IsGanttView);
        }

        public bool IsMainSubView()
        {
            return (this.TargetType() == MenuTargetType.Form && this.Form().IsMainSubView) || (this.TargetType() == MenuTargetType.Report && this.ReportMain().IsMainSubView);
        }

        public com.jalvanix.ixritec.appcom.common.framework.ZmHashList AttachSourceMapping()
        {
            // Reports and forms carry their own mapping. Other types get null.
            if (this.TargetType() == MenuTargetType.Report)
            {
                return this.ReportMain().AttachSourceMapping;
            }

            if (this.TargetType() == MenuTargetType.Form)
            {

                return this.Form().AttachSourceMapping;

            }
            return null;
        }

        public bool IsCategoryView()
        {
            return (this.TargetType() == MenuTargetType.Form && this.Form().IsCategoryView) || (this.TargetType() == MenuTargetType.Report && this.ReportMain().IsCategoryView);
        }

        public int ListRowCount()
        {
            // The row count is read from ViewCode on reports and forms. Other types give 0.
            if (this.TargetType() == MenuTargetType.Report)
            {
                return this.ReportMain().ViewCode;
            }

            if (this.TargetType() == MenuTargetType.Form)
            {

                return this.Form().ViewCode;

            }
            return 0;
        }

        public string RefPickList()
        {
            // Other target types get a fixed resource string.
            if (this.TargetType() == MenuTargetType.Report)
            {
                return this.ReportMain().RefPickList;
            }

            if (this.TargetType() == MenuTargetType.Form)
            {
                return this.Form().RefPickList;

            }
            return ResourceKeys.ahpr();
        }

        public bool IsSortable()
        {
            // Sortable means GetLayout() returns 1 on a form or report.
            return (this.TargetType() == MenuTargetType.Form && this.Form().GetLayout() == 1) || (this.TargetType() == MenuTargetType.Report && this.ReportMain().GetLayout() == 1);
        }

        public bool IsWindowReport()
        {
            return this.TargetType() == MenuTargetType.Report && this.ReportMain().GetReportType() == ReportTypeEnum.Window;
        }

        /// <summary>
        /// Window reports always count as sort-configured. Otherwise any multi-select mode other
        /// than ListCommonMutiSelectType.None does.
        /// </summary>
        public bool IsSortConfigured()
        {
            if (this.IsWindowReport())
            {
                return true;
            }

            if (this.TargetType() == MenuTargetType.Report)
            {
                return this.ReportMain().GetMultiSelectMode() != ListCommonMutiSelectType.None ? true : false;
            }

            if (this.TargetType() == MenuTargetType.Form)
            {
                return this.Form().GetMultiSelectMode() != ListCommonMutiSelectType.None ? true : false;
            }
            return false;
        }

        public bool HasGroupBy()
        {
            // Group-by is on when GetHeight() is positive. HasTotals below uses GetOrder() the
            // same way.
            if (this.TargetType() == MenuTargetType.Report)
            {
                return this.ReportMain().GetHeight() > 0;
            }

            if (this.TargetType() == MenuTargetType.Form)
            {
                return this.Form().GetHeight() > 0;
            }
            return false;
        }

        public bool HasTotals()
        {
            if (this.TargetType() == MenuTargetType.Report)
            {
                return this.ReportMain().GetOrder() > 0;
            }

            if (this.TargetType() == MenuTargetType.Form)
            {
                return this.Form().GetOrder() > 0;
            }
            return false;
        }

        public string PrefixedTargetName()
        {
            // A fixed resource prefix placed before TargetName().
            return ResourceKeys.auhs() + TargetName();
        }

        public DefaultOperateDetail DefaultAddOperate()
        {
            return this.DataContext().GetPrimaryOperate();
        }

        public DefaultOperateDetail DefaultEditOperate()
        {
            return this.DataContext().GetListOperate();
        }

        public DefaultOperateDetail DefaultDeleteOperate()
        {
            return this.DataContext().GetEditOperate();
        }

        public DefaultOperateDetail DefaultViewOperate()
        {
            return this.DataContext().GetExportOperate();
        }

        public DefaultOperateDetail DefaultExportOperate()
        {
            return this.DataContext().GetPrintOperate();
        }

        public DefaultOperateDetail DefaultPrintOperate()
        {
            return this.DataContext().GetImportOperate();
        }

        public List<SysReportField> AttachDataSourceFields()
        {
            // Other target types get null, so callers must handle it.
            if (this.TargetType() == MenuTargetType.Report)
            {
                return this.ReportMain().AttachDataSourceFields;
            }

            if (this.TargetType() == MenuTargetType.Form)
            {
                return this.Form().AttachDataSourceFields;
            }

            return null;
        }

        public string AttachSourceKey()
        {
            // The target's title is used when non-empty, a fixed default key otherwise. Other
            // types get a different fixed resource string.
            if (this.TargetType() == MenuTargetType.Report)
            {
                if (!string.IsNullOrEmpty(this.ReportMain().GetTitle()))
                {
                    return this.ReportMain().GetTitle();
                }
                else
                {
                    return ResourceKeys.auht();
                }
            }

            if (this.TargetType() == MenuTargetType.Form)
            {
                if (!string.IsNullOrEmpty(this.Form().GetTitle()))
                {
                    return this.Form().GetTitle();
                }
                else
                {
                    return ResourceKeys.auht();
                }
            }
            return ResourceKeys.ahpr();
        }

        public string AttachSourceName()
        {
            if (this.TargetType() == MenuTargetType.Report)
            {
                // Reads the caption from the report or form. Other target types get a fixed
                // resource string.
                return this.ReportMain().GetCaption();
            }

            if (this.TargetType() == MenuTargetType.Form)
            {
                return this.Form().GetCaption();
            }

            return ResourceKeys.ahpr();
        }

        internal ColumnFieldModel ColumnForField(string c)
        {
            // For reports, c is a report field serial number. For forms, c is a form-field serial:
            // it is mapped to its column through ColumnSNO, and it must exist in the map, or
            // reading ColumnSNO throws.
            if (this.TargetType() == MenuTargetType.Report)
            {
                return SysReportField.FindByNo(this.ReportMain().ReportFields, c);
            }

            if (this.TargetType() == MenuTargetType.Form)
            {
                var i = this.FindFormFieldInMap(c);
                return SysSetColumn.FindColumnBySNO(this.Columns(), i.ColumnSNO);
            }

            return null;
        }

        internal string FieldDisplayName(string c)
        {
            // Same lookup as ColumnForField, but reads Name directly, so a missing report field or
            // column throws instead of returning null.
            if (this.TargetType() == MenuTargetType.Report)
            {
                return SysReportField.FindByNo(this.ReportMain().ReportFields, c).Name;
            }

            if (this.TargetType() == MenuTargetType.Form)
            {
                var i = this.FindFormFieldInMap(c);
                return SysSetColumn.FindColumnBySNO(this.Columns(), i.ColumnSNO).Name;
            }

            return ResourceKeys.ahpr();
        }

        internal string FieldDescription(string c)
        {
            // A missing report field or column gives a fixed resource string. For forms the form
            // field itself must still exist in the map.
            if (this.TargetType() == MenuTargetType.Report)
            {
                var i = SysReportField.FindByNo(this.ReportMain().ReportFields, c);
                if (i == null)
                {
                    return ResourceKeys.ahpr();
                }
                return i.GetSqlDot();
            }

            if (this.TargetType() == MenuTargetType.Form)
            {
                var i = this.FindFormFieldInMap(c);
                var r = SysSetColumn.FindColumnBySNO(this.Columns(), i.ColumnSNO);
                if (r == null)
                {
                    return ResourceKeys.ahpr();
                }
                return r.GetSqlDot();
            }

            return ResourceKeys.ahpr();
        }

        internal DbCommonDataType FieldDataType(string c)
        {
            // Like FieldDisplayName, this throws when the field or column is missing. Other types
            // default to VARCHAR.
            if (this.TargetType() == MenuTargetType.Report)
            {
                return SysReportField.FindByNo(this.ReportMain().ReportFields, c).DataType;
            }

            if (this.TargetType() == MenuTargetType.Form)
            {
                var i = this.FindFormFieldInMap(c);
                return SysSetColumn.FindColumnBySNO(this.Columns(), i.ColumnSNO).DataType;
            }

            return DbCommonDataType.VARCHAR;
        }

        internal string RefFieldName()
        {
            // For reports, the field serial comes from GetTitleText(). For other types RefColumn()
            // is used, and it is null for non-forms or an unresolved reference, so Name would
            // throw.
            if (this.TargetType() == MenuTargetType.Report)
            {
                return SysReportField.FindByNo(this.ReportMain().ReportFields, this.ReportMain().GetTitleText()).Name;
            }

            return this.RefColumn().Name;
        }

        internal DbCommonDataType RefFieldDataType()
        {
            if (this.TargetType() == MenuTargetType.Report)
            {
                return SysReportField.FindByNo(this.ReportMain().ReportFields, this.ReportMain().GetTitleText()).DataType;
            }
            return this.RefColumn().DataType;
        }

        internal bool IsRefFieldFlagged()
        {
            // Same report lookup as RefFieldName, reporting whether the field needs a dot prefix
            // via NeedsDot().
            if (this.TargetType() == MenuTargetType.Report)
            {
                return SysReportField.FindByNo(this.ReportMain().ReportFields, this.ReportMain().GetTitleText()).NeedsDot();
            }
            return this.RefColumn().NeedsDot();
        }



    }
}
