/*
 * Handles package function records by checking the input and then passing the record to
 * DALInstance, which comes from the BasicCoreBase base class. Every method reports problems
 * through the shared strMsg builder passed by ref, and returns false as soon as a check or a data
 * call fails. SaveChildren walks a caller's list and sends each item to AddRecord, UpdateRecord or
 * RemoveRecord according to its change type, stopping at the first failure. The AddRecord overload
 * that takes a remark model reads the remark's functions through the list form of FetchRecord and
 * attaches them to the model.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using DataAccess2;
using QuanoTec.Sys.DAL;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Resources;
using QuanoTec.Sys.Service;
using QuanoTec.Util.Com;

namespace Services
{
    /// <summary>
    /// BC包功能业务处理
    /// </summary>
    internal class PackageFunService : BasicCoreBase<SysPackageFun, PackageFunService, SysPackageFunDAL>
    {
        #region add...用于新增功能权限包功能数据
        /// <summary>
        /// 新增功能权限包功能
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="sysPackageFun"></param>
        /// <param name="strMsg"></param>
        /// <returns></returns>
        internal override bool AddRecord(string cid, SysPackageFun sysPackageFun, ref StringBuilder strMsg)
        {
            // The || chain stops at the first check that returns false, so the remaining checks
            // and the DAL call are skipped. RequireNotNull runs first, ahead of any property read
            // on the record. SerialNo and Code go through RequireNonEmpty, while Name goes through
            // the separate RequireValue check.
            if (!InputValidator.RequireNotNull(cid, sysPackageFun, Lang.AgriType_ReqSysPackageFun, ref strMsg) ||
                !InputValidator.RequireNonEmpty(cid, sysPackageFun.SerialNo, Lang.AgriType_SysPackageFunSNO, ref strMsg) ||
                !InputValidator.RequireNonEmpty(cid, sysPackageFun.Code, Lang.AgriType_SysPackageFundcasq, ref strMsg) ||
                !InputValidator.RequireValue(cid, sysPackageFun.Name, Lang.AgriType_SysPackageFunName, ref strMsg))
            {
                return false;
            }

            // The two timestamps come from two separate DateTime.Now reads, so they can differ
            // slightly.
            sysPackageFun.EditTime = DateTime.Now;
            sysPackageFun.CreatedTime = DateTime.Now;

            return DALInstance.Add(sysPackageFun, ref strMsg);
        }

        /// <summary>
        /// 删除功能权限包功能
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="sysPackageFun"></param>
        /// <param name="strMsg"></param>
        /// <returns></returns>
        internal bool Remove(string cid, SysPackageFun sysPackageFun, ref StringBuilder strMsg)
        {
            // Only Code is required here, not SerialNo, before the record is passed to Delete6.
            if (!InputValidator.RequireNotNull(cid, sysPackageFun, Lang.AgriType_ReqSysPackageFun, ref strMsg) ||
                !InputValidator.RequireNonEmpty(cid, sysPackageFun.Code, Lang.AgriType_SysPackageFundcasq, ref strMsg))
            {
                return false;
            }

            return DALInstance.Delete6(sysPackageFun, ref strMsg);
        }
        #endregion

        #region select...用于查询功能权限包功能数据
        /// <summary>
        /// 根据包功能类型编号Code 查询功能权限包功能数据信息
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="strcasq"></param>
        /// <param name="packageFunTable"></param>
        /// <param name="strMsg"></param>
        /// <returns></returns>
        internal bool FetchRecord(string cid, string strcasq, out DataTable packageFunTable, ref StringBuilder strMsg)
        {
            // When the check fails, the out table is set to null, so callers must test the
            // returned bool before they touch the table.
            if (!InputValidator.RequireNonEmpty(cid, strcasq, Lang.AgriType_SysPackageFundcasq, ref strMsg))
            {
                packageFunTable = null;
                return false;
            }

            return DALInstance.SelectDataTableByKey(strcasq, out packageFunTable, ref strMsg);
        }

        /// <summary>
        /// 根据包功能类型编号Code 查询功能权限包功能数据信息
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="sysPackageFun"></param>
        /// <param name="packageFunList"></param>
        /// <param name="strMsg"></param>
        /// <returns></returns>
        internal bool FetchRecord(string cid, SysPackageFun sysPackageFun, out List<SysPackageFun> packageFunList,
            ref StringBuilder strMsg)
        {
            // Code must be non-empty even though SelectList3 receives the whole model rather than
            // just the code.
            if (!InputValidator.RequireNotNull(cid, sysPackageFun, Lang.AgriType_ReqSysPackageFun, ref strMsg)
                || !InputValidator.RequireNonEmpty(cid, sysPackageFun.Code, Lang.AgriType_SysPackageFundcasq, ref strMsg))
            {
                packageFunList = null;
                return false;
            }

            return DALInstance.SelectList3(sysPackageFun, out packageFunList, ref strMsg);
        }

        /// <summary>
        /// 根据包功能类型编号Code 查询功能权限包功能数据信息
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="strcasq"></param>
        /// <param name="packageFunList"></param>
        /// <param name="strMsg"></param>
        /// <returns></returns>
        internal bool FetchRecord(string cid, string strcasq, out List<SysPackageFun> packageFunList, ref StringBuilder strMsg)
        {
            // This form returns a list from SelectListByCode, while the DataTable form above uses
            // SelectDataTableByKey for the same code.
            if (!InputValidator.RequireNonEmpty(cid, strcasq, Lang.AgriType_SysPackageFundcasq, ref strMsg))
            {
                packageFunList = null;
                return false;
            }

            return DALInstance.SelectListByCode(strcasq, out packageFunList, ref strMsg);
        }

        /// <summary>
        /// 查询所有的功能权限包功能信息
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="funPackageFun"></param>
        /// <param name="strMsg"></param>
        /// <returns></returns>
        internal bool AddRecord(string cid, out Dictionary<string, Dictionary<PackageSubFunType,Dictionary<string, SysPackageFun>>> funPackageFun, ref StringBuilder strMsg)
        {
            // No input check is made and cid is not used. The result is nested three levels deep:
            // a string key, then a PackageSubFunType, then a string key that leads to each
            // SysPackageFun.
            return DALInstance.BuildNestedMap(out funPackageFun, ref strMsg);
        }

        /// <summary>
        /// 检查并批量新增、更新或者删除功能权限包功能数据
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="packageFunRemark"></param>
        /// <param name="packageFunList"></param>
        /// <param name="strMsg"></param>
        /// <returns></returns>
        internal bool SaveChildren(string cid, PackageFunRemarkModelBase packageFunRemark, List<SysPackageFun> packageFunList, ref StringBuilder strMsg)
        {
            // A null or empty list does nothing and counts as success.
            if (packageFunList != null && 0 < packageFunList.Count)
            {
                foreach (SysPackageFun packageFun in packageFunList)
                {
                    #region 新增的处理...
                    // Any item without a Code takes the parent remark's SerialNo, whatever its
                    // change type. This gives AddRecord and UpdateRecord the non-empty Code they
                    // require.
                    if (string.IsNullOrEmpty(packageFun.Code))
                    {
                        packageFun.Code = packageFunRemark.SerialNo;
                    }
                    // Items whose change type is none of create, modify or delete are skipped
                    // without a message.
                    if (DataChangeType.create == packageFun.GetChangeType())
                    {
                        if (string.IsNullOrEmpty(packageFun.SerialNo))
                        {
                            // A new item with no SerialNo gets SNO.NEW, so that AddRecord's
                            // SerialNo check passes.
                            packageFun.SerialNo = SNO.NEW;
                        }
                        // Returning here leaves the items already processed in this loop as they
                        // were written; this method does not undo them.
                        if (!this.AddRecord(cid, packageFun, ref strMsg))
                        {
                            return false;
                        }
                    }
                    #endregion

                    #region 修改的处理...
                    else if (DataChangeType.modify == packageFun.GetChangeType())
                    {
                        if (!this.UpdateRecord(cid, packageFun, ref strMsg))
                        {
                            return false;
                        }
                    }
                    #endregion

                    #region 删除的处理...
                    else if (DataChangeType.delete == packageFun.GetChangeType())
                    {
                        if (!this.RemoveRecord(cid, packageFun, ref strMsg))
                        {
                            return false;
                        }
                    }
                    #endregion
                }
            }
            return true;
        }

        /// <summary>
        /// 根据功能权限包编号SNO 查询对应的功能权限包功能信息
        /// </summary>
        /// <returns></returns>
        internal bool AddRecord(string cid, PackageFunRemarkModelBase packageFunRemark, ref StringBuilder strMsg)
        {
            // The lookup goes through the BasicInstance singleton rather than this instance, and
            // uses the remark's SerialNo as the function code.
            List<SysPackageFun> packageFunList = null;
            if (BasicInstance<PackageFunService>.Instance.FetchRecord(cid, packageFunRemark.SerialNo, out packageFunList, ref strMsg))
            {
                // PackageFuns is replaced only when the fetch succeeds; on failure the model keeps
                // its previous list.
                packageFunRemark.PackageFuns = packageFunList;
                return true;
            }
            return false;
        }
        #endregion

        #region update...用于更新功能权限包功能数据
        /// <summary>
        /// 更新功能权限包功能数据
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="SysPackageFun"></param>
        /// <param name="strMsg"></param>
        /// <returns></returns>
        internal override bool UpdateRecord(string cid, SysPackageFun SysPackageFun, ref StringBuilder strMsg)
        {
            // This uses the same four checks as AddRecord, so an update needs SerialNo, Code and
            // Name as well.
            if (!InputValidator.RequireNotNull(cid, SysPackageFun, Lang.AgriType_ReqSysPackageFun, ref strMsg) ||
                !InputValidator.RequireNonEmpty(cid, SysPackageFun.SerialNo, Lang.AgriType_SysPackageFunSNO, ref strMsg) ||
                !InputValidator.RequireNonEmpty(cid, SysPackageFun.Code, Lang.AgriType_SysPackageFundcasq, ref strMsg) ||
                !InputValidator.RequireValue(cid, SysPackageFun.Name, Lang.AgriType_SysPackageFunName, ref strMsg))
            {
                return false;
            }

            // Only EditTime is refreshed; CreatedTime keeps whatever value the caller's object
            // holds.
            SysPackageFun.EditTime = DateTime.Now;

            return DALInstance.Update(SysPackageFun, ref strMsg);
        }
        #endregion
    }
}
