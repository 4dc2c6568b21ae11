/*
 * Exposes HTTP actions for SysMaster records: add, copy, delete, delete a table's columns, fetch
 * one, list for pickers, list reference dependencies, commit scripts and update. Each action
 * collects messages in a StringBuilder, binds the request or uses an id, calls a singleton service
 * with the session caller, and writes JSON. Success returns early, and failures fall through to a
 * false response with the messages. Adding and updating also save the posted package functions as
 * children.
 */
using System;
using System.Text;
using System.Collections.Generic;

using QuanoTec.WebStart.Controllers;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using QuanoTec.Util.Com;

using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using Core2;
using Services;

namespace QuanoTec.WebApp.Service
{
    [DesignRoute("SysMaster/[action].aspx")]
    public class SysMasterController : WebAppServiceBase
    {
        // ________sys master controller action

        public void addData()
        {
            StringBuilder strMsg = new StringBuilder();
            SysMaster model = new SysMaster();

            if (this.ModelFromPostData(model, ref strMsg))
            {
                // The key is generated on the server, which replaces any posted SNO.
                model.SNO = AppEnvironment.NewGuidString();

                if (BasicInstance<SysMasterService>.Instance.AddRecord( CurrentSession.GetSessionCaller(), model, ref strMsg))
                {
                    // Child package functions are saved only after the master insert succeeds;
                    // their result does not change the true response.
                    BasicInstance<PackageFunService>.Instance.SaveChildren(CurrentSession.GetSessionCaller(), model, model.PackageFuns, ref strMsg);

                    JSON.WriteResponse(Context, true);
                    return;
                }
            }

            JSON.WriteResponseWithBuilder(Context, false, strMsg);
        }

        public void copyData()
        {
            StringBuilder strMsg = new StringBuilder();
            SysMaster src = new SysMaster();

            if (this.ModelFromPostData(src, ref strMsg))
            {
                SysMaster targeted = null;
                // CreateNew builds a new record from the posted source. The created record is not
                // sent back; the client only learns whether the call succeeded.
                if (BasicInstance<SysMasterService>.Instance.CreateNew( CurrentSession.GetSessionCaller(), src, out targeted, ref strMsg))
                {
                    JSON.WriteResponse(Context, true);
                    return;
                }
            }

            JSON.WriteResponseWithBuilder(Context, false, strMsg);
        }

        public void deleteData(string id)
        {
            StringBuilder strMsg = new StringBuilder();
            SysMaster model = new SysMaster() { SNO = id };
            if (!string.IsNullOrEmpty(id))
            {
                if (BasicInstance<SysMasterService>.Instance.RemoveRecord( CurrentSession.GetSessionCaller(), model, ref strMsg))
                {
                    JSON.WriteResponse(Context, true);
                    return;
                }
            }

            JSON.WriteResponseWithBuilder(Context, false, strMsg);
        }

        public void deleteDataByTable()
        {
            StringBuilder strMsg = new StringBuilder();

            SysMaster model = new SysMaster();

            if (this.ModelFromPostData(model, ref strMsg))
            {
                // The posted SNO is used as the TableSNO filter, so ColumnService removes the
                // columns that belong to this master, not the master record itself.
                SysSetColumn filter = new SysSetColumn() { TableSNO = model.SNO };
                if (BasicInstance<ColumnService>.Instance.Remove( CurrentSession.GetSessionCaller(), filter, ref strMsg))
                {
                    JSON.WriteResponse(Context, true);
                    return;
                }
            }

            JSON.WriteResponseWithBuilder(Context, false, strMsg);
        }

        public void getData(string id)
        {
            StringBuilder strMsg = new StringBuilder();
            SysMaster model = new SysMaster() { SNO = id };
            if (!string.IsNullOrEmpty(id))
            {
                SysMaster finded = null;
                if (BasicInstance<SysMasterService>.Instance.FetchRecord( CurrentSession.GetSessionCaller(), model, out finded, ref strMsg))
                {
                    BasicInstance<PackageFunService>.Instance.AddRecord(CurrentSession.GetSessionCaller(), finded, ref strMsg);

                    string appRequirement = string.Empty;
                    // An empty AppNO is replaced with DefaultAppNo on the fetched record before
                    // serialization, so the response shows the default rather than an empty value.
                    if (string.IsNullOrEmpty(finded.AppNO))
                        finded.AppNO = ResourceKeys.DefaultAppNo();

                    SysSetDatabase db = null;
                    if (BasicInstance<DatabaseService>.Instance.FetchRecord( CurrentSession.GetSessionCaller(), finded.AppNO, out db, ref strMsg))
                    {
                        appRequirement = db.Name;
                    }


                    ZmHash data = new ZmHash();
                    finded.WriteData(data);
                    JSON.WriteResponseWithHash(Context, true, data);
                    return;
                }
            }

            JSON.WriteResponseWithBuilder(Context, false, strMsg);
        }

        public void getDataList()
        {
            StringBuilder strMsg = new StringBuilder();

            List<SysMaster> list = null;


            if (BasicInstance<SysMasterService>.Instance.AddRecord( CurrentSession.GetSessionCaller(), out list, ref strMsg))
            {
                StringBuilder textValueCollections = new StringBuilder();
                StringBuilder idValueCollections = new StringBuilder();
                textValueCollections.Append(ResourceKeys.FIRST_ITEM());
                idValueCollections.Append(ResourceKeys.FIRST_ITEM());
                // The flag starts false and turns true at the end of each pass, so a separator
                // comes before every item except the first. The output matches the SysGlobal list.
                bool first = false;
                foreach (SysMaster info in list)
                {
                    if (first)
                    {
                        textValueCollections.Append(ResourceKeys.ITEM_SEPRATER());
                        idValueCollections.Append(ResourceKeys.ITEM_SEPRATER());
                    }

                    string textValue = info.Name;

                    if (!string.IsNullOrEmpty(info.Alias))
                    {
                        // A non-empty alias is appended between the APPENDER_SIDE markers; for
                        // example, Name "Orders" with Alias "ord" becomes Orders +
                        // TEXT_APPENDER_SIDE + ord + TEXT_APPENDER_SIDE_END.
                        textValue = textValue + ResourceKeys.TEXT_APPENDER_SIDE() + info.Alias + ResourceKeys.TEXT_APPENDER_SIDE_END();
                    }

                    textValueCollections.Append(ResourceKeys.VALUE_INDI());
                    textValueCollections.Append(textValue.Replace(ResourceKeys.VALUE_INDI(), "\\" + ResourceKeys.VALUE_INDI()));
                    textValueCollections.Append(ResourceKeys.VALUE_INDI());

                    idValueCollections.Append(ResourceKeys.VALUE_INDI());
                    // The SNO is escaped the same way as the text, with a backslash before each
                    // VALUE_INDI.
                    idValueCollections.Append(info.SNO.Replace(ResourceKeys.VALUE_INDI(), "\\" + ResourceKeys.VALUE_INDI()));
                    idValueCollections.Append(ResourceKeys.VALUE_INDI());

                    first = true;
                }
                textValueCollections.Append(ResourceKeys.LAST_ITEM());
                idValueCollections.Append(ResourceKeys.LAST_ITEM());
                // Ids and texts are wrapped as a pair under MasterListKey, ids first, matching the
                // shape the SysGlobal list sends.
                JSON listJson = new JSON().AddStringFlag(ResourceKeys.MasterListKey(), ResourceKeys.FIRST_ITEM() + idValueCollections + ResourceKeys.ITEM_SEPRATER() + textValueCollections + ResourceKeys.LAST_ITEM(), false);
                JSON.WriteResponseWithData(Context, true, listJson);
                return;
            }

            JSON.WriteResponseWithBuilder(Context, false, strMsg);
        }

        public void getRefDependencyList(string id)
        {
            StringBuilder strMsg = new StringBuilder();

            // The id must pass ValidUtil.isNormalChar before it reaches the service; otherwise
            // AbnormalCharMessage is returned with false.
            if (!ValidUtil.isNormalChar(id))
            {
                strMsg.AppendLine(ResourceKeys.AbnormalCharMessage());
                JSON.WriteResponseWithBuilder(Context, false, strMsg);
                return;
            }

            // This lookup takes the id alone, without the session caller, and its result list is
            // written out directly with true.
            ZmHashList list = BasicInstance<SysMasterService>.Instance.getRefDependencyList(id);

            JSON.WriteResponseWithList(Context, true, list);
        }

        public void updateScript()
        {
            StringBuilder strMsg = new StringBuilder();
            SysMaster model = new SysMaster();

            if (this.ModelFromPostData(model, ref strMsg))
            {
                // CommitMaster receives the posted model as bound, with no stored record loaded
                // first.
                if (BasicInstance<SysMasterService>.Instance.CommitMaster( CurrentSession.GetSessionCaller(), model, ref strMsg))
                {
                    JSON.WriteResponse(Context, true);
                    return;
                }
            }

            JSON.WriteResponseWithBuilder(Context, false, strMsg);
        }

        public void updateData()
        {
            StringBuilder strMsg = new StringBuilder();
            SysMaster model = new SysMaster();

            if (this.ModelFromPostData(model, ref strMsg))
            {
                // The posted model goes straight to UpdateRecord without a stored record being
                // loaded and merged, so the values written come from the post as bound.
                if (BasicInstance<SysMasterService>.Instance.UpdateRecord( CurrentSession.GetSessionCaller(), model, ref strMsg))
                {
                    BasicInstance<PackageFunService>.Instance.SaveChildren(CurrentSession.GetSessionCaller(), model, model.PackageFuns, ref strMsg);
                    JSON.WriteResponse(Context, true);
                    return;
                }
            }

            JSON.WriteResponseWithBuilder(Context, false, strMsg);
        }

    }



}
