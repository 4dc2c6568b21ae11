/*
 * Validates and saves the tabs attached to forms. Adds and updates stamp timestamps. Tabs can be
 * read back as a DataTable or as a typed list, and all tabs of a form can be deleted by the form's
 * serial number.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using Core2;
using DataAccess2;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;

namespace Services
{
    internal class SetFormTabService : BasicCoreBase<SysSetFormTab, SetFormTabService, FormTabDal>
    {
        /// <summary>
        /// Requires the tab object, its serial number, its form serial number and a URL before
        /// inserting.
        /// </summary>
        internal override bool AddRecord(string language, QuanoTec.Sys.Model.SysSetFormTab tab, ref StringBuilder msg)
        {
            if (InputValidator.RequireNotNull(language, tab, ResourceKeys.aqpr(), ref msg) == false
                || InputValidator.RequireNonEmpty(language, tab.SerialNo, ResourceKeys.aqps(), ref msg) == false
                || InputValidator.RequireNonEmpty(language, tab.FormSno, ResourceKeys.aqkp(), ref msg) == false
                || InputValidator.RequireValue(language, tab.URL, ResourceKeys.aqpt(), ref msg) == false)
            {
                return false;
            }

            // Both timestamps use local time; the two calls can differ by a few ticks.
            tab.EditTime = System.DateTime.Now;
            tab.CreatedTime = System.DateTime.Now;

            return DALInstance.Add(tab, ref msg);
        }

        /// <summary>
        /// Only FormSno is needed; the data layer deletes the tabs of that form.
        /// SetFormService.RemoveRecord calls this while deleting a form.
        /// </summary>
        internal bool RemoveTabsOfForm(string language, QuanoTec.Sys.Model.SysSetFormTab tab, ref StringBuilder msg)
        {
            if (InputValidator.RequireNotNull(language, tab, ResourceKeys.aqpr(), ref msg) == false || InputValidator.RequireNonEmpty(language, tab.FormSno, ResourceKeys.amkp(), ref msg) == false)
            {
                return false;
            }

            return DALInstance.DeleteFormTab(tab, ref msg);
        }

        /// <summary>
        /// Returns the form's tabs as a raw DataTable; table is null when formSno is empty.
        /// </summary>
        internal bool FetchRecord(string language, string formSno, out DataTable table, ref StringBuilder msg)
        {
            if (InputValidator.RequireNonEmpty(language, formSno, ResourceKeys.amkp(), ref msg) == false)
            {
                table = null;
                return false;
            }

            return DALInstance.SelectFormTabTable(formSno, out table, ref msg);
        }

        /// <summary>
        /// The tab argument acts as a query by FormSno and returns typed tab objects.
        /// </summary>
        internal bool FetchRecord(string language, QuanoTec.Sys.Model.SysSetFormTab tab, out List<QuanoTec.Sys.Model.SysSetFormTab> tabs, ref StringBuilder msg)
        {
            if (InputValidator.RequireNotNull(language, tab, ResourceKeys.aqpr(), ref msg) == false || InputValidator.RequireNonEmpty(language, tab.FormSno, ResourceKeys.amkp(), ref msg) == false)
            {
                tabs = null;
                return false;
            }

            return DALInstance.SelectFormTabs(tab, out tabs, ref msg);
        }

        /// <summary>
        /// Update applies the same validation as AddRecord.
        /// </summary>
        internal override bool UpdateRecord(string language, QuanoTec.Sys.Model.SysSetFormTab tab, ref StringBuilder msg)
        {
            if (InputValidator.RequireNotNull(language, tab, ResourceKeys.aqpr(), ref msg) == false
                || InputValidator.RequireNonEmpty(language, tab.SerialNo, ResourceKeys.aqps(), ref msg) == false
                || InputValidator.RequireNonEmpty(language, tab.FormSno, ResourceKeys.aqkp(), ref msg) == false
                || InputValidator.RequireValue(language, tab.URL, ResourceKeys.aqpt(), ref msg) == false)
            {
                return false;
            }

            // Only EditTime is refreshed; CreatedTime keeps whatever value the tab object already
            // holds.
            tab.EditTime = System.DateTime.Now;

            return DALInstance.Update(tab, ref msg);
        }
    }
}
