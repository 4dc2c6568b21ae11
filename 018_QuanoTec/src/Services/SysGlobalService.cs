/*
 * Handles SysGlobal records on top of BasicCoreBase, trimming four code fields with
 * TextHelper.TrimSuffix on both the add and update paths so that stored codes are normalized the
 * same way. SaveAsNew copies a stored record under a new GUID SerialNo, takes only the name and
 * remark from the input, and inserts the copy through AddRecord. ValidateGlobal checks a record
 * against the logged-on user: its required fields, a default ViewPath, and that the database
 * record named by ViewPath exists. Failures come back as false with text appended to msg.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.DAL;
using QuanoTec.Sys.Global;
using QuanoTec.Util.Com;
using Microsoft.Data.Sqlite;
using QuanoTec.Sys.Resources;
using QuanoTec.Sys.Service;
using Storage;

namespace Services
{
    internal class SysGlobalService : BasicCoreBase<SysGlobal, SysGlobalService, SysGlobalDal>
    {
        /// <summary>
        /// ModuleCode, DefaultAppCodeName, CompanyCode and DefaultCategoryCodeName are trimmed in
        /// place on the caller's object before the insert.
        /// </summary>
        internal override bool AddRecord(string remoteip, SysGlobal mod, ref StringBuilder msg)
        {
            mod.ModuleCode = Storage.TextHelper.TrimSuffix(mod.ModuleCode);
            mod.DefaultAppCodeName = Storage.TextHelper.TrimSuffix(mod.DefaultAppCodeName);

            mod.CompanyCode = Storage.TextHelper.TrimSuffix(mod.CompanyCode);
            mod.DefaultCategoryCodeName = Storage.TextHelper.TrimSuffix(mod.DefaultCategoryCodeName);
            return base.Add(remoteip, mod, true, ref msg);
        } 

        internal bool SaveAsNew(string remoteip, SysGlobal mod, ref StringBuilder msg)
        {
            if (!InputValidator.RequireNotNull(remoteip, mod, GetTName(), ref msg))
            {
                return false;
            }
            // The SNO label is prefixed with the table name from GetTName, so the message names
            // this table's field.
            if (!InputValidator.RequireNonEmpty(remoteip, mod.SerialNo, GetTName() + SQLKeyword.SNO, ref msg))
            {
                return false;
            } 
            //1.查询现有记录
            SysGlobal EditorMod; 
            // The source record is loaded by its SerialNo, and every field that is not overwritten
            // below keeps its stored value in the copy.
            if (!Instance.FetchRecord(remoteip, mod.SerialNo, out EditorMod, ref msg))
            {
                return false;
            }   
            //2.更新编辑记录
            EditorMod.SerialNo = AppEnvironment.NewGuidString();          
            EditorMod.Name = mod.Name;
            EditorMod.Remark = mod.Remark;
            EditorMod.CreatedTime = DateTime.Now;
            EditorMod.EditTime = DateTime.Now;  
            // Inserting through AddRecord means the copy's code fields get trimmed like any other
            // insert.
            if (!Instance.AddRecord(remoteip, EditorMod, ref msg))
            {
                return false;
            }  
            Dictionary<string, string> dic = new Dictionary<string, string>(); 
            return true;
        }
        #region 全局参数设置

        /// <summary>
        /// Delegates to the base removal by serial, with no extra checks.
        /// </summary>
        internal override bool RemoveRecord(string remoteip, string SNO, ref StringBuilder msg)
        {
            bool rslt = base.RemoveRecord(remoteip, SNO, ref msg);
            return rslt;
        }

        internal bool ValidateGlobal(UserSession logonUser, SysGlobal mod, ref StringBuilder msg)
        {
            // The first check uses the server culture because logonUser may be null at this point;
            // the later checks use the user's culture from GetCultureId.
            if (!InputValidator.RequireNotNull(Lang.ServerCultureTag, logonUser, GetTName(), ref msg))
            {
                return false;
            }
            if (!InputValidator.RequireNotNull(logonUser.GetCultureId(), mod, GetTName(), ref msg))
            {
                return false;
            }
            if (!InputValidator.RequireNonEmpty(logonUser.GetCultureId(), mod.SerialNo, GetTName() + SQLKeyword.SNO, ref msg))
            {
                return false;
            }
            // ModuleVersion is required, and its message label is built from the table name and
            // SQLKeyword.ReFrom.
            if (!InputValidator.RequireValue(logonUser.GetCultureId(), mod.ModuleVersion, GetTName() + SQLKeyword.ReFrom, ref msg))
            {
                return false;
            }

            SysSetDatabase dbMod = null;
            // An empty ViewPath is replaced with SQLKeyword.EDT on the caller's object before the
            // lookup, so validation can change mod.
            if (string.IsNullOrEmpty(mod.ViewPath))
            {
                mod.ViewPath = SQLKeyword.EDT;
            }
            // ViewPath is used as the SerialNo of a SysSetDatabase record, and validation fails if
            // DatabaseService cannot fetch that record.
            SysSetDatabase QueryCondition = new SysSetDatabase() { SerialNo = mod.ViewPath };
            if (!DatabaseService.Instance.FetchRecord(logonUser.GetCultureId(), QueryCondition, out dbMod, ref msg))
            {
                return false;
            }
            if (!string.IsNullOrEmpty(mod.ModuleName))
            {
                try
                {
                    Hashtable ht = new Hashtable();
                    Hashtable exec = new Hashtable();
                    _ = ht[SQLKeyword.Remark];
                }
                catch (Exception ex)
                {
                    var age = Lang.GetString(logonUser.GetCultureId(), LangID.cbkb);
                    msg.Append(age);
                    Logger.Instance.Enqueue(age + ": " + ex.ToString(), LogType.SystemError,
                       logonUser.RemoteIP, LogEventCode.EventCodeInternal06, logonUser.CurrentUser.UserID,logonUser.CurrentUser.SerialNo, AppEnvironment.CurProjectId);
                    return false;
                }
            }
            return true;
        }
        #endregion


        /// <summary>
        /// Returns the SysGlobal records for the given appNO, as selected by the data layer's
        /// SelectListByAppNO.
        /// </summary>
        internal bool FetchRecord(string remoteip, string appNO, out List<SysGlobal> modList, ref StringBuilder msg)
        {
            return DALInstance.SelectListByAppNO(remoteip, appNO, out modList, ref msg);
        }
        internal override bool UpdateRecord(string remoteip, SysGlobal mod, ref StringBuilder msg)
        {
            // These are the same four trims as AddRecord, so updates and inserts store the code
            // fields in the same form.
            mod.ModuleCode = Storage.TextHelper.TrimSuffix(mod.ModuleCode);
            mod.DefaultAppCodeName = Storage.TextHelper.TrimSuffix(mod.DefaultAppCodeName);

            mod.CompanyCode = Storage.TextHelper.TrimSuffix(mod.CompanyCode);
            mod.DefaultCategoryCodeName = Storage.TextHelper.TrimSuffix(mod.DefaultCategoryCodeName);

            SysGlobal tempmod;
            // The record returned through tempmod is discarded, and only the success flag of
            // base.Update is passed back.
            return base.Update(remoteip, mod, out tempmod, true, ref msg);
        }


    }
}
