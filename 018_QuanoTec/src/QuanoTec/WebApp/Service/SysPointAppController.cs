/*
 * Serves create, copy, delete, fetch, list and update requests for SysPointApp records, with each
 * action picked by name through the DesignRoute pattern. Each action makes a StringBuilder for
 * error text and fills a model from the post or sets its key from the id. It passes the current
 * session key to the shared PointAppService instance and writes a JSON reply whose success flag
 * follows the service result. When binding or the service call fails, the text gathered in msg is
 * sent back with a false flag. The list action builds two matching arrays by hand, one of serial
 * numbers and one of display names, and returns them as a single string field.
 */
using System;
using System.Collections.Generic;
using System.Text;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using QuanoTec.WebStart.Controllers;
using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.Util.Com;
using Services;
using Core2;
namespace QuanoTec.WebApp.Service
{
    /// <summary>
    /// 网站描点配置
    /// </summary>
    [DesignRoute("SysPointApp/[action].aspx")]
    public class SysPointAppController : WebAppServiceBase
    {
        #region 增删改查

        public void addData()
        {
            StringBuilder msg = new StringBuilder();
            SysPointApp model = new SysPointApp();
            // ModelFromPostData returns false and writes its reason into msg when the posted data
            // cannot fill the model; the outer else sends that msg back.
            if (this.ModelFromPostData(model, ref msg))
            {
                // A fresh GUID string replaces any SerialNo the client posted, so each insert gets
                // its own key; the reply does not return that key.
                model.SerialNo = QuanoTec.Sys.Global.AppEnvironment.NewGuidString();
                if (BasicInstance<PointAppService>.Instance.AddRecord(this.CurrentSession.GetSessionKey(), model, ref msg))
                    QuanoTec.Util.Com.JSON.WriteResponse(this.Context, true);
                else
                    QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(this.Context, false, msg);
            }
            else
                QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(this.Context, false, msg);
        }

        /// <summary>
        /// Copies the bound record through CopyPoint; the new record comes back in newModel, but
        /// only the success flag goes back to the client.
        /// </summary>
        public void copyData()
        {
            StringBuilder msg = new StringBuilder();
            SysPointApp model = new SysPointApp();
            if (this.ModelFromPostData(model, ref msg))
            {
                SysPointApp newModel = null;
                if (BasicInstance<PointAppService>.Instance.CopyPoint(this.CurrentSession.GetSessionKey(), model, out newModel, ref msg))
                    QuanoTec.Util.Com.JSON.WriteResponse(this.Context, true);
                else
                    QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(this.Context, false, msg);
            }
            else
                QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(this.Context, false, msg);
        }

        /// <summary>
        /// The id becomes the model's SerialNo; a null or empty id skips RemoveRecord by
        /// short-circuit and replies false with an empty msg.
        /// </summary>
        public void deleteData(string id)
        {
            StringBuilder msg = new StringBuilder();
            SysPointApp model = new SysPointApp();
            model.SerialNo = id;

            if (!string.IsNullOrEmpty(id)
                && BasicInstance<PointAppService>.Instance.RemoveRecord(this.CurrentSession.GetSessionKey(), model, ref msg))
                QuanoTec.Util.Com.JSON.WriteResponse(this.Context, true);
            else
                QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(this.Context, false, msg);
        }

        /// <summary>
        /// Fetches by SerialNo and, on success, writes the record into a ZmHash through WriteData,
        /// which becomes the reply body.
        /// </summary>
        public void getData(string id)
        {
            StringBuilder msg = new StringBuilder();
            SysPointApp model = new SysPointApp();
            model.SerialNo = id;
            if (!string.IsNullOrEmpty(id))
            {
                SysPointApp newModel = null;
                if (BasicInstance<PointAppService>.Instance.FetchRecord(this.CurrentSession.GetSessionKey(), model, out newModel, ref msg))
                {
                    ZmHash m_data = new ZmHash();
                    newModel.WriteData(m_data);//设置数据对象
                    QuanoTec.Util.Com.JSON.WriteResponseWithHash(this.Context, true, m_data);
                }
                else
                    QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(this.Context, false, msg);
            }
            else
                QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(this.Context, false, msg);
        }

        /// <summary>
        /// Loads all records through the AddRecord overload that fills an out list, then builds the
        /// reply text by hand: an outer ListOpen/ListClose pair holding the values array, then
        /// ListSeparator, then the names array.
        /// </summary>
        public void getDataList()
        {
            List<SysPointApp> list;
            StringBuilder msg = new StringBuilder();
            if (BasicInstance<PointAppService>.Instance.AddRecord(this.CurrentSession.GetSessionKey(), out list, ref msg))
            {
                StringBuilder sb_name = new StringBuilder();
                StringBuilder sb_value = new StringBuilder();
                sb_name.Append(ResourceKeys.ListOpen());
                sb_value.Append(ResourceKeys.ListOpen());
                // flag stays false until the first item is written, so separators fall only
                // between items; an empty list leaves each inner array with just its open and
                // close markers.
                bool flag = false;
                foreach (SysPointApp item in list)
                {
                    if (flag)
                    {
                        sb_name.Append(ResourceKeys.ListSeparator());
                        sb_value.Append(ResourceKeys.ListSeparator());
                    }
                    var name = item.Name;
                    // A non-empty Alias is shown after the name between AliasOpen and AliasClose.
                    if (!string.IsNullOrEmpty(item.Alias))
                    {
                        name = name + ResourceKeys.AliasOpen() + item.Alias + ResourceKeys.AliasClose();
                    }
                    sb_name.Append(ResourceKeys.Quote());
                    // Quote marks inside the display name get a backslash in front, so the
                    // hand-built text keeps its quoting.
                    sb_name.Append(name.Replace(ResourceKeys.Quote(), "\\" + ResourceKeys.Quote()));
                    sb_name.Append(ResourceKeys.Quote());
                    sb_value.Append(ResourceKeys.Quote());
                    sb_value.Append(item.SerialNo.Replace(ResourceKeys.Quote(), ResourceKeys.Quote()));
                    sb_value.Append(ResourceKeys.Quote());
                    flag = true;
                }
                sb_name.Append(ResourceKeys.ListClose());
                sb_value.Append(ResourceKeys.ListClose());
                QuanoTec.Util.Com.JSON jsonResult = new QuanoTec.Util.Com.JSON();

                // Values come first and names second, so position i in each inner array describes
                // the same record; for two records the reply holds two values, then two names.
                jsonResult.AddStringFlag(ResourceKeys.DataListKey(), ResourceKeys.ListOpen() + sb_value.ToString() + ResourceKeys.ListSeparator()
                    + sb_name.ToString() + ResourceKeys.ListClose(), false);

                QuanoTec.Util.Com.JSON.WriteResponseWithData(this.Context, true, jsonResult);
            }
            else
                QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(this.Context, false, msg);
        }

        /// <summary>
        /// Passes the bound model straight to UpdateRecord without reading the stored record first,
        /// so the post alone decides which record changes and what it holds.
        /// </summary>
        public void updateData()
        {
            StringBuilder msg = new StringBuilder();
            SysPointApp model = new SysPointApp();
            if (this.ModelFromPostData(model, ref msg))
            {
                if (BasicInstance<PointAppService>.Instance.UpdateRecord(this.CurrentSession.GetSessionKey(), model, ref msg))
                    QuanoTec.Util.Com.JSON.WriteResponse(this.Context, true);
                else
                    QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(this.Context, false, msg);
            }
            else
                QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(this.Context, false, msg);
        }
        #endregion
    }
}
