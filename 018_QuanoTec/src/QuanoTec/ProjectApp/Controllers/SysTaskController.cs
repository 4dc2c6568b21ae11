/*
 * Gives SysTask records the standard search, create, delete, field update, modify and get actions
 * of CusControllerBase, routed under the SysTask path and backed by SysTaskService. Every override
 * forwards unchanged to the base. The only task-specific setting is the default ordering field.
 */
using System.Data;
using QuanoTec.Sys.DAL;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Core;
using QuanoTec.WebStart.Controllers;
using QuanoTec.Sys.Service;
using QuanoTec.Sys.Resources;

using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common;
using com.jalvanix.ixritec.appcom.common.helper;
namespace QuanoTec.ProjectApp.Controllers
{
    [DesignRoute("SysTask/[action].aspx")]
    public class SysTaskController
        : CusControllerBase<SysTask, SysTaskService>
    {
        public override string DefaultOrderFieldName
        {
            // Tasks are listed by the NAME column by default, unlike projects, which use SORT.
            get { return C_TableFields.NAME; }
        }

        #region "************************** C / R / U / D / L ***********************"
        public override ZmReturnMsg SearchData()
        {
            return base.SearchData();
        }
        public override ZmReturnMsg CreateData()
        {
            return base.CreateData();
        }
        public override ZmReturnMsg DeleteData()
        {
            return base.DeleteData();
        }
        public override ZmReturnMsg UpdateField()
        {
            return base.UpdateField();
        }
        public override ZmReturnMsg ModifyData()
        {
            return base.ModifyData();
        }
        public override ZmReturnMsg GetData()
        {
            return base.GetData();
        }
        #endregion
    }
}
