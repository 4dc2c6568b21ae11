/*
 * Provides the service layer for five record types: point apps, print sets, report charts, report
 * fields and report group-bys. Each class extends a generic base that takes the model, the class
 * itself and a data-access type, and reaches that data-access object through DALInstance. Most
 * methods check their input through InputValidator, which adds localized text to the shared msg
 * builder, and then pass the work to the data layer, returning a bool for success. Some services
 * call each other through the BasicInstance<T>.Instance singletons: removing a report field also
 * removes its group-by rows, reading group-bys refreshes each row's Field from the field service,
 * and print set changes keep the formula models in step.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using com.jalvanix.ixritec.appcom.common.framework;

namespace Services
{
    //SysPointApp代理类
    internal class PointAppService : QuanoTec.Sys.Service.BasicCoreBase<QuanoTec.Sys.Model.SysPointApp, PointAppService, DataAccess2.PointAppDal>
    {
        /// <summary>
        /// A new point app is accepted only when the model is present, has a SerialNo, and has a
        /// Name that passes both the value check and the identifier check. Because &amp;&amp;
        /// short-circuits, the later checks do not run once one fails. The name is then looked up
        /// in the database, both time stamps are set, and the base insert is called.
        /// </summary>
        internal override bool AddRecord(string lang, QuanoTec.Sys.Model.SysPointApp model, ref System.Text.StringBuilder msg)
        {
            if (InputValidator.RequireNotNull(lang, model, Core2.ResourceKeys.PointAppTitle(), ref msg) && InputValidator.RequireNonEmpty(lang, model.SerialNo, Core2.ResourceKeys.SerialNoTitle(), ref msg) && InputValidator.RequireValue(lang, model.Name, Core2.ResourceKeys.PointAppNameTitle(), ref msg) && InputValidator.ValidateIdentifier(lang, model.Name, Core2.ResourceKeys.PointAppNameTitle(), ref msg))
            {
                /*判断名称是否重复时，需要再排查一次数据库，以确保最终判断结果正确*/
                QuanoTec.Sys.Model.SysPointApp existing = null;
                // If SelectByName returns true, a record with this name is already stored, so the
                // insert is refused. The localized format has the name filled in, for example {0}
                // becomes "Pump1".
                if (DALInstance.SelectByName(model, out existing, ref msg))
                {
                    string format = QuanoTec.Sys.Resources.Lang.GetString(lang, Core2.ResourceKeys.PointAppNameExists());
                    msg.AppendLine(string.Format(format, model.Name));
                    return false;
                }

                // DateTime.Now is read twice, so EditTime and CreatedTime can differ by a few
                // ticks.
                model.EditTime = DateTime.Now;
                model.CreatedTime = DateTime.Now;
                return base.AddRecord(lang, model, ref msg);
            }
            return false;
        }
 
        /// <summary>
        /// The lang and category values go straight to SelectByCategory with no validation, so a
        /// null or empty category gets whatever the data layer does with it.
        /// </summary>
        internal bool FetchRecord(string lang, string category, out List<QuanoTec.Sys.Model.SysPointApp> list, ref System.Text.StringBuilder msg)
        {
            return DALInstance.SelectByCategory(lang, category, out list, ref msg);
        }

        /// <summary>
        /// Returns every record with no filter. The method is virtual, so a subclass can replace
        /// it.
        /// </summary>
        internal virtual bool SelectAll(out List<QuanoTec.Sys.Model.SysPointApp> list, ref System.Text.StringBuilder msg)
        {
            return DALInstance.SelectAll(out list, ref msg);
        }

        /// <summary>
        /// Copies a stored point app under a new name. model.Name is the target name, and the same
        /// model is used to fetch the source record. The copy gets a new GUID SerialNo, the new
        /// Name and the new Alias, and then goes through AddRecord, so it must pass the same
        /// identifier and duplicate-name checks as any insert.
        /// </summary>
        internal bool CopyPoint(string lang, QuanoTec.Sys.Model.SysPointApp model, out QuanoTec.Sys.Model.SysPointApp result, ref System.Text.StringBuilder msg)
        {
            if (!InputValidator.RequireNotNull(lang, model, Core2.ResourceKeys.PointAppTitle(), ref msg) || !InputValidator.RequireNonEmpty(lang, model.SerialNo, Core2.ResourceKeys.SerialNoTitle(), ref msg) || !InputValidator.RequireValue(lang, model.Name, Core2.ResourceKeys.PointAppNameTitle(), ref msg))
            {
                result = null;
                return false;
            }
            // If the name is already taken, the copy stops with false, but result still holds the
            // existing record with that name. Callers must use the return value, not result, to
            // tell whether the copy succeeded.
            if (FetchByName(lang, model, out result, ref msg) && result != null)
            {
                string format = QuanoTec.Sys.Resources.Lang.GetString(lang, Core2.ResourceKeys.PointAppCopyExists());
                msg.AppendLine(string.Format(format, model.Name));
                return false;
            }
            else
            {
                // All other fields of the fetched source are kept. Only SerialNo, Name and Alias
                // are overwritten before the insert.
                if (FetchRecord(lang, model, out result, ref msg))
                {
                    result.SerialNo = QuanoTec.Sys.Global.AppEnvironment.NewGuidString();
                    result.Name = model.Name;
                    result.Alias = model.Alias;
                    if (AddRecord(lang, result, ref msg))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The delete uses the stored record from SelectBySNO, not the caller's model. If no record
        /// matches the SerialNo, a not-found entry is added and false is returned.
        /// </summary>
        internal override bool RemoveRecord(string lang, QuanoTec.Sys.Model.SysPointApp model, ref System.Text.StringBuilder msg)
        {
            if (InputValidator.RequireNotNull(lang, model, Core2.ResourceKeys.PointAppTitle(), ref msg) && InputValidator.RequireNonEmpty(lang, model.SerialNo, Core2.ResourceKeys.SerialNoTitle(), ref msg))
            {
                QuanoTec.Sys.Model.SysPointApp stored = null;

                //需先取出Model，然后才能据此删除其子表
                if (DALInstance.SelectBySNO(model, out stored, ref msg))
                {
                    if (DALInstance.DeleteCore(stored, ref msg))
                    {
                        return true;
                    }
                }
                else
                {
                    msg.AppendLine(Core2.ResourceKeys.PointAppNotFound());
                }
            }
            return false;
        }

        /// <summary>
        /// A null model returns false with result set to null and nothing added to msg. Otherwise
        /// the base lookup's result and return value are passed through unchanged.
        /// </summary>
        internal override bool FetchRecord(string lang, QuanoTec.Sys.Model.SysPointApp model, out QuanoTec.Sys.Model.SysPointApp result, ref System.Text.StringBuilder msg)
        {
            if (model == null)
            {
                result = null;
                return false;
            }
            if (base.FetchRecord(lang, model, out result, ref msg))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Wraps the base name lookup in the same null guard as FetchRecord. CopyPoint uses this
        /// method to find out whether the target name is taken.
        /// </summary>
        internal override bool FetchByName(string lang, QuanoTec.Sys.Model.SysPointApp model, out QuanoTec.Sys.Model.SysPointApp result, ref System.Text.StringBuilder msg)
        {
            if (model == null)
            {
                result = null;
                return false;
            }
            if (base.FetchByName(lang, model, out result, ref msg))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Updates use the same validation chain as inserts, but the Name value check uses a rename
        /// title. Updates also have a reserved-name test, AllowList.ShouldSkip, which inserts do
        /// not.
        /// </summary>
        internal override bool UpdateRecord(string lang, QuanoTec.Sys.Model.SysPointApp model, ref System.Text.StringBuilder msg)
        {
            if (InputValidator.RequireNotNull(lang, model, Core2.ResourceKeys.PointAppTitle(), ref msg) && InputValidator.RequireNonEmpty(lang, model.SerialNo, Core2.ResourceKeys.SerialNoTitle(), ref msg) && InputValidator.RequireValue(lang, model.Name, Core2.ResourceKeys.PointAppRenameTitle(), ref msg) && InputValidator.ValidateIdentifier(lang, model.Name, Core2.ResourceKeys.PointAppNameTitle(), ref msg))
            {
                if (AllowList.ShouldSkip(model.Name))
                {
                    string format = QuanoTec.Sys.Resources.Lang.GetString(lang, Core2.ResourceKeys.PointAppNameReserved());
                    msg.AppendLine(string.Format(format, model.Name));
                    return false;
                }
                QuanoTec.Sys.Model.SysPointApp existing = null;
                // A stored record with the same name blocks the update only when its SerialNo
                // differs. So record "A" named "X" can be saved again as "X", but record "B"
                // cannot take the name "X".
                if (DALInstance.SelectByName(model, out existing, ref msg) && !model.SerialNo.Equals(existing.SerialNo))
                {
                    string format = QuanoTec.Sys.Resources.Lang.GetString(lang, Core2.ResourceKeys.PointAppNameExists());
                    msg.AppendLine(string.Format(format, model.Name));
                    return false;
                }

                // Only EditTime is set here. CreatedTime stays as the caller supplied it.
                model.EditTime = DateTime.Now;
                if (DALInstance.Update(model, ref msg))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// This overload takes a free-text filter, returns a list instead of a single record, and
        /// does no input checks.
        /// </summary>
        internal bool FetchByName(string lang, string filter, out List<QuanoTec.Sys.Model.SysPointApp> list, ref System.Text.StringBuilder msg)
        {
            return DALInstance.SelectByFilter(filter, out list, ref msg);
        }

    }

    //SysPrintSet代理类
    internal class PrintSetService : QuanoTec.Sys.Service.BasicCoreBase<QuanoTec.Sys.Model.SysPrintSet, PrintSetService, DataAccess2.PrintSetDal>
    {
        /// <summary>
        /// Inserts a print set through the base Add, then runs the formula batch's add action for
        /// the set's FunPageNo and Name. A false from either step is returned, and nothing here
        /// undoes the insert if the formula step fails.
        /// </summary>
        internal override bool AddRecord(string lang, QuanoTec.Sys.Model.SysPrintSet model, ref System.Text.StringBuilder msg)
        {
            model.PaperSize = model.PaperSize;
            model.PrinterCode = model.PrinterCode;
            model.FormCode = model.FormCode;
            bool result = Add(lang, model, true, ref msg);
            if (result)
            {/*自动创建公式模型*/
                result = QuanoTec.Sys.Formula.FormularForm.RunFormulaBatch(Core2.ResourceKeys.FormulaAddAction(), model.FunPageNo, model.Name, msg);
            }
            return result;
        }

        /// <summary>
        /// Duplicates a stored print set. The caller's model supplies the source SerialNo plus the
        /// new Name and Remark, and every other field comes from the stored record. The copy gets a
        /// new GUID SerialNo and new time stamps, then follows the same Add-then-formula sequence
        /// as AddRecord.
        /// </summary>
        internal bool Duplicate(string lang, QuanoTec.Sys.Model.SysPrintSet model, ref System.Text.StringBuilder msg)
        {
            if (!InputValidator.RequireNotNull(lang, model, GetTName(), ref msg) || !InputValidator.RequireNonEmpty(lang, model.SerialNo, GetTName() + Core2.ResourceKeys.SerialNoSuffix(), ref msg))
            {
                return false;
            }
            QuanoTec.Sys.Model.SysPrintSet copy;
            // Loads the source by SerialNo through the shared singleton. If this fails, the copy
            // ends before anything is written.
            if (!QuanoTec.Sys.Service.BasicInstance<PrintSetService>.Instance.FetchRecord(lang, model.SerialNo, out copy, ref msg))
            {
                return false;
            }
            copy.SerialNo = QuanoTec.Sys.Global.AppEnvironment.NewGuidString();
            copy.Name = model.Name;
            copy.Remark = model.Remark;
            copy.CreatedTime = DateTime.Now;
            copy.EditTime = DateTime.Now;
            bool result = QuanoTec.Sys.Service.BasicInstance<PrintSetService>.Instance.Add(lang, copy, true, ref msg);
            if (result)
            {/*自动创建公式模型*/
                result = QuanoTec.Sys.Formula.FormularForm.RunFormulaBatch(Core2.ResourceKeys.FormulaAddAction(), copy.FunPageNo, copy.Name, msg);
            }
            return result;
        }

        /// <summary>
        /// The print set is fetched first because its FunPageNo and Name are needed after it is
        /// deleted, to find its formulas. The steps run in this order: delete the set, delete its
        /// print page links (keyed by a PrintPageCode equal to the set's SerialNo), then run the
        /// remove action over the formulas found. The result of the link deletion is not checked,
        /// and the method returns the formula step's result.
        /// </summary>
        internal override bool RemoveRecord(string lang, string serialNo, ref System.Text.StringBuilder msg)
        {
            QuanoTec.Sys.Model.SysPrintSet printSet = null;
            if (FetchRecord(lang, new QuanoTec.Sys.Model.SysPrintSet() { SerialNo = serialNo }, out printSet, ref msg))
            {
                if (base.RemoveRecord(lang, serialNo, ref msg))
                {
                    QuanoTec.Sys.Model.SysSetFormPrintPage printPage = new QuanoTec.Sys.Model.SysSetFormPrintPage() { PrintPageCode = serialNo };
                    QuanoTec.Sys.Service.BasicInstance<SysSetFormPrintPageService>.Instance.DeleteByPrintPage(lang, printPage, ref msg);
                    ZmHashList formulas = QuanoTec.Sys.Formula.FormularForm.QueryFormulaList(printSet.FunPageNo, printSet.Name);
                    return QuanoTec.Sys.Formula.FormularForm.CheckFormulaCall(Core2.ResourceKeys.FormulaRemoveAction(), new ZmHashList(), new ZmHashList(), formulas, msg);
                }
            }
            return false;
        }

        internal override bool UpdateRecord(string lang, QuanoTec.Sys.Model.SysPrintSet model, ref System.Text.StringBuilder msg)
        {
            model.PaperSize = model.PaperSize;
            model.PrinterCode = model.PrinterCode;
            model.FormCode = model.FormCode;
            
            QuanoTec.Sys.Model.SysPrintSet saved = null;
            // The formula list is read before the update so it can be compared with the list read
            // after the update.
            ZmHashList oldFormulas = QuanoTec.Sys.Formula.FormularForm.QueryFormulaList(model.FunPageNo, model.Name);/*取得原公式内容*/
            bool result = base.Update(lang, model, out saved, true, ref msg);
            if (result)
            {
                ZmHashList newFormulas = QuanoTec.Sys.Formula.FormularForm.QueryFormulaList(model.FunPageNo, model.Name);
                // Only the counts are compared. If the update produced more formulas (for example
                // 3 before and 5 after), the add action runs over the new list. If it produced
                // fewer (5 before and 3 after), the remove action runs over the old list. If the
                // counts are equal, the refresh batch runs instead.
                if (newFormulas.Count != oldFormulas.Count)
                {/*需更新公式*/
                    ZmHashList emptyList = new ZmHashList(), spareList = new ZmHashList();
                    if (newFormulas.Count > oldFormulas.Count) {
                        result = QuanoTec.Sys.Formula.FormularForm.CheckFormulaCall(Core2.ResourceKeys.FormulaAddAction(), newFormulas, spareList, spareList, msg);
                    }                    
                    else
                    {
                        result = QuanoTec.Sys.Formula.FormularForm.CheckFormulaCall(Core2.ResourceKeys.FormulaRemoveAction(), emptyList, spareList, oldFormulas, msg);
                    }
                }
                else
                {
                    result = QuanoTec.Sys.Formula.FormularForm.RunFormulaBatch(Core2.ResourceKeys.FormulaRefreshAction(), model.FunPageNo, model.Name, msg);
                }
            }
            return result;
        }

    }

    //SysReportChart代理类
    internal class ReportChartService : QuanoTec.Sys.Service.BasicCoreBase<QuanoTec.Sys.Model.SysReportChart, ReportChartService, DataAccess2.ReportChartDal>
    {
        /// <summary>
        /// Looks up charts by ChartTitle, which must not be empty. If a check fails, list is null.
        /// </summary>
        internal bool ListCharts(string lang, QuanoTec.Sys.Model.SysReportChart model, out List<QuanoTec.Sys.Model.SysReportChart> list, ref StringBuilder msg)
        {
            if (!InputValidator.RequireNotNull(lang, model, Core2.ResourceKeys.ReportChartTitle(), ref msg) || !InputValidator.RequireNonEmpty(lang, model.ChartTitle, Core2.ResourceKeys.ReportCodeTitle(), ref msg))
            {
                list = null;
                return false;
            }
            return DALInstance.SelectByKey(model, out list, ref msg);
        }

    }

    //SysReportField代理类
    internal class ReportFieldService : QuanoTec.Sys.Service.BasicCoreBase<QuanoTec.Sys.Model.SysReportField, ReportFieldService, DataAccess2.ReportFieldDal>
    {
        /// <summary>
        /// Unlike the other inserts, this one writes straight through DALInstance.Add and does not
        /// call the base AddRecord. It first requires SerialNo, Name and CodeText, and checks that
        /// FindFieldByName finds no field with this name.
        /// </summary>
        internal override bool AddRecord(string lang, QuanoTec.Sys.Model.SysReportField model, ref System.Text.StringBuilder msg)
        {
            if (!InputValidator.RequireNotNull(lang, model, Core2.ResourceKeys.ReportFieldTitle(), ref msg) || !InputValidator.RequireNonEmpty(lang, model.SerialNo, Core2.ResourceKeys.ReportFieldSerialNoTitle(), ref msg) || !InputValidator.RequireValue(lang, model.Name, Core2.ResourceKeys.ReportFieldNameTitle(), ref msg) || !InputValidator.RequireNonEmpty(lang, model.CodeText, Core2.ResourceKeys.ReportCodeTitle(), ref msg))
            {
                return false;
            }
            QuanoTec.Sys.Model.SysReportField existing = null;
            if (DALInstance.FindFieldByName(model, out existing, ref msg))
            {
                string format = QuanoTec.Sys.Resources.Lang.GetString(lang, Core2.ResourceKeys.ReportFieldNameExists());
                msg.AppendLine(string.Format(format, model.Name));
                return false;
            }
            model.EditTime = DateTime.Now;
            model.CreatedTime = DateTime.Now;
            return DALInstance.Add(model, ref msg);
        }

        /// <summary>
        /// The field is fetched before the delete so its CodeText is still known afterwards. The
        /// delete runs whether or not the fetch succeeded. Only when both succeed does the group-by
        /// step run, through AddGroupBy, with GroupCode set to the removed SerialNo. That step's
        /// result does not affect the return value.
        /// </summary>
        internal override bool RemoveRecord(string lang, string serialNo, ref System.Text.StringBuilder msg)
        {
            QuanoTec.Sys.Model.SysReportField field = null;
            bool found = FetchRecord(lang, serialNo, out field, ref msg);
            bool removed = base.RemoveRecord(lang, serialNo, ref msg);
            if(removed && found && field != null)
            {
                QuanoTec.Sys.Model.SysReportGroupBy groupBy = new QuanoTec.Sys.Model.SysReportGroupBy() { GroupCode = serialNo, GroupSortCode = field.CodeText };
                QuanoTec.Sys.Service.BasicInstance<ReportGroupByService>.Instance.AddGroupBy(lang, groupBy, ref msg); 
            }
            return removed;
        }

        /// <summary>
        /// Deletes through DeleteField using the model. Only a null model and an empty CodeText are
        /// rejected; SerialNo is not checked.
        /// </summary>
        internal bool Remove(string lang, QuanoTec.Sys.Model.SysReportField model, ref System.Text.StringBuilder msg)
        {
            if (!InputValidator.RequireNotNull(lang, model, Core2.ResourceKeys.ReportFieldTitle(), ref msg) || !InputValidator.RequireNonEmpty(lang, model.CodeText, Core2.ResourceKeys.ReportCodeTitle(), ref msg))
            {
                return false;
            }
            return DALInstance.DeleteField(model, ref msg);
        }

        /// <summary>
        /// Looks up a single field by name and requires both Name and CodeText. The matching field
        /// is returned in result.
        /// </summary>
        internal bool FetchRecord(string lang, QuanoTec.Sys.Model.SysReportField model, out QuanoTec.Sys.Model.SysReportField result, ref System.Text.StringBuilder msg)
        {
            if (!InputValidator.RequireNotNull(lang, model, Core2.ResourceKeys.ReportFieldTitle(), ref msg) || !InputValidator.RequireValue(lang, model.Name, Core2.ResourceKeys.ReportFieldNameTitle(), ref msg) || !InputValidator.RequireNonEmpty(lang, model.CodeText, Core2.ResourceKeys.ReportCodeTitle(), ref msg))
            {
                result = null;
                return false;
            }
            return DALInstance.FindFieldByName(model, out result, ref msg);
        }

        /// <summary>
        /// Returns the field list for one CodeText as a table, read through GetFieldsTable.
        /// </summary>
        internal bool FetchRecord(string lang, string codeText, out System.Data.DataTable table, ref System.Text.StringBuilder msg)
        {
            if (!InputValidator.RequireNonEmpty(lang, codeText, Core2.ResourceKeys.ReportCodeTitle(), ref msg))
            {
                table = null;
                return false;
            }
            return DALInstance.GetFieldsTable(codeText, out table, ref msg);
        }

        /// <summary>
        /// Returns the fields for one CodeText as a list. SyncFields uses it to learn which fields
        /// are already stored.
        /// </summary>
        internal bool FetchRecord(string lang, QuanoTec.Sys.Model.SysReportField model, out List<QuanoTec.Sys.Model.SysReportField> list, ref System.Text.StringBuilder msg)
        {
            if (!InputValidator.RequireNotNull(lang, model, Core2.ResourceKeys.ReportFieldTitle(), ref msg) || !InputValidator.RequireNonEmpty(lang, model.CodeText, Core2.ResourceKeys.ReportCodeTitle(), ref msg))
            {
                list = null;
                return false;
            }
            return DALInstance.GetFieldList(model, out list, ref msg);
        }

        /// <summary>
        /// Returns a list from GetFieldListByAcv. Only a null model and an empty CodeText are
        /// rejected.
        /// </summary>
        internal bool FetchByName(string lang, QuanoTec.Sys.Model.SysReportField model, out List<QuanoTec.Sys.Model.SysReportField> list, ref System.Text.StringBuilder msg)
        {
            if (!InputValidator.RequireNotNull(lang, model, Core2.ResourceKeys.ReportFieldTitle(), ref msg) || !InputValidator.RequireNonEmpty(lang, model.CodeText, Core2.ResourceKeys.ReportCodeTitle(), ref msg))
            {
                list = null;
                return false;
            }
            return DALInstance.GetFieldListByAcv(model, out list, ref msg);
        }

        /// <summary>
        /// When a check fails, list is an empty list instead of null, so callers can loop over it
        /// without a null test. The query used is GetFieldListByKind.
        /// </summary>
        internal bool ListFields(string lang, QuanoTec.Sys.Model.SysReportField model, out List<QuanoTec.Sys.Model.SysReportField> list, ref StringBuilder msg)
        {
            if (!InputValidator.RequireNotNull(lang, model, Core2.ResourceKeys.ReportFieldQueryTitle(), ref msg) || !InputValidator.RequireNonEmpty(lang, model.CodeText, Core2.ResourceKeys.ReportCodeTitle(), ref msg))
            {
                list = new List<QuanoTec.Sys.Model.SysReportField>();
                return false;
            }
            return DALInstance.GetFieldListByKind(model, out list, ref msg);

        }

        /// <summary>
        /// Works like ListFields, including the empty list on failure, but reads through
        /// GetQuickSearchFields.
        /// </summary>
        internal bool ListFieldsOrdered(string lang, QuanoTec.Sys.Model.SysReportField model, out List<QuanoTec.Sys.Model.SysReportField> list, ref StringBuilder msg)
        {
            if (!InputValidator.RequireNotNull(lang, model, Core2.ResourceKeys.ReportFieldQueryTitle(), ref msg) || !InputValidator.RequireNonEmpty(lang, model.CodeText, Core2.ResourceKeys.ReportCodeTitle(), ref msg))
            {
                list = new List<QuanoTec.Sys.Model.SysReportField>();
                return false;
            }
            return DALInstance.GetQuickSearchFields(model, out list, ref msg);

        }

        /// <summary>
        /// Uses the same rename rule as point apps: a stored field with this name blocks the update
        /// only if its SerialNo differs from the model's. EditTime is reset and CreatedTime is left
        /// alone.
        /// </summary>
        internal override bool UpdateRecord(string lang, QuanoTec.Sys.Model.SysReportField model, ref StringBuilder msg)
        {
            if (!InputValidator.RequireNotNull(lang, model, Core2.ResourceKeys.ReportFieldTitle(), ref msg) || !InputValidator.RequireNonEmpty(lang, model.SerialNo, Core2.ResourceKeys.ReportFieldSerialNoTitle(), ref msg) || !InputValidator.RequireValue(lang, model.Name, Core2.ResourceKeys.ReportFieldRenameTitle(), ref msg) || !InputValidator.RequireNonEmpty(lang, model.CodeText, Core2.ResourceKeys.ReportCodeTitle(), ref msg))
            {
                return false;
            }
            QuanoTec.Sys.Model.SysReportField existing = null;
            if (DALInstance.FindFieldByName(model, out existing, ref msg) && !model.SerialNo.Equals(existing.SerialNo))
            {
                string format = QuanoTec.Sys.Resources.Lang.GetString(lang, Core2.ResourceKeys.ReportFieldNameExists());
                msg.AppendLine(string.Format(format, model.Name));
                return false;
            }
            model.EditTime = DateTime.Now;
            return DALInstance.Update(model, ref msg);
        }

        /// <summary>
        /// Applies a batch of edited fields to what is stored for codeText. A null or empty batch
        /// returns true without touching the database. If the stored fields cannot be fetched,
        /// false is returned before any change is made.
        /// </summary>
        internal bool SyncFields(string lang, string codeText, List<QuanoTec.Sys.Model.SysReportField> fields, ref System.Text.StringBuilder msg)
        {
            if (fields != null && fields.Count > 0)
            {
                List<QuanoTec.Sys.Model.SysReportField> changes = fields;
                List<QuanoTec.Sys.Model.SysReportField> stored = null;
                if (!FetchRecord(lang, new QuanoTec.Sys.Model.SysReportField() { CodeText = codeText }, out stored, ref msg))
                {
                    return false;
                }
                // For each field, IsDelete takes priority over IsDirty. A delete for a SerialNo
                // that is not stored is skipped. A dirty field is updated if it is stored and
                // inserted otherwise, and fields that are neither are ignored. The result of each
                // call is not checked, so a true return does not mean every change succeeded,
                // though failures may still leave text in msg.
                foreach (QuanoTec.Sys.Model.SysReportField field in changes)
                {
                    if (field.IsDelete)
                    {
                        if(QuanoTec.Sys.Model.SysReportField.FindByNo(stored, field.SerialNo)!=null)
                        {
                            RemoveRecord(lang, field, ref msg);
                        }
                    }
                    else if (field.IsDirty)
                    {
                        if (QuanoTec.Sys.Model.SysReportField.FindByNo(stored, field.SerialNo) != null)
                        {
                            UpdateRecord(lang, field, ref msg);
                        }
                        else { 
                            AddRecord(lang, field, ref msg);
                        }
                    }
                }
            }
            return true;
        }
    }

    //SysReportGroupBy代理类
    internal class ReportGroupByService : QuanoTec.Sys.Service.BasicCoreBase<QuanoTec.Sys.Model.SysReportGroupBy, ReportGroupByService, DataAccess2.ReportGroupByDal>
    {
        /// <summary>
        /// On top of the base checks, this requires SerialNo, GroupSortCode and GroupCode, and a
        /// RowNo of zero or more. A negative RowNo returns false without adding a message.
        /// </summary>
        internal override bool AddRecord(string lang, QuanoTec.Sys.Model.SysReportGroupBy model, ref System.Text.StringBuilder msg)
        {
            if (!InputValidator.RequireNotNull(lang, model, GetTName(), ref msg) || !InputValidator.RequireNonEmpty(lang, model.SerialNo, GetTName()+Core2.ResourceKeys.SerialNoSuffix(), ref msg) || !InputValidator.RequireNonEmpty(lang, model.GroupSortCode, Core2.ResourceKeys.ReportCodeTitle(), ref msg) || !InputValidator.RequireNonEmpty(lang, model.GroupCode, Core2.ResourceKeys.FieldCodeTitle(), ref msg))
            {
                return false;
            }
            if (model.RowNo<0)
            {
                return false;
            }
            return base.AddRecord(lang, model, ref msg);
        }

        /// <summary>
        /// This method deletes: after checking GroupSortCode it calls DeleteByField.
        /// ReportFieldService.RemoveRecord calls it with GroupCode set to the removed field's
        /// SerialNo.
        /// </summary>
        internal bool AddGroupBy(string lang, QuanoTec.Sys.Model.SysReportGroupBy model, ref StringBuilder msg)
        {
            if (!InputValidator.RequireNotNull(lang, model, Core2.ResourceKeys.ReportGroupByTitle(), ref msg) || !InputValidator.RequireNonEmpty(lang, model.GroupSortCode, Core2.ResourceKeys.ReportCodeTitle(), ref msg))
            {
                return false;
            }
            return DALInstance.DeleteByField(model, ref msg);
        }

        /// <summary>
        /// Runs the same null and GroupSortCode checks, then deletes through DeleteByReport.
        /// </summary>
        internal bool RemoveGroupBy(string lang, QuanoTec.Sys.Model.SysReportGroupBy model, ref StringBuilder msg)
        {
            if (!InputValidator.RequireNotNull(lang, model, Core2.ResourceKeys.ReportGroupByTitle(), ref msg) || !InputValidator.RequireNonEmpty(lang, model.GroupSortCode, Core2.ResourceKeys.ReportCodeTitle(), ref msg))
            {
                return false;
            }
            return DALInstance.DeleteByReport(model, ref msg);
        }

        /// <summary>
        /// Deletes through DeleteByReportAndRow. The GroupSortCode check here reports with the
        /// group-report title.
        /// </summary>
        internal bool ClearGroupBy(string lang, QuanoTec.Sys.Model.SysReportGroupBy model, ref StringBuilder msg)
        {
            if (!InputValidator.RequireNotNull(lang, model, GetTName(), ref msg) || !InputValidator.RequireNonEmpty(lang, model.GroupSortCode, Core2.ResourceKeys.GroupReportCodeTitle(), ref msg))
            {
                return false;
            }
            return DALInstance.DeleteByReportAndRow(model, ref msg);
        }

        /// <summary>
        /// Refreshes each group's Field from ReportFieldService using its GroupCode, and removes
        /// groups whose field cannot be fetched, changing the caller's list in place. The loop runs
        /// backwards so RemoveAt does not shift items not yet visited: with three groups where
        /// index 1 fails, indexes 2, 1 and 0 are each visited once. A null list throws.
        /// </summary>
        internal void AddRecord(string lang, List<QuanoTec.Sys.Model.SysReportGroupBy> groups, ref StringBuilder msg)
        {
            for (int index = groups.Count - 1; index >= 0; index--)
            {
                /*更新 字段模型，防止由于字段模型已更改而导致无效的情况*/
                QuanoTec.Sys.Model.SysReportField field;
                if (QuanoTec.Sys.Service.BasicInstance<ReportFieldService>.Instance.FetchRecord(lang, groups[index].GroupCode, out field, ref msg))
                {
                    groups[index].Field = field;
                }
                else
                {
                    groups.RemoveAt(index);
                }
            }
        }

        /// <summary>
        /// Splits the refreshed rows into runs of consecutive equal RowNo, keyed by that RowNo. For
        /// example, RowNo values 0, 0, 1 give {0:[a,b], 1:[c]}, and an empty list gives an empty
        /// dictionary and true. If a RowNo appears again after a different one, its later run
        /// replaces the earlier entry. So every row ends up in the result only when GetGroupByList
        /// returns rows ordered by RowNo.
        /// </summary>
        internal bool FetchRecord(string lang, QuanoTec.Sys.Model.SysReportGroupBy model, out Dictionary<int, List<QuanoTec.Sys.Model.SysReportGroupBy>> groupsByRow, ref System.Text.StringBuilder msg)
        {
            groupsByRow = new Dictionary<int, List<QuanoTec.Sys.Model.SysReportGroupBy>>();
            List<QuanoTec.Sys.Model.SysReportGroupBy> all;
            if (!FetchRecord(lang, model, out all, ref msg))
            {
                return false;
            }
            AddRecord(lang, all, ref msg);
            // The value -1 means no row has been seen yet; it is replaced by the first item's
            // RowNo.
            int rowNo = -1;
            List<QuanoTec.Sys.Model.SysReportGroupBy> row = new List<QuanoTec.Sys.Model.SysReportGroupBy>();
            foreach (QuanoTec.Sys.Model.SysReportGroupBy item in all)
            {
                if (rowNo == -1)
                {
                    rowNo = item.RowNo;
                }
                if (item.RowNo != rowNo)
                {
                    groupsByRow[rowNo] = row;
                    row = new List<QuanoTec.Sys.Model.SysReportGroupBy>();
                    rowNo = item.RowNo;
                }
                row.Add(item);
            }

            // Stores the last run, which the loop never stores because no later RowNo change
            // follows it.
            if (row.Count>0)
            {
                groupsByRow[rowNo] = row;
            }
            return true;
        }

        /// <summary>
        /// Splits rows into runs the same way as the dictionary overload, but keeps the runs as an
        /// ordered list. A RowNo that appears again later becomes a separate inner list instead of
        /// overwriting an earlier one.
        /// </summary>
        internal bool FetchRecord(string lang, QuanoTec.Sys.Model.SysReportGroupBy model, out List<List<QuanoTec.Sys.Model.SysReportGroupBy>> rows, ref System.Text.StringBuilder msg)
        {
            rows = new List<List<QuanoTec.Sys.Model.SysReportGroupBy>>();
            List<QuanoTec.Sys.Model.SysReportGroupBy> all;
            if (!FetchRecord(lang, model, out all, ref msg))
            {
                return false;
            }
            AddRecord(lang, all, ref msg);
            int rowNo = -1;
            List<QuanoTec.Sys.Model.SysReportGroupBy> row = new List<QuanoTec.Sys.Model.SysReportGroupBy>();
            foreach (QuanoTec.Sys.Model.SysReportGroupBy item in all)
            {
                if (rowNo == -1)
                {
                    rowNo = item.RowNo;
                }
                if (item.RowNo != rowNo)
                {
                    rows.Add(row);
                    row = new List<QuanoTec.Sys.Model.SysReportGroupBy>();
                    rowNo = item.RowNo;
                }
                row.Add(item);
            }
            if (row.Count > 0)
            {
                rows.Add(row);
            }
            return true;
        }

        /// <summary>
        /// Reads the base list that the two grouping overloads work on. If a check fails, list is
        /// null.
        /// </summary>
        internal bool FetchRecord(string lang, QuanoTec.Sys.Model.SysReportGroupBy model, out List<QuanoTec.Sys.Model.SysReportGroupBy> list, ref System.Text.StringBuilder msg)
        {
            if (!InputValidator.RequireNotNull(lang, model,GetTName(), ref msg) || !InputValidator.RequireNonEmpty(lang, model.GroupSortCode, Core2.ResourceKeys.ReportCodeTitle(), ref msg))
            {
                list = null;
                return false;
            }
            return DALInstance.GetGroupByList(model, out list, ref msg);

        }

        /// <summary>
        /// count is set to 0 first so it has a value even when the checks fail.
        /// </summary>
        internal bool FetchRecord(string lang, QuanoTec.Sys.Model.SysReportGroupBy model, out int count, ref System.Text.StringBuilder msg)
        {
            count = 0;
            if (!InputValidator.RequireNotNull(lang, model, GetTName(), ref msg) || !InputValidator.RequireNonEmpty(lang, model.GroupSortCode, Core2.ResourceKeys.GroupReportCodeTitle(), ref msg))
            {
                return false;
            }
            return DALInstance.GetGroupByCount(model, out count, ref msg);

        }

        /// <summary>
        /// Returns a table keyed by groupSortCode alone, read through GetGroupByTable.
        /// </summary>
        internal bool FetchRecord(string lang, string groupSortCode, out DataTable table, ref StringBuilder msg)
        {
            if (!InputValidator.RequireNonEmpty(lang, groupSortCode, Core2.ResourceKeys.ReportCodeTitle(), ref msg))
            {
                table = null;
                return false;
            }
            return DALInstance.GetGroupByTable(groupSortCode, out table, ref msg);

        }

        /// <summary>
        /// rowNo is filled by CountByReport, and is -1 when the checks fail.
        /// </summary>
        internal bool FindRowNo(string lang, QuanoTec.Sys.Model.SysReportGroupBy model, out int rowNo, ref StringBuilder msg)
        {
            if (!InputValidator.RequireNotNull(lang, model, Core2.ResourceKeys.ReportGroupByTitle(), ref msg) || !InputValidator.RequireNonEmpty(lang, model.GroupSortCode, Core2.ResourceKeys.ReportCodeTitle(), ref msg))
            {
                rowNo = -1;
                return false;
            }
            return DALInstance.CountByReport(model, out rowNo, ref msg);

        }

    }

}
