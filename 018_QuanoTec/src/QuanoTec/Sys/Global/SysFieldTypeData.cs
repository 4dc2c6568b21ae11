/*
 * Builds lookup maps that sort the field names of a set of system tables into fourteen categories.
 * Each category is a dictionary from table name to the list of that table's field names. Every
 * table name and field name is the string returned by a Core2.ResourceKeys call. The public
 * constructor, and so the shared Current instance, loads all twenty-six tables through initData.
 * InitSingleData and the four Init*Data helpers build separate instances holding one of four
 * tables. Each table_sys_* method sends its fields through a category wrapper into the generic
 * addHtmlDic helper, and getPageDesignConfigJsonField later filters the json category for
 * page-design entries.
 */
using System.Collections.Generic;

namespace QuanoTec.Sys.Global
{
    /// <summary>
    /// The maps are public fields, so changes made through Current by one caller are seen by every
    /// other user of Current. Single-table instances keep their own, separate maps.
    /// </summary>
    public class SysFieldTypeData
    {
        /// <summary>
        /// Every map below is keyed by table name and lists that table's fields in the order its
        /// table_sys_* method added them. A table is a key only if its method adds at least one
        /// field to that category. This one is filled by the single-argument addHtmlDic, with
        /// fields from the master, report_main, free_page, set_form_field and set_form tables.
        /// </summary>
        public Dictionary<string, List<string>> htmlFieldDic = new Dictionary<string, List<string>>();
        public Dictionary<string, List<string>> otherFieldDic = new Dictionary<string, List<string>>();
        /// <summary>
        /// Json-category fields. This is the only map that a method in this class reads, through
        /// getPageDesignConfigJsonField, which keeps two field names in three tables.
        /// </summary>
        public Dictionary<string, List<string>> jsonFieldDic = new Dictionary<string, List<string>>();
        public Dictionary<string, List<string>> jsClassFieldDic = new Dictionary<string, List<string>>();
        public Dictionary<string, List<string>> jsDataFieldDic = new Dictionary<string, List<string>>();
        public Dictionary<string, List<string>> jsObserversFieldDic = new Dictionary<string, List<string>>();
        /// <summary>
        /// Only the free_page table writes here, with its PageProps field, so in any instance
        /// without that table this map stays empty.
        /// </summary>
        public Dictionary<string, List<string>> jsPropsFieldDic = new Dictionary<string, List<string>>();
        public Dictionary<string, List<string>> jsComputedFieldDic = new Dictionary<string, List<string>>();
        public Dictionary<string, List<string>> scriptClassFieldDic = new Dictionary<string, List<string>>();
        public Dictionary<string, List<string>> scriptFieldDic = new Dictionary<string, List<string>>();
        public Dictionary<string, List<string>> styleFieldDic = new Dictionary<string, List<string>>();
        public Dictionary<string, List<string>> scriptMethodFieldDic = new Dictionary<string, List<string>>();
        public Dictionary<string, List<string>> jsMethodFieldDic = new Dictionary<string, List<string>>();
        /// <summary>
        /// Besides PackageId, this map also collects NewPackageId and SchemaPackageId from
        /// set_table and AppId from pick_list, so one table can have more than one package field.
        /// </summary>
        public Dictionary<string, List<string>> packageFieldDic = new Dictionary<string, List<string>>();

        /// <summary>
        /// The shared instance is built once, when the type is first initialized, by running the
        /// public constructor and so loading all twenty-six tables. If any Core2.ResourceKeys call
        /// throws during this, the runtime surfaces it as a TypeInitializationException on first
        /// use of the class.
        /// </summary>
        public static SysFieldTypeData Current = new SysFieldTypeData();

        /// <summary>
        /// Loads every table. Each new instance repeats that whole build, so code that needs only
        /// one of the four supported tables can use InitSingleData instead.
        /// </summary>
        public SysFieldTypeData()
        {
            // initData ignores initName when isInitAll is true, so the DefaultInitName value
            // passed here has no effect on what gets loaded.
            initData(true, Core2.ResourceKeys.DefaultInitName());
        }

        /// <summary>
        /// Because this constructor is private, single-table instances come only through
        /// InitSingleData and the named helpers. Passing false makes initData take its single-table
        /// branch.
        /// </summary>
        private SysFieldTypeData(string initName)
        {
            this.initData(false, initName);
        }
        /// <summary>
        /// Returns a new, unshared instance holding only the table that matches initName. A name
        /// that none of the four branches in initData recognises gives an instance whose fourteen
        /// maps are all empty.
        /// </summary>
        public static SysFieldTypeData InitSingleData(string initName)
        {
            return new SysFieldTypeData(initName);
        }

        /// <summary>
        /// Files a field under the html category. It is the two-argument shortcut; the
        /// three-argument overload below is the generic helper that every category wrapper calls.
        /// </summary>
        private void addHtmlDic(string field, string tableName)
        {
            this.addHtmlDic(this.htmlFieldDic, field, tableName);
        }

        /// <summary>
        /// Appends field to the list for tableName, creating the list when the table gets its first
        /// field. No duplicate check is made, so running a table_sys_* method twice on one instance
        /// (for example by calling initData again) adds every field a second time. With the default
        /// string comparer, table names match case-sensitively and a null tableName throws
        /// ArgumentNullException.
        /// </summary>
        private void addHtmlDic(Dictionary<string, List<string>> dic, string field, string tableName)
        {
            // For a table that already exists, the stored list object is changed in place, so no
            // reassignment into the dictionary is needed.
            if (dic.ContainsKey(tableName))
            {
                dic[tableName].Add(field);
            }
            else
            {
                // First field for this table: a one-element list is created and stored. Example:
                // calls with field A and then field B for table T leave dic[T] as [A, B].
                List<string> fields = new List<string>();
                fields.Add(field);
                dic.Add(tableName, fields);
            }
        }

        /// <summary>
        /// Files a field under the other category, which most table methods use for fields that get
        /// no more specific kind.
        /// </summary>
        private void addOtherFieldDic(string field, string tableName)
        {
            this.addHtmlDic(this.otherFieldDic, field, tableName);
        }


        /// <summary>
        /// Json-category wrapper. Its entries are the ones getPageDesignConfigJsonField filters.
        /// </summary>
        private void addJsonFieldDic(string field, string tableName)
        {
            this.addHtmlDic(this.jsonFieldDic, field, tableName);
        }
        /// <summary>
        /// Builds a new dictionary holding only the SysSetForm, SysFreePage and SysReportMain
        /// tables, each limited to its PageDesignConfigJson and StatusBarConfigJson fields from the
        /// json map. Traced on an instance from the public constructor: set_form gives both names,
        /// while report_main and free_page give only PageDesignConfigJson. flow_define, master and
        /// print_set also file PageDesignConfigJson but are skipped because their tables are not
        /// among the three.
        /// </summary>
        public Dictionary<string, List<string>> getPageDesignConfigJsonField()
        {
            // This local has the same name as the field. Inside this method the unqualified name
            // is the result, and this.jsonFieldDic is the source.
            Dictionary<string, List<string>> jsonFieldDic = new Dictionary<string, List<string>>();
            foreach (var item in this.jsonFieldDic.Keys)
            {
                // Names are compared by string value. A table that is missing from the json map is
                // absent from the result, not given an empty list.
                if (item == Core2.ResourceKeys.SysSetForm() || item == Core2.ResourceKeys.SysFreePage() || item == Core2.ResourceKeys.SysReportMain())
                {
                    List<string> fields = new List<string>();
                    // Fields keep the order in which the table method added them; for set_form,
                    // PageDesignConfigJson comes before StatusBarConfigJson.
                    foreach (var field in this.jsonFieldDic[item])
                    {
                        if (field == Core2.ResourceKeys.PageDesignConfigJson() || field == Core2.ResourceKeys.StatusBarConfigJson())
                        {
                            fields.Add(field);
                        }
                    }
                    // A matching table is added even when none of its fields pass, which gives an
                    // empty list. The dictionary and lists are new objects, so editing the result
                    // does not change this instance's maps.
                    jsonFieldDic.Add(item, fields);
                }
            }
            return jsonFieldDic;
        }

        /// <summary>
        /// jsClass category. Only report_main, free_page and set_form write to it.
        /// </summary>
        private void addJsClassFieldDic(string field, string tableName)
        {
            this.addHtmlDic(this.jsClassFieldDic, field, tableName);
        }


        /// <summary>
        /// jsData category, fed by ServerState, BeforeShowData and SubTableDefine from report_main,
        /// free_page and set_form.
        /// </summary>
        private void addJsDataFieldDic(string field, string tableName)
        {
            this.addHtmlDic(this.jsDataFieldDic, field, tableName);
        }

        /// <summary>
        /// jsObservers category. It holds StoreObservers and RouteUpdateObservers entries from
        /// those same three tables.
        /// </summary>
        private void addJsObserversFieldDic(string field, string tableName)
        {
            this.addHtmlDic(this.jsObserversFieldDic, field, tableName);
        }

        /// <summary>
        /// jsProps wrapper, called once, from table_sys_free_page.
        /// </summary>
        private void addJsPropsFieldDic(string field, string tableName)
        {
            this.addHtmlDic(this.jsPropsFieldDic, field, tableName);
        }

        /// <summary>
        /// jsComputed category, with PageComputed and StoreComputed entries from report_main,
        /// free_page and set_form.
        /// </summary>
        private void addJsComputedFieldDic(string field, string tableName)
        {
            this.addHtmlDic(this.jsComputedFieldDic, field, tableName);
        }


        /// <summary>
        /// scriptClass category, written by ten of the table methods, including report_main,
        /// free_page and set_form.
        /// </summary>
        private void addScriptClassFieldDic(string field, string tableName)
        {
            this.addHtmlDic(this.scriptClassFieldDic, field, tableName);
        }

        /// <summary>
        /// script category wrapper. Some field names, such as WebApiScript and WebScScript, land
        /// here from several tables.
        /// </summary>
        private void addScriptFieldDic(string field, string tableName)
        {
            this.addHtmlDic(this.scriptFieldDic, field, tableName);
        }

        /// <summary>
        /// style category. GlobalCssScript lands here for global and set_form but in jsMethod for
        /// report_main.
        /// </summary>
        private void addStyleFieldDic(string field, string tableName)
        {
            this.addHtmlDic(this.styleFieldDic, field, tableName);
        }

        /// <summary>
        /// scriptMethod category. Url and ResourcesControllerType come here from report_main and
        /// set_form, but go to other from global.
        /// </summary>
        private void addScriptMethodFieldDic(string field, string tableName)
        {
            this.addHtmlDic(this.scriptMethodFieldDic, field, tableName);
        }

        /// <summary>
        /// jsMethod category. Besides the three page tables, operate and print_set also write
        /// script fields here.
        /// </summary>
        private void addJsMethodFieldDic(string field, string tableName)
        {
            this.addHtmlDic(this.jsMethodFieldDic, field, tableName);
        }

        /// <summary>
        /// package category wrapper. See packageFieldDic for the keys it holds besides PackageId.
        /// </summary>
        private void addPackageFieldDic(string field, string tableName)
        {
            this.addHtmlDic(this.packageFieldDic, field, tableName);
        }

        /// <summary>
        /// With isInitAll true, runs all twenty-six table methods in a fixed order and ignores
        /// initName. With false, loads at most one table, chosen by initName. Each call appends to
        /// the existing maps, so calling it on an instance that is already loaded repeats entries
        /// instead of replacing them.
        /// </summary>
        public void initData(bool isInitAll, string initName)
        {
            // Each table method receives its own key, so the table name stored in every map is the
            // value returned by the matching ResourceKeys call.
            if (isInitAll)
            {  //系统表格创建项目
                table_sys_app_package(Core2.ResourceKeys.SysAppPackage());
                table_sys_flow_define(Core2.ResourceKeys.SysFlowDefine());
                table_sys_free_controller(Core2.ResourceKeys.SysFreeController());
                table_sys_free_page(Core2.ResourceKeys.SysFreePage());
                table_sys_global(Core2.ResourceKeys.GlobalFeatures());
                table_sys_master(Core2.ResourceKeys.SysMaster());
                table_sys_msg_template(Core2.ResourceKeys.SysMsgTemplate());
                table_sys_operate(Core2.ResourceKeys.SysOperate());
                table_sys_point_app(Core2.ResourceKeys.SysPointApp());
                table_sys_print_set(Core2.ResourceKeys.SysPrintSet());
                table_sys_report_field(Core2.ResourceKeys.SysReportField());
                table_sys_report_main(Core2.ResourceKeys.SysReportMain());
                table_sys_report_nested(Core2.ResourceKeys.SysReportNested());
                table_sys_set_condition(Core2.ResourceKeys.SysSetCondition());
                table_sys_set_connector(Core2.ResourceKeys.SysSetConnector());
                table_sys_set_database(Core2.ResourceKeys.SysSetDatabase());
                table_sys_set_form(Core2.ResourceKeys.SysSetForm());
                table_sys_set_form_field(Core2.ResourceKeys.SysSetFormField());
                table_sys_set_form_print_page(Core2.ResourceKeys.SysSetFormPrintPage());
                table_sys_set_form_tab(Core2.ResourceKeys.SysSetFormTab());
                table_sys_set_job(Core2.ResourceKeys.SysSetJob());
                table_sys_set_script(Core2.ResourceKeys.SysSetScript());
                table_sys_set_table(Core2.ResourceKeys.SysSetTable());
                table_sys_set_theme(Core2.ResourceKeys.SysSetTheme());
                table_sys_setting(Core2.ResourceKeys.SysSetting());
                table_sys_pick_list(Core2.ResourceKeys.SysPickList());
            }
            else
            {
                //单一表
                if (initName == Core2.ResourceKeys.SysReportMain())
                {
                    // Only these four names are recognised, the same four the Init*Data helpers
                    // pass. Any other initName matches no branch and leaves every map empty.
                    this.table_sys_report_main(Core2.ResourceKeys.SysReportMain());
                }
                else if (initName == Core2.ResourceKeys.SysSetForm())
                {
                    this.table_sys_set_form(Core2.ResourceKeys.SysSetForm());
                }
                else if (initName == Core2.ResourceKeys.SysSetTable())
                {
                    this.table_sys_set_table(Core2.ResourceKeys.SysSetTable());
                }
                else if (initName == Core2.ResourceKeys.SysFreePage())
                {
                    this.table_sys_free_page(Core2.ResourceKeys.SysFreePage());
                }
            }
        }

        /// <summary>
        /// Builds an instance holding only report_main. getPageDesignConfigJsonField on it returns
        /// one entry with only PageDesignConfigJson. The set_form and set_table helpers below are
        /// internal, so only code in the same assembly can call them.
        /// </summary>
        public static SysFieldTypeData InitSysReportMainData()
        {
            return SysFieldTypeData.InitSingleData(Core2.ResourceKeys.SysReportMain());
        }

        /// <summary>
        /// Builds an instance holding only free_page. free_page files both ActionRelationJson and
        /// PageDesignConfigJson as json, but only the second passes getPageDesignConfigJsonField.
        /// </summary>
        public static SysFieldTypeData InitSysFreePageData()
        {
            return SysFieldTypeData.InitSingleData(Core2.ResourceKeys.SysFreePage());
        }

        /// <summary>
        /// Builds an instance holding only set_form. getPageDesignConfigJsonField on it returns
        /// that table with both PageDesignConfigJson and StatusBarConfigJson.
        /// </summary>
        internal static SysFieldTypeData InitSetFormData()
        {
            return SysFieldTypeData.InitSingleData(Core2.ResourceKeys.SysSetForm());
        }

        /// <summary>
        /// Builds an instance holding only set_table. set_table files no json fields, so
        /// getPageDesignConfigJsonField on this result returns an empty dictionary.
        /// </summary>
        internal static SysFieldTypeData InitSetTableData()
        {
            return SysFieldTypeData.InitSingleData(Core2.ResourceKeys.SysSetTable());
        }

        /// <summary>
        /// Both fields go to other. The table methods are public, so calling one directly adds its
        /// table to an existing instance, with the same no-duplicate-check behaviour as addHtmlDic.
        /// </summary>
        public void table_sys_app_package(string tableName)
        {
            this.addOtherFieldDic(Core2.ResourceKeys.AppPackageSchemaId(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.AppPackageSchemaName(), tableName);
        }
        /// <summary>
        /// PageDesignConfigJson, NotifyJson and SetFieldsJson go to json and the rest to other.
        /// This table's page-design entry is not picked up by getPageDesignConfigJsonField.
        /// </summary>
        public void table_sys_flow_define(string tableName)
        {
            this.addJsonFieldDic(Core2.ResourceKeys.PageDesignConfigJson(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.DataTableRel(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.DataTableName(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.IfCondition(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.IfConditionScript(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.InternalSqlScript(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.StartSqlScript(), tableName);
            this.addJsonFieldDic(Core2.ResourceKeys.NotifyJson(), tableName);
            this.addJsonFieldDic(Core2.ResourceKeys.SetFieldsJson(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.ViewResultUrl(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.ViewMyUrl(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.DesignType(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.DesignUrl(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.StepFormIsStep(), tableName);
        }
        /// <summary>
        /// Files one scriptClass field and one package field.
        /// </summary>
        public void table_sys_free_controller(string tableName)
        {
            this.addScriptClassFieldDic(Core2.ResourceKeys.ActionMemo(), tableName);
            this.addPackageFieldDic(Core2.ResourceKeys.PackageId(), tableName);
        }
        /// <summary>
        /// Password, WebApiScript and WebScScript get the same categories here as in set_connector
        /// and setting. Url and ResourcesControllerType go to other here but to scriptMethod in
        /// report_main and set_form, so a field's category must be looked up by table, not by field
        /// name alone.
        /// </summary>
        public void table_sys_global(string tableName)
        {
            this.addOtherFieldDic(Core2.ResourceKeys.CodeBehindJson(), tableName);
            this.addPackageFieldDic(Core2.ResourceKeys.PackageId(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.Path(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.Url(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.ResourcesControllerType(), tableName);
            this.addJsonFieldDic(Core2.ResourceKeys.ServerInfoJson(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.ServerState(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.SiteDomain(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.ExcelExportScript(), tableName);
            this.addStyleFieldDic(Core2.ResourceKeys.GlobalCssScript(), tableName);
            this.addScriptFieldDic(Core2.ResourceKeys.GlobalJsScript(), tableName);
            this.addScriptFieldDic(Core2.ResourceKeys.GlobalSql(), tableName);
            this.addScriptClassFieldDic(Core2.ResourceKeys.GlobalScClass(), tableName);
            this.addScriptFieldDic(Core2.ResourceKeys.GlobalScScript(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.OperateControllerType(), tableName);
            this.addJsonFieldDic(Core2.ResourceKeys.GlobalPageDesignConfigJson(), tableName);
            this.addScriptFieldDic(Core2.ResourceKeys.GlobalPowerSql(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.Password(), tableName);
            this.addScriptFieldDic(Core2.ResourceKeys.WebApiScript(), tableName);
            this.addScriptFieldDic(Core2.ResourceKeys.WebScScript(), tableName);
        }
        /// <summary>
        /// Uses five categories: html, script, style, json and other. Its PageDesignConfigJson is
        /// not among the entries that getPageDesignConfigJsonField returns.
        /// </summary>
        public void table_sys_master(string tableName)
        {
            this.addScriptFieldDic(Core2.ResourceKeys.AddScript(), tableName);
            this.addScriptFieldDic(Core2.ResourceKeys.ApiConnectScript(), tableName);
            this.addHtmlDic(Core2.ResourceKeys.AuditDate(), tableName);
            this.addScriptFieldDic(Core2.ResourceKeys.BeforeSaveScript(), tableName);
            this.addStyleFieldDic(Core2.ResourceKeys.CssScript(), tableName);
            this.addJsonFieldDic(Core2.ResourceKeys.DefaultJson(), tableName);
            this.addJsonFieldDic(Core2.ResourceKeys.PageDesignConfigJson(), tableName);
            this.addHtmlDic(Core2.ResourceKeys.EditDate(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.EditScript(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.IdentityId(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.JsClass(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.JsClassJson(), tableName);
            this.addHtmlDic(Core2.ResourceKeys.LastEditDate(), tableName);
            this.addScriptFieldDic(Core2.ResourceKeys.MobileFormTableName(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.MobileIndexTableName(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.MobileListDeleteSql(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.MobileListDetailSql(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.MobileListInfoSql(), tableName);
            this.addScriptFieldDic(Core2.ResourceKeys.MobileListScript(), tableName);
            this.addScriptFieldDic(Core2.ResourceKeys.OpenListDeleteSql(), tableName);
            this.addScriptFieldDic(Core2.ResourceKeys.OpenListDetailSql(), tableName);
            this.addHtmlDic(Core2.ResourceKeys.OpenListInfoSql(), tableName);
            this.addStyleFieldDic(Core2.ResourceKeys.OpenListScript(), tableName);
            this.addHtmlDic(Core2.ResourceKeys.MasterPrintScript(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.RemoveScript(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.ReviewDate(), tableName);
            this.addHtmlDic(Core2.ResourceKeys.ReviewScript(), tableName);
            this.addHtmlDic(Core2.ResourceKeys.RunController(), tableName);
            this.addHtmlDic(Core2.ResourceKeys.RunMode(), tableName);
            this.addHtmlDic(Core2.ResourceKeys.SchemaId(), tableName);
            this.addHtmlDic(Core2.ResourceKeys.SearchScript(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.SelectDataSorting(), tableName);
        }
        /// <summary>
        /// Both template fields go to other.
        /// </summary>
        public void table_sys_msg_template(string tableName)
        {
            this.addOtherFieldDic(Core2.ResourceKeys.DefaultTemplate(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.ReviewTemplate(), tableName);
        }
        /// <summary>
        /// Spreads fields over jsMethod, script, json, other and scriptMethod.
        /// </summary>
        public void table_sys_operate(string tableName)
        {
            this.addJsMethodFieldDic(Core2.ResourceKeys.BackScript(), tableName);
            this.addScriptFieldDic(Core2.ResourceKeys.CheckSubmitType(), tableName);
            this.addJsonFieldDic(Core2.ResourceKeys.ConfigJson(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.ConfigUrl(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.ControllerType(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.OperateDefaultJson(), tableName);
            this.addScriptMethodFieldDic(Core2.ResourceKeys.OperateDefineJson(), tableName);
            this.addScriptMethodFieldDic(Core2.ResourceKeys.PositionJson(), tableName);
            this.addScriptMethodFieldDic(Core2.ResourceKeys.OperateScript(), tableName);
        }
        /// <summary>
        /// Files two other fields.
        /// </summary>
        public void table_sys_point_app(string tableName)
        {
            this.addOtherFieldDic(Core2.ResourceKeys.CommonScript(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.Name(), tableName);
        }
        /// <summary>
        /// PageDesignConfigJson goes to json here too, but getPageDesignConfigJsonField skips this
        /// table.
        /// </summary>
        public void table_sys_print_set(string tableName)
        {
            this.addOtherFieldDic(Core2.ResourceKeys.Memo(), tableName);
            this.addJsMethodFieldDic(Core2.ResourceKeys.PrintScript(), tableName);
            this.addJsonFieldDic(Core2.ResourceKeys.PageDesignConfigJson(), tableName);
            this.addJsMethodFieldDic(Core2.ResourceKeys.ReportScript(), tableName);
        }
        /// <summary>
        /// All eleven fields go to the other category.
        /// </summary>
        public void table_sys_report_field(string tableName)
        {
            this.addOtherFieldDic(Core2.ResourceKeys.CodeRule(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.DefaultValue(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.FormatScript(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.InType(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.OutValidate(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.OutValidateSql(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.OutValue(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.OutValueSql(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.ResourceSql(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.ResourceValue(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.Title(), tableName);
        } 
        /// <summary>
        /// NestedTitle is also filed as other by set_form_tab, under that table's key.
        /// </summary>
        public void table_sys_report_nested(string tableName)
        {
            this.addOtherFieldDic(Core2.ResourceKeys.NestedTitle(), tableName);
        }
        /// <summary>
        /// Files a single package field; no other category gets an entry for this table.
        /// </summary>
        public void table_sys_set_condition(string tableName)
        {
            this.addPackageFieldDic(Core2.ResourceKeys.PackageId(), tableName);
        }
        /// <summary>
        /// Mixes other and script fields, matching how global and setting file the same names.
        /// </summary>
        public void table_sys_set_connector(string tableName)
        {
            this.addOtherFieldDic(Core2.ResourceKeys.ConnectType(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.Password(), tableName);
            this.addScriptFieldDic(Core2.ResourceKeys.WebApiScript(), tableName);
            this.addScriptFieldDic(Core2.ResourceKeys.WebScScript(), tableName);
        }
        /// <summary>
        /// Files three other fields.
        /// </summary>
        public void table_sys_set_database(string tableName)
        {
            this.addOtherFieldDic(Core2.ResourceKeys.DatabaseName(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.DesType(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.SourcePath(), tableName);
        }
        /// <summary>
        /// This table's only entry is in html.
        /// </summary>
        public void table_sys_set_form_field(string tableName)
        {
            this.addHtmlDic(Core2.ResourceKeys.OutRelationValueSelect(), tableName);
        }       
        /// <summary>
        /// Files a single other field.
        /// </summary>
        public void table_sys_set_form_print_page(string tableName)
        {
            this.addOtherFieldDic(Core2.ResourceKeys.PageFilePath(), tableName);
        }
        /// <summary>
        /// Files the same NestedTitle field as report_nested, under this table's key.
        /// </summary>
        public void table_sys_set_form_tab(string tableName)
        {
            this.addOtherFieldDic(Core2.ResourceKeys.NestedTitle(), tableName);
        }
        /// <summary>
        /// CsBody goes to scriptClass, JobDefine to scriptMethod, and PackageId to package.
        /// </summary>
        public void table_sys_set_job(string tableName)
        {
            this.addScriptClassFieldDic(Core2.ResourceKeys.CsBody(), tableName); 
            this.addScriptMethodFieldDic(Core2.ResourceKeys.JobDefine(), tableName);
            this.addPackageFieldDic(Core2.ResourceKeys.PackageId(), tableName);
        }
        /// <summary>
        /// DataTableRel goes to scriptClass here but to other in flow_define.
        /// </summary>
        public void table_sys_set_script(string tableName)
        {
            this.addScriptClassFieldDic(Core2.ResourceKeys.ScriptCsData(), tableName);
            this.addScriptClassFieldDic(Core2.ResourceKeys.DataTableRel(), tableName);
        }
        /// <summary>
        /// Uses only the scriptMethod, package, scriptClass, script and other categories, with
        /// three package fields. With no html, json, style or js* entries, a set_table-only
        /// instance leaves those maps empty.
        /// </summary>
        public void table_sys_set_table(string tableName)
        {
            this.addScriptMethodFieldDic(Core2.ResourceKeys.TableAddScript(), tableName);
            this.addPackageFieldDic(Core2.ResourceKeys.PackageId(), tableName);
            this.addScriptClassFieldDic(Core2.ResourceKeys.CsClass(), tableName);
            this.addScriptFieldDic(Core2.ResourceKeys.TableCsData(), tableName);
            this.addPackageFieldDic(Core2.ResourceKeys.NewPackageId(), tableName);
            this.addScriptFieldDic(Core2.ResourceKeys.SchemaDatabase(), tableName);
            this.addScriptMethodFieldDic(Core2.ResourceKeys.TableEditScript(), tableName);
            this.addScriptMethodFieldDic(Core2.ResourceKeys.ListDeleteScript(), tableName);
            this.addScriptMethodFieldDic(Core2.ResourceKeys.ListDetailScript(), tableName);
            this.addScriptMethodFieldDic(Core2.ResourceKeys.ListEventScript(), tableName);
            this.addScriptMethodFieldDic(Core2.ResourceKeys.ListInfoScript(), tableName);
            this.addScriptMethodFieldDic(Core2.ResourceKeys.ListScript(), tableName);
            this.addScriptMethodFieldDic(Core2.ResourceKeys.MobileListDeleteScript(), tableName);
            this.addScriptMethodFieldDic(Core2.ResourceKeys.MobileListDetailScript(), tableName);
            this.addScriptMethodFieldDic(Core2.ResourceKeys.MobileListEventScript(), tableName);
            this.addScriptMethodFieldDic(Core2.ResourceKeys.MobileListInfoScript(), tableName);
            this.addScriptFieldDic(Core2.ResourceKeys.TableMobileListScript(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.SchemaName(), tableName);
            this.addPackageFieldDic(Core2.ResourceKeys.SchemaPackageId(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.SchemaSql(), tableName);
            this.addScriptFieldDic(Core2.ResourceKeys.TableRemoveScript(), tableName);
            this.addScriptFieldDic(Core2.ResourceKeys.TableClass(), tableName);
        }
        /// <summary>
        /// Files one field each in json, style and script.
        /// </summary>
        public void table_sys_set_theme(string tableName)
        {
            this.addJsonFieldDic(Core2.ResourceKeys.ThemeConfigJson(), tableName);
            this.addStyleFieldDic(Core2.ResourceKeys.CssStyle(), tableName);
            this.addScriptFieldDic(Core2.ResourceKeys.JsScope(), tableName);
        }
        /// <summary>
        /// GlobalScScript goes to script, as it does in global. This table is not read by
        /// getPageDesignConfigJsonField, whatever its json entries are.
        /// </summary>
        public void table_sys_setting(string tableName)
        {
            this.addScriptClassFieldDic(Core2.ResourceKeys.ActionMemo(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.CompilerStatus(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.CompilerTime(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.CompilerType(), tableName); 
            this.addScriptFieldDic(Core2.ResourceKeys.GlobalScScript(), tableName);
            this.addStyleFieldDic(Core2.ResourceKeys.SettingCssStyle(), tableName);
            this.addPackageFieldDic(Core2.ResourceKeys.PackageId(), tableName);
            this.addScriptFieldDic(Core2.ResourceKeys.JsScript(), tableName);
            this.addJsonFieldDic(Core2.ResourceKeys.GlobalPageDesignConfigJson(), tableName);
            this.addScriptClassFieldDic(Core2.ResourceKeys.ScClass(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.Password(), tableName);
            this.addScriptFieldDic(Core2.ResourceKeys.WebApiScript(), tableName);
            this.addScriptFieldDic(Core2.ResourceKeys.WebScScript(), tableName);
        }
        /// <summary>
        /// AppId is filed in package next to PackageId, so this table has two package entries.
        /// </summary>
        public void table_sys_pick_list(string tableName)
        {
            this.addPackageFieldDic(Core2.ResourceKeys.AppId(), tableName);
            this.addScriptClassFieldDic(Core2.ResourceKeys.ActionMemo(), tableName);
            this.addScriptMethodFieldDic(Core2.ResourceKeys.PickBackScript(), tableName);
            this.addScriptMethodFieldDic(Core2.ResourceKeys.BeforeShowScript(), tableName);
            this.addScriptMethodFieldDic(Core2.ResourceKeys.PickDefineJson(), tableName);
            this.addPackageFieldDic(Core2.ResourceKeys.PackageId(), tableName);
        }

         
        /// <summary>
        /// This is one of the three tables read by getPageDesignConfigJsonField. It adds
        /// PageDesignConfigJson but not StatusBarConfigJson, so that method returns only the first
        /// for it. Its fields reach every category except style and jsProps.
        /// </summary>
        public void table_sys_report_main(string tableName)
        {
            this.addOtherFieldDic(Core2.ResourceKeys.AddRedirectUrl(), tableName);
            this.addHtmlDic(Core2.ResourceKeys.CreateDate(), tableName);
            this.addHtmlDic(Core2.ResourceKeys.CreateUserCid(), tableName);
            this.addHtmlDic(Core2.ResourceKeys.CreateUserId(), tableName);
            this.addHtmlDic(Core2.ResourceKeys.CreateUserName(), tableName);
            this.addHtmlDic(Core2.ResourceKeys.DeleteDate(), tableName);

            this.addHtmlDic(Core2.ResourceKeys.DeleteUserCid(), tableName);
            this.addScriptMethodFieldDic(Core2.ResourceKeys.Define(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.DeleteUserId(), tableName);
            this.addHtmlDic(Core2.ResourceKeys.DeleteUserName(), tableName);
            this.addScriptMethodFieldDic(Core2.ResourceKeys.Url(), tableName);
            this.addScriptMethodFieldDic(Core2.ResourceKeys.ResourcesControllerType(), tableName);
            this.addJsonFieldDic(Core2.ResourceKeys.ServerInfoJson(), tableName);
            this.addJsDataFieldDic(Core2.ResourceKeys.ServerState(), tableName);
            this.addJsClassFieldDic(Core2.ResourceKeys.SiteDomain(), tableName);
            this.addJsClassFieldDic(Core2.ResourceKeys.FormLoadClass(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.IndexUrl(), tableName);
            this.addJsMethodFieldDic(Core2.ResourceKeys.ExcelExportScript(), tableName);
            this.addJsMethodFieldDic(Core2.ResourceKeys.PrintCustomScript(), tableName);
            this.addJsMethodFieldDic(Core2.ResourceKeys.PrintDefaultScript(), tableName);
            this.addJsMethodFieldDic(Core2.ResourceKeys.PrintPreviewScript(), tableName);

            this.addJsMethodFieldDic(Core2.ResourceKeys.ReportPrintScript(), tableName);
            this.addJsMethodFieldDic(Core2.ResourceKeys.EditTopScript(), tableName);
            this.addJsMethodFieldDic(Core2.ResourceKeys.EditBottomScript(), tableName);
            this.addJsMethodFieldDic(Core2.ResourceKeys.EditLeftScript(), tableName);
            this.addJsMethodFieldDic(Core2.ResourceKeys.EditRightScript(), tableName);
            // GlobalCssScript goes to jsMethod here, whereas global and set_form put it in style.
            this.addJsMethodFieldDic(Core2.ResourceKeys.GlobalCssScript(), tableName);

            this.addJsObserversFieldDic(Core2.ResourceKeys.StoreObservers(), tableName);
            this.addJsonFieldDic(Core2.ResourceKeys.PageDesignConfigJson(), tableName);
            this.addPackageFieldDic(Core2.ResourceKeys.PackageId(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.LastUpdateDate(), tableName);
            this.addScriptClassFieldDic(Core2.ResourceKeys.ScriptClass(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.SchemaSql(), tableName);
            this.addJsComputedFieldDic(Core2.ResourceKeys.StoreComputed(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.LastUpdateUserId(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.LastUpdateUserName(), tableName);

            this.addScriptFieldDic(Core2.ResourceKeys.MobileFormDataScript(), tableName);
            this.addJsonFieldDic(Core2.ResourceKeys.FlowJsonConfig(), tableName);
            this.addJsonFieldDic(Core2.ResourceKeys.StoreJsonConfig(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.PowerDefineType(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.PowerRelationId(), tableName);
            this.addScriptFieldDic(Core2.ResourceKeys.StoreQueryScript(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.SetPowerType(), tableName);
            this.addScriptClassFieldDic(Core2.ResourceKeys.SetPowerDefine(), tableName);

        }
        /// <summary>
        /// This is the only table that writes jsProps. It is also read by
        /// getPageDesignConfigJsonField, contributing PageDesignConfigJson, while
        /// ActionRelationJson in the same map is filtered out.
        /// </summary>
        public void table_sys_free_page(string tableName)
        {
            this.addHtmlDic(Core2.ResourceKeys.PageTitle(), tableName);
            this.addJsMethodFieldDic(Core2.ResourceKeys.ActionScript(), tableName);
            this.addJsonFieldDic(Core2.ResourceKeys.ActionRelationJson(), tableName);
            this.addJsDataFieldDic(Core2.ResourceKeys.BeforeShowData(), tableName);
            this.addJsClassFieldDic(Core2.ResourceKeys.BeforeShowClass(), tableName);
            this.addJsClassFieldDic(Core2.ResourceKeys.CreatedClass(), tableName);
            this.addJsMethodFieldDic(Core2.ResourceKeys.DestoryScript(), tableName);
            this.addJsMethodFieldDic(Core2.ResourceKeys.FreePageApi(), tableName);
            this.addJsMethodFieldDic(Core2.ResourceKeys.RouteLeaveScript(), tableName);
            this.addJsMethodFieldDic(Core2.ResourceKeys.VueMethods(), tableName);
            this.addJsMethodFieldDic(Core2.ResourceKeys.VueScript(), tableName);
            this.addJsMethodFieldDic(Core2.ResourceKeys.MountedScript(), tableName);
            this.addJsMethodFieldDic(Core2.ResourceKeys.WatchScript(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.PageJson(), tableName);
            this.addStyleFieldDic(Core2.ResourceKeys.PageStyle(), tableName);
            this.addJsPropsFieldDic(Core2.ResourceKeys.PageProps(), tableName);


            this.addJsObserversFieldDic(Core2.ResourceKeys.RouteUpdateObservers(), tableName);
            this.addJsonFieldDic(Core2.ResourceKeys.PageDesignConfigJson(), tableName);
            this.addJsComputedFieldDic(Core2.ResourceKeys.PageComputed(), tableName);
            this.addPackageFieldDic(Core2.ResourceKeys.PackageId(), tableName);
            this.addScriptClassFieldDic(Core2.ResourceKeys.PageScriptClass(), tableName);
            this.addScriptMethodFieldDic(Core2.ResourceKeys.VueMethodScript(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.SetPowerType(), tableName);
            // ScriptClass goes to other here but to scriptClass in report_main and set_form.
            this.addOtherFieldDic(Core2.ResourceKeys.ScriptClass(), tableName);
            this.addScriptClassFieldDic(Core2.ResourceKeys.SetPowerDefine(), tableName);
        }
        /// <summary>
        /// Fills every category except jsProps, and is one of the three tables read by
        /// getPageDesignConfigJsonField.
        /// </summary>
        public void table_sys_set_form(string tableName)
        {
            this.addHtmlDic(Core2.ResourceKeys.FormTitle(), tableName);
            this.addScriptMethodFieldDic(Core2.ResourceKeys.Define(), tableName);
            this.addScriptMethodFieldDic(Core2.ResourceKeys.CloseDefine(), tableName);
            this.addScriptMethodFieldDic(Core2.ResourceKeys.NoConfigDefine(), tableName);
            this.addScriptMethodFieldDic(Core2.ResourceKeys.NoConfigSave(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.PowerCondition(), tableName);
            this.addScriptMethodFieldDic(Core2.ResourceKeys.PowerDefine(), tableName);
            this.addScriptMethodFieldDic(Core2.ResourceKeys.PowerSave(), tableName);
            this.addScriptMethodFieldDic(Core2.ResourceKeys.PowerType(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.PowerUpdate(), tableName);
            this.addJsMethodFieldDic(Core2.ResourceKeys.SaveScript(), tableName);
            this.addJsMethodFieldDic(Core2.ResourceKeys.SubTableBeforeInit(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.SubTableControllerType(), tableName);
            this.addJsDataFieldDic(Core2.ResourceKeys.SubTableDefine(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.SubTableKey(), tableName);
            this.addJsMethodFieldDic(Core2.ResourceKeys.SubTableInit(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.SubTableSort(), tableName);
            this.addJsMethodFieldDic(Core2.ResourceKeys.SubTableScript(), tableName);
            this.addScriptMethodFieldDic(Core2.ResourceKeys.SubTableWillInit(), tableName);
            this.addScriptMethodFieldDic(Core2.ResourceKeys.SubTableLoadScript(), tableName);
            this.addScriptMethodFieldDic(Core2.ResourceKeys.InitMethod(), tableName);
            this.addJsMethodFieldDic(Core2.ResourceKeys.StoreSaveScript(), tableName);
            this.addScriptFieldDic(Core2.ResourceKeys.FormScript(), tableName);

            this.addHtmlDic(Core2.ResourceKeys.DeleteUserName(), tableName);
            this.addJsonFieldDic(Core2.ResourceKeys.ActionRelationJson(), tableName);
            this.addJsDataFieldDic(Core2.ResourceKeys.BeforeShowData(), tableName);
            this.addJsClassFieldDic(Core2.ResourceKeys.BeforeShowClass(), tableName);
            this.addJsClassFieldDic(Core2.ResourceKeys.CreatedClass(), tableName);
            this.addScriptMethodFieldDic(Core2.ResourceKeys.FormActionScript(), tableName);
            this.addJsMethodFieldDic(Core2.ResourceKeys.ActionScript(), tableName);
            this.addJsMethodFieldDic(Core2.ResourceKeys.FormCreatedClass(), tableName);
            this.addJsMethodFieldDic(Core2.ResourceKeys.FormDestoryClass(), tableName);
            this.addJsMethodFieldDic(Core2.ResourceKeys.FieldValueChangeMethods(), tableName);

            this.addJsMethodFieldDic(Core2.ResourceKeys.FieldValueChangeScript(), tableName);
            this.addJsMethodFieldDic(Core2.ResourceKeys.ValidateAllField(), tableName);
            this.addJsMethodFieldDic(Core2.ResourceKeys.ValidateField(), tableName);
            this.addJsMethodFieldDic(Core2.ResourceKeys.AfterSaveScript(), tableName);
            this.addJsMethodFieldDic(Core2.ResourceKeys.BeforeLoadScript(), tableName);
            this.addJsMethodFieldDic(Core2.ResourceKeys.MethodScript(), tableName);
            // PageStyle is a jsMethod field here but a style field in free_page.
            this.addJsMethodFieldDic(Core2.ResourceKeys.PageStyle(), tableName);
            this.addJsObserversFieldDic(Core2.ResourceKeys.RouteUpdateObservers(), tableName);

            this.addScriptMethodFieldDic(Core2.ResourceKeys.Url(), tableName);
            this.addScriptMethodFieldDic(Core2.ResourceKeys.ResourcesControllerType(), tableName);
            this.addJsonFieldDic(Core2.ResourceKeys.ServerInfoJson(), tableName);
            this.addJsDataFieldDic(Core2.ResourceKeys.ServerState(), tableName);
            this.addJsClassFieldDic(Core2.ResourceKeys.SiteDomain(), tableName);
            this.addJsClassFieldDic(Core2.ResourceKeys.FormLoadClass(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.IndexUrl(), tableName);
            this.addJsMethodFieldDic(Core2.ResourceKeys.ExcelExportScript(), tableName);
            this.addJsMethodFieldDic(Core2.ResourceKeys.PrintCustomScript(), tableName);
            this.addJsMethodFieldDic(Core2.ResourceKeys.PrintDefaultScript(), tableName);
            this.addJsMethodFieldDic(Core2.ResourceKeys.PrintPreviewScript(), tableName);
            this.addJsMethodFieldDic(Core2.ResourceKeys.ReportPrintScript(), tableName);
            this.addJsMethodFieldDic(Core2.ResourceKeys.EditTopScript(), tableName);
            this.addJsMethodFieldDic(Core2.ResourceKeys.EditBottomScript(), tableName);
            this.addJsMethodFieldDic(Core2.ResourceKeys.EditLeftScript(), tableName);
            this.addJsMethodFieldDic(Core2.ResourceKeys.EditRightScript(), tableName);
            // GlobalCssScript goes to style here, unlike in report_main.
            this.addStyleFieldDic(Core2.ResourceKeys.GlobalCssScript(), tableName);
            this.addJsObserversFieldDic(Core2.ResourceKeys.StoreObservers(), tableName);


            this.addJsonFieldDic(Core2.ResourceKeys.PageDesignConfigJson(), tableName);
            // set_form is the only table that adds StatusBarConfigJson, so it is the only table
            // for which getPageDesignConfigJsonField can return two fields.
            this.addJsonFieldDic(Core2.ResourceKeys.StatusBarConfigJson(), tableName);
            this.addPackageFieldDic(Core2.ResourceKeys.PackageId(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.LastUpdateDate(), tableName);
            this.addScriptClassFieldDic(Core2.ResourceKeys.ScriptClass(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.SchemaSql(), tableName);
            this.addScriptMethodFieldDic(Core2.ResourceKeys.StoreMethod(), tableName);
            this.addHtmlDic(Core2.ResourceKeys.FormHeader(), tableName);
            this.addJsComputedFieldDic(Core2.ResourceKeys.PageComputed(), tableName);
            this.addJsComputedFieldDic(Core2.ResourceKeys.StoreComputed(), tableName);
            this.addJsMethodFieldDic(Core2.ResourceKeys.AddDataScript(), tableName);
            this.addJsMethodFieldDic(Core2.ResourceKeys.EditDataScript(), tableName);
            this.addJsMethodFieldDic(Core2.ResourceKeys.IncludeScript(), tableName);
            this.addJsMethodFieldDic(Core2.ResourceKeys.ExcludeScript(), tableName);
            this.addJsMethodFieldDic(Core2.ResourceKeys.MobileSaveScript(), tableName);
            this.addJsMethodFieldDic(Core2.ResourceKeys.MobileLoadScript(), tableName);

            this.addScriptFieldDic(Core2.ResourceKeys.MobileFormDataScript(), tableName);
            this.addJsonFieldDic(Core2.ResourceKeys.FlowJsonConfig(), tableName);
            this.addJsonFieldDic(Core2.ResourceKeys.StoreJsonConfig(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.PowerDefineType(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.PowerRelationId(), tableName);
            this.addScriptFieldDic(Core2.ResourceKeys.StoreQueryScript(), tableName);
            this.addOtherFieldDic(Core2.ResourceKeys.SetPowerType(), tableName);
            this.addScriptClassFieldDic(Core2.ResourceKeys.SetPowerDefine(), tableName);
            this.addScriptClassFieldDic(Core2.ResourceKeys.VueClass(), tableName);
        }
    }
}
