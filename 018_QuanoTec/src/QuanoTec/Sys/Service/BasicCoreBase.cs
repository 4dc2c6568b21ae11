/*
 * Generic service layer between callers and one data-access object of type TDAL for the model type
 * TModel. Methods that take a model, serial number or name first check it through InputValidator,
 * adding localized messages chosen by cultureTag to the shared sbrMsg builder. They then delegate
 * to a single static DAL instance and report success as a bool, with results in out parameters.
 * Creating and updating stamp timestamps and can enforce unique names when a subclass passes true,
 * and deleting first confirms by serial number that the record exists. Deriving from
 * BasicInstance<TCore> also gives the class a static Instance of TCore.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using QuanoTec.Sys.DAL;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Resources;
using QuanoTec.Sys.Service;
using Services;
using Core2;

using com.jalvanix.ixritec.appcom.common;
using com.jalvanix.ixritec.appcom.common.helper;

namespace QuanoTec.Sys.Service
{
    /// <summary>
    /// Basic core base 
    /// </summary>
    public abstract class BasicCoreBase<TModel, TCore, TDAL>
        : BasicInstance<TCore>
        where TCore : new()
        where TDAL : BasicDALBase<TModel>, new()
    {
        /// <summary>
        /// DAL instance object 
        /// </summary>
        private static readonly TDAL _DALInstance = new TDAL();

        /// <summary>
        /// Protected DAL object 
        /// </summary>
        protected static TDAL DALInstance
        {
            // The static field behind this property is created once per closed generic type. Every
            // service built on the same TModel/TCore/TDAL combination shares one DAL object, while
            // each different combination gets its own.
            get { return _DALInstance; }
        }

        /// <summary>
        /// Protected DAL object 
        /// </summary>
        protected static BasicDALBase<TModel> DALT
        {
            // Same object as DALInstance, seen only through the BasicDALBase<TModel> contract;
            // SelectByAlias goes through this view.
            get { return _DALInstance; }
        }


        #region "************************** Create *************************"
        /// <summary>
        /// AddRecord
        /// </summary>
        /// <param name="cultureTag"></param>
        /// <param name="obj"></param>
        /// <param name="sbrMsg"></param>
        /// <returns></returns>
        internal virtual bool AddRecord(string cultureTag, TModel obj
            , ref StringBuilder sbrMsg)
        {
            // Plain add with name uniqueness off, so only the model and serial number checks in
            // Add apply.
            return Add(cultureTag, obj
                , C_BasicConst.FALSE_BOOL, ref sbrMsg);
        }

        /// <summary>
        /// Add
        /// </summary>
        /// <param name="cultureTag"></param>
        /// <param name="obj"></param>
        /// <param name="isUniqueName"></param>
        /// <param name="sbrMsg"></param>
        /// <returns></returns>
        protected virtual bool Add(string cultureTag, TModel obj
            , bool isUniqueName, ref StringBuilder sbrMsg)
        {
            // The as-cast gives null both for a null obj and for a TModel that does not derive
            // from BasicModelBase, and that null is what RequireNotNull receives.
            BasicModelBase tempModel = obj as BasicModelBase;
            // The || short-circuits, so tempModel.SerialNo is read only after RequireNotNull has
            // returned true; a rejected model never reaches the SerialNo access.
            if (!InputValidator.RequireNotNull(cultureTag
                , tempModel, GetTName() + C_TipsLang.TIPS_01, ref sbrMsg)
                || !InputValidator.RequireNonEmpty(cultureTag
                , tempModel.SerialNo, GetTName(), ref sbrMsg))
            {
                return C_BasicConst.FALSE_BOOL;
            }

            // Uniqueness is opt-in: the model then needs a Name value, and no stored record may
            // already carry that name.
            if (isUniqueName)
            {
                if (!InputValidator.RequireValue(cultureTag
                   , tempModel.Name, GetTName() + C_TipsLang.TIPS_02, ref sbrMsg))
                {
                    return C_BasicConst.FALSE_BOOL;
                }

                TModel outs;
                // A true result means a record with this name already exists, which rejects the
                // add. For example, adding Name "Alpha" while "Alpha" is stored appends ERR_23
                // formatted with the type name and "Alpha". The found record in outs is not used
                // further.
                if (DALInstance.SelectByName(obj, out outs, ref sbrMsg))
                {
                    string errTips = Lang.GetString(cultureTag, C_TipsLang.ERR_23);
                    sbrMsg.AppendLine(string.Format(
                        errTips, GetTName(), tempModel.Name));
                    return C_BasicConst.FALSE_BOOL;
                }
            }

            // Both timestamps are set just before the insert, so they reflect the time of the
            // write rather than when the model was built; they come from two separate DateTime.Now
            // reads.
            tempModel.EditTime = DateTime.Now;
            tempModel.CreatedTime = DateTime.Now;
            // The DAL's bool is the method's result; no further checks follow the insert.
            return DALInstance.Add(obj, ref sbrMsg);
        }

        #endregion

        #region "************************** Delete *************************"
        /// <summary>
        /// Remove a record by the serial No. of the model 
        /// </summary>
        /// <param name="cultureTag"></param>
        /// <param name="obj"></param>
        /// <param name="sbrMsg"></param>
        /// <returns></returns>
        internal virtual bool RemoveRecord(string cultureTag, TModel obj
            , ref StringBuilder sbrMsg)
        {
            // Same null and non-BasicModelBase handling as in Add. Here only the model's presence
            // is checked, and the serial number check is left to the string overload.
            BasicModelBase tempModel = obj as BasicModelBase;
            if (!InputValidator.RequireNotNull(cultureTag
                , tempModel, GetTName() + C_TipsLang.TIPS_01, ref sbrMsg))
            {
                return C_BasicConst.FALSE_BOOL;
            }

            // Only the serial number of the passed model is used. The string overload reads the
            // stored row again and deletes that, so other fields set in obj have no effect.
            return RemoveRecord(cultureTag, tempModel.SerialNo, ref sbrMsg);
        }

        /// <summary>
        /// Get the stored record and then remove it 
        /// </summary>
        /// <param name="cultureTag"></param>
        /// <param name="obj"></param>
        /// <param name="outObj"></param>
        /// <param name="sbrMsg"></param>
        /// <returns></returns>
        internal virtual bool TakeRecord(string cultureTag, TModel obj
            , out TModel outObj, ref StringBuilder sbrMsg)
        {
            BasicModelBase tempModel = obj as BasicModelBase;
            if (!InputValidator.RequireNotNull(cultureTag
                , tempModel, GetTName() + C_TipsLang.TIPS_01, ref sbrMsg))
            {
                // out parameters must be assigned on every path, so the failure paths set
                // default(TModel).
                outObj = default(TModel);
                return C_BasicConst.FALSE_BOOL;
            }

            // The stored record is loaded into outObj before the delete so the caller receives
            // what was removed. A missing record produces the not-found message from the
            // ResourceKeys lookup, formatted with the type name.
            if (!DALInstance.SelectBySNO(obj, out outObj, ref sbrMsg))
            {
                string errTips = Lang.GetString(cultureTag, ResourceKeys.apxw());
                sbrMsg.AppendLine(string.Format(errTips, GetTName()));
                return C_BasicConst.FALSE_BOOL;
            }

            // Removal goes through RemoveRecord(model), which checks again and looks the row up a
            // second time before DeleteCore. If that delete fails, the method returns false while
            // outObj still holds the loaded record.
            return RemoveRecord(cultureTag, obj, ref sbrMsg);
        }

        /// <summary>
        /// Remove a record by a serial No. string 
        /// </summary>
        /// <param name="cultureTag"></param>
        /// <param name="SNO"></param>
        /// <param name="sbrMsg"></param>
        /// <returns></returns>
        internal virtual bool RemoveRecord(string cultureTag, string SNO
            , ref StringBuilder sbrMsg)
        {
            // An empty serial number is rejected before any DAL call is made.
            if (!InputValidator.RequireNonEmpty(cultureTag
                , SNO, GetTName(), ref sbrMsg))
            {
                return C_BasicConst.FALSE_BOOL;
            }

            TModel outs;
            // The delete works on the row read back from storage, not on a model built by the
            // caller. A serial number with no stored row fails here with the not-found message and
            // never reaches DeleteCore.
            if (!DALInstance.SelectBySNO(SNO, out outs, ref sbrMsg))
            {
                string errTips = Lang.GetString(cultureTag, ResourceKeys.apxw());
                sbrMsg.AppendLine(string.Format(errTips, GetTName()));
                return C_BasicConst.FALSE_BOOL;
            }

            return DALInstance.DeleteCore(outs, ref sbrMsg);
        }
        #endregion

        /// <summary>
        /// Name of the model type 
        /// </summary>
        /// <returns></returns>
        protected virtual string GetTName()
        {
            // Short CLR type name, for example "SysProject" when TModel is SysProject. It is the
            // subject of every validation and error message in this class, and subclasses may
            // override it.
            return typeof(TModel).Name;
        }

        #region "************************** Select **************************"
        #region "Select public method"
        /// <summary>
        /// Get a model by parameter 
        /// </summary>
        /// <param name="cultureTag"></param>
        /// <param name="obj"></param>
        /// <param name="outObj"></param>
        /// <param name="sbrMsg"></param>
        /// <returns></returns>
        internal virtual bool FetchRecord(string cultureTag, TModel obj
            , out TModel outObj, ref StringBuilder sbrMsg)
        {
            // A lookup needs both a model and its serial number. The DAL is queried with the whole
            // model through its model overload of SelectBySNO.
            BasicModelBase tempModel = obj as BasicModelBase;
            if (!InputValidator.RequireNotNull(cultureTag
                , tempModel, GetTName() + C_TipsLang.TIPS_01, ref sbrMsg)
                || !InputValidator.RequireNonEmpty(cultureTag
                    , tempModel.SerialNo, GetTName(), ref sbrMsg))
            {
                outObj = default(TModel);
                return C_BasicConst.FALSE_BOOL;
            }

            return DALInstance.SelectBySNO(obj, out outObj, ref sbrMsg);
        }

        /// <summary>
        /// Way 2 : pass the serial No. to get data 
        /// pass a SNO string and out a model 
        /// </summary>
        /// <param name="cultureTag"></param>
        /// <param name="SNO"></param>
        /// <param name="outObj"></param>
        /// <param name="sbrMsg"></param>
        /// <returns></returns>
        internal virtual bool FetchRecord(string cultureTag, string SNO
            , out TModel outObj, ref StringBuilder sbrMsg)
        {
            // String form of the lookup: only the serial number's emptiness is checked before the
            // DAL query.
            if (!InputValidator.RequireNonEmpty(cultureTag
                , SNO, GetTName(), ref sbrMsg))
            {
                outObj = default(TModel);
                return C_BasicConst.FALSE_BOOL;
            }

            return DALInstance.SelectBySNO(SNO, out outObj, ref sbrMsg);
        }

        /// <summary>
        /// Way 2 : pass the serial No. to get data 
        /// pass a SNO string and out a model 
        /// </summary>
        /// <param name="cultureTag"></param>
        /// <param name="SNO"></param>
        /// <param name="outObj"></param>
        /// <param name="sbrMsg"></param>
        /// <returns></returns>
        internal virtual bool FetchRecord(string cultureTag, string SNO
            , out object outObj, ref StringBuilder sbrMsg)
        {
            // For callers that do not know TModel, the result is handed out as object.
            if (!InputValidator.RequireNonEmpty(cultureTag
                , SNO, GetTName(), ref sbrMsg))
            {
                // default(TModel) assigned to object is null when TModel is a reference type.
                outObj = default(TModel);
                return C_BasicConst.FALSE_BOOL;
            }

            TModel outs;
            // The record is loaded as TModel and only then exposed as object; on a failed lookup
            // outObj is set to null explicitly.
            if (DALInstance.SelectBySNO(SNO, out outs, ref sbrMsg))
            {
                outObj = outs;
                return C_BasicConst.TRUE_BOOL;
            }

            outObj = null;
            return C_BasicConst.FALSE_BOOL;
        }

        /// <summary>
        /// Select one by parameter object which contains the Name field 
        /// </summary>
        /// <param name="cultureTag"></param>
        /// <param name="obj"></param>
        /// <param name="outObj"></param>
        /// <param name="sbrMsg"></param>
        /// <returns></returns>
        internal virtual bool FetchByName(string cultureTag, TModel obj
            , out TModel outObj, ref StringBuilder sbrMsg)
        {
            // Name lookups check the Name with RequireValue, whereas serial numbers elsewhere are
            // checked with RequireNonEmpty.
            BasicModelBase tempModel = obj as BasicModelBase;
            if (!InputValidator.RequireNotNull(cultureTag
                , tempModel, GetTName() + C_TipsLang.TIPS_01, ref sbrMsg)
                || !InputValidator.RequireValue(cultureTag
                , tempModel.Name, GetTName() + C_TipsLang.TIPS_02, ref sbrMsg))
            {
                outObj = default(TModel);
                return C_BasicConst.FALSE_BOOL;
            }

            return DALInstance.SelectByName(obj, out outObj, ref sbrMsg);
        }

        /// <summary>
        /// Select one by parameter Name string 
        /// </summary>
        /// <param name="cultureTag"></param>
        /// <param name="Name"></param>
        /// <param name="outObj"></param>
        /// <param name="sbrMsg"></param>
        /// <returns></returns>
        internal virtual bool FetchByName(string cultureTag, string Name
            , out TModel outObj, ref StringBuilder sbrMsg)
        {
            if (!InputValidator.RequireValue(cultureTag
                , Name, GetTName() + C_TipsLang.TIPS_02, ref sbrMsg))
            {
                outObj = default(TModel);
                return C_BasicConst.FALSE_BOOL;
            }

            // The DAL is queried with the bare name string rather than with a model.
            return DALInstance.SelectByName(Name, out outObj, ref sbrMsg);
        }

        /// <summary>
        /// SelectByAlias
        /// </summary>
        /// <param name="cultureTag"></param>
        /// <param name="Alias"></param>
        /// <param name="outObj"></param>
        /// <param name="sbrMsg"></param>
        /// <returns></returns>
        public virtual bool SelectByAlias(string cultureTag, string Alias,
            out TModel outObj, ref StringBuilder sbrMsg)
        {
            // Unlike the other lookups, this one does no input check and does not use cultureTag;
            // it calls the DALT view of the shared DAL.
            return DALT.SelectByAlias(Alias,out outObj,ref sbrMsg); 
        }

        /// <summary>
        /// Select one by parameter Name string 
        /// </summary>
        /// <param name="cultureTag"></param>
        /// <param name="Name"></param>
        /// <param name="outObj"></param>
        /// <param name="sbrMsg"></param>
        /// <returns></returns>
        internal virtual bool FetchByNameBoxed(string cultureTag, string Name
            , out object outObj, ref StringBuilder sbrMsg)
        {
            // Reuses the string FetchByName, so the same Name check applies, then returns the
            // result as object. outObj is null whenever the check or the lookup fails.
            TModel outs;
            if (FetchByName(cultureTag, Name, out outs, ref sbrMsg))
            {
                outObj = outs;
                return C_BasicConst.TRUE_BOOL;
            }

            outObj = null;
            return C_BasicConst.FALSE_BOOL;
        }

        /// <summary>
        /// LoadDataTable
        /// </summary>
        /// <param name="cultureTag"></param>
        /// <param name="outTB"></param>
        /// <param name="sbrMsg"></param>
        /// <returns></returns>
        internal virtual bool LoadDataTable(string cultureTag
            , out DataTable outTB, ref StringBuilder sbrMsg)
        {
            // Loads the whole table through the DAL; cultureTag is not used.
            return DALInstance.SelectDataTable(out outTB, ref sbrMsg);
        }

        /// <summary>
        /// LoadMergedTables
        /// </summary>
        /// <param name="cultureTag"></param>
        /// <param name="seriNOList"></param>
        /// <param name="outTB"></param>
        /// <param name="sbrMsg"></param>
        /// <returns></returns>
        internal virtual bool LoadMergedTables(string cultureTag
            , List<string> seriNOList, out DataTable outTB, ref StringBuilder sbrMsg)
        {
            // outTB starts as null and takes the schema of the first table fetched. With an empty
            // seriNOList it stays null, yet the method still returns true.
            outTB = null;
            for (int i = 0, iLen = seriNOList.Count; i < iLen; i++)
            {
                DataTable tbTemp; string serInName = seriNOList[i];
                // Each serial number is queried separately, and the rows of each result are
                // appended in list order.
                DALInstance.SelectDataTableBySNO(serInName
                    , out tbTemp, ref sbrMsg);
                if (outTB == null)
                {
                    // Clone copies only the columns and constraints of the first result, not its
                    // rows, so the loop below adds the first table's rows the same way as every
                    // later table's.
                    outTB = tbTemp.Clone();
                }

                foreach (DataRow dr in tbTemp.Rows)
                {
                    // ImportRow copies each row's values into outTB, since a DataRow already owned
                    // by one table cannot be added to another. Example: serial numbers A with 2
                    // rows and B with 1 row give a 3-row table, with A's rows first.
                    outTB.ImportRow(dr);
                }
            }

            return C_BasicConst.TRUE_BOOL;
        }

        /// <summary>
        /// Pick list
        /// </summary>
        /// <param name="cultureTag"></param>
        /// <param name="outList"></param>
        /// <param name="sbrMsg"></param>
        /// <returns></returns>
        internal virtual bool AddRecord(string cultureTag
            , out Dictionary<string, TModel> outList, ref StringBuilder sbrMsg)
        {
            // This AddRecord overload only reads: it returns the DAL's pick list, a dictionary
            // keyed by string, as the DAL produced it.
            return DALInstance.SelectPickList(out outList, ref sbrMsg);
        }

        /// <summary>
        /// SelectListPublic
        /// </summary>
        /// <param name="cultureTag"></param>
        /// <param name="outList"></param>
        /// <param name="sbrMsg"></param>
        /// <returns></returns>
        public virtual bool SelectListPublic(string cultureTag
            , out List<TModel> outList, ref StringBuilder sbrMsg)
        {
            // Overload resolution on out List<TModel> selects the AddRecord that calls SelectList,
            // so this public method exposes the full list to callers outside the assembly.
            return this.AddRecord(cultureTag, out outList, ref sbrMsg);
        }

        /// <summary>
        /// Select list
        /// </summary>
        /// <param name="cultureTag"></param>
        /// <param name="outList"></param>
        /// <param name="sbrMsg"></param>
        /// <returns></returns>
        internal virtual bool AddRecord(string cultureTag
            , out List<TModel> outList, ref StringBuilder sbrMsg)
        {
            // The full list of records is returned as the DAL produced it, with no filtering here.
            return DALInstance.SelectList(out outList, ref sbrMsg);
        }

        /// <summary>
        /// Select list by wheres
        /// </summary>
        /// <param name="cultureTag"></param>
        /// <param name="wheres"></param>
        /// <param name="outList"></param>
        /// <param name="sbrMsg"></param>
        /// <returns></returns>
        internal virtual bool FetchRecord(string cultureTag
            , string wheres, out List<TModel> outList, ref StringBuilder sbrMsg)
        {
            // wheres goes to the DAL unchanged; this layer neither checks nor builds the filter.
            return DALInstance.SelectListByWheres(wheres, out outList, ref sbrMsg);
        }

        /// <summary>
        /// Select list
        /// </summary>
        /// <param name="cultureTag"></param>
        /// <param name="outList"></param>
        /// <param name="sbrMsg"></param>
        /// <returns></returns>
        internal virtual bool AddRecord(string cultureTag
            , out List<object> outList, ref StringBuilder sbrMsg)
        {
            List<TModel> tempList;
            // A List<TModel> cannot be cast to List<object> because generic lists are invariant,
            // so the DAL's list is copied element by element into a new list.
            if (DALInstance.SelectList(out tempList, ref sbrMsg))
            {
                outList = new List<object>();
                for (int t = 0; t < tempList.Count; t++)
                {
                    outList.Add(tempList[t]);
                }
                return C_BasicConst.TRUE_BOOL;
            }
            // On failure outList is null rather than an empty list.
            outList = null;
            return C_BasicConst.FALSE_BOOL;
        }

        /// <summary>
        /// LoadListByField
        /// </summary>
        /// <param name="cultureTag"></param>
        /// <param name="dbFieldName"></param>
        /// <param name="fieldValue"></param>
        /// <param name="outList"></param>
        /// <param name="sbrMsg"></param>
        /// <returns></returns>
        internal virtual bool LoadListByField(string cultureTag
            , string dbFieldName, object fieldValue, out List<TModel> outList
            , ref StringBuilder sbrMsg)
        {
            Dictionary<string, object> fieldDict =
                new Dictionary<string, object>();
            // A single field and value are wrapped in a one-entry dictionary, so one-field and
            // many-field queries share LoadListByFields.
            fieldDict.Add(dbFieldName, fieldValue);
            return LoadListByFields(cultureTag, fieldDict
                , out outList, ref sbrMsg);
        }

        /// <summary>
        /// LoadListByRawField
        /// </summary>
        /// <param name="cultureTag"></param>
        /// <param name="dbFieldName"></param>
        /// <param name="fieldValue"></param>
        /// <param name="outList"></param>
        /// <param name="sbrMsg"></param>
        /// <returns></returns>
        internal virtual bool LoadListByRawField(string cultureTag
            , string dbFieldName, object fieldValue, out List<TModel> outList
            , ref StringBuilder sbrMsg)
        {
            Dictionary<string, object> fieldDict =
                new Dictionary<string, object>();
            // Same one-entry wrapping, but routed to the raw-fields query of the DAL instead of
            // the entity-fields query.
            fieldDict.Add(dbFieldName, fieldValue);
            return LoadListByRawFields(cultureTag, fieldDict
                , out outList, ref sbrMsg);
        }

        /// <summary>
        /// LoadListByKey
        /// </summary>
        /// <param name="cultureTag"></param>
        /// <param name="fieldValue"></param>
        /// <param name="outList"></param>
        /// <param name="sbrMsg"></param>
        /// <returns></returns>
        internal virtual bool LoadListByKey(string cultureTag
            , object fieldValue, out List<TModel> outList
            , ref StringBuilder sbrMsg)
        {
            // Matches on the C_TableFields.SNO column through the raw-fields path, so the result
            // is a list, not a single model.
            return LoadListByRawField(cultureTag
                , C_TableFields.SNO, fieldValue, out outList, ref sbrMsg);
        }

        /// <summary>
        /// LoadListByFields
        /// </summary>
        /// <param name="cultureTag"></param>
        /// <param name="entityFields"></param>
        /// <param name="outList"></param>
        /// <param name="sbrMsg"></param>
        /// <returns></returns>
        internal virtual bool LoadListByFields(string cultureTag
            , Dictionary<string, object> entityFields, out List<TModel> outList
            , ref StringBuilder sbrMsg)
        {
            List<TModel> tempList;
            if (DALInstance.SelectListByEntityFields(
                entityFields, out tempList, ref sbrMsg))
            {
                // The DAL's list is copied into a new List<TModel> owned by the caller, and each
                // element is added as the DAL returned it.
                outList = new List<TModel>();
                for (int t = 0; t < tempList.Count; t++)
                {
                    outList.Add(tempList[t]);
                }
                return C_BasicConst.TRUE_BOOL;
            }

            // A failed query yields null, not an empty list, so callers must check the bool before
            // using outList.
            outList = null;
            return C_BasicConst.FALSE_BOOL;
        }

        /// <summary>
        /// LoadListByRawFields
        /// </summary>
        /// <param name="cultureTag"></param>
        /// <param name="entityFields"></param>
        /// <param name="outList"></param>
        /// <param name="sbrMsg"></param>
        /// <returns></returns>
        internal virtual bool LoadListByRawFields(string cultureTag
            , Dictionary<string, object> entityFields
            , out List<TModel> outList
            , ref StringBuilder sbrMsg)
        {
            List<TModel> tempList;
            // Same copy-and-null pattern as LoadListByFields, using SelectListByRawFields.
            if (DALInstance.SelectListByRawFields(
                entityFields, out tempList, ref sbrMsg))
            {
                outList = new List<TModel>();
                for (int t = 0; t < tempList.Count; t++)
                {
                    outList.Add(tempList[t]);
                }
                return C_BasicConst.TRUE_BOOL;
            }

            outList = null;
            return C_BasicConst.FALSE_BOOL;
        }
        #endregion "Select public method"

        #endregion "Select"

        #region "************************** update *************************"
        /// <summary>
        /// UpdateEntityFields
        /// </summary>
        /// <param name="cultureTag"></param>
        /// <param name="seriNO"></param>
        /// <param name="entityFields"></param>
        /// <param name="sbrMsg"></param>
        /// <returns></returns>
        internal virtual bool UpdateEntityFields(string cultureTag
            , string seriNO, Dictionary<string, object> entityFields, ref StringBuilder sbrMsg)
        {
            // Updates the fields named in entityFields on the record with serial number seriNO.
            // Unlike Update, this does no existence check, no name check and no EditTime stamp.
            return DALInstance.UpdateEntityFields(seriNO, entityFields, ref sbrMsg);
        }

        /// <summary>
        /// UpdateEntityField
        /// </summary>
        /// <param name="cultureTag"></param>
        /// <param name="seriNO"></param>
        /// <param name="dbFieldName"></param>
        /// <param name="fieldValue"></param>
        /// <param name="sbrMsg"></param>
        /// <returns></returns>
        internal virtual bool UpdateEntityField(string cultureTag
            , string seriNO, string dbFieldName, object fieldValue
            , ref StringBuilder sbrMsg)
        {
            Dictionary<string, object> entityFields =
                new Dictionary<string, object>();
            // Single-field form, built as a one-entry dictionary.
            entityFields.Add(dbFieldName, fieldValue);
            return DALInstance.UpdateEntityFields(seriNO, entityFields, ref sbrMsg);
        }

        /// <summary>
        /// UpdateEntityFieldPair
        /// </summary>
        /// <param name="cultureTag"></param>
        /// <param name="SNO"></param>
        /// <param name="dbFieldName001"></param>
        /// <param name="fieldValue001"></param>
        /// <param name="dbFieldName002"></param>
        /// <param name="fieldValue002"></param>
        /// <param name="sbrMsg"></param>
        /// <returns></returns>
        internal virtual bool UpdateEntityFieldPair(string cultureTag
            , string SNO, string dbFieldName001, object fieldValue001
            , string dbFieldName002, object fieldValue002
            , ref StringBuilder sbrMsg)
        {
            Dictionary<string, object> entityFields =
                new Dictionary<string, object>();
            // Dictionary.Add throws ArgumentException if both field names are equal, so the pair
            // must name two distinct fields.
            entityFields.Add(dbFieldName001, fieldValue001);
            entityFields.Add(dbFieldName002, fieldValue002);
            return DALInstance.UpdateEntityFields(SNO, entityFields, ref sbrMsg);
        }

        /// <summary>
        /// UpdateRawFields
        /// </summary>
        /// <param name="cultureTag"></param>
        /// <param name="seriNO"></param>
        /// <param name="entityFields"></param>
        /// <param name="sbrMsg"></param>
        /// <returns></returns>
        internal virtual bool UpdateRawFields(string cultureTag
            , string seriNO, Dictionary<string, object> entityFields, ref StringBuilder sbrMsg)
        {
            // Raw counterpart of UpdateEntityFields, passed to the DAL unchanged.
            return DALInstance.UpdateRawFields(seriNO, entityFields, ref sbrMsg);
        }

        /// <summary>
        /// UpdateRawField
        /// </summary>
        /// <param name="cultureTag"></param>
        /// <param name="seriNO"></param>
        /// <param name="dbFieldName"></param>
        /// <param name="fieldValue"></param>
        /// <param name="sbrMsg"></param>
        /// <returns></returns>
        internal virtual bool UpdateRawField(string cultureTag
            , string seriNO, string dbFieldName, object fieldValue
            , ref StringBuilder sbrMsg)
        {
            Dictionary<string, object> entityFields =
                new Dictionary<string, object>();
            // Single-field raw update, wrapped the same way as UpdateEntityField.
            entityFields.Add(dbFieldName, fieldValue);
            return DALInstance.UpdateRawFields(seriNO, entityFields, ref sbrMsg);
        }

        /// <summary>
        /// UpdateRawFieldPair
        /// </summary>
        /// <param name="cultureTag"></param>
        /// <param name="SNO"></param>
        /// <param name="dbFieldName001"></param>
        /// <param name="fieldValue001"></param>
        /// <param name="dbFieldName002"></param>
        /// <param name="fieldValue002"></param>
        /// <param name="sbrMsg"></param>
        /// <returns></returns>
        internal virtual bool UpdateRawFieldPair(string cultureTag
            , string SNO, string dbFieldName001, object fieldValue001
            , string dbFieldName002, object fieldValue002
            , ref StringBuilder sbrMsg)
        {
            Dictionary<string, object> entityFields =
                new Dictionary<string, object>();
            // Same rule as the entity pair: two equal field names throw on the second Add.
            entityFields.Add(dbFieldName001, fieldValue001);
            entityFields.Add(dbFieldName002, fieldValue002);
            return DALInstance.UpdateRawFields(SNO, entityFields, ref sbrMsg);
        }

        /// <summary>
        /// UpdateRecord
        /// </summary>
        /// <param name="cultureTag"></param>
        /// <param name="obj"></param>
        /// <param name="sbrMsg"></param>
        /// <returns></returns>
        internal virtual bool UpdateRecord(string cultureTag, TModel obj
            , ref StringBuilder sbrMsg)
        {
            TModel outObj = default(TModel);
            // Plain update without the uniqueness check; the record Update puts in its out
            // parameter is discarded.
            return Update(cultureTag, obj, out outObj
                , C_BasicConst.FALSE_BOOL, ref sbrMsg);
        }

        /// <summary>
        /// Update
        /// </summary>
        /// <param name="cultureTag"></param>
        /// <param name="obj"></param>
        /// <param name="objSer"></param>
        /// <param name="isUniqueName"></param>
        /// <param name="sbrMsg"></param>
        /// <returns></returns>
        protected virtual bool Update(string cultureTag, TModel obj
            , out TModel objSer, bool isUniqueName
            , ref StringBuilder sbrMsg)
        {
            // objSer is preset so every early return leaves it at default(TModel).
            objSer = default(TModel);
            BasicModelBase tempModel = obj as BasicModelBase;
            // Same short-circuit as in Add: SerialNo is read only after the model has passed
            // RequireNotNull.
            if (!InputValidator.RequireNotNull(cultureTag
                , tempModel, GetTName() + C_TipsLang.TIPS_01, ref sbrMsg)
                || !InputValidator.RequireNonEmpty(cultureTag
                    , tempModel.SerialNo, GetTName(), ref sbrMsg))
            {
                return C_BasicConst.FALSE_BOOL;
            }

            if (isUniqueName)
            {
                if (!InputValidator.RequireValue(cultureTag
                    , tempModel.Name, GetTName() + C_TipsLang.TIPS_02, ref sbrMsg))
                {
                    return C_BasicConst.FALSE_BOOL;
                }

                // A stored record with the same name is a conflict only if it is a different
                // record. Example: saving serial "S7" with Name "Alpha" fails when "S9" already
                // has "Alpha", but saving "S7" when "S7" itself is the "Alpha" record passes.
                // objSer then holds that stored record.
                if (DALInstance.SelectByName(obj, out objSer, ref sbrMsg))
                {
                    BasicModelBase tmpSer = objSer as BasicModelBase;
                    // string.Equals compares ordinally and is case-sensitive, so serial numbers
                    // differing only in letter case count as different records.
                    if (!tempModel.SerialNo.Equals(tmpSer.SerialNo))
                    {
                        string errTips = Lang.GetString(cultureTag, C_TipsLang.ERR_23);
                        sbrMsg.AppendLine(string.Format(
                            errTips, GetTName(), tempModel.Name));
                        return C_BasicConst.FALSE_BOOL;
                    }
                }
            }

            // Only EditTime is refreshed here; CreatedTime is left as the model carries it.
            tempModel.EditTime = DateTime.Now;
            return DALInstance.Update(obj, ref sbrMsg);
        }
        #endregion "************************** update *************************"
    }
}
