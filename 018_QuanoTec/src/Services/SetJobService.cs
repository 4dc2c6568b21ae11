/*
 * Checks a SysSetJob record and passes it to JobSettingsDAL to insert or update it, reporting
 * problems through the shared Msg builder. Both methods return false as soon as a check fails,
 * before storage is touched.
 */
using System;
using System.Text;
using DataAccess2;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using ResourceKeys = Core2.ResourceKeys;

namespace Services
{
    internal class SetJobService : BasicCoreBase<SysSetJob, SetJobService, JobSettingsDAL>
    {
        override internal bool AddRecord(string UserGuid, SysSetJob BModel, ref StringBuilder Msg)
        {
            
            // The || chain stops at the first failing check, so Msg gets that check's message only
            // and the fields after it are not examined.
            if(!InputValidator.RequireNotNull(UserGuid, BModel, ResourceKeys.SysSetJob_id(), ref Msg)
                || !InputValidator.RequireNonEmpty(UserGuid, BModel.SerialNo, ResourceKeys.SysSetJob_SNO(), ref Msg)
                || !InputValidator.RequireValue(UserGuid, BModel.Name, ResourceKeys.Common_Name(), ref Msg))
            {
                return false;
            }
            BModel.EditTime = DateTime.Now;
            // The two stamps come from separate DateTime.Now reads, so they can differ by a few
            // ticks.
            BModel.CreatedTime = DateTime.Now;
            return DALInstance.Add(BModel, ref Msg);
        }

        override internal bool UpdateRecord(string UserGuid, SysSetJob BModel, ref StringBuilder Msg)
        {
            
            if (!InputValidator.RequireNotNull(UserGuid, BModel, ResourceKeys.SysSetJob_id(), ref Msg)
                || !InputValidator.RequireNonEmpty(UserGuid, BModel.SerialNo, ResourceKeys.SysSetJob_SNO(), ref Msg)
                || !InputValidator.RequireValue(UserGuid, BModel.Name, ResourceKeys.Common_Name(), ref Msg))
            {
                return false;
            }
            // Only EditTime is refreshed on update; CreatedTime keeps whatever value the caller's
            // model carries.
            BModel.EditTime = DateTime.Now;
            return DALInstance.Update(BModel, ref Msg);
        }
    }
}
