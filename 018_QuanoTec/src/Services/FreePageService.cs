/*
 * Manages free-page records and generates pages from a set form. The record methods validate input
 * with InputValidator, check for case-insensitive name clashes among pages sharing a RouteKey,
 * write through DALInstance and then rerun formula checks keyed by the page serial number.
 * GenerateFreePageScript fills a ZmHash with settings and passes it to the ZmHash overload of
 * AddRecord. That overload resolves the controller, form, fields, table, setting and category,
 * builds a detail page and/or a list page, saves them and, in new-controller mode, saves the
 * controller. Both page builders emit a design-model tree serialized to JSON plus flow-script text
 * assembled node by node through a TypeRegistry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using HtmlAgilityPack;
using QuanoTec.Design;
using QuanoTec.Flow;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.DAL;
using QuanoTec.Sys.Formula;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Resources;
using QuanoTec.Sys.Service;
using QuanoTec.Util.Com;
using com.jalvanix.ixritec.appcom.common.framework;
using Core2;
using Utilities;
using DataAccess2;
using CodeGeneration;
using Nodes;
using Models;
using CodeGen.Pages;
using App.Wrappers;
using Widgets;
using PageGeneration;
using ActionModels;
using Containers;
using AndroidWriting;
using App.Scripting;
using App.Caching;
using App.Export;
using App.Codegen;
using Core;

using ScriptBuilder = App.Export.ScriptBuilder;
using FieldDefinition = Nodes.FieldDefinition;
namespace Services
{
    /// <summary>
    /// 系统自由页
    /// </summary>
    internal class FreePageService : BasicCoreBase<SysFreePage, FreePageService, SysFreePageDAL>
    {
        internal const string SearchToken = "Search";
        internal const string QueryToken = "Query";

        #region 表单操作

        /// <summary>
        /// 检查表单且重名
        /// </summary>
        /// <param name="connectionName"></param>
        /// <param name="entity"></param>
        /// <param name="strBulider"></param>
        /// <returns></returns>
        internal override bool AddRecord(string connectionName, SysFreePage entity, ref StringBuilder strBulider)
        {
            // The checks run left to right and && stops at the first failure, so strBulider
            // receives only that check's message. The null check on entity comes first because the
            // next three read entity.SerialNo and entity.Name; the allowed-value check reuses the
            // Name message key of the required-value check.
            if (InputValidator.RequireNotNull(connectionName, entity, ResourceKeys.apxy(), ref strBulider)
                && InputValidator.RequireNonEmpty(connectionName, entity.SerialNo, ResourceKeys.aiky(), ref strBulider)
                && InputValidator.RequireValue(connectionName, entity.Name, ResourceKeys.apxz(), ref strBulider)
                && InputValidator.RequireAllowedValue(connectionName, entity.Name, ResourceKeys.apxz(), ref strBulider))
            {
                //重复性检查
                List<SysFreePage> list = null;

                // Sibling pages are those sharing entity.RouteKey, loaded through the string
                // overload of FetchRecord. If that lookup fails or yields null, the duplicate test
                // is skipped and the insert still goes ahead.
                if (FetchRecord(connectionName, entity.RouteKey, out list, ref strBulider) && list != null)
                {
                    foreach (SysFreePage other in list)
                    {
                        // Case-insensitive match through ToLower on both sides: adding 'Orders'
                        // fails when a sibling is named 'orders'. Each sibling needs a non-null
                        // Name for this comparison. The check runs before the insert, so a clash
                        // never reaches the database.
                        if (other.Name.ToLower() == entity.Name.ToLower())
                        {
                            // The resource text is used as a format string that receives the
                            // clashing page name as its only argument.
                            string strError = ResourceKeys.apzb();
                            strBulider.AppendLine(string.Format(strError, entity.Name));
                            return false;
                        }
                    }
                }

                //初始化时间
                entity.EditTime = DateTime.Now;
                // Both timestamps are stamped here from the clock and overwrite whatever the
                // caller set, so a copied entity gets fresh times.
                entity.CreatedTime = DateTime.Now;
                // The formula list check runs only after a successful insert, and its result
                // becomes the method's result; a page can therefore be stored while the method
                // still returns false.
                if (DALInstance.Add(entity, ref strBulider))
                {
                    return FormularForm.RunFormulaListCheck(ResourceKeys.aiij(), entity.SerialNo, strBulider);
                }
            }
            // Every failure path ends here with its reason already appended to strBulider by the
            // failing call.
            return false;
        }

        /// <summary>
        /// 另存表单
        /// </summary>
        /// <param name="connectionName"></param>
        /// <param name="entity"></param>
        /// <param name="strBulider"></param>
        /// <returns></returns>
        internal bool DuplicatePage(string connectionName, SysFreePage entity, out SysFreePage? newentity, ref StringBuilder strBulider)
        {
            // Same guards as AddRecord minus the allowed-value check on Name; that check still
            // runs later when AddRecord inserts the copy. newentity is an out parameter, so every
            // early exit assigns null before returning.
            if (!InputValidator.RequireNotNull(connectionName, entity, ResourceKeys.apxy(), ref strBulider) || !InputValidator.RequireNonEmpty(connectionName, entity.SerialNo, ResourceKeys.aiky(), ref strBulider) || !InputValidator.RequireValue(connectionName, entity.Name, ResourceKeys.apxz(), ref strBulider))
            {
                newentity = null;
                return false;
            }

            List<SysFreePage> list = null;

            // The name wanted for the copy is compared case-insensitively against all pages under
            // the source's RouteKey, just as AddRecord does, so a clash is reported before
            // anything is loaded.
            if (FetchRecord(connectionName, entity.RouteKey, out list, ref strBulider) && list != null)
            {
                foreach (SysFreePage other in list)
                {
                    if (other.Name.ToLower() == entity.Name.ToLower())
                    {
                        string strError = ResourceKeys.apzb();
                        strBulider.AppendLine(string.Format(strError, entity.Name));
                        newentity = null;
                        return false;
                    }
                }
            }

            // Loads the full stored page through the FetchRecord override, which falls back to the
            // built-in pages in SysInitData when the database has none. The loaded object becomes
            // the copy; only identity fields are replaced below.
            if (FetchRecord(connectionName, entity, out newentity, ref strBulider))
            {
                //设置SNO为新的值
                newentity.SerialNo = AppEnvironment.NewGuidString();

                //赋值名称
                newentity.Name = entity.Name;
                // Name and Alias come from the caller's entity, while layout, scripts and RouteKey
                // keep the loaded values, so the copy lands beside the source page.
                newentity.Alias = entity.Alias;

                // AddRecord re-validates, repeats the duplicate test and inserts the copy with
                // fresh timestamps, then RemovePage writes it again through Update7. AddRecord
                // already ran the formula list check for the new serial on success, so that check
                // runs a second time on this path.
                if (AddRecord(connectionName, newentity, ref strBulider) && RemovePage(connectionName, newentity, ref strBulider))
                {
                    //刷新模板数据
                    return FormularForm.RunFormulaListCheck(ResourceKeys.aiij(), newentity.SerialNo, strBulider);
                }
            }
            // newentity can be non-null on this false return when loading succeeded but the insert
            // or Update7 failed.
            return false;
        }

        /// <summary>
        /// 删除自由页
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="strBulider"></param>
        /// <returns></returns>
        internal override bool RemoveRecord(string connectionName, SysFreePage entity, ref StringBuilder strBulider)
        {
            // Formulas that reference this serial number are collected before the delete so they
            // can be revalidated once the page is gone.
            ZmHashList dependlist = FormularForm.QueryFormulaByKey(entity.SerialNo);
            // Validation and the delete share one && chain, so the delete only runs on a non-null
            // entity that has a serial number.
            if (InputValidator.RequireNotNull(connectionName, entity, ResourceKeys.apxy(), ref strBulider)
                && InputValidator.RequireNonEmpty(connectionName, entity.SerialNo, ResourceKeys.aiky(), ref strBulider)
                && DALInstance.DeleteCore(entity, ref strBulider))
            {
                // The post-delete formula check uses a different key than AddRecord's. Dependents
                // are revalidated only when this check passes and the earlier lookup found at
                // least one; ValidateFormulaList's outcome then replaces result.
                bool result = FormularForm.RunFormulaListCheck(ResourceKeys.ahvg(), entity.SerialNo, strBulider);
                if (result && dependlist.Count > 0)
                {
                    result = FormularForm.ValidateFormulaList(dependlist, strBulider);
                }
                // MenuService.AddRecord runs with the page serial after every successful delete,
                // whatever the formula outcome, and its return value does not affect result.
                BasicInstance<MenuService>.Instance.AddRecord(connectionName, entity.SerialNo, ref strBulider);
                return result;
            }
            return false;
        }

        /// <summary>
        /// 根据序列号查询单个表单基本信息
        /// </summary>
        /// <param name="connectionName"></param>
        /// <param name="entity"></param>
        /// <param name="entity1"></param>
        /// <param name="strBulider"></param>
        /// <returns></returns>
        internal override bool FetchRecord(string connectionName, SysFreePage entity, out SysFreePage? entity1, ref StringBuilder strBulider)
        {
            // A null entity returns false without writing any message, unlike the validator-based
            // methods.
            if (entity == null)
            {
                entity1 = null;
                return false;
            }

            // The database copy wins; the built-in pages are consulted only when the base lookup
            // fails.
            if (base.FetchRecord(connectionName, entity, out entity1, ref strBulider))
            {
                return true;
            }

            // Built-in pages are keyed by serial number, so a page absent from both the database
            // and this dictionary returns false with entity1 as the base lookup left it.
            if (SysInitData.SysFreePageDic.ContainsKey(entity.SerialNo))
            {
                entity1 = SysInitData.GetFreePageCopy(entity.SerialNo);
                return true;
            }

            //没有内置的返回空。
            return false;
        }

        /// <summary>
        /// Name lookup with a null guard and no built-in fallback, so pages that exist only in
        /// SysInitData are not found by name.
        /// </summary>
        internal override bool FetchByName(string connectionName, SysFreePage entity, out SysFreePage? entity1, ref StringBuilder strBulider)
        {
            if (entity == null)
            {
                entity1 = null;
                return false;
            }

            if (base.FetchByName(connectionName, entity, out entity1, ref strBulider))
            {
                return true;
            }
            return false;
        }

        #region 查询

        /// <summary>
        /// Returns every page whose alias key matches canxNO through SelectListByAlias. Callers
        /// pass either a RouteKey or a controller serial number; AddRecord(ZmHash) sets each
        /// generated page's RouteKey to its controller's serial, which ties the two together.
        /// </summary>
        internal bool FetchRecord(string connectionName, string canxNO, out List<SysFreePage> list, ref StringBuilder strBulider)
        {
            return DALInstance.SelectListByAlias(out list, canxNO, ref strBulider);
        }

        /// <summary>
        /// Same list query as the string FetchRecord; when canxNO equals one particular resource
        /// key, the loaded list is also passed to SysInitData.CopyFreePages before returning true.
        /// </summary>
        internal bool FetchByName(string connectionName, string canxNO, out List<SysFreePage> list, ref StringBuilder strBulider)
        {
            if (!DALInstance.SelectListByAlias(out list, canxNO, ref strBulider))
            {
                return false;
            }

            if (canxNO == ResourceKeys.apzc())
            {
                SysInitData.CopyFreePages(list);
            }

            return true;
        }
        #endregion
        #endregion

        #region 删除表单
        /// <summary>
        /// 保存自由页扩展信息
        /// </summary>
        /// <param name="connectionName"></param>
        /// <param name="entity"></param>
        /// <param name="strBulider"></param>
        /// <returns></returns>
        internal bool RemovePage(string connectionName, SysFreePage entity, ref StringBuilder strBulider)
        {
            // Validates like the other writers, then stores the entity through
            // DALInstance.Update7. DuplicatePage calls it after inserting a copy; UpdateRecord
            // makes the same Update7 call directly after its own Update.
            if (InputValidator.RequireNotNull(connectionName, entity, ResourceKeys.apxy(), ref strBulider) && InputValidator.RequireNonEmpty(connectionName, entity.SerialNo, ResourceKeys.aiky(), ref strBulider) && DALInstance.Update7(entity, ref strBulider))
            {
                return true;
            }
            return false;
        }
        #endregion

        #region 重命名
        /// <summary>
        /// 重命名表单
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="strBulider"></param>
        /// <returns></returns>
        internal override bool UpdateRecord(string connectionName, SysFreePage entity, ref StringBuilder strBulider)
        {
            // Guard chain as in AddRecord, except that a missing Name reports a rename-specific
            // message key; the allowed-value check keeps AddRecord's key.
            if (InputValidator.RequireNotNull(connectionName, entity, ResourceKeys.apxy(), ref strBulider) && InputValidator.RequireNonEmpty(connectionName, entity.SerialNo, ResourceKeys.aiky(), ref strBulider) && InputValidator.RequireValue(connectionName, entity.Name, ResourceKeys.apyf(), ref strBulider)
                && InputValidator.RequireAllowedValue(connectionName, entity.Name, ResourceKeys.apxz(), ref strBulider))
            {
                string errorTip;

                //判断不能跨范畴有重复的效果
                SysFreePage oldentity = null;
                // SelectByName looks up a page with the same name. It blocks the rename only when
                // it is a different record (serial differs) under the same RouteKey: renaming A to
                // 'Orders' fails if B named 'Orders' shares A's RouteKey, and proceeds if B sits
                // elsewhere. When a match is found, oldentity keeps that record and is what the
                // change test below compares against.
                if (DALInstance.SelectByName(entity, out oldentity, ref strBulider) && entity.SerialNo != oldentity.SerialNo && entity.RouteKey == oldentity.RouteKey)
                {
                    // This message goes through Lang.GetString with the connection name, whereas
                    // AddRecord appends the raw resource text.
                    errorTip = Lang.GetString(connectionName, ResourceKeys.apya());
                    strBulider.AppendLine(string.Format(errorTip, entity.Name));
                    return false;
                }

                //设置保存时间
                entity.EditTime = DateTime.Now;
                // No same-name page was found, so the stored record is loaded by serial to serve
                // as the old state; a missing record stops the update with its own message.
                if (oldentity == null)
                {
                    if (!DALInstance.SelectBySNO(entity, out oldentity, ref strBulider))
                    {
                        strBulider.AppendLine(ResourceKeys.apzd());
                        return false;
                    }
                }

                ZmHashList? dependlist = null;
                // True when either the name or SortIndex differs from the old state: keeping the
                // name but moving SortIndex from 3 to 5 still counts and triggers the formula work
                // below.
                bool namechanged = oldentity.Name != entity.Name || oldentity.SortIndex != entity.SortIndex;
                if (namechanged)
                {
                    // Dependent formula items are gathered before the writes, so they are known
                    // before the stored row changes.
                    dependlist = FormularForm.QueryFormulaItems(entity.SerialNo);
                }

                // Both updates must succeed for the formula work to run. They are separate calls,
                // so if Update succeeds and Update7 fails, the first write stays in place and the
                // method returns false.
                if (DALInstance.Update(entity, ref strBulider) && DALInstance.Update7(entity, ref strBulider))
                {
                    if (namechanged)
                    {
                        // CheckFormulaCall receives two empty lists plus the gathered dependents,
                        // and its return value is discarded; the method's outcome comes from the
                        // template refresh that follows.
                        FormularForm.CheckFormulaCall(ResourceKeys.ahvg(), new ZmHashList(), new ZmHashList(), dependlist, strBulider);
                        //刷新模板数据
                        return FormularForm.RunFormulaListCheck(ResourceKeys.aiij(), entity.SerialNo, strBulider);
                    }

                    // Neither name nor sort index changed, so no formula work is needed.
                    return true;
                }
            }

            return false;
        }
        #endregion

        #region 基类方法

        /// <summary>
        /// Lists the pages of one application number; unlike the alias-based list helpers, this one
        /// passes connectionName through to the DAL.
        /// </summary>
        internal bool TakeRecord(string connectionName, string id, out List<SysFreePage> list, ref StringBuilder errBulider)
        {
            return DALInstance.SelectListByAppNO(connectionName, id, out list, ref errBulider);
        }
        #endregion

        #region 辅助函数
        /// <summary>
        /// 移除脚本注释
        /// </summary>
        /// <param name="script"></param>
        /// <returns></returns>
        internal string TrimClassScope(string script)
        {

            // Null and empty strings are returned as they are, so callers get null back for null
            // input.
            if (string.IsNullOrEmpty(script))
            {
                return script;
            }
            // The class separator takes priority: only when it is absent is the method separator
            // tried. With class separator C and method separator M, 'a C b M c' yields 'a ' even
            // though M follows.
            if (script.Contains(AppEnvironment.SplitClassScript))
            {
                // Split keeps element 0 only, dropping everything from the first separator on; a
                // script that starts with the separator becomes an empty string.
                script = script.Split(AppEnvironment.SplitClassScript)[0];
                return script;
            }

            if (script.Contains(AppEnvironment.SplitMethodScript))
            {
                script = script.Split(AppEnvironment.SplitMethodScript)[0];
                return script;
            }

            return script;
        }

        /// <summary>
        /// Loads the shared field-type data for free pages, then cuts four script-bearing fields at
        /// their method separator in place. It returns true on every path and never writes to
        /// strBulider.
        /// </summary>
        internal bool NormalizePageFields(string connectionName, SysFreePage entity, ref StringBuilder strBulider)
        {
            SysFieldTypeData.InitSysFreePageData();
            // PassThrough hands back its input unchanged, so each field goes straight into
            // TrimMethodScope; null fields stay null.
            entity.DataSourceName = TrimMethodScope(PassThrough(entity.DataSourceName));
            entity.BindingName = TrimMethodScope(PassThrough(entity.BindingName));
            entity.PageStyle = TrimMethodScope(PassThrough(entity.PageStyle));
            entity.PageTitle2 = TrimMethodScope(PassThrough(entity.PageTitle2));
            return true;
        }

        /// <summary>
        /// Reads a UTF-8 file, rewrites every match of a resource pattern, and writes the result
        /// under a second path key. WriteAllText replaces any existing content at the output path.
        /// </summary>
        public static void RewritePageScripts()
        {
            string src = ResourceKeys.apze();
            src = File.ReadAllText(ResourceKeys.apzf(), Encoding.UTF8);

            string ptn = ResourceKeys.apzg();
            // Each match is replaced by its method-key group followed by the other group with its
            // first letter upper-cased: groups 'load' and 'page' become 'loadPage'. Text outside
            // the matches passes through unchanged.
            src = Regex.Replace(src, ptn, match =>
            {
                string methodKey = match.Groups[ResourceKeys.bepl()].Value;
                string guid = match.Groups[ResourceKeys.ajxu()].Value;
                return methodKey + CaseConverter.UpperFirstLetter(guid);
            });
            File.WriteAllText(ResourceKeys.apzh(), src, Encoding.UTF8);
        }

        /// <summary>
        /// Keeps the text before the first method separator only; unlike TrimClassScope the class
        /// separator is not consulted. With separator M, 'x = 1 M y' becomes 'x = 1 '.
        /// </summary>
        private string TrimMethodScope(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            string strvalue = value;
            if (strvalue.Contains(AppEnvironment.SplitMethodScript))
            {
                strvalue = strvalue.Split(AppEnvironment.SplitMethodScript)[0];
            }
            return strvalue;
        }

        /// <summary>
        /// Returns value unchanged; NormalizePageFields routes each field through it before
        /// trimming.
        /// </summary>
        private string PassThrough(string value)
        {
            return value;
        }

        #endregion

        #region 脚本管理
        /// <summary>
        /// Drives generation for one form chosen by resource keys: loads the form, its table, a
        /// template controller and a template page, writes settings into curuidata, clears a
        /// previous result with the same controller name, and hands everything to
        /// AddRecord(ZmHash). Lookups that fail throw with the accumulated messages.
        /// </summary>
        public static void GenerateFreePageScript()
        {
            StringBuilder strBulider = new StringBuilder();
            // CultureTag is passed as connectionName to every service call below.
            string connectionName = AppEnvironment.CultureTag;

            var curuidata = new ZmHash();
            // mode and iFrozen are constant locals. Traced as written: mode 1 keeps the first form
            // key, fills the settings of the mode == 1 block and removes a same-named controller;
            // iFrozen 0 keeps the first page and controller keys and makes AddRecord treat the
            // pages as main pages.
            int mode = 1;
            int iFrozen = 0;
            string guid = ResourceKeys.apzm();
            if (mode == 0)
            {
                guid = ResourceKeys.apzn();
            }
            //获取窗体
            SysSetForm setform;
            if (!new SysSetFormDAL().SelectBySNO(guid, out setform, ref strBulider))
            {
                throw new Exception(ResourceKeys.apzo() + strBulider.ToString());
            }

            SysSetTable table;
            // The form's SearchFilter carries the serial number of its table; the table is fetched
            // through SetTableService and feeds the column lookups below.
            if (!BasicInstance<SetTableService>.Instance.FetchRecord(connectionName, new SysSetTable() { SerialNo = setform.SearchFilter }, out table, ref strBulider))
            {
                throw new Exception(ResourceKeys.apzp() + strBulider.ToString());
            }

            string curPageGuid = ResourceKeys.apzq();
            string controllerGuid = ResourceKeys.apzr();
            if (iFrozen == 1)
            {
                curPageGuid = ResourceKeys.apzs();
                controllerGuid = ResourceKeys.apzt();
            }
            //文本名称
            string fresumeName = CaseConverter.LowerFirstLetter(setform.Name) + ResourceKeys.apzu();
            string aliasName = setform.Alias;
            SysFreeController controller;
            // The template controller and template page loaded next supply category, application
            // number and the page fields written into curuidata.
            if (!new SysFreeControllerDAL().SelectBySNO(controllerGuid, out controller, ref strBulider))
            {
                throw new Exception(ResourceKeys.apzv() + strBulider.ToString());
            }

            SysFreePage msgpage;
            if (!new SysFreePageDAL().SelectBySNO(new SysFreePage() { SerialNo = curPageGuid }, out msgpage, ref strBulider))
            {
                throw new Exception(ResourceKeys.apzw() + strBulider.ToString());
            }
            // In mode 0 the template controller's own name and alias replace the form-derived
            // ones.
            if (mode == 0)
            {
                fresumeName = controller.Name;
                aliasName = controller.Alias;
            }
            // The detail page takes the lower-cased form name plus a suffix and the main page the
            // lower-cased form name itself; for 'Order' that is 'order' plus suffix, and 'order'.
            // BuildDetailPage derives its child page name with the same suffix, so these names
            // must stay in step.
            string childlistPageName = CaseConverter.LowerFirstLetter(setform.Name) + ResourceKeys.apzx();
            string childlistPageAlias = setform.Alias + ResourceKeys.apzy();
            string pageName = CaseConverter.LowerFirstLetter(setform.Name);
            string curpageAlias = setform.Alias;
            msgpage.Name = pageName;
            msgpage.Alias = curpageAlias;

            // The template page writes its own fields into curuidata first; the SetValue calls
            // then add generation settings whose keys AddRecord(ZmHash) reads back one by one.
            msgpage.WriteData(curuidata);
            curuidata.SetValue(ResourceKeys.akmi(), mode);
            // AddRecord reads this key back as isAdd, true when the value is 0, which both page
            // builders receive as isMainPage.
            curuidata.SetValue(ResourceKeys.apzz(), iFrozen);
            curuidata.SetValue(ResourceKeys.aqaa(), guid);
            curuidata.SetValue(ResourceKeys.aqab(), fresumeName);
            curuidata.SetValue(ResourceKeys.aqac(), aliasName);
            curuidata.SetValue(ResourceKeys.aqad(), controller.Category);
            curuidata.SetValue(ResourceKeys.aqae(), controller.AppNO);
            curuidata.SetValue(ResourceKeys.aqaf(), childlistPageName);
            curuidata.SetValue(ResourceKeys.aqag(), childlistPageAlias);
            // BuildListPage reads this key as withEditor; 0 leaves out the paging designer and the
            // paging settings of the query.
            curuidata.SetValue(ResourceKeys.aqah(), 0);
            // Mode 1 stores the pages-type value that AddRecord treats as building both pages and
            // the search-style value that BuildListPage treats as simple search. Condition and id
            // columns are looked up by name and stored as serial numbers, so each named column
            // must exist in the table, since SerialNo is read straight from the lookup result.
            if (mode == 1)
            {
                curuidata.SetValue(ResourceKeys.aqai(), ResourceKeys.ahvf());
                curuidata.SetValue(ResourceKeys.aqaj(), ResourceKeys.aihr());
                curuidata.SetValue(ResourceKeys.aqak(), ResourceKeys.akjy());
                curuidata.SetValue(ResourceKeys.aqal(), ResourceKeys.ahpr());
                curuidata.SetValue(ResourceKeys.aqam(), ResourceKeys.ahpr());
                curuidata.SetValue(ResourceKeys.aqan(), ResourceKeys.ahpg());
                curuidata.SetValue(ResourceKeys.aqao(), SysSetColumn.FindColumnByName(table.ColumnList, ResourceKeys.akez()).SerialNo);
                curuidata.SetValue(ResourceKeys.aqap(), SysSetColumn.FindColumnByName(table.ColumnList, ResourceKeys.aqaq()).SerialNo);
            }
            else
            {
                // The other mode stores the pages-type value that builds only the list page, a
                // group type for which BuildListPage can collect up to three group columns, and
                // column serials for grouping, pick-list and text filters.
                curuidata.SetValue(ResourceKeys.aqai(), ResourceKeys.aqar());
                curuidata.SetValue(ResourceKeys.aqaj(), ResourceKeys.aknq());
                curuidata.SetValue(ResourceKeys.aqak(), ResourceKeys.aqas());
                curuidata.SetValue(ResourceKeys.aqat(), SysSetColumn.FindColumnByName(table.ColumnList, ResourceKeys.aqau()).SerialNo);
                curuidata.SetValue(ResourceKeys.aqav(), SysSetColumn.FindColumnByName(table.ColumnList, ResourceKeys.aqaw()).SerialNo);
                curuidata.SetValue(ResourceKeys.aqax(), SysSetColumn.FindColumnByName(table.ColumnList, ResourceKeys.aqay()).SerialNo);
                curuidata.SetValue(ResourceKeys.aqal(), SysSetColumn.FindColumnByName(table.ColumnList, ResourceKeys.aqaz()).SerialNo);
                curuidata.SetValue(ResourceKeys.aqam(), SysSetColumn.FindColumnByName(table.ColumnList, ResourceKeys.aqba()).SerialNo);
                curuidata.SetValue(ResourceKeys.aqan(), ResourceKeys.ahvf());
                curuidata.SetValue(ResourceKeys.aqao(), SysSetColumn.FindColumnByName(table.ColumnList, ResourceKeys.aqba()).SerialNo);
                curuidata.SetValue(ResourceKeys.aqap(), ResourceKeys.ahpr());
            }

            //清理已存在的控制器或页面
            SysFreeController existController;
            // An earlier result with the same controller name is cleared before generating. In
            // mode 1 the whole controller goes through FreeControllerCore.RemoveRecord and a
            // failure throws; otherwise only pages under it named like the two generated pages are
            // deleted, and their failures are ignored.
            if (new SysFreeControllerDAL().SelectByName(fresumeName, out existController, ref strBulider))
            {
                if (mode == 1)
                {
                    if (!BasicInstance<FreeControllerCore>.Instance.RemoveRecord(connectionName, existController, ref strBulider))
                    {
                        throw new Exception(ResourceKeys.aqbb() + strBulider.ToString());
                    }
                }
                else
                {
                    List<SysFreePage> pages = null;
                    // Pages are listed by the controller's serial number, the value generated
                    // pages carry as RouteKey.
                    if (BasicInstance<FreePageService>.Instance.FetchRecord(connectionName, existController.SerialNo, out pages, ref strBulider) && pages != null)
                    {
                        foreach (SysFreePage page in pages)
                        {
                            if (page.Name == pageName || page.Name == childlistPageName)
                            {
                                BasicInstance<FreePageService>.Instance.RemoveRecord(connectionName, page, ref strBulider);
                            }
                        }
                    }
                }
            }

            // The ZmReturnMsg returned here is not examined, and this method returns nothing, so
            // only the exceptions above report failure to the caller.
            BasicInstance<FreePageService>.Instance.AddRecord(connectionName, curuidata, ref strBulider);
        }

        /// <summary>
        /// 生成自由页及其控制器
        /// </summary>
        /// <param name="connectionName"></param>
        /// <param name="genData"></param>
        /// <param name="tErrBulider"></param>
        /// <returns></returns>
        internal ZmReturnMsg AddRecord(string connectionName, ZmHash genData, ref StringBuilder tErrBulider)
        {
            // rm starts as success and is replaced by each page builder's result; after saving,
            // OtherData holds the serial of the last page saved, which is the detail page when
            // both are built.
            ZmReturnMsg rm = ZmReturnMsg.OkMsg();
            SysFreePage inputInstance = new SysFreePage();
            // The template page fields come first from genData; the keys read next are the
            // generation settings that GenerateFreePageScript writes.
            inputInstance.ReadData(genData);
            int intMode = genData.GetIntValue(ResourceKeys.akmi());
            // isAdd is true when the key holds 0 and reaches both builders as isMainPage, choosing
            // main-page layouts and scripts.
            bool isAdd = genData.GetIntValue(ResourceKeys.apzz()) == 0;
            string formSNO = genData.GetStringValue(ResourceKeys.aqaa());
            string controllerName = genData.GetStringValue(ResourceKeys.aqab());
            string controllerAlias = genData.GetStringValue(ResourceKeys.aqac());
            string categorySNO = genData.GetStringValue(ResourceKeys.aqad());
            string appNO = genData.GetStringValue(ResourceKeys.aqae());
            string childPageName = genData.GetStringValue(ResourceKeys.aqaf());
            string childPageAlias = genData.GetStringValue(ResourceKeys.aqag());
            string pagesType = genData.GetStringValue(ResourceKeys.aqaj());
            // isFrozen reaches the builders as checkSession; when the key holds 1 the generated
            // flow scripts get a session-check step after their start node.
            bool isFrozen = genData.GetIntValue(ResourceKeys.aqbc()) == 1;

            SysGlobal curGlobal = AppEnvironment.CurGlobal;
            #region 处理控制器
            SysFreeController controller;
            //如果是新增处理机制
            if (intMode == 1)
            {
                // Mode 1 creates the controller in memory only. Its new serial also becomes the
                // template's RouteKey before the page copies are made, so both generated pages
                // point at it; the controller is stored at the end only after the pages were
                // saved.
                controller = new SysFreeController();
                SysSetupBuilder.InitPackageFields(controller);
                controller.Name = controllerName;
                controller.Alias = controllerAlias;
                controller.SerialNo = SNO.NEW;
                controller.AppNO = appNO;
                controller.Category = categorySNO;
                controller.IsSystem = false;
                controller.Remark = ResourceKeys.ahpr();
                inputInstance.RouteKey = controller.SerialNo;
            }
            else if (!new SysFreeControllerDAL().SelectBySNO(inputInstance.RouteKey, out controller, ref tErrBulider))
            {
                // Other modes need the controller named by the template page's RouteKey; a missing
                // one stops generation before anything is built.
                return ZmReturnMsg.ErrorMsg(ResourceKeys.apzv() + tErrBulider.ToString());
            }

            SysSetForm setform;
            if (!new SysSetFormDAL().SelectBySNO(formSNO, out setform, ref tErrBulider))
            {
                return ZmReturnMsg.ErrorMsg(ResourceKeys.apzo() + tErrBulider.ToString());
            }

            //获取窗体字段
            List<SysSetFormField> setformfieldlist;
            // Form fields are loaded separately and attached to setform.Fields, where
            // AddQueryFields later looks for media columns.
            if (!new FormFieldDal().SelectFieldsByForm(new SysSetFormField() { FormSNO = formSNO }, out setformfieldlist, ref tErrBulider))
            {
                return ZmReturnMsg.ErrorMsg(ResourceKeys.aqbd() + tErrBulider.ToString());
            }

            setform.Fields = setformfieldlist;

            //获取关联表格
            SysSetTable table;
            // The related table comes from the form's SearchFilter serial, as in
            // GenerateFreePageScript.
            if (!BasicInstance<SetTableService>.Instance.FetchRecord(connectionName, new SysSetTable() { SerialNo = setform.SearchFilter }, out table, ref tErrBulider))
            {
                return ZmReturnMsg.ErrorMsg(ResourceKeys.apzp() + tErrBulider.ToString());
            }

            //获取设置
            SysSetting setting = null;
            // Setting (by the controller's AppNO) and category (by its Category) are required
            // because BuildRoutePrefix reads their names and IgnoreName flags.
            if (!new SysSettingDal().SelectBySNO(controller.AppNO, out setting, ref tErrBulider))
            {
                return ZmReturnMsg.ErrorMsg(ResourceKeys.aqbe() + tErrBulider.ToString());
            }

            //获取范畴
            SysCategory cate = null;
            if (!new SysCategoryDal().SelectBySNO(controller.Category, out cate, ref tErrBulider))
            {
                return ZmReturnMsg.ErrorMsg(ResourceKeys.aqbf() + tErrBulider.ToString());
            }

            // Table columns are inserted before any page is built; the outcome of InsertColumns
            // does not stop generation.
            BasicInstance<SetTableService>.Instance.InsertColumns(connectionName, table, ref tErrBulider);
            #endregion

            // Both page objects start empty. A page that is not built keeps its initial SerialNo,
            // and the save steps below skip any page whose SerialNo is null or empty.
            SysFreePage genPageItem = new SysFreePage();
            SysFreePage childPageItem = new SysFreePage();

            // The detail page is built when pagesType is the 'both' value or the detail-only
            // value. It is filled from the template, given fresh basic fields, a new serial and
            // the child name and alias from genData; an error result stops generation before
            // anything is saved.
            if (pagesType == ResourceKeys.aihr() || pagesType == ResourceKeys.ajzn())
            {
                inputInstance.DeepCopy(childPageItem);
                SysSetupBuilder.InitBasicFields(childPageItem);
                childPageItem.SerialNo = SNO.NEW;
                childPageItem.Name = childPageName;
                childPageItem.Alias = childPageAlias;
                rm = BuildDetailPage(connectionName, childPageItem, controller, setform, table, genData, curGlobal, setting, cate, isAdd, isFrozen, ref tErrBulider);
                if (rm.IsStatusError())
                {
                    return rm;
                }
            }

            if (pagesType == ResourceKeys.aihr() || pagesType == ResourceKeys.aknq())
            {
                inputInstance.DeepCopy(genPageItem);
                SysSetupBuilder.InitBasicFields(genPageItem);
                genPageItem.SerialNo = SNO.NEW;
                // When only the list page is built, the detail page object still gets its name so
                // the list's row links can point at it, while its empty SerialNo keeps it from
                // being saved.
                if (string.IsNullOrEmpty(childPageItem.Name))
                {
                    childPageItem.Name = childPageName;
                }
                rm = BuildListPage(connectionName, genPageItem, childPageItem, controller, setform, setformfieldlist, table, genData, curGlobal, setting, cate, isAdd, isFrozen, ref tErrBulider);
                if (rm.IsStatusError())
                {
                    return rm;
                }
            }

            bool saveToDb = true;
            // Each built page is inserted with Add and then written again with Update7; the list
            // page goes first, so OtherData ends on the detail page's serial when both exist.
            if (!string.IsNullOrEmpty(genPageItem.SerialNo))
            {
                rm.OtherData = genPageItem.SerialNo;
                if (saveToDb)
                {
                    if (!new SysFreePageDAL().Add(genPageItem, ref tErrBulider) || !new SysFreePageDAL().Update7(genPageItem, ref tErrBulider))
                    {
                        return ZmReturnMsg.ErrorMsg(ResourceKeys.aqbg() + tErrBulider.ToString());
                    }
                }
            }

            if (!string.IsNullOrEmpty(childPageItem.SerialNo))
            {
                rm.OtherData = childPageItem.SerialNo;
                if (saveToDb)
                {
                    if (!new SysFreePageDAL().Add(childPageItem, ref tErrBulider) || !new SysFreePageDAL().Update7(childPageItem, ref tErrBulider))
                    {
                        return ZmReturnMsg.ErrorMsg(ResourceKeys.aqbg() + tErrBulider.ToString());
                    }
                }
            }

            // Empty OtherData means neither page was built, for example when pagesType matches
            // none of the three accepted values.
            if (string.IsNullOrEmpty(rm.OtherData))
            {
                return ZmReturnMsg.ErrorMsg(ResourceKeys.aqbg() + tErrBulider.ToString());
            }

            // A new controller gets its ControllerKey from FlowModelBuilder before being stored.
            // The results of Add and Update6 do not change rm, which keeps the page outcome.
            if (saveToDb && intMode == 1)
            {
                //新建的控制器在存储前赋予编号
                FlowModelBuilder randomCanMa = new FlowModelBuilder();
                controller.ControllerKey = randomCanMa.BuildFlowXml(curGlobal);

                //保存控制器到数据库
                new SysFreeControllerDAL().Add(controller, ref tErrBulider);
                new SysFreeControllerDAL().Update6(controller, ref tErrBulider);
            }
            return rm;
        }

        /// <summary>
        /// 生成详情页
        /// </summary>
        private ZmReturnMsg BuildDetailPage(string connectionName, SysFreePage page, SysFreeController controller, SysSetForm setform, SysSetTable table,
            ZmHash genData, SysGlobal curGlobal, SysSetting setting, SysCategory cate, bool isMainPage, bool checkSession, ref StringBuilder strBulider)
        {
            // Resets page script and layout fields, turns the bound controls of the form's view
            // into a fit-layout design tree stored as JSON in QueryLabel, then writes scripts
            // whose placement depends on isMainPage.
            ZmReturnMsg result = ZmReturnMsg.OkMsg();
            page.PageGroupName = ResourceKeys.aiym();
            page.LayoutName = ResourceKeys.ahpr();
            page.ParamJson = ResourceKeys.aqbh();
            page.QueryConditions = ResourceKeys.ahpr();
            page.SortFields = ResourceKeys.ahpr();
            page.DataSourcePath = ResourceKeys.ahpr();
            page.DataSourceName = ResourceKeys.ahpr();
            page.BindingName = ResourceKeys.ahpr();
            page.CustomStyle = ResourceKeys.ahpr();
            page.FreeType = 0;
            page.TemplateName = ResourceKeys.ahpr();
            page.TemplatePath = ResourceKeys.ahpr();
            // Recomputed from the form name with the same suffix GenerateFreePageScript uses for
            // the detail page name, so the data source and scripts below refer to that name.
            string childPageName = CaseConverter.LowerFirstLetter(setform.Name) + ResourceKeys.apzx();
            // Main pages get a custom script named after the page plus a suffix; other pages get
            // the value of ResourceKeys.ahpr(), which the builders assign to most fields they
            // reset.
            if (isMainPage)
            {
                page.CustomScript = page.Name + ResourceKeys.aqbi();
            }
            else
            {
                page.CustomScript = ResourceKeys.ahpr();
            }

            // The form's ViewScript JSON is parsed into a design model; controls are taken from
            // the fit layout inside the ListPage found under its center part.
            DataListModel formView = new DataListModel();
            formView.LoadFromJsonText(setform.ViewScript);

            //查找列表页
            ListPage shapeNode = null;
            // The visitor captures a ListPage and returns true on a match, signalling
            // FindInDesignTree that the target was found.
            ModelHelper.FindInDesignTree(formView.centerPart, new List<BaseDesignModel>(), (node, path) =>
            {
                if (node is ListPage listPage)
                {
                    shapeNode = listPage;
                    return true;
                }
                return false;
            });
            // A form view without a ListPage, or a ListPage without a fit layout, cannot be
            // converted and yields an error result; the page fields set above stay on the page
            // object.
            if (shapeNode == null)
            {
                return ZmReturnMsg.ErrorMsg(ResourceKeys.aqbj() + strBulider.ToString());
            }

            //查找布局
            FitLayoutDesignModel viewRoot = null;
            ModelHelper.FindInDesignTree(shapeNode, new List<BaseDesignModel>(), (node, path) =>
            {
                if (node is FitLayoutDesignModel fitLayout)
                {
                    viewRoot = fitLayout;
                    return true;
                }
                return false;
            });
            if (viewRoot == null)
            {
                return ZmReturnMsg.ErrorMsg(ResourceKeys.aqbj() + strBulider.ToString());
            }

            List<BaseDesignModel> childNodes = new List<BaseDesignModel>();
            // listNode collects one cell per bound control. Its Order comes from GetCacheLimit,
            // which draws the next id from AppEnvironment.NextMaxId, as every design node created
            // in this class does.
            FitLayoutDesignModel listNode = FitLayoutDesignModel.Current();
            listNode.Order = GetCacheLimit();
            listNode.Rule.StateField.ModeValue = 2;
            listNode.Rule.StateField.Url = ResourceKeys.aqbk();
            listNode.Rule.StateField.Title = ResourceKeys.aqbl();
            listNode.Rule.SetScriptAttr(ResourceKeys.aqbm(), 2);
            listNode.Rule.SetScriptAttr(ResourceKeys.aqbn(), ResourceKeys.aqbo());
            listNode.Rule.SetScriptAttr(ResourceKeys.aqbp(), ResourceKeys.aqbq());

            //逐个控件生成显示项
            ModelHelper.FindInDesignTree(viewRoot, new List<BaseDesignModel>(), (node, path) =>
            {
                // Each ControlDesignModel goes to BuildControlItem and the visitor returns false,
                // so the walk does not stop at the first control. result is overwritten on each
                // call, so only the last control's result is returned.
                if (node is ControlDesignModel control)
                {
                    result = BuildControlItem(connectionName, control, path, listNode, page, controller, setform, table, genData, childNodes, isMainPage);
                    return false;
                }
                return false;
            });

            // The new page model holds listNode first and then any standalone nodes, such as the
            // title row and editor of a rich-text control, in the order they were collected.
            DataListModel pageModel = new DataListModel();
            pageModel.centerPart = new CenterPartModel();
            pageModel.centerPart.Order = GetCacheLimit();
            pageModel.centerPart.Children.Add(listNode);
            if (childNodes.Count > 0)
            {
                pageModel.centerPart.Children.AddRange(childNodes);
            }
            // InitDataList gives the model one base data source; the second source is named after
            // the detail page, with a scope chosen by isMainPage.
            InitDataList(pageModel, controller, page, strBulider);
            pageModel.DataList.Models.Add(new ListSourceItem() { Format = ResourceKeys.ajay(), Key = ResourceKeys.ajbc(), Label = childPageName, Path = ResourceKeys.aqbr(), Scope = isMainPage ? ResourceKeys.aqbs() : ResourceKeys.ahxe() });
            // The serialized tree becomes QueryLabel; ScriptType is set to 5 here and in
            // BuildListPage.
            page.QueryLabel = pageModel.ToJsonText();
            page.ScriptType = 5;
            // Main pages keep the raw detail flow script in OnLoadScript. Other pages wrap it as a
            // method in PageSummary through BuildEventScript, declare a typed property named after
            // the detail page as JavaScript in QueryConditions, and take an index script from
            // FlowScriptBuilder3 in DataSourceName.
            if (isMainPage)
            {
                page.OnLoadScript = BuildDetailScript(curGlobal, childPageName, page, controller, setform, table, genData, isMainPage, checkSession);
                page.PageSummary = ResourceKeys.ahpr();
            }
            else
            {
                page.PageSummary = BuildEventScript(curGlobal, setting, cate, childPageName, page, controller, setform, table, genData, isMainPage, checkSession);
                ScriptBuilder scriptBuilder = new ScriptBuilder();
                scriptBuilder.Reset();
                scriptBuilder.ClassDef.CreateTypedProperty(childPageName, ResourceKeys.ahpr(), ResourceKeys.aqbt(), ResourceKeys.aqbu());
                page.QueryConditions = scriptBuilder.BuildScript(DallaRen.LanguageType.JavaScript);
                FlowScriptBuilder3 flowBuilder = new FlowScriptBuilder3(curGlobal, setting, table, setform, strBulider);
                flowBuilder.FreePage = page;
                flowBuilder.FreeController = controller;
                flowBuilder.Category = cate;
                flowBuilder.SetTableCopy = table;
                flowBuilder.Hash = genData;
                flowBuilder.ScriptName = page.Name + ResourceKeys.alyg();
                flowBuilder.PageTitle = childPageName;
                page.DataSourcePath = ResourceKeys.ahpr();
                page.DataSourceName = flowBuilder.BuildIndexScript();
                page.OnLoadScript = ResourceKeys.ahpr();
            }
            return result;
        }

        /// <summary>
        /// Wraps BuildDetailScript's output as the body of one method named after the page plus a
        /// suffix and renders the class as ZmScript, so the detail flow is embedded as a method
        /// instead of standing alone.
        /// </summary>
        internal string BuildEventScript(SysGlobal tCurGlobal, SysSetting setting, SysCategory cate,
            string curpageUrl, SysFreePage entity, SysFreeController controller, SysSetForm setform, SysSetTable table,
            ZmHash genData, bool isMainPage, bool checkSession)
        {
            ScriptBuilder entityPackage = new ScriptBuilder();
            entityPackage.Reset();
            MethodDef ha = entityPackage.ClassDef.CreateMethod(entity.Name + ResourceKeys.alyg(), ResourceKeys.ajbc(), ResourceKeys.aqbv());
            ha.Kind = ResourceKeys.aqbw();
            ha.Body = BuildDetailScript(tCurGlobal, curpageUrl, entity, controller, setform, table, genData, isMainPage, checkSession);
            return entityPackage.BuildScript(DallaRen.LanguageType.ZmScript);
        }

        /// <summary>
        /// 为详情页的单个控件生成显示项
        /// </summary>
        private ZmReturnMsg BuildControlItem(string connectionName, ControlDesignModel control, List<BaseDesignModel> path, FitLayoutDesignModel listNode,
            SysFreePage page, SysFreeController controller, SysSetForm setform, SysSetTable table, ZmHash genData, List<BaseDesignModel> childNodes, bool isMainPage)
        {
            // Returns an OK result on every path; its work is to append a cell to listNode or
            // standalone nodes to childNodes, or to skip the control.
            ZmReturnMsg rm = ZmReturnMsg.OkMsg();
            BindingEntry binding = control.GetDesignerBinding();
            if (binding != null)
            {
                string bindPath = binding.GetPath();
                if (bindPath != null)
                {
                    // The column name is the part after the last '_' of the bind path:
                    // 'order_customerName' yields 'customerName', and a path without '_' is used
                    // whole.
                    string[] parts = bindPath.Split('_', StringSplitOptions.None);
                    string columnName = parts[parts.Length - 1];
                    SysSetColumn column = SysSetColumn.FindColumnByName(table.ColumnList, columnName);
                    // Controls with no binding, no path, or a path that does not resolve to a
                    // table column add nothing.
                    if (column != null)
                    {
                        // A cell with a label captioned by the column alias is built before the
                        // type checks, but it is added to listNode only by the image and text
                        // cases.
                        FitCellDesignModel cell = FitCellDesignModel.Current();
                        cell.Order = GetCacheLimit();
                        LabelDesignModel label = LabelDesignModel.GetInstance();
                        label.Order = GetCacheLimit();
                        label.Caption = ResourceKeys.ahpn();
                        label.Mode = column.Alias;
                        cell.Children.Add(label);
                        string childPageName = CaseConverter.LowerFirstLetter(setform.Name) + ResourceKeys.apzx();
                        string propName = column.CamelCaseName;
                        // Data view controls produce no output.
                        if (control is DataViewDesigner)
                        {
                            return rm;
                        }
                        // Rich text becomes two standalone nodes in childNodes instead of a cell:
                        // a flex row with a padded title (10 left and bottom on the row, 10 all
                        // round and 20 right on the text) and an editor bound to childPageName
                        // plus separator plus property.
                        if (control is RichTextDesigner)
                        {
                            HorizontalFlex titleFlex = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.hflex) as HorizontalFlex;
                            titleFlex.Order = GetCacheLimit();
                            titleFlex.Rule.EndField.Left = 10d;
                            titleFlex.Rule.EndField.Bottom = 10d;
                            childNodes.Add(titleFlex);
                            TextDesigner title = TextDesigner.Instance();
                            title.Order = GetCacheLimit();
                            title.Text = column.Alias;
                            title.Rule.EndField.SetAllValues(10d);
                            title.Rule.EndField.Right = 20d;
                            titleFlex.Children.Add(title);
                            SplitPanelModel editor = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.rich) as SplitPanelModel;
                            editor.Order = GetCacheLimit();
                            editor.Kind = isMainPage ? ResourceKeys.aqby() : ResourceKeys.aqbx();
                            editor.LayoutKind = 2;
                            // The editor binding adds a converter name and a fallback value to the
                            // same path shape used by the image and text cases.
                            BindingEntry editorBinding = editor.AddBinding(ResourceKeys.ajer(), childPageName + ResourceKeys.aige() + propName, AttributeValueQuote.DoubleQuote);
                            editorBinding.SetConverterName(ResourceKeys.ajay());
                            editorBinding.SetFallbackValue(ResourceKeys.aipx());
                            childNodes.Add(editor);
                            return rm;
                        }
                        // Image controls add an image control bound to the detail page property
                        // into the cell.
                        if (control is ImageUploadDesigner)
                        {
                            BindableControl image = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.imageControl) as BindableControl;
                            image.Order = GetCacheLimit();
                            image.Kind = isMainPage ? ResourceKeys.aqby() : ResourceKeys.aqbx();
                            image.Caption = ResourceKeys.aqbz();
                            image.AddBinding(ResourceKeys.aqca(), childPageName + ResourceKeys.aige() + propName, AttributeValueQuote.DoubleQuote);
                            image.DefaultValue = ResourceKeys.ahpr();
                            image.Rule.ContentField.Title = ResourceKeys.aqcb();
                            image.Rule.ContentField.Subtitle = ResourceKeys.aqcb();
                            cell.Children.Add(image);
                        }
                        else
                        {
                            TextDesigner text = TextDesigner.Instance();
                            text.Order = GetCacheLimit();
                            // Pick-list controls display a property named by the column's
                            // camel-case name with a suffix appended, instead of the raw column
                            // property.
                            if (control is PickListDesigner)
                            {
                                propName = column.CamelCaseName + ResourceKeys.ajto();
                            }
                            // Main and non-main pages wrap the detail property path in different
                            // text templates.
                            if (isMainPage)
                            {
                                text.Text = ResourceKeys.aqcc() + childPageName + ResourceKeys.aqcd() + propName + ResourceKeys.aqce();
                            }
                            else
                            {
                                text.Text = ResourceKeys.aqcf() + childPageName + ResourceKeys.aige() + propName + ResourceKeys.aqcg();
                            }
                            cell.Children.Add(text);
                        }
                        // Reached only by the image and text cases; rich-text and data-view
                        // controls returned before this point.
                        listNode.Children.Add(cell);
                    }
                }
            }
            return rm;
        }

        /// <summary>
        /// Replaces any existing DataList with a new one holding a single base source, so it must
        /// run before other sources or events are added to the model.
        /// </summary>
        private void InitDataList(DataListModel model, SysFreeController controller, SysFreePage page, StringBuilder strBulider)
        {
            model.DataList = new datalistAttr();
            model.DataList.Models = new List<ListSourceItem>();
            ListSourceItem item = new ListSourceItem() { Format = ResourceKeys.ajay(), Key = ResourceKeys.ajbc(), Label = ResourceKeys.aqch() };
            model.DataList.Models.Add(item);
        }

        /// <summary>
        /// 生成列表页
        /// </summary>
        private ZmReturnMsg BuildListPage(string connectionName, SysFreePage page, SysFreePage childPage, SysFreeController controller, SysSetForm setform,
            List<SysSetFormField> setformfieldlist, SysSetTable table, ZmHash genData, SysGlobal curGlobal, SysSetting setting, SysCategory cate,
            bool isMainPage, bool checkSession, ref StringBuilder strBulider)
        {
            // withEditor comes from genData and, when its value is 1, adds a paging designer,
            // paging script members and paging settings on the query.
            bool withEditor = genData.GetIntValue(ResourceKeys.aqah()) == 1;
            ZmReturnMsg rm = ZmReturnMsg.OkMsg();
            page.PageGroupName = ResourceKeys.aiym();
            page.LayoutName = ResourceKeys.ahpr();
            page.ParamJson = ResourceKeys.aqbh();
            page.QueryConditions = ResourceKeys.ahpr();
            page.SortFields = ResourceKeys.ahpr();
            page.DataSourcePath = ResourceKeys.ahpr();
            page.DataSourceName = ResourceKeys.ahpr();
            page.BindingName = ResourceKeys.ahpr();
            page.CustomStyle = ResourceKeys.ahpr();
            page.FreeType = 0;
            page.TemplateName = ResourceKeys.ahpr();
            page.TemplatePath = ResourceKeys.ahpr();
            // The list data name is the lower-cased form name plus the same suffix
            // ColumnBinding.ColumnPath appends.
            string childlistPageName = CaseConverter.LowerFirstLetter(setform.Name) + ResourceKeys.ajaz();

            DataListModel childlistPage = new DataListModel();
            childlistPage.centerPart = new CenterPartModel();
            childlistPage.centerPart.Order = GetCacheLimit();
            // The first root column acts as the row key: it feeds the list binding, is left out of
            // the free columns and later supplies each row's link key, so generation stops when
            // the table has none.
            SysSetColumn logicDelCol = table.GetFirstRootColumn();
            if (logicDelCol == null)
            {
                return ZmReturnMsg.ErrorMsg(ResourceKeys.aqci() + strBulider.ToString());
            }

            List<BaseDesignModel> freeChildlistItems = childlistPage.centerPart.Children;
            // Non-main pages place everything inside one vertical flex; freeChildlistItems then
            // points at that flex's children, so later additions land inside it.
            if (!isMainPage)
            {
                VerticalFlex grid_frame = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.vflex) as VerticalFlex;
                grid_frame.Order = GetCacheLimit();
                childlistPage.centerPart.Children.Add(grid_frame);
                freeChildlistItems = grid_frame.Children;
            }

            List<BaseDesignModel> items = new List<BaseDesignModel>();
            BaseDesignModel searchWidget = null;
            ButtonEventHolder formButtonEvents = null;

            //简单查询
            if (genData.GetStringValue(ResourceKeys.aqan()) == ResourceKeys.ahpg())
            {
                // Simple-search style, chosen when the search-style key holds one particular
                // value: a compact list widget bound to the chosen id and condition columns. Any
                // other value builds the form-based list further down.
                string condProp = genData.GetStringValue(ResourceKeys.aqao());
                string idProp = genData.GetStringValue(ResourceKeys.aqap());
                // Both columns are resolved by serial from genData and must exist in the table.
                SysSetColumn condProCol = SysSetColumn.FindColumnBySNO(table.ColumnList, condProp);
                if (condProCol == null)
                {
                    return ZmReturnMsg.ErrorMsg(ResourceKeys.aqcj() + strBulider.ToString());
                }
                SysSetColumn idProCol = SysSetColumn.FindColumnBySNO(table.ColumnList, idProp);
                if (idProCol == null)
                {
                    return ZmReturnMsg.ErrorMsg(ResourceKeys.aqck() + strBulider.ToString());
                }

                ContentDesignModel simpleSearch = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.imageList) as ContentDesignModel;
                searchWidget = simpleSearch;
                simpleSearch.Order = GetCacheLimit();
                simpleSearch.Kind = isMainPage ? ResourceKeys.aqby() : ResourceKeys.aqbx();
                simpleSearch.AddListBinding(ResourceKeys.aqcl(), childlistPageName, ResourceKeys.aqcm(), logicDelCol.CamelCaseName, ResourceKeys.aqcn());
                simpleSearch.AddBinding(ResourceKeys.aqco(), ResourceKeys.aqcp() + idProCol.CamelCaseName, AttributeValueQuote.DoubleQuote);
                simpleSearch.AddBinding(ResourceKeys.aqcq(), ResourceKeys.aqcp() + condProCol.CamelCaseName, AttributeValueQuote.DoubleQuote);
                simpleSearch.AddBinding(ResourceKeys.aqcr(), ResourceKeys.aqcs(), AttributeValueQuote.DoubleQuote);
                simpleSearch.Kind127 = 2;
                //添加自由列
                int j = 1;
                // Adds up to five extra columns that are displayed, backed by a table column and
                // not already used as key, id or condition. j starts at 1 and grows after each
                // add, so the fifth add sets it to 6 and the loop breaks; codes run 1 to 5.
                foreach (SysSetFormField cmpField in setformfieldlist)
                {
                    if (cmpField.Display && cmpField.IsColumn
                        && cmpField.ColumnSNO != logicDelCol.SerialNo
                        && cmpField.ColumnSNO != idProCol.SerialNo
                        && cmpField.ColumnSNO != condProCol.SerialNo)
                    {
                        SysSetColumn column = SysSetColumn.FindColumnBySNO(table.ColumnList, cmpField.ColumnSNO);
                        if (column != null)
                        {
                            string queryName = column.CamelCaseName;
                            // The query parameter id combines the widget's Order with the physical
                            // column name after one resource text in it is replaced by another.
                            string queryPareUid = ResourceKeys.aqct() + simpleSearch.Order.ToString() + ResourceKeys.aqcu() + column.PhysicalColumnName.Replace(ResourceKeys.ajsf(), ResourceKeys.ahpo());
                            // Pick-list columns display a suffixed property name, matching the
                            // text case in BuildControlItem.
                            if (column.PropType == EntityPropType.NameValues || column.PropType == EntityPropType.RefNameValues)
                            {
                                queryName += ResourceKeys.ajto();
                            }
                            simpleSearch.Metas.Add(new ControlAttr { Code = j++, Footer = ResourceKeys.aqcv() + queryPareUid + ResourceKeys.aqcw() + queryName + ResourceKeys.aqcx() });
                            if (j > 5)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            //表单列表
            else
            {
                // Form-based list: a list widget bound to the list data, holding the form's own
                // design items plus a toolbar with an add link.
                ListDesignModel child_list = ListDesignModel.GetInstance();
                searchWidget = child_list;
                child_list.Order = GetCacheLimit();
                child_list.Kind = isMainPage ? ResourceKeys.aqby() : ResourceKeys.aqbx();
                child_list.AddListBinding(ResourceKeys.aqcl(), childlistPageName, ResourceKeys.aqcm(), logicDelCol.CamelCaseName, ResourceKeys.aqcn());

                VerticalFlex formFlex = null;
                ButtonEventHolder buttonEvents = new ButtonEventHolder();
                // LoadGenData builds the form's design into items and formFlex and collects its
                // button events; GetCacheLimit is passed so those nodes draw their orders from the
                // same source.
                if (!new LoadGenData().TryBuildDesignModel(items, connectionName, LoadGenDataType.Form, setform.SerialNo, false, ref formFlex, buttonEvents, GetCacheLimit, strBulider, false, false, isMainPage))
                {
                    return ZmReturnMsg.ErrorMsg(ResourceKeys.aqcy() + strBulider.ToString());
                }
                formButtonEvents = buttonEvents;

                HorizontalFlex toolbar = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.hflex) as HorizontalFlex;
                toolbar.Caption = ResourceKeys.aqcz();
                toolbar.Order = GetCacheLimit();
                toolbar.ExtraAttributes = ResourceKeys.aqda();

                AnchorTextModel addLink = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.alinkDesigner) as AnchorTextModel;
                addLink.Order = GetCacheLimit();
                addLink.Caption = ResourceKeys.aqdb();
                addLink.TextContent = ResourceKeys.apzy();
                string linkTarget = ResourceKeys.aqdc();
                // The add link's target differs between main and non-main pages.
                if (isMainPage)
                {
                    linkTarget = ResourceKeys.aqdd();
                }
                addLink.LinkAttribute.Tooltip = linkTarget;
                addLink.LinkAttribute.IsActive = false;
                addLink.LinkAttribute.Symbol = ResourceKeys.apzy();
                addLink.ScriptSource = ResourceKeys.ahpr();
                toolbar.Children.Add(addLink);
                // formFlex is set by a successful TryBuildDesignModel; the toolbar goes inside it
                // and the flex into the list widget.
                formFlex.Children.Add(toolbar);
                child_list.Children.Add(formFlex);
            }

            List<ColumnBinding> fichcolms = new List<ColumnBinding>();
            List<SysSetColumn> groupCols = new List<SysSetColumn>();
            // filterType drives three independent filters: pick list and text by substring tests,
            // group by an exact match, so one value can switch on several.
            string filterType = genData.GetStringValue(ResourceKeys.aqai());
            // A pick-list filter needs a column with a NameValues or RefNameValues property type;
            // other types stop generation with an error.
            if (HasPickListFilter(filterType))
            {
                string hcolSNO = genData.GetStringValue(ResourceKeys.aqal());
                SysSetColumn hcol = SysSetColumn.FindColumnBySNO(table.ColumnList, hcolSNO);
                if (hcol == null)
                {
                    return ZmReturnMsg.ErrorMsg(ResourceKeys.aqde() + strBulider.ToString());
                }

                if (hcol.PropType != EntityPropType.RefNameValues && hcol.PropType != EntityPropType.NameValues)
                {
                    return ZmReturnMsg.ErrorMsg(ResourceKeys.aqdf() + strBulider.ToString());
                }

                //获取字典
                string pickListSNO = hcol.RefSno;
                SysPickList pick;
                // The pick list is fetched by the column's RefSno.
                if (!BasicInstance<PickListService>.Instance.FetchRecord(connectionName, new SysPickList() { SerialNo = pickListSNO }, out pick, ref strBulider))
                {
                    return ZmReturnMsg.ErrorMsg(ResourceKeys.aqdg() + strBulider.ToString());
                }

                // RefNameValues requires a table-based pick list. Its source table is loaded and
                // the key and label columns are found by the serials held in the pick list's
                // Caption and TargetTable fields; a missing one stops generation.
                if (hcol.PropType == EntityPropType.RefNameValues)
                {
                    if (pick.PickListType != PickListType.Table)
                    {
                        return ZmReturnMsg.ErrorMsg(ResourceKeys.aqdh() + strBulider.ToString());
                    }

                    SysSetTable pstable;
                    if (!BasicInstance<SetTableService>.Instance.FetchRecord(connectionName, new SysSetTable() { SerialNo = pick.SourceTable }, out pstable, ref strBulider))
                    {
                        return ZmReturnMsg.ErrorMsg(ResourceKeys.aqdi() + strBulider.ToString());
                    }

                    var valueCol = SysSetColumn.FindColumnBySNO(pstable.ColumnList, pick.Caption);
                    if (valueCol == null)
                    {
                        return ZmReturnMsg.ErrorMsg(ResourceKeys.aqdj() + strBulider.ToString());
                    }
                    var aliasCol = SysSetColumn.FindColumnBySNO(pstable.ColumnList, pick.TargetTable);
                    if (aliasCol == null)
                    {
                        return ZmReturnMsg.ErrorMsg(ResourceKeys.aqdk() + strBulider.ToString());
                    }

                    // Joined binding: SourceName is the source table's physical name, FieldName
                    // and ValueName are the key and label properties, and ColumnPath derives from
                    // the source table name.
                    ColumnBinding fichcol = new ColumnBinding();
                    fichcol.SourceColumn = hcol;//栏位
                    fichcol.kind = BindingKind.Joined;//字典类型
                    fichcol.SourceTable = pstable;//表格
                    fichcol.KeyColumn = valueCol;//值字段
                    fichcol.ValueColumn = aliasCol;//标题字段
                    fichcol.SourceName = pstable.PhysicalTableName;//表格物理名称
                    fichcol.FieldName = valueCol.CamelCaseName;//值属性
                    fichcol.ValueName = aliasCol.CamelCaseName;//标题属性
                    fichcol.DisplayName = hcol.CamelCaseName;//栏位编码属性
                    fichcol.Scope = hcol.Alias;//栏位标题属性
                    fichcolms.Add(fichcol);
                }
                else
                {
                    // Lookup binding for a NameValues column: no source table, SourceName is the
                    // pick list name and the key and label properties are constant resource names.
                    ColumnBinding fichcol = new ColumnBinding();
                    fichcol.SourceColumn = hcol;//栏位
                    fichcol.kind = BindingKind.Lookup;//字典类型
                    //后台字典时没有表格与字段
                    fichcol.SourceTable = null;
                    fichcol.KeyColumn = null;
                    fichcol.ValueColumn = null;
                    fichcol.SourceName = pick.Name;//字典名称
                    fichcol.FieldName = ResourceKeys.aknj();//值属性
                    fichcol.ValueName = ResourceKeys.akni();//标题属性
                    fichcol.DisplayName = hcol.CamelCaseName;//栏位编码属性
                    fichcol.Scope = hcol.Alias;//栏位标题属性
                    fichcolms.Add(fichcol);
                }
            }

            // A text filter needs a VARCHAR, CHAR or TEXT column; it is added after any pick-list
            // binding, so in the generated flow the pick condition comes first.
            if (HasTextFilter(filterType))
            {
                string textColSNO = genData.GetStringValue(ResourceKeys.aqam());
                SysSetColumn textCol = SysSetColumn.FindColumnBySNO(table.ColumnList, textColSNO);
                if (textCol == null)
                {
                    return ZmReturnMsg.ErrorMsg(ResourceKeys.aqdl() + strBulider.ToString());
                }
                if (textCol.DataType != DbCommonDataType.VARCHAR && textCol.DataType != DbCommonDataType.CHAR && textCol.DataType != DbCommonDataType.TEXT)
                {
                    return ZmReturnMsg.ErrorMsg(ResourceKeys.aqdm() + strBulider.ToString());
                }
                // Plain keyword binding with constant display and scope names; SourceName is null,
                // so its ColumnPath is just the suffix.
                ColumnBinding keyword = new ColumnBinding();
                keyword.SourceColumn = textCol;
                keyword.kind = BindingKind.Plain;
                keyword.SourceTable = null;
                keyword.KeyColumn = null;
                keyword.ValueColumn = null;
                keyword.SourceName = null;
                keyword.FieldName = null;
                keyword.ValueName = null;
                keyword.DisplayName = ResourceKeys.aqdn();
                keyword.Scope = ResourceKeys.aqdo();
                fichcolms.Add(keyword);
            }

            // The first group column is taken for any of three group types, even without a group
            // filter, and later decides the order text.
            string groupType = genData.GetStringValue(ResourceKeys.aqak());
            if (groupType == ResourceKeys.ambk() || groupType == ResourceKeys.amlh() || groupType == ResourceKeys.aqas())
            {
                string groupColSNO = genData.GetStringValue(ResourceKeys.aqat());
                SysSetColumn groupCol = SysSetColumn.FindColumnBySNO(table.ColumnList, groupColSNO);
                if (groupCol == null)
                {
                    return ZmReturnMsg.ErrorMsg(ResourceKeys.aqdp() + strBulider.ToString());
                }
                groupCols.Add(groupCol);
            }
            // With a group filter, two of the group types add a second column and one of them also
            // a third, so groupCols ends with one, two or three columns depending on the type.
            if (HasGroupFilter(filterType))
            {
                if (groupType == ResourceKeys.amlh() || groupType == ResourceKeys.aqas())
                {
                    string groupColSNO = genData.GetStringValue(ResourceKeys.aqav());
                    SysSetColumn groupCol = SysSetColumn.FindColumnBySNO(table.ColumnList, groupColSNO);
                    if (groupCol == null)
                    {
                        return ZmReturnMsg.ErrorMsg(ResourceKeys.aqdq() + strBulider.ToString());
                    }
                    groupCols.Add(groupCol);
                }
                if (groupType == ResourceKeys.aqas())
                {
                    string groupColSNO = genData.GetStringValue(ResourceKeys.aqax());
                    SysSetColumn groupCol = SysSetColumn.FindColumnBySNO(table.ColumnList, groupColSNO);
                    if (groupCol == null)
                    {
                        return ZmReturnMsg.ErrorMsg(ResourceKeys.aqdr() + strBulider.ToString());
                    }
                    groupCols.Add(groupCol);
                }
            }

            // InitDataList replaces DataList, so it runs before the form's button events and
            // further sources are added.
            InitDataList(childlistPage, controller, page, strBulider);
            if (formButtonEvents != null)
            {
                childlistPage.DataList.EventProcesses.AddRange(formButtonEvents.eventProcesses);
            }
            // Filter controls enter the item list before the search widget and the form items, so
            // they appear first.
            AddFilterControls(connectionName, filterType, fichcolms, childlistPage, page, controller, setform, table, genData, curGlobal, setting, cate, freeChildlistItems, isMainPage, ref strBulider);
            freeChildlistItems.Add(searchWidget);
            freeChildlistItems.AddRange(items);
            // Registers the list data source under the list data name, with scope chosen by
            // isMainPage.
            childlistPage.DataList.Models.Add(new ListSourceItem() { Format = ResourceKeys.ajay(), Key = ResourceKeys.ajaw(), Label = childlistPageName, Path = ResourceKeys.aqbr(), Scope = isMainPage ? ResourceKeys.aqbs() : ResourceKeys.ahxe() });
            if (withEditor)
            {
                // The paging designer is appended after the list items.
                AddPageDesigner(connectionName, childlistPage, page, controller, setform, table, genData, curGlobal, freeChildlistItems, isMainPage, ref strBulider);
            }
            page.QueryLabel = childlistPage.ToJsonText();
            page.ScriptType = 5;
            // Main pages get the flow script directly in OnLoadScript; other pages get it wrapped
            // as a method in PageSummary, plus JavaScript class members in QueryConditions and two
            // scripts from FlowScriptBuilder3.
            if (isMainPage)
            {
                page.OnLoadScript = BuildFlowScript(curGlobal, setting, cate, childlistPageName, filterType, fichcolms, groupCols, page, childPage, controller, setform, table, genData, withEditor, isMainPage, checkSession);
                page.PageSummary = ResourceKeys.ahpr();
            }
            else
            {
                page.PageSummary = BuildListScript(curGlobal, setting, cate, childlistPageName, filterType, fichcolms, groupCols, page, childPage, controller, setform, table, genData, withEditor, isMainPage, checkSession);
                ScriptBuilder scriptBuilder = new ScriptBuilder();
                scriptBuilder.Reset();
                ClassDef classDef = scriptBuilder.ClassDef;
                classDef.CreateTypedProperty(childlistPageName, ResourceKeys.ahpr(), ResourceKeys.aqds(), ResourceKeys.aqdt());
                // Each filter binding gets a property for its value, and non-Plain bindings also
                // one named by ColumnPath for their options.
                foreach (ColumnBinding binding in fichcolms)
                {
                    classDef.CreateTypedProperty(binding.DisplayName, ResourceKeys.ahpr(), ResourceKeys.ahpr(), ResourceKeys.aqdu());
                    if (binding.kind != BindingKind.Plain)
                    {
                        classDef.CreateTypedProperty(binding.ColumnPath, ResourceKeys.ahpr(), ResourceKeys.aqds(), ResourceKeys.aqdt());
                    }
                }
                // With paging, two methods and a property are declared whose names match the
                // bindings AddPageDesigner sets on non-main pages.
                if (withEditor)
                {
                    classDef.CreateMethodWithBody(ResourceKeys.akmq(), ResourceKeys.ahpr(), ResourceKeys.aqdv(), ResourceKeys.akfx());
                    classDef.CreateMethodWithBody(ResourceKeys.akmr(), ResourceKeys.ahpr(), ResourceKeys.aqdw(), ResourceKeys.akgv());
                    classDef.CreateTypedProperty(ResourceKeys.aqdx(), ResourceKeys.ahpr(), ResourceKeys.aqdy(), ResourceKeys.aqdz());
                }
                page.QueryConditions = scriptBuilder.BuildScript(DallaRen.LanguageType.JavaScript);
                FlowScriptBuilder3 flowBuilder = new FlowScriptBuilder3(curGlobal, setting, table, setform, strBulider);
                flowBuilder.FreePage = page;
                flowBuilder.FreeController = controller;
                flowBuilder.Category = cate;
                flowBuilder.SetTableCopy = table;
                flowBuilder.Hash = genData;
                flowBuilder.Steps = fichcolms;
                flowBuilder.WithDefaults = withEditor;
                flowBuilder.ScriptName = page.Name + ResourceKeys.aqea();
                flowBuilder.PageTitle = childlistPageName;
                // DataSourcePath and DataSourceName receive the builder's main script and header
                // script.
                page.DataSourcePath = flowBuilder.BuildScript();
                page.DataSourceName = flowBuilder.BuildHeaderScript();
                page.OnLoadScript = ResourceKeys.ahpr();
            }
            return rm;
        }

        private bool HasGroupFilter(string filterType)
        {
            // Exact match against two values, unlike the substring tests of the other two filter
            // checks.
            return filterType == ResourceKeys.aqeb() || filterType == ResourceKeys.aqec();
        }

        private bool HasTextFilter(string filterType)
        {
            // Substring test with string.IndexOf(string), which compares culture-sensitively; a
            // null filterType throws.
            return filterType.IndexOf(ResourceKeys.aqea()) >= 0;
        }

        private bool HasPickListFilter(string filterType)
        {
            // True when either of two pick-list markers appears anywhere in filterType.
            return filterType.IndexOf(ResourceKeys.aqed()) >= 0 || filterType.IndexOf(ResourceKeys.aqar()) >= 0;
        }

        /// <summary>
        /// 添加查询过滤区
        /// </summary>
        private void AddFilterControls(string connectionName, string filterType, List<ColumnBinding> bindings, DataListModel model, SysFreePage page,
            SysFreeController controller, SysSetForm setform, SysSetTable table, ZmHash genData, SysGlobal curGlobal, SysSetting setting, SysCategory cate,
            List<BaseDesignModel> items, bool isMainPage, ref StringBuilder strBulider)
        {
            // Main pages get one condition-filter widget holding all enabled filters; non-main
            // pages get one custom control per binding.
            if (isMainPage)
            {
                bool hasPick = HasPickListFilter(filterType);
                bool hasText = HasTextFilter(filterType);
                bool hasGroup = HasGroupFilter(filterType);
                // The widget is added only when at least one filter is enabled; otherwise main
                // pages get nothing from this method.
                if (hasPick | hasText | hasGroup)
                {
                    ConditionFilterModel filter = ConditionFilterModel.GetCurrent();
                    filter.Order = GetCacheLimit();
                    filter.Kind = ResourceKeys.aqby();
                    filter.AddListBinding(ResourceKeys.aqee(), ResourceKeys.aqef(), ResourceKeys.aqcm(), ResourceKeys.aqeg(), ResourceKeys.aqcn());
                    filter.AddBinding(ResourceKeys.aqeh(), ResourceKeys.aqei(), AttributeValueQuote.DoubleQuote);
                    filter.AddBinding(ResourceKeys.aqej(), ResourceKeys.aqek(), AttributeValueQuote.DoubleQuote);
                    // The keyword binding exists only with a text filter, and the group bindings
                    // only with a group filter.
                    if (hasText)
                    {
                        filter.AddBinding(ResourceKeys.aqdn(), ResourceKeys.aqel(), AttributeValueQuote.DoubleQuote);
                    }
                    filter.AddBinding(ResourceKeys.aqem(), ResourceKeys.ahpr(), AttributeValueQuote.DoubleQuote);
                    filter.AddBinding(ResourceKeys.aqen(), ResourceKeys.ahpr(), AttributeValueQuote.DoubleQuote);
                    if (hasGroup)
                    {
                        filter.AddListBinding(ResourceKeys.aqeo(), ResourceKeys.aqep(), ResourceKeys.aqcm(), ResourceKeys.aqeq(), ResourceKeys.aqcn());
                        filter.AddBinding(ResourceKeys.aqer(), ResourceKeys.aqes(), AttributeValueQuote.DoubleQuote);
                        filter.AddBinding(ResourceKeys.aqet(), ResourceKeys.aqeu(), AttributeValueQuote.DoubleQuote);
                        filter.AddBinding(ResourceKeys.aqev(), ResourceKeys.aqew(), AttributeValueQuote.DoubleQuote);
                        filter.AddBinding(ResourceKeys.aqex(), ResourceKeys.aqek(), AttributeValueQuote.DoubleQuote);
                    }
                    // Three data sources back the widget's bindings; inside this branch isMainPage
                    // is true, so each takes the main-page scope.
                    model.DataList.Models.Add(new ListSourceItem() { Format = ResourceKeys.ajay(), Key = ResourceKeys.ajaw(), Label = ResourceKeys.aqef(), Path = ResourceKeys.aqbr(), Scope = isMainPage ? ResourceKeys.aqbs() : ResourceKeys.ahxe() });
                    model.DataList.Models.Add(new ListSourceItem() { Format = ResourceKeys.ajay(), Key = ResourceKeys.ajbc(), Label = ResourceKeys.aqey(), Path = ResourceKeys.aqbr(), Scope = isMainPage ? ResourceKeys.aqbs() : ResourceKeys.ahxe() });
                    model.DataList.Models.Add(new ListSourceItem() { Format = ResourceKeys.ajay(), Key = ResourceKeys.ajaw(), Label = ResourceKeys.aqep(), Path = ResourceKeys.aqbr(), Scope = isMainPage ? ResourceKeys.aqbs() : ResourceKeys.ahxe() });
                    if (bindings.Count > 0)
                    {
                        foreach (ColumnBinding binding in bindings)
                        {
                            // Only Joined bindings add a filter item and a data source for their
                            // options; Lookup and Plain bindings contribute nothing further here.
                            if (binding.kind == BindingKind.Joined)
                            {
                                model.DataList.Models.Add(new ListSourceItem() { Format = ResourceKeys.ajay(), Key = ResourceKeys.ajaw(), Label = binding.ColumnPath, Path = ResourceKeys.aqbr(), Scope = isMainPage ? ResourceKeys.aqbs() : ResourceKeys.ahxe() });
                                filter.FilterItems.Add(new TableConfig() { Key = ResourceKeys.aqez(), Title = binding.ColumnPath, Caption = binding.ValueColumn.CamelCaseName, Footer = binding.KeyColumn.CamelCaseName, Subtitle = ResourceKeys.ahpr() });
                            }
                        }
                    }
                    // Main-page widgets are wrapped in a row and column, and the method returns so
                    // the non-main branch never runs for main pages.
                    AddWrapped(items, isMainPage, filter);
                    return;
                }
            }
            else
            {
                foreach (ColumnBinding binding in bindings)
                {
                    // Plain bindings become a search control inserted at position 0 so it leads
                    // the items; other bindings become picker controls appended in binding order.
                    if (binding.kind == BindingKind.Plain)
                    {
                        CustomControl search = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.cusControl.ToString()) as CustomControl;
                        search.Order = GetCacheLimit();
                        search.Kind = ResourceKeys.aqbx();
                        search.Path = ResourceKeys.aqfa();
                        search.AddItem(ResourceKeys.aqfb(), ResourceKeys.aqdn());
                        search.AddItem(ResourceKeys.aqfc(), ResourceKeys.aqfd());
                        search.AddItem(ResourceKeys.aqfe(), ResourceKeys.aqff());
                        search.Caption = ResourceKeys.aqfg();
                        items.Insert(0, search);
                    }
                    else
                    {
                        CustomControl picker = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.cusControl.ToString()) as CustomControl;
                        picker.Order = GetCacheLimit();
                        picker.Kind = ResourceKeys.aqbx();
                        picker.Path = ResourceKeys.aqfh();
                        // The picker is given the value name, options path, key property and label
                        // property of its binding.
                        picker.AddItem(ResourceKeys.aqfi(), binding.DisplayName);
                        picker.AddItem(ResourceKeys.aqfj(), binding.ColumnPath);
                        picker.AddItem(ResourceKeys.aqfk(), binding.FieldName);
                        picker.AddItem(ResourceKeys.aqfl(), binding.ValueName);
                        picker.AddItem(ResourceKeys.aqfm(), ResourceKeys.aqfn());
                        picker.Caption = ResourceKeys.aqfo();
                        items.Add(picker);
                    }
                }
            }
        }

        /// <summary>
        /// 添加分页部件
        /// </summary>
        private void AddPageDesigner(string connectionName, DataListModel model, SysFreePage page, SysFreeController controller, SysSetForm setform,
            SysSetTable table, ZmHash genData, SysGlobal curGlobal, List<BaseDesignModel> items, bool isMainPage, ref StringBuilder strBulider)
        {
            // Main pages bind the paging designer to dedicated data sources and register them;
            // non-main pages bind it to the two methods and property that BuildListPage declares
            // when withEditor is on, and set a page-changed script.
            PageDesigner designer = PageDesigner.FindInstance();
            designer.Order = GetCacheLimit();
            designer.Kind = isMainPage ? ResourceKeys.aqby() : ResourceKeys.aqbx();
            if (isMainPage)
            {
                designer.AddListBinding(ResourceKeys.aqcl(), ResourceKeys.aqfp(), ResourceKeys.aqcm(), ResourceKeys.aknj(), ResourceKeys.aqcn());
                designer.AddBinding(ResourceKeys.aqfq(), ResourceKeys.aqfr(), AttributeValueQuote.DoubleQuote);
                designer.AddBinding(ResourceKeys.aqfs(), ResourceKeys.aqft(), AttributeValueQuote.DoubleQuote);
                designer.AddBinding(ResourceKeys.aqcq(), ResourceKeys.aqfu(), AttributeValueQuote.DoubleQuote);
                designer.AddBinding(ResourceKeys.aqcr(), ResourceKeys.aqek(), AttributeValueQuote.DoubleQuote);
                designer.AddBinding(ResourceKeys.aqfv(), ResourceKeys.aqfw(), AttributeValueQuote.DoubleQuote);
                model.DataList.Models.Add(new ListSourceItem() { Format = ResourceKeys.ajay(), Key = ResourceKeys.ajaw(), Label = ResourceKeys.aqfp(), Path = ResourceKeys.aqbr(), Scope = isMainPage ? ResourceKeys.aqbs() : ResourceKeys.ahxe() });
                model.DataList.Models.Add(new ListSourceItem() { Format = ResourceKeys.ajay(), Key = ResourceKeys.ajbc(), Label = ResourceKeys.aqfx(), Path = ResourceKeys.aqbr(), Scope = isMainPage ? ResourceKeys.aqbs() : ResourceKeys.ahxe() });
            }
            else
            {
                designer.AddBinding(ResourceKeys.akmq(), ResourceKeys.akmq(), AttributeValueQuote.DoubleQuote);
                designer.AddBinding(ResourceKeys.aqfy(), ResourceKeys.akmr(), AttributeValueQuote.DoubleQuote);
                designer.AddBinding(ResourceKeys.aqfz(), ResourceKeys.aqdx(), AttributeValueQuote.DoubleQuote);
                designer.PageChangedScript = ResourceKeys.aqga();
            }
            // Wrapped in a row and column on main pages only.
            AddWrapped(items, isMainPage, designer);
        }

        private void AddWrapped(List<BaseDesignModel> items, bool wrap, BaseDesignModel item)
        {
            // With wrap set, the item ends up as row, column, item and only the row is added to
            // items; otherwise the item is added directly.
            if (wrap)
            {
                RowsModel row = RowsModel.Current();
                row.Order = GetCacheLimit();
                ColumnsModel column = ColumnsModel.Current();
                column.Order = GetCacheLimit();
                column.Children.Add(item);
                row.Children.Add(column);
                items.Add(row);
                return;
            }
            items.Add(item);
        }

        internal string BuildListScript(SysGlobal curGlobal, SysSetting setting, SysCategory cate, string listPageName, string filterType,
            List<ColumnBinding> bindings, List<SysSetColumn> groupCols, SysFreePage page, SysFreePage childPage, SysFreeController controller,
            SysSetForm setform, SysSetTable table, ZmHash genData, bool withEditor, bool isMainPage, bool checkSession)
        {
            // Wraps BuildFlowScript's output as the body of one method named page name plus suffix
            // and renders it as ZmScript for non-main list pages.
            ScriptBuilder entityPackage = new ScriptBuilder();
            entityPackage.Reset();
            MethodDef ha = entityPackage.ClassDef.CreateMethod(page.Name + ResourceKeys.aqea(), ResourceKeys.ajbc(), ResourceKeys.aqbv());
            ha.Kind = ResourceKeys.aqbw();
            ha.Body = BuildFlowScript(curGlobal, setting, cate, listPageName, filterType, bindings, groupCols, page, childPage, controller, setform, table, genData, withEditor, isMainPage, checkSession);
            return entityPackage.BuildScript(DallaRen.LanguageType.ZmScript);
        }

        /// <summary>
        /// 生成列表页查询流程脚本
        /// </summary>
        internal string BuildFlowScript(SysGlobal curGlobal, SysSetting setting, SysCategory cate, string listPageName, string filterType,
            List<ColumnBinding> bindings, List<SysSetColumn> groupCols, SysFreePage page, SysFreePage childPage, SysFreeController controller,
            SysSetForm setform, SysSetTable table, ZmHash genData, bool withEditor, bool isMainPage, bool checkSession)
        {
            // Builds the list query flow as a chain of shapes created through
            // FlowModelRegister._CreateShape and linked by Child; only startNode enters the
            // catalog, and the rest is reached through Child links and expression slots when
            // ColumnFlowFactory renders it.
            ItemCatalog catalog = new ItemCatalog();
            App.Export.TypeRegistry registry = ScriptHelper.CreateFlow(catalog);
            // resultVar is registered first so every later step can write into the result
            // container.
            string resultVar = registry.AddType(ResourceKeys.ajay(), ResourceKeys.ajbc(), ResourceKeys.ahpr(), ResourceKeys.aqgb());
            registry.AddBaseImports();

            // The flow begins by assigning the incoming request to requestVar.
            KeyedLookupNode startNode = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
            string requestVar = registry.AddType(ResourceKeys.aqgd(), ResourceKeys.aqge(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            startNode.SetReference(requestVar);
            ValueStatement requestValue = FlowModelRegister._CreateShape(ResourceKeys.aqgf(), registry) as ValueStatement;
            requestValue.SetMode(ResourceKeys.aqgg());
            startNode.SetExpression(requestValue);
            LineEndWriter current = startNode;
            // Non-main pages insert a return-statement shape right after the start, and current
            // moves to it so later steps hang below.
            if (!isMainPage)
            {
                ReturnStatement2 returnNode = FlowModelRegister._CreateShape(ResourceKeys.aqgh(), registry) as ReturnStatement2;
                returnNode.ApplyDefaults(registry);
                returnNode.SetValue(ResourceKeys.ajay());
                startNode.Child = returnNode;
                current = returnNode;
            }
            // With checkSession, a session lookup and check are inserted and current advances to
            // the check.
            if (checkSession)
            {
                AppendSessionCheck(registry, ref current);
            }

            // listVar is the container the binding flows write filter values into; it is linked
            // under current now, while its own successor is set near the end.
            ReferenceNode listRef = FlowModelRegister._CreateShape(ResourceKeys.aqgi(), registry) as ReferenceNode;
            string listVar = registry.AddType(ResourceKeys.aqey(), ResourceKeys.ajbc(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            listRef.SetReference(listVar);
            current.Child = listRef;

            ReferenceNode filterRef = FlowModelRegister._CreateShape(ResourceKeys.aqgi(), registry) as ReferenceNode;
            string filterVar = registry.AddType(ResourceKeys.aqgj(), ResourceKeys.ajaw(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            filterRef.SetReference(filterVar);

            // indexVar reads a request value keyed by the index name; the size check that follows
            // compares it with sizeVar and, when the comparison holds, resets indexVar to sizeVar.
            KeyedLookupNode indexNode = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
            string indexVar = registry.AddType(ResourceKeys.akeu(), ResourceKeys.ahwb(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            indexNode.SetReference(indexVar);
            NestedStatement indexValue = FlowModelRegister._CreateShape(ResourceKeys.aqgk(), registry) as NestedStatement;
            indexValue.SetLabel(ResourceKeys.aqgl());
            TextValueNode2 indexText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
            indexText.SetText(ResourceKeys.akeu());
            indexValue.SetChild(indexText);
            indexNode.SetExpression(indexValue);
            filterRef.Child = indexNode;

            KeyedLookupNode sizeNode = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
            string sizeVar = registry.AddType(ResourceKeys.aqgm(), ResourceKeys.ahwb(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            sizeNode.SetReference(sizeVar);
            LiteralBlock sizeValue = FlowModelRegister._CreateShape(ResourceKeys.aqgn(), registry) as LiteralBlock;
            sizeValue.SetValue(ResourceKeys.akfx());
            sizeNode.SetExpression(sizeValue);

            // Count 0 and IsEnabled false are set on every TableNode built in this class.
            TableNode sizeCheck = FlowModelRegister._CreateShape(ResourceKeys.aqgo(), registry) as TableNode;
            sizeCheck.Count(0);
            sizeCheck.IsEnabled(false);
            DictionaryTypeSpec sizeCompare = FlowModelRegister._CreateShape(ResourceKeys.aqgp(), registry) as DictionaryTypeSpec;
            sizeCompare.Label = ResourceKeys.aicm();
            NamedValueVariant compareLeft = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
            compareLeft.SetValue(indexVar);
            sizeCompare.KeyType = compareLeft;
            NamedValueVariant compareRight = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
            compareRight.SetValue(sizeVar);
            sizeCompare.ValueType = compareRight;
            sizeCheck.KeyNode(sizeCompare);
            ChildWithValueNode resetIndex = FlowModelRegister._CreateShape(ResourceKeys.aqgr(), registry) as ChildWithValueNode;
            resetIndex.SetValue(indexVar);
            NamedValueVariant resetValue = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
            resetValue.SetValue(sizeVar);
            resetIndex.SetChild(resetValue);
            sizeCheck.ItemNode(resetIndex);

            KeyedLookupNode sortNode = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
            string sortVar = registry.AddType(ResourceKeys.aqgs(), ResourceKeys.aksv(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            sortNode.SetReference(sortVar);
            TextValueNode sortValue = FlowModelRegister._CreateShape(ResourceKeys.aqgt(), registry) as TextValueNode;
            sortValue.ValueText(ResourceKeys.aibb());
            sortNode.SetExpression(sortValue);

            // The page URL is route prefix + page name + suffix: parts 'crm' and 'sales' with page
            // 'order' give separator + 'crm' + separator + 'sales' + separator + 'order' + suffix.
            string routePrefix = BuildRoutePrefix(setting, cate, controller);
            KeyedLookupNode urlNode = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
            string urlVar = registry.AddType(ResourceKeys.aqgu(), ResourceKeys.aipx(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            urlNode.SetReference(urlVar);
            TextValueNode2 urlText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
            urlText.SetText(routePrefix + page.Name + ResourceKeys.ajna());
            urlNode.SetExpression(urlText);

            // argsVar is a two-part concatenation of the page URL variable and a constant text.
            KeyedLookupNode argsNode = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
            string argsVar = registry.AddType(ResourceKeys.aqgv(), ResourceKeys.aipx(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            argsNode.SetReference(argsVar);
            ListNode argsList = FlowModelRegister._CreateShape(ResourceKeys.aqgw(), registry) as ListNode;
            argsList.SetCount(2);
            NamedValueVariant argsUrl = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
            argsUrl.SetValue(urlVar);
            argsList.GetItems().Add(argsUrl);
            TextValueNode2 argsText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
            argsText.SetText(ResourceKeys.aqgx());
            argsList.GetItems().Add(argsText);
            argsNode.SetExpression(argsList);

            // whereVar starts from a text shape with no text set, and each binding appends its own
            // key and value to it.
            KeyedLookupNode whereNode = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
            string whereVar = registry.AddType(ResourceKeys.aqgy(), ResourceKeys.aipx(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            whereNode.SetReference(whereVar);
            TextValueNode2 whereText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
            whereNode.SetExpression(whereText);

            // whereField, paramRef and valueRef form the anchor; the first binding's flow hangs
            // under valueRef.
            FieldNode whereField = FlowModelRegister._CreateShape(ResourceKeys.aqgz(), registry) as FieldNode;
            whereField.SetFieldName(ResourceKeys.aqha());
            ReferenceNode paramRef = FlowModelRegister._CreateShape(ResourceKeys.aqgi(), registry) as ReferenceNode;
            string paramVar = registry.AddType(ResourceKeys.aqhb(), ResourceKeys.ajbc(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            paramRef.SetReference(paramVar);
            ReferenceNode valueRef = FlowModelRegister._CreateShape(ResourceKeys.aqgi(), registry) as ReferenceNode;
            string valueVar = registry.AddType(ResourceKeys.aqhc(), ResourceKeys.aqhd(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            valueRef.SetReference(valueVar);
            whereField.Child = paramRef;
            paramRef.Child = valueRef;

            //逐个绑定生成条件
            LineEndWriter tail = valueRef;
            // tail tracks the end of the chain. The first binding attaches to valueRef, which tail
            // already points to, so both branches attach to the current end. With a pick-list and
            // a text binding the chain is valueRef, pick chain, text chain, and tail ends on the
            // text chain's value check.
            int index = 0;
            foreach (ColumnBinding binding in bindings)
            {
                LineEndWriter firstNode = null;
                LineEndWriter lastNode = null;
                BuildBindingFlow(registry, binding, urlVar, resultVar, listVar, whereVar, sizeVar, valueVar, paramVar, requestVar, filterVar, ref firstNode, ref lastNode, curGlobal, listPageName, page, controller, setform, table, genData, isMainPage);
                if (index == 0)
                {
                    valueRef.Child = firstNode;
                }
                else
                {
                    tail.Child = firstNode;
                }
                tail = lastNode;
                index++;
            }

            // groupVar and the two key variables are registered whether or not grouping is on.
            bool hasGroup = HasGroupFilter(filterType);
            string groupVar = registry.AddType(ResourceKeys.aqep(), ResourceKeys.ajaw(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            string firstKeyVar = registry.AddType(ResourceKeys.aqhe(), ResourceKeys.aipx(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            string secondKeyVar = registry.AddType(ResourceKeys.aqhf(), ResourceKeys.aipx(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            // Sort order is normalised to one of two values: anything other than the first,
            // including empty, becomes the second.
            string sortOrder = genData.GetStringValue(ResourceKeys.aqhg());
            if (sortOrder != ResourceKeys.aihp())
            {
                sortOrder = ResourceKeys.aiho();
            }
            // Grouping chain: groupRef, the second key read from the request and wrapped in a
            // block, the first key likewise, then two key shapes, a row text, a shape over the
            // parameters with one group call per group column, and a result group node that
            // becomes the new tail.
            if (hasGroup)
            {
                ReferenceNode groupRef = FlowModelRegister._CreateShape(ResourceKeys.aqgi(), registry) as ReferenceNode;
                groupRef.SetReference(groupVar);
                KeyedLookupNode secondNode = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
                secondNode.SetReference(secondKeyVar);
                NestedStatement secondValue = FlowModelRegister._CreateShape(ResourceKeys.aqgk(), registry) as NestedStatement;
                secondValue.SetLabel(ResourceKeys.aqhh());
                TextValueNode2 secondText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
                secondText.SetText(ResourceKeys.aqhf());
                secondValue.SetChild(secondText);
                secondNode.SetExpression(secondValue);
                groupRef.Child = secondNode;
                LineEndWriter secondBlock = AppendBlock(registry, secondNode, secondKeyVar, ResourceKeys.aqhi());

                KeyedLookupNode firstKeyNode = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
                firstKeyNode.SetReference(firstKeyVar);
                NestedStatement firstValue = FlowModelRegister._CreateShape(ResourceKeys.aqgk(), registry) as NestedStatement;
                firstValue.SetLabel(ResourceKeys.aqhh());
                TextValueNode2 firstText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
                firstText.SetText(ResourceKeys.aqhe());
                firstValue.SetChild(firstText);
                firstKeyNode.SetExpression(firstValue);
                secondBlock.Child = firstKeyNode;
                LineEndWriter firstBlock = AppendBlock(registry, firstKeyNode, firstKeyVar, ResourceKeys.aqhj());
                tail.Child = groupRef;
                // A group filter without any group column stops with an exception rather than a
                // result message; the group shapes built above are discarded.
                if (groupCols.Count < 1)
                {
                    throw new Exception(ResourceKeys.aqhk());
                }

                // The second-key shape falls back to the first group column's physical name and
                // the first-key shape to the sort order, each then copying its key into paramVar
                // under its field name.
                TableNode secondLoop = CreateGroupLoop(registry, secondKeyVar, paramVar, groupCols[0].PhysicalColumnName, ResourceKeys.aqhf());
                firstBlock.Child = secondLoop;
                TableNode firstLoop = CreateGroupLoop(registry, firstKeyVar, paramVar, sortOrder, ResourceKeys.aqhe());
                secondLoop.Child = firstLoop;

                KeyedLookupNode rowNode = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
                string rowVar = registry.AddType(ResourceKeys.aqhl(), ResourceKeys.aipx(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
                rowNode.SetReference(rowVar);
                TextValueNode2 rowText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
                rowNode.SetExpression(rowText);
                firstLoop.Child = rowNode;

                TableNode groupLoop = CreateForEach(registry, paramVar, rowVar, ResourceKeys.aqhm());
                ReferenceElement lastCall = null;
                ReferenceElement previousCall = null;
                // Group calls are chained in groupCols order below groupLoop; lastCall is non-null
                // afterwards because groupCols has at least one entry.
                foreach (SysSetColumn groupCol in groupCols)
                {
                    ReferenceElement groupCall = CreateGroupCall(registry, resultVar, requestVar, secondKeyVar, firstKeyVar, groupVar, groupCol.PhysicalColumnName, groupCol.Alias, urlVar, rowVar);
                    if (groupLoop.Child == null)
                    {
                        groupLoop.Child = groupCall;
                        previousCall = groupCall;
                    }
                    else
                    {
                        previousCall.Child = groupCall;
                        previousCall = groupCall;
                    }
                    lastCall = groupCall;
                }
                rowNode.Child = groupLoop;
                ReferenceElement groupEnd = ScriptHelper.CreateGroupNode(registry, resultVar, ResourceKeys.aqep(), groupVar);
                lastCall.Child = groupEnd;
                tail = groupEnd;
            }

            // From here the fixed part is built: total, SQL text from valueVar, order text, count,
            // then the main query; their links are set at the end.
            KeyedLookupNode totalNode = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
            string totalVar = registry.AddType(ResourceKeys.aqhn(), ResourceKeys.ahwg(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            totalNode.SetReference(totalVar);
            LiteralBlock totalValue = FlowModelRegister._CreateShape(ResourceKeys.aqgn(), registry) as LiteralBlock;
            totalValue.SetValue(ResourceKeys.aizx());
            totalNode.SetExpression(totalValue);
            tail.Child = totalNode;

            KeyedLookupNode sqlNode = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
            string sqlVar = registry.AddType(ResourceKeys.aqho(), ResourceKeys.aipx(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            sqlNode.SetReference(sqlVar);
            LinkElement sqlLink = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), registry) as LinkElement;
            sqlLink.Label2(ResourceKeys.aqhq());
            sqlLink.LinkTarget2(valueVar);
            sqlLink.Key2(ResourceKeys.ajcs());
            sqlLink.Indent2(1);
            TextValueNode2 sqlText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
            sqlText.SetText(ResourceKeys.akgz());
            sqlLink.Children().Add(sqlText);
            sqlNode.SetExpression(sqlLink);

            // Order expression: with grouping, a four-part concatenation of prefix, second key,
            // separator and first key; without grouping but with a group column, one text;
            // otherwise that text holds the ahpr value and orderMode becomes 0. Example: column
            // 'CreatedTime' and sort value v give prefix + 'CreatedTime' + separator + v +
            // separator.
            string orderVar = registry.AddType(ResourceKeys.aqhr(), ResourceKeys.aipx(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            KeyedLookupNode orderNode = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
            orderNode.SetReference(orderVar);
            int orderMode = 2;
            if (hasGroup)
            {
                ListNode orderList = FlowModelRegister._CreateShape(ResourceKeys.aqgw(), registry) as ListNode;
                orderList.SetCount(4);
                TextValueNode2 orderPrefix = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
                orderPrefix.SetText(ResourceKeys.aqhs());
                orderList.GetItems().Add(orderPrefix);
                NamedValueVariant orderSecond = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
                orderSecond.SetValue(secondKeyVar);
                orderList.GetItems().Add(orderSecond);
                TextValueNode2 orderSeparator = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
                orderSeparator.SetText(ResourceKeys.aqht());
                orderList.GetItems().Add(orderSeparator);
                NamedValueVariant orderFirst = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
                orderFirst.SetValue(firstKeyVar);
                orderList.GetItems().Add(orderFirst);
                orderNode.SetExpression(orderList);
            }
            else
            {
                string orderText = ResourceKeys.ahpr();
                if (groupCols.Count > 0)
                {
                    orderText = ResourceKeys.aqhu() + groupCols[0].PhysicalColumnName + ResourceKeys.aiym() + sortOrder + ResourceKeys.aiym();
                }
                else
                {
                    orderMode = 0;
                }
                TextValueNode2 orderValue = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
                orderValue.SetText(orderText);
                orderNode.SetExpression(orderValue);
            }

            KeyedLookupNode countNode = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
            string countVar = registry.AddType(ResourceKeys.akmr(), ResourceKeys.ahwb(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            countNode.SetReference(countVar);
            LiteralBlock countValue = FlowModelRegister._CreateShape(ResourceKeys.aqgn(), registry) as LiteralBlock;
            countValue.SetValue(ResourceKeys.akgv());
            countNode.SetExpression(countValue);

            //主查询
            SelectQueryWriter query = FlowModelRegister._CreateShape(ResourceKeys.aqhv(), registry) as SelectQueryWriter;
            // Main query over the page's table; SetWidth receives orderMode, and only a width of 2
            // attaches the order variable as format.
            query.SetNote(table.PhysicalTableName);
            query.SetTitle(ResourceKeys.aqha());
            query.SetFlags(0);
            query.SetOwner(ResourceKeys.ajvg());
            query.SetSource(ResourceKeys.ajav());
            query.SetSequence(2);
            query.SetLabel(ResourceKeys.aqho());
            query.SetWidth(orderMode);
            if (query.GetWidth() == 2)
            {
                query.SetFormat(ResourceKeys.aqhr());
            }
            else
            {
                query.SetFormat(ResourceKeys.ahpr());
            }
            // With the editor, the query gets the paging target, mode 1 and the total, count and
            // index names; without it, the other target, mode 0 and the ahpr value in those three
            // slots.
            if (withEditor)
            {
                query.SetTarget(ResourceKeys.amhn());
                query.SetMode(1);
                query.SetExpression(ResourceKeys.aqhn());
                query.SetValue(ResourceKeys.akmr());
                query.SetText(ResourceKeys.akeu());
            }
            else
            {
                query.SetTarget(ResourceKeys.aihr());
                query.SetMode(0);
                query.SetExpression(ResourceKeys.ahpr());
                query.SetValue(ResourceKeys.ahpr());
                query.SetText(ResourceKeys.ahpr());
            }
            query.SetPrecision(0);
            query.SetOffset(0);
            query.SetRank(0);
            query.SetSubtitle(ResourceKeys.alrh());
            // Every stored column of the table is selected; the rows land in a variable named
            // after the list data.
            AddQueryFields(curGlobal, query, false, listPageName, page, controller, setform, table, genData);
            TripleStringNode queryResult = FlowModelRegister._CreateShape(ResourceKeys.aqhw(), registry) as TripleStringNode;
            string queryVar = registry.AddType(listPageName, ResourceKeys.ajaw(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            queryResult.ThirdValue = queryVar;
            query.SetChild(queryResult);

            // addDetailLink is a constant local true, so the detail-link loop is built for main
            // and non-main pages alike.
            bool addDetailLink = true;
            LineEndWriter last = query;
            if (isMainPage | addDetailLink)
            {
                //为每行生成详情链接
                PairNode detailLoop = FlowModelRegister._CreateShape(ResourceKeys.aqhx(), registry) as PairNode;
                string itemVar = registry.AddType(ResourceKeys.aqhy(), ResourceKeys.ajbc(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
                detailLoop.BindingName = itemVar;
                NamedValueVariant loopSource = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
                loopSource.SetValue(queryVar);
                detailLoop.SetChildNode(loopSource);
                // Without a detail page name, a constant resource name is used so the link still
                // has a target.
                string childName = childPage.Name;
                if (string.IsNullOrEmpty(childName))
                {
                    childName = ResourceKeys.ajzn();
                }
                string detailUrl = routePrefix + childName + ResourceKeys.ajsh();
                string detailSuffix = ResourceKeys.ajna();
                KeyedLookupNode linkNode = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
                string linkVar = registry.AddType(ResourceKeys.aqhz(), ResourceKeys.aipx(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
                linkNode.SetReference(linkVar);
                ListNode linkParts = FlowModelRegister._CreateShape(ResourceKeys.aqgw(), registry) as ListNode;
                // Both link forms have three parts: URL text, the row's key property (first root
                // column, checked non-null in BuildListPage) and a tail. Main pages use one URL
                // suffix and the standard link suffix; non-main pages another URL suffix and the
                // ahpr value as tail.
                if (isMainPage)
                {
                    linkParts.SetCount(3);
                    TextValueNode2 urlPart = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
                    urlPart.SetText(detailUrl);
                    linkParts.GetItems().Add(urlPart);
                    StringTripleNode keyPart = FlowModelRegister._CreateShape(ResourceKeys.aqia(), registry) as StringTripleNode;
                    keyPart.SetTitle(ResourceKeys.aqib());
                    keyPart.SetPayload(table.GetFirstRootColumn().CamelCaseName);
                    keyPart.SetKey(itemVar);
                    linkParts.GetItems().Add(keyPart);
                    TextValueNode2 suffixPart = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
                    suffixPart.SetText(detailSuffix);
                    linkParts.GetItems().Add(suffixPart);
                }
                else
                {
                    linkParts.SetCount(3);
                    TextValueNode2 urlPart = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
                    detailUrl = routePrefix + childName + ResourceKeys.aqic();
                    urlPart.SetText(detailUrl);
                    linkParts.GetItems().Add(urlPart);
                    StringTripleNode keyPart = FlowModelRegister._CreateShape(ResourceKeys.aqia(), registry) as StringTripleNode;
                    keyPart.SetTitle(ResourceKeys.aqib());
                    keyPart.SetPayload(table.GetFirstRootColumn().CamelCaseName);
                    keyPart.SetKey(itemVar);
                    linkParts.GetItems().Add(keyPart);
                    TextValueNode2 emptyPart = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
                    emptyPart.SetText(ResourceKeys.ahpr());
                    linkParts.GetItems().Add(emptyPart);
                }
                linkNode.SetExpression(linkParts);
                // The link is stored back into the current row under a constant field name.
                VarDeclarationNode linkAssign = FlowModelRegister._CreateShape(ResourceKeys.aqid(), registry) as VarDeclarationNode;
                linkAssign.SetLabel(itemVar);
                NamedValueVariant linkValue = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
                linkValue.SetValue(linkVar);
                linkAssign.SetRight(linkValue);
                TextValueNode2 linkField = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
                linkField.SetText(ResourceKeys.aqie());
                linkAssign.SetLeft(linkField);
                linkNode.Child = linkAssign;
                detailLoop.SetExtraNode(linkNode);
                last.Child = detailLoop;
                last = detailLoop;
            }

            // The list values, filter values and query rows are each placed in the result under
            // their names, then the parameter shape joins paramVar's entries into whereVar.
            ReferenceElement listResult = ScriptHelper.CreateGroupNode(registry, resultVar, ResourceKeys.aqey(), listVar);
            last.Child = listResult;
            ReferenceElement filterResult = ScriptHelper.CreateGroupNode(registry, resultVar, ResourceKeys.aqef(), filterVar);
            listResult.Child = filterResult;
            ReferenceElement queryResultNode = ScriptHelper.CreateGroupNode(registry, resultVar, listPageName, queryVar);
            filterResult.Child = queryResultNode;
            TableNode paramLoop = CreateForEach(registry, paramVar, whereVar, ResourceKeys.ahpr());
            queryResultNode.Child = paramLoop;

            // The closing base-library call gets result, total, index and count; main pages add
            // args and where. Indent2 matches the argument count (6 or 4), as it does on every
            // call and link shape in this class.
            ReferenceElement finish = FlowModelRegister._CreateShape(ResourceKeys.aqif(), registry) as ReferenceElement;
            finish.ReferenceName2(registry.GetBaseLibrary());
            NamedValueVariant finishResult = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
            finishResult.SetValue(resultVar);
            finish.Children().Add(finishResult);
            NamedValueVariant finishTotal = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
            finishTotal.SetValue(totalVar);
            finish.Children().Add(finishTotal);
            NamedValueVariant finishIndex = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
            finishIndex.SetValue(indexVar);
            finish.Children().Add(finishIndex);
            NamedValueVariant finishCount = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
            finishCount.SetValue(countVar);
            finish.Children().Add(finishCount);
            if (isMainPage)
            {
                finish.Label2(ResourceKeys.aqig());
                finish.Indent2(6);
                NamedValueVariant finishArgs = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
                finishArgs.SetValue(argsVar);
                finish.Children().Add(finishArgs);
                NamedValueVariant finishWhere = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
                finishWhere.SetValue(whereVar);
                finish.Children().Add(finishWhere);
            }
            else
            {
                finish.Label2(ResourceKeys.aqih());
                finish.Indent2(4);
            }
            paramLoop.Child = finish;
            // Non-main pages end with an explicit return of the result.
            if (!isMainPage)
            {
                ContainerStep returnStep = FlowModelRegister._CreateShape(ResourceKeys.aqii(), registry) as ContainerStep;
                returnStep.SetName(ResourceKeys.alrh());
                NamedValueNode returnValue = FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as NamedValueNode;
                returnValue.SetValue(resultVar);
                returnStep.SetBody(returnValue);
                finish.Child = returnStep;
            }

            // Back-to-front wiring of the fixed part: indexNode, sizeNode, sizeCheck, sortNode,
            // urlNode, argsNode, whereNode, whereField, and separately totalNode, sqlNode,
            // orderNode, countNode, query. The bindings and grouping attached to valueRef and
            // tail, so setting these links last does not disturb them.
            countNode.Child = query;
            orderNode.Child = countNode;
            sqlNode.Child = orderNode;
            totalNode.Child = sqlNode;
            whereNode.Child = whereField;
            argsNode.Child = whereNode;
            urlNode.Child = argsNode;
            sortNode.Child = urlNode;
            sizeCheck.Child = sortNode;
            sizeNode.Child = sizeCheck;
            indexNode.Child = sizeNode;
            // listRef now leads to filterRef and from there into the chain above, closing the path
            // from the start node to the final call.
            listRef.Child = filterRef;
            catalog.Entries.Add(startNode);
            // Renders the catalog as ZmScript text for the current global settings.
            return ColumnFlowFactory.GenerateScriptForLanguage(catalog, curGlobal, DallaRen.LanguageType.ZmScript);
        }

        /// <summary>
        /// 生成路由前缀
        /// </summary>
        private string BuildRoutePrefix(SysSetting setting, SysCategory cate, SysFreeController controller)
        {
            // Parts are added in the order setting, category, controller, each unless its
            // IgnoreName flag is set; the controller is included only when PathSpaceType is 0.
            // Example: 'crm' and 'order' yield separator + 'crm' + separator + 'order' +
            // separator; with no parts only the separator is returned.
            List<string> parts = new List<string>();
            if (!setting.IgnoreName)
            {
                parts.Add(setting.Name);
            }
            if (!cate.IgnoreName)
            {
                parts.Add(cate.Name);
            }
            if (controller.PathSpaceType == 0)
            {
                parts.Add(controller.Name);
            }
            if (parts.Count > 0)
            {
                return ResourceKeys.ajsh() + ZmNameSpace.JoinNotEmpty(ResourceKeys.ajsh(), parts.ToArray()) + ResourceKeys.ajsh();
            }
            return ResourceKeys.ajsh();
        }

        /// <summary>
        /// 为单个过滤绑定生成条件流程
        /// </summary>
        private void BuildBindingFlow(App.Export.TypeRegistry registry, ColumnBinding binding, string urlVar, string resultVar, string listVar, string whereVar,
            string sizeVar, string valueVar, string paramVar, string requestVar, string filterVar, ref LineEndWriter firstNode, ref LineEndWriter lastNode,
            SysGlobal curGlobal, string listPageName, SysFreePage page, SysFreeController controller, SysSetForm setform, SysSetTable table,
            ZmHash genData, bool isMainPage)
        {
            // Builds one binding's condition flow and reports its first and last shapes through
            // the ref parameters; the caller chains bindings by hanging the next first shape on
            // the previous last.
            LineEndWriter pickEnd = null;
            if (binding.kind == BindingKind.Joined || binding.kind == BindingKind.Lookup)
            {
                // Joined and Lookup bindings first load their options into a variable named by
                // ColumnPath, kept in AliasName for the match lookup further down.
                string pickVar = registry.AddType(binding.ColumnPath, ResourceKeys.ajaw(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
                binding.AliasName = pickVar;
                // Lookup bindings call the base library with the result and the pick list name,
                // then read the options back from the result under that name.
                if (binding.kind == BindingKind.Lookup)
                {
                    ReferenceElement lookupCall = FlowModelRegister._CreateShape(ResourceKeys.aqif(), registry) as ReferenceElement;
                    lookupCall.Label2(ResourceKeys.aqik());
                    lookupCall.ReferenceName2(registry.GetBaseLibrary());
                    lookupCall.Indent2(2);
                    NamedValueVariant lookupResult = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
                    lookupResult.SetValue(resultVar);
                    lookupCall.Children().Add(lookupResult);
                    TextValueNode2 lookupName = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
                    lookupName.SetText(binding.SourceName);
                    lookupCall.Children().Add(lookupName);
                    firstNode = lookupCall;
                    KeyedLookupNode pickNode = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
                    pickNode.SetReference(pickVar);
                    StringTripleNode pickValue = FlowModelRegister._CreateShape(ResourceKeys.aqia(), registry) as StringTripleNode;
                    pickValue.SetTitle(ResourceKeys.ajax());
                    pickValue.SetPayload(binding.SourceName);
                    pickValue.SetKey(resultVar);
                    pickNode.SetExpression(pickValue);
                    lookupCall.Child = pickNode;
                    pickEnd = pickNode;
                }
                else
                {
                    // Joined bindings query the source table directly, selecting every stored
                    // column, and store the rows into the result under ColumnPath.
                    SelectQueryWriter pickQuery = FlowModelRegister._CreateShape(ResourceKeys.aqhv(), registry) as SelectQueryWriter;
                    pickQuery.SetNote(binding.SourceName);
                    pickQuery.SetTitle(ResourceKeys.aqha());
                    pickQuery.SetValue(ResourceKeys.aizx());
                    pickQuery.SetText(ResourceKeys.aizx());
                    pickQuery.SetFlags(0);
                    pickQuery.SetOwner(ResourceKeys.aqbx());
                    pickQuery.SetSource(ResourceKeys.ajav());
                    pickQuery.SetTarget(ResourceKeys.aihr());
                    pickQuery.SetMode(0);
                    pickQuery.SetExpression(ResourceKeys.aqil());
                    pickQuery.SetSequence(0);
                    pickQuery.SetWidth(0);
                    pickQuery.SetPrecision(0);
                    pickQuery.SetOffset(0);
                    pickQuery.SetRank(0);
                    pickQuery.SetSubtitle(ResourceKeys.alrh());
                    foreach (SysSetColumn column in binding.SourceTable.ColumnList)
                    {
                        // Virtual, virtual-object, collection and inherited properties have no
                        // stored column and are skipped, the same filter AddQueryFields uses.
                        if (column.PropType != EntityPropType.Virtual && column.PropType != EntityPropType.VirtualObject && column.PropType != EntityPropType.Collection && column.PropType != EntityPropType.Inherit)
                        {
                            ColumnType columnType = ColumnType.FromColumn(column);
                            List<FieldConfig> fields = pickQuery.Rules;
                            FieldConfig field = new FieldConfig();
                            field.ControlType = ResourceKeys.amhy();
                            field.Role = ResourceKeys.akjy();
                            field.Caption = ResourceKeys.ahpr();
                            field.Index = 0;
                            field.Alias = binding.SourceName;
                            field.Name = column.PhysicalColumnName;
                            field.Source = ResourceKeys.ajup();
                            field.Prefix = ResourceKeys.ahpr();
                            field.extra = columnType;
                            field.IsRequired = true;
                            field.Query = ResourceKeys.ahpr();
                            field.Wrapper = ResourceKeys.ahpr();
                            field.Separator = ResourceKeys.ahpr();
                            field.Lead = ResourceKeys.ahpr();
                            field.Tail = ResourceKeys.ahpr();
                            fields.Add(field);
                        }
                    }
                    TripleStringNode pickResult = FlowModelRegister._CreateShape(ResourceKeys.aqhw(), registry) as TripleStringNode;
                    pickResult.ThirdValue = pickVar;
                    pickQuery.SetChild(pickResult);
                    firstNode = pickQuery;
                    VarDeclarationNode pickAssign = FlowModelRegister._CreateShape(ResourceKeys.aqid(), registry) as VarDeclarationNode;
                    pickAssign.SetLabel(resultVar);
                    NamedValueVariant pickValue = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
                    pickValue.SetValue(pickVar);
                    pickAssign.SetRight(pickValue);
                    TextValueNode2 pickField = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
                    pickField.SetText(binding.ColumnPath);
                    pickAssign.SetLeft(pickField);
                    pickQuery.Child = pickAssign;
                    pickEnd = pickAssign;
                }
                // Main pages loop over the options and give each a URL made of the page URL, the
                // binding key text and the option's key value, stored under a constant field of
                // the option.
                if (isMainPage)
                {
                    PairNode optionLoop = FlowModelRegister._CreateShape(ResourceKeys.aqhx(), registry) as PairNode;
                    string optionVar = registry.AddType(ResourceKeys.aqim(), ResourceKeys.ajbc(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
                    optionLoop.BindingName = optionVar;
                    NamedValueVariant optionSource = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
                    optionSource.SetValue(pickVar);
                    optionLoop.SetChildNode(optionSource);
                    KeyedLookupNode optionUrlNode = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
                    string optionUrlVar = registry.AddType(ResourceKeys.aqin(), ResourceKeys.aipx(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
                    optionUrlNode.SetReference(optionUrlVar);
                    ListNode optionUrlParts = FlowModelRegister._CreateShape(ResourceKeys.aqgw(), registry) as ListNode;
                    optionUrlParts.SetCount(4);
                    TextValueNode2 optionUrlHead = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
                    optionUrlParts.GetItems().Add(optionUrlHead);
                    NamedValueVariant optionUrlBase = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
                    optionUrlBase.SetValue(urlVar);
                    optionUrlParts.GetItems().Add(optionUrlBase);
                    TextValueNode2 optionUrlKey = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
                    optionUrlKey.SetText(ResourceKeys.ajuf() + binding.DisplayName + ResourceKeys.ahyg());
                    optionUrlParts.GetItems().Add(optionUrlKey);
                    StringTripleNode optionUrlValue = FlowModelRegister._CreateShape(ResourceKeys.aqia(), registry) as StringTripleNode;
                    optionUrlValue.SetTitle(ResourceKeys.aqib());
                    optionUrlValue.SetPayload(binding.FieldName);
                    optionUrlValue.SetKey(optionVar);
                    optionUrlParts.GetItems().Add(optionUrlValue);
                    optionUrlNode.SetExpression(optionUrlParts);
                    VarDeclarationNode optionAssign = FlowModelRegister._CreateShape(ResourceKeys.aqid(), registry) as VarDeclarationNode;
                    optionAssign.SetLabel(optionVar);
                    NamedValueVariant optionAssignValue = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
                    optionAssignValue.SetValue(optionUrlVar);
                    optionAssign.SetRight(optionAssignValue);
                    TextValueNode2 optionAssignField = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
                    optionAssignField.SetText(ResourceKeys.ajxu());
                    optionAssign.SetLeft(optionAssignField);
                    optionUrlNode.Child = optionAssign;
                    optionLoop.SetExtraNode(optionUrlNode);
                    pickEnd.Child = optionLoop;
                    pickEnd = optionLoop;
                }
            }

            // The binding's value is read from the request under its DisplayName into a variable
            // of the same name; Plain bindings start their flow here, Joined and Lookup bindings
            // attach it after the options.
            KeyedLookupNode valueNode = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
            string bindingVar = registry.AddType(binding.DisplayName, ResourceKeys.aipx(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            valueNode.SetReference(bindingVar);
            NestedStatement valueExpr = FlowModelRegister._CreateShape(ResourceKeys.aqgk(), registry) as NestedStatement;
            valueExpr.SetLabel(ResourceKeys.aqhh());
            TextValueNode2 valueText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
            valueText.SetText(binding.DisplayName);
            valueExpr.SetChild(valueText);
            valueNode.SetExpression(valueExpr);
            if (binding.kind == BindingKind.Joined || binding.kind == BindingKind.Lookup)
            {
                pickEnd.Child = valueNode;
            }
            else
            {
                firstNode = valueNode;
            }
            // The value is wrapped in a block whose suffix starts with the binding's Scope, then
            // copied into listVar under DisplayName.
            LineEndWriter valueBlock = AppendBlock(registry, valueNode, bindingVar, binding.Scope + ResourceKeys.aqio());

            VarDeclarationNode listAssign = FlowModelRegister._CreateShape(ResourceKeys.aqid(), registry) as VarDeclarationNode;
            listAssign.SetLabel(listVar);
            NamedValueVariant listAssignValue = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
            listAssignValue.SetValue(bindingVar);
            listAssign.SetRight(listAssignValue);
            TextValueNode2 listAssignField = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
            listAssignField.SetText(binding.DisplayName);
            listAssign.SetLeft(listAssignField);
            valueBlock.Child = listAssign;

            // The value check is the binding's last shape: the next binding hangs below it, while
            // its item holds the where append and the parameter call.
            TableNode valueCheck = FlowModelRegister._CreateShape(ResourceKeys.aqgo(), registry) as TableNode;
            valueCheck.Count(0);
            valueCheck.IsEnabled(false);
            MemberTypeSpec checkType = FlowModelRegister._CreateShape(ResourceKeys.aqip(), registry) as MemberTypeSpec;
            PrefixNode checkPrefix = FlowModelRegister._CreateShape(ResourceKeys.aqiq(), registry) as PrefixNode;
            NamedValueVariant checkValue = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
            checkValue.SetValue(bindingVar);
            checkPrefix.SetOperand(checkValue);
            checkType.MemberType = checkPrefix;
            valueCheck.KeyNode(checkType);
            lastNode = valueCheck;

            // whereVar becomes whereVar + key text + value, so each binding with a value extends
            // the same string in binding order.
            ChildWithValueNode whereAppend = FlowModelRegister._CreateShape(ResourceKeys.aqgr(), registry) as ChildWithValueNode;
            whereAppend.SetValue(whereVar);
            ListNode whereParts = FlowModelRegister._CreateShape(ResourceKeys.aqgw(), registry) as ListNode;
            whereParts.SetCount(3);
            NamedValueVariant wherePrevious = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
            wherePrevious.SetValue(whereVar);
            whereParts.GetItems().Add(wherePrevious);
            TextValueNode2 whereKey = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
            whereKey.SetText(ResourceKeys.aklh() + binding.DisplayName + ResourceKeys.ahyg());
            whereParts.GetItems().Add(whereKey);
            NamedValueVariant whereValue = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
            whereValue.SetValue(bindingVar);
            whereParts.GetItems().Add(whereValue);
            whereAppend.SetChild(whereParts);

            LineEndWriter nameEnd = null;
            // Joined and Lookup bindings also resolve the option's label: options whose key field
            // equals the value are selected, counted, compared with sizeVar, and when the
            // comparison holds, the label of item 0 is read into a name variable.
            if (binding.kind == BindingKind.Joined || binding.kind == BindingKind.Lookup)
            {
                KeyedLookupNode matchNode = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
                string matchVar = registry.AddType(ResourceKeys.aqir(), ResourceKeys.ajaw(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
                matchNode.SetReference(matchVar);
                LinkElement matchLink = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), registry) as LinkElement;
                matchLink.Label2(ResourceKeys.aqis());
                matchLink.LinkTarget2(binding.AliasName);
                matchLink.Key2(ResourceKeys.ajcs());
                matchLink.Indent2(2);
                TextValueNode2 matchField = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
                matchField.SetText(binding.FieldName);
                matchLink.Children().Add(matchField);
                NamedValueVariant matchValue = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
                matchValue.SetValue(bindingVar);
                matchLink.Children().Add(matchValue);
                matchNode.SetExpression(matchLink);

                KeyedLookupNode matchCountNode = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
                string matchCountVar = registry.AddType(ResourceKeys.aqit(), ResourceKeys.ahwb(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
                matchCountNode.SetReference(matchCountVar);
                StatementTerminator matchCountExpr = FlowModelRegister._CreateShape(ResourceKeys.aqiu(), registry) as StatementTerminator;
                NamedValueVariant matchCountSource = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
                matchCountSource.SetValue(matchVar);
                matchCountExpr.SetChild(matchCountSource);
                matchCountNode.SetExpression(matchCountExpr);

                TableNode matchCheck = FlowModelRegister._CreateShape(ResourceKeys.aqgo(), registry) as TableNode;
                matchCheck.Count(0);
                matchCheck.IsEnabled(false);
                DictionaryTypeSpec matchCompare = FlowModelRegister._CreateShape(ResourceKeys.aqgp(), registry) as DictionaryTypeSpec;
                matchCompare.Label = ResourceKeys.aibl();
                NamedValueVariant matchCompareLeft = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
                matchCompareLeft.SetValue(matchCountVar);
                matchCompare.KeyType = matchCompareLeft;
                NamedValueVariant matchCompareRight = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
                matchCompareRight.SetValue(sizeVar);
                matchCompare.ValueType = matchCompareRight;
                matchCheck.KeyNode(matchCompare);

                KeyedLookupNode matchItemNode = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
                string matchItemVar = registry.AddType(ResourceKeys.aqiv(), ResourceKeys.ajbc(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
                matchItemNode.SetReference(matchItemVar);
                SimpleStatement matchItemExpr = FlowModelRegister._CreateShape(ResourceKeys.aqiw(), registry) as SimpleStatement;
                matchItemExpr.SetValue(matchVar);
                LiteralBlock matchItemIndex = FlowModelRegister._CreateShape(ResourceKeys.aqgn(), registry) as LiteralBlock;
                matchItemIndex.SetValue(ResourceKeys.aizx());
                matchItemExpr.SetChild(matchItemIndex);
                matchItemNode.SetExpression(matchItemExpr);

                KeyedLookupNode nameNode = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
                string nameVar = registry.AddType(ResourceKeys.aqix(), ResourceKeys.aipx(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
                nameNode.SetReference(nameVar);
                StringTripleNode nameExpr = FlowModelRegister._CreateShape(ResourceKeys.aqia(), registry) as StringTripleNode;
                nameExpr.SetTitle(ResourceKeys.aqib());
                nameExpr.SetPayload(binding.ValueName);
                nameExpr.SetKey(matchItemVar);
                nameNode.SetExpression(nameExpr);
                matchItemNode.Child = nameNode;
                matchCheck.ItemNode(matchItemNode);
                matchCountNode.Child = matchCheck;
                matchNode.Child = matchCountNode;
                nameEnd = nameNode;
                whereAppend.Child = matchNode;
            }

            // The parameter call adds an SQL fragment to valueVar. Joined and Lookup bindings put
            // the column's GetSqlDot text on both sides of the value after the physical column
            // name; Plain bindings wrap the value between two constant texts.
            ReferenceElement paramCall = FlowModelRegister._CreateShape(ResourceKeys.aqif(), registry) as ReferenceElement;
            paramCall.Label2(ResourceKeys.ajbf());
            paramCall.ReferenceName2(valueVar);
            paramCall.Key2(ResourceKeys.ajcs());
            paramCall.Indent2(1);
            ListNode paramParts = FlowModelRegister._CreateShape(ResourceKeys.aqgw(), registry) as ListNode;
            if (binding.kind == BindingKind.Joined || binding.kind == BindingKind.Lookup)
            {
                TextValueNode2 paramHead = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
                paramHead.SetText(ResourceKeys.aqhs() + binding.SourceColumn.PhysicalColumnName + ResourceKeys.ahyg() + binding.SourceColumn.GetSqlDot());
                paramParts.GetItems().Add(paramHead);
                NamedValueVariant paramValue = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
                paramValue.SetValue(bindingVar);
                paramParts.GetItems().Add(paramValue);
                TextValueNode2 paramTail = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
                paramTail.SetText(binding.SourceColumn.GetSqlDot());
                paramParts.GetItems().Add(paramTail);
                paramParts.SetCount(3);
            }
            else
            {
                TextValueNode2 paramHead = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
                paramHead.SetText(ResourceKeys.aqhs() + binding.SourceColumn.PhysicalColumnName + ResourceKeys.aqiy());
                paramParts.GetItems().Add(paramHead);
                NamedValueVariant paramValue = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
                paramValue.SetValue(bindingVar);
                paramParts.GetItems().Add(paramValue);
                TextValueNode2 paramTail = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
                paramTail.SetText(ResourceKeys.aqiz());
                paramParts.GetItems().Add(paramTail);
                paramParts.SetCount(3);
            }
            paramCall.Children().Add(paramParts);
            // For Joined and Lookup bindings the call follows the label lookup; for Plain bindings
            // it follows the where append directly.
            if (binding.kind == BindingKind.Joined || binding.kind == BindingKind.Lookup)
            {
                nameEnd.Child = paramCall;
            }
            else
            {
                whereAppend.Child = paramCall;
            }
            valueCheck.ItemNode(whereAppend);
            listAssign.Child = valueCheck;

            // Main pages also record the value in paramVar, build a removal URL from the page URL,
            // the parameters and the binding name, and call the base library to show a tag with
            // the column alias, the label or value, and that URL.
            if (isMainPage)
            {
                VarDeclarationNode paramAssign = FlowModelRegister._CreateShape(ResourceKeys.aqid(), registry) as VarDeclarationNode;
                paramAssign.SetLabel(paramVar);
                NamedValueVariant paramAssignValue = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
                paramAssignValue.SetValue(bindingVar);
                paramAssign.SetRight(paramAssignValue);
                TextValueNode2 paramAssignField = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
                paramAssignField.SetText(binding.DisplayName);
                paramAssign.SetLeft(paramAssignField);

                KeyedLookupNode removeUrlNode = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
                string removeUrlVar = registry.AddType(ResourceKeys.aqja(), ResourceKeys.aipx(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
                removeUrlNode.SetReference(removeUrlVar);
                LinkElement removeUrlLink = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), registry) as LinkElement;
                removeUrlLink.Label2(ResourceKeys.aqjb());
                removeUrlLink.LinkTarget2(registry.GetBaseLibrary());
                removeUrlLink.Indent2(4);
                NamedValueVariant removeUrlBase = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
                removeUrlBase.SetValue(urlVar);
                removeUrlLink.Children().Add(removeUrlBase);
                TextValueNode2 removeUrlSeparator = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
                removeUrlSeparator.SetText(ResourceKeys.ajuf());
                removeUrlLink.Children().Add(removeUrlSeparator);
                NamedValueVariant removeUrlParams = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
                removeUrlParams.SetValue(paramVar);
                removeUrlLink.Children().Add(removeUrlParams);
                TextValueNode2 removeUrlKey = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
                removeUrlKey.SetText(binding.DisplayName);
                removeUrlLink.Children().Add(removeUrlKey);
                removeUrlNode.SetExpression(removeUrlLink);

                ReferenceElement tagCall = FlowModelRegister._CreateShape(ResourceKeys.aqif(), registry) as ReferenceElement;
                tagCall.Label2(ResourceKeys.aqjc());
                tagCall.ReferenceName2(registry.GetBaseLibrary());
                tagCall.Indent2(6);
                NamedValueVariant tagResult = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
                tagResult.SetValue(resultVar);
                tagCall.Children().Add(tagResult);
                NamedValueVariant tagRequest = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
                tagRequest.SetValue(requestVar);
                tagCall.Children().Add(tagRequest);
                NamedValueVariant tagFilter = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
                tagFilter.SetValue(filterVar);
                tagCall.Children().Add(tagFilter);
                TextValueNode2 tagKey = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
                tagKey.SetText(binding.DisplayName);
                tagCall.Children().Add(tagKey);
                ListNode tagText = FlowModelRegister._CreateShape(ResourceKeys.aqgw(), registry) as ListNode;
                tagText.SetCount(2);
                TextValueNode2 tagCaption = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
                tagCaption.SetText(binding.SourceColumn.Alias + ResourceKeys.aiyi());
                tagText.GetItems().Add(tagCaption);
                NamedValueVariant tagValue = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
                if (binding.kind == BindingKind.Joined || binding.kind == BindingKind.Lookup)
                {
                    // Registers the same name as the label variable above and uses it for Joined
                    // and Lookup bindings, while Plain bindings show the raw value.
                    string tagNameVar = registry.AddType(ResourceKeys.aqix(), ResourceKeys.aipx(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
                    tagValue.SetValue(tagNameVar);
                }
                else
                {
                    tagValue.SetValue(bindingVar);
                }
                tagText.GetItems().Add(tagValue);
                tagCall.Children().Add(tagText);
                NamedValueVariant tagUrl = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
                tagUrl.SetValue(removeUrlVar);
                tagCall.Children().Add(tagUrl);
                removeUrlNode.Child = tagCall;
                paramAssign.Child = removeUrlNode;
                paramCall.Child = paramAssign;
            }
        }

        private ReferenceElement CreateGroupCall(App.Export.TypeRegistry registry, string resultVar, string requestVar, string secondKeyVar, string firstKeyVar,
            string groupVar, string columnName, string columnAlias, string urlVar, string rowVar)
        {
            // A nine-argument group call; Indent2(9) matches the nine children added below.
            ReferenceElement groupCall = FlowModelRegister._CreateShape(ResourceKeys.aqif(), registry) as ReferenceElement;
            groupCall.Label2(ResourceKeys.aqjd());
            groupCall.ReferenceName2(registry.GetBaseLibrary());
            groupCall.Indent2(9);
            NamedValueVariant resultArg = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
            resultArg.SetValue(resultVar);
            groupCall.Children().Add(resultArg);
            NamedValueVariant requestArg = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
            requestArg.SetValue(requestVar);
            groupCall.Children().Add(requestArg);
            NamedValueVariant secondArg = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
            secondArg.SetValue(secondKeyVar);
            groupCall.Children().Add(secondArg);
            NamedValueVariant firstArg = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
            firstArg.SetValue(firstKeyVar);
            groupCall.Children().Add(firstArg);
            NamedValueVariant groupArg = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
            groupArg.SetValue(groupVar);
            groupCall.Children().Add(groupArg);
            TextValueNode2 columnArg = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
            columnArg.SetText(columnName);
            groupCall.Children().Add(columnArg);
            TextValueNode2 aliasArg = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
            aliasArg.SetText(columnAlias);
            groupCall.Children().Add(aliasArg);
            NamedValueVariant urlArg = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
            urlArg.SetValue(urlVar);
            groupCall.Children().Add(urlArg);
            NamedValueVariant rowArg = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
            rowArg.SetValue(rowVar);
            groupCall.Children().Add(rowArg);
            return groupCall;
        }

        /// <summary>
        /// Builds a conditional shape: when the prefix check on keyVar holds, keyVar is set to
        /// initText; its footer then copies keyVar into paramVar under fieldName.
        /// </summary>
        private TableNode CreateGroupLoop(App.Export.TypeRegistry registry, string keyVar, string paramVar, string initText, string fieldName)
        {
            TableNode groupLoop = FlowModelRegister._CreateShape(ResourceKeys.aqje(), registry) as TableNode;
            groupLoop.Count(0);
            groupLoop.IsEnabled(false);
            PrefixNode keyCheck = FlowModelRegister._CreateShape(ResourceKeys.aqiq(), registry) as PrefixNode;
            NamedValueVariant keyValue = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
            keyValue.SetValue(keyVar);
            keyCheck.SetOperand(keyValue);
            groupLoop.KeyNode(keyCheck);
            ChildWithValueNode keyInit = FlowModelRegister._CreateShape(ResourceKeys.aqgr(), registry) as ChildWithValueNode;
            keyInit.SetValue(keyVar);
            TextValueNode2 keyInitText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
            keyInitText.SetText(initText);
            keyInit.SetChild(keyInitText);
            groupLoop.ItemNode(keyInit);
            VarDeclarationNode keyAssign = FlowModelRegister._CreateShape(ResourceKeys.aqid(), registry) as VarDeclarationNode;
            keyAssign.SetLabel(paramVar);
            NamedValueVariant keyAssignValue = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
            keyAssignValue.SetValue(keyVar);
            keyAssign.SetRight(keyAssignValue);
            TextValueNode2 keyAssignField = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
            keyAssignField.SetText(fieldName);
            keyAssign.SetLeft(keyAssignField);
            groupLoop.FooterNode(keyAssign);
            return groupLoop;
        }

        /// <summary>
        /// Builds a shape keyed on sourceVar whose item reassigns targetVar to a base-library join
        /// of targetVar, a text shape with no text set, sourceVar and suffix.
        /// </summary>
        private TableNode CreateForEach(App.Export.TypeRegistry registry, string sourceVar, string targetVar, string suffix)
        {
            TableNode loop = FlowModelRegister._CreateShape(ResourceKeys.aqgo(), registry) as TableNode;
            loop.Count(0);
            loop.IsEnabled(false);
            MemberTypeSpec loopType = FlowModelRegister._CreateShape(ResourceKeys.aqip(), registry) as MemberTypeSpec;
            QuotedValueBlock loopSource = FlowModelRegister._CreateShape(ResourceKeys.aqjf(), registry) as QuotedValueBlock;
            NamedValueVariant sourceValue = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
            sourceValue.SetValue(sourceVar);
            loopSource.SetChild(sourceValue);
            loopType.MemberType = loopSource;
            loop.KeyNode(loopType);
            ChildWithValueNode targetAppend = FlowModelRegister._CreateShape(ResourceKeys.aqgr(), registry) as ChildWithValueNode;
            targetAppend.SetValue(targetVar);
            LinkElement joinLink = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), registry) as LinkElement;
            joinLink.Label2(ResourceKeys.aqjb());
            joinLink.LinkTarget2(registry.GetBaseLibrary());
            joinLink.Indent2(4);
            NamedValueVariant targetValue = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
            targetValue.SetValue(targetVar);
            joinLink.Children().Add(targetValue);
            TextValueNode2 separator = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
            joinLink.Children().Add(separator);
            NamedValueVariant sourceItem = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
            sourceItem.SetValue(sourceVar);
            joinLink.Children().Add(sourceItem);
            TextValueNode2 suffixText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
            suffixText.SetText(suffix);
            joinLink.Children().Add(suffixText);
            targetAppend.SetChild(joinLink);
            loop.ItemNode(targetAppend);
            return loop;
        }

        /// <summary>
        /// 生成详情页查询流程脚本
        /// </summary>
        internal string BuildDetailScript(SysGlobal curGlobal, string childPageName, SysFreePage page, SysFreeController controller, SysSetForm setform,
            SysSetTable table, ZmHash genData, bool isMainPage, bool checkSession)
        {
            // Builds the detail query flow: read the request, take an id from it, query the table
            // for the row whose first root column matches, and place the row in the result under
            // the detail page name. The table must have a first root column, since its name and
            // type are read directly.
            ItemCatalog catalog = new ItemCatalog();
            App.Export.TypeRegistry registry = ScriptHelper.CreateFlow(catalog);
            string resultVar = registry.AddType(ResourceKeys.ajay(), ResourceKeys.ajbc(), ResourceKeys.ahpr(), ResourceKeys.aqgb());
            registry.AddBaseImports();

            KeyedLookupNode startNode = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
            string requestVar = registry.AddType(ResourceKeys.aqjg(), ResourceKeys.aqge(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            startNode.SetReference(requestVar);
            LinkElement requestLink = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), registry) as LinkElement;
            requestLink.Label2(ResourceKeys.aqgg());
            requestLink.LinkTarget2(registry.GetBaseSupport());
            requestLink.Key2(ResourceKeys.ajcs());
            requestLink.Indent2(0);
            startNode.SetExpression(requestLink);
            LineEndWriter current = startNode;
            if (!isMainPage)
            {
                ReturnStatement2 returnNode = FlowModelRegister._CreateShape(ResourceKeys.aqgh(), registry) as ReturnStatement2;
                returnNode.ApplyDefaults(registry);
                returnNode.SetValue(ResourceKeys.ajay());
                startNode.Child = returnNode;
                current = returnNode;
            }
            if (checkSession)
            {
                AppendSessionCheck(registry, ref current);
            }

            // The id is read from the request under a constant key and wrapped in a block before
            // the query; current advances to that block.
            KeyedLookupNode idNode = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
            string idVar = registry.AddType(ResourceKeys.ajwg(), ResourceKeys.aipx(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            idNode.SetReference(idVar);
            LinkElement idLink = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), registry) as LinkElement;
            idLink.Label2(ResourceKeys.aqhh());
            idLink.LinkTarget2(requestVar);
            idLink.Key2(ResourceKeys.ajcs());
            idLink.Indent2(1);
            TextValueNode2 idText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
            idText.SetText(ResourceKeys.ajwg());
            idLink.Children().Add(idText);
            idNode.SetExpression(idLink);
            current.Child = idNode;
            current = idNode;
            current = AppendBlock(registry, current, idVar, ResourceKeys.aqjh());

            SelectQueryWriter query = FlowModelRegister._CreateShape(ResourceKeys.aqhv(), registry) as SelectQueryWriter;
            query.SetNote(table.PhysicalTableName);
            query.SetTitle(ResourceKeys.aqha());
            query.SetValue(ResourceKeys.ahpr());
            query.SetText(ResourceKeys.ahpr());
            query.SetFlags(0);
            query.SetOwner(ResourceKeys.ajvg());
            query.SetSource(ResourceKeys.ajbd());
            query.SetTarget(ResourceKeys.aihr());
            query.SetSubtitle(ResourceKeys.akmi());
            AddQueryFields(curGlobal, query, true, childPageName, page, controller, setform, table, genData);
            // The id condition is appended after AddQueryFields has added the selected columns.
            List<FieldDefinition> conditions = query.Fields;
            FieldDefinition idCondition = new FieldDefinition();
            idCondition.SetKind(ResourceKeys.ahvm());
            idCondition.SetOperator(ResourceKeys.ajup());
            idCondition.SetOperand(ResourceKeys.ajwg());
            idCondition.SetTable(table.PhysicalTableName);
            idCondition.SetColumn(table.GetFirstRootColumn().PhysicalColumnName);
            idCondition.Options = ColumnType.FromColumn(table.GetFirstRootColumn());
            conditions.Add(idCondition);
            TripleStringNode queryResult = FlowModelRegister._CreateShape(ResourceKeys.aqhw(), registry) as TripleStringNode;
            string queryVar = registry.AddType(childPageName, ResourceKeys.ajbc(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            queryResult.ThirdValue = queryVar;
            query.SetChild(queryResult);
            current.Child = query;

            // The result call sets two named arguments: the detail page name and the queried row.
            ReferenceElement finish = FlowModelRegister._CreateShape(ResourceKeys.aqif(), registry) as ReferenceElement;
            finish.Label2(ResourceKeys.ajbf());
            finish.ReferenceName2(resultVar);
            finish.Key2(ResourceKeys.ajcs());
            finish.Indent2(2);
            ChildExpressionNode nameArg = FlowModelRegister._CreateShape(ResourceKeys.aqji(), registry) as ChildExpressionNode;
            nameArg.SetLabel(ResourceKeys.aqjj());
            TextValueNode2 nameText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
            nameText.SetText(childPageName);
            nameArg.SetExpression(nameText);
            finish.Children().Add(nameArg);
            ChildExpressionNode valueArg = FlowModelRegister._CreateShape(ResourceKeys.aqji(), registry) as ChildExpressionNode;
            valueArg.SetLabel(ResourceKeys.aqjk());
            NamedValueVariant valueRef = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
            valueRef.SetValue(queryVar);
            valueArg.SetExpression(valueRef);
            finish.Children().Add(valueArg);
            query.Child = finish;
            if (!isMainPage)
            {
                ContainerStep returnStep = FlowModelRegister._CreateShape(ResourceKeys.aqii(), registry) as ContainerStep;
                returnStep.SetName(ResourceKeys.alrh());
                NamedValueNode returnValue = FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as NamedValueNode;
                returnValue.SetValue(resultVar);
                returnStep.SetBody(returnValue);
                finish.Child = returnStep;
            }
            catalog.Entries.Add(startNode);
            return ColumnFlowFactory.GenerateScriptForLanguage(catalog, curGlobal, DallaRen.LanguageType.ZmScript);
        }

        /// <summary>
        /// Attaches a block wrapping varName with the given suffix as parent's child and returns
        /// it, so callers continue the chain from the block rather than from parent.
        /// </summary>
        private LineEndWriter AppendBlock(App.Export.TypeRegistry registry, LineEndWriter parent, string varName, string suffix)
        {
            AndroidWriting.ScriptBlock block = FlowModelRegister._CreateShape(ResourceKeys.aqjl(), registry) as AndroidWriting.ScriptBlock;
            NamedValueVariant blockValue = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
            blockValue.SetValue(varName);
            block.SetChild(blockValue);
            block.SetSuffix(suffix);
            block.SetName(ResourceKeys.aqjm());
            parent.Child = block;
            return block;
        }

        /// <summary>
        /// Inserts a session lookup from the base library and a check on it after current, then
        /// advances the caller's current to the check through ref.
        /// </summary>
        private void AppendSessionCheck(App.Export.TypeRegistry registry, ref LineEndWriter current)
        {
            KeyedLookupNode sessionNode = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
            string sessionVar = registry.AddType(ResourceKeys.aqjn(), ResourceKeys.ajbc(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            sessionNode.SetReference(sessionVar);
            LinkElement sessionLink = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), registry) as LinkElement;
            sessionLink.Label2(ResourceKeys.aqjo());
            sessionLink.LinkTarget2(registry.GetBaseLibrary());
            sessionLink.Key2(ResourceKeys.ajcs());
            sessionLink.Indent2(0);
            sessionNode.SetExpression(sessionLink);
            current.Child = sessionNode;
            AndroidWriting.VariableDeclaration sessionCheck = FlowModelRegister._CreateShape(ResourceKeys.aqjp(), registry) as AndroidWriting.VariableDeclaration;
            NamedValueVariant sessionValue = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
            sessionValue.SetValue(sessionVar);
            sessionCheck.SetChild(sessionValue);
            sessionCheck.SetText(ResourceKeys.aqjq());
            sessionNode.Child = sessionCheck;
            current = sessionCheck;
        }

        /// <summary>
        /// 添加查询字段
        /// </summary>
        private void AddQueryFields(SysGlobal curGlobal, SelectQueryWriter query, bool isDetail, string pageName, SysFreePage page,
            SysFreeController controller, SysSetForm setform, SysSetTable table, ZmHash genData)
        {
            // Form fields with audio, file, image or video tag types mark their columns as media.
            List<string> mediaColumns = new List<string>();
            foreach (SysSetFormField field in setform.Fields)
            {
                if (field.IsColumn)
                {
                    if (field.TagType == TagType.ctraudio || field.TagType == TagType.ctrfile || field.TagType == TagType.ctrimage || field.TagType == TagType.ctrvideo)
                    {
                        mediaColumns.Add(field.ColumnSNO);
                    }
                }
            }
            // Each stored column becomes one selected field. Control type precedence: NameValues
            // with a pick list, then RefNameValues with a pick list, then media, else the default
            // type; a media column that is also a pick-list column is treated as a pick list.
            foreach (SysSetColumn column in table.ColumnList)
            {
                if (column.PropType != EntityPropType.Virtual && column.PropType != EntityPropType.VirtualObject && column.PropType != EntityPropType.Collection && column.PropType != EntityPropType.Inherit)
                {
                    ColumnType columnType = ColumnType.FromColumn(column);
                    string controlType = ResourceKeys.amhy();
                    string pickName = ResourceKeys.ahpr();
                    string mediaName = ResourceKeys.ahpr();
                    if (column.PropType == EntityPropType.NameValues && column.PickList != null)
                    {
                        controlType = ResourceKeys.amic();
                        pickName = column.PickList.Name;
                    }
                    else if (column.PropType == EntityPropType.RefNameValues && column.PickList != null)
                    {
                        controlType = ResourceKeys.amid();
                        pickName = column.PickList.Name;
                    }
                    else if (mediaColumns.Contains(column.SerialNo))
                    {
                        controlType = ResourceKeys.amhz();
                        mediaName = column.PhysicalColumnName;
                    }
                    List<FieldConfig> fields = query.Rules;
                    FieldConfig fieldConfig = new FieldConfig();
                    fieldConfig.ControlType = controlType;
                    fieldConfig.Role = ResourceKeys.akjy();
                    // Caption holds the physical name only for media columns, and Query the pick
                    // list name only for pick-list columns.
                    fieldConfig.Caption = mediaName;
                    fieldConfig.Index = 0;
                    fieldConfig.Alias = table.PhysicalTableName;
                    fieldConfig.Name = column.PhysicalColumnName;
                    fieldConfig.Source = ResourceKeys.ajup();
                    fieldConfig.Prefix = ResourceKeys.ahpr();
                    fieldConfig.extra = columnType;
                    fieldConfig.IsRequired = true;
                    fieldConfig.Query = pickName;
                    fieldConfig.Wrapper = ResourceKeys.ahpr();
                    fieldConfig.Separator = ResourceKeys.ahpr();
                    fieldConfig.Lead = ResourceKeys.ahpr();
                    fieldConfig.Tail = ResourceKeys.ahpr();
                    fields.Add(fieldConfig);
                }
            }
        }

        #endregion

        /// <summary>
        /// Every design node's Order comes from here; it is also passed as a delegate to
        /// LoadGenData so the nodes it creates draw from the same source.
        /// </summary>
        internal int GetCacheLimit()
        {
            return AppEnvironment.NextMaxId();
        }

        /// <summary>
        /// 过滤字段绑定信息
        /// </summary>
        public class ColumnBinding
        {
            /// <summary>
            /// Filter binding built by BuildListPage and consumed by AddFilterControls and
            /// BuildBindingFlow; kind selects Joined (table pick list), Lookup (NameValues pick
            /// list) or Plain (text keyword).
            /// </summary>
            public BindingKind kind;

            public SysSetColumn SourceColumn { get; set; }

            public string SourceName { get; set; }

            public SysSetTable SourceTable { get; set; }

            public string TargetName { get; set; }

            public string FieldName { get; set; }

            public string ValueName { get; set; }

            /// <summary>
            /// Set by BuildBindingFlow to the options variable so the later match lookup can
            /// reference it.
            /// </summary>
            public string AliasName { get; internal set; }

            /// <summary>
            /// Request key and variable name for the binding's value.
            /// </summary>
            public string DisplayName { get; set; }

            /// <summary>
            /// Key and label columns of the source table, set only for Joined bindings.
            /// </summary>
            public SysSetColumn KeyColumn { get; internal set; }

            public SysSetColumn ValueColumn { get; internal set; }

            /// <summary>
            /// Joined: source table lower-camel name + suffix; otherwise SourceName + suffix. Plain
            /// bindings have a null SourceName, and null concatenated with text in C# is just the
            /// text, so their ColumnPath is the suffix alone.
            /// </summary>
            public string ColumnPath
            {
                get
                {
                    if (kind == BindingKind.Joined)
                    {
                        return SourceTable.LowerCamelName + ResourceKeys.ajaz();
                    }
                    return SourceName + ResourceKeys.ajaz();
                }
            }

            /// <summary>
            /// Column alias for Joined and Lookup bindings, a constant label for Plain; used as the
            /// start of the value block's suffix.
            /// </summary>
            public string Scope { get; set; }
        }

        /// <summary>
        /// Plain comes from a text column, Joined from a RefNameValues column with a table pick
        /// list, Lookup from a NameValues column.
        /// </summary>
        public enum BindingKind
        {
            Plain = 0,
            Joined = 1,
            Lookup = 2,
        }
    }
}
