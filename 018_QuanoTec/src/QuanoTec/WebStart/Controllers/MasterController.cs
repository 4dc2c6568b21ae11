/*
 * Provides configuration pages for master records: a list page, an edit page filled with pick
 * lists, and a code edit page for one record found by serial number. The lists come from the
 * master, free controller and point app services, each of which reports messages into a
 * StringBuilder passed by ref. GetOperate builds localized header cells for the operate table.
 */
using System.Collections.Generic;
using System.Text;
using Microsoft.Extensions.Configuration;
using Services;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.Formula;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Resources;
using QuanoTec.Sys.Service;
using QuanoTec.Util;
using QuanoTec.Util.Com;
using QuanoTec.WebApp.PortalBase;

namespace QuanoTec.WebStart.Controllers
{
    using Core2;
    [DesignRoute("ConfigTime/[action].aspx")]
    public class MasterController : SystemSettingPage
    {

        /// <summary>
        /// Header labels for key, name, description and remark are looked up in the given culture,
        /// and each is followed by the header cell end markup.
        /// </summary>
        public static string GetOperate(string CultureTag, SysMaster table)
        {
            StringBuilder stb = new StringBuilder();
            stb.AppendLine(ResourceKeys.OperateTableStart());
            stb.AppendLine(Lang.GetString(CultureTag, ResourceKeys.LangKeyColumn()));
            stb.AppendLine(ResourceKeys.HeaderCellEnd());
            stb.AppendLine(ResourceKeys.NameHeaderStart());
            stb.AppendLine(Lang.GetString(CultureTag, ResourceKeys.LangNameColumn()));
            stb.AppendLine(ResourceKeys.HeaderCellEnd());
            stb.AppendLine(ResourceKeys.DescriptionHeaderStart());
            stb.AppendLine(Lang.GetString(CultureTag, ResourceKeys.LangDescription()));
            stb.AppendLine(ResourceKeys.HeaderCellEnd());
            stb.AppendLine(ResourceKeys.RemarkHeaderStart());
            stb.AppendLine(Lang.GetString(CultureTag, ResourceKeys.LangRemark()));
            stb.AppendLine(ResourceKeys.HeaderCellEnd());
            return stb.ToString();
        }

        internal override bool ShouldUseDefaults()
        {
            return true;
        }

        public IDesignActionResult Master()
        {
            StringBuilder stb = new StringBuilder();
            List<SysMaster> li = null;
            // With no setting data, the full record list is added. A filter value, or a failed
            // add, falls through to FetchRecord with the setting data. Only when that also fails
            // are the collected messages shown as error content.
            if (string.IsNullOrEmpty(this.SettingData) && SysMasterService.Instance.AddRecord(this.CurrentSession.GetCultureId(), out li, ref stb))
            {
                this.ViewData[ResourceKeys.ListDataKey()] = li;
            }
            else if (SysMasterService.Instance.FetchRecord(this.CurrentSession.GetCultureId(), this.SettingData, out li, ref stb))
            {
                this.ViewData[ResourceKeys.ListDataKey()] = li;
            }
            else
            {
                this.ViewData[ResourceKeys.ErrorContentKey()] = stb.ToString();
            }

            return View();
        }

        public IDesignActionResult MasterEdit(string edtype, string id)
        {
            ViewData[ResourceKeys.EditTypeKey()] = edtype;
            //只是为了编辑时给页面传入主键
            ViewData[ResourceKeys.EditIdKey()] = id;
            List<SysFreeController> ls;
            StringBuilder stb = new StringBuilder();
            // Common data is packaged before the lists and the function config after them, both
            // with the same culture and StringBuilder.
            base.PackageCommon(CurrentSession.GetCultureId(), stb);
            List<string> typs = new List<string>();
            LoadGenData.AddDefaultEntries(typs);
            ViewData[ResourceKeys.GenTypesKey()] = typs;

            if (FreeControllerCore.Instance.AddRecord(CurrentSession.GetCultureId(), out ls, ref stb))
            {
                // Each free controller becomes a pick list entry, with its serial number as the
                // value and alias, separator and name as the text.
                ViewData[ResourceKeys.FreeControllerListKey()] = PickListUtil.BuildPickListArray<SysFreeController>(ls, c => c.SerialNo, c => c.Alias + ResourceKeys.FreeControllerSeparator() + c.Name);
            }
            List<SysPointApp> mls = null;
            if (PointAppService.Instance.AddRecord(CurrentSession.GetCultureId(), out mls, ref stb))
            {
                // A blank entry is inserted at position 0, so the point app list starts with an
                // empty option whose value is the default value.
                mls.Insert(0, new SysPointApp() { SerialNo = ResourceKeys.DefaultValue(), Name = ResourceKeys.BlankOptionText(), Alias = ResourceKeys.BlankOptionText(), Remark = ResourceKeys.BlankOptionText() });
                ViewData[ResourceKeys.PointAppListKey()] = PickListUtil.BuildPickListArray<SysPointApp>(mls, c => c.SerialNo, c => c.Alias + ResourceKeys.PointAppSeparator() + c.Name);
            }
            base.PackageFunCommonConfig(CurrentSession.GetCultureId(), stb);

            return View();
        }

        public IDesignActionResult MasterCodeEdit(string PageSNO)
        {
            ViewData[ResourceKeys.PageSnoKey()] = PageSNO;
            StringBuilder stb = new StringBuilder();
            SysMaster Master = null;
            SysMaster search = new SysMaster() { SerialNo = PageSNO };
            // When the lookup by serial number finds a record, the title is built from alias,
            // separator, name, type separator and master type. Otherwise only the page serial
            // number reaches the view.
            if (SysMasterService.Instance.FetchRecord(CurrentSession.GetCultureId(), search, out Master, ref stb))
            {
                var mst = Master;
                string RightPannalTitle = mst.Alias + ResourceKeys.TitleSeparator() + mst.Name + ResourceKeys.TypeSeparator() + mst.MasterType;
                ViewData[ResourceKeys.MasterKey()] = mst;
                ViewData[ResourceKeys.TitleKey()] = RightPannalTitle;
            }
            return View();
        }
    }
}
