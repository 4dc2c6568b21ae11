/*
 * Serves form-relation records. Add, delete, read and update follow the same pattern as the other
 * settings controllers: they call SysSetFormRelationService with the session key and write a JSON
 * success flag. The list action binds a filter model from posted data and asks GetRelationsByForm
 * for matching relations. It then builds two parallel token lists by hand, one of ExtraKey values
 * and one of captions, and wraps both in a single items entry. The lists stay aligned because each
 * pass of the loop appends to both builders.
 */
using QuanoTec.Sys.Global;
using System;
using System.Collections.Generic;
using System.Text;
using QuanoTec.Util.Com;
using Core2;

namespace QuanoTec.WebApp.Service
{
    //SysSetFormRelation 的相关服务类，新建记录 2025-07-26 14:57:58
    [QuanoTec.WebStart.Controllers.DesignRoute("SysSetFormRelation/[action].aspx")]
    public class SysSetFormRelationController : WebAppServiceBase
    {
        #region "新增方法"

        //新增方法，包括对表格相关字段的增加
        public void addData()
        {

            StringBuilder EmsgMessage = new StringBuilder();
            QuanoTec.Sys.Model.SysSetFormRelation PObj = new QuanoTec.Sys.Model.SysSetFormRelation();
            if (ModelFromPostData(PObj, ref EmsgMessage))
            {
                // A fresh GUID string overwrites any posted SerialNo before the record is added.
                PObj.SerialNo = QuanoTec.Sys.Global.AppEnvironment.NewGuidString();
                if (QuanoTec.Sys.Service.BasicInstance<Services.SysSetFormRelationService>.Instance.AddRecord(CurrentSession.GetSessionKey(), PObj, ref EmsgMessage))
                {
                    QuanoTec.Util.Com.JSON.WriteResponse(Context, true);
                    return;
                }
            }
            QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, EmsgMessage);
        }
        #endregion

        #region "删除对象"

        //删除实例的方法
        public void deleteData(string id)
        {
            StringBuilder EmsgMessage = new StringBuilder();
            QuanoTec.Sys.Model.SysSetFormRelation PObj = new QuanoTec.Sys.Model.SysSetFormRelation();
            PObj.SerialNo = id;
            // A null or empty id never reaches RemoveRecord; the response is false with an empty
            // message.
            if (!string.IsNullOrEmpty(id))
            {
                if (QuanoTec.Sys.Service.BasicInstance<Services.SysSetFormRelationService>.Instance.RemoveRecord(CurrentSession.GetSessionKey(), PObj, ref EmsgMessage))
                {
                    QuanoTec.Util.Com.JSON.WriteResponse(Context, true);
                    return;
                }
            }
            QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, EmsgMessage);
        }
        #endregion

        //用对象id或主键，查询当前数据
        public void getData(string id)
        {
            StringBuilder EmsgMessage = new StringBuilder();
            QuanoTec.Sys.Model.SysSetFormRelation PObj = new QuanoTec.Sys.Model.SysSetFormRelation();
            PObj.SerialNo = id;
            if (!string.IsNullOrEmpty(id))
            {
                QuanoTec.Sys.Model.SysSetFormRelation obj = default;
                if (QuanoTec.Sys.Service.BasicInstance<Services.SysSetFormRelationService>.Instance.FetchRecord(CurrentSession.GetSessionKey(), PObj, out obj, ref EmsgMessage))
                {
                    // IsEnabled is sent as a boolean and RowNo as an integer; every other field is
                    // sent as a string.
                    var jsonMsg = new QuanoTec.Util.Com.JSON().AddString(ResourceKeys.sFld_SNO(), obj.SerialNo).AddString(ResourceKeys.Name(), obj.Name).AddString(ResourceKeys.FormSno(), obj.FormSno).AddString(ResourceKeys.ExtraKey(), obj.ExtraKey).AddString(ResourceKeys.SubColumnSno(), obj.SubColumnSno).AddString(ResourceKeys.JoinKey(), obj.JoinKey).AddString(ResourceKeys.MainColumnSno(), obj.MainColumnSno).AddBool(ResourceKeys.IsEnabled(), obj.IsEnabled).AddInt(ResourceKeys.RowNo(), obj.RowNo).AddString(ResourceKeys.sFld_Remark(), obj.Remark);
                    QuanoTec.Util.Com.JSON.WriteResponseWithData(Context, true, jsonMsg);
                    return;
                }
            }
            QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, EmsgMessage);
        }
        #region "获取列表"

        //用 PObj 对象，Post方式获取
        public void getDataList()
        {
            StringBuilder EmsgMessage = new StringBuilder();
            QuanoTec.Sys.Model.SysSetFormRelation PObj = new QuanoTec.Sys.Model.SysSetFormRelation();
            // A binding failure ends the request here, before GetRelationsByForm runs.
            if (!ModelFromPostData(PObj, ref EmsgMessage))
            {
                QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, EmsgMessage);
                return;
            }
            List<QuanoTec.Sys.Model.SysSetFormRelation> listObj;
            if (QuanoTec.Sys.Service.BasicInstance<Services.SysSetFormRelationService>.Instance.GetRelationsByForm(CurrentSession.GetSessionKey(), PObj, out listObj, ref EmsgMessage))
            {
                // str gathers the caption and values the ExtraKey of each relation, in the same
                // order, so entry n of one list belongs to entry n of the other.
                var str = new StringBuilder();
                var values = new StringBuilder();
                str.Append(ResourceKeys.jsonslt());
                values.Append(ResourceKeys.jsonslt());
                // Isfst puts the separator before every item except the first, so three relations
                // give each builder two separators.
                bool Isfst = true;
                foreach (QuanoTec.Sys.Model.SysSetFormRelation obj in listObj)
                {
                    if (!Isfst)
                    {
                        str.Append(ResourceKeys.jsonsep());
                        values.Append(ResourceKeys.jsonsep());
                    }
                    Isfst = false;
                    // The caption is Name, with Remark added between the two ResourceKeys bracket
                    // tokens only when Remark is non-empty; an empty Remark leaves the caption as
                    // Name alone.
                    string tption = obj.Name;
                    if (!string.IsNullOrEmpty(obj.Remark))
                    {
                        tption = tption + ResourceKeys.jsonFldKVJo() + obj.Remark + ResourceKeys.jsonFldKVJoE();
                    }
                    str.Append(ResourceKeys.jsonFldV());
                    // Backslashes are doubled before the field-quote token is escaped, so the
                    // backslashes added as escapes are not doubled again; for example, a caption
                    // a\b goes out as a\\b.
                    str.Append(tption.Replace("\\", "\\\\").Replace(ResourceKeys.jsonFldV(), "\\" + ResourceKeys.jsonFldV()));
                    str.Append(ResourceKeys.jsonFldV());
                    values.Append(ResourceKeys.jsonFldV());
                    // ExtraKey is escaped in the same two steps as the caption.
                    values.Append(obj.ExtraKey.Replace("\\", "\\\\").Replace(ResourceKeys.jsonFldV(), "\\" + ResourceKeys.jsonFldV()));
                    values.Append(ResourceKeys.jsonFldV());
                }
                // With an empty list, each builder holds only the opening and closing tokens.
                str.Append(ResourceKeys.jsonendt());

                values.Append(ResourceKeys.jsonendt());
                // The values list is placed before the captions list, and one more opening and
                // closing pair wraps both; this text was escaped above and is passed to
                // AddStringFlag with the flag false.
                var jsonMsg = new QuanoTec.Util.Com.JSON().AddStringFlag(ResourceKeys.items(), ResourceKeys.jsonslt() + values + ResourceKeys.jsonsep() + str + ResourceKeys.jsonendt(), false);
                // The success response also carries any text the service left in EmsgMessage.
                QuanoTec.Util.Com.JSON.WriteResponseJson(Context, true, EmsgMessage.ToString(), jsonMsg, string.Empty);
                return;
            }
            QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, EmsgMessage);
        }
        #endregion

        #region "更新对象"

        //更新对象方法
        public void updateData()
        {
            StringBuilder EmsgMessage = new StringBuilder();
            QuanoTec.Sys.Model.SysSetFormRelation PObj = new QuanoTec.Sys.Model.SysSetFormRelation();
            if (ModelFromPostData(PObj, ref EmsgMessage))
            {
                // Updates with the posted values as bound; no new serial number is assigned.
                if (QuanoTec.Sys.Service.BasicInstance<Services.SysSetFormRelationService>.Instance.UpdateRecord(CurrentSession.GetSessionKey(), PObj, ref EmsgMessage))
                {
                    QuanoTec.Util.Com.JSON.WriteResponse(Context, true);
                    return;
                }
            }
            QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, EmsgMessage);
        }
        #endregion
    }
}
