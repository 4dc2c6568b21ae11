/*
 * Serves two configuration pages under the ConfigTime route for script records: a list page and an
 * edit page. Each action fetches data through singleton services, passing the current session's
 * culture id and a shared StringBuilder that collects error text, and places the results in
 * ViewData for the view. The edit page also turns data categories into a small code/name object
 * literal string and turns tables into a pick-list array labelled alias, underscore, name.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using QuanoTec.Design;
using QuanoTec.Sys;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using QuanoTec.Util;
using QuanoTec.WebApp.PortalBase;
using Services;

namespace QuanoTec.WebStart.Controllers
{
    /// <summary>
    /// SetScript设计类
    /// </summary>
    [DesignRoute("ConfigTime/[action].aspx")]
    public class SetScriptController : SystemSettingPage
    {
        internal override bool ShouldUseDefaults()
        {
            return true;
        }

        /**
        * 授权脚本列表
        **/
        public IDesignActionResult SetScript()
        {
            StringBuilder sbErr = new StringBuilder();

            List<SysSetScript> SetScriptList;
            // The service fills SetScriptList and returns true on success; on failure the
            // accumulated error text goes to the view under errInfo instead of the list.
            if (BasicInstance<SetScriptService>.Instance.AddRecord(CurrentSession.GetCultureId(), out SetScriptList, ref sbErr))
            {
                ViewData["SetScriptList"] = SetScriptList;
            }
            else
            {
                ViewData["errInfo"] = sbErr.ToString();
            }

            return View();
        }

        /**
        * 授权脚本编辑
        **/
        public IDesignActionResult SetScriptEdit(string edtype, string id)
        {
            ViewData["edtype"] = edtype;
            ViewData["id"] = id;

            StringBuilder sbErr = new StringBuilder();

            // Common page data is loaded first and its errors go into the same sbErr, which this
            // action never copies to ViewData, so a failed lookup below only leaves its ViewData
            // key unset.
            PackageCommon(CurrentSession.GetCultureId(), sbErr);

            //取表分类的值列表
            List<SysCategory> dbCategoryList;
            if (BasicInstance<SysCategoryService>.Instance.AddRecord(CurrentSession.GetCultureId(), out dbCategoryList, ref sbErr))
            {
                ViewData["dbCategoryList"] = GetDataCategoryString(dbCategoryList);
            }

            //取表结构配置的表列表
            List<SysSetTable> SetTableList;
            if (BasicInstance<SetTableService>.Instance.AddRecord(CurrentSession.GetCultureId(), out SetTableList, ref sbErr))
            {
                ViewData["SetTableList"] = PickListUtil.BuildPickListArray<SysSetTable>(SetTableList, c => c.SNO, c => c.Alias + '_' + c.Name);
            }
            return View();
        }

        /// <summary>
        /// 得到数据分类选取列表
        /// </summary>
        /// <param name="categoryList"></param>
        /// <returns></returns>
        private string GetDataCategoryString(List<SysCategory> categoryList)
        {
            List<string> allSNO = new List<string>();
            List<string> allName = new List<string>();

            if (categoryList != null)
            {
                foreach (SysCategory category in categoryList)
                {
                    allSNO.Add(@"""" + category.SNO + @"""");
                    allName.Add(@"""" + category.Name + "-" + category.Alias + @"""");
                }
            }

            // Produces a literal such as {code : ["C1","C2"],name : ["Sales-sal","Stock-stk"]},
            // with both arrays in the same order as the list; a null or empty list gives {code :
            // [],name : []}.
            return @"{code : [" + string.Join(",", allSNO) + @"],name : [" + string.Join(",", allName) + @"]}";
        }
    }
}
