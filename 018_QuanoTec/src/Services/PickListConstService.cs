/*
 * Manages the preset items of a pick list. Each item points to its owning list through ItemName,
 * and to a parent item through ItemNote, which holds the parent's SerialNo. AddRecord validates
 * the item and reads the owning SysPickList through a separate PickListDal. The list's IsReadOnly
 * flag decides whether Value is checked for duplicates or replaced with SerialNo, and its
 * IsCategoryEnabled flag decides whether ItemNote is kept. RemoveLayer and LoadChildren follow the
 * ItemNote link recursively, to delete or to load a whole subtree. UpdateRecord reloads the stored
 * row and copies only chosen fields onto it, and SaveChildren sends a batch of items to add,
 * update or remove by change type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using QuanoTec.Sys.Resources;
using System.Data;
using QuanoTec.Sys.DAL;
using QuanoTec.Util.Com;
using DataAccess2;

namespace Services
{
    /// <summary>
    /// BC预设列表服务
    /// </summary>
    internal class PickListConstService : BasicCoreBase<SysPickListConst, PickListConstService, PickListConstDal>
    {
        /// <summary>
        /// This static instance is shared by all service instances. Only AddRecord uses it, to read
        /// the owning pick list.
        /// </summary>
        private static readonly PickListDal DALPickListInstance = new PickListDal();

        #region 定义 添加
        /// <summary>
        /// 定义添加:在新环境下，通过SysPickListConst ORM进行添加数据操作。
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="pickListConst"></param>
        /// <param name="strMsg"></param>
        /// <returns></returns>
        internal override bool AddRecord(string cid, SysPickListConst pickListConst, ref StringBuilder strMsg)
        {
            // ItemNote and ItemName are both required here, and both report the same message key
            // if empty.
            if (!InputValidator.RequireNotNull(cid, pickListConst, Lang.AgriType_ReqPickListConst, ref strMsg) ||
                !InputValidator.RequireNonEmpty(cid, pickListConst.SerialNo, Lang.AgriType_PickListConstSNO, ref strMsg) ||
                !InputValidator.RequireNonEmpty(cid, pickListConst.ItemNote, Lang.AgriType_OwnerPickListSNO, ref strMsg) ||
                !InputValidator.RequireNonEmpty(cid, pickListConst.ItemName, Lang.AgriType_OwnerPickListSNO, ref strMsg) ||
                !InputValidator.RequireValue(cid, pickListConst.Name, Lang.AgriType_PickListConstName, ref strMsg))
            {
                return false;
            }

            SysPickList pickList = null;
            // The probe carries only SerialNo, filled from ItemName. So ItemName must hold the
            // serial number of the owning pick list.
            SysPickList pickListModel = new SysPickList { SerialNo = pickListConst.ItemName };
            // On failure a not-found message is appended and the add stops. The code after this
            // assumes pickList is set whenever the lookup returns true.
            if (!DALPickListInstance.SelectBySNO(pickListModel, out pickList, ref strMsg))
            {
                strMsg.Append(Lang.GetString(cid, Lang.AgriCommon_RecordNotFoundByField));
                return false;
            }

            // 通过预下拉列表获取预设下拉列表项Value
            if (pickList.IsReadOnly)
            {
                SysPickListConst checkPickListConst = null;
                // 同一个列表中的预设项的Value值不能重复
                if (DALInstance.FindByValueAndName(pickListConst, out checkPickListConst, ref strMsg))
                {
                    if (null != checkPickListConst)
                    {
                        // This key is appended directly, not through Lang.GetString(cid, ...) as
                        // the not-found message is.
                        strMsg.Append(Lang.AgriType_ErValue);
                        return false;
                    }
                }
            }
            else
            {
                // Outside read-only lists, the caller's Value is dropped. For example, SerialNo
                // "A1" gives Value "A1".
                pickListConst.Value = pickListConst.SerialNo;
            }

            // 通过预下拉列表获取 层级化
            if (!pickList.IsCategoryEnabled)
            {
                // When the list has no categories, the ItemNote required above is discarded and
                // replaced with this fixed Lang value.
                pickListConst.ItemNote = Lang.AgriType_GogglesCHost;
            }

            pickListConst.EditTime = DateTime.Now;
            pickListConst.CreatedTime = DateTime.Now;

            return DALInstance.Add(pickListConst, ref strMsg);
        }
        #endregion

        #region 删除
        /// <summary>
        /// 删除预设列表和单据项，删除预设列表层级，根据编号删除
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="pickListConst"></param>
        /// <param name="strMsg"></param>
        /// <returns></returns>
        internal override bool RemoveRecord(string cid, SysPickListConst pickListConst, ref StringBuilder strMsg)
        {
            // Only SerialNo is needed, because RemoveLayer finds the children by matching their
            // ItemNote to it.
            if (!InputValidator.RequireNotNull(cid, pickListConst, Lang.AgriType_ReqPickListConst, ref strMsg) ||
                !InputValidator.RequireNonEmpty(cid, pickListConst.SerialNo, Lang.AgriType_PickListConstSNO, ref strMsg))
            {
                return false;
            }

            // Both steps always run, children first and then the row itself. The result is that of
            // deleting the row itself.
            bool isOk = false;

            // 删除预设列表层级
            if (this.RemoveLayer(pickListConst, ref strMsg))
            {
                isOk = true;
            }

            // 删除预设列表和单据项
            isOk = DALInstance.DeleteCore(pickListConst, ref strMsg);

            return isOk;
        }

        /// <summary>
        /// 按所属下拉列表删除预设列表值
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="pickListConst"></param>
        /// <param name="strMsg"></param>
        /// <returns></returns>
        internal bool RemoveByCategory(string cid, SysPickListConst pickListConst, ref StringBuilder strMsg)
        {
            // Every preset item whose ItemName matches is deleted in one DAL call, without walking
            // the ItemNote hierarchy.
            if (!InputValidator.RequireNotNull(cid, pickListConst, Lang.AgriType_ReqPickListConst, ref strMsg) ||
                !InputValidator.RequireNonEmpty(cid, pickListConst.ItemName, Lang.AgriType_OwnerPickListSNO, ref strMsg))
            {
                return false;
            }

            return DALInstance.DeleteByName(pickListConst, ref strMsg);
        }

        /// <summary>
        /// 删除预设列表层级
        /// </summary>
        /// <param name="pickListConst"></param>
        /// <param name="strMsg"></param>
        /// <returns></returns>
        private bool RemoveLayer(SysPickListConst pickListConst, ref StringBuilder strMsg)
        {
            // 删除预设列表的下级预设数据
            List<SysPickListConst> childPickListConsts;
            // The result is true if any recursive call or the delete at this level reports
            // success. It is false only when all of them fail.
            bool isOkCf = false;
            // The probe selects the direct children: items whose ItemNote equals this item's
            // SerialNo.
            SysPickListConst sysPickListConst = new SysPickListConst { ItemNote = pickListConst.SerialNo };
            if (DALInstance.SelectByCode(sysPickListConst, out childPickListConsts, ref strMsg))
            {
                foreach (SysPickListConst childPickListConst in childPickListConsts)
                {
                    // Recursion comes before the delete below, so the deepest level is removed
                    // first. Example for P → C → G: the call for G deletes rows under G, then the
                    // call for C deletes G, then the call for P deletes C. P itself is left for
                    // the caller to delete.
                    if (this.RemoveLayer(childPickListConst, ref strMsg))
                    {
                        isOkCf = true;
                    }
                }
            }

            // 删除预设列表的层级
            SysPickListConst pcModel = new SysPickListConst { ItemNote = pickListConst.SerialNo };
            // This deletes the direct children of this item, after their own subtrees have already
            // been cleared.
            if (DALInstance.DeleteByCode(pcModel, ref strMsg))
            {
                isOkCf = true;
            }
            return isOkCf;
        }

        /// <summary>
        /// 加载一个层级中的所有下级预设数据
        /// </summary>
        /// <param name="sCid">Client Id</param>
        /// <param name="pickListConst">预设列表值对象</param>
        /// <param name="strMsg">消息值对象</param>
        internal void LoadChildren(string sCid, SysPickListConst pickListConst, ref StringBuilder strMsg)
        {
            List<SysPickListConst> pickListConsts = new List<SysPickListConst>();
            // The probe links children to their parent through ItemNote, filled from SerialNo, and
            // keeps the same owning list and hint. FetchByName then needs both ItemNote and
            // ItemName to be non-empty.
            SysPickListConst lsModel = new SysPickListConst();
            lsModel.ItemNote = pickListConst.SerialNo;
            lsModel.ItemName = pickListConst.ItemName;
            lsModel.SetHint(pickListConst.GetHint());
            // Each child's subtree is filled before the list is attached. If the fetch fails,
            // children is left unchanged and strMsg holds the reason.
            if (BasicInstance<PickListConstService>.Instance.FetchByName(sCid, lsModel, out pickListConsts, ref strMsg))
            {
                foreach (SysPickListConst childPickListConst in pickListConsts)
                {
                    this.LoadChildren(sCid, childPickListConst, ref strMsg);
                }
                pickListConst.children = pickListConsts;
            }
        }
        #endregion

        #region 查询/检索
        /// <summary>
        /// 按值查询预设列表，后天没有层级是，查询所有数据，有层级时只查询指定层级的数据
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="pickListConst"></param>
        /// <param name="pickListConstList"></param>
        /// <param name="strMsg"></param>
        /// <returns></returns>
        internal bool FetchRecord(string cid, SysPickListConst pickListConst, out List<SysPickListConst> pickListConstList, ref StringBuilder strMsg)
        {
            // Here ItemKey is the required field. On failure the out list is empty rather than
            // null, unlike the DataTable overload.
            if (!InputValidator.RequireNotNull(cid, pickListConst, Lang.AgriType_ReqPickListConst, ref strMsg) ||
                !InputValidator.RequireNonEmpty(cid, pickListConst.ItemKey, Lang.AgriType_PickListConstVauCato, ref strMsg))
            {
                pickListConstList = new List<SysPickListConst>();
                return false;
            }

            return DALInstance.SelectByParentCode(pickListConst, out pickListConstList, ref strMsg);
        }

        /// <summary>
        /// 按值查询预设列表，后天含有层级，查询所有数据
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="pickListConst"></param>
        /// <param name="pickListConstList"></param>
        /// <param name="strMsg"></param>
        /// <returns></returns>
        internal bool FetchByName(string cid, SysPickListConst pickListConst, out List<SysPickListConst> pickListConstList, ref StringBuilder strMsg)
        {
            // Both the parent link (ItemNote) and the owning list (ItemName) must be set, so this
            // returns only the direct children of one item.
            if (!InputValidator.RequireNotNull(cid, pickListConst, Lang.AgriType_ReqPickListConst, ref strMsg) ||
                !InputValidator.RequireNonEmpty(cid, pickListConst.ItemNote, Lang.AgriType_ReqObjType, ref strMsg) ||
                !InputValidator.RequireNonEmpty(cid, pickListConst.ItemName, Lang.AgriType_PickListConstVauCato, ref strMsg))
            {
                pickListConstList = new List<SysPickListConst>();
                return false;
            }

            return DALInstance.SelectByCodeAndName(pickListConst, out pickListConstList, ref strMsg);
        }

        /// <summary>
        /// 按编号查询下拉列表预设项
        /// </summary>
        /// <param name="cid">Client Id</param>
        /// <param name="pickListConst">预设列表值对象</param>
        /// <param name="strMsg">消息值对象</param>
        /// <returns>true：成功；false：失败</returns>
        internal bool FindByCategory(string cid, SysPickListConst pickListConst, out List<SysPickListConst> pickListConstList, ref StringBuilder strMsg)
        {
            // Only the owning list is required, so SelectByName2 can match items at any level of
            // that list.
            if (!InputValidator.RequireNotNull(cid, pickListConst, Lang.AgriType_ReqPickListConst, ref strMsg) ||
                !InputValidator.RequireNonEmpty(cid, pickListConst.ItemName, Lang.AgriType_ReqObjType, ref strMsg))
            {
                pickListConstList = new List<SysPickListConst>();
                return false;
            }

            return DALInstance.SelectByName2(pickListConst, out pickListConstList, ref strMsg);
        }

        /// <summary>
        /// 按预设列表主键查询
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="pickListConst"></param>
        /// <param name="strMsg"></param>
        /// <returns></returns>
        internal bool FetchRecord(string cid, SysPickListConst pickListConst, out SysPickListConst pickListConstModel, ref StringBuilder strMsg)
        {
            // This single-record lookup uses the same FindByValueAndName query as the duplicate
            // Value check in AddRecord.
            if (!InputValidator.RequireNotNull(cid, pickListConst, Lang.AgriType_ReqPickListConst, ref strMsg) ||
                !InputValidator.RequireNonEmpty(cid, pickListConst.ItemName, Lang.AgriType_OwnerPickListSNO, ref strMsg))
            {
                pickListConstModel = null;
                return false;
            }

            return DALInstance.FindByValueAndName(pickListConst, out pickListConstModel, ref strMsg);
        }

        /// <summary>
        /// 按下拉列表编号查询
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="pickList"></param>
        /// <param name="pickListConstTable"></param>
        /// <param name="strMsg"></param>
        /// <returns></returns>
        internal bool FetchRecord(string cid, string pickList, out DataTable pickListConstTable, ref StringBuilder strMsg)
        {
            // The string is the owning pick list's identifier, passed straight to
            // SelectTableByName. On failure the table is null.
            if (!InputValidator.RequireNonEmpty(cid, pickList, Lang.AgriType_ReqPickList, ref strMsg))
            {
                pickListConstTable = null;
                return false;
            }

            return DALInstance.SelectTableByName(pickList, out pickListConstTable, ref strMsg);
        }

        /// <summary>
        /// 检查并批量新增、更新或者删除预设列表值数据.
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="pickListMerge"></param>
        /// <param name="pickListConstList"></param>
        /// <param name="strMsg"></param>
        /// <returns></returns>
        internal bool SaveChildren(string cid, SysPickList pickListMerge, List<SysPickListConst> pickListConstList, ref StringBuilder strMsg)
        {
            // A null or empty list is treated as success with nothing done.
            if (pickListConstList != null && 0 < pickListConstList.Count)
            {
                foreach (SysPickListConst pickListConst in pickListConstList)
                {
                    #region 新增的处理...
                    // An item without ItemName takes the parent list's SerialNo. AddRecord needs
                    // this, because it finds the owning list by ItemName.
                    if (string.IsNullOrEmpty(pickListConst.ItemName))
                    {
                        pickListConst.ItemName = pickListMerge.SerialNo;
                    }
                    if (DataChangeType.create == pickListConst.GetChangeType())
                    {
                        if (string.IsNullOrEmpty(pickListConst.SerialNo))
                        {
                            // SNO.NEW satisfies AddRecord's SerialNo check. For a list that is not
                            // read-only, AddRecord then copies it into Value as well.
                            pickListConst.SerialNo = SNO.NEW;
                        }
                        if (!this.AddRecord(cid, pickListConst, ref strMsg))
                        {
                            return false;
                        }
                    }
                    #endregion

                    #region 修改的处理...
                    else if (DataChangeType.modify == pickListConst.GetChangeType())
                    {
                        // Updates go through the UpdateRecord override below, which rewrites only
                        // selected fields of the stored row.
                        if (!this.UpdateRecord(cid, pickListConst, ref strMsg))
                        {
                            return false;
                        }
                    }
                    #endregion

                    #region 删除的处理...
                    else if (DataChangeType.delete == pickListConst.GetChangeType())
                    {
                        // Deletes go through the RemoveRecord override, which clears the item's
                        // descendants before the item itself.
                        if (!this.RemoveRecord(cid, pickListConst, ref strMsg))
                        {
                            return false;
                        }
                    }
                    #endregion
                }
            }
            return true;
        }
        #endregion

        #region 更新
        /// <summary>
        /// 更新预设列表和单据项
        /// </summary>
        /// <param name="cid">Client Id</param>
        /// <param name="pickListConst">预设列表值对象</param>
        /// <param name="strMsg">消息值对象</param>
        /// <returns>true：成功；false：失败</returns>
        internal override bool UpdateRecord(string cid, SysPickListConst pickListConst, ref StringBuilder strMsg)
        {
            SysPickListConst selectPickListConst = null;
            // This calls the base class FetchRecord, not the overloads in this class, to load the
            // stored row. Fields not copied below, such as ItemName, ItemNote, SerialNo and
            // CreatedTime, keep their stored values. Unlike AddRecord, no input check and no
            // duplicate Value check run before the write.
            if (base.FetchRecord(cid, pickListConst, out selectPickListConst, ref strMsg))
            {
                selectPickListConst.Name = pickListConst.Name;
                selectPickListConst.IsEnabled = pickListConst.IsEnabled;
                selectPickListConst.ItemOrder = pickListConst.ItemOrder;
                // Value is copied as given, whereas AddRecord would have replaced it with SerialNo
                // for a list that is not read-only.
                selectPickListConst.Value = pickListConst.Value;
                selectPickListConst.ItemCode = pickListConst.ItemCode;
                selectPickListConst.SetBindName(pickListConst.GetBindName());
                selectPickListConst.ItemLabel = pickListConst.ItemLabel;
                selectPickListConst.EditTime = DateTime.Now;
                selectPickListConst.RowNo = pickListConst.RowNo;

                return DALInstance.Update(selectPickListConst, ref strMsg);
            }
            // When the stored row cannot be loaded, nothing is written and the fetch's message
            // stays in strMsg.
            return false;
        }
        #endregion
    }
}
