/*
 * Checks a SysSetScript record and passes it to ScriptSettingsDAL to insert or update it. Failures
 * are written to Msg and returned as false before the DAL call is made.
 */
using System;
using System.Text;
using DataAccess2;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using ResourceKeys = Core2.ResourceKeys;

namespace Services
{
    internal class SetScriptService : BasicCoreBase<SysSetScript, SetScriptService, ScriptSettingsDAL>
    {
        override internal bool AddRecord(string UserGuid, SysSetScript BModel, ref StringBuilder Msg)
        {
            
            // The checks run in order: model, SerialNo, then Name. The first one that fails ends
            // the chain, so a null model never reaches the property reads.
            if(!InputValidator.RequireNotNull(UserGuid, BModel, ResourceKeys.SysSetScript_id(), ref Msg)
                || !InputValidator.RequireNonEmpty(UserGuid, BModel.SerialNo, ResourceKeys.SysSetScript_SNO(), ref Msg)
                || !InputValidator.RequireValue(UserGuid, BModel.Name, ResourceKeys.Common_Name(), ref Msg))
            {
                return false;
            }
            // Insert sets both EditTime and CreatedTime; UpdateRecord below sets EditTime alone,
            // so an edit leaves the creation time unchanged.
            BModel.EditTime = DateTime.Now;
            BModel.CreatedTime = DateTime.Now;
            return DALInstance.Add(BModel, ref Msg);
        }

        override internal bool UpdateRecord(string UserGuid, SysSetScript BModel, ref StringBuilder Msg)
        {
            
            if (!InputValidator.RequireNotNull(UserGuid, BModel, ResourceKeys.SysSetScript_id(), ref Msg)
                || !InputValidator.RequireNonEmpty(UserGuid, BModel.SerialNo, ResourceKeys.SysSetScript_SNO(), ref Msg)
                || !InputValidator.RequireValue(UserGuid, BModel.Name, ResourceKeys.Common_Name(), ref Msg))
            {
                return false;
            }
            BModel.EditTime = DateTime.Now;
            // Returns the DAL result directly, so false here means the update itself failed after
            // all checks passed.
            return DALInstance.Update(BModel, ref Msg);
        }
    }
}
