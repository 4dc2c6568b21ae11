/*
 * Manages sub-form links stored through SubFormSettingsDAL. SaveSubForms sends each entity in a
 * batch to add, update or remove according to its change type. The query methods check the
 * SubFormCode key before reading lists, dictionaries or a DataTable. The loading methods fill each
 * sub-form's SubForm through SetFormService and its formRelations through
 * SysSetFormRelationService. Removing a record by serial number first deletes the relations whose
 * main column is that serial number.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using DataAccess2;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using ResourceKeys = Core2.ResourceKeys;

namespace Services
{
    internal class SetSubFormService : BasicCoreBase<SysSetSubForm, SetSubFormService, SubFormSettingsDAL>
    {
        #region "Override Method"

        /// <summary>
        /// A null or empty list returns true with nothing saved. Entities whose change type is none
        /// of create, modify or delete are skipped. Processing stops at the first failure, and
        /// entities already saved earlier in the loop stay saved.
        /// </summary>
        internal bool SaveSubForms(string UserGuid, List<SysSetSubForm> BModelList, ref StringBuilder Msg)
        {
            if (BModelList != null && BModelList.Count > 0)
            {
                foreach (SysSetSubForm entity in BModelList)
                {
                    if (entity.GetChangeType() == DataChangeType.create)
                    {
                        // A new entity with no SerialNo is given QuanoTec.Util.Com.SNO.NEW, so the
                        // non-empty SerialNo check in AddRecord does not reject it.
                        if (string.IsNullOrEmpty(entity.SerialNo))
                            entity.SerialNo = QuanoTec.Util.Com.SNO.NEW;
                        if (AddRecord(UserGuid, entity, ref Msg) == false)
                        {
                            return false;
                        }
                    }
                    else if (entity.GetChangeType() == DataChangeType.modify)
                    {
                        if (UpdateRecord(UserGuid, entity, ref Msg) == false)
                        {
                            return false;
                        }
                    }
                    else if (entity.GetChangeType() == DataChangeType.delete)
                    {
                        if (RemoveRecord(UserGuid, entity, ref Msg) == false)
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }


        /// <summary>
        /// An insert needs SerialNo, SubFormCode and SubFormSNO all non-empty, and it stamps both
        /// EditTime and CreatedTime.
        /// </summary>
        internal override bool AddRecord(string UserGuid, SysSetSubForm BModel, ref StringBuilder Msg)
        {
            
            if (!InputValidator.RequireNotNull(UserGuid, BModel, ResourceKeys.SysSetSubForm_id(), ref Msg)
                || !InputValidator.RequireNonEmpty(UserGuid, BModel.SerialNo, ResourceKeys.SysSetSubForm_SNO(), ref Msg)
                || !InputValidator.RequireNonEmpty(UserGuid, BModel.SubFormCode, ResourceKeys.SysSetSubForm_FormSNO(), ref Msg)
                || !InputValidator.RequireNonEmpty(UserGuid, BModel.SubFormSNO, ResourceKeys.SysSetSubForm_SNO(), ref Msg)
                )
            {
                return false;
            }
            BModel.EditTime = DateTime.Now;
            BModel.CreatedTime = DateTime.Now;
            return DALInstance.Add(BModel, ref Msg);
        }

        /// <summary>
        /// Only the model and its SubFormCode are checked; SerialNo is not required, because
        /// DeleteSubForm receives the whole model.
        /// </summary>
        internal bool RemoveSubForm(string UserGuid, SysSetSubForm model, ref StringBuilder Msg)
        {
            if (!InputValidator.RequireNotNull(UserGuid, model, ResourceKeys.SysSetSubForm_id(), ref Msg)
                || !InputValidator.RequireNonEmpty(UserGuid, model.SubFormCode, ResourceKeys.SysSetSubForm_FormSNO(), ref Msg))
            {
                return false;
            }
            return DALInstance.DeleteSubForm(model, ref Msg);
        }

        /// <summary>
        /// Returns false without any lookup when SubFormSNO is empty. entity.SubForm is replaced
        /// only when FetchRecord succeeds, and entity itself must not be null.
        /// </summary>
        public bool LoadSubForm(String userGuid, SysSetSubForm entity, ref StringBuilder Msg)
        {
            SysSetForm subform;
            if (!string.IsNullOrEmpty(entity.SubFormSNO) && SetFormService.Instance.FetchRecord(userGuid, entity.SubFormSNO, out subform, ref Msg))
            {
                entity.SubForm = subform;
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// BModelList must not be null, since it is walked directly. The relations are queried once
        /// per sub-form, using that sub-form's SerialNo as MainColumnSno.
        /// </summary>
        public void LoadSubFormDetails(string userGuid, List<SysSetSubForm> BModelList, ref StringBuilder Msg)
        {
            foreach(SysSetSubForm e in BModelList)
            {
                List<SysSetFormRelation> relList = null;
                SysSetFormRelationService.Instance.QueryByMainColumn(userGuid, new SysSetFormRelation() { MainColumnSno = e.SerialNo}, out relList, ref Msg);
                // formRelations takes whatever the query put in relList, so it can be null when
                // the query leaves it unset. The query's return value is not checked.
                e.formRelations = relList;

                SysSetForm subform;
                // A failed or skipped form lookup leaves e.SubForm as it was, and the loop moves
                // on to the next entity.
                if (!string.IsNullOrEmpty(e.SubFormSNO) && SetFormService.Instance.FetchRecord(userGuid, e.SubFormSNO, out subform, ref Msg))
                {
                    e.SubForm = subform;
                }
            }
        }

        /// <summary>
        /// The dictionary and list variants share the same checks. When a check fails, the out
        /// value is set to null before returning false.
        /// </summary>
        internal bool QuerySubFormsByKey(string userGuid, SysSetSubForm BModel, out Dictionary<string, SysSetSubForm> BModelList, ref StringBuilder Msg)
        {
            if (!InputValidator.RequireNotNull(userGuid, BModel, ResourceKeys.SysSetSubForm_id(), ref Msg)
                || !InputValidator.RequireNonEmpty(userGuid, BModel.SubFormCode, ResourceKeys.SysSetSubForm_FormSNO(), ref Msg))
            {
                BModelList = null;
                return false;
            }
            return DALInstance.SelectSubFormDictionary(BModel, out BModelList, ref Msg);
        }

        internal bool QuerySubForms(string userGuid, SysSetSubForm BModel, out List<SysSetSubForm> BModelList, ref StringBuilder Msg)
        {
            if (!InputValidator.RequireNotNull(userGuid, BModel, ResourceKeys.SysSetSubForm_id(), ref Msg)
                || !InputValidator.RequireNonEmpty(userGuid, BModel.SubFormCode, ResourceKeys.SysSetSubForm_FormSNO(), ref Msg))
            {
                BModelList = null;
                return false;
            }
            return DALInstance.SelectSubFormList(BModel, out BModelList, ref Msg);
        }

        /// <summary>
        /// This variant takes the form serial number as a string rather than a model, so only that
        /// string is checked.
        /// </summary>
        internal bool QuerySubFormTable(string userGuid, string formsno, out DataTable BModelList, ref StringBuilder Msg)
        {
            if (!InputValidator.RequireNonEmpty(userGuid, formsno, ResourceKeys.SysSetSubForm_FormSNO(), ref Msg))
            {
                BModelList = null;
                return false;
            }
            return DALInstance.SelectSubFormTable(formsno, out BModelList, ref Msg);
        }

        /// <summary>
        /// Unlike LoadSubFormDetails, which queries relations once per row, this method fetches the
        /// parent form's relations once and then distributes them. For example, relations with
        /// MainColumnSno A, A and B go to sub-forms A (two) and B (one).
        /// </summary>
        internal bool QuerySubFormsWithDetails(string userGuid, SysSetSubForm BModel, out List<SysSetSubForm> BModelList, ref StringBuilder Msg)
        {
            if (!InputValidator.RequireNotNull(userGuid, BModel, ResourceKeys.SysSetSubForm_id(), ref Msg)
                || !InputValidator.RequireNonEmpty(userGuid, BModel.SubFormCode, ResourceKeys.SysSetSubForm_FormSNO(), ref Msg))
            {
                BModelList = null;
                return false;
            }
            // QuerySubForms repeats the same two checks, so they run twice. A query failure
            // returns false and leaves BModelList as the query set it.
            if (QuerySubForms(userGuid, BModel, out BModelList, ref Msg))
            {
                var ModelRelation = new SysSetFormRelation()
                {
                    FormSno = BModel.SubFormCode,
                };
                List<SysSetFormRelation> relationList = null;
                // The return value is not checked; a null list counts as no relations below.
                SysSetFormRelationService.Instance.GetRelations(userGuid, ModelRelation, out relationList, ref Msg);

                foreach (SysSetSubForm e in BModelList)
                {
                    SysSetForm subform;
                    SysSetForm queryForm = new SysSetForm() { SerialNo = e.SubFormSNO };
                    // Here the form is fetched through a SysSetForm whose SerialNo is SubFormSNO,
                    // with no emptiness check first, unlike LoadSubForm.
                    if (SetFormService.Instance.FetchRecord(userGuid, queryForm, out subform, ref Msg))
                    {
                        e.SubForm = subform;
                    }

                    foreach (var r in relationList ?? new List<SysSetFormRelation>())
                    {
                        // A relation is attached to every sub-form whose SerialNo equals its
                        // MainColumnSno. The Add call relies on formRelations already being a
                        // non-null list whenever a match exists.
                        if (e.SerialNo == r.MainColumnSno)
                        {
                            e.formRelations.Add(r);
                        }
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Uses the same four required fields as AddRecord but refreshes only EditTime.
        /// </summary>
        override internal bool UpdateRecord(string userGuid, SysSetSubForm BModel, ref StringBuilder Msg)
        {
            if (!InputValidator.RequireNotNull(userGuid, BModel, ResourceKeys.SysSetSubForm_id(), ref Msg)
                || !InputValidator.RequireNonEmpty(userGuid, BModel.SerialNo, ResourceKeys.SysSetSubForm_SNO(), ref Msg)
                || !InputValidator.RequireNonEmpty(userGuid, BModel.SubFormCode, ResourceKeys.SysSetSubForm_FormSNO(), ref Msg)
                || !InputValidator.RequireNonEmpty(userGuid, BModel.SubFormSNO, ResourceKeys.SysSetSubForm_SNO(), ref Msg)
                )
            {
                return false;
            }
            BModel.EditTime = DateTime.Now;
            return DALInstance.Update(BModel, ref Msg);
        }

        /// <summary>
        /// Relations that point at this sub-form through MainColumnSno are deleted before the row
        /// itself. The result of that delete is not checked, so the base removal runs either way
        /// and its result is returned.
        /// </summary>
        internal override bool RemoveRecord(string UserGuid, string BModelSNO, ref StringBuilder Msg)
        {
            var ModelRelation = new SysSetFormRelation()
            {
                MainColumnSno = BModelSNO,
            };
            SysSetFormRelationService.Instance.DeleteByMainColumn(UserGuid, ModelRelation, ref Msg);

            return base.RemoveRecord(UserGuid, BModelSNO, ref Msg);
        }
        #endregion
    }
}
