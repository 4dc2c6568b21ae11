/*
 * Validates and stores category records on top of BasicCoreBase with SysCategoryDal, following the
 * same pattern as the package service. Inserts and updates refuse a name held by another record,
 * the copy path goes through AddRecord, and deletes re-read the row by SNO first. The record
 * methods append errors to the caller's message builder and return false on failure. The
 * two-string AddRecord overload inserts nothing: it compares the first category the DAL returns
 * against a given application number and key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using QuanoTec.Sys.DAL;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Resources;
using QuanoTec.Sys.Service;
using QuanoTec.Util.Com;

namespace Services
{
    class SysCategoryService : BasicCoreBase<SysCategory, SysCategoryService, SysCategoryDal>
    {
        /// <summary>
        /// Name must have a value before ValidateIdentifier runs, and the &amp;&amp; chain stops at
        /// the first failure.
        /// </summary>
        internal override bool AddRecord(string _CultureTag, SysCategory _Entity, ref StringBuilder _Message)
        {
            if (InputValidator.RequireNotNull(_CultureTag, _Entity, NoErr._10004, ref _Message)
                && InputValidator.RequireNonEmpty(_CultureTag, _Entity.SNO, NoErr._10005, ref _Message)
                && InputValidator.RequireValue(_CultureTag, _Entity.Name, NoErr._10006, ref _Message)
                && InputValidator.ValidateIdentifier(_CultureTag, _Entity.Name, NoErr._10006, ref _Message))
            {
                SysCategory _Category;
                // Any stored category with this name blocks the insert with the localized _10001
                // text.
                if (DALInstance.SelectByName(_Entity, out _Category, ref _Message))
                {
                    string _Tag = Lang.GetString(_CultureTag, NoErr._10001);
                    _Message.AppendLine(String.Format(_Tag, _Entity.Name));
                    return false;
                }
                /*本产品所有开放的表都必须有如下字段*/
                _Entity.EDT = DateTime.Now;
                _Entity.IDT = DateTime.Now;
                // The timestamps are set just above, so the base insert writes them along with the
                // rest of the entity.
                return base.AddRecord(_CultureTag, _Entity, ref _Message);
            }
            return false;
        }
        /// <summary>
        /// Pass-through to SelectListByAppNo, with no validation of appNO.
        /// </summary>
        internal bool FetchRecord(string _CultureTag, string appNO, out List<SysCategory> _EntityList, ref StringBuilder _Message)
        {
            return DALInstance.SelectListByAppNo(_CultureTag, appNO, out _EntityList, ref _Message);
        }

        /// <summary>
        /// The list comes from the DAL's SelectListOrderByIgnoreName with no filtering here.
        /// </summary>
        internal virtual bool SelectAllCategories(out List<SysCategory> _EntityList, ref StringBuilder _Message)
        {
            return DALInstance.SelectListOrderByIgnoreName(out _EntityList, ref _Message);
        }

        /// <summary>
        /// Checks, without writing anything, whether the first category from SelectAllCategories
        /// has both this AppNO and this SNO. Example: if that entry has AppNO "A" and SNO "1", then
        /// ("A","1") returns true, while ("A","2") appends _10003 and returns false.
        /// </summary>
        internal virtual bool AddRecord(string _AppNO, string _SNO, ref StringBuilder _Msg)
        {
            List<SysCategory> _EntityList;
            // A failed query or an empty list falls through to the _10003 path. Only index 0 is
            // ever compared.
            if (Instance.SelectAllCategories(out _EntityList, ref _Msg) && _EntityList.Count > 0)
            {
                SysCategory _Entity = _EntityList[0];
                if (_AppNO == _Entity.AppNO && _SNO == _Entity.SNO)
                    return true;
            }
            // This path uses Append rather than AppendLine and adds the raw code with no Lang
            // lookup.
            _Msg.Append(NoErr._10003);
            return false;
        }

        /// <summary>
        /// Same copy flow as the package service, but IgnoreName is also taken from the input, so
        /// the copy can differ from its source in that field too.
        /// </summary>
        internal bool SaveAsNewCategory(string _CultureTag, SysCategory _Entity, out SysCategory _CopyCategory, ref StringBuilder _Message)
        {
            if (!InputValidator.RequireNotNull(_CultureTag, _Entity, NoErr._10004, ref _Message)
                || !InputValidator.RequireNonEmpty(_CultureTag, _Entity.SNO, NoErr._10005, ref _Message)
                || !InputValidator.RequireValue(_CultureTag, _Entity.Name, NoErr._10006, ref _Message))
            {
                _CopyCategory = null;
                return false;
            }
            else
            {
                // A non-null name match means the new name is already taken, so _11001 is
                // reported.
                if (FetchByName(_CultureTag, _Entity, out _CopyCategory, ref _Message) && _CopyCategory != null)
                {
                    string _Tag = Lang.GetString(_CultureTag, NoErr._11001);
                    _Message.AppendLine(String.Format(_Tag, _Entity.Name));
                    return false;
                }
                // The stored source record is loaded into _CopyCategory, replacing any value from
                // the name lookup, and is then re-keyed with a new GUID.
                if (FetchRecord(_CultureTag, _Entity, out _CopyCategory, ref _Message))
                {
                    _CopyCategory.SNO = AppEnvironment.NewGuidString();
                    _CopyCategory.Name = _Entity.Name;
                    _CopyCategory.Alias = _Entity.Alias;
                    _CopyCategory.IgnoreName = _Entity.IgnoreName;
                    // AddRecord repeats the validation, including the identifier check skipped
                    // above, and stamps IDT and EDT.
                    if (AddRecord(_CultureTag, _CopyCategory, ref _Message))
                        return true;
                }
            }
            return false;
        }



        /// <summary>
        /// The delete uses the copy read back by SNO. If no row is found, the raw _10003 code is
        /// appended.
        /// </summary>
        internal override bool RemoveRecord(string _CultureTag, SysCategory _Entity, ref StringBuilder _Message)
        {
            if (InputValidator.RequireNotNull(_CultureTag, _Entity, NoErr._10004, ref _Message)
                && InputValidator.RequireNonEmpty(_CultureTag, _Entity.SNO, NoErr._10005, ref _Message))
            {
                SysCategory EntityInDB;
                if (!(DALInstance.SelectBySNO(_Entity, out EntityInDB, ref _Message)))
                {
                    _Message.AppendLine(NoErr._10003);
                    return false;
                }
                else if (DALInstance.DeleteCore(EntityInDB, ref _Message))
                    return true;
            }
            return false;
        }

        internal override bool FetchRecord(string _CultureTag, SysCategory _Entity, out SysCategory _CurrentChangeData, ref StringBuilder _Message)
        {
            // The null guard returns false without appending any message.
            if (_Entity == null)
            {
                _CurrentChangeData = null;
                return false;
            }
            if (base.FetchRecord(_CultureTag, _Entity, out _CurrentChangeData, ref _Message))
                return true;
            return false;
        }

        internal override bool FetchByName(string _CultureTag, SysCategory _Entity, out SysCategory _CurrentChangeData, ref StringBuilder _Message)
        {
            if (_Entity == null)
            {
                _CurrentChangeData = null;
                return false;
            }
            if (base.FetchByName(_CultureTag, _Entity, out _CurrentChangeData, ref _Message))
                return true;
            return false;
        }

        /// <summary>
        /// Update refuses names flagged by AllowList.ShouldSkip (_10010) and names used by a
        /// different SNO (_10001). A name match on the same SNO is the record itself, so it is
        /// allowed.
        /// </summary>
        internal override bool UpdateRecord(string _CultureTag, SysCategory _Entity, ref StringBuilder _Message)
        {
            if (InputValidator.RequireNotNull(_CultureTag, _Entity, NoErr._10004, ref _Message)
                && InputValidator.RequireNonEmpty(_CultureTag, _Entity.SNO, NoErr._10005, ref _Message)
                && InputValidator.RequireValue(_CultureTag, _Entity.Name, NoErr._10009, ref _Message)
                && InputValidator.ValidateIdentifier(_CultureTag, _Entity.Name, NoErr._10006, ref _Message))
            {
                if (AllowList.ShouldSkip(_Entity.Name))
                {
                    string __ = Lang.GetString(_CultureTag, NoErr._10010);
                    _Message.AppendLine(String.Format(__, _Entity.Name));
                    return false;
                }
                SysCategory _EN;
                if (DALInstance.SelectByName(_Entity, out _EN, ref _Message)
                        && !_Entity.SNO.Equals(_EN.SNO))
                {
                    string _Tag = Lang.GetString(_CultureTag, NoErr._10001);
                    _Message.AppendLine(String.Format(_Tag, _Entity.Name));
                    return false;
                }
                //修改时间
                _Entity.EDT = DateTime.Now;
                // Only EDT has changed before this write, which goes directly through
                // DALInstance.Update.
                if (DALInstance.Update(_Entity, ref _Message))
                {
                    return true;
                }
            }
            return false;
        }

    }
}
