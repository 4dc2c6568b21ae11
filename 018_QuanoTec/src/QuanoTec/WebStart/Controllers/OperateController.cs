/*
 * Fills ViewData for the pages that list and edit operation buttons under a parent record
 * identified by pid, whose kind is given by ptype (form, free page or report). Each action calls
 * service singletons with the current session key and returns the view; the service messages
 * within an action go into one StringBuilder, which is usually handed to PackageCommon at the end.
 * In create mode, the editors call queryFun, which reads the parent record chosen by ptype to get
 * a function level, a default table number and a package number. In edit mode, OperateEdit reloads
 * the button instead and takes the parent code from it. OperateFormToFormCreate also builds JSON
 * lists of forms, pick lists and window reports, and it resolves a code-box key from a sub-form.
 */
using System.Collections.Generic;
using System.Text;
using System;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using QuanoTec.Util;
using QuanoTec.WebApp.PortalBase;
using Services;
using DataAccess2;

namespace QuanoTec.WebStart.Controllers
{
    [DesignRoute("ConfigTime/[action].aspx")]
    public class OperateController : SystemPage
    {
        /// <summary>
        /// 客户按钮列表
        /// </summary>
        public IDesignActionResult Operate(string pid,string ptype)
        {
            StringBuilder sb = new StringBuilder();
            List<SysOperate> opList = null;
            // The query record carries only the parent code, so FetchRecord returns the buttons
            // that belong to pid. If the call fails, OperateList is never set and the view gets
            // the service message in ErrorMsg instead.
            SysOperate query = new SysOperate();
            query.SetCode(pid);
            if (BasicInstance<OperateService>.Instance.FetchRecord(CurrentSession.GetSessionKey(), query, out opList, ref sb))
            {
                ViewData["OperateList"] = opList;
            }
            else
            {
                ViewData["ErrorMsg"] = sb.ToString();
            }

            // pid and ptype are written in both outcomes of the lookup above.
            ViewData["pid"] = pid;
            ViewData["ptype"] = ptype;//类型
            return View();
        }

        /// <summary>
        /// 动态参数编辑
        /// </summary>
        public IDesignActionResult OperateConfigEdit(string stype, string field, int popupID)
        {
            ViewData["stype"] = stype;
            ViewData["popupID"] = popupID;
            ViewData["field"] = field;
            StringBuilder msg = new StringBuilder();
            List<string> coList = new List<string>();
            // The path-name list holds only the default entries that LoadGenData adds; no records
            // are read here.
            LoadGenData.AddDefaultEntries(coList);
            ViewData["pathNames"] = coList;
            return View();
        }

        /// <summary>
        /// 客户按钮编辑
        /// </summary>
        public IDesignActionResult OperateEdit(string edtype, string id, string pid, string ptype, string tno = "", int sfun = -1, int popupID = 0)
        {
            // oid keeps the requested button id. The sibling pick list below uses it to leave the
            // edited button out of its own choices; in create mode it is simply whatever id was
            // posted.
            string oid = id;
            ViewData["edtype"] = edtype;
            ViewData["opID"] = oid;
            ViewData["pid"] = pid;
            ViewData["ptype"] = ptype;
            ViewData["popupID"] = popupID;

            StringBuilder msg = new StringBuilder();
            List<string> coList = new List<string>();
            LoadGenData.AddDefaultEntries(coList);
            ViewData["codeData"] = coList;

            // pfun starts at 1 and tableNo starts from the tno argument. They change only when
            // queryFun runs and finds the parent record.
            int pfun = 1;
            string tableNo = tno;
            string packageNo = CT.Empty;

            SysOperate opModel = null;
            if (edtype == EditType.CreateType)
            {
                // An explicit sfun skips the parent lookup. For example, sfun = 3 gives
                // ViewData["sfun"] = 3. With sfun = -1 in create mode, queryFun's result is used;
                // with sfun = -1 in edit mode, the value stays 1.
                if (sfun == -1)
                {
                    pfun = queryFun(pid, ptype, ref tableNo, ref packageNo);
                }
            }
            else
            {
                // Editing needs the stored button, so a failed fetch throws rather than rendering
                // an empty editor. pid is then replaced by the button's own code, while
                // ViewData["pid"] above still holds the requested value.
                if (!BasicInstance<OperateService>.Instance.FetchRecord(CurrentSession.GetSessionKey(), new SysOperate() { SNO = oid }, out opModel, ref msg))
                {
                    throw new Exception("操作按钮不存在");
                }
                pid = opModel.GetCode();
            }

            //加载兄弟节点
            List<SysOperate> opList = null;
            // The siblings are all buttons sharing the pid, which may have just been replaced from
            // the stored button.
            SysOperate query = new SysOperate();
            query.SetCode(pid);
            if (BasicInstance<OperateService>.Instance.FetchRecord(CurrentSession.GetSessionKey(), query, out opList, ref msg))
            {
                // chPicklist keeps siblings other than the edited button whose Width2 is zero or
                // negative. It is keyed by Name and shows DisplayName.
                ViewData["chPicklist"] = PickListUtil.BuildFilterPickListArray(opList,
                    ((c) => { if (c.SNO == oid || c.Width2 > 0) { return false; } return true; })
                    , (c => c.Name), (c => c.DisplayName));
                // jsonPicklist holds siblings with a non-zero Width2, keyed by SNO and shown as
                // DisplayName, colon, Name. The value lambda fills the CT.Visible column from
                // PageType and the other listed column (CT.Enable) from OpKind. A leading row
                // built from CT.Empty and CT.Description, with CT.True in both columns, is
                // prepended before the list becomes JSON.
                ViewData["jsonPicklist"] = JsonHelper.HashListToJson(
                    PickListUtil.PrependHashRow(CT.Empty, CT.Description, 
                    PickListUtil.BuildFilterPickListHashList(opList,
                    ((c) => { if (c.Width2 == 0) { return false; } return true; })
                    ,(c => c.SNO), c => c.DisplayName + CT.Colon + c.Name, (c, v) => { if (v == CT.Visible) { return c.PageType.ToString(); } return c.OpKind.ToString(); }
                    ,new string[] { CT.Visible, CT.Enable }), new string[] { CT.Visible, CT.True, CT.Enable, CT.True }));
            }

            ViewData["sfun"] = sfun == -1 ? pfun : sfun;
            ViewData["rplid"] = tableNo;//当前默认的表，页面上特殊处理

            // msg goes to PackageCommon together with any messages gathered by the fetches above.
            PackageCommon(CurrentSession.GetSessionKey(), msg);
            return View();
        }

        /// <summary>
        /// 快速新增操作按钮
        /// </summary>
        public IDesignActionResult OperateFastCreate(string edtype, string id, string pid, string ptype, string ttype)
        {
            ViewData["edtype"] = edtype;
            ViewData["opID"] = id;
            ViewData["pid"] = pid;
            ViewData["ptype"] = ptype;
            ViewData["ttype"] = ttype;

            StringBuilder msg = new StringBuilder();
            List<SysSetTable> tempMd = null;
            if (BasicInstance<SetTableService>.Instance.AddRecord(CurrentSession.GetSessionKey(), out tempMd, ref msg))
            {
                // Tables are listed only if the SetTableService call succeeds; each entry is keyed
                // by SNO and labelled Alias, colon, Name.
                ViewData["tables"] = PickListUtil.BuildPickListArray(tempMd, (c => c.SNO), (c) => { return c.Alias + CT.Colon + c.Name; });
            }

            int pfun = 1;
            string tableNo = CT.Empty;
            string packageNo = CT.Empty;
            // There is no sfun override here. Create mode always asks queryFun, and any other mode
            // leaves sfun at 1 with empty table and package numbers.
            if (edtype == EditType.CreateType)
            {
                pfun = queryFun(pid, ptype, ref tableNo, ref packageNo);
            }
            ViewData["sfun"] = pfun;
            ViewData["rplid"] = tableNo;//当前默认的表
            ViewData["packageNo"] = packageNo;

            PackageCommon(CurrentSession.GetSessionKey(), msg);
            return View();
        }

        /// <summary>
        /// 快速新增操作按钮
        /// </summary>
        public IDesignActionResult OperateFormToFormCreate(string edtype, string id, string pid, string ptype, string ttype, string sform)
        {
            ViewData["edtype"] = edtype;
            ViewData["opID"] = id;
            ViewData["pid"] = pid;
            ViewData["ptype"] = ptype;
            ViewData["ttype"] = ttype;

            StringBuilder msg = new StringBuilder();
            List<SysSetTable> tempMd = null;
            if (BasicInstance<SetTableService>.Instance.AddRecord(CurrentSession.GetSessionKey(), out tempMd, ref msg))
            {
                ViewData["tables"] = PickListUtil.BuildPickListArray(tempMd, (c => c.SNO), (c) => { return c.Alias + CT.Colon + c.Name; });
            }

            //查询好表单
            List<SysSetForm> formList = null;
            // Forms, pick lists and reports each become a JSON list of hashes holding the id, an
            // Alias:Name display text, Name, Alias, and RowNo under the package-number key. Forms
            // add SearchFilter and pick lists add SourceTable under the table key; reports carry
            // no table key.
            if (BasicInstance<SetFormService>.Instance.AddRecord(CurrentSession.GetSessionKey(), out formList, ref msg))
            {
                ZmHashList hashList = new ZmHashList();
                foreach (SysSetForm model in formList)
                {
                    ZmHash hash = new ZmHash();
                    hash.Add(CTK.id, model.SNO);
                    hash.Add(CTK.display, model.Alias + CT.Colon + model.Name);
                    hash.Add(CT.Name, model.Name);
                    hash.Add(CT.Alias, model.Alias);
                    hash.Add(CT.PackageNo, model.RowNo);
                    hash.Add(CTK.tableNo, model.SearchFilter);
                    hashList.Add(hash);
                }
                ViewData["forms"] = JsonHelper.HashListToJson(hashList);
            }

            //查询好选项卡
            List<SysPickList> codeList = null;
            if (BasicInstance<PickListService>.Instance.AddRecord(CurrentSession.GetSessionKey(), out codeList, ref msg))
            {
                ZmHashList hashList = new ZmHashList();
                foreach (SysPickList model in codeList)
                {
                    ZmHash hash = new ZmHash();
                    hash.Add(CTK.id, model.SNO);
                    hash.Add(CTK.display, model.Alias + CT.Colon + model.Name);
                    hash.Add(CT.Name, model.Name);
                    hash.Add(CT.Alias, model.Alias);
                    hash.Add(CT.PackageNo, model.RowNo);
                    hash.Add(CTK.tableNo, model.SourceTable);
                    hashList.Add(hash);
                }
                ViewData["picks"] = JsonHelper.HashListToJson(hashList);
            }

            //查询好积木报表列表
            List<SysReportMain> reportList = null;
            if (BasicInstance<SysReportService>.Instance.AddRecord(CurrentSession.GetSessionKey(), out reportList, ref msg))
            {
                ZmHashList hashList = new ZmHashList();
                foreach (SysReportMain model in reportList)
                {
                    // Only reports whose type is ReportTypeEnum.Window are listed.
                    if (model.GetReportType() == ReportTypeEnum.Window)
                    {
                        ZmHash hash = new ZmHash();
                        hash.Add(CTK.id, model.SNO);
                        hash.Add(CTK.display, model.Alias + CT.Colon + model.Name);
                        hash.Add(CT.Name, model.Name);
                        hash.Add(CT.Alias, model.Alias);
                        hash.Add(CT.PackageNo, model.RowNo);
                        hashList.Add(hash);
                    }
                }
                ViewData["reports"] = JsonHelper.HashListToJson(hashList);
            }

            int pfun = 1;
            string tableNo = CT.Empty;
            string packageNo = CT.Empty;
            SysSetForm model2 = null;
            // The parent is read as a SysSetForm whatever ptype says. If the fetch fails, sfun
            // stays 1, rplid and packageNo stay empty, and winform is null.
            if (BasicInstance<SetFormService>.Instance.FetchRecord(CurrentSession.GetSessionKey(), new SysSetForm() { SNO = pid }, out model2, ref msg))
            {
                pfun = model2.ListLevel;
                tableNo = model2.SearchFilter;
                packageNo = model2.PackageNo;
            }
            ViewData["sfun"] = pfun;
            ViewData["rplid"] = tableNo;//当前默认的表
            ViewData["winform"] = model2;
            ViewData["packageNo"] = packageNo;

            PackageCommon(CurrentSession.GetSessionKey(), msg);

            ViewData["sformno"] = sform;
            string codeBoxId = CT.Empty;
            //分析下当前表单结构
            if (!string.IsNullOrEmpty(sform))
            {
                SysSetSubForm formSub;
                if (new SubFormSettingsDAL().SelectBySNO(sform, out formSub, ref msg))
                {
                    SysSetColumn codeBoxCol;
                    if (new ColumnDAL().SelectBySNO(new SysSetColumn() { SNO = formSub.DefaultValue }, out codeBoxCol, ref msg) && codeBoxCol != null)
                    {
                        codeBoxId = codeBoxCol.GroupKey;
                    }
                }
            }
            ViewData["editFormCodeBoxKey"] = codeBoxId;

            return View();
        }

        /// <summary>
        /// 快速新增操作按钮
        /// </summary>
        public IDesignActionResult OperateFastSelectType(string edtype, string id, string pid, string ptype)
        {
            ViewData["edtype"] = edtype;
            ViewData["opID"] = id;
            ViewData["pid"] = pid;
            ViewData["ptype"] = ptype;

            StringBuilder msg = new StringBuilder();
            string radioValue = CT.Empty;
            string iconValue = CT.Swap;
            // Only form parents change the defaults. For any other ptype, or a form whose RunAt is
            // not 1, the icon stays CT.Swap and no radio option is preselected.
            if (ptype == EditType.FormFun)
            {
                SysSetForm model2 = null;
                // RunAt is read only after FetchRecord has succeeded, because && short-circuits.
                if (BasicInstance<SetFormService>.Instance.FetchRecord(CurrentSession.GetSessionKey(), new SysSetForm() { SNO = pid }, out model2, ref msg) && model2.RunAt == 1)
                {
                    iconValue = CT.Exchange;
                    //自由布局
                    List<SysSetSubForm> subList;
                    // The first sub-form returned for this form's condition is preselected; a
                    // failed or empty query keeps radioValue empty.
                    if (new SubFormSettingsDAL().SelectListByWheres(CT.FormNo + model2.SNO + CT.SetOrder, out subList, ref msg) && subList != null && subList.Count > 0)
                    {
                        radioValue = subList[0].SNO;
                    }
                }
            }
            ViewData["radioSelected"] = radioValue;
            ViewData["iconValue"] = iconValue;
            return View();
        }

        /// <summary>
        /// 读取相对应的rel表类型
        /// </summary>
        private int queryFun(string pid, string ptype, ref string tableNo, ref string rno)
        {
            // Each parent kind stores the function level in a different field: SortIndex for free
            // pages, Timeout for reports, and ListLevel for forms. The form branch is also the
            // fallback for any other ptype.
            int pfun = 1;
            StringBuilder msg = new StringBuilder();
            // Only the form branch sets tableNo, so for free pages and reports the caller's
            // tableNo comes back unchanged. A failed fetch leaves both ref values as they were
            // passed in and returns 1.
            if (ptype == EditType.FreeFun)
            {
                SysFreePage model2 = null;
                if (BasicInstance<FreePageService>.Instance.FetchRecord(CurrentSession.GetSessionKey(), new SysFreePage() { SNO = pid }, out model2, ref msg))
                {
                    pfun = model2.SortIndex;
                    rno = model2.PackageNo;
                }
            }
            else if (ptype == EditType.ReportFun)
            {
                SysReportMain model2 = null;
                if (BasicInstance<SysReportService>.Instance.FetchRecord(CurrentSession.GetSessionKey(), new SysReportMain() { SNO = pid }, out model2, ref msg))
                {
                    pfun = model2.Timeout;
                    rno = model2.PackageNo;
                }
            }
            else
            {
                SysSetForm model2 = null;
                if (BasicInstance<SetFormService>.Instance.FetchRecord(CurrentSession.GetSessionKey(), new SysSetForm() { SNO = pid }, out model2, ref msg))
                {
                    pfun = model2.ListLevel;
                    tableNo = model2.SearchFilter;
                    rno = model2.PackageNo;
                }
            }
            return pfun;
        }
    }
}
