/*
 * Validates and stores application package records through DALInstance, adding package-specific
 * rules on top of BasicCoreBase. The add, update and copy paths each check the entity, refuse a
 * name that another record already holds, stamp EDT (and IDT on insert) with the local time, and
 * then write. The copy path reuses AddRecord, so a copy passes the same checks as a new record.
 * The record methods append problems to the caller's _Message builder and return false on failure.
 * The query methods and the two static JSON routines pass package numbers straight to the data
 * layer.
 */
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using Services;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using QuanoTec.Sys.DAL;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Resources;
using QuanoTec.Util.Com;

namespace QuanoTec.Sys.Service
{
    public class SysAppPackageService : BasicCoreBase<SysAppPackage, SysAppPackageService, SysAppPackageDal>
    {
        #region 事务接口
        /// <summary>
        /// The &amp;&amp; chain short-circuits, so the checks run in order and the first failure
        /// stops the rest. The identifier check on Name therefore runs only after Name is known to
        /// have a value.
        /// </summary>
        internal override bool AddRecord(string _CultureTag, SysAppPackage _Entity, ref StringBuilder _Message)
        {
            if (InputValidator.RequireNotNull(_CultureTag, _Entity, NoErr._10004, ref _Message)
                && InputValidator.RequireNonEmpty(_CultureTag, _Entity.SNO, NoErr._10005, ref _Message)
                && InputValidator.RequireValue(_CultureTag, _Entity.Name, NoErr._10006, ref _Message)
                && InputValidator.ValidateIdentifier(_CultureTag, _Entity.Name, NoErr._10006, ref _Message))
            {
                SysAppPackage _AppFun;
                // When SelectByName succeeds, some stored package already uses this name. The
                // insert is refused with the localized _10001 text, formatted with the name.
                if (DALInstance.SelectByName(_Entity, out _AppFun, ref _Message))
                {
                    string _Tag = Lang.GetString(_CultureTag, NoErr._10001);
                    _Message.AppendLine(String.Format(_Tag, _Entity.Name));
                    return false;
                }
                /*本产品所有开放的表都必须有如下字段*/
                _Entity.EDT = DateTime.Now;
                // IDT and EDT come from two separate DateTime.Now reads, so they can differ
                // slightly.
                _Entity.IDT = DateTime.Now;
                // The base class does the actual insert, and its result becomes this method's
                // result.
                return base.AddRecord(_CultureTag, _Entity, ref _Message);
            }
            return false;
        }

        /// <summary>
        /// Pass-through: the list for the given application number comes straight from the DAL's
        /// SelectListByCald, with no validation here.
        /// </summary>
        internal bool FetchRecord(string _CultureTag, string _AppNO, out List<SysAppPackage> _VersionList, ref StringBuilder _Message)
        {
            return DALInstance.SelectListByCald(_CultureTag, _AppNO, out _VersionList, ref _Message);
        }

        /// <summary>
        /// Returns whatever the DAL's DeleteCore overload puts in the out list, with no checks made
        /// here.
        /// </summary>
        internal virtual bool SelectAllPackages(out List<SysAppPackage> _DeleteSNOList, ref StringBuilder _Message)
        {
            return DALInstance.DeleteCore(out _DeleteSNOList, ref _Message);
        }

        /// <summary>
        /// Copies an existing package under a new name in four steps: validation, a name-collision
        /// check, loading the stored record, then re-keying and inserting. Name is not
        /// identifier-checked here, but AddRecord checks it later, so a bad identifier still fails
        /// at that step.
        /// </summary>
        internal bool SaveAsNewPackage(string _CultureTag, SysAppPackage _AppPackage, out SysAppPackage _CopyApp, ref StringBuilder _Message)
        {
            if (!InputValidator.RequireNotNull(_CultureTag, _AppPackage, NoErr._10004, ref _Message)
                || !InputValidator.RequireNonEmpty(_CultureTag, _AppPackage.SNO, NoErr._10005, ref _Message)
                || !InputValidator.RequireValue(_CultureTag, _AppPackage.Name, NoErr._10006, ref _Message))
            {
                _CopyApp = null;
                return false;
            }
            else
            {
                // A non-null match from FetchByName means the requested new name is taken. _11001
                // is reported, and _CopyApp is left holding that match.
                if (FetchByName(_CultureTag, _AppPackage, out _CopyApp, ref _Message) && _CopyApp != null)
                {
                    string _Tag = Lang.GetString(_CultureTag, NoErr._11001);
                    _Message.AppendLine(String.Format(_Tag, _AppPackage.Name));
                    return false;
                }
                // The stored record that matches _AppPackage is loaded into _CopyApp, replacing
                // any value from the name lookup. Its other fields carry into the copy unchanged.
                if (FetchRecord(_CultureTag, _AppPackage, out _CopyApp, ref _Message))
                {
                    // A fresh GUID string becomes the key, so the copy goes in as a new row and
                    // does not clash with the source's SNO.
                    _CopyApp.SNO = AppEnvironment.NewGuidString();
                    _CopyApp.Name = _AppPackage.Name;
                    _CopyApp.Alias = _AppPackage.Alias;
                    // If this insert fails, the method returns false, but _CopyApp still refers to
                    // the re-keyed, renamed object.
                    if (AddRecord(_CultureTag, _CopyApp, ref _Message))
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Deletes by first re-reading the row by SNO, then passing the stored entity, not the
        /// caller's object, to DeleteCore.
        /// </summary>
        internal override bool RemoveRecord(string _CultureTag, SysAppPackage _AppPackage, ref StringBuilder _Message)
        {
            if (InputValidator.RequireNotNull(_CultureTag, _AppPackage, NoErr._10004, ref _Message)
                && InputValidator.RequireNonEmpty(_CultureTag, _AppPackage.SNO, NoErr._10005, ref _Message))
            {
                SysAppPackage EntityInDB;
                if (!(DALInstance.SelectBySNO(_AppPackage, out EntityInDB, ref _Message)))
                {
                    // Unlike the other error paths, the _10003 code constant is appended as it is,
                    // without a Lang lookup.
                    _Message.AppendLine(NoErr._10003);
                    return false;
                }
                else if (DALInstance.DeleteCore(EntityInDB, ref _Message))
                    return true;
            }
            return false;
        }

        internal override bool FetchRecord(string _CultureTag, SysAppPackage _AppPackage, out SysAppPackage _CurrentChangeData, ref StringBuilder _Message)
        {
            // A null entity is rejected here before the base class sees it, and no message is
            // appended.
            if (_AppPackage == null)
            {
                _CurrentChangeData = null;
                return false;
            }
            if (base.FetchRecord(_CultureTag, _AppPackage, out _CurrentChangeData, ref _Message))
                return true;
            return false;
        }

        internal override bool FetchByName(string _CultureTag, SysAppPackage _AppPackage, out SysAppPackage _CurrentChangeData, ref StringBuilder _Message)
        {
            // Same null guard as FetchRecord: a null input gives a null output and false, and
            // _Message is left unchanged.
            if (_AppPackage == null)
            {
                _CurrentChangeData = null;
                return false;
            }
            if (base.FetchByName(_CultureTag, _AppPackage, out _CurrentChangeData, ref _Message))
                return true;
            return false;
        }
        #endregion
        #region 特定方法
        /// <summary>
        /// The four methods below pass the package number straight to the DAL, with no validation
        /// and no message builder.
        /// </summary>
        public DataTable SelectPackageFunTableByPackageNo(string packageNo)
        {
            return DALInstance.SelectPackageFunTableByPackageNo(packageNo);
        }

        public DataTable SelectBillDataTableByPackageNo(string packageNo)
        {
            return DALInstance.SelectBillDataTableByPackageNo(packageNo);
        }

        public ZmHashList GetDependencyBillDataTableByPackageNo(string packageNo)
        {
            return DALInstance.GetDependencyBillDataTableByPackageNo(packageNo);
        }

        public ZmHashList getRefDependencyPackage(string packageNo)
        {
            return DALInstance.getRefDependencyPackage(packageNo);
        }

        #endregion

        #region 接口测试
        /// <summary>
        /// Runs the reverse-dependency query for the fixed package number "WMSPackage" and turns
        /// the result into JSON. The JSON length is read and discarded.
        /// </summary>
        internal static void PrintRefDependencyJson()
        {
            string _CultureTag = AppEnvironment.CultureTag;
            StringBuilder _ErrMsg = new StringBuilder();
            ZmHashList _ZmList;

            string packageNo = "WMSPackage";
            _ZmList = Instance.getRefDependencyPackage(packageNo);

            var JJson = JsonHelper.HashListToJson(_ZmList);
            _ = JJson.Length;
        }

        /// <summary>
        /// Builds one hash per package. WriteData copies the package's fields in, and the
        /// dependency list for its SNO is added under the "BillDependency" key.
        /// </summary>
        internal static void PrintPackageDependencyJson()
        {
            string _CultureTag = AppEnvironment.CultureTag;
            StringBuilder _ErrMsg = new StringBuilder();
            ZmHashList _ZmList = new ZmHashList();
            List<SysAppPackage> _EntityList = new List<SysAppPackage>();
            // The package list comes from the AddRecord overload that outputs a list. If that call
            // returns false, the loop is skipped and an empty list is turned into JSON.
            if(Instance.AddRecord(_CultureTag,out _EntityList,ref _ErrMsg))
            {
                foreach(SysAppPackage _Package in _EntityList)
                {
                    ZmHash _ZmHash = new ZmHash();
                    _Package.WriteData(_ZmHash);
                    ZmHashList _ZmList2 = Instance.GetDependencyBillDataTableByPackageNo(_Package.SNO);
                    _ZmHash.Add("BillDependency", _ZmList2);
                    _ZmList.Add(_ZmHash);
                }
            }
            var JJson = JsonHelper.HashListToJson(_ZmList);
            _ = JJson.Length;

        }
        #endregion

        #region must
        /// <summary>
        /// Update uses the same checks as insert, with two differences: a missing name reports
        /// _10009 instead of _10006, and names flagged by AllowList.ShouldSkip are refused with
        /// _10010.
        /// </summary>
        internal override bool UpdateRecord(string _CultureTag, SysAppPackage _Entity, ref StringBuilder _Message)
        {
            if (InputValidator.RequireNotNull(_CultureTag, _Entity, NoErr._10004, ref _Message)
                && InputValidator.RequireNonEmpty(_CultureTag, _Entity.SNO, NoErr._10005, ref _Message)
                && InputValidator.RequireValue(_CultureTag, _Entity.Name, NoErr._10009, ref _Message)
                && InputValidator.ValidateIdentifier(_CultureTag, _Entity.Name, NoErr._10006, ref _Message))
            {
                if (AllowList.ShouldSkip(_Entity.Name))
                {
                    string __= Lang.GetString(_CultureTag, NoErr._10010);
                    _Message.AppendLine(String.Format(__, _Entity.Name));
                    return false;
                }
                SysAppPackage _EN;
                // A name match is a conflict only when it belongs to a different SNO. Finding this
                // same record under its own name is allowed, so an unchanged name can be saved.
                if (DALInstance.SelectByName(_Entity, out _EN, ref _Message)
                        && !_Entity.SNO.Equals(_EN.SNO))
                {
                    string _Tag = Lang.GetString(_CultureTag, NoErr._10001);
                    _Message.AppendLine(String.Format(_Tag, _Entity.Name));
                    return false;
                }
                // Only EDT is refreshed; IDT keeps whatever value the entity already carries into
                // Update.
                _Entity.EDT = DateTime.Now;
                // The write goes through DALInstance.Update directly, not through a base-class
                // method.
                if (DALInstance.Update(_Entity, ref _Message))
                {
                    return true;
                }
            }
            return false;
        }

        #endregion
    }

}
