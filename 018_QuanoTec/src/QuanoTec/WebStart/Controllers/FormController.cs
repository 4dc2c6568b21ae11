/*
 * Serves the configuration pages for forms and their parts: tabs, sub forms, relations, fields,
 * print pages and the form records themselves. Each public action fills ViewData and returns
 * View(). List actions load the children of a parent serial number and store either the list or
 * the collected error text. Edit actions echo their query values back and add the pick lists and
 * JSON the edit page needs. Every service call returns a bool and appends any error to one
 * StringBuilder passed by reference, so one request's messages build up in one place. Several
 * actions chain lookups, from a form through its SearchFilter to that table's columns.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using Services;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using QuanoTec.Util;
using QuanoTec.Util.Com;
using ResourceKeys = Core2.ResourceKeys;

namespace QuanoTec.WebStart.Controllers
{
    /// <summary>
    /// Actions are reached through this route template; the [action] segment is the method name, so
    /// each public method below answers one .aspx path under ConfigTime.
    /// </summary>
    [DesignRoute("ConfigTime/[action].aspx")]
    public class FormController : QuanoTec.WebApp.PortalBase.SystemPage
    {
        #region

        /// <summary>
        /// Lists the tabs whose FormSno equals pid. On success the list goes under ListData,
        /// otherwise the error text goes under ErrorMessage. pid is stored in either case, so the
        /// page keeps its parent even when loading fails.
        /// </summary>
        public IDesignActionResult FormTab(string pid)
        {
            StringBuilder sbException = new StringBuilder();
            List<SysSetFormTab> list;
            SysSetFormTab sysSetFormTabFind = new SysSetFormTab();
            sysSetFormTabFind.FormSno = pid;

            // Like the other service calls here, this returns true on success and fills list. On
            // failure the reason is appended to sbException, which is why the else branch reads
            // it.
            if (BasicInstance<SetFormTabService>.Instance.FetchRecord(CurrentSession.ConnectionName(), sysSetFormTabFind, out list, ref sbException))
            {
                ViewData[ResourceKeys.ListData()] = list;
            }
            else
            {
                ViewData[ResourceKeys.ErrorMessage()] = sbException.ToString();
            }
            ViewData[ResourceKeys.ParentId()] = pid;

            return View();
        }

        /// <summary>
        /// Only passes the edit type, record id and parent id on to the view; no record is loaded
        /// here.
        /// </summary>
        public IDesignActionResult FormTabEdit(string edtype, string id, string pid)
        {
            ViewData[ResourceKeys.EditType()] = edtype;
            ViewData[ResourceKeys.RecordId()] = id;
            ViewData[ResourceKeys.ParentId()] = pid;

            StringBuilder sbException = new StringBuilder();

            return View();
        }
        #endregion
        #region
        /// <summary>
        /// Loads the form whose SerialNo is id, then its sub forms (with details), its tabs and the
        /// columns of its table. If the form lookup fails, none of those keys are set.
        /// EditColumnJson is still written, serialized from the empty list created before the
        /// lookup.
        /// </summary>
        public IDesignActionResult FormListEdit(string edtype, string id, int popupID = 0)
        {
            ViewData[ResourceKeys.EditType()] = edtype;
            ViewData[ResourceKeys.RecordId()] = id;
            ViewData[ResourceKeys.PopupId()] = popupID;

            StringBuilder sbException = new StringBuilder();
            SysSetForm sysSetForm = null;
            SysSetForm sysSetFormFind = new SysSetForm();
            sysSetFormFind.SerialNo = id;
            List<SysSetColumn> listSetFormEditColumn = new List<SysSetColumn>();


            if (BasicInstance<SetFormService>.Instance.FetchRecord(CurrentSession.ConnectionName(), sysSetFormFind, out sysSetForm, ref sbException))
            {
                List<SysSetSubForm> list;
                SysSetSubForm sysSetSubFormFind = new SysSetSubForm();
                // Sub forms point to their owning form through SubFormCode, so the parent form's
                // SerialNo is the filter.
                sysSetSubFormFind.SubFormCode = sysSetForm.SerialNo;

                if (BasicInstance<SetSubFormService>.Instance.QuerySubFormsWithDetails(CurrentSession.ConnectionName(), sysSetSubFormFind, out list, ref sbException))
                {
                    ViewData[ResourceKeys.ListData()] = list;
                }

                List<SysSetFormTab> listTabFind;
                SysSetFormTab sysSetFormTabFind = new SysSetFormTab();
                sysSetFormTabFind.FormSno = sysSetForm.SerialNo;
                if (BasicInstance<SetFormTabService>.Instance.FetchRecord(CurrentSession.ConnectionName(), sysSetFormTabFind, out listTabFind, ref sbException))
                {
                    ViewData[ResourceKeys.FormTabList()] = listTabFind;
                }

                List<SysSetColumn> listSetFormEditColumnTemp = null;
                SysSetColumn sysSetFormEditColumn = new SysSetColumn();
                // The form's SearchFilter is used as the TableSNO of the columns to load, so it
                // must hold a table serial number for the column list to fill.
                sysSetFormEditColumn.TableSNO = sysSetForm.SearchFilter;
                if (BasicInstance<ColumnService>.Instance.FetchRecord(CurrentSession.ConnectionName(), sysSetFormEditColumn, out listSetFormEditColumnTemp, ref sbException))
                {
                    // The list is replaced only on success, so a failed column fetch leaves the
                    // empty list rather than null for the serializer below.
                    listSetFormEditColumn = listSetFormEditColumnTemp;
                }
            }
            ViewData[ResourceKeys.EditColumnJson()] = SerializeSetFormEditColumnList(listSetFormEditColumn);

            return View();
        }
        #endregion
        #region
        /// <summary>
        /// Lists the sub forms whose SubFormCode is pid. After a successful query their details are
        /// loaded into the same list objects. The result of that second call is not checked, so the
        /// list is shown even if loading details fails, with its error only in sbException.
        /// </summary>
        public IDesignActionResult SubForm(string pid)
        {
            StringBuilder sbException = new StringBuilder();
            List<SysSetSubForm> list;
            SysSetSubForm sysSetSubFormFind = new SysSetSubForm();
            sysSetSubFormFind.SubFormCode = pid;

            if (BasicInstance<SetSubFormService>.Instance.QuerySubForms(CurrentSession.ConnectionName(), sysSetSubFormFind, out list, ref sbException))
            {
                BasicInstance<SetSubFormService>.Instance.LoadSubFormDetails(CurrentSession.ConnectionName(), list, ref sbException);
                ViewData[ResourceKeys.ListData()] = list;
            }
            else
            {
                ViewData[ResourceKeys.ErrorMessage()] = sbException.ToString();
            }
            ViewData[ResourceKeys.ParentId()] = pid;

            return View();
        }

        /// <summary>
        /// Prepares the sub form editor: every form as a pick list, the parent form's columns as a
        /// pick list, and the echoed parameters including row index and popup id. index and popupID
        /// default to 0 when the query omits them.
        /// </summary>
        public IDesignActionResult SubFormEdit(string edtype, string id, string pid, int index = 0, int popupID = 0)
        {
            ViewData[ResourceKeys.EditType()] = edtype;
            ViewData[ResourceKeys.RecordId()] = id;
            ViewData[ResourceKeys.ParentId()] = pid;
            ViewData[ResourceKeys.PopupId()] = popupID;
            ViewData[ResourceKeys.RowIndex()] = index;

            StringBuilder sbException = new StringBuilder();

            List<SysSetForm> all = null;
            // The same form list feeds two pick lists with SerialNo as value. One is labelled
            // Alias-Name; the other is labelled with the form's SearchFilter, which is its table
            // serial number.
            if (BasicInstance<SetFormService>.Instance.AddRecord(CurrentSession.ConnectionName(), out all, ref sbException))
            {
                ViewData[ResourceKeys.FormPickList()] = PickListUtil.BuildPickListArray(all, t => t.SerialNo, t => t.Alias + "-" + t.Name);
                ViewData[ResourceKeys.FormTablePickList()] = PickListUtil.BuildPickListArray(all, t => t.SerialNo, t => t.SearchFilter);
            }

            SetDefaultButtonViewData(ResourceKeys.SubFormButtonSet());

            // When an existing record is opened without a parent, the parent is recovered from the
            // record. For example, edtype "edit", id "S7" and an empty pid fetch sub form S7 and
            // take its SubFormCode as pid. For "add", or when pid is given, pid is used as passed.
            if (!string.IsNullOrEmpty(id) && edtype != "add" && string.IsNullOrEmpty(pid))
            {
                SysSetSubForm columnTemp;
                SysSetSubForm columnFind = new SysSetSubForm();
                columnFind.SerialNo = id;

                if (BasicInstance<SetSubFormService>.Instance.FetchRecord(CurrentSession.ConnectionName(), columnFind, out columnTemp, ref sbException))
                {
                    pid = columnTemp.SubFormCode;
                }
            }
            // Runs whether or not pid was resolved, filling FieldColumnPickList with the parent
            // form's columns when both lookups inside succeed.
            BuildColumnViewData(ResourceKeys.FieldColumnPickList(), pid, ref sbException);


            return View();
        }
        #endregion
        #region
        /// <summary>
        /// Lists relations whose MainColumnSno equals pid. ptype and formid are not used in the
        /// query; they are only passed through to the view so its links can carry them on.
        /// </summary>
        public IDesignActionResult FormRelation(string pid, string ptype, string formid)
        {
            StringBuilder sbException = new StringBuilder();
            List<SysSetFormRelation> list;
            SysSetFormRelation sysSetFormRelationFind = new SysSetFormRelation();
            sysSetFormRelationFind.MainColumnSno = pid;

            if (BasicInstance<SysSetFormRelationService>.Instance.QueryByMainColumn(CurrentSession.ConnectionName(), sysSetFormRelationFind, out list, ref sbException))
            {
                ViewData[ResourceKeys.ListData()] = list;
            }
            else
            {
                ViewData[ResourceKeys.ErrorMessage()] = sbException.ToString();
            }
            ViewData[ResourceKeys.ParentId()] = pid;
            ViewData[ResourceKeys.ParentType()] = ptype;
            ViewData[ResourceKeys.FormId()] = formid;

            return View();
        }

        /// <summary>
        /// Prepares the relation editor with two column pick lists, one for the main form and one
        /// for the sub form, both taken from the sub form record that pid names.
        /// </summary>
        public IDesignActionResult FormRelationEdit(string edtype, string id, string pid, string ptype, string formid)
        {
            ViewData[ResourceKeys.EditType()] = edtype;
            ViewData[ResourceKeys.RecordId()] = id;
            ViewData[ResourceKeys.ParentId()] = pid;
            ViewData[ResourceKeys.ParentType()] = ptype;
            ViewData[ResourceKeys.FormId()] = formid;

            StringBuilder sbException = new StringBuilder();

            // Same recovery rule as in SubFormEdit. An existing relation opened without pid takes
            // pid from its MainColumnSno, the field the list action filters on.
            if (!string.IsNullOrEmpty(id) && edtype != "add" && string.IsNullOrEmpty(pid))
            {
                SysSetFormRelation columnTemp;
                SysSetFormRelation columnFind = new SysSetFormRelation();
                columnFind.SerialNo = id;

                if (BasicInstance<SysSetFormRelationService>.Instance.FetchRecord(CurrentSession.ConnectionName(), columnFind, out columnTemp, ref sbException))
                {
                    pid = columnTemp.MainColumnSno;
                }
            }
            // pid is read here as a sub form serial number. Its SubFormCode gives the main form
            // and its SubFormSNO gives the sub form. For example, a sub form with SubFormCode F1
            // and SubFormSNO F2 yields main columns from F1's table and sub columns from F2's
            // table.
            SysSetSubForm filter;
            SysSetSubForm filterFind = new SysSetSubForm();
            filterFind.SerialNo = pid;
            if (BasicInstance<SetSubFormService>.Instance.FetchRecord(CurrentSession.ConnectionName(), filterFind, out filter, ref sbException))
            {
                ViewData[ResourceKeys.MainFormSno()] = filter.SubFormCode;
                ViewData[ResourceKeys.SubFormSno()] = filter.SubFormSNO;
                BuildColumnViewData(ResourceKeys.MainColumnPickList(), filter.SubFormCode, ref sbException);
                BuildColumnViewData(ResourceKeys.SubColumnPickList(), filter.SubFormSNO, ref sbException);
            }

            return View();
        }

        /// <summary>
        /// Fills ViewData[varName] with the columns of the form formSno, valued by column SerialNo
        /// and labelled Name followed by Alias between the LabelOpen and LabelClose tokens. It
        /// takes two lookups, form then columns by the form's SearchFilter. The key is written only
        /// when both succeed, so on any failure it stays unset and the error is appended to the
        /// caller's sbException.
        /// </summary>
        private void BuildColumnViewData(string varName, string formSno, ref StringBuilder sbException)
        {
            SysSetForm sysSetForm;
            SysSetForm sysSetFormFind = new SysSetForm();
            sysSetFormFind.SerialNo = formSno;

            if (BasicInstance<SetFormService>.Instance.FetchRecord(CurrentSession.ConnectionName(), sysSetFormFind, out sysSetForm, ref sbException))
            {
                List<SysSetColumn> columns = null;
                SysSetColumn columsFind = new SysSetColumn();
                columsFind.TableSNO = sysSetForm.SearchFilter;

                if (BasicInstance<ColumnService>.Instance.FetchRecord(CurrentSession.ConnectionName(), columsFind, out columns, ref sbException))
                {
                    ViewData[varName] = PickListUtil.BuildPickListArray(columns, t => t.SerialNo, t => t.Name + ResourceKeys.LabelOpen() + t.Alias + ResourceKeys.LabelClose());
                }
            }
        }
        #endregion
        #region
        /// <summary>
        /// Lists the fields of form pid through LoadFieldsOrdered, with the same list-or-error and
        /// always-store-pid pattern as the other list actions.
        /// </summary>
        public IDesignActionResult FormField(string pid)
        {
            StringBuilder sbException = new StringBuilder();
            List<SysSetFormField> list;
            SysSetFormField sysSetFormFieldFind = new SysSetFormField();
            sysSetFormFieldFind.FormSNO = pid;

            if (BasicInstance<FormFieldService>.Instance.LoadFieldsOrdered(CurrentSession.ConnectionName(), sysSetFormFieldFind, out list, ref sbException))
            {
                ViewData[ResourceKeys.ListData()] = list;
            }
            else
            {
                ViewData[ResourceKeys.ErrorMessage()] = sbException.ToString();
            }
            ViewData[ResourceKeys.ParentId()] = pid;

            return View();
        }

        /// <summary>
        /// Prepares the field editor with three pick lists: all forms labelled by Alias, all pick
        /// list definitions labelled Alias-Name, and the edit columns of form pid read straight
        /// from SetFormEdit.
        /// </summary>
        public IDesignActionResult FormFieldEdit(string edtype, string id, string pid, int popupID = 0)
        {
            ViewData[ResourceKeys.EditType()] = edtype;
            ViewData[ResourceKeys.RecordId()] = id;
            ViewData[ResourceKeys.ParentId()] = pid;
            ViewData[ResourceKeys.PopupId()] = popupID;

            StringBuilder sbException = new StringBuilder();
            List<SysSetForm> all = null;
            if (BasicInstance<SetFormService>.Instance.AddRecord(CurrentSession.ConnectionName(), out all, ref sbException))
            {
                ViewData[ResourceKeys.FormPickList()] = PickListUtil.BuildPickListArray(all, t => t.SerialNo, t => t.Alias);
            }
            List<SysPickList> sysPickLists = null;

            if (BasicInstance<PickListService>.Instance.AddRecord(CurrentSession.ConnectionName(), out sysPickLists, ref sbException))
            {
                ViewData[ResourceKeys.PickListOptions()] = PickListUtil.BuildPickListArray(sysPickLists, t => t.SerialNo, t => t.Alias + "-" + t.Name);
            }

            // pid is inserted into the SQL text. null becomes an empty string and each single
            // quote is doubled so the value stays inside the literal; for example a'b becomes
            // a''b. Rows come back in SortNo order and are copied into a list for the builder.
            List<DataRow> tableData = PickListUtil.DataRowCollectionToList(LoadGenData.SelectSql("Select TableSNO, Alias, Name, ColumnType FROM SetFormEdit Where FormSNO = '" + (pid ?? string.Empty).Replace("'", "''") + "' Order by SortNo").Rows);
            // Each row is valued by its TableSNO. It is labelled with the table alias and name,
            // then the separator token, then the column alias and column type, all read from the
            // row by column name.
            ViewData[ResourceKeys.FieldTablePickList()] = PickListUtil.BuildPickListArray(tableData, t => DbUtil.GetRowStringValue(t, "TableSNO"), t => DbUtil.GetRowStringValue(t, ResourceKeys.TableAliasColumn()) + DbUtil.GetRowStringValue(t, ResourceKeys.TableNameColumn()) + ResourceKeys.FieldSeparator() + DbUtil.GetRowStringValue(t, ResourceKeys.AliasField()) + DbUtil.GetRowStringValue(t, ResourceKeys.ColumnTypeColumn()));

            return View();
        }
        #endregion
        #region
        /// <summary>
        /// Lists the print pages whose FormSno is pid, storing the list or the error text, and pid
        /// in either case.
        /// </summary>
        public IDesignActionResult FormPrint(string pid)
        {
            StringBuilder sbException = new StringBuilder();
            List<SysSetFormPrintPage> list;
            SysSetFormPrintPage sysSetFormPrintPageFind = new SysSetFormPrintPage();
            sysSetFormPrintPageFind.FormSno = pid;

            if (BasicInstance<SysSetFormPrintPageService>.Instance.GetPrintPages(CurrentSession.ConnectionName(), sysSetFormPrintPageFind, out list, ref sbException))
            {
                ViewData[ResourceKeys.ListData()] = list;
            }
            else
            {
                ViewData[ResourceKeys.ErrorMessage()] = sbException.ToString();
            }
            ViewData[ResourceKeys.ParentId()] = pid;

            return View();
        }

        /// <summary>
        /// Echoes the parameters and adds every print set as a pick list, valued by SerialNo and
        /// labelled by Remark.
        /// </summary>
        public IDesignActionResult FormPrintEdit(string edtype, string id, string pid)
        {
            ViewData[ResourceKeys.EditType()] = edtype;
            ViewData[ResourceKeys.RecordId()] = id;
            ViewData[ResourceKeys.ParentId()] = pid;

            StringBuilder sbException = new StringBuilder();
            List<SysPrintSet> list = null;

            if (BasicInstance<PrintSetService>.Instance.AddRecord(CurrentSession.ConnectionName(), out list, ref sbException))
            {
                ViewData[ResourceKeys.PrintSetPickList()] = PickListUtil.BuildPickListArray(list, t => t.SerialNo, t => t.Remark);
            }

            return View();
        }

        #endregion
        #region
        /// <summary>
        /// Main form list with search. The settings JSON, the category pick list and the package
        /// data are loaded first, then the filter is built and the matching forms are fetched.
        /// searchtxt is matched against the name and alias fields. stime, stype, pkg and mtype
        /// narrow the result, and the client type reported by InitSystemSettingData is part of the
        /// filter.
        /// </summary>
        public IDesignActionResult Form(string searchtxt = "", int stime = 0, string mtype = "", string stype = "", string pkg = "")
        {
            StringBuilder sbException = new StringBuilder();
            List<SysSetForm> list = null;
            string clientType = InitSystemSettingData(Request, true);

            List<SysSetting> listSetting = new List<SysSetting>();
            // listSetting starts as an empty list; it is later used to title each category by its
            // AppNO.
            if (BasicInstance<SysSettingService>.Instance.AddRecord(CurrentSession.ConnectionName(), out listSetting, ref sbException))
            {
                ViewData[ResourceKeys.SettingPackageJson()] = SerializeSetFormPackageList(listSetting);
            }

            List<SysCategory> category = null;

            // This category query takes no connection name, unlike the other service calls in this
            // class.
            if (BasicInstance<SysCategoryService>.Instance.SelectAllCategories(out category, ref sbException))
            {
                ViewData[ResourceKeys.CategoryPickList()] = PickListUtil.BuildPickListArray(category, t => t.SerialNo, t => t.Alias + "-" + GetSysSettingTitleg(listSetting, t.AppNO));
            }

            PackageListCommon(CurrentSession.ConnectionName(), sbException);

            // sort starts as the default ordering and is rewritten by reference in
            // checkAndBuildWhere. The rewritten string, not a model object, is what FetchRecord
            // receives below.
            string sort = ResourceKeys.DefaultSort();
            // A false result means the filter could not be built; the error text is shown and no
            // query runs. Two separate branches can each set ErrorMessage, one for the filter and
            // one for the fetch.
            if (checkAndBuildWhere(ref sort, ResourceKeys.FormTableName(), searchtxt, new string[] { ResourceKeys.NameField(), ResourceKeys.AliasField() }, stime, true, stype, pkg, sbException, new string[] { ResourceKeys.PackageField(), ResourceKeys.CategorySnoField(), mtype, ResourceKeys.AppNoField(), ResourceKeys.ClientTypeField(), clientType }))
            {
                if (BasicInstance<SetFormService>.Instance.FetchRecord(CurrentSession.ConnectionName(), sort, out list, ref sbException))
                {
                    ViewData[ResourceKeys.ListData()] = list;
                }
                else
                {
                    ViewData[ResourceKeys.ErrorMessage()] = sbException.ToString();
                }

            }
            else
            {
                ViewData[ResourceKeys.ErrorMessage()] = sbException.ToString();
            }

            return View();
        }

        #endregion
        #region
        /// <summary>
        /// Prepares the new-form page: package data, database, table, settings, menu, category and
        /// master data. Defaults come from the first database and the first category, and the
        /// edit-tag keys come from SetListEditStartEndTag.
        /// </summary>
        public IDesignActionResult FormCreate()
        {
            ViewData[ResourceKeys.TargetType()] = MenuTargetType.Form;
            StringBuilder sbException = new StringBuilder();
            PackageCommon(CurrentSession.ConnectionName(), sbException);
            List<QuanoTec.Sys.Model.SysSetDatabase> listDB = null;

            if (BasicInstance<DatabaseService>.Instance.RemoveRecord(CurrentSession.ConnectionName(), out listDB, ref sbException))
            {
                ViewData[ResourceKeys.DatabasePickList()] = PickListUtil.BuildPickListArray(listDB, t => t.SerialNo, t => t.Name);
                // The count check keeps an empty database list from being indexed, so
                // DefaultDatabaseSno is simply left unset in that case.
                if (listDB.Count > 0)
                {
                    ViewData[ResourceKeys.DefaultDatabaseSno()] = listDB[0].SerialNo;
                }
            }

            List<SysSetTable> listTemp = null;
            if (BasicInstance<SetTableService>.Instance.AddRecord(CurrentSession.ConnectionName(), out listTemp, ref sbException))
            {
                ViewData[ResourceKeys.TablePickList()] = PickListUtil.BuildPickListArray(listTemp, t => t.SerialNo, t => t.Alias + "-" + t.Name);
            }

            List<SysSetting> listSetting = new List<SysSetting>();
            if (BasicInstance<SysSettingService>.Instance.AddRecord(CurrentSession.ConnectionName(), out listSetting, ref sbException))
            {
                ViewData[ResourceKeys.SettingPackageJson()] = SerializeSetFormPackageList(listSetting);
            }

            List<SysMenu> listMenu = BasicInstance<MenuService>.Instance.GetMenuTree(CurrentSession, ResourceKeys.DefaultSort(), ref sbException);
            ViewData[ResourceKeys.MenuData()] = GetDataMenuString(listMenu, listSetting);

            List<SysCategory> category = null;
            List<SysMaster> listSysMaster;
            if (BasicInstance<SysCategoryService>.Instance.SelectAllCategories(out category, ref sbException))
            {
                ViewData[ResourceKeys.CategoryData()] = GetDataCategoryString(category, listSetting);

                // As with databases, the default AppNO and category are taken from the first entry
                // only when there is one.
                if (category.Count > 0)
                {
                    SysCategory objCategory = category[0];
                    ViewData[ResourceKeys.DefaultAppNo()] = objCategory.AppNO;
                    ViewData[ResourceKeys.DefaultCategorySno()] = objCategory.SerialNo;
                }
            }
            listSysMaster = null;
            if (BasicInstance<SysMasterService>.Instance.AddRecord(CurrentSession.ConnectionName(), out listSysMaster, ref sbException))
            {
                ViewData[ResourceKeys.MasterData()] = GetMasterDataValueString(listSetting, listSysMaster);
            }
            // Called even if the category or master queries failed. The helper checks category for
            // null and empty itself.
            SetListEditStartEndTag(category, listSetting, listSysMaster);

            return View();
        }

        /// <summary>
        /// Picks the category used for the edit tag and stores its serial number, plus the serial
        /// and MasterNO of the setting matching its AppNO. It takes the first category whose
        /// IgnoreName is false and falls back to the first category. For example, [A ignored, B not
        /// ignored] picks B, and a list where every entry is ignored picks A. A null or empty list
        /// writes nothing.
        /// </summary>
        private void SetListEditStartEndTag(List<SysCategory> category, List<SysSetting> listSetting, List<SysMaster> listSysMaster)
        {
            if (category != null && category.Count > 0)
            {
                SysCategory objEditTag = category[0];
                foreach (SysCategory objTemp in category)
                {
                    if (!objTemp.IgnoreName)
                    {
                        objEditTag = objTemp;
                        break;
                    }
                }
                ViewData[ResourceKeys.EditTagCategorySno()] = objEditTag.SerialNo;
                // Get cateogry's appNO
                SysSetting last = SysSetting.FindSettingBySNO(listSetting, objEditTag.AppNO);
                ViewData[ResourceKeys.EditTagAppNo()] = last.SerialNo;
                ViewData[ResourceKeys.EditTagMasterNo()] = last.MasterNO;
            }
        }
        #endregion
        #region
        /// <summary>
        /// Prepares the full form editor for form id. Besides the tables, settings, menu, category
        /// and master data FormCreate also loads, it adds this form's sub forms, tabs and columns,
        /// and it ends with PackageFunCommonConfig. TargetSno and CurrentSno both hold id.
        /// </summary>
        public IDesignActionResult FormEdit(string edtype, string id, int popupID = 0)
        {
            const MenuTargetType TargetType = QuanoTec.Sys.Model.MenuTargetType.Form;
            string curSNO = id;
            ViewData[ResourceKeys.EditType()] = edtype;
            ViewData[ResourceKeys.RecordId()] = id;
            ViewData[ResourceKeys.PopupId()] = popupID;
            ViewData[ResourceKeys.TargetType()] = TargetType;
            ViewData[ResourceKeys.TargetSno()] = curSNO;
            ViewData[ResourceKeys.CurrentSno()] = curSNO;

            StringBuilder sbException = new StringBuilder();
            PackageCommon(CurrentSession.ConnectionName(), sbException);

            SetDefaultButtonViewData(ResourceKeys.FormButtonSet());

            List<SysSetTable> listTemp = null;
            if (BasicInstance<SetTableService>.Instance.AddRecord(CurrentSession.ConnectionName(), out listTemp, ref sbException))
            {
                ViewData[ResourceKeys.TablePickList()] = PickListUtil.BuildPickListArray(listTemp, t => t.SerialNo, t => t.Alias + "-" + t.Name);
            }

            SysSetForm sysSetForm = null;
            SysSetForm sysSetFormFind = new SysSetForm();
            sysSetFormFind.SerialNo = curSNO;
            List<SysSetColumn> listSetFormEditColumn = new List<SysSetColumn>();

            // Same chain as in FormListEdit. Sub forms and tabs are keyed by the form's SerialNo,
            // and columns by its SearchFilter.
            if (BasicInstance<SetFormService>.Instance.FetchRecord(CurrentSession.ConnectionName(), sysSetFormFind, out sysSetForm, ref sbException))
            {
                List<SysSetSubForm> list;
                SysSetSubForm sysSetSubFormFind = new SysSetSubForm();
                sysSetSubFormFind.SubFormCode = sysSetForm.SerialNo;

                if (BasicInstance<SetSubFormService>.Instance.QuerySubFormsWithDetails(CurrentSession.ConnectionName(), sysSetSubFormFind, out list, ref sbException))
                {
                    ViewData[ResourceKeys.ListData()] = list;
                }

                List<SysSetFormTab> listTabFind;
                SysSetFormTab sysSetFormTabFind = new SysSetFormTab();
                sysSetFormTabFind.FormSno = sysSetForm.SerialNo;
                if (BasicInstance<SetFormTabService>.Instance.FetchRecord(CurrentSession.ConnectionName(), sysSetFormTabFind, out listTabFind, ref sbException))
                {
                    ViewData[ResourceKeys.FormTabList()] = listTabFind;
                }

                List<SysSetColumn> listSetFormEditColumnTemp = null;
                SysSetColumn sysSetFormEditColumn = new SysSetColumn();
                sysSetFormEditColumn.TableSNO = sysSetForm.SearchFilter;
                if (BasicInstance<ColumnService>.Instance.FetchRecord(CurrentSession.ConnectionName(), sysSetFormEditColumn, out listSetFormEditColumnTemp, ref sbException))
                {
                    listSetFormEditColumn = listSetFormEditColumnTemp;
                }
            }
            // Both the column pick list and its JSON come from the same list, so both are empty
            // when the form or its columns could not be loaded.
            ViewData[ResourceKeys.ColumnPickList()] = PickListUtil.BuildPickListArray(listSetFormEditColumn, t => t.SerialNo, t => t.Alias + "-" + t.Name);
            ViewData[ResourceKeys.EditColumnJson()] = SerializeSetFormEditColumnList(listSetFormEditColumn);

            List<SysSetting> listSetting = new List<SysSetting>();
            if (BasicInstance<SysSettingService>.Instance.AddRecord(CurrentSession.ConnectionName(), out listSetting, ref sbException))
            {
                ViewData[ResourceKeys.SettingPackageJson()] = SerializeSetFormPackageList(listSetting);
            }

            List<SysMenu> listMenu = BasicInstance<MenuService>.Instance.GetMenuTree(CurrentSession, ResourceKeys.DefaultSort(), ref sbException);
            ViewData[ResourceKeys.MenuData()] = GetDataMenuString(listMenu, listSetting);

            List<SysCategory> category = null;

            // Categories here come from AddRecord with the connection name, while FormCreate uses
            // SelectAllCategories; only CategoryData is set, with no default category.
            if (BasicInstance<SysCategoryService>.Instance.AddRecord(CurrentSession.ConnectionName(), out category, ref sbException))
            {
                ViewData[ResourceKeys.CategoryData()] = GetDataCategoryString(category, listSetting);
            }

            // Get Master Value
            List<SysMaster> listSysMaster;

            listSysMaster = null;
            if (BasicInstance<SysMasterService>.Instance.AddRecord(CurrentSession.ConnectionName(), out listSysMaster, ref sbException))
            {
                ViewData[ResourceKeys.MasterData()] = GetMasterDataValueString(listSetting, listSysMaster);
            }

            PackageFunCommonConfig(CurrentSession.ConnectionName(), sbException);

            return View();
        }

        /// <summary>
        /// Turns each column into a ZmHash through its own WriteData, collects them in a ZmHashList
        /// and lets JsonHelper produce the JSON text. The list must not be null; the callers always
        /// pass at least an empty list.
        /// </summary>
        private string SerializeSetFormEditColumnList(List<SysSetColumn> listColumn)
        {
            ZmHashList hashList = new ZmHashList();
            foreach (SysSetColumn column in listColumn)
            {
                ZmHash hash = new ZmHash();
                column.WriteData(hash);
                hashList.Add(hash);
            }
            return JsonHelper.HashListToJson(hashList);
        }

        /// <summary>
        /// Builds the package JSON text by hand as two parallel arrays, serial numbers and titles,
        /// in the same order as the settings. For settings (S1, "A") and (S2, "B") the output is
        /// the start token, then Q S1 Q separator Q S2 Q, then the middle token, then Q A Q
        /// separator Q B Q, then the end token, where Q is the Quote token. Values are placed
        /// between quotes as they are.
        /// </summary>
        private string SerializeSetFormPackageList(List<SysSetting> listSetting)
        {
            List<string> listSNO = new List<string>();
            List<string> listTitle = new List<string>();
            foreach (SysSetting setting in listSetting)
            {
                listSNO.Add(ResourceKeys.Quote() + setting.SerialNo + ResourceKeys.Quote());
                listTitle.Add(ResourceKeys.Quote() + setting.Title + ResourceKeys.Quote());
            }
            return ResourceKeys.PackageJsonStart() + string.Join(ResourceKeys.ListSeparator(), listSNO) + ResourceKeys.PackageJsonMiddle() + string.Join(ResourceKeys.ListSeparator(), listTitle) + ResourceKeys.PackageJsonEnd();
        }

        #endregion
        #region
        /// <summary>
        /// Builds display text for a sub form's relations: the start token, one item per relation,
        /// then the end token. An item reads prefix, main column name, join token, sub column name.
        /// When either column object is missing it shows RelationEmpty instead. With no relations
        /// only the start and end tokens are returned.
        /// </summary>
        public static string GetRelationShow(SysSetSubForm subform)
        {
            StringBuilder sbShow = new StringBuilder();
            sbShow.Append(ResourceKeys.RelationStart());
            foreach (SysSetFormRelation relation in subform.formRelations)
            {
                string relationText = ResourceKeys.RelationEmpty();
                if (relation.MainCol != null && relation.SubCol != null)
                {
                    relationText = ResourceKeys.RelationPrefix() + relation.MainCol.Name + ResourceKeys.RelationJoin() + relation.SubCol.Name;
                }
                sbShow.Append(ResourceKeys.RelationItemStart() + relationText + ResourceKeys.RelationItemEnd());
            }
            sbShow.Append(ResourceKeys.RelationEnd());
            return sbShow.ToString();
        }

        /// <summary>
        /// Sets the form and end sub form serial numbers only when no culture override is active
        /// and FormSNO is not empty; otherwise the view gets neither key.
        /// </summary>
        public IDesignActionResult FormSubTree(string FormSNO, string EndSubFormSNO)
        {
            if (!HasCultureOverride())
            {
                if (!string.IsNullOrEmpty(FormSNO))
                {
                    ViewData[ResourceKeys.SubTreeFormSno()] = FormSNO;
                    ViewData[ResourceKeys.SubTreeEndSubFormSno()] = EndSubFormSNO;
                }
            }
            return View();
        }

        /// <summary>
        /// Passes only the form's RowCssRule to the view, and only when form sno is found.
        /// </summary>
        public IDesignActionResult FormView(string sno)
        {
            StringBuilder sbException = new StringBuilder();
            SysSetForm sysSetForm = null;
            SysSetForm sysSetFormFind = new SysSetForm();
            sysSetFormFind.SerialNo = sno;

            if (BasicInstance<SetFormService>.Instance.FetchRecord(CurrentSession.ConnectionName(), sysSetFormFind, out sysSetForm, ref sbException))
            {
                ViewData[ResourceKeys.RowCssRuleKey()] = sysSetForm.RowCssRule;
            }

            return View();
        }

        /// <summary>
        /// Stores sno, then lists every field of the form through LoadAllForForm. The filter uses
        /// the fetched form's SerialNo, so nothing is listed when sno matches no form.
        /// </summary>
        public IDesignActionResult FormViewDesign(string sno)
        {
            ViewData[ResourceKeys.CurrentSno()] = sno;

            StringBuilder sbException = new StringBuilder();
            SysSetForm sysSetForm = null;
            SysSetForm sysSetFormFind = new SysSetForm();
            sysSetFormFind.SerialNo = sno;

            if (BasicInstance<SetFormService>.Instance.FetchRecord(CurrentSession.ConnectionName(), sysSetFormFind, out sysSetForm, ref sbException))
            {
                List<SysSetFormField> list;
                SysSetFormField sysSetFormFieldFind = new SysSetFormField();
                sysSetFormFieldFind.FormSNO = sysSetForm.SerialNo;

                if (BasicInstance<FormFieldService>.Instance.LoadAllForForm(CurrentSession.ConnectionName(), sysSetFormFieldFind, out list, ref sbException))
                {
                    ViewData[ResourceKeys.ListData()] = list;
                }
            }

            return View();
        }

        /// <summary>
        /// Returns the view with no ViewData set by this action.
        /// </summary>
        public IDesignActionResult FromTable()
        {
            return View();
        }

        #endregion
    }
}
