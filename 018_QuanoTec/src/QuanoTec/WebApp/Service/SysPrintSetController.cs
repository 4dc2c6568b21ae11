/*
 * Handles add, copy, delete, fetch, list, name lookup and update requests for SysPrintSet records,
 * each answering with a JSON success flag or, on failure, the text gathered in msg. Add and update
 * first run PrintViewBuilder.CreatePrintTemplate with the bound model. If that step fails, they
 * stop with an error reply, so the service write happens only after the template is built. Fetch
 * can also attach a parameter string built by DataToParameterKvp from the first row of a table
 * chosen by the record's PrintMode. The list action builds matching value and name arrays by hand
 * and returns them as one string.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using QuanoTec.WebStart.Controllers;
using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.Util.Com;
using Services;
using Core2;
using App.Export;
namespace QuanoTec.WebApp.Service
{
    /// <summary>
    /// 网站打印设置
    /// </summary>
    [DesignRoute("SysPrintSet/[action].aspx")]
    public class SysPrintSetController : WebAppServiceBase
    {
        #region 增删改查

        /// <summary>
        /// The new GUID SerialNo is set before CreatePrintTemplate runs, so the template step and
        /// AddRecord both see the same key.
        /// </summary>
        public void addData()
        {
            StringBuilder msg = new StringBuilder();
            SysPrintSet model = new SysPrintSet();
            if (this.ModelFromPostData(model, ref msg))
            {
                model.SerialNo = QuanoTec.Sys.Global.AppEnvironment.NewGuidString();
                PrintViewBuilder print = new PrintViewBuilder();
                // The template builder gets true here and false in updateData; a failed build
                // returns its msg at once and nothing is inserted.
                if (!print.CreatePrintTemplate(this.CurrentSession.GetSessionKey(), model, true, ref msg))
                {
                    QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(this.Context, false, msg);
                    return;
                }
                // On success the reply carries the new SerialNo under SerialNoKey, so the client
                // can address the record it just created.
                if (BasicInstance<PrintSetService>.Instance.AddRecord(this.CurrentSession.GetSessionKey(), model, ref msg))
                    QuanoTec.Util.Com.JSON.WriteResponseWithData(this.Context
                        , true
                        , new JSON().AddString(ResourceKeys.SerialNoKey(), model.SerialNo));
                else
                    QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(this.Context, false, msg);
            }
            else
                QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(this.Context, false, msg);
        }

        /// <summary>
        /// Copy goes through the service's Duplicate method with the bound model and reports only
        /// success or the error text.
        /// </summary>
        public void copyData()
        {
            StringBuilder msg = new StringBuilder();
            SysPrintSet model = new SysPrintSet();
            if (this.ModelFromPostData(model, ref msg))
            {
                if (BasicInstance<PrintSetService>.Instance.Duplicate(this.CurrentSession.GetSessionKey(), model, ref msg))
                    QuanoTec.Util.Com.JSON.WriteResponse(this.Context, true);
                else
                    QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(this.Context, false, msg);
            }
            else
                QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(this.Context, false, msg);
        }

        /// <summary>
        /// A null or empty id short-circuits the delete and replies false with an empty msg.
        /// </summary>
        public void deleteData(string id)
        {
            StringBuilder msg = new StringBuilder();
            SysPrintSet model = new SysPrintSet();
            model.SerialNo = id;

            if (!string.IsNullOrEmpty(id)
                && BasicInstance<PrintSetService>.Instance.RemoveRecord(this.CurrentSession.GetSessionKey(), model, ref msg))
                QuanoTec.Util.Com.JSON.WriteResponse(this.Context, true);
            else
                QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(this.Context, false, msg);
        }

        /// <summary>
        /// muti defaults to 0; only the value 1 adds the parameter string, and any other value
        /// returns the plain record hash.
        /// </summary>
        public void getData(string id,int muti = 0)
        {
            StringBuilder msg = new StringBuilder();
            SysPrintSet model = new SysPrintSet();
            model.SerialNo = id;
            if (!string.IsNullOrEmpty(id))
            {
                SysPrintSet newModel = null;
                if (BasicInstance<PrintSetService>.Instance.FetchRecord(this.CurrentSession.GetSessionKey(), model, out newModel, ref msg))
                {
                    ZmHash m_data = new ZmHash();
                    newModel.WriteData(m_data);//设置数据对象
                    if (muti == 1)
                    {
                        // Rows are loaded by the record's PrintMode; a null or empty table leaves
                        // the hash without a ParamSearchKey entry.
                        DataTable data = QuanoTec.Sys.Core.LoadGenData.QueryAllRows(newModel.PrintMode);
                        if (data != null && data.Rows.Count > 0)
                        {
                            // The column name is FormCode, or PaperSize when Duplex is set, and
                            // ColumnSuffix is appended to it; for example, FormCode F with Duplex
                            // false gives F followed by the suffix.
                            string columnName = newModel.FormCode;
                            if (newModel.Duplex)
                                columnName = newModel.PaperSize;
                            // Only the first row is read, even when the table holds several.
                            string kvps = DataToParameterKvp(data.Rows[0], columnName + ResourceKeys.ColumnSuffix());
                            m_data.Set(ResourceKeys.ParamSearchKey(), kvps);
                        }
                    }
                    QuanoTec.Util.Com.JSON.WriteResponseWithHash(this.Context, true, m_data);
                }
                else
                    QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(this.Context, false, msg);
            }
            else
                QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(this.Context, false, msg);
        }

        /// <summary>
        /// Reads six columns from the row and joins four slots with KvpSeparator in a fixed order.
        /// The first and second slots hold RequiredKeyword when their required flag equals 1,
        /// otherwise the matching allow-empty text. The third holds RequiredKeyword when the
        /// control type is 3, otherwise the control data. The fourth holds the column name passed
        /// in. Example: isReq 1, isReqD 0 with default text d, and ctlType 3 give RequiredKeyword,
        /// d, RequiredKeyword, columns.
        /// </summary>
        private string DataToParameterKvp(DataRow rw,string columns)
        {
            int isReq = Util.Com.DbUtil.GetRowIntValue(rw, ResourceKeys.IsRequiredKey());
            string defNIsReq = Util.Com.DbUtil.GetRowStringValue(rw, ResourceKeys.AllowEmptyKey());
            int isReqD = Util.Com.DbUtil.GetRowIntValue(rw, ResourceKeys.IsRequiredDetailKey());
            string defDIsReq = Util.Com.DbUtil.GetRowStringValue(rw, ResourceKeys.AllowEmptyDetailKey());
            int ctlType = Util.Com.DbUtil.GetRowIntValue(rw, ResourceKeys.ControllerTypeKey());
            string ctlData = Util.Com.DbUtil.GetRowStringValue(rw, ResourceKeys.ControllerDataKey());
            string kvps = QuanoTec.Sys.GenCode.ZmNameSpace.JoinNotEmpty(ResourceKeys.KvpSeparator()
                , new string[] {
                        isReq == 1 ? ResourceKeys.RequiredKeyword() : defNIsReq
                        ,isReqD ==1 ? ResourceKeys.RequiredKeyword() : defDIsReq
                        ,ctlType == 3 ? ResourceKeys.RequiredKeyword() : ctlData
                        ,columns
                    });
            // One more KvpSeparator is put in front, so the returned text begins with the
            // separator before the joined slots.
            return ResourceKeys.KvpSeparator() + kvps;
           
        }

        /// <summary>
        /// Builds the value and name arrays from the records returned by the out-list overload of
        /// AddRecord. It stores the combined text under TextDataListKey and replies through
        /// WriteResponseJson with msg's text.
        /// </summary>
        public void getDataList()
        {
            StringBuilder msg = new StringBuilder();
            List<SysPrintSet> list = new List<SysPrintSet>();
            if (BasicInstance<PrintSetService>.Instance.AddRecord(this.CurrentSession.GetSessionKey(), out list, ref msg))
            {
                StringBuilder sb_name = new StringBuilder();
                StringBuilder sb_value = new StringBuilder();
                sb_name.Append(ResourceKeys.ListOpen());
                sb_value.Append(ResourceKeys.ListOpen());
                // flag starts true and is cleared after the first item, so separators are written
                // only before the second and later items.
                bool flag = true;
                foreach (SysPrintSet item in list)
                {
                    if (!flag)
                    {
                        sb_name.Append(ResourceKeys.ListSeparator());
                        sb_value.Append(ResourceKeys.ListSeparator());
                    }
                    flag = false;
                    var name = item.Name;
                    // A non-empty Remark is added to the display name between RemarkOpen and
                    // RemarkClose.
                    if (!string.IsNullOrEmpty(item.Remark))
                    {
                        name = name + ResourceKeys.RemarkOpen() + item.Remark + ResourceKeys.RemarkClose();
                    }
                    sb_name.Append(ResourceKeys.Quote());
                    // Quote marks in the display name get a backslash in front, so the hand-built
                    // text keeps its quoting.
                    sb_name.Append(name.Replace(ResourceKeys.Quote(), "\\" + ResourceKeys.Quote()));
                    sb_name.Append(ResourceKeys.Quote());
                    sb_value.Append(ResourceKeys.Quote());
                    sb_value.Append(item.SerialNo.Replace(ResourceKeys.Quote(), ResourceKeys.Quote()));
                    sb_value.Append(ResourceKeys.Quote());
                }
                sb_name.Append(ResourceKeys.ListClose());
                sb_value.Append(ResourceKeys.ListClose());
                QuanoTec.Util.Com.JSON jsonResult = new QuanoTec.Util.Com.JSON();
                // Values come before names, so index i in each inner array refers to the same
                // print setting.
                jsonResult.AddStringFlag(ResourceKeys.TextDataListKey(), ResourceKeys.ListOpen() + sb_value.ToString() + ResourceKeys.ListSeparator()
                    + sb_name.ToString() + ResourceKeys.ListClose(), false);
                QuanoTec.Util.Com.JSON.WriteResponseJson(this.Context, true, msg.ToString(), jsonResult, string.Empty);
            }
            else
                QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(this.Context, false, msg);
        }

        /// <summary>
        /// Binds the posted model, fetches the stored record it identifies and returns only that
        /// record's Name under PrintNameKey.
        /// </summary>
        public void getDataName()
        {
            StringBuilder msg = new StringBuilder();
            SysPrintSet model = new SysPrintSet();
            if (this.ModelFromPostData(model, ref msg))
            {
                SysPrintSet newModel = null;
                if (BasicInstance<PrintSetService>.Instance.FetchRecord(this.CurrentSession.GetSessionKey(), model, out newModel, ref msg))
                {
                    QuanoTec.Util.Com.JSON.WriteResponseWithData(this.Context
                        , true
                        , new JSON().AddString(ResourceKeys.PrintNameKey(), newModel.Name));
                }
                else
                    QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(this.Context, false, msg);
            }
            else
                QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(this.Context, false, msg);
        }

        /// <summary>
        /// Rebuilds the print template with the false flag before saving; if that step fails,
        /// UpdateRecord is not called and the template msg is returned.
        /// </summary>
        public void updateData()
        {
            StringBuilder msg = new StringBuilder();
            SysPrintSet model = new SysPrintSet();
            if (this.ModelFromPostData(model, ref msg))
            {
                PrintViewBuilder print = new PrintViewBuilder();
                if (!print.CreatePrintTemplate(this.CurrentSession.GetSessionKey(), model, false, ref msg))
                {
                    QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(this.Context, false, msg);
                    return;
                }
                if (BasicInstance<PrintSetService>.Instance.UpdateRecord(this.CurrentSession.GetSessionKey(), model, ref msg))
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
