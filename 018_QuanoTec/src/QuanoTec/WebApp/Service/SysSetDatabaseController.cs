/*
 * Exposes web actions that manage stored database-connection records through DatabaseService: add,
 * delete, fetch and list them, test their connections, keep a per-record exclusion list, look up a
 * named object's type and run posted query text against a stored connection. Each action creates
 * an error buffer sberr and passes it to model binding and service calls, which append messages to
 * it on failure. On success an action writes its response and returns at once, so the shared
 * failure write at the end runs only when some step fails. Records are identified by SerialNo:
 * lookups send a fresh SysSetDatabase with only SerialNo set, and each DatabaseService call also
 * receives the current session id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

using com.jalvanix.ixritec.appcom.common;
using com.jalvanix.ixritec.appcom.common.framework;

using QuanoTec.Framework.ETL;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Resources;
using QuanoTec.Util;
using QuanoTec.Sys.Service;
using QuanoTec.Util.Com;
using Services;

using QuanoTec.WebStart.Controllers;

namespace QuanoTec.WebApp.Service
{
    [DesignRoute("SysSetDatabase/[action].aspx")]
    public class SysSetDatabaseController : WebAppServiceBase
    {
        /// <summary>
        /// Binds the posted values into a new entity and only then sets SerialNo, so a fresh GUID
        /// string replaces any SerialNo the client posted; if binding fails, AddRecord is never
        /// reached and sberr holds the binding errors.
        /// </summary>
        public void addData()
        {
            StringBuilder sberr = new StringBuilder();
            SysSetDatabase entity = new SysSetDatabase();
            if (ModelFromPostData(entity, ref sberr))
            {
                entity.SerialNo = AppEnvironment.NewGuidString();
                if (BasicInstance<DatabaseService>.Instance.AddRecord(CurrentSession.GetSessionId(), entity, ref sberr))
                {
                    JSON.WriteResponse(Context, true);
                    return;
                }
            }
            JSON.WriteResponseWithBuilder(Context, false, sberr);
        }
        /// <summary>
        /// A null or empty id short-circuits before RemoveRecord, so the failure response then
        /// carries an empty sberr.
        /// </summary>
        public void deleteData(string id)
        {
            StringBuilder sberr = new StringBuilder();
            SysSetDatabase entitytag = new SysSetDatabase();
            entitytag.SerialNo = id;
            if (!string.IsNullOrEmpty(id) && BasicInstance<DatabaseService>.Instance.RemoveRecord(CurrentSession.GetSessionId(), entitytag, ref sberr))
            {
                JSON.WriteResponse(Context, true);
                return;
            }
            JSON.WriteResponseWithBuilder(Context, false, sberr);
        }
        /// <summary>
        /// cancel == 1 removes tname from the record's ExcludeObjs, and any other value adds it;
        /// the Contains checks make both idempotent, though UpdateRecord still runs. Example:
        /// ExcludeObjs ["A"], tname "B", cancel 0 gives ["A","B"], which JoinList writes back into
        /// ExcludeObjStr before the update.
        /// </summary>
        public void excludeData(string id, string tname, int cancel)
        {
            //排除同步(即从同步列表中剔除)
            StringBuilder sberr = new StringBuilder();
            SysSetDatabase entity;
            SysSetDatabase entitytag = new SysSetDatabase();
            entitytag.SerialNo = id;
            // Only tname is checked here; an empty id is passed on to FetchRecord, which decides
            // whether a record is found.
            if (!string.IsNullOrEmpty(tname) && BasicInstance<DatabaseService>.Instance.FetchRecord(CurrentSession.GetSessionId(), entitytag, out entity, ref sberr) && !string.IsNullOrEmpty(tname))
            {
                List<string> lst = entity.ExcludeObjs;
                if (cancel == 1)
                {//取消排除
                    if (lst.Contains(tname)) lst.Remove(tname);
                }
                else
                {//添加排除
                    if (!lst.Contains(tname)) lst.Add(tname);
                }
                entity.ExcludeObjStr = SysSetDatabase.JoinList(lst);
                if (BasicInstance<DatabaseService>.Instance.UpdateRecord(CurrentSession.GetSessionId(), entity, ref sberr))
                {
                    JSON.WriteResponse(Context, true);
                    return;
                }
            }
            JSON.WriteResponseWithBuilder(Context, false, sberr);
        }
        /// <summary>
        /// Fetches the stored record and has PhysicalFactory.ResolveTableEntityType fill
        /// entitytag2.EntityType for tname against that database. The label is Page_CreateView for
        /// CustomView, Page_CreateMetaView for View and Page_CreateTable for any other type.
        /// </summary>
        public void checkCreateData(string id, string tname)
        {
            //检查或创建数据
            StringBuilder sberr = new StringBuilder();
            SysSetDatabase entity;
            SysSetDatabase entitytag = new SysSetDatabase();
            entitytag.SerialNo = id;
            if (!string.IsNullOrEmpty(tname) && BasicInstance<DatabaseService>.Instance.FetchRecord(CurrentSession.GetSessionId(), entitytag, out entity, ref sberr))
            {
                SysSetTable entitytag2 = new SysSetTable();
                entitytag2.ViewName = tname;
                if (PhysicalFactory.ResolveTableEntityType(entitytag2, entity, sberr))
                {
                    var type = entitytag2.EntityType;
                    string tag = Lang.SysSetDatabase.Page_CreateTable;
                    if (type == EntityTableType.CustomView)
                    {
                        tag = Lang.SysSetDatabase.Page_CreateView;
                    }
                    else if (type == EntityTableType.View)
                    {
                        tag = Lang.SysSetDatabase.Page_CreateMetaView;
                    }
                    // tname is sent as both the entity name and the table name; EntityMsg carries
                    // whatever sberr already holds, so messages appended during resolution reach
                    // the client even though the flag is true.
                    JSON dic = new JSON().AddString(Lang.SysSetDatabase.EntityName, tname).AddString(Lang.SysSetDatabase.EntityTableName, tname).AddString(Lang.SysSetDatabase.EntityType, type.ToString())
                        .AddString(Lang.SysSetDatabase.EntityTag, tag).AddString(Lang.SysSetDatabase.EntityMsg, sberr.ToString());
                    JSON.WriteResponseWithData(Context, true, dic);
                    return;
                }
            }
            JSON.WriteResponseWithBuilder(Context, false, sberr);
        }
        /// <summary>
        /// The fetched record is serialised with WriteData into a ZmHash and returned as the
        /// response body.
        /// </summary>
        public void getData(string id)
        {
            StringBuilder sberr = new StringBuilder();
            SysSetDatabase entitytag = new SysSetDatabase();
            entitytag.SerialNo = id;
            if (!string.IsNullOrEmpty(id))
            {
                SysSetDatabase entity = null;
                if (BasicInstance<DatabaseService>.Instance.FetchRecord(CurrentSession.GetSessionId(), entitytag, out entity, ref sberr))
                {
                    ZmHash dic = new ZmHash();
                    entity.WriteData(dic);
                    JSON.WriteResponseWithHash(Context, true, dic);
                    return;
                }
            }
            JSON.WriteResponseWithBuilder(Context, false, sberr);
        }
        /// <summary>
        /// Records with IsMain &gt; 0 are inserted at the front and the others are appended in
        /// fetch order. Example: [A, B(main), C] becomes [B, A, C]; with two main records [M1, M2]
        /// the later one ends up first, giving [M2, M1].
        /// </summary>
        public void getDataList()
        {
            List<SysSetDatabase> lst;
            StringBuilder sberr = new StringBuilder();
            if (BasicInstance<DatabaseService>.Instance.AddRecord(CurrentSession.GetSessionId(), out lst, ref sberr))
            {
                var hashLst = new ZmHashList();
                foreach (SysSetDatabase entity in lst)
                {
                    ZmHash dic = new ZmHash();
                    entity.WriteData(dic);
                    if (entity.IsMain > 0)
                        hashLst.Insert(0, dic);
                    else
                        hashLst.Add(dic);
                }
                var hash = new ZmHash();
                // The list is wrapped under the EntityList key instead of being sent as the
                // top-level body.
                hash.Add(Lang.SysSetDatabase.EntityList, hashLst);
                JSON.WriteResponseWithHash(Context, true, hash);
                return;
            }
            JSON.WriteResponseWithBuilder(Context, false, sberr);
        }
        /// <summary>
        /// Tests the posted settings without saving them. Both outcomes format a localised message,
        /// passing Name and, on failure, the sberr text as format arguments; a binding failure
        /// instead falls through to the plain sberr response.
        /// </summary>
        public void testConnectionData()
        {
            //数据库管理-测试设定的数据库的连接
            StringBuilder sberr = new StringBuilder();
            SysSetDatabase entity = new SysSetDatabase();
            if (ModelFromPostData(entity, ref sberr))
            {
                if (BasicInstance<DatabaseService>.Instance.ValidateConnection(CurrentSession.GetSessionId(), entity, ref sberr))
                {
                    string str = Lang.GetString(CurrentSession.GetSessionId(), Lang.SysSetDatabase.TestConnectionSuccess);
                    JSON.WriteResponseWithMessage(Context, true, string.Format(str, entity.Name));
                    return;
                }
                else
                {
                    string str = Lang.GetString(CurrentSession.GetSessionId(), Lang.SysSetDatabase.TestConnectionFail);
                    JSON.WriteResponseWithMessage(Context, false, string.Format(str, entity.Name, sberr.ToString()));
                    return;
                }
            }
            JSON.WriteResponseWithBuilder(Context, false, sberr);
        }
        /// <summary>
        /// Same as testConnectionData, but the connection settings come from the stored record
        /// found by id rather than from the posted values.
        /// </summary>
        public void testDataConnection(string id)
        {
            //数据库管理-测试标记的数据库的连接
            StringBuilder sberr = new StringBuilder();
            SysSetDatabase entity = new SysSetDatabase();
            entity.SerialNo = id;
            //由数据库配置表查询出数据进行连接测试
            SysSetDatabase entityExiest;
            if (BasicInstance<DatabaseService>.Instance.FetchRecord(CurrentSession.GetSessionId(), entity, out entityExiest, ref sberr))
            {
                if (BasicInstance<DatabaseService>.Instance.ValidateConnection(CurrentSession.GetSessionId(), entityExiest, ref sberr))
                {
                    string str = Lang.GetString(CurrentSession.GetSessionId(), Lang.SysSetDatabase.TestConnectionSuccess);
                    JSON.WriteResponseWithMessage(Context, true, string.Format(str, entityExiest.Name));
                    return;
                }
                else
                {
                    string str = Lang.GetString(CurrentSession.GetSessionId(), Lang.SysSetDatabase.TestConnectionFail);
                    JSON.WriteResponseWithMessage(Context, false, string.Format(str, entityExiest.Name, sberr.ToString()));
                    return;
                }
            }
            JSON.WriteResponseWithBuilder(Context, false, sberr);
        }
        /// <summary>
        /// No SerialNo is generated here, so the bound values, including the posted SerialNo, go to
        /// UpdateRecord as they are.
        /// </summary>
        public void updateData()
        {
            StringBuilder sberr = new StringBuilder();
            SysSetDatabase entity = new SysSetDatabase();
            if (ModelFromPostData(entity, ref sberr) && BasicInstance<DatabaseService>.Instance.UpdateRecord(CurrentSession.GetSessionId(), entity, ref sberr))
            {
                JSON.WriteResponse(Context, true);
                return;
            }
            JSON.WriteResponseWithBuilder(Context, false, sberr);
        }
        /// <summary>
        /// Of the posted entity, only SerialNo and Remark are used: SerialNo locates the stored
        /// record, which supplies the connection, and Remark is passed as the query text to
        /// PhysicalFactory.QueryToReturnMsg.
        /// </summary>
        public void execSqlAndReturnData()
        {
            StringBuilder sberr = new StringBuilder();
            SysSetDatabase entity = new SysSetDatabase();
            if (ModelFromPostData(entity, ref sberr))
            {
                SysSetDatabase entityExiest;
                if (BasicInstance<DatabaseService>.Instance.FetchRecord(CurrentSession.GetSessionId(), new SysSetDatabase() { SerialNo = entity.SerialNo }, out entityExiest, ref sberr))
                {
                    // The response flag is true as soon as the record is found, whatever the
                    // returned ZmReturnMsg holds.
                    ZmReturnMsg msg = PhysicalFactory.QueryToReturnMsg(entityExiest, entity.Remark);
                    JSON.WriteResponseWithHash(Context, true, msg);
                    return;
                }
            }
            JSON.WriteResponseWithBuilder(Context, false, sberr);
        }
    }
}
