/*
 * Maps the column-settings table to SysSetColumn models on top of BasicDALBase. CurrentCreateModel
 * reads a row field by field, CurrentInsertPara binds the same fields as named parameters, and
 * CurrentColumns lists them. Eight calculation values are read only when the row's table has the
 * FiledHideDefaultButtonsIndex column, so result sets without those columns can still be mapped.
 * The other methods delete or select the entries of one table by TableSNO, or look up a single
 * entry by name and table. Each binds parameters on the provider a Base helper returns, then runs
 * the SQL text that helper produced.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using QuanoTec.Framework.ADO;
using QuanoTec.Sys.DAL;
using QuanoTec.Framework.ETL;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Util.Com;


namespace DataAccess2
{

    /// <summary>
    /// SysSetColumn的DAL类。
    /// </summary> 
    internal class ColumnDAL : BasicDALBase<SysSetColumn>
    {
        /// <summary>
        /// 生成Model。
        /// </summary>
        protected override SysSetColumn CurrentCreateModel(DataRow dr)
        {
            // Alias, TableSNO and IsSystem are set in the initializer; the rest are assigned
            // afterwards. Column names do not match property names: FieldName fills Alias,
            // FieldAlias fills ValueSource and FieldJSType fills ColumnDbName. CurrentInsertPara
            // must keep exactly these pairings.
            SysSetColumn m = new SysSetColumn()
            {
                Alias = DataConvert.ToString(dr[BasicDALSql_SysSetColumn.FieldName]),

                TableSNO = DataConvert.ToString(dr[BasicDALSql_SysSetColumn.FieldTableSNO]),
                IsSystem = DataConvert.ToBoolean(dr[BasicDALSql_SysSetColumn.FieldIsSystem])
            };
            // Integer codes are cast to DbCommonDataType, EntityPropType and ColumnCustomType.
            // MinValue and MaxValue are read as 64-bit values through ToInt64.
            m.DataType = (DbCommonDataType)DataConvert.ToInt32(dr[BasicDALSql_SysSetColumn.FieldDataType]);
            m.Length = DataConvert.ToInt32(dr[BasicDALSql_SysSetColumn.FieldL]);
            m.Precision = DataConvert.ToInt32(dr[BasicDALSql_SysSetColumn.FieldP]);
            m.Scale = DataConvert.ToInt32(dr[BasicDALSql_SysSetColumn.FieldS]);
            m.Remark = DataConvert.ToString(dr[BasicDALSql_SysSetColumn.FieldRemark]);
            m.PropType = (EntityPropType)DataConvert.ToInt32(dr[BasicDALSql_SysSetColumn.FieldPropType]);
            m.ColumnDbName = DataConvert.ToString(dr[BasicDALSql_SysSetColumn.FieldJSType]);
            m.RefSno = DataConvert.ToString(dr[BasicDALSql_SysSetColumn.FieldDotName]);
            m.GroupKey = DataConvert.ToString(dr[BasicDALSql_SysSetColumn.FieldDotDotName]);
            m.Category = DataConvert.ToString(dr[BasicDALSql_SysSetColumn.FieldChoice]);
            m.ParentSno1 = DataConvert.ToString(dr[BasicDALSql_SysSetColumn.FieldX]);
            m.ChildSno1 = DataConvert.ToString(dr[BasicDALSql_SysSetColumn.FieldY]);
            m.ValueSource = DataConvert.ToString(dr[BasicDALSql_SysSetColumn.FieldAlias]);
            m.SupportNullCode = DataConvert.ToInt32(dr[BasicDALSql_SysSetColumn.FieldCanNull]);
            m.DefaultValue = DataConvert.ToString(dr[BasicDALSql_SysSetColumn.FieldDefaults]);
            m.KeyType = DataConvert.ToInt32(dr[BasicDALSql_SysSetColumn.FieldKeyType]);
            m.CustomType = (ColumnCustomType)DataConvert.ToInt32(dr[BasicDALSql_SysSetColumn.FieldCustomType]);
            m.MinValue = DataConvert.ToInt64(dr[BasicDALSql_SysSetColumn.FieldCustomMin]);
            m.MaxValue = DataConvert.ToInt64(dr[BasicDALSql_SysSetColumn.FieldCustomMax]);
            // The four FilterList columns go through setter methods instead of properties.
            // FieldFilterList feeds SetDisplayOrder, FieldFilterListName feeds SetPickListKey,
            // FieldFilterListValue feeds SetPickListValue and FieldFilterListCode feeds
            // SetPickListText.
            m.SetDisplayOrder(DataConvert.ToInt32(dr[BasicDALSql_SysSetColumn.FieldFilterList]));
            m.SetPickListKey(DataConvert.ToString(dr[BasicDALSql_SysSetColumn.FieldFilterListName]));
            m.SetPickListValue(DataConvert.ToString(dr[BasicDALSql_SysSetColumn.FieldFilterListValue]));
            m.SetPickListText(DataConvert.ToString(dr[BasicDALSql_SysSetColumn.FieldFilterListCode]));
            // The parent and child pairs numbered 2 to 5 are spread, in that order, over the
            // PropType2, Property, Property2 to Property4 and Column_0 to Column_2 columns.
            m.ParentSno2 = DataConvert.ToString(dr[BasicDALSql_SysSetColumn.FieldPropType2]);
            m.ChildSno2 = DataConvert.ToString(dr[BasicDALSql_SysSetColumn.FieldProperty]);
            m.ParentSno3 = DataConvert.ToString(dr[BasicDALSql_SysSetColumn.FieldProperty2]);
            m.ChildSno3 = DataConvert.ToString(dr[BasicDALSql_SysSetColumn.FieldProperty3]);
            m.ParentSno4 = DataConvert.ToString(dr[BasicDALSql_SysSetColumn.FieldProperty4]);
            m.ChildSno4 = DataConvert.ToString(dr[BasicDALSql_SysSetColumn.FieldColumn_0]);
            m.ParentSno5 = DataConvert.ToString(dr[BasicDALSql_SysSetColumn.FieldColumn_1]);
            m.ChildSno5 = DataConvert.ToString(dr[BasicDALSql_SysSetColumn.FieldColumn_2]);

            // Only the presence of FiledHideDefaultButtonsIndex is checked, yet all eight Filed
            // columns are read inside, so any result set that has that column must also have the
            // other seven. FiledQryIndex through FiledEditableIndex feed SetCalcType1 to 4, and
            // the remaining four feed SetCalcOperator1 to 4. When the column is absent, these
            // values are left as SysSetColumn initialises them.
            if (dr.Table.Columns.Contains(BasicDALSql_SysSetColumn.FiledHideDefaultButtonsIndex)) {
                m.SetCalcType1(DataConvert.ToInt(dr[BasicDALSql_SysSetColumn.FiledQryIndex]));
                m.SetCalcType2(DataConvert.ToInt(dr[BasicDALSql_SysSetColumn.FiledQryIndexIndex]));
                m.SetCalcType3(DataConvert.ToInt(dr[BasicDALSql_SysSetColumn.FiledQryCodeIndex]));
                m.SetCalcType4(DataConvert.ToInt(dr[BasicDALSql_SysSetColumn.FiledEditableIndex]));
                m.SetCalcOperator1(DataConvert.ToInt(dr[BasicDALSql_SysSetColumn.FiledReadOnlyIndex]));
                m.SetCalcOperator2(DataConvert.ToInt(dr[BasicDALSql_SysSetColumn.FiledQryCodeTypeIndex]));
                m.SetCalcOperator3(DataConvert.ToInt(dr[BasicDALSql_SysSetColumn.FiledIndexValueConfigIndex]));
                m.SetCalcOperator4(DataConvert.ToInt(dr[BasicDALSql_SysSetColumn.FiledHideDefaultButtonsIndex]));
            }
            return m;
        }

        /// <summary>
        /// 生成新增参数。
        /// </summary>
        protected override void CurrentInsertPara(IProvider db, SysSetColumn obj)
        {
            // Every field that CurrentCreateModel reads is bound here under the same column
            // constant. IsSystem is bound as an integer through DataConvert.ToInt32, and DataType
            // and CustomType are bound as their int values.
            db.AddParameter(BasicDALSql_SysSetColumn.FieldName, obj.Alias);
            db.AddParameter(BasicDALSql_SysSetColumn.FieldTableSNO, obj.TableSNO);
            db.AddParameter(BasicDALSql_SysSetColumn.FieldDataType, (int)obj.DataType);
            db.AddParameter(BasicDALSql_SysSetColumn.FieldIsSystem, DataConvert.ToInt32(obj.IsSystem));
            db.AddParameter(BasicDALSql_SysSetColumn.FieldL, obj.Length);
            db.AddParameter(BasicDALSql_SysSetColumn.FieldP, obj.Precision);
            db.AddParameter(BasicDALSql_SysSetColumn.FieldS, obj.Scale);
            db.AddParameter(BasicDALSql_SysSetColumn.FieldRemark, obj.Remark);
            db.AddParameter(BasicDALSql_SysSetColumn.FieldAlias, obj.ValueSource);
            db.AddParameter(BasicDALSql_SysSetColumn.FieldCanNull, obj.SupportNullCode);
            db.AddParameter(BasicDALSql_SysSetColumn.FieldDefaults, obj.DefaultValue);
            db.AddParameter(BasicDALSql_SysSetColumn.FieldKeyType, obj.KeyType);
            db.AddParameter(BasicDALSql_SysSetColumn.FieldCustomType, (int)obj.CustomType);
            db.AddParameter(BasicDALSql_SysSetColumn.FieldCustomMin, obj.MinValue);
            db.AddParameter(BasicDALSql_SysSetColumn.FieldCustomMax, obj.MaxValue);
            db.AddParameter(BasicDALSql_SysSetColumn.FieldPropType, obj.PropType);
            db.AddParameter(BasicDALSql_SysSetColumn.FieldJSType, obj.ColumnDbName);
            db.AddParameter(BasicDALSql_SysSetColumn.FieldDotName, obj.RefSno);
            db.AddParameter(BasicDALSql_SysSetColumn.FieldDotDotName, obj.GroupKey);
            db.AddParameter(BasicDALSql_SysSetColumn.FieldChoice, obj.Category);
            db.AddParameter(BasicDALSql_SysSetColumn.FieldX, obj.ParentSno1);
            db.AddParameter(BasicDALSql_SysSetColumn.FieldY, obj.ChildSno1);
            // The display order and pick-list values come from getter methods that mirror the
            // setters used in CurrentCreateModel.
            db.AddParameter(BasicDALSql_SysSetColumn.FieldFilterList, obj.GetDisplayOrder());
            db.AddParameter(BasicDALSql_SysSetColumn.FieldFilterListName, obj.GetPickListKey());
            db.AddParameter(BasicDALSql_SysSetColumn.FieldFilterListValue, obj.GetPickListValue());
            db.AddParameter(BasicDALSql_SysSetColumn.FieldFilterListCode, obj.GetPickListText());
            db.AddParameter(BasicDALSql_SysSetColumn.FieldPropType2, obj.ParentSno2);
            db.AddParameter(BasicDALSql_SysSetColumn.FieldProperty, obj.ChildSno2);
            db.AddParameter(BasicDALSql_SysSetColumn.FieldProperty2, obj.ParentSno3);
            db.AddParameter(BasicDALSql_SysSetColumn.FieldProperty3, obj.ChildSno3);
            db.AddParameter(BasicDALSql_SysSetColumn.FieldProperty4, obj.ParentSno4);

            db.AddParameter(BasicDALSql_SysSetColumn.FieldColumn_0, obj.ChildSno4);
            db.AddParameter(BasicDALSql_SysSetColumn.FieldColumn_1, obj.ParentSno5);
            db.AddParameter(BasicDALSql_SysSetColumn.FieldColumn_2, obj.ChildSno5);

            // The eight calculation values are always bound here. In CurrentCreateModel they are
            // read only when their column exists in the row's table.
            db.AddParameter(BasicDALSql_SysSetColumn.FiledQryIndex, obj.GetCalcType1());
            db.AddParameter(BasicDALSql_SysSetColumn.FiledQryIndexIndex, obj.GetCalcType2());
            db.AddParameter(BasicDALSql_SysSetColumn.FiledQryCodeIndex, obj.GetCalcType3());
            db.AddParameter(BasicDALSql_SysSetColumn.FiledEditableIndex, obj.GetCalcType4());
            db.AddParameter(BasicDALSql_SysSetColumn.FiledReadOnlyIndex, obj.GetCalcOperator1());
            db.AddParameter(BasicDALSql_SysSetColumn.FiledQryCodeTypeIndex, obj.GetCalcOperator2());
            db.AddParameter(BasicDALSql_SysSetColumn.FiledIndexValueConfigIndex, obj.GetCalcOperator3());
            db.AddParameter(BasicDALSql_SysSetColumn.FiledHideDefaultButtonsIndex, obj.GetCalcOperator4());
        }

        /// <summary>
        /// 删除Table对应的键值信息。
        /// </summary>
        /// <param name="p_SetOTTable">Table设置</param>
        /// <param name="err">操作错误消息。</param>
        /// <returns>操作是否成功。</returns>
        internal bool Delete8(SysSetColumn p_SetOTTable, ref StringBuilder err)
        {
            StringBuilder l_sql;
            // BaseDelete builds the statement from the DeleteByTableSNO condition and returns its
            // provider. The TableSNO parameter is then bound from p_SetOTTable, and the method
            // returns false when no row was deleted.
            IProvider l_db = this.BaseDelete(p_SetOTTable, BasicDALSql_SysSetColumn.DeleteByTableSNO, out l_sql, ref err);

            l_db.AddParameter(BasicDALSql_SysSetColumn.FieldTableSNO, p_SetOTTable.TableSNO);

            try
            {
                return l_db.ExecNonQuery(l_sql.ToString()) > 0;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        internal bool DeleteForDatabase(SysSetDatabase database, SysSetColumn p_SetOTTable, ref StringBuilder err)
        {
            StringBuilder l_sql;
            // Passes a SysSetDatabase into the BaseDelete overload. The condition, the TableSNO
            // parameter and the true-only-if-rows-deleted result are the same as in Delete8.
            IProvider l_db = this.BaseDelete(database, p_SetOTTable, BasicDALSql_SysSetColumn.DeleteByTableSNO, out l_sql, ref err);

            l_db.AddParameter(BasicDALSql_SysSetColumn.FieldTableSNO, p_SetOTTable.TableSNO);

            try
            {
                return  l_db.ExecNonQuery(l_sql.ToString()) > 0;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 根据字段名称，获得字段设置。
        /// </summary>
        /// <param name="p_filter">查询条件.</param>
        /// <param name="p_result">字段设置.</param>
        /// <param name="err">操作错误消息。</param>
        /// <returns>操作是否成功。</returns>
        internal bool SelectByNameAndTable(SysSetColumn p_filter, out SysSetColumn p_result, ref StringBuilder err)
        {
            StringBuilder l_sql;
            // Both the name and the TableSNO are bound. The name uses the
            // BasicDALSql_SysSetBusinessType.FieldName constant, which must be the parameter name
            // SelectModelByName expects.
            IProvider db = this.BaseSelect(this.CurrentSelectColumns, BasicDALSql_SysSetColumn.SelectModelByName, string.Empty, out l_sql, ref err);
            db.AddParameter(BasicDALSql_SysSetBusinessType.FieldName, p_filter.Name);
            db.AddParameter(BasicDALSql_SysSetColumn.FieldTableSNO, p_filter.TableSNO);

            try
            {
                // Only the first row is used, because the loop returns on its first pass. With two
                // matches, the first in result order wins; with none, p_result is set to null and
                // the method returns false.
                foreach (DataRow dr in db.ExecDataSet(l_sql.ToString()).Tables[0].Rows)
                {
                    p_result = this.CreateModel(dr);
                    return true;
                }
                p_result = null;
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #region 获得数据表
        /// <summary>
        /// 按照TableSNO获得数据表。
        /// </summary>
        /// <param name="p_tableSNO">TableSNO.</param>
        /// <param name="p_Result">结果集</param>
        /// <param name="err">错误</param>
        /// <returns>操作正确则返回True</returns>
        internal bool SelectTableByTableNo(string p_tableSNO, out DataTable p_Result, ref StringBuilder err)
        {
            // Delegates to the base SelectDataTableByXSNO with FieldTableSNO as the key column,
            // and returns the raw DataTable instead of models.
            return base.SelectDataTableByXSNO(BasicDALSql_SysSetColumn.FieldTableSNO, p_tableSNO, out p_Result, ref err);
        }
        #endregion

        #region 获得列表
        /// <summary>
        /// 根据tableSNO得到数据列表。
        /// </summary>
        /// <param name="tableSNO">TableSNO.</param>
        /// <param name="p_Result">查询结果。Key为编号。</param>
        /// <param name="err">错误消息。</param>
        /// <returns>操作是否成功。</returns>
        internal bool SelectToDictionaryByTable(string tableSNO, out Dictionary<string, SysSetColumn> p_Result, ref StringBuilder err)
        {
            // The dictionary is keyed by each model's SerialNo. When two rows share a SerialNo,
            // the first in BASE_ORDER_BY order is kept and later ones are skipped, so no
            // duplicate-key exception is thrown.
            p_Result = new Dictionary<string, SysSetColumn>();
            StringBuilder l_sql;
            // The DeleteByTableSNO fragment serves here as the select condition with the TableSNO
            // parameter. This is the same condition Delete8 uses, so both work on the same set of
            // rows.
            IProvider db = this.BaseSelect(this.CurrentSelectColumns, BasicDALSql_SysSetColumn.DeleteByTableSNO, this.BASE_ORDER_BY, out l_sql, ref err);

            db.AddParameter(BasicDALSql_SysSetColumn.FieldTableSNO, tableSNO);
            try
            {
                foreach (DataRow dr in db.ExecDataSet(l_sql.ToString()).Tables[0].Rows)
                {
                    SysSetColumn l_CurrModel = this.CreateModel(dr);
                    if (!p_Result.ContainsKey(l_CurrModel.SerialNo))
                    {
                        p_Result.Add(l_CurrModel.SerialNo, l_CurrModel);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 根据tableSNO得到数据列表。
        /// </summary>
        /// <param name="p_SetOTTable">Table设置.</param>
        /// <param name="p_Result">查询结果。</param>
        /// <param name="err">错误消息。</param>
        /// <returns>操作是否成功。</returns>
        internal bool SelectByTable(SysSetColumn p_SetOTTable, out List<SysSetColumn> p_Result, ref StringBuilder err)
        {
            p_Result = new List<SysSetColumn>();
            StringBuilder l_sql;
            // Uses the same query as SelectToDictionaryByTable, but keeps every row, including any
            // with a repeated SerialNo, in BASE_ORDER_BY order.
            IProvider db = this.BaseSelect(this.CurrentSelectColumns, BasicDALSql_SysSetColumn.DeleteByTableSNO, this.BASE_ORDER_BY, out l_sql, ref err);

            db.AddParameter(BasicDALSql_SysSetColumn.FieldTableSNO, p_SetOTTable.TableSNO);
            try
            {
                foreach (DataRow dr in db.ExecDataSet(l_sql.ToString()).Tables[0].Rows)
                {
                    SysSetColumn l_CurrModel = this.CreateModel(dr);
                    p_Result.Add(l_CurrModel);
                }
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        /// <summary>
        /// 字段列表。
        /// </summary>
        protected override string[] CurrentColumns
        {
            get
            {
                // Lists 42 columns, the last eight being the Filed calculation columns. Keep this
                // list, CurrentCreateModel and CurrentInsertPara in step when adding a column.
                return new string[] { BasicDALSql_SysSetColumn.FieldName, BasicDALSql_SysSetColumn.FieldTableSNO
                    , BasicDALSql_SysSetColumn.FieldIsSystem, BasicDALSql_SysSetColumn.FieldDataType
                    , BasicDALSql_SysSetColumn.FieldL, BasicDALSql_SysSetColumn.FieldP, BasicDALSql_SysSetColumn.FieldS
                    , BasicDALSql_SysSetColumn.FieldRemark, BasicDALSql_SysSetColumn.FieldAlias, BasicDALSql_SysSetColumn.FieldCanNull
                    , BasicDALSql_SysSetColumn.FieldDefaults, BasicDALSql_SysSetColumn.FieldKeyType, BasicDALSql_SysSetColumn.FieldCustomType
                    , BasicDALSql_SysSetColumn.FieldCustomMin, BasicDALSql_SysSetColumn.FieldCustomMax, BasicDALSql_SysSetColumn.FieldPropType
                    , BasicDALSql_SysSetColumn.FieldJSType, BasicDALSql_SysSetColumn.FieldDotName, BasicDALSql_SysSetColumn.FieldDotDotName
                    , BasicDALSql_SysSetColumn.FieldChoice, BasicDALSql_SysSetColumn.FieldX, BasicDALSql_SysSetColumn.FieldFilterList
                    , BasicDALSql_SysSetColumn.FieldFilterListName, BasicDALSql_SysSetColumn.FieldPropType2, BasicDALSql_SysSetColumn.FieldProperty
                    , BasicDALSql_SysSetColumn.FieldProperty2, BasicDALSql_SysSetColumn.FieldProperty3, BasicDALSql_SysSetColumn.FieldProperty4
                    , BasicDALSql_SysSetColumn.FieldColumn_0, BasicDALSql_SysSetColumn.FieldColumn_1, BasicDALSql_SysSetColumn.FieldColumn_2
                    , BasicDALSql_SysSetColumn.FieldFilterListValue, BasicDALSql_SysSetColumn.FieldFilterListCode, BasicDALSql_SysSetColumn.FieldY,
                    BasicDALSql_SysSetColumn.FiledQryIndex, BasicDALSql_SysSetColumn.FiledQryIndexIndex,BasicDALSql_SysSetColumn.FiledQryCodeIndex,BasicDALSql_SysSetColumn.FiledEditableIndex
                    ,BasicDALSql_SysSetColumn.FiledReadOnlyIndex,BasicDALSql_SysSetColumn.FiledQryCodeTypeIndex,BasicDALSql_SysSetColumn.FiledIndexValueConfigIndex
                    ,BasicDALSql_SysSetColumn.FiledHideDefaultButtonsIndex};
            }
        }

        /// <summary>
        /// 表名。
        /// </summary>
        protected override string TableName { get { return BasicDALSql_SysSetColumn.TableName; } }
    }
}
