/*
 * Manages relation records that link a form (FormSno) to another form whose key is ExtraKey,
 * together with column keys, and validates input before each inherited DALInstance call. SaveAll
 * applies a batch by each item's change type, routing it to AddRecord, UpdateRecord or the
 * inherited RemoveRecord and stopping at the first failure. Query methods return relations either
 * as selected (QueryIndexed, QueryTable) or enriched by AttachFormAndColumns, which looks up the
 * linked form through SetFormService and two columns through ColumnService. ReassignForm loads the
 * linked form and, when its key differs from a given parent key, queries the relations of that
 * linked form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Core2;
using DataAccess2;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using QuanoTec.Util.Com;

namespace Services
{
    internal class SysSetFormRelationService
        : BasicCoreBase<SysSetFormRelation, SysSetFormRelationService, FormRelationDal>
    {
        /// <summary>
        /// Items are handled in list order, and each one reaches the DAL at once. When a later item
        /// fails, earlier ones stay saved, because nothing in this method undoes them. A null or
        /// empty list, and items whose change type is none of create, modify or delete, count as
        /// success.
        /// </summary>
        internal bool SaveAll(string connString, List<SysSetFormRelation> entityList, ref StringBuilder errorInfo)
        {
            if (entityList != null && entityList.Count > 0)
            {
                foreach (SysSetFormRelation item in entityList)
                {
                    if (item.GetChangeType() == DataChangeType.create)
                    {
                        // A create item without a SerialNo gets SNO.NEW, so that AddRecord's
                        // SerialNo check passes.
                        if (string.IsNullOrEmpty(item.SerialNo))
                        {
                            item.SerialNo = SNO.NEW;
                        }
                        if (AddRecord(connString, item, ref errorInfo))
                        {
                            continue;
                        }
                        return false;
                    }
                    else if (item.GetChangeType() == DataChangeType.modify)
                    {
                        if (UpdateRecord(connString, item, ref errorInfo))
                        {
                            continue;
                        }
                        return false;
                    }
                    else if (item.GetChangeType() == DataChangeType.delete && !RemoveRecord(connString, item, ref errorInfo))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 新增
        /// </summary>
        internal override bool AddRecord(string connString, SysSetFormRelation entity, ref StringBuilder errorInfo)
        {
            #region 基本约束验证
            // ExtraKey is required alongside FormSno because it is the key LoadForm and
            // AttachForms use to find the linked form. A missing ExtraKey is reported with the
            // same RelationSerialNoLabel as a missing SerialNo.
            if (!InputValidator.RequireNotNull(connString, entity, ResourceKeys.RelationArgumentLabel(), ref errorInfo) ||
                !InputValidator.RequireNonEmpty(connString, entity.SerialNo, ResourceKeys.RelationSerialNoLabel(), ref errorInfo) ||
                !InputValidator.RequireNonEmpty(connString, entity.FormSno, ResourceKeys.KeyLabel(), ref errorInfo) ||
                !InputValidator.RequireNonEmpty(connString, entity.ExtraKey, ResourceKeys.RelationSerialNoLabel(), ref errorInfo))
            {
                return false;
            }
            #endregion

            #region 业务规则验证
            // Two separate local DateTime.Now reads, so CreatedTime and EditTime can differ by a
            // few ticks; caller values are overwritten.
            entity.EditTime = DateTime.Now;
            entity.CreatedTime = DateTime.Now;

            return DALInstance.Add(entity, ref errorInfo);
            #endregion
        }

        /// <summary>
        /// Requires only FormSno before calling DeleteRelation with the whole entity.
        /// </summary>
        internal bool Delete(string connString, SysSetFormRelation entity, ref StringBuilder errorInfo)
        {
            if (!InputValidator.RequireNotNull(connString, entity, ResourceKeys.RelationArgumentLabel(), ref errorInfo) ||
                !InputValidator.RequireNonEmpty(connString, entity.FormSno, ResourceKeys.KeyLabel(), ref errorInfo))
            {
                return false;
            }

            return DALInstance.DeleteRelation(entity, ref errorInfo);
        }

        /// <summary>
        /// Requires MainColumnSno instead of FormSno and calls DeleteRelationByTarget, the
        /// counterpart of QueryByMainColumn's select.
        /// </summary>
        internal bool DeleteByMainColumn(string connString, SysSetFormRelation entity, ref StringBuilder errorInfo)
        {
            if (!InputValidator.RequireNotNull(connString, entity, ResourceKeys.RelationArgumentLabel(), ref errorInfo) ||
                !InputValidator.RequireNonEmpty(connString, entity.MainColumnSno, ResourceKeys.KeyLabel(), ref errorInfo))
            {
                return false;
            }

            return DALInstance.DeleteRelationByTarget(entity, ref errorInfo);
        }

        /// <summary>
        /// Looks up the form whose key is ExtraKey through SetFormService's string-key FetchRecord.
        /// Returns false and leaves Form unchanged when no form is found, and ReassignForm stops on
        /// that false.
        /// </summary>
        internal bool LoadForm(string connString, SysSetFormRelation entity, ref StringBuilder errorInfo)
        {
            SysSetForm form;
            var formService = BasicInstance<SetFormService>.Instance;
            if (formService.FetchRecord(connString, entity.ExtraKey, out form, ref errorInfo))
            {
                entity.Form = form;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Unlike AttachFormAndColumns, this removes entries whose form lookup fails, so every
        /// remaining entry has Form set. The backward loop keeps RemoveAt from shifting unvisited
        /// entries. For example, with four entries where index 1 fails, indexes 3 and 2 are already
        /// done, and only index 0 is left after the removal. The list must not be null.
        /// </summary>
        internal void AttachForms(string connString, List<SysSetFormRelation> entityList, ref StringBuilder errorInfo)
        {
            for (int i = entityList.Count - 1; i >= 0; i--)
            {
                SysSetFormRelation key = entityList[i];
                SysSetForm form;
                var formService = BasicInstance<SetFormService>.Instance;
                if (formService.FetchRecord(connString, key.ExtraKey, out form, ref errorInfo))
                {
                    entityList[i].Form = form;
                }
                else
                {
                    entityList.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Returns the dictionary straight from SelectRelationDictionary, with no form or column
        /// attached.
        /// </summary>
        internal bool QueryIndexed(string connString, SysSetFormRelation entity, out Dictionary<string, SysSetFormRelation> entityList, ref StringBuilder errorInfo)
        {
            if (!InputValidator.RequireNotNull(connString, entity, ResourceKeys.RelationArgumentLabel(), ref errorInfo) ||
                !InputValidator.RequireNonEmpty(connString, entity.FormSno, ResourceKeys.KeyLabel(), ref errorInfo))
            {
                entityList = null;
                return false;
            }

            return DALInstance.SelectRelationDictionary(entity, out entityList, ref errorInfo);
        }

        /// <summary>
        /// Enrichment runs only after a successful select. Failed form or column lookups leave
        /// those properties unset but still return true.
        /// </summary>
        internal bool GetRelations(string connString, SysSetFormRelation entity, out List<SysSetFormRelation> entityList, ref StringBuilder errorInfo)
        {
            if (!InputValidator.RequireNotNull(connString, entity, ResourceKeys.RelationArgumentLabel(), ref errorInfo) ||
                !InputValidator.RequireNonEmpty(connString, entity.FormSno, ResourceKeys.KeyLabel(), ref errorInfo))
            {
                entityList = null;
                return false;
            }

            if (DALInstance.SelectRelations(entity, out entityList, ref errorInfo))
            {
                AttachFormAndColumns(connString, entityList, ref errorInfo);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Selects by MainColumnSno through SelectRelationsByTarget instead of by FormSno, then
        /// applies the same enrichment as GetRelations.
        /// </summary>
        internal bool QueryByMainColumn(string connString, SysSetFormRelation entity, out List<SysSetFormRelation> entityList, ref StringBuilder errorInfo)
        {
            if (!InputValidator.RequireNotNull(connString, entity, ResourceKeys.RelationArgumentLabel(), ref errorInfo) ||
                !InputValidator.RequireNonEmpty(connString, entity.MainColumnSno, ResourceKeys.KeyLabel(), ref errorInfo))
            {
                entityList = null;
                return false;
            }

            if (DALInstance.SelectRelationsByTarget(entity, out entityList, ref errorInfo))
            {
                AttachFormAndColumns(connString, entityList, ref errorInfo);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Uses the entity-based FetchRecord overloads: a temporary SysSetForm or SysSetColumn
        /// carrying only SerialNo serves as the lookup key. No entry is ever removed; each of the
        /// three lookups that fails just leaves its property unset.
        /// </summary>
        internal void AttachFormAndColumns(string connString, List<SysSetFormRelation> entityList, ref StringBuilder errorInfo)
        {
            foreach (var item in entityList)
            {
                SysSetForm form;
                SetFormService formService = BasicInstance<SetFormService>.Instance;
                SysSetForm tempForm1 = new SysSetForm() { SerialNo = item.ExtraKey };
                if (formService.FetchRecord(connString, tempForm1, out form, ref errorInfo))
                {
                    item.Form = form;
                }

                SysSetColumn mainCol;
                BasicCoreBase<SysSetColumn, ColumnService, ColumnDAL> columnService = BasicInstance<ColumnService>.Instance;
                // MainCol is looked up by SubColumnSno, and SubCol below by JoinKey. The same
                // columnService serves both lookups.
                SysSetColumn tempColumn = new SysSetColumn() { SerialNo = item.SubColumnSno };
                if (columnService.FetchRecord(connString, tempColumn, out mainCol, ref errorInfo))
                {
                    item.MainCol = mainCol;
                }

                SysSetColumn subCol;
                SysSetColumn tempColumn1 = new SysSetColumn() { SerialNo = item.JoinKey };
                if (columnService.FetchRecord(connString, tempColumn1, out subCol, ref errorInfo))
                {
                    item.SubCol = subCol;
                }
            }
        }

        /// <summary>
        /// areaDatabase is the only input. It must be non-empty, and the rows come back as an
        /// untyped DataTable from SelectRelationTable.
        /// </summary>
        internal bool QueryTable(string connString, string areaDatabase, out DataTable tblList, ref StringBuilder errorInfo)
        {
            if (!InputValidator.RequireNonEmpty(connString, areaDatabase, ResourceKeys.KeyLabel(), ref errorInfo))
            {
                tblList = null;
                return false;
            }

            return DALInstance.SelectRelationTable(areaDatabase, out tblList, ref errorInfo);
        }

        /// <summary>
        /// Runs the same checks that GetRelations runs again, so the outcome equals calling
        /// GetRelations directly.
        /// </summary>
        internal bool GetRelationsByForm(string connString, SysSetFormRelation entity, out List<SysSetFormRelation> entityList, ref StringBuilder errorInfo)
        {
            if (!InputValidator.RequireNotNull(connString, entity, ResourceKeys.RelationArgumentLabel(), ref errorInfo) ||
                !InputValidator.RequireNonEmpty(connString, entity.FormSno, ResourceKeys.KeyLabel(), ref errorInfo))
            {
                entityList = null;
                return false;
            }

            return GetRelations(connString, entity, out entityList, ref errorInfo);
        }

        /// <summary>
        /// Fails with no further work when the linked form cannot be loaded; otherwise the result
        /// is that of CheckFathor.
        /// </summary>
        internal bool ReassignForm(string connString, SysSetFormRelation entity, string fatherSno, ref StringBuilder errorInfo)
        {
            if (!LoadForm(connString, entity, ref errorInfo))
            {
                return false;
            }

            return CheckFathor(connString, entity, fatherSno, ref errorInfo);
        }

        /// <summary>
        /// When ExtraKey equals fatherSno, nothing is queried and the result is true. Otherwise it
        /// loads the relations whose FormSno is this entity's ExtraKey, then AttachForms trims them
        /// to those whose own linked form exists. The return value depends only on whether that
        /// GetRelations call succeeded.
        /// </summary>
        private bool CheckFathor(string connString, SysSetFormRelation entity, string fatherSno, ref StringBuilder errorInfo)
        {
            if (entity.ExtraKey != fatherSno)
            {
                List<SysSetFormRelation> entityList;
                SysSetFormRelation checkSelfEntity = new SysSetFormRelation
                {
                    FormSno = entity.ExtraKey
                };
                if (!BasicInstance<SysSetFormRelationService>.Instance.GetRelations(connString, checkSelfEntity, out entityList, ref errorInfo))
                {
                    return false;
                }
                else
                {
                    AttachForms(connString, entityList, ref errorInfo);
                }
            }
            return true;
        }

        internal override bool UpdateRecord(string connString, SysSetFormRelation entity, ref StringBuilder errorInfo)
        {
            #region 基本约束验证
            // Same checks as AddRecord, so an update also needs SerialNo, FormSno and ExtraKey
            // present.
            if (!InputValidator.RequireNotNull(connString, entity, ResourceKeys.RelationArgumentLabel(), ref errorInfo) ||
                !InputValidator.RequireNonEmpty(connString, entity.SerialNo, ResourceKeys.RelationSerialNoLabel(), ref errorInfo) ||
                !InputValidator.RequireNonEmpty(connString, entity.FormSno, ResourceKeys.KeyLabel(), ref errorInfo) ||
                !InputValidator.RequireNonEmpty(connString, entity.ExtraKey, ResourceKeys.RelationSerialNoLabel(), ref errorInfo))
            {
                return false;
            }
            #endregion

            #region 业务规则验证
            // Only EditTime is stamped; CreatedTime keeps whatever value the entity carries into
            // the update.
            entity.EditTime = DateTime.Now;

            return DALInstance.Update(entity, ref errorInfo);
            #endregion
        }
    }
}
