/*
 * Rewrites stored package codes so that menus, free pages, pick lists, reports and forms point at
 * the package of the object they belong to. RunPackageSync loads all table definitions, indexes
 * the ones that have a package code, and packs the indexes, the log, the database and the fallback
 * package codes into one SyncContext. SyncMenus then walks each module's menu tree through
 * SyncMenuItems, which works bottom-up. Leaf menus take the package of their target form, report
 * or free page, and parent menus get a code chosen by ResolvePackage from their children's codes.
 * Each update is written through a DAL UpdateRawFields call that sets only the package column, and
 * every update shares the context's log.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using QuanoTec.Sys.DAL;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.Service;
using QuanoTec.Util.Com;
using QuanoTec.Sys.Global;
using DataAccess2;
using Services;
using ResourceKeys = Core2.ResourceKeys;

namespace App.Export
{
    /// <summary>
    /// 软件运行过程中，新安装应用、更新应用、删除应用，都需要调用这个函数，目的是修复错乱的软件包编码
    /// 专门修复系统内置的 应用程序模块，附加数据表，菜单，报表
    /// </summary>
    internal class PackageSyncRunner
    {

        internal static void Placeholder()
        {
        }

        /// <summary>
        /// Runs the bcjb query and, for each row, writes that row's package code onto every free
        /// page whose alias matches the row's alias column, one update per page. If two rows carry
        /// the same alias, the later row overwrites the pages the earlier one set, so the query's
        /// row order decides the final code.
        /// </summary>
        internal static void SyncFreePageValues()
        {
            StringBuilder log = new StringBuilder();
            SysSetDatabase database = AppEnvironment.PRIMARY_DB;

            DataTable table = LoadGenData.SelectSql(ResourceKeys.bcjb(), database);
            foreach (DataRow row in table.Rows)
            {
                string packageNo = DbUtil.GetRowStringValue(row, ResourceKeys.apxx());

                string alias = DbUtil.GetRowStringValue(row, ResourceKeys.akhd());

                List<SysFreePage> pages = null;
                new SysFreePageDAL().SelectListByAlias(out pages, alias, ref log);
                foreach (SysFreePage page in pages)
                {
                    Dictionary<string, object> fields = new Dictionary<string, object>();
                    fields.Add(ResourceKeys.apxx(), packageNo);
                    new SysFreePageDAL().UpdateRawFields(page.SerialNo, fields, ref log);
                }
            }
        }

        /// <summary>
        /// 修复：系统菜单的软件包编码
        /// </summary>
        internal static void RunPackageSync()
        {
            // Builds the lookups and fallback codes once, so every step of the run reads the same
            // snapshot of table definitions.
            StringBuilder log = new StringBuilder();
            SysSetDatabase database = AppEnvironment.PRIMARY_DB;
            string cultureTag = AppEnvironment.CultureTag;

            List<SysSetTable> tables = null;
            new SysSetTableDal().SelectList(out tables, ref log);

            Dictionary<string, SysSetTable> tablesByKey = new Dictionary<string, SysSetTable>();
            Dictionary<string, SysSetTable> tablesBySno = new Dictionary<string, SysSetTable>();
            Dictionary<string, SysSetTable> tablesByName = new Dictionary<string, SysSetTable>();
            Dictionary<string, SysSetTable> tablesByPhysicalName = new Dictionary<string, SysSetTable>();
            foreach (SysSetTable table in tables)
            {
                // Only tables that carry a package code are indexed. Dictionary.Add throws
                // ArgumentException when two such tables share a serial number, name or physical
                // name, which ends the run before any menu is updated.
                if (!string.IsNullOrEmpty(table.PackageNo))
                {
                    tablesBySno.Add(table.SerialNo, table);
                    tablesByName.Add(table.Name, table);
                    tablesByPhysicalName.Add(table.PhysicalTableName, table);
                }
            }

            SyncContext context = new SyncContext();
            context.Log = log;
            context.Database = database;
            context.CultureTag = cultureTag;
            context.TablesByKey = tablesByKey;
            context.TablesBySno = tablesBySno;
            context.TablesByName = tablesByName;
            context.TablesByPhysicalName = tablesByPhysicalName;
            // Fallback package for URL menus, for menus with neither target nor children, and for
            // parents whose children span too many packages (see ResolvePackage).
            context.UrlPackageNo = ResourceKeys.bcjc();
            // Order matters: ResolvePackage returns the first entry when every child package is
            // one of these known ones.
            context.KnownPackages = new List<string>() { ResourceKeys.bcjd(), ResourceKeys.bcje() };
            context.OverwriteExisting = true;

            SyncMenus(context);

            context.Log.ToString();
        }


        /// <summary>
        /// 遍历应用程序模块的菜单，修复菜单的软件包编码
        /// </summary>
        private static void SyncMenus(SyncContext context)
        {
            StringBuilder log = context.Log;

            List<SysSetting> settings = new List<SysSetting>();
            new SysSettingDal().SelectList(out settings, ref log);
            // Each setting row stands for one application module, and its menu tree is loaded by
            // the setting's serial number. Modules whose root fails to load or has no children are
            // skipped.
            foreach (SysSetting setting in settings)
            {
                SysMenu menu;
                if (BasicInstance<MenuService>.Instance.LoadMenuRoot(null, true, setting.SerialNo, out menu, ref log) == false)
                {
                    continue;
                }
                if (menu.GetChildren() == null)
                {
                    continue;
                }
                // The list gathered for the top-level items is not used afterwards, so the root
                // menu itself never receives a package update; only the menus below it do.
                List<string> packages = new List<string>();

                SyncMenuItems(context, menu.GetChildren(), packages);
            }
        }

        //顶级菜单，子元素的软件包编码

        private static void SyncMenuItems(SyncContext context, List<SysMenu> menus, List<string> packages)
        {
            StringBuilder log = context.Log;

            // Handles one level of the tree, and each menu in it gets exactly one package update.
            // Form, report and free page menus look up their target by the serial number held in
            // Css. Each non-empty code is appended once to the caller's packages list so the
            // parent can choose its own code. A menu with a target type is never descended into,
            // even when it has children.
            foreach (SysMenu menu in menus)
            {
                if (menu.TargetType == MenuTargetType.Form)
                {
                    SysSetForm form;
                    new SysSetFormDAL().SelectBySNO(menu.Css, out form, ref log);
                    string formPackageNo = form.PackageNo;
                    AddPackage(packages, formPackageNo);
                    // An empty package code on the target is still written to the menu, but
                    // AddPackage leaves it out of the list passed upward.
                    UpdateMenuPackage(context, menu, formPackageNo);
                }
                else if (menu.TargetType == MenuTargetType.Report)
                {
                    SysReportMain report;
                    new SysReportMainDal().SelectBySNO(menu.Css, out report, ref log);
                    string reportPackageNo = report.PackageNo;
                    AddPackage(packages, reportPackageNo);
                    UpdateMenuPackage(context, menu, reportPackageNo);
                }
                else if (menu.TargetType == MenuTargetType.FreePage)
                {
                    SysFreePage page;
                    new SysFreePageDAL().SelectBySNO(menu.Css, out page, ref log);
                    string pagePackageNo = page.PackageNo;
                    AddPackage(packages, pagePackageNo);
                    UpdateMenuPackage(context, menu, pagePackageNo);
                }
                else if (menu.TargetType == MenuTargetType.Url)
                {
                    UpdateMenuPackage(context, menu, context.UrlPackageNo);
                    AddPackage(packages, context.UrlPackageNo);
                }
                else if (menu.GetChildren() != null && menu.GetChildren().Count > 0)
                {
                    // Children are handled first, in post-order. ResolvePackage picks this menu's
                    // code from their gathered list. The parent then receives the full child list,
                    // not the resolved code, so a grandparent sees every leaf package below it.
                    List<string> childPackages = new List<string>();
                    SyncMenuItems(context, menu.GetChildren(), childPackages);
                    string menuPackageNo = ResolvePackage(context, childPackages);

                    //本级菜单的软件包
                    UpdateMenuPackage(context, menu, menuPackageNo);

                    //父菜单也需要挂载
                    AddPackages(packages, childPackages);
                }
                else
                {
                    // A menu with no target and no children is assigned the URL fallback package.
                    UpdateMenuPackage(context, menu, context.UrlPackageNo);
                    AddPackage(packages, context.UrlPackageNo);
                }
            }
        }

        /// <summary>
        /// Keeps packages as an ordered set. Null or empty codes are dropped and duplicates are
        /// ignored, so first-seen order is preserved; ResolvePackage relies on that order when it
        /// returns packages[0] or remaining[0].
        /// </summary>
        private static void AddPackage(List<string> packages, string packageNo)
        {
            if (string.IsNullOrEmpty(packageNo))
            {
                return;
            }
            if (!packages.Contains(packageNo))
            {
                packages.Add(packageNo);
            }
        }

        private static void AddPackages(List<string> packages, List<string> newPackages)
        {
            // No empty check is needed here, because every list merged in was filled through
            // AddPackage or, recursively, through this method, so it already holds only non-empty
            // codes.
            foreach (string packageNo in newPackages)
            {
                if (!packages.Contains(packageNo))
                {
                    packages.Add(packageNo);
                }
            }
        }

        //本级菜单的软件包
        private static string ResolvePackage(SyncContext context, List<string> packages)
        {
            // Picks one code for a parent menu from its children's codes. An empty list yields the
            // ahpr value and a single code is returned as is. With two known packages K0 and K1,
            // the middle branch covers lists of 2 or 3 codes: [K0, K1] leaves nothing after
            // exclusion and returns K0; [K0, X] returns X; [K0, X, Y] returns UrlPackageNo. Any
            // list of 4 or more also returns UrlPackageNo.
            if (packages.Count == 0)
            {
                return ResourceKeys.ahpr();
            }

            //挂载顶级菜单，优先至少挂载到系统基础包中
            if (packages.Count == 1)
            {
                return packages[0];
            }

            if (packages.Count < context.KnownPackages.Count + 2)
            {

                //去掉第一个系统基础包，如果还有超过1个，则判断系统基础包永远不会被挂载，
                //但是其他首次装载的基础包但没有触发任何菜单挂载的话，则挂载到第一个系统基础包下
                List<string> remaining = ExcludePackages(packages, context.KnownPackages);

                if (remaining.Count == 0)
                {
                    return context.KnownPackages[0];
                }

                //去掉系统基础包剩余还有1个，则挂载到这个下面
                if (remaining.Count == 1)
                {
                    return remaining[0];
                }


                //去掉系统基础包剩余超过1个，则挂载到其他包下
                return context.UrlPackageNo;
            }

            //其他
            return context.UrlPackageNo;
        }

        /// <summary>
        /// Returns a new list of the codes not found in excluded, in their original order, and
        /// leaves both inputs unchanged.
        /// </summary>
        private static List<string> ExcludePackages(List<string> packages, List<string> excluded)
        {
            List<string> result = new List<string>();
            foreach (string packageNo in packages)
            {
                if (!excluded.Contains(packageNo))
                {
                    result.Add(packageNo);
                }
            }
            return result;
        }

        /// <summary>
        /// Appends one log line with the menu name and code, then writes only the package column of
        /// the menu row found by SerialNo. The code is written as given, even when it is empty.
        /// </summary>
        private static void UpdateMenuPackage(SyncContext context, SysMenu menu, string packageNo)
        {
            StringBuilder log = context.Log;

            log.AppendLine(ResourceKeys.bcjf() + menu.Name + ResourceKeys.aiym() + packageNo);

            Dictionary<string, object> fields = new Dictionary<string, object>();
            fields.Add(ResourceKeys.apxx(), packageNo);
            new SysMenuDal().UpdateRawFields(menu.SerialNo, fields, ref log);
        }

        /// <summary>
        /// Sets each pick list's package code from the first bcjg row seen for its key, taken from
        /// the akhd column. Later rows with the same key are skipped, so the query's row order
        /// decides which code is kept.
        /// </summary>
        private static void FixPickListPackages(SyncContext context)
        {
            StringBuilder log = context.Log;
            DataTable table = LoadGenData.SelectSql(ResourceKeys.bcjg(), context.Database);
            // A list, so each Contains check scans every key already handled.
            List<string> handled = new List<string>();
            foreach (DataRow row in table.Rows)
            {
                string packageNo = DbUtil.GetRowStringValue(row, ResourceKeys.apxx());

                string key = DbUtil.GetRowStringValue(row, ResourceKeys.akhd());
                if (!handled.Contains(key))
                {
                    handled.Add(key);
                    Dictionary<string, object> fields = new Dictionary<string, object>();
                    fields.Add(ResourceKeys.apxx(), packageNo);
                    new PickListDal().UpdateRawFields(key, fields, ref log);
                }
            }
        }

        /// <summary>
        /// Works like FixPickListPackages, but the rows come from the bcjh query and the pick list
        /// key is read from the aqlm column.
        /// </summary>
        private static void FixPickListPackagesByColumn(SyncContext context)
        {
            StringBuilder log = context.Log;
            DataTable table = LoadGenData.SelectSql(ResourceKeys.bcjh(), context.Database);
            List<string> handled = new List<string>();
            foreach (DataRow row in table.Rows)
            {
                string packageNo = DbUtil.GetRowStringValue(row, ResourceKeys.apxx());

                string key = DbUtil.GetRowStringValue(row, ResourceKeys.aqlm());
                if (!handled.Contains(key))
                {
                    handled.Add(key);
                    Dictionary<string, object> fields = new Dictionary<string, object>();
                    fields.Add(ResourceKeys.apxx(), packageNo);
                    new PickListDal().UpdateRawFields(key, fields, ref log);
                }
            }
        }

        /// <summary>
        /// Derives each report's package from a table name embedded in its Icon text. The text is
        /// split on bcji, the second piece is cut at its first aiym separator and trimmed, and the
        /// result is looked up in TablesByPhysicalName. For example, an Icon that splits into three
        /// pieces uses only the middle piece up to aiym. Reports whose Icon has no bcji separator,
        /// or whose table is not indexed, keep their current code.
        /// </summary>
        private static void FixReportPackages(SyncContext context)
        {
            StringBuilder log = context.Log;
            List<SysReportMain> reports = null;
            new SysReportMainDal().SelectList(out reports, ref log);

            foreach (SysReportMain report in reports)
            {
                // When OverwriteExisting is false, only reports that have no package code yet are
                // considered.
                if (context.OverwriteExisting || string.IsNullOrEmpty(report.PackageNo))
                {
                    string[] parts = report.Icon.Split(ResourceKeys.bcji(), StringSplitOptions.None);
                    if (parts.Length < 2)
                    {
                        continue;
                    }
                    string tableName = parts[1].Split(ResourceKeys.aiym(), StringSplitOptions.None)[0].Trim();
                    if (context.TablesByPhysicalName.ContainsKey(tableName))
                    {
                        SysSetTable table = context.TablesByPhysicalName[tableName];

                        Dictionary<string, object> fields = new Dictionary<string, object>();
                        fields.Add(ResourceKeys.apxx(), table.PackageNo);
                        new SysReportMainDal().UpdateRawFields(report.SerialNo, fields, ref log);
                    }
                }
            }
        }

        /// <summary>
        /// A form's SearchFilter value is used as a table serial number. When it matches an indexed
        /// table, the form takes that table's package code; a form that matches no indexed table
        /// keeps its code.
        /// </summary>
        private static void FixFormPackages(SyncContext context)
        {
            StringBuilder log = context.Log;

            List<SysSetForm> forms = null;
            new SysSetFormDAL().SelectList(out forms, ref log);

            foreach (SysSetForm form in forms)
            {
                if (context.OverwriteExisting || string.IsNullOrEmpty(form.PackageNo))
                {
                    //窗口文件绑定的，如果数据表没有变化过（启动文件挂载）的话，也可以重新修改子集文件的软件包编码
                    if (context.TablesBySno.ContainsKey(form.SearchFilter))
                    {
                        Dictionary<string, object> fields = new Dictionary<string, object>();
                        fields.Add(ResourceKeys.apxx(), context.TablesBySno[form.SearchFilter].PackageNo);
                        new SysSetFormDAL().UpdateRawFields(form.SerialNo, fields, ref log);
                    }
                }
            }
        }

        /// <summary>
        /// Shared state for one sync run. RunPackageSync sets every property before any step reads
        /// it, and the steps only read from it, apart from appending to Log.
        /// </summary>
        internal class SyncContext
        {
            public Dictionary<string, SysSetTable> TablesByKey { get; internal set; }

            /// <summary>
            /// Keyed by SerialNo and holding only tables that have a package code; FixFormPackages
            /// looks forms up here.
            /// </summary>
            public Dictionary<string, SysSetTable> TablesBySno { get; internal set; }

            public Dictionary<string, SysSetTable> TablesByName { get; internal set; }

            /// <summary>
            /// Keyed by PhysicalTableName; FixReportPackages matches report Icon text against these
            /// keys.
            /// </summary>
            public Dictionary<string, SysSetTable> TablesByPhysicalName { get; internal set; }

            /// <summary>
            /// When true, the report and form fixers rewrite records that already have a package
            /// code; when false they only fill empty ones.
            /// </summary>
            public bool OverwriteExisting { get; internal set; }

            public StringBuilder Log { get; internal set; }

            public SysSetDatabase Database { get; internal set; }

            public string CultureTag { get; internal set; }

            public string UrlPackageNo { get; internal set; }

            /// <summary>
            /// Codes that ResolvePackage strips before deciding a parent's package; the first entry
            /// is its default when nothing else remains.
            /// </summary>
            public List<string> KnownPackages { get; internal set; }
        }
    }
}
