/*
 * Manages pick-list records on top of the generic BasicCoreBase service and its PickListDal. It
 * handles single and batch saves, and removals that also delete dependent const items and
 * conditions. Two checks run over whole tables. One matches loaded rows against the known
 * pick-list serial numbers. The other builds a parent-to-child graph with AddRelation, searches it
 * with the depth-limited FindCycle and turns the first cycle found into text with
 * DescribeReference. CollectDependencies loads packages first, then gathers everything that refers
 * to one pick list into a ZmReturnMsg and a summary message. CollectPackagedPickListNames runs it
 * for each pick list that has a package number.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using QuanoTec.Util.Com;
using com.jalvanix.ixritec.appcom.common.framework;

namespace Services
{
    /// <summary>
    /// 选项服务
    /// </summary>
    class PickListService: BasicCoreBase<SysPickList, PickListService, DataAccess2.PickListDal>
    {
        /// <summary>
        /// Passes straight through to the base Add with true as its third argument and returns its
        /// result; any error text is appended to i.
        /// </summary>
        internal override bool AddRecord(string c, SysPickList e, ref StringBuilder i)
        {
            if (this.Add(c, e, true, ref i))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Routes every removal made through the base API into RemovePickList, so callers of
        /// RemoveRecord also get the cascaded deletes.
        /// </summary>
        internal override bool RemoveRecord(string c, SysPickList e, ref StringBuilder i)
        {
            return this.RemovePickList(c, e, ref i);
        }

        internal bool RemovePickList(string c, SysPickList e, ref StringBuilder i)
        {
            // The cascaded deletes run only after the base removal succeeds; if it fails, nothing
            // else is touched and false is returned.
            if (base.RemoveRecord(c, e, ref i))
            {
                if (e.PickListType == PickListType.Static)
                {
                    // Const items are deleted only for static lists, matched by ItemName equal to
                    // the pick list's SerialNo.
                    PickListConstService.DALInstance.DeleteByName(new SysPickListConst() { ItemName = e.SerialNo }, ref i);
                }
                // Conditions are deleted for every pick-list type, matched by Code equal to the
                // SerialNo.
                ConditionService.DALInstance.DeleteCondition(new SysSetCondition() { Code = e.SerialNo }, ref i);
                // The results of the two cascaded deletes are not checked, so true is returned
                // once the base removal succeeded; any text those deletes add stays in i.
                return true;
            }
            return false;
        }

        internal override bool UpdateRecord(string c, SysPickList e, ref StringBuilder i)
        {
            // The && chain stops at the first failing check, so SerialNo and Name are only checked
            // after the null check passes, and each failure adds its own resource message to i.
            if (InputValidator.RequireNotNull(c, e, Core2.ResourceKeys.aqlf(), ref i) && InputValidator.RequireNonEmpty(c, e.SerialNo, Core2.ResourceKeys.aqle(), ref i) && InputValidator.RequireValue(c, e.Name, Core2.ResourceKeys.aqlg(), ref i))
            {
                SysPickList outE = null;
                // outE receives the entity returned by Update; only the bool result is used here.
                if (this.Update(c, e, out outE, true, ref i))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Saves a batch by each item's change type. A null or empty list returns true. The first
        /// failing item returns false at once, and items already processed stay saved by this
        /// method.
        /// </summary>
        internal bool AddRecord(string c, List<SysPickList> e, ref StringBuilder i)
        {
            if (e != null && e.Count > 0)
            {
                foreach (SysPickList el in e)
                {
                    if (el.GetChangeType() == DataChangeType.create)
                    {
                        if (string.IsNullOrEmpty(el.SerialNo))
                        {
                            // A create item with a null or empty SerialNo gets SNO.NEW before
                            // being added.
                            el.SerialNo = SNO.NEW;
                        }
                        // Resolves to the single-entity AddRecord override, which calls the base
                        // Add.
                        if (!this.AddRecord(c, el, ref i))
                        {
                            return false;
                        }
                        if (el.PickListType == PickListType.Static)
                        {
                            // Child const items are saved only after the parent add succeeded. The
                            // bool from SaveChildren is not checked.
                            PickListConstService.Instance.SaveChildren(c, el, el.constItems, ref i);
                        }
                    }
                    else if (el.GetChangeType() == DataChangeType.modify)
                    {
                        // Uses UpdateRecord, so the null, SerialNo and Name checks apply to batch
                        // updates too.
                        if (!this.UpdateRecord(c, el, ref i))
                        {
                            return false;
                        }
                        if (el.PickListType == PickListType.Static)
                        {
                            PickListConstService.Instance.SaveChildren(c, el, el.constItems, ref i);
                        }
                    }
                    else if (el.GetChangeType() == DataChangeType.delete)
                    {
                        // Goes through RemovePickList, so batch deletes also cascade to const
                        // items and conditions. Items with any other change type are skipped.
                        if (!this.RemoveRecord(c, el, ref i))
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        internal System.Data.DataTable GetCreateTable()
        {
            // Each of these four getters only forwards to one DAL load method. Their names do not
            // match the DAL method names, so check which load a caller really needs.
            return PickListService.DALInstance.LoadSummary();
        }

        internal System.Data.DataTable GetDeleteTable()
        {
            return PickListService.DALInstance.LoadUnfiltered();
        }

        internal System.Data.DataTable GetUpdateTable()
        {
            return PickListService.DALInstance.LoadAll();
        }

        internal System.Data.DataTable GetOrphanTable()
        {
            // Used by ValidateImportedPickLists as the set of rows to check against the stored
            // pick lists.
            return PickListService.DALInstance.LoadAllForDatabase();
        }

        internal ZmReturnMsg ValidateImportedPickLists()
        {
            // Starts as an OK message and is returned unchanged when every row matches.
            ZmReturnMsg zr = ZmReturnMsg.OkMsg();
            StringBuilder i = new StringBuilder();
            System.Data.DataTable dt = this.GetOrphanTable();
            
            System.Collections.Generic.List<SysPickList> pickLists = new System.Collections.Generic.List<SysPickList>();
            // Only the out list is used; the bool returned by SelectList is ignored. The serial
            // numbers it holds are the reference set for the row check below.
            PickListService.DALInstance.SelectList(out pickLists, ref i);
            System.Collections.Generic.List<string> csnos = new System.Collections.Generic.List<string>();
            foreach (SysPickList dl in pickLists)
            {
                csnos.Add(dl.SerialNo);
            }
            System.Collections.Generic.List<string> ehints = new System.Collections.Generic.List<string>();
            // Example: if the stored pick lists have serial numbers A and B and the table rows
            // carry A and C in column aqlh, only the C row produces a hint.
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                string csno = DbUtil.GetRowStringValue(dr, Core2.ResourceKeys.aqlh());
                if (!csnos.Contains(csno))
                {
                    string name = DbUtil.GetRowStringValue(dr, Core2.ResourceKeys.ajsv());
                    string alias = DbUtil.GetRowStringValue(dr, Core2.ResourceKeys.apls());
                    string tableName = DbUtil.GetRowStringValue(dr, Core2.ResourceKeys.aqli());
                    string tableAlias = DbUtil.GetRowStringValue(dr, Core2.ResourceKeys.aqlj());
                    string pno = DbUtil.GetRowStringValue(dr, Core2.ResourceKeys.aqlk());

                    // Each hint joins the row's pno, name and alias, then its table name and table
                    // alias, using resource-key separators.
                    ehints.Add(Core2.ResourceKeys.aiym() + pno + Core2.ResourceKeys.aiym() + name + Core2.ResourceKeys.aiym() + alias + Core2.ResourceKeys.ahwf() + tableName + Core2.ResourceKeys.aiym() + tableAlias);
                }
            }
            if(ehints.Count > 0)
            {
                // All hints go into one error message, joined by the aixa separator after the aqll
                // prefix.
                return ZmReturnMsg.ErrorMsg(Core2.ResourceKeys.aqll() + string.Join(Core2.ResourceKeys.aixa(), ehints));
            }
            return zr;
        }

        internal ZmReturnMsg ValidateCircularReferences()
        {
            ZmReturnMsg zr = ZmReturnMsg.OkMsg();
            // The same table feeds both the graph and DescribeReference, so every edge FindCycle
            // returns has a matching row to describe.
            System.Data.DataTable dt = this.GetUpdateTable();
            Dictionary<string, List<string>> rels = new Dictionary<string, List<string>>();
            foreach(System.Data.DataRow dr in dt.Rows)
            {
                string psno = DbUtil.GetRowStringValue(dr, Core2.ResourceKeys.aqlh());
                string csno = DbUtil.GetRowStringValue(dr, Core2.ResourceKeys.aqlm());
                // Each row adds one edge from psno (column aqlh) to csno (column aqlm);
                // AddRelation drops repeated edges.
                this.AddRelation(rels, psno, csno);
            }
            foreach(string key in rels.Keys)
            {
                List<string> ds = new List<string>();
                List<string> dsr = new List<string>();
                // Each key is searched as both the start and the target, with a fresh visited
                // list. The first key that yields a cycle ends the method, so at most one cycle is
                // reported.
                List<string> circleItems = this.FindCycle(rels, key, key,ds, dsr, 0);
                if (circleItems.Count > 0)
                {
                    List<string> hints = new List<string>();
                    string active = key;
                    // FindCycle returns the path reversed, ending with the first step. For A→B→C→A
                    // it returns [A, C, B]. Popping from the end gives the edges A→B, then B→C,
                    // then C→A, in order.
                    while (circleItems.Count > 0)
                    {
                        string beHavedSNO = circleItems[circleItems.Count - 1];
                        circleItems.RemoveAt(circleItems.Count - 1);
                        string hint = this.DescribeReference(dt, active, beHavedSNO);
                        hints.Add(hint);
                        active = beHavedSNO;
                    }
                    // Edge descriptions are joined with the ahwf separator after the aqln prefix.
                    return ZmReturnMsg.ErrorMsg(Core2.ResourceKeys.aqln() + string.Join(Core2.ResourceKeys.ahwf(), hints.ToArray()));
                }
            }
            return zr;
        }

        /// <summary>
        /// Returns the text for the first row whose psno equals active and whose csno equals
        /// beHaved. It combines the two names, table names and field names with resource-key
        /// separators.
        /// </summary>
        private string DescribeReference(System.Data.DataTable dt,string active, string beHaved)
        {
            foreach(System.Data.DataRow dr in dt.Rows)
            {
                string psno = DbUtil.GetRowStringValue(dr, Core2.ResourceKeys.aqlh());
                string csno = DbUtil.GetRowStringValue(dr, Core2.ResourceKeys.aqlm());
                if(active == psno && csno == beHaved)
                {
                    string pname = DbUtil.GetRowStringValue(dr, Core2.ResourceKeys.aqlo());
                    string cname = DbUtil.GetRowStringValue(dr, Core2.ResourceKeys.aqlp());
                    string ptableName = DbUtil.GetRowStringValue(dr, Core2.ResourceKeys.aqlq());
                    string ctableName = DbUtil.GetRowStringValue(dr, Core2.ResourceKeys.aqlr());
                    string pcfiledName = DbUtil.GetRowStringValue(dr, Core2.ResourceKeys.aqls());
                    string ccfiledName = DbUtil.GetRowStringValue(dr, Core2.ResourceKeys.aqlt());
                    return Core2.ResourceKeys.aqlu() + cname + Core2.ResourceKeys.ahve() + pname + Core2.ResourceKeys.aqlv() + ctableName + Core2.ResourceKeys.ahve() + ptableName + Core2.ResourceKeys.aqlw() + ccfiledName +Core2.ResourceKeys.ahve() +  pcfiledName;
                }
            }
            // Reached only if no row matches the edge. Callers pass edges taken from this same
            // table, so this is not expected there.
            throw new Exception(Core2.ResourceKeys.aqlx());
        }

        /// <summary>
        /// Depth-first search from psno for a path back to active. On success it returns the nodes
        /// from the end of the path back to the first child; when nothing is found it returns an
        /// empty list.
        /// </summary>
        private List<string> FindCycle(Dictionary<string, List<string>> dict,string active, string psno, List<string> rec,List<string> beBehavs, int deep)
        {
            List<string> rels = new List<string>();
            // Search stops below depth 10. The closing edge is checked at most at depth 10, so
            // cycles of up to 11 edges are found and longer ones return empty.
            if(deep> 10)
            {
                return rels;
            }
            // A node with no outgoing edges ends this branch with an empty list.
            if (!dict.ContainsKey(psno))
            {
                return rels;
            }
            foreach(string csno in dict[psno])
            {
                if (csno == active)
                {
                    // A direct self-reference (active pointing to itself at depth 0) is skipped
                    // and never reported as a cycle.
                    if(deep == 0)
                    {
                        continue;
                    }
                    // The list starts with active itself; each returning level then appends its
                    // own child.
                    rels.Add(csno);
                    return rels;
                }
                // rec is shared across the whole search for one start key. A node reached once is
                // never expanded again, even through a different path.
                if (!rec.Contains(csno))
                {
                    rec.Add(csno);
                    List<string> childBeBehavs = new List<string>();
                    childBeBehavs.AddRange(beBehavs);
                    childBeBehavs.Add(csno);
                    List<string> items = this.FindCycle(dict, active, csno, rec, childBeBehavs, deep + 1);
                    if (items.Count > 0)
                    {
                        // Appending on the way back up is what makes the returned order reversed.
                        items.Add(csno);
                        return items;
                    }
                }
            }
            return rels;
        }

        /// <summary>
        /// Keeps one child list per parent. A child already in the list is ignored, and a new
        /// parent starts a list with its first child.
        /// </summary>
        private void AddRelation(Dictionary<string, List<string>> dict, string psno, string csno)
        {
            if(dict.ContainsKey(psno))
            {
                List<string> csnos = dict[psno];
                if (!csnos.Contains(csno))
                {
                    csnos.Add(csno);
                    return;
                }
            }
            else
            {
                List<string> csnos = new List<string>();
                csnos.Add(csno);
                dict.Add(psno, csnos);
            }
        }

        /// <summary>
        /// Collects what refers to dl: name-value columns and their tables, forms, pick lists,
        /// reports, free pages and menus. Each group goes into zr as a ZmHashList under its own
        /// resource key. A readable summary builds up in msg, and the serial numbers found feed the
        /// later lookups.
        /// </summary>
        internal ZmReturnMsg CollectDependencies(string c, SysPickList dl, StringBuilder i)
        {
            ZmReturnMsg zr = ZmReturnMsg.OkMsg();
            List<SysAppPackage> packages = null;
            
            // Packages are loaded first because every table, form, report, page and menu entry
            // below gets a package display name built from packages. If the load fails, no lookup runs.
            if(!SysAppPackageService.Instance.AddRecord(c, out packages, ref i))
            {
                // The error result carries no dependency lists, only the aqly message.
                return ZmReturnMsg.ErrorMsg(Core2.ResourceKeys.aqly());
            }
            // msg gains a section heading and entries only when a group has results, and it
            // decides the final OtherData value.
            string msg = Core2.ResourceKeys.ahpr();
            List<SysSetDependency> rels = null;
            Dictionary<string, object> criteriaSetDependency = new Dictionary<string, object>();
            criteriaSetDependency.Add(Core2.ResourceKeys.aqlz(), dl.SerialNo);
            criteriaSetDependency.Add(Core2.ResourceKeys.aqma(), 0);
            // Dependency rows are matched on aqlz equal to the serial number and aqma equal to 0.
            // They are then split by function type into form, report and free-page codes, and
            // other types are ignored.
            DependencyService.Instance.LoadListByRawFields(c, criteriaSetDependency, out rels, ref i);
            List<string> forms = new List<string>();
            List<string> reports = new List<string>();
            List<string> freePages = new List<string>();
            foreach (SysSetDependency item in rels)
            {
                if (item.FunctionType == BillFunctionType.form)
                {
                    forms.Add(item.Code);
                }
                else if (item.FunctionType == BillFunctionType.report)
                {
                    reports.Add(item.Code);
                }
                else if (item.FunctionType == BillFunctionType.freePage)
                {
                    freePages.Add(item.Code);
                }
            }

            
            List<string> tableSNOsNv = new List<string>();
            List<SysSetColumn> fsNv = null;
            // Columns whose aqlm field equals the serial number are loaded. Only NameValues and
            // RefNameValues columns count. Each one is added to the flat list and to nvDic,
            // grouped by its TableSNO, and its table number is recorded once.
            ColumnService.Instance.LoadListByRawField(c, Core2.ResourceKeys.aqlm(), dl.SerialNo, out fsNv, ref i);
            ZmHashList nameValueHl = new ZmHashList();
            Dictionary<string, ZmHashList> nvDic = new Dictionary<string, ZmHashList>();
            if (fsNv != null && fsNv.Count > 0)
            {
                foreach (SysSetColumn fsn in fsNv)
                {
                    if(fsn.PropType == EntityPropType.NameValues || fsn.PropType == EntityPropType.RefNameValues)
                    {
                        if (!tableSNOsNv.Contains(fsn.TableSNO))
                        {
                            tableSNOsNv.Add(fsn.TableSNO);
                        }
                        ZmHash nv = new ZmHash();
                        nv.Add(Core2.ResourceKeys.akhd(), fsn.SerialNo);
                        nv.Add(Core2.ResourceKeys.ajsv(), fsn.Name);
                        nv.Add(Core2.ResourceKeys.apls(), fsn.Alias);

                        nameValueHl.Add(nv);
                        if (nvDic.ContainsKey(fsn.TableSNO))
                        {
                            nvDic[fsn.TableSNO].Add(nv);
                        }
                        else
                        {
                            ZmHashList hl = new ZmHashList();
                            hl.Add(nv);
                            nvDic.Add(fsn.TableSNO, hl);
                        }
                    }
                }
            }
            // Added even when empty, so this key is always present in the result.
            zr.Add(Core2.ResourceKeys.akes(), nameValueHl);

            ZmHashList tableHl = new ZmHashList();
            if (tableSNOsNv.Count > 0)
            {
                List<SysSetTable> tables = null;
                // The query text wraps the distinct table serial numbers, joined by ahty, in the
                // aqmb and aqmc fragments.
                string sqlTable = Core2.ResourceKeys.aqmb() + string.Join(Core2.ResourceKeys.ahty(), tableSNOsNv) + Core2.ResourceKeys.aqmc();
                SetTableService.Instance.FetchRecord(c, sqlTable, out tables, ref i);
                if (tables != null && tables.Count > 0)
                {
                    msg += Core2.ResourceKeys.aqmd();
                    foreach (SysSetTable table in tables)
                    {
                        msg += Core2.ResourceKeys.aiym() + table.Name + Core2.ResourceKeys.aiym() + table.Alias;
                        ZmHash oneTableHash = new ZmHash();
                        oneTableHash.Add(Core2.ResourceKeys.akhd(), table.SerialNo);
                        oneTableHash.Add(Core2.ResourceKeys.ajsv(), table.Name);
                        oneTableHash.Add(Core2.ResourceKeys.apls(), table.Alias);
                        oneTableHash.Add(Core2.ResourceKeys.aqme(), table.PackageNo);
                        string oneTablePackageAlias = SysAppPackage.BuildDisplayName(packages, table.PackageNo);
                        oneTableHash.Add(Core2.ResourceKeys.aqmf(), oneTablePackageAlias);

                        tableHl.Add(oneTableHash);
                        // A table whose columns were grouped in nvDic gets that column list
                        // attached, and their name and alias pairs are appended to msg.
                        if (nvDic.ContainsKey(table.SerialNo))
                        {
                            ZmHashList nvList = nvDic[table.SerialNo];
                            oneTableHash.Add(Core2.ResourceKeys.akes(), nvList);
                            List<string> names = new List<string>();
                            foreach(ZmHash nzr in nvList)
                            {
                                names.Add(nzr.GetStringValue(Core2.ResourceKeys.ajsv()) + Core2.ResourceKeys.aiym() + nzr.GetStringValue(Core2.ResourceKeys.apls()));
                            }
                            msg += Core2.ResourceKeys.aqmg() + string.Join(Core2.ResourceKeys.aixa(), names.ToArray());
                        }
                    }
                }
            }
            zr.Add(Core2.ResourceKeys.aqmh(), tableHl);

            ZmHashList formHl = new ZmHashList();
            List<string> relBills = new List<string>();
            // Forms are looked up when name-value tables or form dependencies exist. The two
            // criteria are joined with aqmj, so one query covers both sources.
            if (tableSNOsNv.Count > 0 || forms.Count > 0)
            {
                List<string> criteriaForms = new List<string>();
                if (tableSNOsNv.Count > 0)
                {
                    criteriaForms.Add(Core2.ResourceKeys.aqmi() + string.Join(Core2.ResourceKeys.ahty(), tableSNOsNv) + Core2.ResourceKeys.aqmc());
                }
                if (forms.Count > 0)
                {
                    criteriaForms.Add(Core2.ResourceKeys.aqmb() + string.Join(Core2.ResourceKeys.ahty(), forms) + Core2.ResourceKeys.aqmc());
                }
                List<SysSetForm> formResult = null;
                string sqlFormStr = Core2.ResourceKeys.aiym() + string.Join(Core2.ResourceKeys.aqmj(), criteriaForms.ToArray()) + Core2.ResourceKeys.aiym();
                SetFormService.Instance.FetchRecord(c, sqlFormStr, out formResult, ref i);
                if (formResult != null && formResult.Count > 0)
                {
                    msg += Core2.ResourceKeys.aqmk();
                    foreach (SysSetForm form in formResult)
                    {
                        msg += Core2.ResourceKeys.aiym() + form.Name + Core2.ResourceKeys.aiym() + form.Alias;
                        ZmHash oneFormHash = new ZmHash();
                        oneFormHash.Add(Core2.ResourceKeys.akhd(), form.SerialNo);
                        // Form serial numbers go into relBills, which later selects menu entries.
                        relBills.Add(form.SerialNo);
                        oneFormHash.Add(Core2.ResourceKeys.ajsv(), form.Name);
                        oneFormHash.Add(Core2.ResourceKeys.apls(), form.Alias);
                        oneFormHash.Add(Core2.ResourceKeys.aqme(), form.PackageNo);
                        string formPackageAlias = SysAppPackage.BuildDisplayName(packages, form.PackageNo);
                        oneFormHash.Add(Core2.ResourceKeys.aqmf(), formPackageAlias);
                        formHl.Add(oneFormHash);
                    }
                }
                // Unlike the tables and pick-list keys, this key is set only when the form lookup
                // ran.
                zr.Add(Core2.ResourceKeys.aqml(), formHl);
            }

            List<SysPickList> result = null;
            // Pick lists whose aqmm field equals the serial number are listed as dependants of dl.
            PickListService.Instance.LoadListByRawField(c, Core2.ResourceKeys.aqmm(), dl.SerialNo, out result, ref i);
            ZmHashList pickListHl = new ZmHashList();
            if (result != null && result.Count > 0)
            {
                msg += Core2.ResourceKeys.aqmn();
                foreach (SysPickList r in result)
                {
                    msg += Core2.ResourceKeys.aiym() + r.Name + Core2.ResourceKeys.aiym() + r.Alias;
                    ZmHash oneFormHash = new ZmHash();
                    oneFormHash.Add(Core2.ResourceKeys.akhd(), r.SerialNo);
                    oneFormHash.Add(Core2.ResourceKeys.ajsv(), r.Name);
                    oneFormHash.Add(Core2.ResourceKeys.apls(), r.Alias);
                    oneFormHash.Add(Core2.ResourceKeys.aqme(), r.PackageNo);
                    string packageAlias = SysAppPackage.BuildDisplayName(packages, r.PackageNo);
                    oneFormHash.Add(Core2.ResourceKeys.aqmf(), packageAlias);
                    pickListHl.Add(oneFormHash);
                }
            }
            zr.Add(Core2.ResourceKeys.aqmo(), pickListHl);

            ZmHashList repHl = new ZmHashList();

            List<SysReportField> fs = null;
            List<string> relReports = new List<string>();
            Dictionary<string, object> fieldFilter = new Dictionary<string, object>();
            fieldFilter.Add(Core2.ResourceKeys.aqlh(), dl.SerialNo);
            fieldFilter.Add(Core2.ResourceKeys.aqmp(), 1);
            // Report fields are matched on aqlh equal to the serial number and aqmp equal to 1.
            // Their CodeText values are kept once each, then the report codes from the dependency
            // rows are appended.
            ReportFieldService.Instance.LoadListByRawFields(c, fieldFilter, out fs, ref i);
            foreach (SysReportField f in fs)
            {
                if (!relReports.Contains(f.CodeText))
                {
                    relReports.Add(f.CodeText);
                }
            }
            relReports.AddRange(reports);
            if (relReports.Count > 0)
            {
                List<string> criteriaForms = new List<string>();
                criteriaForms.Add(Core2.ResourceKeys.aqmb() + string.Join(Core2.ResourceKeys.ahty(), relReports) + Core2.ResourceKeys.aqmc());
                List<SysReportMain> reportResult = null;
                string sqlFormStr = Core2.ResourceKeys.aiym() + string.Join(Core2.ResourceKeys.aqmj(), criteriaForms.ToArray()) + Core2.ResourceKeys.aiym();
                ((BasicCoreBase<SysReportMain, SysReportService, DataAccess2.SysReportMainDal>)SysReportService.Instance).FetchRecord(c, sqlFormStr, out reportResult, ref i);
                if (reportResult != null && reportResult.Count > 0)
                {
                    msg += Core2.ResourceKeys.aqmq();
                    foreach (SysReportMain rep in reportResult)
                    {
                        msg += Core2.ResourceKeys.aiym() + rep.Name + Core2.ResourceKeys.aiym() + rep.Alias;
                        ZmHash oneRepHash = new ZmHash();
                        oneRepHash.Add(Core2.ResourceKeys.akhd(), rep.SerialNo);
                        // Report serial numbers also go into relBills for the menu lookup.
                        relBills.Add(rep.SerialNo);
                        oneRepHash.Add(Core2.ResourceKeys.ajsv(), rep.Name);
                        oneRepHash.Add(Core2.ResourceKeys.apls(), rep.Alias);
                        oneRepHash.Add(Core2.ResourceKeys.aqme(), rep.PackageNo);
                        string formPackageAlias = SysAppPackage.BuildDisplayName(packages, rep.PackageNo);
                        oneRepHash.Add(Core2.ResourceKeys.aqmf(), formPackageAlias);
                        repHl.Add(oneRepHash);
                    }
                }
                zr.Add(Core2.ResourceKeys.aqmr(), repHl);
            }

            ZmHashList freePageHl = new ZmHashList();

            // Free pages are looked up only from the dependency rows collected above.
            if (freePages.Count > 0)
            {
                List<string> criteriaForms = new List<string>();
                criteriaForms.Add(Core2.ResourceKeys.aqmb() + string.Join(Core2.ResourceKeys.ahty(), freePages) + Core2.ResourceKeys.aqmc());
                List<SysFreePage> formResult = null;
                string sqlFormStr = Core2.ResourceKeys.aiym() + string.Join(Core2.ResourceKeys.aqmj(), criteriaForms.ToArray()) + Core2.ResourceKeys.aiym();
                ((BasicCoreBase<SysFreePage, FreePageService, DataAccess2.SysFreePageDAL>)FreePageService.Instance).FetchRecord(c, sqlFormStr, out formResult, ref i);
                if (formResult != null && formResult.Count > 0)
                {
                    msg += Core2.ResourceKeys.aqms();
                    foreach (SysFreePage form in formResult)
                    {
                        msg += Core2.ResourceKeys.aiym() + form.Name + Core2.ResourceKeys.aiym() + form.Alias;
                        ZmHash oneFormHash = new ZmHash();
                        oneFormHash.Add(Core2.ResourceKeys.akhd(), form.SerialNo);
                        relBills.Add(form.SerialNo);
                        oneFormHash.Add(Core2.ResourceKeys.ajsv(), form.Name);
                        oneFormHash.Add(Core2.ResourceKeys.apls(), form.Alias);
                        oneFormHash.Add(Core2.ResourceKeys.aqme(), form.PackageNo);
                        string formPackageAlias = SysAppPackage.BuildDisplayName(packages, form.PackageNo);
                        oneFormHash.Add(Core2.ResourceKeys.aqmf(), formPackageAlias);
                        freePageHl.Add(oneFormHash);
                    }
                }
                zr.Add(Core2.ResourceKeys.aqmt(), freePageHl);
            }
            ZmHashList menuHl = new ZmHashList();
            // Menus are selected by one query over the found form, report and free-page serial
            // numbers plus the report and free-page codes used as inputs. If none exist, the menu
            // key is still added with an empty list.
            if (relBills.Count > 0 || relReports.Count > 0 || freePages.Count > 0)
            {
                List<string> criteriaForms = new List<string>();
                criteriaForms.AddRange(relBills);
                criteriaForms.AddRange(relReports);
                criteriaForms.AddRange(freePages);
                List<SysMenu> formResult = null;
                string sqlFormStr = Core2.ResourceKeys.aqmu() + string.Join(Core2.ResourceKeys.ahty(), criteriaForms) + Core2.ResourceKeys.aqmc();
                ((BasicCoreBase<SysMenu, MenuService, DataAccess2.SysMenuDal>)MenuService.Instance).FetchRecord(c, sqlFormStr, out formResult, ref i);
                if (formResult != null && formResult.Count > 0)
                {
                    msg += Core2.ResourceKeys.aqmv();
                    foreach (SysMenu form in formResult)
                    {
                        msg += Core2.ResourceKeys.aiym() + form.Name;
                        ZmHash oneFormHash = new ZmHash();
                        oneFormHash.Add(Core2.ResourceKeys.akhd(), form.SerialNo);
                        oneFormHash.Add(Core2.ResourceKeys.ajsv(), form.Name);
                        // Menus have no Alias here, so Remark fills the alias slot.
                        oneFormHash.Add(Core2.ResourceKeys.apls(), form.Remark);
                        oneFormHash.Add(Core2.ResourceKeys.aqme(), form.PackageNo);
                        string formPackageAlias = SysAppPackage.BuildDisplayName(packages, form.PackageNo);
                        oneFormHash.Add(Core2.ResourceKeys.aqmf(), formPackageAlias);
                        menuHl.Add(oneFormHash);
                    }
                }
            }
            zr.Add(Core2.ResourceKeys.aqmw(), menuHl);

            
            // msg only grows when some group has results, so it can be empty only if the starting
            // ahpr text is empty and nothing was found. In that case OtherData gets the aqmx
            // marker and a fixed message; otherwise it gets aqmz and the built summary.
            if (string.IsNullOrEmpty(msg))
            {
                zr.OtherData = Core2.ResourceKeys.aqmx();
                zr.MsgContent = Core2.ResourceKeys.aqmy();
            }
            else
            {
                zr.OtherData = Core2.ResourceKeys.aqmz();
                zr.MsgContent = msg;
            }
            return zr;
        }

        /// <summary>
        /// Uses the current culture tag in place of a caller's. Every pick list with a package
        /// number is checked, and its name is appended to i when CollectDependencies returns the
        /// aqmx marker.
        /// </summary>
        internal static void CollectPackagedPickListNames()
        {
            StringBuilder i = new StringBuilder();
            string culture = AppEnvironment.CultureTag;
            List<SysPickList> pickLists = null;
            // Only the out overload's list is used; the loop runs only when the load returns true.
            if (PickListService.Instance.AddRecord(culture, out pickLists, ref i))
            {
                foreach (var opl in pickLists)
                {
                    if (!string.IsNullOrEmpty(opl.PackageNo))
                    {
                        // StringBuilder is a reference type, so text the called services append
                        // during this call lands in the same i as the collected names.
                        var dependencies = PickListService.Instance.CollectDependencies(culture, opl, i);
                        // Compares against the marker CollectDependencies sets when its message
                        // stays empty.
                        if(dependencies.OtherData == Core2.ResourceKeys.aqmx())
                        {
                            i.AppendLine(opl.Name);
                        }
                        
                    }
                }
            }
            var dlstr = i.ToString();
            var len = dlstr.Length;
        }
    }

}
