/*
 * Keeps one in-memory table that maps a "category/name" key to a factory delegate that produces a
 * RazorViewBase, so views can be created by name at run time. Registration goes through
 * AddRegisterItem, which wraps the parts in a ViewRegisterItem and stores it under the joined key.
 * RegisterAll fills the table with the full set of view classes, and RegisterAllTest adds a single
 * entry. Both static GetRegisterView overloads reach GetRegisterViewCore on the shared Current
 * instance, which calls the stored factory and returns the view, or null when the key is absent.
 * The table starts empty, so one of the registration methods has to run on Current before any
 * lookup can succeed.
 */
using System;
using System.Collections.Generic;
using System.Web;
using QuanoTec.Framework;
using QuanoTec.Toolkit;

namespace QuanoTec.StartViews
{

    /// <summary>
    /// Holds the registry. Its constructor is private, so the shown code reaches it only through
    /// the static Current instance.
    /// </summary>
    internal class ViewRegister
    {
        /// <summary>
        /// This is the instance behind both static GetRegisterView overloads. The static field
        /// initializer creates it with an empty RegisterDic, and it fills only when RegisterAll or
        /// RegisterAllTest is called on it.
        /// </summary>
        internal static ViewRegister Current = new ViewRegister();
        /// <summary>
        /// Maps "category/name" to its registration using the default string comparer, so keys are
        /// case-sensitive. "Home/Login" is found, but "home/login" gives null. Keys are unique, and
        /// a second Add for the same key throws.
        /// </summary>
        internal Dictionary<string, ViewRegisterItem> RegisterDic = new Dictionary<string, ViewRegisterItem>();

        /// <summary>
        /// Private so the registry cannot be constructed from outside the class. Current is the one
        /// instance the shown code creates.
        /// </summary>
        private ViewRegister()
        {
        }

        /// <summary>
        /// Registers only the Database/Database view, giving a one-entry table. RegisterAll adds
        /// the same key. Running both on Current, or either one twice, makes Dictionary.Add throw
        /// ArgumentException for "Database/Database", so the two are alternatives and each may run
        /// once.
        /// </summary>
        public void RegisterAllTest()
        {
            // The factory ignores its argument and returns a new Database_Database every time it
            // is called.
            AddRegisterItem("Database","Database", (content) => { return new Database_Database(); });
        }

        /// <summary>
        /// Stores the factory under category + "/" + name with no checks on the input. String
        /// concatenation treats null as empty, so (null, "X") gives the key "/X" instead of
        /// failing.
        /// </summary>
        internal void AddRegisterItem(string category,string name, ViewCreateDel viewCreateDel)
        {
            // The item keeps category and name as separate fields as well as inside the key. Code
            // reading RegisterDic values can therefore get both parts without splitting the key
            // string.
            var instance = new ViewRegisterItem()
            {
                category = category,
                name = name,
                createDel = viewCreateDel
            };

            // Uses the same joining rule as GetRegisterView(category, name), which is why a lookup
            // with the same two strings finds this entry. The separator is not escaped, so ("a/b",
            // "c") and ("a", "b/c") both produce "a/b/c" and would collide.
            var key = category + "/" + name;
            // Add, not the indexer, so a repeated key raises ArgumentException instead of quietly
            // replacing the earlier factory.
            RegisterDic.Add(key, instance);
        }

        /// <summary>
        /// 获取注册视图对象
        /// app/file
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        internal static RazorViewBase GetRegisterView(string category,string name)
        { 
            // Joins the parts exactly as AddRegisterItem does, then defers to the single-key
            // overload. For example, ("Report", "ReportEdit") becomes "Report/ReportEdit".
            return GetRegisterView(category + "/" + name);
        }

        /// <summary>
        /// Looks up an already joined key, such as "Menu/MenuEdit". It always reads through
        /// Current, so the result depends on which registration method has run on that instance.
        /// </summary>
        internal static RazorViewBase GetRegisterView(string key)
        {
            // Static callers share the one table; nothing here takes a registry instance as a
            // parameter.
            return Current.GetRegisterViewCore(key);
        }

        /// <summary>
        /// Returns the view built by the registered factory, or null for an unknown key, so callers
        /// must handle null. A null key is not treated as unknown: ContainsKey throws
        /// ArgumentNullException.
        /// </summary>
        internal RazorViewBase GetRegisterViewCore(string key)
        {
            if (RegisterDic.ContainsKey(key))
            {
                // Calls the factory on every lookup and passes null as its argument. Every factory
                // registered in this class ignores that argument and uses new, so two lookups of
                // the same key return two separate view objects, not a cached one.
                return RegisterDic[key].createDel(null);
            }
            else
            {
                // A key that was never registered, or was registered with different casing, ends
                // here as null rather than as an exception.
                return null;
            }
        }

        /// <summary>
        /// Registers every view of this module, grouped by category. The order of the calls does
        /// not affect lookups. What matters is that each category/name pair appears once, because a
        /// repeat throws and stops all the registrations after it.
        /// </summary>
        public void RegisterAll()
        { 
            // Each factory builds a class whose name is the category, an underscore and the name.
            // For example, ("AppPackage", "AllDependencyPackage") gives the key
            // "AppPackage/AllDependencyPackage" and the type AppPackage_AllDependencyPackage.
            AddRegisterItem("AppPackage","AllDependencyPackage", (content) => { return new AppPackage_AllDependencyPackage(); });
            AddRegisterItem("AppPackage","AppPackage", (content) => { return new AppPackage_AppPackage(); });
            AddRegisterItem("AppPackage","AppPackageEdit", (content) => { return new AppPackage_AppPackageEdit(); });
            // Adding a view means adding one line with a category/name pair not yet used. The key
            // a caller must pass is that pair joined with "/", such as "Code/TaskList".
            AddRegisterItem("Code","Gen", (content) => { return new Code_Gen(); });
            AddRegisterItem("Code","GenDoc", (content) => { return new Code_GenDoc(); });
            AddRegisterItem("Code","TaskList", (content) => { return new Code_TaskList(); });
            // ConfigTime views are looked up as "ConfigTime/<name>". For example,
            // GetRegisterView("ConfigTime", "ReName") builds ConfigTime_ReName.
            AddRegisterItem("ConfigTime","Category", (content) => { return new ConfigTime_Category(); });
            AddRegisterItem("ConfigTime","CategoryEdit", (content) => { return new ConfigTime_CategoryEdit(); });
            AddRegisterItem("ConfigTime","CompositeTemplateEditor", (content) => { return new ConfigTime_CompositeTemplateEditor(); });
            AddRegisterItem("ConfigTime","Default", (content) => { return new ConfigTime_Default(); });
            AddRegisterItem("ConfigTime","RemoteCodeEditor", (content) => { return new ConfigTime_RemoteCodeEditor(); });
            AddRegisterItem("ConfigTime","ReName", (content) => { return new ConfigTime_ReName(); });
            AddRegisterItem("ConfigTime","SingleCodeEditor", (content) => { return new ConfigTime_SingleCodeEditor(); });
            // Database views. Names are matched exactly, so callers must spell "ColumnMutiEdit"
            // and "MutiDbSqlEdit" as they appear here.
            AddRegisterItem("Database","Column", (content) => { return new Database_Column(); });
            AddRegisterItem("Database","ColumnEdit", (content) => { return new Database_ColumnEdit(); });
            AddRegisterItem("Database","ColumnMutiEdit", (content) => { return new Database_ColumnMutiEdit(); });
            AddRegisterItem("Database","CopyAddFields", (content) => { return new Database_CopyAddFields(); });
            // This key is also added by RegisterAllTest, so only one of the two methods may run on
            // Current.
            AddRegisterItem("Database","Database", (content) => { return new Database_Database(); });
            AddRegisterItem("Database","DatabaseEdit", (content) => { return new Database_DatabaseEdit(); });
            AddRegisterItem("Database","DbManage", (content) => { return new Database_DbManage(); });
            AddRegisterItem("Database","DbManageData", (content) => { return new Database_DbManageData(); });
            AddRegisterItem("Database","DbManageSql", (content) => { return new Database_DbManageSql(); });
            AddRegisterItem("Database","DbManageTable", (content) => { return new Database_DbManageTable(); });
            AddRegisterItem("Database","ExcelImport", (content) => { return new Database_ExcelImport(); });
            AddRegisterItem("Database","FastBill", (content) => { return new Database_FastBill(); });
            AddRegisterItem("Database","MutiDbSqlEdit", (content) => { return new Database_MutiDbSqlEdit(); });
            AddRegisterItem("Database","SetBusinessType", (content) => { return new Database_SetBusinessType(); });
            AddRegisterItem("Database","SetBusinessTypeEdit", (content) => { return new Database_SetBusinessTypeEdit(); });
            AddRegisterItem("Database","SetTableCodeEdit", (content) => { return new Database_SetTableCodeEdit(); });
            AddRegisterItem("Database","Table", (content) => { return new Database_Table(); });
            AddRegisterItem("Database","TableBatchAdd", (content) => { return new Database_TableBatchAdd(); });
            AddRegisterItem("Database","TableBatchAddTables", (content) => { return new Database_TableBatchAddTables(); });
            AddRegisterItem("Database","TableEdit", (content) => { return new Database_TableEdit(); });
            // Lowercase names such as "col" stay lowercase in the key "Design/col", and a lookup
            // for "Design/Col" returns null.
            AddRegisterItem("Design","col", (content) => { return new Design_col(); });
            AddRegisterItem("Design","colprevdb", (content) => { return new Design_colprevdb(); });
            // FlowDefine views. The FlowDefine/FlowDefine entry shows that category and name may
            // be equal, which gives the key "FlowDefine/FlowDefine".
            AddRegisterItem("FlowDefine","AllDepartmentSelect", (content) => { return new FlowDefine_AllDepartmentSelect(); });
            AddRegisterItem("FlowDefine","AllFunctionSelect", (content) => { return new FlowDefine_AllFunctionSelect(); });
            AddRegisterItem("FlowDefine","AllRoleSelect", (content) => { return new FlowDefine_AllRoleSelect(); });
            AddRegisterItem("FlowDefine","AllUserSelect", (content) => { return new FlowDefine_AllUserSelect(); });
            AddRegisterItem("FlowDefine","BillCodeConfigSet", (content) => { return new FlowDefine_BillCodeConfigSet(); });
            AddRegisterItem("FlowDefine","CfDesign", (content) => { return new FlowDefine_CfDesign(); });
            AddRegisterItem("FlowDefine","ChangeActionEdit", (content) => { return new FlowDefine_ChangeActionEdit(); });
            AddRegisterItem("FlowDefine","DbCommonConditions", (content) => { return new FlowDefine_DbCommonConditions(); });
            AddRegisterItem("FlowDefine","DbCommonConditionsScript", (content) => { return new FlowDefine_DbCommonConditionsScript(); });
            AddRegisterItem("FlowDefine","DbCommonFields", (content) => { return new FlowDefine_DbCommonFields(); });
            AddRegisterItem("FlowDefine","DbCommonFieldsScript", (content) => { return new FlowDefine_DbCommonFieldsScript(); });
            AddRegisterItem("FlowDefine","DbCommonScript", (content) => { return new FlowDefine_DbCommonScript(); });
            AddRegisterItem("FlowDefine","DbConfigSet", (content) => { return new FlowDefine_DbConfigSet(); });
            AddRegisterItem("FlowDefine","DbOutFieldsSet", (content) => { return new FlowDefine_DbOutFieldsSet(); });
            AddRegisterItem("FlowDefine","FlowDefine", (content) => { return new FlowDefine_FlowDefine(); });
            AddRegisterItem("FlowDefine","FlowDefineEdit", (content) => { return new FlowDefine_FlowDefineEdit(); });
            AddRegisterItem("FlowDefine","FlowDesign", (content) => { return new FlowDefine_FlowDesign(); });
            AddRegisterItem("FlowDefine","FormulaEdit", (content) => { return new FlowDefine_FormulaEdit(); });
            AddRegisterItem("FlowDefine","HttpRequestAuth", (content) => { return new FlowDefine_HttpRequestAuth(); });
            AddRegisterItem("FlowDefine","HttpRequestDebug", (content) => { return new FlowDefine_HttpRequestDebug(); });
            AddRegisterItem("FlowDefine","HttpRequestSet", (content) => { return new FlowDefine_HttpRequestSet(); });
            AddRegisterItem("FlowDefine","MutiSelectData", (content) => { return new FlowDefine_MutiSelectData(); });
            AddRegisterItem("FlowDefine","NamePackageSelect", (content) => { return new FlowDefine_NamePackageSelect(); });
            AddRegisterItem("FlowDefine","RawCodeSet", (content) => { return new FlowDefine_RawCodeSet(); });
            AddRegisterItem("FlowDefine","StaticDataEdit", (content) => { return new FlowDefine_StaticDataEdit(); });
            // Form views. For example, the key "Form/SubFormEdit" builds a Form_SubFormEdit.
            AddRegisterItem("Form","Form", (content) => { return new Form_Form(); });
            AddRegisterItem("Form","FormCreate", (content) => { return new Form_FormCreate(); });
            AddRegisterItem("Form","FormEdit", (content) => { return new Form_FormEdit(); });
            AddRegisterItem("Form","FormField", (content) => { return new Form_FormField(); });
            AddRegisterItem("Form","FormFieldEdit", (content) => { return new Form_FormFieldEdit(); });
            AddRegisterItem("Form","FormListEdit", (content) => { return new Form_FormListEdit(); });
            AddRegisterItem("Form","FormPrint", (content) => { return new Form_FormPrint(); });
            AddRegisterItem("Form","FormPrintEdit", (content) => { return new Form_FormPrintEdit(); });
            AddRegisterItem("Form","FormRelation", (content) => { return new Form_FormRelation(); });
            AddRegisterItem("Form","FormRelationEdit", (content) => { return new Form_FormRelationEdit(); });
            AddRegisterItem("Form","FormTab", (content) => { return new Form_FormTab(); });
            AddRegisterItem("Form","FormTabEdit", (content) => { return new Form_FormTabEdit(); });
            AddRegisterItem("Form","SubForm", (content) => { return new Form_SubForm(); });
            AddRegisterItem("Form","SubFormEdit", (content) => { return new Form_SubFormEdit(); });
            // Several FreeController names start in lowercase. "FreeController/dataProcessCfg"
            // must be requested with that exact casing, and "FreeController/DataProcessCfg"
            // returns null.
            AddRegisterItem("FreeController","AjaxDataSourceEdit", (content) => { return new FreeController_AjaxDataSourceEdit(); });
            AddRegisterItem("FreeController","DataDefineEdit", (content) => { return new FreeController_DataDefineEdit(); });
            AddRegisterItem("FreeController","dataProcessCfg", (content) => { return new FreeController_dataProcessCfg(); });
            AddRegisterItem("FreeController","dataProcessEdit", (content) => { return new FreeController_dataProcessEdit(); });
            AddRegisterItem("FreeController","dataProcessGroup", (content) => { return new FreeController_dataProcessGroup(); });
            AddRegisterItem("FreeController","dataProcessLst", (content) => { return new FreeController_dataProcessLst(); });
            AddRegisterItem("FreeController","eventBindingEdit", (content) => { return new FreeController_eventBindingEdit(); });
            AddRegisterItem("FreeController","formColsLst", (content) => { return new FreeController_formColsLst(); });
            AddRegisterItem("FreeController","formFieldsLst", (content) => { return new FreeController_formFieldsLst(); });
            AddRegisterItem("FreeController","FormToFreeController", (content) => { return new FreeController_FormToFreeController(); });
            AddRegisterItem("FreeController","FreeController", (content) => { return new FreeController_FreeController(); });
            AddRegisterItem("FreeController","FreeControllerEdit", (content) => { return new FreeController_FreeControllerEdit(); });
            AddRegisterItem("FreeController","StaticDataSourceEdit", (content) => { return new FreeController_StaticDataSourceEdit(); });
            // The same name may appear under different categories without a clash, because the
            // category is part of the key.
            AddRegisterItem("FreePage","AllControlsSelect", (content) => { return new FreePage_AllControlsSelect(); });
            AddRegisterItem("FreePage","FormToFree", (content) => { return new FreePage_FormToFree(); });
            AddRegisterItem("FreePage","FreePage", (content) => { return new FreePage_FreePage(); });
            AddRegisterItem("FreePage","FreePageEdit", (content) => { return new FreePage_FreePageEdit(); });
            // Home views include the lowercase names "run" and "start", so their keys are
            // "Home/run" and "Home/start".
            AddRegisterItem("Home","AutoLogin", (content) => { return new Home_AutoLogin(); });
            AddRegisterItem("Home","Login", (content) => { return new Home_Login(); });
            AddRegisterItem("Home","Logout", (content) => { return new Home_Logout(); });
            AddRegisterItem("Home","NeedProjectUpgrade", (content) => { return new Home_NeedProjectUpgrade(); });
            AddRegisterItem("Home","NeedUpgrade", (content) => { return new Home_NeedUpgrade(); });
            AddRegisterItem("Home","Project", (content) => { return new Home_Project(); });
            AddRegisterItem("Home","run", (content) => { return new Home_run(); });
            AddRegisterItem("Home","start", (content) => { return new Home_start(); });
            // Each category here has its own "<category>/" key prefix. For example, "Log/LogMx"
            // builds a Log_LogMx.
            AddRegisterItem("Log","Log", (content) => { return new Log_Log(); });
            AddRegisterItem("Log","LogMx", (content) => { return new Log_LogMx(); });
            AddRegisterItem("Master","Master", (content) => { return new Master_Master(); });
            AddRegisterItem("Master","MasterEdit", (content) => { return new Master_MasterEdit(); });
            AddRegisterItem("Menu","BatchAdd", (content) => { return new Menu_BatchAdd(); });
            AddRegisterItem("Menu","Menu", (content) => { return new Menu_Menu(); });
            AddRegisterItem("Menu","MenuEdit", (content) => { return new Menu_MenuEdit(); });
            AddRegisterItem("Menu","MenuExport", (content) => { return new Menu_MenuExport(); });
            AddRegisterItem("Menu","MenuMove", (content) => { return new Menu_MenuMove(); });
            AddRegisterItem("Menu","MenuPrice", (content) => { return new Menu_MenuPrice(); });
            // The mng category is lowercase, so its keys begin with "mng/", and "Mng/richEdit"
            // would not match.
            AddRegisterItem("mng","bindingProperty", (content) => { return new mng_bindingProperty(); });
            AddRegisterItem("mng","linkProperty", (content) => { return new mng_linkProperty(); });
            AddRegisterItem("mng","richEdit", (content) => { return new mng_richEdit(); });
            AddRegisterItem("Monitor","Monitor", (content) => { return new Monitor_Monitor(); });
            AddRegisterItem("Monitor","MonitorDetail", (content) => { return new Monitor_MonitorDetail(); });
            // The MsgTemplate pair follows the usual pattern: a list-style name and an "Edit" name
            // under one category, each a separate key.
            AddRegisterItem("MsgTemplate","MsgTemplate", (content) => { return new MsgTemplate_MsgTemplate(); });
            AddRegisterItem("MsgTemplate","MsgTemplateEdit", (content) => { return new MsgTemplate_MsgTemplateEdit(); });
            AddRegisterItem("Operate","Operate", (content) => { return new Operate_Operate(); });
            AddRegisterItem("Operate","OperateConfigEdit", (content) => { return new Operate_OperateConfigEdit(); });
            AddRegisterItem("Operate","OperateEdit", (content) => { return new Operate_OperateEdit(); });
            AddRegisterItem("Operate","OperateFastCreate", (content) => { return new Operate_OperateFastCreate(); });
            AddRegisterItem("Operate","OperateFastSelectType", (content) => { return new Operate_OperateFastSelectType(); });
            AddRegisterItem("Operate","OperateFormToFormCreate", (content) => { return new Operate_OperateFormToFormCreate(); });
            AddRegisterItem("PackageFun","CusPackageFunEdit", (content) => { return new PackageFun_CusPackageFunEdit(); });
            AddRegisterItem("PackageFun","PackageFun", (content) => { return new PackageFun_PackageFun(); });
            AddRegisterItem("PackageFun","PackageFunEdit", (content) => { return new PackageFun_PackageFunEdit(); });
            // PickList views. "PickList/PickListDataEdit" builds a PickList_PickListDataEdit.
            AddRegisterItem("PickList","PickList", (content) => { return new PickList_PickList(); });
            AddRegisterItem("PickList","PickListData", (content) => { return new PickList_PickListData(); });
            AddRegisterItem("PickList","PickListDataEdit", (content) => { return new PickList_PickListDataEdit(); });
            AddRegisterItem("PickList","PickListEdit", (content) => { return new PickList_PickListEdit(); });
            AddRegisterItem("PointApp","PointApp", (content) => { return new PointApp_PointApp(); });
            AddRegisterItem("PointApp","PointAppEdit", (content) => { return new PointApp_PointAppEdit(); });
            // Portal has a single entry, "Portal/AboutInfo". A category needs no minimum number of
            // views.
            AddRegisterItem("Portal","AboutInfo", (content) => { return new Portal_AboutInfo(); });
            AddRegisterItem("Print","Print", (content) => { return new Print_Print(); });
            AddRegisterItem("Print","PrintDesign", (content) => { return new Print_PrintDesign(); });
            AddRegisterItem("Print","PrintEdit", (content) => { return new Print_PrintEdit(); });
            // rajax names contain underscores, such as "control_h". The key is "rajax/control_h"
            // and the type is rajax_control_h, so an underscore in the name changes only the type
            // name, not the key format.
            AddRegisterItem("rajax","control_h", (content) => { return new rajax_control_h(); });
            AddRegisterItem("rajax","row_h", (content) => { return new rajax_row_h(); });
            AddRegisterItem("rajax","site_h", (content) => { return new rajax_site_h(); });
            // Report views. Each name is registered once under "Report/", as the duplicate rule
            // requires.
            AddRegisterItem("Report","Report", (content) => { return new Report_Report(); });
            AddRegisterItem("Report","ReportChart", (content) => { return new Report_ReportChart(); });
            AddRegisterItem("Report","ReportChartEdit", (content) => { return new Report_ReportChartEdit(); });
            AddRegisterItem("Report","ReportEdit", (content) => { return new Report_ReportEdit(); });
            AddRegisterItem("Report","ReportField", (content) => { return new Report_ReportField(); });
            AddRegisterItem("Report","ReportFieldEdit", (content) => { return new Report_ReportFieldEdit(); });
            AddRegisterItem("Report","ReportGroupBy", (content) => { return new Report_ReportGroupBy(); });
            AddRegisterItem("Report","ReportGroupByEdit", (content) => { return new Report_ReportGroupByEdit(); });
            AddRegisterItem("Report","ReportNested", (content) => { return new Report_ReportNested(); });
            AddRegisterItem("Report","ReportNestedEdit", (content) => { return new Report_ReportNestedEdit(); });
            // Resource views. "Resource/IconSelect" builds a Resource_IconSelect.
            AddRegisterItem("Resource","ClsStyleSelect", (content) => { return new Resource_ClsStyleSelect(); });
            AddRegisterItem("Resource","CustomCss", (content) => { return new Resource_CustomCss(); });
            AddRegisterItem("Resource","CustomFonts", (content) => { return new Resource_CustomFonts(); });
            AddRegisterItem("Resource","CustomJs", (content) => { return new Resource_CustomJs(); });
            AddRegisterItem("Resource","IconSelect", (content) => { return new Resource_IconSelect(); });
            AddRegisterItem("Resource","Resource", (content) => { return new Resource_Resource(); });
            // The SetCondition, SetConnector, SetDependency, SetJob, SetScript and SetTheme
            // categories are each looked up with their own prefix, for example
            // "SetJob/SetJobEdit".
            AddRegisterItem("SetCondition","CusConditionEdit", (content) => { return new SetCondition_CusConditionEdit(); });
            AddRegisterItem("SetCondition","SetCondition", (content) => { return new SetCondition_SetCondition(); });
            AddRegisterItem("SetCondition","SetConditionEdit", (content) => { return new SetCondition_SetConditionEdit(); });
            AddRegisterItem("SetConnector","SetConnector", (content) => { return new SetConnector_SetConnector(); });
            AddRegisterItem("SetConnector","SetConnectorDebug", (content) => { return new SetConnector_SetConnectorDebug(); });
            AddRegisterItem("SetConnector","SetConnectorEdit", (content) => { return new SetConnector_SetConnectorEdit(); });
            AddRegisterItem("SetConnector","SetConnectorOpen", (content) => { return new SetConnector_SetConnectorOpen(); });
            AddRegisterItem("SetDependency","SetDependency", (content) => { return new SetDependency_SetDependency(); });
            AddRegisterItem("SetDependency","SetDependencyEdit", (content) => { return new SetDependency_SetDependencyEdit(); });
            AddRegisterItem("SetJob","SetJob", (content) => { return new SetJob_SetJob(); });
            AddRegisterItem("SetJob","SetJobEdit", (content) => { return new SetJob_SetJobEdit(); });
            AddRegisterItem("SetScript","SetScript", (content) => { return new SetScript_SetScript(); });
            AddRegisterItem("SetScript","SetScriptEdit", (content) => { return new SetScript_SetScriptEdit(); });
            AddRegisterItem("SetTheme","SetTheme", (content) => { return new SetTheme_SetTheme(); });
            AddRegisterItem("SetTheme","SetThemeEdit", (content) => { return new SetTheme_SetThemeEdit(); });
            AddRegisterItem("SetTheme","ThemeView", (content) => { return new SetTheme_ThemeView(); });
            AddRegisterItem("Setting","AddFunction", (content) => { return new Setting_AddFunction(); });
            AddRegisterItem("Setting","Setting", (content) => { return new Setting_Setting(); });
            AddRegisterItem("Setting","SettingEdit", (content) => { return new Setting_SettingEdit(); });
            // SetWebSocket views. "SetWebSocket/SetWebSocketEdit" builds a
            // SetWebSocket_SetWebSocketEdit.
            AddRegisterItem("SetWebSocket","SetWebSocket", (content) => { return new SetWebSocket_SetWebSocket(); });
            AddRegisterItem("SetWebSocket","SetWebSocketEdit", (content) => { return new SetWebSocket_SetWebSocketEdit(); });
            // Shared views are keyed "Shared/<name>". For example, "Shared/ScriptEditor" builds a
            // Shared_ScriptEditor.
            AddRegisterItem("Shared","BillCodeConfigSetEditor", (content) => { return new Shared_BillCodeConfigSetEditor(); });
            AddRegisterItem("Shared","BoolConditionEditor", (content) => { return new Shared_BoolConditionEditor(); });
            AddRegisterItem("Shared","ClassEditor", (content) => { return new Shared_ClassEditor(); });
            AddRegisterItem("Shared","ClientScriptHtm", (content) => { return new Shared_ClientScriptHtm(); });
            AddRegisterItem("Shared","CommonListField", (content) => { return new Shared_CommonListField(); });
            AddRegisterItem("Shared","CommonListFieldBottom", (content) => { return new Shared_CommonListFieldBottom(); });
            AddRegisterItem("Shared","CommonListFieldScript", (content) => { return new Shared_CommonListFieldScript(); });
            AddRegisterItem("Shared","CommonOperate", (content) => { return new Shared_CommonOperate(); });
            AddRegisterItem("Shared","CommonOperateBottom", (content) => { return new Shared_CommonOperateBottom(); });
            AddRegisterItem("Shared","CommonOperateScript", (content) => { return new Shared_CommonOperateScript(); });
            AddRegisterItem("Shared","CtrSelectBottom", (content) => { return new Shared_CtrSelectBottom(); });
            AddRegisterItem("Shared","CtrSelectScript", (content) => { return new Shared_CtrSelectScript(); });
            AddRegisterItem("Shared","DataSourceEditor", (content) => { return new Shared_DataSourceEditor(); });
            AddRegisterItem("Shared","ExcelImportEditor", (content) => { return new Shared_ExcelImportEditor(); });
            AddRegisterItem("Shared","FilterSearch", (content) => { return new Shared_FilterSearch(); });
            AddRegisterItem("Shared","FixFlowEditor", (content) => { return new Shared_FixFlowEditor(); });
            AddRegisterItem("Shared","FlowEditor", (content) => { return new Shared_FlowEditor(); });
            AddRegisterItem("Shared","JsonVisualEditor", (content) => { return new Shared_JsonVisualEditor(); });
            AddRegisterItem("Shared","KeyRightValueEditor", (content) => { return new Shared_KeyRightValueEditor(); });
            AddRegisterItem("Shared","NamePackageEditor", (content) => { return new Shared_NamePackageEditor(); });
            AddRegisterItem("Shared","PackageCommon", (content) => { return new Shared_PackageCommon(); });
            AddRegisterItem("Shared","PackageCommonScript", (content) => { return new Shared_PackageCommonScript(); });
            AddRegisterItem("Shared","PackageFunEditor", (content) => { return new Shared_PackageFunEditor(); });
            AddRegisterItem("Shared","PageConfigEditor", (content) => { return new Shared_PageConfigEditor(); });
            AddRegisterItem("Shared","PageFormCommon", (content) => { return new Shared_PageFormCommon(); });
            AddRegisterItem("Shared","PageFormCommonScript", (content) => { return new Shared_PageFormCommonScript(); });
            AddRegisterItem("Shared","ParamEditor", (content) => { return new Shared_ParamEditor(); });
            AddRegisterItem("Shared","RawCodeEditor", (content) => { return new Shared_RawCodeEditor(); });
            AddRegisterItem("Shared","ReportListCommonScript", (content) => { return new Shared_ReportListCommonScript(); });
            AddRegisterItem("Shared","ResourceHtml", (content) => { return new Shared_ResourceHtml(); });
            AddRegisterItem("Shared","ResourceScripts", (content) => { return new Shared_ResourceScripts(); });
            AddRegisterItem("Shared","RightValueEditor", (content) => { return new Shared_RightValueEditor(); });
            AddRegisterItem("Shared","ScriptEditor", (content) => { return new Shared_ScriptEditor(); });
            AddRegisterItem("Shared","SelectFilterEditor", (content) => { return new Shared_SelectFilterEditor(); });
            AddRegisterItem("Shared","ThirdOauthEditor", (content) => { return new Shared_ThirdOauthEditor(); });
            AddRegisterItem("Shared","ThirdOauthEditorScript", (content) => { return new Shared_ThirdOauthEditorScript(); });
            // Names that begin with an underscore keep it in the key,
            // "Shared/_DesignManageLayout". The joining underscore then doubles it in the type
            // name, Shared__DesignManageLayout.
            AddRegisterItem("Shared","_DesignManageLayout", (content) => { return new Shared__DesignManageLayout(); });
            AddRegisterItem("Shared","_Manage", (content) => { return new Shared__Manage(); });
            // SysGlobal and UIControls add only a few entries each. "UIControls/CommonJs" builds a
            // UIControls_CommonJs.
            AddRegisterItem("SysGlobal","SysGlobalEdit", (content) => { return new SysGlobal_SysGlobalEdit(); });
            AddRegisterItem("UIControls","CommonCss", (content) => { return new UIControls_CommonCss(); });
            AddRegisterItem("UIControls","CommonJs", (content) => { return new UIControls_CommonJs(); });
            AddRegisterItem("User","OnlineUsers", (content) => { return new User_OnlineUsers(); });
            AddRegisterItem("User","User", (content) => { return new User_User(); });
            AddRegisterItem("User","UserEdit", (content) => { return new User_UserEdit(); });
            // This is the last registration. If any earlier AddRegisterItem call threw on a
            // duplicate key, this line is never reached and the table stays only partly filled.
            AddRegisterItem("WebMyTest","Index", (content) => { return new WebMyTest_Index(); });
    
        }
    }
}
