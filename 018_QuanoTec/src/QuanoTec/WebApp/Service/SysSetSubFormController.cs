/*
 * Serves add, delete, fetch, list and update requests for sub-form records, writing JSON responses
 * and gathering error text in a StringBuilder. Adding goes through PageBuilder.CreateSubForm. On
 * failure, that call's message is appended to the error text. Deleting first fetches the record so
 * that, when deleteall is positive, its linked column and sub-form tree can be removed after the
 * record itself. The list action returns the sub-form serials and display texts as two parallel
 * arrays.
 */
using System;
using System.Collections.Generic;
using System.Text;
using QuanoTec.Util.Com;
using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.WebStart.Controllers;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using QuanoTec.Sys;
using Services;
using Core;

namespace QuanoTec.WebApp.Service
{
    /// <summary>
    /// 系统设置：子窗体
    /// </summary>
    [DesignRoute("SysSetSubForm/[action].aspx")]
    public class SysSetSubFormController:WebAppServiceBase
    {
        #region 操作

        /// <summary>
        /// 添加数据
        /// </summary>
        public void addData()
        {
            StringBuilder strError = new StringBuilder();
            SysSetSubForm model = new SysSetSubForm();
            if (ModelFromPostData(model,ref strError))
            {
                // Even on success the response carries strError, so any messages CreateSubForm
                // appended reach the client.
                var res = PageBuilder.CreateSubForm(CurrentSession.GetSessionKey(), model,strError);
                if (res.IsStatusOk())
                {
                    JSON.WriteResponseWithBuilder(Context, true, strError);
                    return;
                }

                strError.Append(res.MsgContent);
            }

            JSON.WriteResponseWithBuilder(Context, false, strError);
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="id">主键</param>
        /// <param name="deleteall">是否删除数据</param>
        public void deleteData(string id,int deleteall=0)
        {
            StringBuilder strError = new StringBuilder();
            SysSetSubForm model = new SysSetSubForm();
            model.SerialNo = id;

            SysSetSubForm rsubModel = null;

            // The record is fetched before removal because its DefaultValue and tree are needed
            // once it has been deleted. A failed fetch stops here with "查询出错" appended.
            if (!BasicInstance<SetSubFormService>.Instance.FetchRecord(CurrentSession.GetSessionKey(), model,out rsubModel, ref strError) )
            {

                strError.Append("查询出错");
                JSON.WriteResponseWithBuilder(Context, false, strError);
                return;
            }
            
            if (!string.IsNullOrEmpty(id)
                && BasicInstance<SetSubFormService>.Instance.RemoveRecord(CurrentSession.GetSessionKey(), model, ref strError))
            {
                // The column removal and tree deletion results are not checked, so the response
                // reports success once RemoveRecord has succeeded, whatever these two calls
                // return.
                if (deleteall > 0)
                {

                    var tableSno = CurrentSession.GetSessionKey();
                    //删除字段列表
                    BasicInstance<ColumnService>.Instance.RemoveRecord(tableSno, new SysSetColumn { SerialNo = rsubModel.DefaultValue }, ref strError);
                    //进行整个数据表的删除
                    BasicInstance<SetFormService>.Instance.DeleteSubFormTree(tableSno, rsubModel, ref strError);
                    
                }
                JSON.WriteResponse(Context, true);
                return;
            }

            JSON.WriteResponseWithBuilder(Context, false, strError);

        }

        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="id">主键</param>
        public void getData(string id)
        {
            StringBuilder strError = new StringBuilder();
            SysSetSubForm model = new SysSetSubForm();
            model.SerialNo = id;
            if (!string.IsNullOrEmpty(id))
            {
                SysSetSubForm rmodel = null;
                if (BasicInstance<SetSubFormService>.Instance.FetchRecord(CurrentSession.GetSessionKey(), model, out rmodel, ref strError))
                {
                    ZmHash hash = new ZmHash();

                    rmodel.WriteData(hash);

                    JSON.WriteResponseWithHash(Context, true, hash);
                    return;
                }
            }
            JSON.WriteResponseWithBuilder(Context, false, strError);
        }

        public void getDataList()
        {
            StringBuilder strError = new StringBuilder();
            SysSetSubForm model = new SysSetSubForm();
            // The posted data acts as the query filter. If binding fails, the request ends with
            // the binding errors.
            if (!ModelFromPostData(model, ref strError))
            {
                JSON.WriteResponseWithBuilder(Context, false, strError);
                return;
            }

            
            List<SysSetSubForm> rsubForms = null;
            // The data value is an array of two arrays, serials first and texts second, in query
            // order. For example, sub-forms ("Orders", sub-name "Ord", serial s1) and ("Lines", no
            // sub-name, serial s2) give [["s1","s2"],["Orders   (Ord)","Lines"]].
            if (BasicInstance<SetSubFormService>.Instance.QuerySubFormsWithDetails(CurrentSession.GetSessionKey(), model, 
                                                                out rsubForms, ref strError))
            {
                StringBuilder tabDesc = new StringBuilder();
                
                StringBuilder tabValue = new StringBuilder();

                tabDesc.Append("[");
                tabValue.Append("[");
                bool isFirst = true;
                foreach (var sform in rsubForms)
                {
                    // A comma goes before every element except the first, keeping both arrays
                    // valid with zero, one or many items. With no sub-forms the result is [[],[]].
                    if (!isFirst)
                    {
                        tabDesc.Append(",");
                        tabValue.Append(",");
                    }

                    isFirst = false;
                    var subFormTxt = sform.Name;
                    if (!string.IsNullOrEmpty(sform.SubFormName))
                    {
                        subFormTxt += "   (" + sform.SubFormName + ")";
                    }
                    tabDesc.Append("\"");
                    // Double quotes in names and serials are escaped with a backslash so the
                    // string literals stay well formed.
                    tabDesc.Append(subFormTxt.Replace("\"","\\\""));
                    tabDesc.Append("\"");

                    tabValue.Append("\"");
                    tabValue.Append(sform.SubFormSNO.Replace("\"", "\\\""));
                    tabValue.Append("\"");

                }
                tabDesc.Append("]");
                tabValue.Append("]");

                var kzresult = new JSON().AddStringFlag("data","[" + tabValue + "," + tabDesc + "]",false);
                JSON.WriteResponseJson(Context, true, strError.ToString(), kzresult,string.Empty);
                
                return;
            }

            JSON.WriteResponseWithBuilder(Context, false, strError);

        }
        

        
        public void updateData()
        {
            StringBuilder strError = new StringBuilder();
            SysSetSubForm model = new SysSetSubForm();
            // Binding and UpdateRecord short-circuit, so the update runs only when the posted data
            // binds successfully.
            if (ModelFromPostData(model, ref strError)
                && BasicInstance<SetSubFormService>.Instance.UpdateRecord(CurrentSession.GetSessionKey(), model, ref strError))
            {
                JSON.WriteResponse(Context, true);
                return;
            }

            JSON.WriteResponseWithBuilder(Context, false, strError);

        }
        #endregion

    }
}
