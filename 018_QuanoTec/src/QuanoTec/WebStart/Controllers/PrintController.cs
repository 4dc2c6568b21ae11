/*
 * Handles the print settings pages for PC clients. Print lists the print sets whose PID matches a
 * page, and PrintDesign passes an id to the designer. PrintEdit builds the dropdown sources for
 * the edit form: template pages, an action type list chosen by the page type, default template
 * files, and the operations of the related page as JSON.
 */
using System;
using System.Collections.Generic;
using System.Text;
using QuanoTec.Util;
using Newtonsoft.Json;
using com.jalvanix.ixritec.appcom.common.util;
using QuanoTec.Sys.Service;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Global;
using QuanoTec.WebApp.PortalBase;
using QuanoTec.WebApp;
using QuanoTec.Sys;
using QuanoTec.Sys.Core;
using Services;
using QuanoTec.Sys.Utils;

namespace QuanoTec.WebStart.Controllers;

/// <summary>
/// PC端打印设置
/// </summary>
[DesignRoute("ConfigTime/[action].aspx")]
public class PrintController : SystemPage
{
    public IDesignActionResult Print(string pid, string ptype)
    {
        var errorinfo = new StringBuilder();
        List<SysPrintSet> jsonModel;
        // The query matches records whose PID field equals pid.
        if (BasicInstance<PrintSetService>.Instance.LoadListByField(CurrentSession.GetSysUser(), dbtype.PID, pid,
                out jsonModel, ref errorinfo))
        {
            ViewData[JsonDB.Json] = jsonModel;
        }
        else
        {
            ViewData[config._query_fail_] = errorinfo.ToString();
        }

        ViewData[config._configid_] = pid;
        ViewData[config._pagetype_] = ptype;
        return View();
    }

    public IDesignActionResult PrintDesign(string id)
    {
        ViewData[config._id_] = id;
        AddGlobalViewData();
        return View();
    }

    public IDesignActionResult PrintEdit(string edtype, string id, string pid, string ptype)
    {
        ViewData[config._editype_] = edtype;
        ViewData[config._id_] = id;
        ViewData[config._configid_] = pid;
        ViewData[config._pagetype_] = ptype;

        var errorinfo = new StringBuilder();
        // An empty two-row table, which the view receives unchanged unless a report page supplies
        // free pages.
        var stencilList = new string[2, 0];
        SysPrintSet model;
        List<SysOperate> jsonModel;

        if (ptype == config.ReportPageType)
        {
            List<SysFreePage> freePages;
            if (BasicInstance<FreePageService>.Instance.FetchRecord(CurrentSession.GetSysUser(), pid,
                    out freePages, ref errorinfo))
            {
                // Only free pages with FreeType == 0 are kept. Each is keyed by SNO and labelled
                // "Alias [Name]".
                stencilList = PickListUtil.BuildFilterPickListArray(freePages,
                    c => c.FreeType == 0, c => c.SNO,
                    c => c.Alias + " [" + c.Name + "]");

                // The key and the label are the same text here: the page Name followed by the
                // service text constant.
                ViewData[config._freepageinCN_] = PickListUtil.BuildFilterPickListArray(freePages,
                    c => c.FreeType == 0,
                    c => c.Name + " " + config._购买自定义_专业报表服务_, c => c.Name + " " + config._购买自定义_专业报表服务_);
            }
        }
        else if (ptype == config.CardPageType)
        {
            ViewData[config._freepageinCN_] = PickListUtil.Sys_ReportActionType;
        }
        else
        {
            ViewData[config._freepageinCN_] = PickListUtil.Sys_FormActionType;
        }

        ViewData[config._stencillist_] = stencilList;
        var fileList = new List<string>();
        LoadGenData.AddDefaultEntries(fileList);
        ViewData[config._stencilfile_] = fileList;

        // For edits, the existing print set must exist or an exception is thrown. Its PrintMode
        // then replaces pid, so the operations below come from that value; inserts keep the pid
        // from the request.
        if (edtype != JsonDBType.Insert)
        {
            if (!BasicInstance<PrintSetService>.Instance.FetchRecord(CurrentSession.GetSysUser(),
                    new SysPrintSet { SNO = id }, out model, ref errorinfo))
            {
                throw new Exception(config._modifyno_get);
            }

            pid = model.PrintMode;
        }

        jsonModel = null;
        var operateService = BasicInstance<OperateService>.Instance;
        var user = CurrentSession.GetSysUser();
        var operate = new SysOperate();
        operate.SetCode(pid);
        // Operations are looked up by a probe whose code is set from pid.
        if (operateService.FetchRecord(user, operate, out jsonModel, ref errorinfo))
        {
            // Operations with Width2 == 0 are left out. Each row is keyed by SNO with the label
            // "DisplayName Name", and its extra columns take PageType for SEQNO and OpKind for any
            // other column. A placeholder "please choose" row is put first, and the list is
            // serialized to JSON.
            ViewData[config._operate_] = JsonHelper.HashListToJson(
                PickListUtil.PrependHashRow(config._CONST_, config._请选择操作,
                    PickListUtil.BuildFilterPickListHashList(jsonModel,
                        c => c.Width2 != 0,
                        c => c.SNO, c => c.DisplayName + " " + c.Name,
                        (c, col) => col == dbtype.SEQNO ? c.PageType.ToString() : c.OpKind.ToString(),
                        new[] { dbtype.SEQNO, dbtype.SNO }), new[]
                    {
                        dbtype.SEQNO, dbtype.MDES, dbtype.SNO, dbtype.MDES
                    }));
        }

        // Runs after the operation lookup and appends to the same errorinfo.
        PackageCommon(CurrentSession.GetSysUser(), errorinfo);
        return View();
    }
}
