/*
 * Service logic for column definitions (SysSetColumn) of configured tables. It uses ColumnDAL
 * through ColumnService.DALInstance and works together with SetTableService and PickListService.
 * Adding and updating a column run a fixed chain of checks: required values, identifier format,
 * AllowList rejection, name uniqueness within the table, and length/precision/scale validity. Only
 * after all pass are timestamps set and the row written. SaveColumns applies a batch of
 * create/modify/delete rows to the metadata, collects the structural differences, and then has
 * SetTableService bring the physical table in line. LoadReferences fills in a column's linked pick
 * list, table and key/text columns in memory, according to its PropType.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Data;

namespace Services
{
    using QuanoTec.Util.Com;
    using QuanoTec.Sys.Model;
    using QuanoTec.Sys.Resources;
    using QuanoTec.Sys.Service;
    using Core2;
    using DataAccess2;
    using Utilities;

    /// <summary>
    /// The AddRecord, RemoveRecord and UpdateRecord overrides replace the base versions.
    /// DALInstance is the one ColumnDAL used by every method here.
    /// </summary>
    internal class ColumnService : BasicCoreBase<SysSetColumn, ColumnService, ColumnDAL>
    {
        #region 内部函数

        #region IBasic成员

        internal override Boolean AddRecord(String mgrId, SysSetColumn entity, ref StringBuilder pErrorText)
        {
            // Checks run left to right and stop at the first failure, so at most one validation
            // message is appended per call and a null entity never has its properties read.
            // TableSNO is required so that the duplicate lookup below is scoped to one table.
            if (!InputValidator.RequireNotNull(mgrId, entity, ResourceKeys.ColumnEntityLabel(), ref pErrorText)
                || !InputValidator.RequireNonEmpty(mgrId, entity.SNO, ResourceKeys.ColumnSnoLabel(), ref pErrorText)
                || !InputValidator.RequireValue(mgrId, entity.Name, ResourceKeys.ColumnNameLabel(), ref pErrorText)
                || !InputValidator.ValidateIdentifier(mgrId, entity.Name, ResourceKeys.ColumnNameLabel(), ref pErrorText)
                || !InputValidator.RequireNonEmpty(mgrId, entity.TableSNO, ResourceKeys.TableSnoLabel(), ref pErrorText))
            {
                return false;
            }
            // A name for which AllowList.ShouldSkip returns true is refused with the reserved-word
            // message, formatted with the column name.
            if (AllowList.ShouldSkip(entity.Name, false))
            {
                string format = Lang.GetString(mgrId, ResourceKeys.ReservedWordMessage());
                pErrorText.AppendLine(string.Format(format, entity.Name));
                return false;
            }
            //取得同级中是否有相同代码者
            SysSetColumn temp = null;
            // A true result from SelectByNameAndTable means a column with this name already exists
            // in the same table, so the add is refused.
            if (ColumnService.DALInstance.SelectByNameAndTable(entity, out temp, ref pErrorText))
            {
                string format = Lang.GetString(mgrId, ResourceKeys.DuplicateColumnMessage());
                pErrorText.AppendLine(string.Format(format, entity.Name));
                return false;
            }
            // DataTypeMapper.IsValidLength judges Length, Precision and Scale against DataType; a
            // combination it rejects stops the add before anything is written.
            if (!DataTypeMapper.IsValidLength(entity.DataType, entity.Length, entity.Precision, entity.Scale))
            {
                string format = Lang.GetString(mgrId, ResourceKeys.InvalidLengthMessage());
                pErrorText.AppendLine(string.Format(format, entity.Name));
                return false;
            }
            // Both timestamps are set here, overriding whatever the caller put on the entity.
            entity.EditTime = DateTime.Now;
            entity.CreatedTime = DateTime.Now;
			return ColumnService.DALInstance.Add(entity, ref pErrorText);
		}

        internal override Boolean RemoveRecord(String mgrId, SysSetColumn entity, ref StringBuilder pErrorText)
		{
            if (!InputValidator.RequireNotNull(mgrId, entity, ResourceKeys.ColumnEntityLabel(), ref pErrorText)
                || !InputValidator.RequireNonEmpty(mgrId, entity.SNO, ResourceKeys.ColumnSnoLabel(), ref pErrorText))
            {
                return false;
            }
			SysSetColumn xEntity = null;
			// The stored row is reloaded by SNO so that the IsSystem test below uses the persisted
			// flag, not whatever the caller put on entity.
			if(!ColumnService.DALInstance.SelectBySNO(entity, out xEntity, ref pErrorText))
			{
				pErrorText.AppendLine(ResourceKeys.ColumnNotFoundMessage());
				return false;
			}
            // A system column cannot be removed through this path; the message is appended and
            // nothing is deleted.
            if (xEntity.IsSystem)
            {
                pErrorText.AppendLine(ResourceKeys.SystemColumnDeleteMessage());
                return false;
            }
            // The reloaded xEntity, not the caller's object, is what DeleteCore receives.
            return ColumnService.DALInstance.DeleteCore(xEntity, ref pErrorText);
		}

        #endregion

        #region 附加功能
        /// <summary>
        /// 删除数据库表指定的栏位
        /// </summary>
        /// <param name="mgrId">会话编号</param>
        /// <param name="entity">栏位SysSetColumn实体类的实例</param>
        /// <param name="pErrorText">输出：错误文本信息</param>
        /// <returns>true 成功，false 失败</returns>
        internal Boolean Remove(String mgrId, SysSetColumn entity, ref StringBuilder pErrorText)
        {
            // Only the entity and its TableSNO are required here; SNO is not checked, unlike in
            // RemoveRecord.
            if (!InputValidator.RequireNotNull(mgrId, entity, ResourceKeys.ColumnEntityLabel(), ref pErrorText) || !InputValidator.RequireNonEmpty(mgrId, entity.TableSNO, ResourceKeys.TableSnoLabel(), ref pErrorText))
            {
                return false;
            }
            return ColumnService.DALInstance.Delete8(entity, ref pErrorText);
        }

        /// <summary>
        /// 取得数据库表栏位资料
        /// </summary>
        /// <param name="mgrId">会话编号</param>
        /// <param name="entity">数据库表栏位实体类的实例</param>
        /// <param name="pRow">输出：栏位SysSetColumn实体类的实例</param>
        /// <param name="pErrorText">输出：错误文本信息</param>
        /// <returns>true || false</returns>
        internal Boolean FetchRecord(String mgrId, SysSetColumn entity, out SysSetColumn pRow, ref StringBuilder pErrorText)
        {
            if (!InputValidator.RequireNotNull(mgrId, entity, ResourceKeys.ColumnEntityLabel(), ref pErrorText) || !InputValidator.RequireValue(mgrId, entity.Name, ResourceKeys.ColumnNameLabel(), ref pErrorText) || !InputValidator.RequireNonEmpty(mgrId, entity.TableSNO, ResourceKeys.TableSnoLabel(), ref pErrorText))
            {
                pRow = null;
                return false;
            }
            // Finds one column by Name within TableSNO. This is the same DAL call that AddRecord
            // and UpdateRecord use for their duplicate check.
            return ColumnService.DALInstance.SelectByNameAndTable(entity, out pRow, ref pErrorText);
        }

        /// <summary>
        /// 取得数据库表的栏位信息集
        /// </summary>
        /// <param name="mgrId">会话编号</param>
        /// <param name="tableSNO">数据库表编号</param>
        /// <param name="pTable">输出：数据表信息</param>
        /// <param name="pErrorText">输出：错误文本信息</param>
        /// <returns>true || false</returns>
        internal Boolean FetchRecord(String mgrId, String tableSNO, out DataTable pTable, ref StringBuilder pErrorText)
        {
            if (!InputValidator.RequireNonEmpty(mgrId, tableSNO, ResourceKeys.TableSnoLabel(), ref pErrorText))
            {
                pTable = null;
                return false;
            }
            return ColumnService.DALInstance.SelectTableByTableNo(tableSNO, out pTable, ref pErrorText);
        }

        /// <summary>
        /// 取得数据库表的栏位信息集
        /// </summary>
        /// <param name="mgrId">会话编号</param>
        /// <param name="tableSNO">数据库表编号</param>
        /// <param name="pMap">输出：栏位SysSetColumn实体类的MAP</param>
        /// <param name="pErrorText">输出：错误文本信息</param>
        /// <returns>true || false</returns>
        internal Boolean FetchRecord(String mgrId, String tableSNO, out Dictionary<String, SysSetColumn> pMap, ref StringBuilder pErrorText)
        {
            // pMap starts as an empty dictionary, so a failed check leaves the caller with an
            // empty map rather than null. On success, the DAL's out assignment replaces it.
            pMap = new Dictionary<String, SysSetColumn>();
            if (!InputValidator.RequireNonEmpty(mgrId, tableSNO, ResourceKeys.TableSnoLabel(), ref pErrorText))
            {
                return false;
            }
            return ColumnService.DALInstance.SelectToDictionaryByTable(tableSNO, out pMap, ref pErrorText);
        }

        /// <summary>
        /// 取得指定数据库表的栏位信息集
        /// </summary>
        /// <param name="mgrId">会话编号</param>
        /// <param name="entity">栏位SysSetColumn实体类的实例</param>
        /// <param name="pList">输出：栏位SysSetColumn的List</param>
        /// <param name="pErrorText">输出：错误文本信息</param>
        /// <returns>true || false</returns>
        internal Boolean FetchRecord(String mgrId, SysSetColumn entity, out List<SysSetColumn> pList, ref StringBuilder pErrorText)
        {
            // As with the map overload, the list starts empty, so a failed check returns false
            // with an empty list rather than null.
            pList = new List<SysSetColumn>();
            if (!InputValidator.RequireNotNull(mgrId, entity, ResourceKeys.ColumnEntityLabel(), ref pErrorText) || !InputValidator.RequireNonEmpty(mgrId, entity.TableSNO, ResourceKeys.TableSnoLabel(), ref pErrorText))
            {
                return false;
            }
            return ColumnService.DALInstance.SelectByTable(entity, out pList, ref pErrorText);
        }

        /// <summary>
        /// 修改数据库表的栏位实现
        /// </summary>
        /// <param name="mgrId">会话编号</param>
        /// <param name="tableSNO">数据库表编号</param>
        /// <param name="SysSetColumns">数据库表栏位SysSetColumn参数的List</param>
        /// <param name="pErrorText">输出：错误文本信息</param>
        /// <returns>true 成功，false 失败</returns>
        internal Boolean SaveColumns(String mgrId, String tableSNO, List<SysSetColumn> SysSetColumns, ref StringBuilder pErrorText)
        {
            // A null or empty list counts as nothing to do: the method returns true without
            // loading the table or touching the database.
            if (SysSetColumns != null && SysSetColumns.Count > 0)
            {
                SysSetTable xsmain = null;
                // The table is loaded first because its ColumnList supplies the stored version of
                // each modified column, and the same object is handed to the physical sync at the
                // end.
                if (!SetTableService.Instance.FetchRecord(mgrId, new SysSetTable { SNO = tableSNO }, out xsmain, ref pErrorText))
                {
                    pErrorText.Append(ResourceKeys.TableNotFoundMessage());
                    return false;
                }
                // originalColumns and newColumns are filled in pairs at the same index, holding
                // the old and new shape of one column. colList holds the columns being deleted.
                // All three lists feed the physical sync after the loop.
                List<SysSetColumn> originalColumns = new List<SysSetColumn>();
                List<SysSetColumn> newColumns = new List<SysSetColumn>();

                List<SysSetColumn> colList = new List<SysSetColumn>();

                foreach (SysSetColumn col in SysSetColumns)
                {
                    // colChange is the same object as col, so the EditTime stamp lands on the row
                    // that is written below.
                    SysSetColumn colChange = col;
                    colChange.EditTime = DateTime.Now;
                    if (col.GetDataChangeType() == DataChangeType.create)
                    {
                        // A create row with no SNO gets SNO.NEW before it is inserted.
                        if (String.IsNullOrEmpty(col.SNO))
                        {
                            col.SNO = SNO.NEW;
                        }
                        // Any failed write returns false at once. Rows written in earlier
                        // iterations stay written, and the physical sync below does not run.
                        if (ColumnService.DALInstance.Add(col, ref pErrorText))
                        {
                            continue;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else if (col.GetDataChangeType() == DataChangeType.modify)
                    {
                        // The stored copy of the column is found in the table's ColumnList by SNO,
                        // so it can be compared with the incoming one.
                        SysSetColumn originalColumn = SysSetColumn.FindColumnBySNO(xsmain.ColumnList, colChange.SNO);
                        // A change is queued for the physical table only when HasStructuralChange
                        // reports a difference and neither side is a Collection column. Any other
                        // modification updates the metadata row only.
                        if (originalColumn.PropType != EntityPropType.Collection && colChange.PropType != EntityPropType.Collection && SysSetColumn.HasStructuralChange(originalColumn, colChange))
                        {
                            originalColumns.Add(originalColumn);
                            newColumns.Add(colChange);
                        }
                        if (ColumnService.DALInstance.Update(col, ref pErrorText))
                        {
                            continue;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else if (col.GetDataChangeType() == DataChangeType.delete)
                    {
                        // Collection columns are removed from the metadata but kept out of
                        // colList, so no physical drop is requested for them.
                        if (col.PropType != EntityPropType.Collection)
                        {
                            colList.Add(col);
                        }
                        if (!ColumnService.DALInstance.DeleteCore(col, ref pErrorText))
                        {
                            return false;
                        }
                    }
                }

                // This runs only after every row has been written. The metadata changes are
                // therefore already saved when the sync is attempted, and a sync failure leaves
                // them in place.
                if (!SetTableService.Instance.SyncPhysicalTableWithColumns(mgrId, xsmain, true, true, originalColumns, newColumns, colList, ref pErrorText))
                {
                    pErrorText.Append(ResourceKeys.TableUpdateFailedMessage() + pErrorText.ToString());
                    return false;
                }
            }
            return true;
        }

        #endregion

        internal override Boolean UpdateRecord(String mgrId, SysSetColumn entity, ref StringBuilder pErrorText)
        {
            if (!InputValidator.RequireNotNull(mgrId, entity, ResourceKeys.ColumnEntityLabel(), ref pErrorText)
                || !InputValidator.RequireNonEmpty(mgrId, entity.SNO, ResourceKeys.ColumnSnoLabel(), ref pErrorText)
                || !InputValidator.RequireValue(mgrId, entity.Name, ResourceKeys.ColumnNewNameLabel(), ref pErrorText)
                || !InputValidator.ValidateIdentifier(mgrId, entity.Name, ResourceKeys.ColumnNameLabel(), ref pErrorText)
                || !InputValidator.RequireNonEmpty(mgrId, entity.TableSNO, ResourceKeys.TableSnoLabel(), ref pErrorText))
            {
                return false;
            }
            // Here the IsSystem flag is read from the caller's entity, not reloaded from storage
            // as in RemoveRecord.
            if (entity.IsSystem)
            {
                pErrorText.AppendLine(ResourceKeys.SystemColumnEditMessage());
                return false;
            }
            if (AllowList.ShouldSkip(entity.Name, false))
            {
                string format = Lang.GetString(mgrId, ResourceKeys.ReservedWordMessage());
                pErrorText.AppendLine(string.Format(format, entity.Name));
                return false;
            }
            //取得同级中是否有相同代码者
            SysSetColumn temp = null;
            // A name match counts as a duplicate only when it belongs to a different column.
            // Renaming column A to a name held by column B is refused, while saving A under its
            // own name finds A itself and passes. The && ensures temp.SNO is read only after a
            // match was found.
            if (ColumnService.DALInstance.SelectByNameAndTable(entity, out temp, ref pErrorText) && !entity.SNO.Equals(temp.SNO))
            {
                string format = Lang.GetString(mgrId, ResourceKeys.DuplicateColumnMessage());
                pErrorText.AppendLine(string.Format(format, entity.Name));
                return false;
            }
            if (!DataTypeMapper.IsValidLength(entity.DataType, entity.Length, entity.Precision, entity.Scale))
            {
                string format = Lang.GetString(mgrId, ResourceKeys.InvalidLengthMessage());
                pErrorText.AppendLine(string.Format(format, entity.Name));
                return false;
            }
            // Only EditTime is stamped; CreatedTime is not touched by this method.
            entity.EditTime = DateTime.Now;
			return ColumnService.DALInstance.Update(entity, ref pErrorText);
		}
        #endregion

        #region 公开方法

        /// <summary>
        /// Fills in column properties in memory and returns nothing. A failed fetch silently leaves
        /// the related properties unset, apart from whatever the callee writes to pErrorText.
        /// entity supplies the owning table's columns for the value-data lists.
        /// </summary>
        internal void LoadReferences(String mgrId, SysSetColumn column, SysSetTable entity, ref StringBuilder pErrorText)
        {
            SysSetTable xsmain = null;
            // Any PropType outside the two case groups leaves column unchanged.
            switch (column.PropType)
            {
                case EntityPropType.NameValues:
                case EntityPropType.RefNameValues:
                case EntityPropType.ValueText:
                    {
                        // For these three types RefSno identifies a pick list; for Reference,
                        // Inherit and VirtualObject it identifies a table.
                        SysPickList list = new SysPickList { SNO = column.RefSno };
                        SysPickList xlist;
                        if (PickListService.Instance.FetchRecord(mgrId, list, out xlist, ref pErrorText))
                        {
                            column.PickList = xlist;
                            // Only a Table-type pick list has a source table to resolve. For any
                            // other pick list type, work stops once column.PickList is set.
                            if (xlist.PickListType == PickListType.Table)
                            {
                                if (SetTableService.Instance.FetchRecord(mgrId, new SysSetTable { SNO = xlist.SourceTable }, out xsmain, ref pErrorText))
                                {
                                    column.Table = xsmain;
                                    // For the CusHash and CusEntityHash dynamic types, the key,
                                    // text, code and label columns are new SysSetColumn objects
                                    // carrying only a Name. Each name is built from the pick
                                    // list's stored field names through
                                    // CaseConverter.UpperFirstLetter, not looked up in the table.
                                    if (xlist.GetDynamicType() == PickListDynamicType.CusHash || xlist.GetDynamicType() == PickListDynamicType.CusEntityHash)
                                    {
                                        column.KeyColumn = new SysSetColumn { Name = CaseConverter.UpperFirstLetter(xlist.GetFilterValue()) };
                                        column.TextColumn = new SysSetColumn { Name = CaseConverter.UpperFirstLetter(xlist.GetSortField()) };
                                        // ExtTextColumnType one sets only the code column; two
                                        // sets both the code and the label column.
                                        if (xlist.GetExtTextColumnType() == PickListExtTextColumnType.one || xlist.GetExtTextColumnType() == PickListExtTextColumnType.two)
                                        {
                                            column.CodeColumn = new SysSetColumn { Name = CaseConverter.UpperFirstLetter(xlist.GetExtEndText()) };
                                        }
                                        if (xlist.GetExtTextColumnType() == PickListExtTextColumnType.two)
                                        {
                                            column.LabelColumn = new SysSetColumn { Name = CaseConverter.UpperFirstLetter(xlist.GetExtSuffix()) };
                                        }
                                    }
                                    else
                                    {
                                        // Otherwise, the pick list's Caption, TargetTable,
                                        // ExtStartText and ExtPrefix values are used as column
                                        // SNOs and looked up in the source table's ColumnList.
                                        // FindColumnBySNO decides what an unmatched SNO yields.
                                        column.KeyColumn = SysSetColumn.FindColumnBySNO(xsmain.ColumnList, xlist.Caption);
                                        column.TextColumn = SysSetColumn.FindColumnBySNO(xsmain.ColumnList, xlist.TargetTable);
                                        if (xlist.GetExtTextColumnType() == PickListExtTextColumnType.one || xlist.GetExtTextColumnType() == PickListExtTextColumnType.two)
                                        {
                                            column.CodeColumn = SysSetColumn.FindColumnBySNO(xsmain.ColumnList, xlist.GetExtStartText());
                                        }
                                        if (xlist.GetExtTextColumnType() == PickListExtTextColumnType.two)
                                        {
                                            column.LabelColumn = SysSetColumn.FindColumnBySNO(xsmain.ColumnList, xlist.GetExtPrefix());
                                        }
                                        // Only a PickListSetValue column gets a value mapping,
                                        // built from the owning table's columns and the source
                                        // table's columns.
                                        if (column.CustomType == ColumnCustomType.PickListSetValue)
                                        {
                                            column.PickListSetValueDataList = column.BuildValueDataList(entity.ColumnList, xsmain.ColumnList);
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    }
                case EntityPropType.Reference:
                case EntityPropType.Inherit:
                case EntityPropType.VirtualObject:
                    {
                        if (SetTableService.Instance.FetchRecord(mgrId, new SysSetTable { SNO = column.RefSno }, out xsmain, ref pErrorText))
                        {
                            column.Table = xsmain;
                            // For Inherit and VirtualObject, the loaded table is passed to
                            // SetTableService.InsertColumns. Only Reference sets a key column from
                            // GroupKey and builds SetValueDataList.
                            if (column.PropType == EntityPropType.Inherit || column.PropType == EntityPropType.VirtualObject)
                            {
                                SetTableService.Instance.InsertColumns(mgrId, xsmain, ref pErrorText);
                            }
                            else
                            {
                                column.KeyColumn = SysSetColumn.FindColumnBySNO(xsmain.ColumnList, column.GroupKey);
                                column.SetValueDataList = column.BuildValueDataList(entity.ColumnList, xsmain.ColumnList);
                            }
                        }
                        break;
                    }
            }
        }

        #endregion
    }
}
