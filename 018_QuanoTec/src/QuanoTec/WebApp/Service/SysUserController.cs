/*
 * Serves JSON actions to add, delete, fetch, list and update system users through the UserService
 * singleton. The fetch, delete, list and one update path cast that singleton to
 * BasicCoreBase<SysUser, UserService, SysUserDal> to reach its generic record methods. getData and
 * getDataList both convert users to JSON through the same projection, GetJSONFromSysUser.
 * updateData loads the stored row, copies a fixed set of fields onto it from the posted model, and
 * refuses the save when a non-super user edits a super user.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Core2;
using DataAccess2;
using Services;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Service;
using QuanoTec.Util.Com;
using QuanoTec.WebApp.PortalBase;
using QuanoTec.WebStart.Controllers;

namespace QuanoTec.WebApp.Service
{
    [DesignRoute("SysUser/[action].aspx")]
    public class SysUserController : WebAppServiceBase
    {
        public void addData()
        {
            StringBuilder sbrMsg = new StringBuilder();
            var sysUser = new Sys.Model.SysUser();
            if (this.ModelFromPostData(sysUser, ref sbrMsg))
            {
                // The serial number is assigned on the server, replacing any value in the posted
                // JSON. Unlike the WebSocket add action, it is not returned to the client.
                sysUser.SerialNo = AppEnvironment.NewGuidString();
                if (BasicInstance<UserService>.Instance.AddRecord(CurrentSession.GetCultureId(), sysUser, ref sbrMsg))
                {
                    Util.Com.JSON.WriteResponse(Context, true);
                    return;
                }
            }
            Util.Com.JSON.WriteResponseWithBuilder(Context, false, sbrMsg);
        }

        public void deleteData(string id)
        {
            StringBuilder sbrMsg = new StringBuilder();
            var sysUser = new Sys.Model.SysUser { SerialNo = id };
            if (!string.IsNullOrEmpty(id))
            {
                // This cast throws InvalidCastException if the singleton is not that BasicCoreBase
                // type, so the action depends on UserService deriving from it.
                if (((BasicCoreBase<Sys.Model.SysUser, UserService, SysUserDal>)BasicInstance<UserService>.Instance).RemoveRecord(CurrentSession.GetCultureId(), sysUser, ref sbrMsg))
                {
                    Util.Com.JSON.WriteResponse(Context, true);
                    return;
                }
            }
            Util.Com.JSON.WriteResponseWithBuilder(Context, false, sbrMsg);
        }

        public void getData(string id)
        {
            StringBuilder sbrMsg = new StringBuilder();
            var webUser = new Sys.Model.SysUser { SerialNo = id };
            if (!string.IsNullOrEmpty(id))
            {
                Sys.Model.SysUser result = null;
                if (((BasicCoreBase<Sys.Model.SysUser, UserService, SysUserDal>)BasicInstance<UserService>.Instance).FetchRecord(CurrentSession.GetCultureId(), webUser, out result, ref sbrMsg))
                {
                    var jsonResult = GetJSONFromSysUser(result);
                    Util.Com.JSON.WriteResponseWithData(Context, true, jsonResult);
                    return;
                }
            }
            Util.Com.JSON.WriteResponseWithBuilder(Context, false, sbrMsg);
        }

        private Util.Com.JSON GetJSONFromSysUser(Sys.Model.SysUser sysUser)
        {
            StringBuilder sbr = new StringBuilder();
            // Only this empty string is ever written under the DeptName key; the user's own fields
            // supply nothing for it.
            string DBNull = string.Empty;
            // This projection sets the key names and value types the client receives: strings for
            // most fields, a bool for IsEnabled and an int for RowNo. The user's Phone is not
            // included.
            var json = new Util.Com.JSON()
                .AddString(ResourceKeys.Sno(), sysUser.SerialNo)
                .AddString(ResourceKeys.Name(), sysUser.Name)
                .AddString(ResourceKeys.UserId(), sysUser.UserID)
                .AddString(ResourceKeys.DisplayName(), sysUser.DisplayName)
                .AddString(ResourceKeys.DeptName(), DBNull)
                .AddBool(ResourceKeys.IsEnabled(), sysUser.IsEnabled)
                .AddString(ResourceKeys.Remark(), sysUser.Remark)
                .AddInt(ResourceKeys.RowNo(), sysUser.RowNo)
                ;

            return json;

        }

        public void getDataList()
        {
            List<Sys.Model.SysUser> list;
            StringBuilder sbrMsg = new StringBuilder();
            // This AddRecord overload, called with an out list, fills list on success. Each user
            // is then converted with GetJSONFromSysUser and wrapped in an array under DataList.
            if (((BasicCoreBase<Sys.Model.SysUser, UserService, SysUserDal>)BasicInstance<UserService>.Instance).AddRecord(CurrentSession.GetCultureId(), out list, ref sbrMsg))
            {
                // An empty list still produces a success response with an empty DataList array.
                List<Util.Com.JSON> jsonList = new List<JSON>();
                foreach (var item in list)
                {
                    var json = GetJSONFromSysUser(item);
                    jsonList.Add(json);
                }
                Util.Com.JSON.WriteResponseWithData(Context, true, new Util.Com.JSON().AddArray(ResourceKeys.DataList(), jsonList));
                return;
            }
            Util.Com.JSON.WriteResponseWithBuilder(Context, false, sbrMsg);
        }

        public void updateData()
        {
            StringBuilder sbrMsg = new StringBuilder();
            var receiveModel = new Sys.Model.SysUser();
            if (this.ModelFromPostData(receiveModel, ref sbrMsg))
            {
                Sys.Model.SysUser dbData = null;
                // The posted model is passed as the lookup argument and the stored row comes back
                // in dbData. Edits are applied to that row, so any field not copied below keeps
                // its stored value.
                if (((BasicCoreBase<Sys.Model.SysUser, UserService, SysUserDal>)BasicInstance<UserService>.Instance).FetchRecord(CurrentSession.GetCultureId(), receiveModel, out dbData, ref sbrMsg))
                {
                    //允许修改的字段设置在这里
                    dbData.Name = receiveModel.Name;
                    dbData.UserID = receiveModel.UserID;
                    dbData.Phone = receiveModel.Phone;
                    dbData.DisplayName = receiveModel.DisplayName;
                    dbData.IsEnabled = receiveModel.IsEnabled;
                    dbData.Remark = receiveModel.Remark;
                    // dbData.IsSuper is the stored value, because IsSuper is never copied from the
                    // request. The check runs after the in-memory edits but before saving, so a
                    // blocked edit persists nothing and returns failure with no message.
                    if(!CurrentSession.CurrentUser.IsSuper && dbData.IsSuper)
                    {
                        Util.Com.JSON.WriteResponse(Context, false);
                        return;
                    }
                    // The merged stored row is saved, not the posted model.
                    if (BasicInstance<UserService>.Instance.UpdateRecord(CurrentSession.GetCultureId(), dbData, ref sbrMsg))
                    {
                        Util.Com.JSON.WriteResponse(Context, true);
                        return;
                    }
                }
            }
            Util.Com.JSON.WriteResponseWithBuilder(Context, false, sbrMsg);

        }
    }
}
