/*
 * Service logic for SysReportNested rows, which tie a report (ReportCode) to a nested report named
 * by ReportName. It is backed by SysReportNestedDAL through NestedReportService.DALInstance.
 * Besides add, update, delete and several FetchRecord shapes, it resolves each row's ReportName
 * through SysReportService and attaches the resulting SysReportMain as NestedReport.
 * LoadNestedReport and the list overload of AddRecord call SysReportService's string-keyed
 * FetchRecord. SelectWithNestedReports instead passes a SysReportMain whose SNO is the ReportName.
 */
namespace Services
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Text;

    using QuanoTec.Sys.Model;
    using QuanoTec.Sys.Service;

    using Core2;
    using DataAccess2;

    /// <summary>
    /// DALInstance is the single SysReportNestedDAL used by every method below.
    /// </summary>
    internal class NestedReportService : BasicCoreBase<SysReportNested, NestedReportService, SysReportNestedDAL>
    {
        #region 公开方法

        #region 内部函数

        #region IBasic成员

		internal override Boolean AddRecord(String mgrId, SysReportNested entity, ref StringBuilder pErrorText)
		{
			// Each check returns as soon as it fails, so a null entity never has its fields read
			// and at most one message is appended.
			if (!InputValidator.RequireNotNull(mgrId, entity, ResourceKeys.ReportNestedEntityLabel(), ref pErrorText)){ return false; }
            if (!InputValidator.RequireNonEmpty(mgrId, entity.SNO, ResourceKeys.ReportNestedSnoLabel(), ref pErrorText)){ return false; }
            if (!InputValidator.RequireNonEmpty(mgrId, entity.ReportCode, ResourceKeys.ReportSnoLabel(), ref pErrorText)){ return false; }
            if (!InputValidator.RequireNonEmpty(mgrId, entity.ReportName, ResourceKeys.ReportNestedSnoLabel(), ref pErrorText)){ return false; }
            // Both timestamps are assigned by the service before the insert.
            entity.EditTime = DateTime.Now;
            entity.CreatedTime = DateTime.Now;
			return NestedReportService.DALInstance.Add(entity, ref pErrorText);
		}

   
		internal Boolean Delete(String mgrId, SysReportNested entity, ref StringBuilder pErrorText)
		{
			if (!InputValidator.RequireNotNull(mgrId, entity, ResourceKeys.ReportNestedEntityLabel(), ref pErrorText)){ return false; }
            // Deletion needs only ReportCode; Delete7 decides which rows that key covers.
            if (!InputValidator.RequireNonEmpty(mgrId, entity.ReportCode, ResourceKeys.ReportSnoLabel(), ref pErrorText)){ return false; }

			return NestedReportService.DALInstance.Delete7(entity, ref pErrorText);
		}

        #endregion

        #region 附加功能
        /// <summary>
        /// On a failed lookup the method returns false, and entity.NestedReport keeps its previous
        /// value.
        /// </summary>
        internal Boolean LoadNestedReport(String mgrId, SysReportNested entity, ref StringBuilder pErrorText)
        {
            SysReportMain report;
            if (SysReportService.Instance.FetchRecord(mgrId, entity.ReportName, out report, ref pErrorText))
            {
                entity.NestedReport = report;
                return true;
            }
            return false;
        }

        internal void AddRecord(String mgrId, List<SysReportNested> pList, ref StringBuilder pErrorText)
        {
            // Walks the list from the end so that RemoveAt(i) only shifts items already visited.
            // For [a, b, c] where b's report cannot be found: i=2 keeps c, i=1 removes b giving
            // [a, c], and i=0 keeps a. The list is changed in place, nothing is written to the
            // DAL, and a null list throws.
            for (Int32 i = pList.Count - 1; i >= 0; i--)
            {
                SysReportNested n = pList[i];
                SysReportMain report;
                if (SysReportService.Instance.FetchRecord(mgrId, n.ReportName, out report, ref pErrorText))
                {
                    pList[i].NestedReport = report;
                }
                else
                {
                    pList.RemoveAt(i);
                }
            }
        }

        internal Boolean FetchRecord(String mgrId, SysReportNested entity, out Dictionary<String, SysReportNested> pMap, ref StringBuilder pErrorText)
        {
            if (!InputValidator.RequireNotNull(mgrId, entity, ResourceKeys.ReportNestedEntityLabel(), ref pErrorText) || !InputValidator.RequireNonEmpty(mgrId, entity.ReportCode, ResourceKeys.ReportSnoLabel(), ref pErrorText))
            {
                pMap = null;
                return false;
            }
            // The checks mirror the list overload; how the dictionary is keyed is decided by
            // SelectToDictionary.
            return NestedReportService.DALInstance.SelectToDictionary(entity, out pMap, ref pErrorText);
        }

        internal Boolean FetchRecord(String mgrId, SysReportNested entity, out List<SysReportNested> pList, ref StringBuilder pErrorText)
        {
            if (!InputValidator.RequireNotNull(mgrId, entity, ResourceKeys.ReportNestedEntityLabel(), ref pErrorText) || !InputValidator.RequireNonEmpty(mgrId, entity.ReportCode, ResourceKeys.ReportSnoLabel(), ref pErrorText))
            {
                pList = null;
                return false;
            }
            return NestedReportService.DALInstance.SelectList4(entity, out pList, ref pErrorText);
        }

        internal Boolean FetchRecord(String mgrid, String reportSNO, out DataTable dt, ref StringBuilder pErrorText)
        {
            if (!InputValidator.RequireNonEmpty(mgrid, reportSNO, ResourceKeys.ReportSnoLabel(), ref pErrorText))
            {
                dt = null;
                return false;
            }
            return NestedReportService.DALInstance.SelectTableByNo(reportSNO, out dt, ref pErrorText);
        }

        internal Boolean SelectWithNestedReports(String mgrId, SysReportNested entity, out List<SysReportNested> pList, ref StringBuilder pErrorText)
        {
            if (!InputValidator.RequireNotNull(mgrId, entity, ResourceKeys.ReportNestedEntityLabel(), ref pErrorText) || !InputValidator.RequireNonEmpty(mgrId, entity.ReportCode, ResourceKeys.ReportSnoLabel(), ref pErrorText))
            {
                pList = null;
                return false;
            }

            // The FetchRecord called here repeats the same checks, which pass because they were
            // just made.
            if (FetchRecord(mgrId, entity, out pList, ref pErrorText))
            {
                foreach (SysReportNested dr in pList)
                {
                    SysReportMain temp;
                    SysReportMain r = new SysReportMain { SNO = dr.ReportName };
                    // A report that cannot be fetched leaves that row's NestedReport unset without
                    // failing the call. true is returned whenever the list itself was read.
                    if (SysReportService.Instance.FetchRecord(mgrId, r, out temp, ref pErrorText))
                    {
                        dr.NestedReport = temp;
                    }
                }
                return true;
            }
            return false;
        }

        #endregion



		/// <summary>
		/// Same check sequence as AddRecord, including the ReportName requirement.
		/// </summary>
		internal override Boolean UpdateRecord(String mgrId, SysReportNested entity, ref StringBuilder pErrorText)
		{
			if (!InputValidator.RequireNotNull(mgrId, entity, ResourceKeys.ReportNestedEntityLabel(), ref pErrorText)){ return false; }
            if (!InputValidator.RequireNonEmpty(mgrId, entity.SNO, ResourceKeys.ReportNestedSnoLabel(), ref pErrorText)){ return false; }
            if (!InputValidator.RequireNonEmpty(mgrId, entity.ReportCode, ResourceKeys.ReportSnoLabel(), ref pErrorText)){ return false; }
            if (!InputValidator.RequireNonEmpty(mgrId, entity.ReportName, ResourceKeys.ReportNestedSnoLabel(), ref pErrorText)){ return false; }
            // Only EditTime is refreshed before the update; CreatedTime is not set here.
            entity.EditTime = DateTime.Now;
			return NestedReportService.DALInstance.Update(entity, ref pErrorText);
		}


		#endregion
        #endregion
    }
}
