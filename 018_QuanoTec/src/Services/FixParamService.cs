/*
 * Validates and stores fixed-parameter records tied to a Target, on top of BasicCoreBase with
 * SysFixParamDAL as the data layer. Single-record add and update reject a record that FindOne
 * already matches under another SNO, stamp times, and write through the DAL. SaveFixParamChanges
 * replays a batch of change-flagged items through those same add, update and remove paths. The
 * lookups differ in which DAL query they call and in what they return when validation fails.
 * Removal by key also calls ReportGroupByService, using the removed key as the GroupCode.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using DataAccess2;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Resources;
using QuanoTec.Sys.Service;
using QuanoTec.Util.Com;

namespace Services
{
    class FixParamService : BasicCoreBase<SysFixParam, FixParamService, SysFixParamDAL>
    {
        /// <summary>
        /// The negated checks joined by || stop at the first failure, so they run in this order:
        /// entity, SNO, Name, then Target.
        /// </summary>
        internal override bool AddRecord(string _CultureTag, SysFixParam _Entity, ref StringBuilder _Message)
        {
            if (!InputValidator.RequireNotNull(_CultureTag, _Entity, NoErr._11040, ref _Message)
                || !InputValidator.RequireNonEmpty(_CultureTag, _Entity.SNO, NoErr._11041, ref _Message)
                || !InputValidator.RequireValue(_CultureTag, _Entity.Name, NoErr._11042, ref _Message)
                || !InputValidator.RequireNonEmpty(_CultureTag, _Entity.Target, NoErr._10062, ref _Message))
                return false;

            SysFixParam _Rn;
            // If FindOne matches the new entity, it is treated as a duplicate and refused with
            // _11043, formatted with the name.
            if (DALInstance.FindOne(_Entity, out _Rn, ref _Message))
            {
                string _Tag = Lang.GetString(_CultureTag, NoErr._11043);
                _Message.AppendLine(string.Format(_Tag, _Entity.Name));
                return false;
            }
            /*本产品所有开放的表都必须有如下字段*/
            _Entity.EDT = DateTime.Now;
            _Entity.IDT = DateTime.Now;
            // The insert goes straight to DALInstance.Add instead of base.AddRecord, unlike the
            // package and category services.
            return DALInstance.Add(_Entity, ref _Message);
        }

        /// <summary>
        /// Removes by key through the base class. Only if that succeeds does it call
        /// ReportGroupByService.AddGroupBy with a group-by whose GroupCode is the same key.
        /// </summary>
        internal override bool RemoveRecord(string _CultureTag, string cidex, ref StringBuilder _Msg)
        {
            bool _Result = base.RemoveRecord(_CultureTag, cidex, ref _Msg);
            if (_Result)
            {
                ///对关联的元素一并处理
                SysReportGroupBy _SysReportGroupBy = new SysReportGroupBy() { GroupCode = cidex };
                ///不检查返回值，有可能是没有关联项，返回值为false
                BasicInstance<ReportGroupByService>.Instance.AddGroupBy(_CultureTag, _SysReportGroupBy, ref _Msg);
            }
            // The result reflects only the base removal. Messages appended by the follow-up call
            // stay in _Msg but do not change the result.
            return _Result;
        }



        /// <summary>
        /// Requires an entity with a Target, then returns the result of DALInstance.Delete4 for
        /// that entity unchanged.
        /// </summary>
        internal bool ExistsFixParam(string _CultureTag, SysFixParam _Entity, ref StringBuilder _Message)
        {
            if (!InputValidator.RequireNotNull(_CultureTag, _Entity, NoErr._11040, ref _Message)
                || !InputValidator.RequireNonEmpty(_CultureTag, _Entity.Target, NoErr._10062, ref _Message))
                return false;

            return DALInstance.Delete4(_Entity, ref _Message);
        }

        /// <summary>
        /// Single-record lookup: Name and Target must both be present before FindOne runs. If a
        /// check fails, the output is null.
        /// </summary>
        internal bool FetchRecord(string _CultureTag, SysFixParam _Entity, out SysFixParam _EntityRt, ref StringBuilder _Message)
        {
            if (!InputValidator.RequireNotNull(_CultureTag, _Entity, NoErr._11040, ref _Message)
                || !InputValidator.RequireValue(_CultureTag, _Entity.Name, NoErr._11042, ref _Message)
                || !InputValidator.RequireNonEmpty(_CultureTag, _Entity.Target, NoErr._10062, ref _Message))
            {
                _EntityRt = null;
                return false;
            }
            return DALInstance.FindOne(_Entity, out _EntityRt, ref _Message);
        }


        /// <summary>
        /// The number is only checked for being non-empty, using the Target error code _10062,
        /// before GetDataTableByNo fills the table.
        /// </summary>
        internal bool FetchRecord(string _CultureTag, string _Camh, out DataTable _EntityRt, ref StringBuilder _Message)
        {
            if (!InputValidator.RequireNonEmpty(_CultureTag, _Camh, NoErr._10062, ref _Message))
            {
                _EntityRt = null;
                return false;
            }
            return DALInstance.GetDataTableByNo(_Camh, out _EntityRt, ref _Message);
        }

        /// <summary>
        /// This list lookup and the ones after it need only a Target; Name is not checked.
        /// </summary>
        internal bool FetchRecord(string _CultureTag, SysFixParam _Entity, out List<SysFixParam> _EntityList, ref StringBuilder _Message)
        {
            if (!InputValidator.RequireNotNull(_CultureTag, _Entity, NoErr._11040, ref _Message)
                || !InputValidator.RequireNonEmpty(_CultureTag, _Entity.Target, NoErr._10062, ref _Message))
            {
                _EntityList = null;
                return false;
            }
            return DALInstance.ListByCode(_Entity, out _EntityList, ref _Message);
        }

        internal bool FetchByName(string _CultureTag, SysFixParam _Entity, out List<SysFixParam> _EntityList, ref StringBuilder _Message)
        {
            if (!InputValidator.RequireNotNull(_CultureTag, _Entity, NoErr._11040, ref _Message)
                || !InputValidator.RequireNonEmpty(_CultureTag, _Entity.Target, NoErr._10062, ref _Message))
            {
                _EntityList = null;
                return false;
            }
            return DALInstance.ListByCodeAndFlag(_Entity, out _EntityList, ref _Message);
        }

        /// <summary>
        /// When validation fails, the two report methods return an empty list rather than null, so
        /// callers can loop over the result without a null check. They report _11064 for a null
        /// entity.
        /// </summary>
        internal bool SelectFixParamsForReport(string _CultureTag, SysFixParam _Entity, out List<SysFixParam> _EntityList, ref StringBuilder _Message)
        {
            if (!InputValidator.RequireNotNull(_CultureTag, _Entity, NoErr._11064, ref _Message)
                || !InputValidator.RequireNonEmpty(_CultureTag, _Entity.Target, NoErr._10062, ref _Message))
            {
                _EntityList = new List<SysFixParam>();
                return false;
            }
            return DALInstance.ListByCodeAndParamType(_Entity, out _EntityList, ref _Message);
        }

        internal bool SelectFixParamsForReportAll(string _CultureTag, SysFixParam _Entity, out List<SysFixParam> _EntityList, ref StringBuilder _Message)
        {
            if (!InputValidator.RequireNotNull(_CultureTag, _Entity, NoErr._11064, ref _Message)
                || !InputValidator.RequireNonEmpty(_CultureTag, _Entity.Target, NoErr._10062, ref _Message))
            {
                _EntityList = new List<SysFixParam>();
                return false;
            }
            return DALInstance.ListReservedByCode(_Entity, out _EntityList, ref _Message);
        }


        #region
        /// <summary>
        /// Applies a batch in list order. A null or empty list does nothing and returns true. Items
        /// whose change type is not create, modify or delete are skipped.
        /// </summary>
        internal bool SaveFixParamChanges(string _CultureTag, SysReportMain _EntityMain, List<SysFixParam> _EntityList, ref StringBuilder _Message)
        {
            if (_EntityList != null && _EntityList.Count > 0)
            {
                foreach (SysFixParam _FDet in _EntityList)
                {
                    // Items without a Target take the main record's SNO, so _EntityMain must not
                    // be null when any item lacks one. The item objects are changed in place.
                    if (string.IsNullOrEmpty(_FDet.Target))
                    {
                        _FDet.Target = _EntityMain.SNO;
                    }

                    if (_FDet.GetDataChangeType().Equals(DataChangeType.create))
                    {
                        if (string.IsNullOrEmpty(_FDet.SNO))
                        {
                            // A blank key is replaced with SNO.NEW so that the non-empty SNO check
                            // in AddRecord passes.
                            _FDet.SNO = SNO.NEW;
                        }
                        // The first failing item ends the batch with false. Items handled before
                        // it have already been written, and this method does not undo them.
                        if (!AddRecord(_CultureTag, _FDet, ref _Message))
                            return false;
                    }
                    else if (_FDet.GetDataChangeType().Equals(DataChangeType.modify))
                    {
                        if (!UpdateRecord(_CultureTag, _FDet, ref _Message))
                            return false;
                    }
                    else if (_FDet.GetDataChangeType().Equals(DataChangeType.delete))
                    {
                        // This call binds to an inherited overload that takes the entity, not to
                        // the key-based RemoveRecord override in this class.
                        if (!RemoveRecord(_CultureTag, _FDet, ref _Message))
                            return false;
                    }
                }
            }
            return true;
        }
        #endregion



        #region Must
        /// <summary>
        /// Same ordered checks as AddRecord, except that a missing Name reports _11044.
        /// </summary>
        internal override bool UpdateRecord(string _CultureTag, SysFixParam _Entity, ref StringBuilder _Message)
        {
            if (!InputValidator.RequireNotNull(_CultureTag, _Entity, NoErr._11040, ref _Message)
                || !InputValidator.RequireNonEmpty(_CultureTag, _Entity.SNO, NoErr._11041, ref _Message)
                || !InputValidator.RequireValue(_CultureTag, _Entity.Name, NoErr._11044, ref _Message)
                || !InputValidator.RequireNonEmpty(_CultureTag, _Entity.Target, NoErr._10062, ref _Message)
                )
                return false;

            SysFixParam _EN;
            // A FindOne match counts as a conflict only when its SNO differs, so a record that
            // matches itself can still be saved.
            if (DALInstance.FindOne(_Entity, out _EN, ref _Message)
                && !_Entity.SNO.Equals(_EN.SNO))
            {
                string _Tag = Lang.GetString(_CultureTag, NoErr._11043);
                _Message.AppendLine(string.Format(_Tag, _Entity.Name));
                return false;
            }
            //修改时间
            _Entity.EDT = DateTime.Now;
            // Only EDT is refreshed before the update; IDT stays as the caller supplied it.
            return DALInstance.Update(_Entity, ref _Message);
        }
        #endregion
    }
}
