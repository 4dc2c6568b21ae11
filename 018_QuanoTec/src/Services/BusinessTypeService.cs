/*
 * Service logic for SysSetBusinessType records, built on BasicCoreBase with BusinessTypeDAL as its
 * data layer and reached through the static BusinessTypeService.DALInstance. Most methods first
 * run an InputValidator check, and on failure return false before touching the data layer, setting
 * any out list to null. Otherwise each returns whatever its DAL call returns. Messages from both
 * the validator and the DAL collect in the pErrorText builder, which is passed by ref through the
 * whole chain. ApplyDefaultValues and ApplyDefaultValue never reach the DAL: they only write a
 * default remark into records in memory.
 */
using System;
using System.Collections.Generic;
using System.Text;

using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;

using Core2;
using DataAccess2;


namespace Services
{
    /// <summary>
    /// 业务类型基础 XBasic
    /// </summary>
    internal class BusinessTypeService : BasicCoreBase<SysSetBusinessType, BusinessTypeService, BusinessTypeDAL>
    {
        #region 内部函数

        #region 数据层的方法

        /// <summary>
        /// 插入【业务类型基础】记录
        /// </summary>
        /// <param name="mgrId">会话编号</param>
        /// <param name="entity">SysSetBusinessType实体类的实例</param>
        /// <param name="pErrorText">输出：错误文本信息</param>
        /// <returns>true 成功，false 失败</returns>
        internal Boolean Insert(String mgrId, SysSetBusinessType entity, ref StringBuilder pErrorText)
        {
            // pErrorText goes to the validator by ref so it can append its own message; when the
            // check fails the method returns false and the data layer is never called.
            if (!InputValidator.RequireNotNull(mgrId, entity, ResourceKeys.BusinessTypeEntityLabel(), ref pErrorText))
            {
                return false;
            }

            return BusinessTypeService.DALInstance.Remove(entity, ref pErrorText);
        }
        /// <summary>
        /// 更新【业务类型基础】记录
        /// </summary>
        /// <param name="mgrId">会话编号</param>
        /// <param name="entity">SysSetBusinessType实体类的实例</param>
        /// <param name="pErrorText">输出：错误文本信息</param>
        /// <returns>true 成功，false 失败</returns>
        internal Boolean Update3(String mgrId, SysSetBusinessType entity, ref StringBuilder pErrorText)
        {
            if (!InputValidator.RequireNotNull(mgrId, entity, ResourceKeys.BusinessTypeEntityLabel(), ref pErrorText))
            {
                return false;
            }

            return BusinessTypeService.DALInstance.Purge(entity, ref pErrorText);
        }

        /// <summary>
        /// 为列表中无标签的记录设定默认备注
        /// </summary>
        /// <param name="mgrId">会话编号</param>
        /// <param name="list">SysSetBusinessType的List</param>
        /// <param name="pErrorText">输出：错误文本信息</param>
        internal void ApplyDefaultValues(String mgrId, List<SysSetBusinessType> list, ref StringBuilder pErrorText)
        {
            // Records are changed in place and nothing is returned. An empty list does nothing,
            // and a null list makes foreach throw NullReferenceException.
            foreach (SysSetBusinessType businessType in list)
            {
                // A label counts as missing when it is null, empty, or equal to the
                // ResourceKeys.NullValueText() marker. Only then is BusinessRemark overwritten
                // with the default; a record with a real label keeps whatever remark it already
                // has.
                if (String.IsNullOrEmpty(businessType.BusinessLabel) || businessType.BusinessLabel == ResourceKeys.NullValueText())
                {
                    businessType.BusinessRemark = ResourceKeys.DefaultBusinessRemark();
                }
            }
        }

        /// <summary>
        /// 为无标签的记录设定默认备注
        /// </summary>
        /// <param name="mgrId">会话编号</param>
        /// <param name="businessType">SysSetBusinessType实体类的实例</param>
        /// <param name="pErrorText">输出：错误文本信息</param>
        internal void ApplyDefaultValue(String mgrId, SysSetBusinessType businessType, ref StringBuilder pErrorText)
        {
            // Same rule as ApplyDefaultValues, applied to one record. businessType must not be
            // null, because BusinessLabel is read without a check.
            if (String.IsNullOrEmpty(businessType.BusinessLabel) || businessType.BusinessLabel == ResourceKeys.NullValueText())
            {
                businessType.BusinessRemark = ResourceKeys.DefaultBusinessRemark();
            }
        }

        /// <summary>
        /// 取得【业务类型基础】记录集
        /// </summary>
        /// <param name="mgrId">会话编号</param>
        /// <param name="businessType">SysSetBusinessType实体类的实例</param>
        /// <param name="pList">输出：SysSetBusinessType的List</param>
        /// <param name="pErrorText">输出：错误文本信息</param>
        /// <returns>true 成功，false 失败</returns>
        internal Boolean SelectAll(String mgrId, SysSetBusinessType businessType, out List<SysSetBusinessType> pList, ref StringBuilder pErrorText)
        {
            // The error label comes from GetTName() in the base class, whereas Insert and Update3
            // use the ResourceKeys entity label.
            if (!InputValidator.RequireNotNull(mgrId, businessType, GetTName(), ref pErrorText))
            {
                // An out parameter must be assigned on every path, so the failure branch sets
                // pList to null. Callers must check the return value before using the list.
                pList = null;
                return false;
            }
            // Which rows come back is decided by the DAL's SelectByIsSystem from the fields set on
            // businessType; this method adds nothing beyond the null check.
            return BusinessTypeService.DALInstance.SelectByIsSystem(businessType, out pList, ref pErrorText);
        }
        /// <summary>
        /// 取得【业务类型基础】记录集
        /// </summary>
        /// <param name="mgrId">会话编号</param>
        /// <param name="businessType">SysSetBusinessType实体类的实例</param>
        /// <param name="pList">输出：SysSetBusinessType的List</param>
        /// <param name="pErrorText">输出：错误文本信息</param>
        /// <returns>true 成功，false 失败</returns>
        internal Boolean SelectFiltered(String mgrId, SysSetBusinessType businessType, out List<SysSetBusinessType> pList, ref StringBuilder pErrorText)
        {
            if (!InputValidator.RequireNotNull(mgrId, businessType, GetTName(), ref pErrorText))
            {
                pList = null;
                return false;
            }
            // Same guard as SelectAll; only the DAL query differs.
            return BusinessTypeService.DALInstance.SelectByCodeFilter(businessType, out pList, ref pErrorText);
        }

        /// <summary>
        /// 取得所有【业务类型基础】记录集
        /// </summary>
        /// <param name="mgrId">会话编号</param>
        /// <param name="businessType">SysSetBusinessType实体类的实例</param>
        /// <param name="pList">输出：SysSetBusinessType的List</param>
        /// <param name="pErrorText">输出：错误文本信息</param>
        /// <returns>true 成功，false 失败</returns>
        internal Boolean SelectMatching(String mgrId, SysSetBusinessType businessType, out List<SysSetBusinessType> pList, ref StringBuilder pErrorText)
        {
            if (!InputValidator.RequireNotNull(mgrId, businessType, GetTName(), ref pErrorText))
            {
                pList = null;
                return false;
            }
            // Same guard again, forwarding to the DAL's SelectAll.
            return BusinessTypeService.DALInstance.SelectAll(businessType, out pList, ref pErrorText);
        }

        /// <summary>
        /// 取得关联【业务类型基础】记录集
        /// </summary>
        /// <param name="mgrId">会话编号</param>
        /// <param name="businessType">SysSetBusinessType实体类的实例</param>
        /// <param name="pList">输出：SysSetBusinessType的List</param>
        /// <param name="pErrorText">输出：错误文本信息</param>
        /// <returns>true 成功，false 失败</returns>
        internal Boolean SelectSorted(String mgrId, SysSetBusinessType businessType, out List<SysSetBusinessType> pList, ref StringBuilder pErrorText)
        {
            if (!InputValidator.RequireNotNull(mgrId, businessType, GetTName(), ref pErrorText))
            {
                pList = null;
                return false;
            }
            // Same guard, forwarding to the DAL's SelectByCode.
            return BusinessTypeService.DALInstance.SelectByCode(businessType, out pList, ref pErrorText);
        }

        /// <summary>
        /// 取得关联【业务类型基础】记录集
        /// </summary>
        /// <param name="mgrId">会话编号</param>
        /// <param name="businessType">SysSetBusinessType实体类的实例</param>
        /// <param name="pList">输出：SysSetBusinessType的List</param>
        /// <param name="pErrorText">输出：错误文本信息</param>
        /// <returns>true 成功，false 失败</returns>
        internal Boolean SelectRecords(String mgrId, SysSetBusinessType businessType, out List<SysSetBusinessType> pList, ref StringBuilder pErrorText)
        {
            // Unlike the selects above, no input check runs here, so businessType reaches the DAL
            // as given and pList is whatever the DAL assigns.
            return BusinessTypeService.DALInstance.SelectAllRows(businessType, out pList, ref pErrorText);
        }

        /// <summary>
        /// 取得【业务类型基础】记录集
        /// </summary>
        /// <param name="mgrId">会话编号</param>
        /// <param name="businessType">SysSetBusinessType实体类的实例</param>
        /// <param name="pList">输出：SysSetBusinessType的List</param>
        /// <param name="pErrorText">输出：错误文本信息</param>
        /// <returns>true 成功，false 失败</returns>
        internal Boolean SelectAllRecords(String mgrId, SysSetBusinessType businessType, out List<SysSetBusinessType> pList, ref StringBuilder pErrorText)
        {
            // Also forwards without a check, so the outcome on a null businessType depends
            // entirely on the DAL's SelectFiltered.
            return BusinessTypeService.DALInstance.SelectFiltered(businessType, out pList, ref pErrorText);
        }

        /// <summary>
        /// 删除【业务类型基础】记录
        /// </summary>
        /// <param name="mgrId">会话编号</param>
        /// <param name="businessType">SysSetBusinessType实体类的实例</param>
        /// <param name="pErrorText">输出：错误文本信息</param>
        /// <returns>true 成功，false 失败</returns>
        internal Boolean Remove(String mgrId, SysSetBusinessType businessType, ref StringBuilder pErrorText)
        {
            // || short-circuits: when businessType is null the first check fails and
            // businessType.SNO is never read, so no NullReferenceException can occur. On a
            // non-null entity, SNO must be non-empty.
            if (!InputValidator.RequireNotNull(mgrId, businessType, GetTName(), ref pErrorText)
                || !InputValidator.RequireNonEmpty(mgrId, businessType.SNO, ResourceKeys.BusinessTypeSnoLabel(), ref pErrorText))
            {
                return false;
            }

            return BusinessTypeService.DALInstance.Update8(businessType, ref pErrorText);
        }

        #endregion

        #endregion
    }
}
