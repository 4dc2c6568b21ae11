/*
 * Service logic for SysSetCondition records, backed by SetConditionDal through
 * ConditionService.DALInstance. Add and update require SNO, Code and Name, stamp times, then
 * write. Delete and the list lookup are keyed on Code alone, and the DataTable lookup on a table
 * SNO. Every method stops with false at the first failed InputValidator check, setting any out
 * value to null. Otherwise it returns the DAL's result, with messages collected in pErrorText.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Services
{
    using QuanoTec.Sys.Model;
    using QuanoTec.Sys.Service;
    using Core2;
    using DataAccess2;
    using System.Data;

    /// <summary>
    /// 交易条件配置 XCondition
    /// </summary>
    internal class ConditionService : BasicCoreBase<SysSetCondition, ConditionService, SetConditionDal>
    {
        #region 内部函数
        #region IBasic成员

        internal override Boolean AddRecord(String mgrId, SysSetCondition entity, ref StringBuilder pErrorText)
        {
            // Checks stop at the first failure, so a null entity never has its properties read.
            if (!InputValidator.RequireNotNull(mgrId, entity, ResourceKeys.ConditionEntityLabel(), ref pErrorText)
                || !InputValidator.RequireNonEmpty(mgrId, entity.SNO, ResourceKeys.ConditionSnoLabel(), ref pErrorText)
                || !InputValidator.RequireNonEmpty(mgrId, entity.Code, ResourceKeys.ConditionCodeLabel(), ref pErrorText)
                || !InputValidator.RequireValue(mgrId, entity.Name, ResourceKeys.ConditionNameLabel(), ref pErrorText))
            {
                return false;
            }
            // Both timestamps come from the service, not from the caller.
            entity.EditTime = DateTime.Now;
            entity.CreatedTime = DateTime.Now;
            return ConditionService.DALInstance.Add(entity, ref pErrorText);
        }
        #endregion

        /// <summary>
        /// 删除【交易条件配置】记录
        /// </summary>
        /// <param name="mgrId">会话编号</param>
        /// <param name="entity">SysSetCondition实体类的实例</param>
        /// <param name="pErrorText">输出：错误文本信息</param>
        /// <returns>true 成功，false 失败</returns>
        internal Boolean Delete(String mgrId, SysSetCondition entity, ref StringBuilder pErrorText)
        {
            // Deletion needs only Code; SNO and Name are not checked, so which rows go is decided
            // by DeleteCondition from the entity it receives.
            if (!InputValidator.RequireNotNull(mgrId, entity, ResourceKeys.ConditionEntityLabel(), ref pErrorText)
                || !InputValidator.RequireNonEmpty(mgrId, entity.Code, ResourceKeys.ConditionTableSnoLabel(), ref pErrorText))
            {
                return false;
            }
            return ConditionService.DALInstance.DeleteCondition(entity, ref pErrorText);
        }

        /// <summary>
        /// On a blank tableSNO, pTable is set to null and false is returned; otherwise the DAL
        /// fills the table.
        /// </summary>
        internal Boolean FetchRecord(String mgrId, String tableSNO, out DataTable pTable, ref StringBuilder pErrorText)
        {
            if (!InputValidator.RequireNonEmpty(mgrId, tableSNO, ResourceKeys.ConditionTableSnoLabel(), ref pErrorText))
            {
                pTable = null;
                return false;
            }
            return ConditionService.DALInstance.GetConditionTable(tableSNO, out pTable, ref pErrorText);
        }

        /// <summary>
        /// Keyed on setCondition.Code, the same field that Delete relies on.
        /// </summary>
        internal Boolean FetchRecord(String mgrId, SysSetCondition setCondition, out List<SysSetCondition> pList, ref StringBuilder pErrorText)
        {
            if (!InputValidator.RequireNotNull(mgrId, setCondition, ResourceKeys.ConditionEntityLabel(), ref pErrorText)
                || !InputValidator.RequireNonEmpty(mgrId, setCondition.Code, ResourceKeys.ConditionTableSnoLabel(), ref pErrorText))
            {
                pList = null;
                return false;
            }
            return ConditionService.DALInstance.SelectConditions(setCondition, out pList, ref pErrorText);
        }

        /// <summary>
        /// Same checks, in the same order, as AddRecord.
        /// </summary>
        internal override Boolean UpdateRecord(String mgrId, SysSetCondition entity, ref StringBuilder pErrorText)
        {
            if (!InputValidator.RequireNotNull(mgrId, entity, ResourceKeys.ConditionEntityLabel(), ref pErrorText)
                || !InputValidator.RequireNonEmpty(mgrId, entity.SNO, ResourceKeys.ConditionSnoLabel(), ref pErrorText)
                || !InputValidator.RequireNonEmpty(mgrId, entity.Code, ResourceKeys.ConditionCodeLabel(), ref pErrorText)
                || !InputValidator.RequireValue(mgrId, entity.Name, ResourceKeys.ConditionNameLabel(), ref pErrorText))
            {
                return false;
            }
            // Only EditTime is refreshed; CreatedTime is not set here.
            entity.EditTime = DateTime.Now;
			return ConditionService.DALInstance.Update(entity, ref pErrorText);
		}
        #endregion
    }
}
