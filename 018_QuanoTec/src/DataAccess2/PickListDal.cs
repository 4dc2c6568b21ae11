/*
 * Maps pick-list definition rows to SysPickList models and back, and loads pick-list tables whose
 * SQL varies with the database type. Rows are read into a model with many setters. Some columns
 * are optional, and the shared remark fields are added by PackageRemarkModelBase. Inserts bind the
 * same fields back, with booleans and enums turned into integers. The Load methods skip the base
 * select helpers. Each one creates its own provider for AppEnvironment.PRIMARY_DB and returns the
 * first result table. LoadWithOptionalFilter builds its query from fragments, picking the quoting
 * and null-handling pieces by database type.
 */
using System.Data;
using System.Text;
using DALBase = QuanoTec.Sys.DAL.BasicDALBase<QuanoTec.Sys.Model.SysPickList>;
using DataConvert = QuanoTec.Util.Com.DataConvert;
using IProvider = QuanoTec.Framework.ADO.IProvider;
using QuanoTec.Framework.ETL;
using QuanoTec.Sys.DAL;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;

namespace DataAccess2
{
    /// <summary>
    ///     数据访问类
    /// </summary>
    internal class PickListDal : DALBase
    {
        #region 必要实现方法

        /// <summary>
        ///     创建模型实例
        /// </summary>
        /// <param name="dr">记录行数据</param>
        protected override SysPickList CurrentCreateModel(DataRow dr)
        {
            // Several properties take columns whose names differ from their own. For example,
            // PrimaryCategory reads F_STOP_TIME and TargetTable reads F_STOP_BY. Keep these pairs
            // matched with CurrentInsertPara.
            var objModel = new SysPickList
            {
                PickListType = (PickListType)DataConvert.ToInt32(dr[B_SYS_PICK_LIST.F_PICK_LIST_TYPE]),
                IsReadOnly = DataConvert.ToBoolean(dr[B_SYS_PICK_LIST.F_IS_LEAF]),
                SecondaryCategory = DataConvert.ToString(dr[B_SYS_PICK_LIST.F_PC_CODE]),
                SourceTable = DataConvert.ToString(dr[B_SYS_PICK_LIST.F_NAME]),
                GroupKey = DataConvert.ToString(dr[B_SYS_PICK_LIST.F_PARENT_ID]),
                IsCategoryEnabled = DataConvert.ToBoolean(dr[B_SYS_PICK_LIST.F_IS_ENABLED]),
                Caption = DataConvert.ToString(dr[B_SYS_PICK_LIST.F_STOP_REASON]),
                TargetTable = DataConvert.ToString(dr[B_SYS_PICK_LIST.F_STOP_BY]),
                PrimaryCategory = DataConvert.ToString(dr[B_SYS_PICK_LIST.F_STOP_TIME])
            };
            // The rank is parsed as an integer here and written back through GetRank, while the
            // order number in the constant table is kept as a string.
            objModel.SetRank(DataConvert.ToInt32(dr[B_SYS_PICK_LIST.F_ORDER_NUMBER]));
            objModel.Alias = DataConvert.ToString(dr[B_SYS_PICK_LIST.F_ALIAS]);
            objModel.SetCode(DataConvert.ToString(dr[B_SYS_PICK_LIST.F_CODE1]));
            objModel.SetDescription(DataConvert.ToString(dr[B_SYS_PICK_LIST.F_CODE2]));
            objModel.SetFormula(DataConvert.ToString(dr[B_SYS_PICK_LIST.F_CODE3]));
            objModel.Remark = DataConvert.ToString(dr[B_SYS_PICK_LIST.F_REMARK]);
            // Integer columns are cast straight to enums. A value with no named member still gives
            // a valid enum value, so nothing fails here.
            objModel.SetDynamicType((PickListDynamicType)DataConvert.ToInt(dr[B_SYS_PICK_LIST.F_LIST_ITEM_TYPE]));
            objModel.SetDynamicOrder(DataConvert.ToInt(dr[B_SYS_PICK_LIST.F_SRC_VALUE_FIELD_LENGTH]));
            objModel.SetFilterField(DataConvert.ToString(dr[B_SYS_PICK_LIST.F_SRC_VALUE_FIELD_NAME]));
            objModel.SetFilterValue(DataConvert.ToString(dr[B_SYS_PICK_LIST.F_SRC_TEXT_FIELD_LENGTH]));
            objModel.SetSortField(DataConvert.ToString(dr[B_SYS_PICK_LIST.F_SRC_TEXT_FIELD_NAME]));
            objModel.SetGroupField(DataConvert.ToString(dr[B_SYS_PICK_LIST.F_SRC_TABLE_NAME]));
            objModel.SetValueField(DataConvert.ToString(dr[B_SYS_PICK_LIST.F_SRC_WHERE_SQL]));
            objModel.SetTextField(DataConvert.ToString(dr[B_SYS_PICK_LIST.F_SRC_ORDER_BY_SQL]));
            objModel.SetParentField(DataConvert.ToString(dr[B_SYS_PICK_LIST.F_SRC_SQL]));
            objModel.SetKeyField(DataConvert.ToString(dr[B_SYS_PICK_LIST.F_KEY_FIELD]));
            objModel.SetExtraField(DataConvert.ToString(dr[B_SYS_PICK_LIST.F_EXTRA_FIELD]));
            objModel.SetTableName(DataConvert.ToString(dr[B_SYS_PICK_LIST.F_TABLE_NAME]));
            objModel.SetWhereClause(DataConvert.ToString(dr[B_SYS_PICK_LIST.F_WHERE_CLAUSE]));
            objModel.SetPrimaryDataType((DbCommonDataType)DataConvert.ToInt(dr[B_SYS_PICK_LIST.F_DATA_TYPE]));
            objModel.SetRemark(DataConvert.ToString(dr[B_SYS_PICK_LIST.F_DEFAULT_VALUE]));
            objModel.SetPyTableName(DataConvert.ToString(dr[B_SYS_PICK_LIST.F_PY_TABLE_NAME]));
            objModel.SetViewType((PickListViewType)DataConvert.ToInt(dr[B_SYS_PICK_LIST.F_VIEW_TYPE]));
            objModel.SetExtTextColumnType(
                (PickListExtTextColumnType)DataConvert.ToInt(dr[B_SYS_PICK_LIST.F_TEXT_COLUMN_TYPE_VALUE]));
            objModel.SetExtStartText(DataConvert.ToString(dr[B_SYS_PICK_LIST.F_ETC_FIELD_TITLE]));
            objModel.SetExtEndText(DataConvert.ToString(dr[B_SYS_PICK_LIST.F_ETC_FIELD_WIDTH]));
            objModel.SetExtPrefix(DataConvert.ToString(dr[B_SYS_PICK_LIST.F_ETC_TEXT_ALIGN]));
            objModel.SetExtSuffix(DataConvert.ToString(dr[B_SYS_PICK_LIST.F_ETC_FONT_DECREATION]));
            objModel.SetExtSplitType(
                (PickListExtTextColumnSplitType)DataConvert.ToInt(dr[B_SYS_PICK_LIST.F_TEXT_SPLIT_TYPE_VALUE]));
            objModel.SetCustomText(DataConvert.ToString(dr[B_SYS_PICK_LIST.F_SRC_OPERATE_TYPE]));
            objModel.SetDisplayWidth(DataConvert.ToInt(dr[B_SYS_PICK_LIST.F_DSP_ORDER]));
            objModel.SetExtraInfo(DataConvert.ToString(dr[B_SYS_PICK_LIST.F_AREA_CODE]));
            // F_ORIGIN_TABLE_NAME is read only if the result set has it; if not, the aux text is
            // an empty string.
            objModel.SetAuxText(DataConvert.ToString(dr.Table.Columns.Contains(B_SYS_PICK_LIST.F_ORIGIN_TABLE_NAME)
                ? dr[B_SYS_PICK_LIST.F_ORIGIN_TABLE_NAME]
                : ""));
            objModel.SetSecondaryDataType(
                (DbCommonDataType)DataConvert.ToInt(dr[B_SYS_PICK_LIST.F_TAG_VALUE]));
            // F_TAG_VALUE_LENGTH is optional as well. If it is missing, the flags become 0.
            objModel.SetFlags(
                DataConvert.ToInt(dr.Table.Columns.Contains(B_SYS_PICK_LIST.F_TAG_VALUE_LENGTH)
                    ? dr[B_SYS_PICK_LIST.F_TAG_VALUE_LENGTH]
                    : 0));
            objModel.SetPyKeyName(DataConvert.ToString(dr[B_SYS_PICK_LIST.F_PARENT_CHILD_SQL]));
            // The model goes through PackageRemarkModelBase.FillFromRow, which can set the shared
            // remark fields from the same row. Its return value is what the base class receives.
            return PackageRemarkModelBase.FillFromRow(objModel, dr);
        }

        /// <summary>
        ///     插入参数列表
        /// </summary>
        /// <param name="__objModel">待插入的模型实例</param>
        protected override void CurrentInsertPara(IProvider db, SysPickList __objModel)
        {
            // The shared remark parameters are added first, then this type's own columns, which
            // matches CurrentColumns passing its list through AppendColumns.
            PackageRemarkModelBase.AddParameters(db, __objModel);
            db.AddParameter(B_SYS_PICK_LIST.F_PICK_LIST_TYPE, (int)__objModel.PickListType);
            // The boolean properties are bound as integers through DataConvert.ToInt32 and read
            // back with DataConvert.ToBoolean.
            db.AddParameter(B_SYS_PICK_LIST.F_IS_LEAF, DataConvert.ToInt32(__objModel.IsReadOnly));
            db.AddParameter(B_SYS_PICK_LIST.F_PC_CODE, __objModel.SecondaryCategory);
            db.AddParameter(B_SYS_PICK_LIST.F_NAME, __objModel.SourceTable);
            db.AddParameter(B_SYS_PICK_LIST.F_PARENT_ID, __objModel.GroupKey);
            db.AddParameter(B_SYS_PICK_LIST.F_IS_ENABLED, DataConvert.ToInt32(__objModel.IsCategoryEnabled));
            db.AddParameter(B_SYS_PICK_LIST.F_STOP_REASON, __objModel.Caption);
            db.AddParameter(B_SYS_PICK_LIST.F_STOP_BY, __objModel.TargetTable);
            db.AddParameter(B_SYS_PICK_LIST.F_STOP_TIME, __objModel.PrimaryCategory);
            db.AddParameter(B_SYS_PICK_LIST.F_REMARK, __objModel.Remark);
            db.AddParameter(B_SYS_PICK_LIST.F_ALIAS, __objModel.Alias);
            db.AddParameter(B_SYS_PICK_LIST.F_ORDER_NUMBER, __objModel.GetRank());
            db.AddParameter(B_SYS_PICK_LIST.F_CODE1, __objModel.GetCode());
            db.AddParameter(B_SYS_PICK_LIST.F_CODE2, __objModel.GetDescription());
            db.AddParameter(B_SYS_PICK_LIST.F_CODE3, __objModel.GetFormula());
            // Enums are bound by their integer value, the same form CurrentCreateModel casts back
            // from.
            db.AddParameter(B_SYS_PICK_LIST.F_LIST_ITEM_TYPE, (int)__objModel.GetDynamicType());
            db.AddParameter(B_SYS_PICK_LIST.F_SRC_VALUE_FIELD_LENGTH, __objModel.GetDynamicOrder());
            db.AddParameter(B_SYS_PICK_LIST.F_SRC_VALUE_FIELD_NAME, __objModel.GetFilterField());
            db.AddParameter(B_SYS_PICK_LIST.F_SRC_TEXT_FIELD_LENGTH, __objModel.GetFilterValue());
            db.AddParameter(B_SYS_PICK_LIST.F_SRC_TEXT_FIELD_NAME, __objModel.GetSortField());
            db.AddParameter(B_SYS_PICK_LIST.F_SRC_TABLE_NAME, __objModel.GetGroupField());
            db.AddParameter(B_SYS_PICK_LIST.F_SRC_WHERE_SQL, __objModel.GetValueField());
            db.AddParameter(B_SYS_PICK_LIST.F_SRC_ORDER_BY_SQL, __objModel.GetTextField());
            db.AddParameter(B_SYS_PICK_LIST.F_SRC_SQL, __objModel.GetParentField());
            db.AddParameter(B_SYS_PICK_LIST.F_KEY_FIELD, __objModel.GetKeyField());
            db.AddParameter(B_SYS_PICK_LIST.F_EXTRA_FIELD, __objModel.GetExtraField());
            db.AddParameter(B_SYS_PICK_LIST.F_TABLE_NAME, __objModel.GetTableName());
            db.AddParameter(B_SYS_PICK_LIST.F_WHERE_CLAUSE, __objModel.GetWhereClause());
            db.AddParameter(B_SYS_PICK_LIST.F_DATA_TYPE, (int)__objModel.GetPrimaryDataType());
            db.AddParameter(B_SYS_PICK_LIST.F_DEFAULT_VALUE, __objModel.GetRemark());
            // The aux text is always bound, even though reading treats F_ORIGIN_TABLE_NAME as
            // optional. So the insert needs that column in the table.
            db.AddParameter(B_SYS_PICK_LIST.F_ORIGIN_TABLE_NAME, __objModel.GetAuxText());
            db.AddParameter(B_SYS_PICK_LIST.F_PY_TABLE_NAME, __objModel.GetPyTableName());
            db.AddParameter(B_SYS_PICK_LIST.F_VIEW_TYPE, (int)__objModel.GetViewType());
            db.AddParameter(B_SYS_PICK_LIST.F_TEXT_COLUMN_TYPE_VALUE, (int)__objModel.GetExtTextColumnType());
            db.AddParameter(B_SYS_PICK_LIST.F_ETC_FIELD_TITLE, __objModel.GetExtStartText());
            db.AddParameter(B_SYS_PICK_LIST.F_ETC_FIELD_WIDTH, __objModel.GetExtEndText());
            db.AddParameter(B_SYS_PICK_LIST.F_ETC_TEXT_ALIGN, __objModel.GetExtPrefix());
            db.AddParameter(B_SYS_PICK_LIST.F_ETC_FONT_DECREATION, __objModel.GetExtSuffix());
            db.AddParameter(B_SYS_PICK_LIST.F_TEXT_SPLIT_TYPE_VALUE, (int)__objModel.GetExtSplitType());
            db.AddParameter(B_SYS_PICK_LIST.F_PARENT_CHILD_SQL, __objModel.GetPyKeyName());
            db.AddParameter(B_SYS_PICK_LIST.F_SRC_OPERATE_TYPE, __objModel.GetCustomText());
            db.AddParameter(B_SYS_PICK_LIST.F_DSP_ORDER, __objModel.GetDisplayWidth());
            db.AddParameter(B_SYS_PICK_LIST.F_AREA_CODE, __objModel.GetExtraInfo());
            db.AddParameter(B_SYS_PICK_LIST.F_TAG_VALUE, (int)__objModel.GetSecondaryDataType());
            // The flags are written to F_TAG_VALUE_LENGTH, the other column that reading treats as
            // optional and defaults to 0.
            db.AddParameter(B_SYS_PICK_LIST.F_TAG_VALUE_LENGTH, __objModel.GetFlags());
        }

        /// <summary>
        ///     加载需要操作的字段列表
        /// </summary>
        protected override string[] CurrentColumns => PackageRemarkModelBase.AppendColumns(new[]
        {
            B_SYS_PICK_LIST.F_PICK_LIST_TYPE,
            B_SYS_PICK_LIST.F_IS_LEAF,
            B_SYS_PICK_LIST.F_PC_CODE,
            B_SYS_PICK_LIST.F_STOP_TIME,
            B_SYS_PICK_LIST.F_NAME,
            B_SYS_PICK_LIST.F_PARENT_ID,
            B_SYS_PICK_LIST.F_IS_ENABLED,
            B_SYS_PICK_LIST.F_STOP_REASON,
            B_SYS_PICK_LIST.F_STOP_BY,
            B_SYS_PICK_LIST.F_ORDER_NUMBER,
            B_SYS_PICK_LIST.F_CODE1,
            B_SYS_PICK_LIST.F_CODE2,
            B_SYS_PICK_LIST.F_CODE3,
            B_SYS_PICK_LIST.F_ALIAS,
            B_SYS_PICK_LIST.F_REMARK,
            B_SYS_PICK_LIST.F_LIST_ITEM_TYPE,
            B_SYS_PICK_LIST.F_SRC_VALUE_FIELD_LENGTH,
            B_SYS_PICK_LIST.F_SRC_VALUE_FIELD_NAME,
            B_SYS_PICK_LIST.F_SRC_TEXT_FIELD_LENGTH,
            B_SYS_PICK_LIST.F_SRC_TEXT_FIELD_NAME,
            B_SYS_PICK_LIST.F_SRC_TABLE_NAME,
            B_SYS_PICK_LIST.F_SRC_WHERE_SQL,
            B_SYS_PICK_LIST.F_SRC_ORDER_BY_SQL,
            B_SYS_PICK_LIST.F_SRC_SQL,
            B_SYS_PICK_LIST.F_KEY_FIELD,
            B_SYS_PICK_LIST.F_EXTRA_FIELD,
            B_SYS_PICK_LIST.F_TABLE_NAME,
            B_SYS_PICK_LIST.F_WHERE_CLAUSE,
            B_SYS_PICK_LIST.F_DATA_TYPE,
            B_SYS_PICK_LIST.F_DEFAULT_VALUE,
            B_SYS_PICK_LIST.F_PY_TABLE_NAME,
            B_SYS_PICK_LIST.F_ORIGIN_TABLE_NAME,
            B_SYS_PICK_LIST.F_VIEW_TYPE,
            B_SYS_PICK_LIST.F_TEXT_COLUMN_TYPE_VALUE,
            B_SYS_PICK_LIST.F_ETC_FIELD_TITLE,
            B_SYS_PICK_LIST.F_ETC_FIELD_WIDTH,
            B_SYS_PICK_LIST.F_ETC_TEXT_ALIGN,
            B_SYS_PICK_LIST.F_ETC_FONT_DECREATION,
            B_SYS_PICK_LIST.F_TEXT_SPLIT_TYPE_VALUE,
            B_SYS_PICK_LIST.F_SRC_OPERATE_TYPE,
            B_SYS_PICK_LIST.F_DSP_ORDER,
            B_SYS_PICK_LIST.F_AREA_CODE,
            B_SYS_PICK_LIST.F_TAG_VALUE,
            B_SYS_PICK_LIST.F_TAG_VALUE_LENGTH,
            B_SYS_PICK_LIST.F_PARENT_CHILD_SQL
        });

        /// <summary>
        ///     表名称
        /// </summary>
        protected override string TableName => B_SYS_PICK_LIST.F__table_name;

        #endregion

        #region 自定义方法

        /// <summary>
        ///     查找所有静态参数列表
        /// </summary>
        /// <returns>静态参数列表</returns>
        internal DataTable LoadAll()
        {
            // Each call makes a new provider for the primary database, runs one fixed statement,
            // and returns the first table.
            return ProviderFactory.CreateProvider(AppEnvironment.PRIMARY_DB)
                .ExecDataSet(B_SYS_PICK_LIST.SQL_DALGetAllSysPickList).Tables[0];
        }

        /// <summary>
        ///     查找所有的下拉选项的静态参数
        /// </summary>
        /// <returns>静态参数列表</returns>
        internal DataTable LoadAllForDatabase()
        {
            var db = ProviderFactory.CreateProvider(AppEnvironment.PRIMARY_DB);
            var sql = B_SYS_PICK_LIST.SQL_DALGetAllSysPickListForTagValueIsDropDownListSeries;
            // Only SQL Server runs the statement unchanged. Every other database type has one
            // token swapped for its alternative.
            if (AppEnvironment.PRIMARY_DB.DbType != DatabaseType.SqlServer)
            {
                // String.Replace changes every occurrence of TAG_VALUE_MAX_FOR_DB, not only the
                // first.
                sql = sql.Replace(B_SYS_PICK_LIST.TAG_VALUE_MAX_FOR_DB, B_SYS_PICK_LIST.TAG_VALUE_MAX_FOR_DB2);
            }

            return db.ExecDataSet(
                sql).Tables[0];
        }

        /// <summary>
        ///     查找所有的下拉选项的静态参数
        /// </summary>
        /// <returns>静态参数列表</returns>
        internal DataTable LoadSummary()
        {
            // This is the same pattern as LoadAll, with a different fixed statement and no change
            // for the database type.
            return ProviderFactory.CreateProvider(AppEnvironment.PRIMARY_DB)
                .ExecDataSet(B_SYS_PICK_LIST.SQL_DALGetAllSysPickListForAreaCode).Tables[0];
        }

        internal DataTable LoadUnfiltered()
        {
            // Passing true skips the tag filter whatever the second argument is.
            return LoadWithOptionalFilter(true, "");
        }

        internal DataTable LoadFiltered(string strTag)
        {
            // If strTag is null or empty, this returns the same rows as LoadUnfiltered.
            return LoadWithOptionalFilter(false, strTag);
        }

        internal DataTable LoadWithOptionalFilter(bool bNoTag, string strTag)
        {
            // The query is built from fixed fragments, with database-specific pieces between them,
            // and may be followed by a tag clause.
            var sb = new StringBuilder();
            // SQLite gets its own null fragment. All other types, including non-SQL Server ones,
            // keep the SQL Server fragment.
            var isNull = B_SYS_PICK_LIST.NULL_FOR_SQL_SERVER;
            if (AppEnvironment.PRIMARY_DB.DbType == DatabaseType.SQLite)
            {
                isNull = B_SYS_PICK_LIST.NULL_FOR_SQLITE;
            }

            var quta = B_SYS_PICK_LIST.QUTA;
            // The quoting fragment is split differently from the null fragment: only SQL Server
            // keeps QUTA. For example, SQLite gets QUTA_2 with NULL_FOR_SQLITE, and any other
            // non-SQL Server type gets QUTA_2 with NULL_FOR_SQL_SERVER.
            if (AppEnvironment.PRIMARY_DB.DbType != DatabaseType.SqlServer)
            {
                quta = B_SYS_PICK_LIST.QUTA_2;
            }

            var db = ProviderFactory.CreateProvider(AppEnvironment.PRIMARY_DB);
            // Fourteen fragments are joined in order. isNull fills the two gaps after the second
            // and third fragments, and quta fills the other eleven, so a fragment change must keep
            // these slots.
            sb.Append(B_SYS_PICK_LIST.SQL_DALGetSortedPickList + quta +
                      B_SYS_PICK_LIST.SQL_DALGetSortedPickList1 + quta +
                      B_SYS_PICK_LIST.SQL_DALGetSortedPickList2 + isNull +
                      B_SYS_PICK_LIST.SQL_DALGetSortedPickList3 + isNull +
                      B_SYS_PICK_LIST.SQL_DALGetSortedPickList4 + quta +
                      B_SYS_PICK_LIST.SQL_DALGetSortedPickList5 + quta +
                      B_SYS_PICK_LIST.SQL_DALGetSortedPickList6 + quta +
                      B_SYS_PICK_LIST.SQL_DALGetSortedPickList7 + quta +
                      B_SYS_PICK_LIST.SQL_DALGetSortedPickList8 + quta +
                      B_SYS_PICK_LIST.SQL_DALGetSortedPickList9 + quta +
                      B_SYS_PICK_LIST.SQL_DALGetSortedPickList10 + quta +
                      B_SYS_PICK_LIST.SQL_DALGetSortedPickList11 + quta +
                      B_SYS_PICK_LIST.SQL_DALGetSortedPickList12 + quta +
                      B_SYS_PICK_LIST.SQL_DALGetSortedPickList13);

            // The tag clause is added only when filtering is requested and the tag has text.
            if (!bNoTag && !string.IsNullOrEmpty(strTag))
            {
                // Each single quote in the tag is doubled (a'b becomes a''b) so the tag stays
                // inside a SQL string literal. It is placed between AND_S and
                // UNION_PLUS_UNION_ALL, and AppendLine adds a newline after it.
                sb.AppendLine(B_SYS_PICK_LIST.AND_S + strTag.Replace("'", "''") +
                              B_SYS_PICK_LIST.UNION_PLUS_UNION_ALL);
            }

            // The finished text runs as one statement, and only the first result table is
            // returned.
            return db.ExecDataSet(sb.ToString()).Tables[0];
        }

        #endregion
    }
}
