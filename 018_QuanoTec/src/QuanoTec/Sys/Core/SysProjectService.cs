/*
 * Project service over a ProjectService store. It reads project lists, details and configuration
 * with SQL assembled from resource text and numeric ids, and it issues licenses.
 * GenerateLicenseRequest and ValidateLicense work as a pair: the first caches a random code under
 * a new key and returns the code as a Base64 image plus the key. The second takes that key back,
 * checks the typed code against the cache, checks the project number and key, and builds a license
 * whose content is returned in the result. String values placed in SQL go through EscapeSqlText.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Global;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using QuanoTec.Util.Com;
using App.Wrappers;
using DataAccess2;
using Core2;
using Storage;

namespace QuanoTec.Sys.Core
{
    /// <summary>
    /// 系统项目管理业务实现层
    /// </summary>
    public class SysProjectService : CusCore<SysProject>
    {
        private ProjectService dataAccess;
        internal override ModelServiceBase<SysProject> GetStore() { return dataAccess; }
        /// <summary>
        /// 系统项目管理
        /// </summary>
        public SysProjectService()
        {
            dataAccess = new ProjectService();
        }
        internal ZmHashList FindProjects(int num)
        {
            // On the platform build the platform query is used instead. num is appended as an
            // integer, so it needs no escaping.
            if (AppEnvironment.CurSoftType == SoftType.Platform)
            {
                return FindPlatformProjects(num);
            }
            return dataAccess.ExecHsHashList(ResourceKeys.avww() + num.ToString() + ResourceKeys.aiym());
        }
        internal ZmHashList FindPlatformProjects(int num)
        {
            return dataAccess.ExecHsHashList(ResourceKeys.avwx() + num.ToString() + ResourceKeys.aiym());
        }
        internal ZmReturnMsg ValidateLicense(ZmReturnMsg result, string codeKey, string projectNo, string projectKey, string verifyCode, string macList)
        {
            // A missing cache key and a wrong code give the same error text, ResourceKeys.avwy().
            if (string.IsNullOrEmpty(codeKey))
            {
                result.SetErrorMsg(ResourceKeys.avwy());
                return result;
            }
            string cachedCode = CacheAccess.GetString(codeKey);
            // Both sides are lowered before comparing, so a code entered in either case matches; a
            // null cache result fails.
            if (cachedCode == null || cachedCode.ToString().ToLower() != verifyCode.ToLower())
            {
                result.SetErrorMsg(ResourceKeys.avwy());
                return result;
            }
            ZmHash project = dataAccess.ExecHsHash(ResourceKeys.avwz() + EscapeSqlText(projectNo) + ResourceKeys.aiyr());
            // An unknown project number and a key mismatch both return ResourceKeys.avxa(), so the
            // caller cannot tell which check failed.
            if (project.Count < 1)
            {
                result.SetErrorMsg(ResourceKeys.avxa());
                return result;
            }
            if (project.GetStringValue(ResourceKeys.assg()) != projectKey)
            {
                result.SetErrorMsg(ResourceKeys.avxa());
                return result;
            }
            int level = project.GetIntValue(ResourceKeys.avxb());
            string licenseTo = project.GetStringValue(ResourceKeys.apvp());
            License license = new License();
            // SetDefaultLicense receives the license before the fields below are set on it.
            LicenseManager.SetDefaultLicense(license);
            license.IsTrial = true;
            license.LicenseTo = licenseTo;
            // Every license starts as a one-year trial. Levels above 1 clear the trial flag, so
            // level 1 or lower stays a trial.
            license.ExpirationDate = DateTime.Now.AddYears(1);
            if (level > 1)
            {
                license.IsTrial = false;
            }
            license.LevelId = level;
            // MAC addresses arrive joined by '|': "a|b" gives two entries, and an empty string
            // gives one empty entry.
            string[] macs = macList.Split('|');
            license.MACList = new List<string>();
            license.MACList.AddRange(macs);
            StringBuilder errors = new StringBuilder();
            string content = ResourceKeys.ahpr();
            // On success the generated license content becomes the OK message; otherwise the
            // collected error text is returned.
            if (LicenseManager.SetLocalLicenseContent(license, ref content, ref errors))
            {
                result.SetOkMsg(content);
            }
            else
            {
                result.SetErrorMsg(errors.ToString());
            }
            return result;
        }
        internal void GenerateLicenseRequest(ZmReturnMsg result)
        {
            VerificationCodeHandler handler = new VerificationCodeHandler();
            // The code has four characters. Only the code itself is cached, under a fresh SNO.NEW
            // key that is returned in OtherData for ValidateLicense.
            string code = handler.BuildRandomCode(4);
            string image = System.Convert.ToBase64String(handler.GetCodeBytes(code));
            string key = SNO.NEW;
            CacheAccess.SetString(key, code);
            result.SetOkMsg(image);
            result.OtherData = key;
        }
        internal ZmHash GetProjectDetail(int num)
        {
            return dataAccess.ExecHsHash(ResourceKeys.avxc() + num.ToString() + ResourceKeys.aiym());
        }
        internal ZmHash GetProjectConfig(int num)
        {
            return dataAccess.ExecHsHash(ResourceKeys.avxd() + num.ToString() + ResourceKeys.aiym());
        }
        internal ZmHash GetDefaultConfig()
        {
            return dataAccess.ExecHsHash(ResourceKeys.avxe());
        }
        internal ZmReturnMsg SetProjectValue(int num, string value)
        {
            // value is escaped and num is appended as an integer. The success message is returned
            // without checking the command's result.
            dataAccess.ExecuteCommand(ResourceKeys.avxf() + EscapeSqlText(value) + ResourceKeys.avxg() + num.ToString() + ResourceKeys.aiym());
            return ZmReturnMsg.OkMsg(ResourceKeys.avxh());
        }

        internal ZmReturnMsg QueryHash(string key)
        {
            // Runs a command built around the escaped key and returns the same success message as
            // SetProjectValue.
            dataAccess.ExecuteCommand(ResourceKeys.avxi() + EscapeSqlText(key) + ResourceKeys.akhb());
            return ZmReturnMsg.OkMsg(ResourceKeys.avxh());
        }

        private static string EscapeSqlText(string value)
        {
            // Doubles each single quote so the text stays inside a quoted SQL literal: "a'b"
            // becomes "a''b", and null stays null.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
