/*
 * Exposes project, platform, version and license operations over SysProject as controller actions.
 * Every action follows one pattern: create a fresh ZmReturnMsg, return it at once when CanProceed
 * reports false, otherwise hand the work to a new SysProjectService. The read actions store the
 * service result in the message under the C_TableFields.DATA key. The license actions let the
 * service write into the message itself, and the two update actions return the service's own
 * message instead. Search, create, delete, field update, modify and get come from
 * CusControllerBase, and this class only forwards to it.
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
    [DesignRoute("SysProject/[action].aspx")]
    public class SysProjectController
        : CusControllerBase<SysProject, SysProjectService>
    {
        public override string DefaultOrderFieldName
        {
            // Projects are ordered by the SORT column by default, whereas SysTaskController orders
            // by NAME.
            get { return C_TableFields.SORT; }
        }

        /// <summary>
        /// Get all project link by platformId
        /// </summary>
        /// <param name="platformId"></param>
        /// <returns></returns>
        public ZmReturnMsg GetAllProjectByPlatformId(int platformId)
        {
            ZmReturnMsg zrmOut = new ZmReturnMsg();
            // Shared gate used by every custom action here: on false the message goes back as
            // CanProceed left it, and no service object is created.
            if (!CanProceed(zrmOut)) return zrmOut;
            SysProjectService service = new SysProjectService();
            ZmHashList zhlSer = service.FindProjects(platformId);
            // The project list from FindProjects is stored under the DATA key, which is where
            // callers read it from.
            zrmOut.Add(C_TableFields.DATA, zhlSer);

            return zrmOut;
        }

        /// <summary>
        /// Get the license 
        /// </summary>
        /// <param name="sessionId"></param>
        /// <param name="userAccount"></param>
        /// <param name="userPassword"></param>
        /// <param name="userVerify"></param>
        /// <param name="macList"></param>
        /// <returns></returns>
        public ZmReturnMsg GetLicense(
            string sessionId
            , string userAccount
            , string userPassword
            , string userVerify
            , string macList)
        {
            ZmReturnMsg zrmReturn = new ZmReturnMsg();
            if (!CanProceed(zrmReturn)) return zrmReturn;
            SysProjectService service = new SysProjectService();
            // ValidateLicense writes its outcome straight into zrmReturn, so the controller adds
            // nothing and returns that same object.
            service.ValidateLicense(
                zrmReturn
                , sessionId
                , userAccount
                , userPassword
                , userVerify
                , macList);
            return zrmReturn;
            
        }

        /// <summary>
        /// login verify code
        /// </summary>
        /// <returns></returns>
        public ZmReturnMsg GetVerifyCode()
        {
            ZmReturnMsg zrmReturn = new ZmReturnMsg();
            if (!CanProceed(zrmReturn)) return zrmReturn;
            SysProjectService service = new SysProjectService();
            // GenerateLicenseRequest fills zrmReturn itself; nothing is added under DATA by the
            // controller.
            service.GenerateLicenseRequest(zrmReturn);
            return zrmReturn;

        }

        /// <summary>
        /// Get the develop platform by id
        /// </summary>
        /// <param name="platformId"></param>
        /// <returns></returns>
        public ZmReturnMsg GetDevelopPlatformById(int platformId)
        {
            ZmReturnMsg zmOut = new ZmReturnMsg();
            if (!CanProceed(zmOut)) return zmOut;
            SysProjectService service = new SysProjectService();
            // platformId is the only input to GetProjectConfig, and the resulting ZmHash is placed
            // under DATA.
            ZmHash zhInfo = service.GetProjectConfig(platformId);
            zmOut.Add(C_TableFields.DATA, zhInfo);

            return zmOut;
        }

        /// <summary>
        /// 通过版次号获
        /// 取版次信息
        /// </summary>
        /// <param name="versionId"></param>
        /// <returns></returns>
        public ZmReturnMsg GetPlatformVersionById(int versionId)
        {
            ZmReturnMsg zmOut = new ZmReturnMsg();
            if (!CanProceed(zmOut)) return zmOut;
            SysProjectService service = new SysProjectService();
            // versionId goes to GetProjectDetail, and its ZmHash is returned under the DATA key.
            ZmHash zhInfo = service.GetProjectDetail(versionId);
            zmOut.Add(C_TableFields.DATA, zhInfo);

            return zmOut;
        }

        /// <summary>
        /// Get the project config info
        /// </summary>
        /// <returns></returns>
        public ZmReturnMsg GetProjectConfig()
        {
            ZmReturnMsg zmOut = new ZmReturnMsg();
            if (!CanProceed(zmOut)) return zmOut;
            SysProjectService service = new SysProjectService();
            // Takes no input: the hash from GetDefaultConfig is returned under DATA.
            ZmHash zhInfo = service.GetDefaultConfig();
            zmOut.Add(C_TableFields.DATA, zhInfo);

            return zmOut;
        }

        /// <summary>
        /// Update the platform version code
        /// </summary>
        /// <param name="versionId"></param>
        /// <param name="versionCode"></param>
        /// <returns></returns>
        public ZmReturnMsg UpdatePlatformVersionCode(int versionId, string versionCode)
        {
            ZmReturnMsg zrmOut = new ZmReturnMsg();
            if (!CanProceed(zrmOut)) return zrmOut;

            SysProjectService service = new SysProjectService();
            // Once the gate passes, zrmOut is dropped and the message built by SetProjectValue is
            // returned, so that call alone decides the response content.
            return service.SetProjectValue(versionId, versionCode);
        }

        /// <summary>
        /// 更新项目配置信息中的版本号
        /// </summary>
        /// <param name="versionCode"></param>
        /// <returns></returns>
        public ZmReturnMsg UpdateProjectConfigVersionCode(string versionCode)
        {
            ZmReturnMsg zrmOut = new ZmReturnMsg();
            if (!CanProceed(zrmOut)) return zrmOut;

            SysProjectService service = new SysProjectService();
            // As in the action above, the response comes entirely from the service call, with
            // versionCode as its only input.
            return service.QueryHash(versionCode);
        }

        #region "************************** C / R / U / D / L ***********************"
        /// <summary>
        /// Each CRUD override only forwards to CusControllerBase, so these actions behave exactly
        /// as the base defines them.
        /// </summary>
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
