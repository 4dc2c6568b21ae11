/*
 * Fills ViewData for the pages that list and edit SysPackageFun records belonging to a parent
 * code, calling service singletons with the current session key. PackageFunEdit recovers a missing
 * pid from the edited record and then chooses the source of the sqlCols pick list by ptype: report
 * fields, a form's table columns, or a pick list's source-table columns. It also reduces the
 * system settings to one pick-list entry per AppKey. CusPackageFunEdit filters a package's
 * functions by sub-function type and serializes them to JSON before calling PackageCommon.
 */
using System.Collections.Generic;
using System.Text;
using System;
using QuanoTec.Sys.Service;
using QuanoTec.Sys.Model;
using QuanoTec.WebApp.PortalBase;
using QuanoTec.Util;
using QuanoTec.Sys.Core;
using com.jalvanix.ixritec.appcom.common.util;
using com.jalvanix.ixritec.appcom.common.framework;
using Services;
using DataAccess2;

namespace QuanoTec.WebStart.Controllers
{
    [DesignRoute("ConfigTime/[action].aspx")]
    public class PackageFunController : SystemPage
    {
        /// <summary>
        /// 客户以来
        /// </summary>
        public IDesignActionResult PackageFun(string pid, string ptype)
        {
            StringBuilder sb = new StringBuilder();
            List<SysPackageFun> fList = null;
            // notFull is set to true and handed unchanged to the view.
            bool notFull = true;
            // Functions are matched on Code = pid. If the call fails, funList is never set and
            // ErrorMsg carries the service message.
            if (BasicInstance<PackageFunService>.Instance.FetchRecord(CurrentSession.GetSessionKey(), new SysPackageFun() { Code = pid }, out fList, ref sb))
            {
                ViewData["funList"] = fList;
            }
            else
            {
                ViewData["ErrorMsg"] = sb.ToString();
            }

            ViewData["notFull"] = notFull;//是否编辑字符过段
            ViewData["pid"] = pid;
            ViewData["ptype"] = ptype;//类型
            return View();
        }

        /// <summary>
        /// 客户按钮编辑
        /// </summary>
        public IDesignActionResult PackageFunEdit(string edtype, string id, string pid, string ptype)
        {
            ViewData["edtype"] = edtype;
            ViewData["opID"] = id;
            ViewData["pid"] = pid;
            ViewData["ptype"] = ptype;

            StringBuilder msg = new StringBuilder();

            //如果没有pid消息，直接查询
            if (string.IsNullOrEmpty(pid) && edtype != EditType.CreateType && !string.IsNullOrEmpty(id))
            {
                SysPackageFun model4 = null;
                if (BasicInstance<PackageFunService>.Instance.FetchRecord(CurrentSession.GetSessionKey(), new SysPackageFun() { SNO = id }, out model4, ref msg))
                {
                    pid = model4.Code;
                }
            }

            // ptype is lowercased and tested with Contains, and the report test runs first, so a
            // ptype matching both goes to the report branch. Anything matching neither is treated
            // as a pick list.
            if (!string.IsNullOrEmpty(ptype) && ptype.ToLower().Contains(EditType.ReportFun))
            {
                SysReportField tempM = new SysReportField() { CodeText = pid };
                List<SysReportField> modelList;
                if (BasicInstance<ReportFieldService>.Instance.FetchRecord(CurrentSession.GetSessionKey(), tempM, out modelList, ref msg))
                {
                    // Each entry is keyed by SNO and labelled with Name, Alias and DataType joined
                    // by CT.CQ and CT.CO; all three branches use this format.
                    ViewData["sqlCols"] = PickListUtil.BuildPickListArray(modelList, (c => c.SNO), (c) => { return c.Name + CT.CQ + c.Alias + CT.CO + c.DataType.ToString(); });
                }
            }
            else if (!string.IsNullOrEmpty(ptype) && ptype.ToLower().Contains(EditType.FormFun))
            {
                //查询从表结构
                SysSetForm tempM = new SysSetForm() { SNO = pid };
                SysSetForm model2 = null;
                if (BasicInstance<SetFormService>.Instance.FetchRecord(CurrentSession.GetSessionKey(), tempM, out model2, ref msg))
                {
                    // The form's SearchFilter is used as the table SNO whose columns are listed.
                    string tno = model2.SearchFilter;

                    //构建物理字段
                    SysSetColumn tempM2 = new SysSetColumn() { TableSNO = tno };
                    List<SysSetColumn> modelList;//取列模型
                    if (BasicInstance<ColumnService>.Instance.FetchRecord(CurrentSession.GetSessionKey(), tempM2, out modelList, ref msg))
                    {
                        ViewData["sqlCols"] = PickListUtil.BuildPickListArray(modelList, (c => c.SNO), (c) => { return c.Name + CT.CQ + c.Alias + CT.CO + c.DataType.ToString(); });
                    }
                }
            }
            else
            {
                SysPickList picklist2 = null;
                //选项卡
                if (BasicInstance<PickListService>.Instance.FetchRecord(CurrentSession.GetSessionKey(), new SysPickList() { SNO = pid }, out picklist2, ref msg))
                {
                    //构建物理字段
                    SysSetColumn tempM2 = new SysSetColumn() { TableSNO = picklist2.SourceTable };
                    List<SysSetColumn> modelList;//取列模型
                    if (BasicInstance<ColumnService>.Instance.FetchRecord(CurrentSession.GetSessionKey(), tempM2, out modelList, ref msg))
                    {
                        ViewData["sqlCols"] = PickListUtil.BuildPickListArray(modelList, (c => c.SNO), (c) => { return c.Name + CT.CQ + c.Alias + CT.CO + c.DataType.ToString(); });
                    }
                }
            }

            //构建各种有效字典
            List<SysSetting> settingList = new List<SysSetting>();

            // If the settings cannot be read, the action throws instead of rendering.
            if (!BasicInstance<SysSettingService>.Instance.AddRecord(CurrentSession.GetSessionKey(), out settingList, ref msg)) { throw new Exception("数据集无匹配数据集"); }

            bool appHas = false;
            string appKey = CT.Empty;
            List<SysSetting> realList = new List<SysSetting>();
            List<string> appList = new List<string>();
            // Settings are reduced to the first one seen for each AppKey, skipping empty keys, and
            // appKey becomes the first non-empty key. For example, keys "", "a", "b", "a" leave
            // the settings for "a" and "b" in realList and set appKey to "a".
            foreach (SysSetting model in settingList)
            {
                if (string.IsNullOrEmpty(model.AppKey))
                {
                    continue;
                }
                if (!appList.Contains(model.AppKey))
                {
                    if (string.IsNullOrEmpty(appKey))
                    {
                        appKey = model.AppKey;
                    }
                    appList.Add(model.AppKey);
                    realList.Add(model);
                    appHas = true;
                }
            }

            ViewData["appKey"] = appKey;//默认第一个APP
            // Each setting entry is keyed by AppKey and labelled Title, then AppKey between CT.LM
            // and CT.CM.
            ViewData["settingPicklist"] = PickListUtil.BuildPickListArray(realList, (c => c.AppKey), (c) => { return c.Title + CT.LM + c.AppKey + CT.CM; });

            //标题行
            List<string> titleList = new List<string>();
            titleList.Add("快捷数据");
            if (!appHas)
            {
                titleList.Add("API数据");
            }
            return View();
        }

        /// <summary>
        /// 自定义API编辑
        /// </summary>
        public IDesignActionResult CusPackageFunEdit(int rowIndex, int isCreate, int popupID, string ptype, string pno, string sftype)
        {
            ViewData["popupID"] = popupID;
            ViewData["isCreate"] = isCreate;
            ViewData["rowIndex"] = rowIndex;
            ViewData["ptype"] = ptype;
            ViewData["pno"] = pno;
            ViewData["sftype"] = sftype;

            StringBuilder msg = new StringBuilder();
            List<SysPackageFun> selectedModels = new List<SysPackageFun>();
            List<SysPackageFun> funModels = null;
            // Functions of package pno are kept only when the name of their sub-function type
            // equals sftype exactly; string == is case-sensitive.
            new SysPackageFunDAL().SelectListByCode(pno, out funModels, ref msg);
            foreach (SysPackageFun model3 in funModels)
            {
                if (model3.GetSubFunType().ToString() == sftype)
                {
                    selectedModels.Add(model3);
                }
            }

            //构建json数组
            ZmHashList hashList = new ZmHashList();
            // Each kept function is turned into a hash by ToHashData, and the list is serialized
            // into jsonList.
            foreach (SysPackageFun model3 in selectedModels)
            {
                hashList.Add(model3.ToHashData());
            }
            ViewData["jsonList"] = JsonHelper.HashListToJson(hashList);

            // msg is passed to PackageCommon with any message from the SelectListByCode call
            // above.
            PackageCommon(CurrentSession.GetSessionKey(), msg);
            return View();
        }
    }
}
