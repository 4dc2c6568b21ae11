/*
 * Validates and forwards create, update, delete and query requests for records that bind a form
 * (FormSno) to a print page (PrintPageCode); the data work is done by the inherited DALInstance.
 * Every entry point that validates runs its InputValidator checks in order and stops at the first
 * failure, returning false before any data call; the query methods also return a null list in that
 * case. Reads come at two depths. FetchRecord and QueryPrintPages return rows as selected, while
 * GetPrintPages also attaches each row's form through SetFormService and its print set through
 * PrintSetService. GetAvailablePrintPages builds on GetPrintPages and keeps only the rows whose
 * print set was found.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Core2;
using DataAccess2;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using QuanoTec.Util.Com;

namespace Services
{
    internal class SysSetFormPrintPageService
        : BasicCoreBase<SysSetFormPrintPage, SysSetFormPrintPageService, FormPrintPageDal>
    {
        /// <summary>
        /// 新增
        /// </summary>
        internal override bool AddRecord(string connString, SysSetFormPrintPage entity, ref StringBuilder errorInfo)
        {
            #region 基本约束验证
            // Checks run left to right and short-circuit. A null entity stops before any field is
            // read, and only the first missing value among SerialNo, FormSno and PrintPageCode is
            // checked and reported.
            if (!InputValidator.RequireNotNull(connString, entity, ResourceKeys.PrintPageArgumentLabel(), ref errorInfo) ||
                !InputValidator.RequireNonEmpty(connString, entity.SerialNo, ResourceKeys.PrintPageSerialNoLabel(), ref errorInfo) ||
                !InputValidator.RequireNonEmpty(connString, entity.FormSno, ResourceKeys.KeyLabel(), ref errorInfo) ||
                !InputValidator.RequireNonEmpty(connString, entity.PrintPageCode, ResourceKeys.PrintPageCodeLabel(), ref errorInfo))
            {
                return false;
            }
            #endregion

            #region 业务规则验证
            // CreatedTime and EditTime come from two separate local DateTime.Now reads, so they
            // can differ by a few ticks. Any values the caller placed in them are overwritten.
            entity.EditTime = DateTime.Now;
            entity.CreatedTime = DateTime.Now;

            return DALInstance.Add(entity, ref errorInfo);
            #endregion
        }

        /// <summary>
        /// Only FormSno is required here. DeleteByPrintPage passes the entity to the same
        /// DeletePrintPage call; the two methods differ only in which field they require first.
        /// </summary>
        internal bool Delete(string connString, SysSetFormPrintPage entity, ref StringBuilder errorInfo)
        {
            if (!InputValidator.RequireNotNull(connString, entity, ResourceKeys.PrintPageArgumentLabel(), ref errorInfo) ||
                !InputValidator.RequireNonEmpty(connString, entity.FormSno, ResourceKeys.KeyLabel(), ref errorInfo))
            {
                return false;
            }

            return DALInstance.DeletePrintPage(entity, ref errorInfo);
        }

        /// <summary>
        /// Unlike Delete, this passes areaDatabase, unchecked, to DeletePrintPageInDatabase along
        /// with the entity.
        /// </summary>
        internal bool DeleteForDatabase(string connString, SysSetDatabase areaDatabase, SysSetFormPrintPage entity, ref StringBuilder errorInfo)
        {
            if (!InputValidator.RequireNotNull(connString, entity, ResourceKeys.PrintPageArgumentLabel(), ref errorInfo) ||
                !InputValidator.RequireNonEmpty(connString, entity.FormSno, ResourceKeys.KeyLabel(), ref errorInfo))
            {
                return false;
            }

            return DALInstance.DeletePrintPageInDatabase(areaDatabase, entity, ref errorInfo);
        }

        /// <summary>
        /// Requires PrintPageCode instead of FormSno, then makes the same DeletePrintPage call as
        /// Delete.
        /// </summary>
        internal bool DeleteByPrintPage(string connString, SysSetFormPrintPage entity, ref StringBuilder errorInfo)
        {
            if (!InputValidator.RequireNotNull(connString, entity, ResourceKeys.PrintPageArgumentLabel(), ref errorInfo) ||
                !InputValidator.RequireNonEmpty(connString, entity.PrintPageCode, ResourceKeys.PrintPageCodeLabel(), ref errorInfo))
            {
                return false;
            }

            return DALInstance.DeletePrintPage(entity, ref errorInfo);
        }

        /// <summary>
        /// Attaches the form found by FormSno, then the print set found by PrintPageCode, and
        /// returns true only when both lookups succeed. If the form is found but the print set is
        /// not, the form stays attached and false is returned. The entity itself is not
        /// null-checked.
        /// </summary>
        internal bool LoadPrintSettings(string connString, SysSetFormPrintPage entity, ref StringBuilder errorInfo)
        {
            SysSetForm form;
            var formService = BasicInstance<SetFormService>.Instance;
            if (formService.FetchRecord(connString, entity.FormSno, out form, ref errorInfo))
            {
                entity.SetForm(form);
                SysPrintSet printPage;
                var printPageService = BasicInstance<PrintSetService>.Instance;
                if (printPageService.FetchRecord(connString, entity.PrintPageCode, out printPage, ref errorInfo))
                {
                    entity.PrintPage = printPage;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Inserts nothing. For each entry it looks up the form by FormSno and the print set by
        /// PrintPageCode and attaches whichever is found. A failed lookup leaves that property as
        /// it was and the entry stays in the list, which is why GetAvailablePrintPages filters on
        /// PrintPage afterwards. The list must not be null.
        /// </summary>
        internal void AddRecord(string connString, List<SysSetFormPrintPage> entityList, ref StringBuilder errorInfo)
        {
            for (int i = entityList.Count - 1; i >= 0; i--)
            {
                SysSetFormPrintPage key = entityList[i];
                SysSetForm form;
                var formService = BasicInstance<SetFormService>.Instance;
                if (formService.FetchRecord(connString, key.FormSno, out form, ref errorInfo))
                {
                    entityList[i].SetForm(form);
                }

                SysPrintSet printPage;
                var printPageService = BasicInstance<PrintSetService>.Instance;
                if (printPageService.FetchRecord(connString, key.PrintPageCode, out printPage, ref errorInfo))
                {
                    entityList[i].PrintPage = printPage;
                }
            }
        }

        internal void GetAvailablePrintPages(UserSession user, string formSno, Hashtable keyTable, Hashtable childKeyTable, out List<SysSetFormPrintPage> apprlist, ref StringBuilder errorInfo)
        {
            SysSetFormPrintPage entity = new SysSetFormPrintPage
            {
                FormSno = formSno,
            };
            // The filter entity carries only formSno, so the rows come back from GetPrintPages
            // with forms and print sets already attached where they were found.
            if (this.GetPrintPages(user.GetCultureId(), entity, out apprlist, ref errorInfo))
            {
                // Walks backward so that RemoveAt never shifts an entry not yet visited. For
                // example, with three rows where index 2 lacks a print set, removing it leaves
                // indexes 1 and 0 in place for the next steps. If GetPrintPages fails, apprlist is
                // whatever that call set and nothing is filtered.
                for (int i = apprlist.Count - 1; i >= 0; i--)
                {
                    if (apprlist[i].PrintPage == null)
                    {
                        apprlist.RemoveAt(i);
                    }
                }
            }
        }

        /// <summary>
        /// Returns rows as SelectPrintPages yields them for the entity, with no form or print set
        /// attached.
        /// </summary>
        internal bool FetchRecord(string connString, SysSetFormPrintPage entity, out List<SysSetFormPrintPage> entityList, ref StringBuilder errorInfo)
        {
            if (!InputValidator.RequireNotNull(connString, entity, ResourceKeys.PrintPageArgumentLabel(), ref errorInfo)
                 || !InputValidator.RequireNonEmpty(connString, entity.FormSno, ResourceKeys.KeyLabel(), ref errorInfo))
            {
                entityList = null;
                return false;
            }

            return DALInstance.SelectPrintPages(entity, out entityList, ref errorInfo);
        }

        internal bool GetPrintPages(string connString, SysSetFormPrintPage entity, out List<SysSetFormPrintPage> entityList, ref StringBuilder errorInfo)
        {
            if (!InputValidator.RequireNotNull(connString, entity, ResourceKeys.PrintPageArgumentLabel(), ref errorInfo) ||
                !InputValidator.RequireNonEmpty(connString, entity.FormSno, ResourceKeys.KeyLabel(), ref errorInfo))
            {
                entityList = null;
                return false;
            }

            // FetchRecord repeats the same checks. Enrichment runs only after a successful select,
            // and its lookup failures do not change the true result.
            if (FetchRecord(connString, entity, out entityList, ref errorInfo))
            {
                AddRecord(connString, entityList, ref errorInfo);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Takes a bare key string rather than an entity and returns an untyped DataTable from
        /// SelectPrintPageTable. Only the key's emptiness is checked.
        /// </summary>
        internal bool FetchRecord(string connString, string printModeFK, out DataTable tblList, ref StringBuilder errorInfo)
        {
            if (!InputValidator.RequireNonEmpty(connString, printModeFK, ResourceKeys.KeyLabel(), ref errorInfo))
            {
                tblList = null;
                return false;
            }

            return DALInstance.SelectPrintPageTable(printModeFK, out tblList, ref errorInfo);
        }

        /// <summary>
        /// Same validation as GetPrintPages, but it stops after the select, so rows come back
        /// without a form or print set attached.
        /// </summary>
        internal bool QueryPrintPages(string connString, SysSetFormPrintPage entity, out List<SysSetFormPrintPage> entityList, ref StringBuilder errorInfo)
        {
            if (!InputValidator.RequireNotNull(connString, entity, ResourceKeys.PrintPageArgumentLabel(), ref errorInfo) ||
                !InputValidator.RequireNonEmpty(connString, entity.FormSno, ResourceKeys.KeyLabel(), ref errorInfo))
            {
                entityList = null;
                return false;
            }

            return FetchRecord(connString, entity, out entityList, ref errorInfo);
        }

        /// <summary>
        /// 修改
        /// </summary>
        internal override bool UpdateRecord(string connString, SysSetFormPrintPage entity, ref StringBuilder errorInfo)
        {
            #region 基本约束验证
            if (!InputValidator.RequireNotNull(connString, entity, ResourceKeys.PrintPageArgumentLabel(), ref errorInfo) ||
                !InputValidator.RequireNonEmpty(connString, entity.SerialNo, ResourceKeys.PrintPageSerialNoLabel(), ref errorInfo) ||
                !InputValidator.RequireNonEmpty(connString, entity.FormSno, ResourceKeys.KeyLabel(), ref errorInfo) ||
                !InputValidator.RequireNonEmpty(connString, entity.PrintPageCode, ResourceKeys.PrintPageCodeLabel(), ref errorInfo))
            {
                return false;
            }
            #endregion

            #region 业务规则验证
            // Only EditTime is stamped; CreatedTime is sent with whatever value the entity already
            // holds.
            entity.EditTime = DateTime.Now;

            return DALInstance.Update(entity, ref errorInfo);
            #endregion
        }
    }
}
