/*
 * Serves the configuration-time design pages for free controllers: a listing page, create/edit and
 * form-conversion pages, and a set of popup editors for data sources, data processing and data
 * definitions. Each action reads the culture id from the current session, calls singleton services
 * through BasicInstance<T>.Instance, passes results to the view only through ViewData entries
 * keyed by View_Names, and then returns View(). Service calls report success as a bool and append
 * errors to a StringBuilder passed by ref, so a failed call leaves its ViewData key unset and
 * leaves its message in the builder for any later call that shares it. GetOperate is static and
 * builds the HTML action-link fragment for one grid row.
 */
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Resources;
using QuanoTec.Sys.Service;
using QuanoTec.Util;
using QuanoTec.WebApp.PortalBase;
using System.Data;
using QuanoTec.Util.Com;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.GenCode;
using System;
using System.Collections.Generic;
using System.Text;
using Services;

namespace QuanoTec.WebStart.Controllers
{
    /// <summary>
    /// The route template takes the action name in [action], so the public actions below are
    /// reached under ConfigTime with an .aspx suffix.
    /// </summary>
    [DesignRoute("ConfigTime/[action].aspx")]
    public class FreeControllerController : SystemSettingPage
    {
        /// <summary>
        /// Sets the base page flag to true for every action of this controller.
        /// </summary>
        internal override bool ShouldUseDefaults()
        {
            return true;
        }

        /// <summary>
        /// Builds the operation-cell HTML for one row with one AppendLine per piece, so each link
        /// or caption ends with a line break. System rows get only three links, with the
        /// icon-preview, icon-edit and icon-copy classes. Other rows get the longer sequence below,
        /// with captions resolved through Lang.GetString for the given culture tag. The table
        /// argument is read only for IsSystem.
        /// </summary>
        public static string GetOperate(string CultureTag, SysFreeController table)
        {
            var sb = new StringBuilder();
            if (table.IsSystem)
            {
                sb.AppendLine(@"<a class='help_img icon-preview' ></a>");
                sb.AppendLine(@"<a class='help_img icon-edit'></a>");
                sb.AppendLine(@"<a class='help_img icon-copy'></a>");
            }
            else
            {
                sb.AppendLine(@"<a class='help_img icon-dzsj' ></a>");
                sb.AppendLine(Lang.GetString(CultureTag, Names.bjxq));
                sb.AppendLine(@"<a class='help_img icon-copy'></a>");
                sb.AppendLine(@"<a class='help_img icon-pltz'>");
                sb.AppendLine(Lang.GetString(CultureTag, Names.plqry));
                sb.AppendLine(@"<a class='help_img icon-copy'></a>");
                sb.AppendLine(@"<a class='help_img icon-preview'></a>");
                sb.AppendLine(@"<a class='help_img icon-edit'></a>");
                sb.AppendLine(@"<a class='help_img icon-copy'></a>");
                sb.AppendLine(@"<a class='help_img icon-delete'></a>");
                // Unlike the other captions, this one comes from Core2.ResourceKeys and does not
                // use CultureTag.
                sb.AppendLine(Core2.ResourceKeys.baez());
                sb.AppendLine(@"<a class='help_img icon-copy'></a>");
                sb.AppendLine(@"<a class='help_img icon-delete'>");
                sb.AppendLine(Lang.GetString(CultureTag, Names.qysjq));
                sb.AppendLine(@"<a class='help_img icon-copy'></a>");
                sb.AppendLine(@"<a class='help_img icon-ybj'>");
                sb.AppendLine(Lang.GetString(CultureTag, Names.yifuzhiqyq));
                sb.AppendLine(@"<a class='help_img icon-copy'></a>");
            }
            return sb.ToString();
        }
        /// <summary>
        /// Lists free controllers for the grid. FetchRecord filters by SettingData in the current
        /// culture. On success the list goes to gridItems; on failure only the message text is set,
        /// so the view has to cope with gridItems being absent.
        /// </summary>
        public IDesignActionResult FreeController()
        {
            var msg = new StringBuilder();
            List<SysFreeController> entities = null;
            if (BasicInstance<FreeControllerCore>.Instance.FetchRecord(this.CurrentSession.GetCultureId(), this.SettingData, out entities, ref msg))
            {
                ViewData[View_Names.gridItems] = entities;
            }
            else
            {
                ViewData[View_Names.message] = msg.ToString();
            }

            //分类
            List<SysCategory> sysCategory = null;
            // Reuses the same msg builder, so a message from the grid fetch stays in it. If the
            // category fetch fails, Category is not set and no message is written to ViewData.
            if (BasicInstance<SysCategoryService>.Instance.FetchRecord(this.CurrentSession.GetCultureId(), this.SettingData, out sysCategory, ref msg))
            {
                ViewData[View_Names.Category] = BuildCategoryArray(sysCategory);
            }

            return View();
        }
        /// <summary>
        /// Prepares the create/edit page. edtype and id are passed to the view unchanged, and no
        /// record is loaded here by id. PackageCommon fills the shared ViewData entries before the
        /// category lookup.
        /// </summary>
        public IDesignActionResult FreeControllerEdit(string edtype, string id)
        {
            ViewData[View_Names.edType] = edtype;
            ViewData[View_Names.id] = id;

            var msg = new StringBuilder();
            PackageCommon(this.CurrentSession.GetCultureId(), msg);

            List<SysCategory> sysCategory = null;
            if (BasicInstance<SysCategoryService>.Instance.AddRecord(this.CurrentSession.GetCultureId(), out sysCategory, ref msg))
            {
                ViewData[View_Names.Category] = BuildCategoryArray(sysCategory);
                // App and category defaults are applied only when creating and only when at least
                // one category exists. An empty list skips this step, and the empty-string
                // fallbacks below apply.
                if (edtype == EditType.create && sysCategory.Count > 0)
                {
                    SetDefaultAppAndCategoryNo(sysCategory, false);
                }
            }

            // After these two checks, both AppNo and CategoryNo exist in ViewData, as empty
            // strings unless something above already set them. Values already present are not
            // overwritten.
            if (!this.ViewData.ContainsKey(View_Names.AppNo))
            {
                this.ViewData[View_Names.AppNo] = "";
            }
            if (!this.ViewData.ContainsKey(View_Names.CategoryNo))
            {
                this.ViewData[View_Names.CategoryNo] = "";
            }
            return View();
        }

        /// <summary>
        /// Does the same setup as FreeControllerEdit, then adds a pick list of all free controllers
        /// and the form identified by fid.
        /// </summary>
        public IDesignActionResult FormToFreeController(string edtype, string fid)
        {
            ViewData[View_Names.edType] = edtype;
            ViewData[View_Names.fid] = fid;

            var msg = new StringBuilder();
            PackageCommon(this.CurrentSession.GetCultureId(), msg);

            List<SysCategory> sysCategory = null;
            if (BasicInstance<SysCategoryService>.Instance.AddRecord(this.CurrentSession.GetCultureId(), out sysCategory, ref msg))
            {
                ViewData[View_Names.Category] = BuildCategoryArray(sysCategory);
                if (edtype == EditType.create && sysCategory.Count > 0)
                {
                    SetDefaultAppAndCategoryNo(sysCategory, false);
                }
            }

            if (!this.ViewData.ContainsKey(View_Names.AppNo))
            {
                this.ViewData[View_Names.AppNo] = "";
            }
            if (!this.ViewData.ContainsKey(View_Names.CategoryNo))
            {
                this.ViewData[View_Names.CategoryNo] = "";
            }
            
            //所有功能
            List<SysFreeController> freeCols = null;
            if (BasicInstance<FreeControllerCore>.Instance.AddRecord(this.CurrentSession.GetCultureId(), out freeCols, ref msg))
            {
                // Each pick-list entry uses SNO as its value and a label built from Alias and
                // Name.
                ViewData[View_Names.Items] = PickListUtil.BuildPickListArray(freeCols, c => c.SNO, c => c.Alias + "(" + c.Name);
            }

            //单据信息
            var form = new SysSetForm();
            // If the form cannot be fetched by fid, the action stops with an exception carrying
            // Texts.fidError. The text in msg is not included.
            if (!BasicInstance<SetFormService>.Instance.FetchRecord(this.CurrentSession.GetCultureId(), new SysSetForm() { SNO = fid }, out form, ref msg))
            {
                throw new Exception(Texts.fidError);
            }
            ViewData[View_Names.formEntity] = form;
            ViewData[View_Names.cname] = Texts.kjyAppNo + form.Name;
            ViewData[View_Names.calias] = form.Alias;
            return View();
        }
        /// <summary>
        /// Serializes categories into one string. All SNO values are each wrapped in Names.yhh and
        /// joined with Names.dh, then all labels are joined the same way, and the whole is framed
        /// by Names.salkh, Names.slakh and Names.reakh. Both sequences keep list order, so the i-th
        /// value matches the i-th label. A null list yields the framing with nothing between. Each
        /// label here is Name, then Names.Empty, then Alias.
        /// </summary>
        private string BuildCategoryArray(List<SysCategory> enumList)
        {
            var bindvalues = new List<string>();
            var names = new List<string>();
            if (enumList != null)
            {
                foreach (var item in enumList)
                {
                    bindvalues.Add(Names.yhh + item.SNO + Names.yhh);
                    names.Add(Names.yhh + item.Name + Names.Empty + item.Alias + Names.yhh);
                }
            }
            return Names.salkh + string.Join(Names.dh, bindvalues) + Names.slakh + string.Join(Names.dh, names) + Names.reakh;
        }

        #region dataSource
        /// <summary>
        /// Opens the data source popup. Only rows from SelectDatabaseTables with IsPortalSource
        /// equal to 1 and a non-empty PortalClassName are offered. Each row's GetDataType string
        /// serves as both its value and its label.
        /// </summary>
        public IDesignActionResult AjaxDataSourceEdit(string name, int isCreate, int popupID)
        {
            ViewData[View_Names.popupID] = popupID;

            ViewData[View_Names.flagIsCreate] = isCreate;
            ViewData[View_Names.flagName] = name;

            var bk = LoadGenData.SelectDatabaseTables();
            var list = new List<DataRow>();
            foreach (DataRow row in bk.Rows)
            {
                var isPortalSource = DbUtil.GetRowIntValue(row, TableFields.IsPortalSource);
                var portalClassName = DbUtil.GetRowStringValue(row, TableFields.PortalClassName);
                if (isPortalSource == 1 && !String.IsNullOrEmpty(portalClassName))
                {
                    list.Add(row);
                }
            }
            ViewData[View_Names.Items] = PickListUtil.BuildPickListArray(list, row =>
                    GetDataType(row),
                row =>
                    GetDataType(row));

            return View();
        }

        /// <summary>
        /// Builds a dotted path from up to three row fields, and each flag can blank its part:
        /// SecBKType 1 blanks PortalClassName, SecBKRefSQL 1 blanks ServerSQL, and a class type of
        /// 3 blanks Name. The three parts, blanks included, go to ZmNameSpace.JoinNotEmpty with
        /// Names.Dot, and the result always gets Names.Dot in front. Example: SecBKType 1,
        /// SecBKRefSQL 0 and class type 2 pass an empty string, the ServerSQL value and the Name
        /// value.
        /// </summary>
        private string GetDataType(DataRow row)
        {
            var secBKType = DbUtil.GetRowIntValue(row, TableFields.SecBKType);
            var eumClassName = DbUtil.GetRowStringValue(row, TableFields.PortalClassName);
            var secBKRefSQL = DbUtil.GetRowIntValue(row, TableFields.SecBKRefSQL);
            var serverSQL = DbUtil.GetRowStringValue(row, TableFields.ServerSQL);
            // The class-type column name comes from Core2.ResourceKeys rather than TableFields.
            var classType = DbUtil.GetRowIntValue(row, Core2.ResourceKeys.asiq());
            var name = DbUtil.GetRowStringValue(row, TableFields.Name);
            var dataType = ZmNameSpace.JoinNotEmpty(Names.Dot,
                new string[] {
                    secBKType == 1 ? "" : eumClassName,
                    secBKRefSQL == 1 ? "" : serverSQL,
                    classType == 3 ? "" : name
                });
            return Names.Dot + dataType;
        }
        #endregion
        #region popup

        /// <summary>
        /// This action and the other popup actions in this region copy their arguments into
        /// ViewData and render, and each one stores popupID. Only dataProcessEdit also loads data.
        /// </summary>
        public IDesignActionResult eventBindingEdit(string properyName, string bindingValue, int popupID)
        {
            ViewData[View_Names.popupID] = popupID;

            ViewData[View_Names.properyName] = properyName;
            ViewData[View_Names.bindingValue] = bindingValue;

            return View();
        }

        /// <summary>
        /// Adds the enum pick list built from all PickListService records, labelled from Alias and
        /// Name. If the load fails, EnumType stays unset.
        /// </summary>
        public IDesignActionResult dataProcessEdit(int popupID)
        {
            ViewData[View_Names.popupID] = popupID;

            var msg = new StringBuilder();
            List<SysPickList> enumList = null;
            if (BasicInstance<PickListService>.Instance.AddRecord(this.CurrentSession.GetCultureId(), out enumList, ref msg))
            {
                ViewData[View_Names.EnumType] = PickListUtil.BuildPickListArray(enumList, c => c.SNO, c => c.Alias + "(" + c.Name);
            }

            return View();
        }

        public IDesignActionResult dataProcessCfg(int popupID)
        {
            ViewData[View_Names.popupID] = popupID;
            return View();
        }

        public IDesignActionResult dataProcessGroup(string name, int isCreate, int popupID)
        {
            ViewData[View_Names.flagIsCreate] = isCreate;
            ViewData[View_Names.flagName] = name;
            ViewData[View_Names.popupID] = popupID;
            return View();
        }

        public IDesignActionResult dataProcessLst(int popupID)
        {
            ViewData[View_Names.popupID] = popupID;
            return View();
        }

        public IDesignActionResult formFieldsLst(int popupID)
        {
            ViewData[View_Names.popupID] = popupID;
            return View();
        }
        public IDesignActionResult formColsLst(int popupID)
        {
            ViewData[View_Names.popupID] = popupID;
            return View();
        }

        #endregion
        #region dataDefine

        /// <summary>
        /// Stores the popup flags only and makes no lookup, unlike DataDefineEdit.
        /// </summary>
        public IDesignActionResult StaticDataSourceEdit(string name, int refreshOrLevel, int isCreate, int popupID, string convertType)
        {
            ViewData[View_Names.popupID] = popupID;

            ViewData[View_Names.flagIsCreate] = isCreate;
            ViewData[View_Names.flagName] = name;

            //用于设置下拉框的转换模式
            ViewData[View_Names.additionalFlag] = convertType;
            ViewData[View_Names.additionalFlag1] = refreshOrLevel;
            return View();
        }

        /// <summary>
        /// Sets the same flags as StaticDataSourceEdit, then adds pick lists of tables and
        /// databases.
        /// </summary>
        public IDesignActionResult DataDefineEdit(string name, int refreshOrLevel, int isCreate, int popupID, string convertType)
        {
            ViewData[View_Names.popupID] = popupID;

            ViewData[View_Names.flagIsCreate] = isCreate;
            ViewData[View_Names.flagName] = name;

            //用于设置下拉框的转换模式
            ViewData[View_Names.additionalFlag] = convertType;
            ViewData[View_Names.additionalFlag1] = refreshOrLevel;
            var msg = new StringBuilder();
            List<SysSetTable> sysSetTable = null;
            if (BasicInstance<SetTableService>.Instance.AddRecord(this.CurrentSession.GetCultureId(), out sysSetTable, ref msg))
            {
                ViewData[View_Names.Table] = PickListUtil.BuildPickListArray(sysSetTable, c => c.SNO, c => c.Alias + "(" + c.Name);
            }
            List<SysSetDatabase> sysSetDatabase = null;
            if (BasicInstance<DatabaseService>.Instance.LoadAllOrdered(this.CurrentSession.GetCultureId(), out sysSetDatabase, ref msg))
            {
                ViewData[View_Names.Database] = PickListUtil.BuildPickListArray(sysSetDatabase, c => c.SNO, c => c.Name);
                // The first database in the loaded order with IsMain above 0 becomes the default
                // databaseNo. If none qualifies, or the load fails, databaseNo stays unset.
                foreach (var dbItem in sysSetDatabase)
                {
                    if (dbItem.IsMain > 0)
                    {
                        ViewData[View_Names.databaseNo] = dbItem.SNO;
                        break;
                    }
                }
            }
            return View();
        }
        #endregion
    }
}
