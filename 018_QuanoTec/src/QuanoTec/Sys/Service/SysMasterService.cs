/*
 * Manages SysMaster records through validation, duplicate-name checks and data-layer calls on top
 * of BasicCoreBase, reporting each failure as a false return with text appended to msg. Adding
 * inserts through the base class and then writes the model through CommitMaster. Creating copies a
 * stored record under a fresh GUID SerialNo and sends it through that same add path. Removal is
 * refused while any free page, report or form still references the record's SerialNo. Updates let
 * a record keep its own name but reject a name that another record holds.
 */
using System;
using System.Collections.Generic;
using System.Text;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.DAL;
using System.Data;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Resources;
using Services;
using com.jalvanix.ixritec.appcom.common.framework;

namespace QuanoTec.Sys.Service
{
	public class SysMasterService : BasicCoreBase<SysMaster, SysMasterService, SysMasterDal>
	{
        internal override bool AddRecord(string remoteip, SysMaster mod, ref StringBuilder msg)
		{
            // The && chain short-circuits, so each check runs only if the previous one passed: mod
            // must be non-null, with a non-empty SerialNo and a Name that has a value and passes
            // ValidateIdentifier.
            if (InputValidator.RequireNotNull(remoteip, mod, SQLKeyword.SysMaster, ref msg) && InputValidator.RequireNonEmpty(remoteip, mod.SerialNo, SQLKeyword.SNO, ref msg) && InputValidator.RequireValue(remoteip, mod.Name, SQLKeyword.Name, ref msg) && InputValidator.ValidateIdentifier(remoteip, mod.Name, SQLKeyword.Name, ref msg))
			{
                SysMaster tempmod = null;
                // A true result means a stored record already uses this Name, so the insert is
                // refused with the localized format message filled in with the name.
                if (DALInstance.SelectByName(mod, out tempmod, ref msg))
                {
                    //name存在！
                    string s = Lang.GetString(remoteip, LangID.chhb);
                    msg.AppendLine(string.Format(s, mod.Name));
                    return false;
                }
                // Both timestamps are stamped here, so any values the caller set on mod are
                // overwritten.
                mod.EditTime = DateTime.Now;
                mod.CreatedTime = DateTime.Now;
                // The base insert runs first and CommitMaster then writes the model through
                // UpdateModel; the method returns true only if both steps succeed.
                if (base.AddRecord(remoteip, mod, ref msg))
                {
                    return CommitMaster(remoteip, mod, ref msg);
                }
			}
            return false;
		}

        internal bool ValidateDatabaseLink(string remoteip, SysSetDatabase db, SysMaster Master, ref StringBuilder msg)
        {
            return false;
        }


        /// <summary>
        /// Passes the modeltemplatests filter straight to the data layer's QueryMasters and returns
        /// its list and result.
        /// </summary>
        internal bool FetchRecord(string remoteip, string modeltemplatests, out List<SysMaster> modList, ref StringBuilder msg)
		{
            return DALInstance.QueryMasters(remoteip, modeltemplatests, out modList, ref msg);
        }

		internal bool CreateNew(string remoteip, SysMaster mod, out SysMaster result, ref StringBuilder msg)
		{
            //检查参数合法性（mod非空，mod.Name非空）
            if (!InputValidator.RequireNotNull(remoteip, mod, SQLKeyword.SysMaster, ref msg) || !InputValidator.RequireNonEmpty(remoteip, mod.SerialNo, SQLKeyword.SNO, ref msg) || !InputValidator.RequireValue(remoteip, mod.Name, SQLKeyword.Name, ref msg))
            {
                result = null;
                return false;
            }
            //名字是否已经存在。SNO可以是非法的。（可能不存在）
            if (FetchByName(remoteip, mod, out result, ref msg) && !(result == null))
            {
                string s = Lang.GetString(remoteip, LangID.chic);
                msg.AppendLine(string.Format(s, mod.Name));
                return false;
            }
            //处理
            if (FetchRecord(remoteip, mod, out result, ref msg))
            {
				// A fresh GUID string keeps the copy's SerialNo distinct from the source record's.
				result.SerialNo = AppEnvironment.NewGuidString();
				result.Name = mod.Name;
                result.Alias = mod.Alias;
                // AddRecord repeats the duplicate-name check and commits the model itself;
                // UpdateModel then runs once more on result, and both must succeed for true.
                if (AddRecord(remoteip, result, ref msg))
                {
                    if (DALInstance.UpdateModel(result, ref msg))
                    {
                        return true;
                    }
                }
            }
            return false;
		}

        internal override bool RemoveRecord(string remoteip, SysMaster mod, ref StringBuilder msg)
        {
            if (InputValidator.RequireNotNull(remoteip, mod, SQLKeyword.SysMaster, ref msg) && InputValidator.RequireNonEmpty(remoteip, mod.SerialNo, SQLKeyword.SNO, ref msg))
            {
                SysMaster realDelete = null;
                // The delete below uses the stored record found here, not the caller's object, so
                // only SerialNo needs to be set on mod.
                if (!DALInstance.SelectBySNO(mod, out realDelete, ref msg))
                {
                    msg.AppendLine(LangID.cgne);
                    return false;
                }
                //1.检查FreeText引用（第一步暂定，由用户手动删除），如果有表单单引用共享模板，也得不到删除！
                List<SysFreePage> afreepagelist = null;
                // The return value is not checked, so a null or empty list counts as no
                // references. Free pages are checked before reports and forms, and the name of the
                // first referencing item is appended to msg.
                FreePageService.Instance.LoadListByRawField(remoteip, SQLKeyword.ModelTemplateSNO, mod.SerialNo, out afreepagelist, ref msg);
                if (afreepagelist != null && afreepagelist.Count > 0)
                {
                    msg.AppendLine(LangID.cgnf + afreepagelist[0].Name);
                    return false;
                }

                //2.检查Report引用（第一步暂定，由用户手动删除），如果有报表引用共享模板，也得不到删除！
                List<SysReportMain> arptmainlist = null;
                // Reports that reference the serial block deletion in the same way; this check
                // runs only after no free page did.
                SysReportService.Instance.LoadListByRawField(remoteip, SQLKeyword.ModelTemplateSNO, mod.SerialNo, out arptmainlist, ref msg);
                if (arptmainlist != null && arptmainlist.Count > 0)
                {
                    msg.AppendLine(LangID.cgng + arptmainlist[0].Name);
                    return false;
                }
                //3.表单引用
                List<SysSetForm> psysformlist = null;
                // Forms are the last reference check; the delete goes ahead only when all three
                // lists are empty.
                SetFormService.Instance.LoadListByRawField(remoteip, SQLKeyword.ModelTemplateSNO, mod.SerialNo, out psysformlist, ref msg);
                if (psysformlist != null && psysformlist.Count > 0)
                {
                    msg.AppendLine(LangID.cgnh + psysformlist[0].Name);
                    return false;
                }

                if (DALInstance.DeleteCore(realDelete, ref msg))
                {
                    return true;
                }
            }
            return false;
        }

        internal override bool FetchRecord(string remoteip, SysMaster mod, out SysMaster realDeleted, ref StringBuilder msg)
		{
            // A null mod fails early with a null out value, before the base lookup is reached.
            if (mod == null)
            {
                realDeleted = null;
                return false;
            }
			if (base.FetchRecord(remoteip, mod, out realDeleted, ref msg))
			{
                return true;
			}
			return false;
		}

        internal override bool FetchByName(string remoteip, SysMaster mod, out SysMaster realDeleted, ref StringBuilder msg)
        {
            // This is the same null guard as FetchRecord; CreateNew treats a true result with
            // non-null output as a duplicate name.
            if (mod == null)
            {
                realDeleted = null;
                return false;
            }
            if (base.FetchByName(remoteip, mod, out realDeleted, ref msg))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Passes sno straight to the data layer, with no validation.
        /// </summary>
        public ZmHashList getRefDependencyList(string sno)
        {
            return DALInstance.getRefDependencyList(sno);
        }

        /// <summary>
        /// AddRecord calls this after the base insert; it validates the record again and then
        /// persists the model through UpdateModel.
        /// </summary>
        internal bool CommitMaster(string remoteip, SysMaster mod, ref StringBuilder msg)
		{
            if (InputValidator.RequireNotNull(remoteip, mod, SQLKeyword.SysMaster, ref msg) && InputValidator.RequireNonEmpty(remoteip, mod.SerialNo, SQLKeyword.SNO, ref msg) && DALInstance.UpdateModel(mod, ref msg))
			{
                return true;
			}
			return false;
		}

        internal override bool UpdateRecord(string remoteip, SysMaster mod, ref StringBuilder msg)
		{
            // Name is required, with LangID.chku as its message label, and it must also pass
            // ValidateIdentifier.
            if (InputValidator.RequireNotNull(remoteip, mod, SQLKeyword.SysMaster, ref msg) && InputValidator.RequireNonEmpty(remoteip, mod.SerialNo, SQLKeyword.SNO, ref msg) && InputValidator.RequireValue(remoteip, mod.Name, LangID.chku, ref msg) && InputValidator.ValidateIdentifier(remoteip, mod.Name, SQLKeyword.Name, ref msg))
			{
                // An update is refused for any name for which AllowList.ShouldSkip returns true.
                if (AllowList.ShouldSkip(mod.Name))
                {
                    string s = Lang.GetString(remoteip, LangID.chkv);
                    msg.AppendLine(string.Format(s, mod.Name));
                    return false;
                }
                SysMaster tempmod = null;
                // A name match is a conflict only when it belongs to another record. If record A
                // is saved under its own current name, the lookup finds A itself, the serials are
                // equal, and the update continues.
                if (DALInstance.SelectByName(mod, out tempmod, ref msg) && (!mod.SerialNo.Equals(tempmod.SerialNo)))
                {
                    //name存在！【非单记录】
                    string s = Lang.GetString(remoteip, LangID.chhb);
                    msg.AppendLine(string.Format(s, mod.Name));
                    return false;
                }
				// EditTime is refreshed, while CreatedTime keeps whatever value mod already
				// carries.
				mod.EditTime = DateTime.Now;
				// UpdateModel runs only if Update succeeded, and true requires both.
				if (DALInstance.Update(mod, ref msg) && DALInstance.UpdateModel(mod, ref msg))
				{
					return true;
				}
			}
			return false;
		}
	}
}
