// Members the call sites in all parts use, one line a member.
// These classes hide the project's own strings; they are not in the tree, so each member returns its own name.
namespace DataAccess2
{
    internal static partial class B_SYS_PICK_LIST
    {
        internal const string AND_S = "AND_S";
        internal const string F__table_name = "F__table_name";
        internal const string F_ALIAS = "F_ALIAS";
        internal const string F_AREA_CODE = "F_AREA_CODE";
        internal const string F_CODE1 = "F_CODE1";
        internal const string F_CODE2 = "F_CODE2";
        internal const string F_CODE3 = "F_CODE3";
        internal const string F_DATA_TYPE = "F_DATA_TYPE";
        internal const string F_DEFAULT_VALUE = "F_DEFAULT_VALUE";
        internal const string F_DSP_ORDER = "F_DSP_ORDER";
        internal const string F_ETC_FIELD_TITLE = "F_ETC_FIELD_TITLE";
        internal const string F_ETC_FIELD_WIDTH = "F_ETC_FIELD_WIDTH";
        internal const string F_ETC_FONT_DECREATION = "F_ETC_FONT_DECREATION";
        internal const string F_ETC_TEXT_ALIGN = "F_ETC_TEXT_ALIGN";
        internal const string F_EXTRA_FIELD = "F_EXTRA_FIELD";
        internal const string F_IS_ENABLED = "F_IS_ENABLED";
        internal const string F_IS_LEAF = "F_IS_LEAF";
        internal const string F_KEY_FIELD = "F_KEY_FIELD";
        internal const string F_LIST_ITEM_TYPE = "F_LIST_ITEM_TYPE";
        internal const string F_NAME = "F_NAME";
        internal const string F_ORDER_NUMBER = "F_ORDER_NUMBER";
        internal const string F_ORIGIN_TABLE_NAME = "F_ORIGIN_TABLE_NAME";
        internal const string F_PARENT_CHILD_SQL = "F_PARENT_CHILD_SQL";
        internal const string F_PARENT_ID = "F_PARENT_ID";
        internal const string F_PC_CODE = "F_PC_CODE";
        internal const string F_PICK_LIST_TYPE = "F_PICK_LIST_TYPE";
        internal const string F_PY_TABLE_NAME = "F_PY_TABLE_NAME";
        internal const string F_REMARK = "F_REMARK";
        internal const string F_SRC_OPERATE_TYPE = "F_SRC_OPERATE_TYPE";
        internal const string F_SRC_ORDER_BY_SQL = "F_SRC_ORDER_BY_SQL";
        internal const string F_SRC_SQL = "F_SRC_SQL";
        internal const string F_SRC_TABLE_NAME = "F_SRC_TABLE_NAME";
        internal const string F_SRC_TEXT_FIELD_LENGTH = "F_SRC_TEXT_FIELD_LENGTH";
        internal const string F_SRC_TEXT_FIELD_NAME = "F_SRC_TEXT_FIELD_NAME";
        internal const string F_SRC_VALUE_FIELD_LENGTH = "F_SRC_VALUE_FIELD_LENGTH";
        internal const string F_SRC_VALUE_FIELD_NAME = "F_SRC_VALUE_FIELD_NAME";
        internal const string F_SRC_WHERE_SQL = "F_SRC_WHERE_SQL";
        internal const string F_STOP_BY = "F_STOP_BY";
        internal const string F_STOP_REASON = "F_STOP_REASON";
        internal const string F_STOP_TIME = "F_STOP_TIME";
        internal const string F_TABLE_NAME = "F_TABLE_NAME";
        internal const string F_TAG_VALUE = "F_TAG_VALUE";
        internal const string F_TAG_VALUE_LENGTH = "F_TAG_VALUE_LENGTH";
        internal const string F_TEXT_COLUMN_TYPE_VALUE = "F_TEXT_COLUMN_TYPE_VALUE";
        internal const string F_TEXT_SPLIT_TYPE_VALUE = "F_TEXT_SPLIT_TYPE_VALUE";
        internal const string F_VIEW_TYPE = "F_VIEW_TYPE";
        internal const string F_WHERE_CLAUSE = "F_WHERE_CLAUSE";
        internal const string NULL_FOR_SQL_SERVER = "NULL_FOR_SQL_SERVER";
        internal const string NULL_FOR_SQLITE = "NULL_FOR_SQLITE";
        internal const string QUTA = "QUTA";
        internal const string QUTA_2 = "QUTA_2";
        internal const string SQL_DALGetAllSysPickList = "SQL_DALGetAllSysPickList";
        internal const string SQL_DALGetAllSysPickListForAreaCode = "SQL_DALGetAllSysPickListForAreaCode";
        internal const string SQL_DALGetAllSysPickListForTagValueIsDropDownListSeries = "SQL_DALGetAllSysPickListForTagValueIsDropDownListSeries";
        internal const string SQL_DALGetSortedPickList = "SQL_DALGetSortedPickList";
        internal const string SQL_DALGetSortedPickList1 = "SQL_DALGetSortedPickList1";
        internal const string SQL_DALGetSortedPickList10 = "SQL_DALGetSortedPickList10";
        internal const string SQL_DALGetSortedPickList11 = "SQL_DALGetSortedPickList11";
        internal const string SQL_DALGetSortedPickList12 = "SQL_DALGetSortedPickList12";
        internal const string SQL_DALGetSortedPickList13 = "SQL_DALGetSortedPickList13";
        internal const string SQL_DALGetSortedPickList2 = "SQL_DALGetSortedPickList2";
        internal const string SQL_DALGetSortedPickList3 = "SQL_DALGetSortedPickList3";
        internal const string SQL_DALGetSortedPickList4 = "SQL_DALGetSortedPickList4";
        internal const string SQL_DALGetSortedPickList5 = "SQL_DALGetSortedPickList5";
        internal const string SQL_DALGetSortedPickList6 = "SQL_DALGetSortedPickList6";
        internal const string SQL_DALGetSortedPickList7 = "SQL_DALGetSortedPickList7";
        internal const string SQL_DALGetSortedPickList8 = "SQL_DALGetSortedPickList8";
        internal const string SQL_DALGetSortedPickList9 = "SQL_DALGetSortedPickList9";
        internal const string TAG_VALUE_MAX_FOR_DB = "TAG_VALUE_MAX_FOR_DB";
        internal const string TAG_VALUE_MAX_FOR_DB2 = "TAG_VALUE_MAX_FOR_DB2";
        internal const string UNION_PLUS_UNION_ALL = "UNION_PLUS_UNION_ALL";
    }

    internal static partial class B_SYS_PICK_LIST_CONST
    {
        internal const string F__table_name = "F__table_name";
        internal const string F_ALIAS = "F_ALIAS";
        internal const string F_C_CODE = "F_C_CODE";
        internal const string F_ORDER_NUMBER = "F_ORDER_NUMBER";
        internal const string F_PC_CODE = "F_PC_CODE";
        internal const string F_PICK_LIST_TYPE_CODE = "F_PICK_LIST_TYPE_CODE";
        internal const string F_REMARK = "F_REMARK";
        internal const string F_TAG = "F_TAG";
        internal const string F_VALUE = "F_VALUE";
        internal const string SQL_ByCCode = "SQL_ByCCode";
        internal const string SQL_ByPickListTypeCode = "SQL_ByPickListTypeCode";
        internal const string SQL_SelectByPCCode = "SQL_SelectByPCCode";
        internal const string SQL_SelectByPickListTypeCodeAndPCCode = "SQL_SelectByPickListTypeCodeAndPCCode";
        internal const string SQL_SelectByValueAndPickListTypeCode = "SQL_SelectByValueAndPickListTypeCode";
    }

    internal static partial class BasicDALSql_SysSetColumn
    {
        internal const string DeleteByTableSNO = "DeleteByTableSNO";
        internal const string FieldAlias = "FieldAlias";
        internal const string FieldCanNull = "FieldCanNull";
        internal const string FieldChoice = "FieldChoice";
        internal const string FieldColumn_0 = "FieldColumn_0";
        internal const string FieldColumn_1 = "FieldColumn_1";
        internal const string FieldColumn_2 = "FieldColumn_2";
        internal const string FieldCustomMax = "FieldCustomMax";
        internal const string FieldCustomMin = "FieldCustomMin";
        internal const string FieldCustomType = "FieldCustomType";
        internal const string FieldDataType = "FieldDataType";
        internal const string FieldDefaults = "FieldDefaults";
        internal const string FieldDotDotName = "FieldDotDotName";
        internal const string FieldDotName = "FieldDotName";
        internal const string FieldFilterList = "FieldFilterList";
        internal const string FieldFilterListCode = "FieldFilterListCode";
        internal const string FieldFilterListName = "FieldFilterListName";
        internal const string FieldFilterListValue = "FieldFilterListValue";
        internal const string FieldIsSystem = "FieldIsSystem";
        internal const string FieldJSType = "FieldJSType";
        internal const string FieldKeyType = "FieldKeyType";
        internal const string FieldL = "FieldL";
        internal const string FieldName = "FieldName";
        internal const string FieldP = "FieldP";
        internal const string FieldProperty = "FieldProperty";
        internal const string FieldProperty2 = "FieldProperty2";
        internal const string FieldProperty3 = "FieldProperty3";
        internal const string FieldProperty4 = "FieldProperty4";
        internal const string FieldPropType = "FieldPropType";
        internal const string FieldPropType2 = "FieldPropType2";
        internal const string FieldRemark = "FieldRemark";
        internal const string FieldS = "FieldS";
        internal const string FieldTableSNO = "FieldTableSNO";
        internal const string FieldX = "FieldX";
        internal const string FieldY = "FieldY";
        internal const string FiledEditableIndex = "FiledEditableIndex";
        internal const string FiledHideDefaultButtonsIndex = "FiledHideDefaultButtonsIndex";
        internal const string FiledIndexValueConfigIndex = "FiledIndexValueConfigIndex";
        internal const string FiledQryCodeIndex = "FiledQryCodeIndex";
        internal const string FiledQryCodeTypeIndex = "FiledQryCodeTypeIndex";
        internal const string FiledQryIndex = "FiledQryIndex";
        internal const string FiledQryIndexIndex = "FiledQryIndexIndex";
        internal const string FiledReadOnlyIndex = "FiledReadOnlyIndex";
        internal const string SelectModelByName = "SelectModelByName";
        internal const string TableName = "TableName";
    }

    internal static partial class BasicDALSql_SysReportNested
    {
        internal const string DeleteBySourceSNO = "DeleteBySourceSNO";
        internal const string FieldRelationSNO = "FieldRelationSNO";
        internal const string FieldSourceSNO = "FieldSourceSNO";
        internal const string FieldTargetSNO = "FieldTargetSNO";
        internal const string TableName = "TableName";
    }

    internal static partial class BasicDALSql_SysSetBusinessType
    {
        internal const string FieldName = "FieldName";
    }

    internal static partial class SysSetBusinessTypeSql
    {
        internal const string FieldCanNull = "FieldCanNull";
        internal const string FieldDataType = "FieldDataType";
        internal const string FieldIsSystem = "FieldIsSystem";
        internal const string FieldL = "FieldL";
        internal const string FieldName = "FieldName";
        internal const string FieldP = "FieldP";
        internal const string FieldRemark = "FieldRemark";
        internal const string FieldS = "FieldS";
        internal const string FieldS2 = "FieldS2";
        internal const string FieldS3 = "FieldS3";
        internal const string FieldSerialNo = "FieldSerialNo";
        internal const string FieldSNO = "FieldSNO";
        internal const string OrderBy = "OrderBy";
        internal const string OrderByAll = "OrderByAll";
        internal const string OrderByFilter = "OrderByFilter";
        internal const string ParaIsSystem = "ParaIsSystem";
        internal const string SelectAllList = "SelectAllList";
        internal const string SelectEnableConditions = "SelectEnableConditions";
        internal const string SelectUnableConditions = "SelectUnableConditions";
        internal const string TableName = "TableName";
        internal const string UpdateDisable = "UpdateDisable";
        internal const string UpdateEnable = "UpdateEnable";
        internal const string UpdateOrder = "UpdateOrder";
        internal const string WhereBySerialNo = "WhereBySerialNo";
        internal const string WhereBySNO = "WhereBySNO";
        internal const string WhereExist = "WhereExist";
    }

    internal static partial class SQLKeyWord
    {
        internal const string UPDATE = "UPDATE";
    }

    internal static partial class CustOperatorProcNames
    {
        internal const string ChangePwd = "ChangePwd";
        internal const string GetSysUserListAll = "GetSysUserListAll";
        internal const string GetSysUserListByCompanyCid = "GetSysUserListByCompanyCid";
        internal const string GetSysUserListByQuery = "GetSysUserListByQuery";
        internal const string GetUserByUserID = "GetUserByUserID";
        internal const string GetUserByUserIdPwd = "GetUserByUserIdPwd";
        internal const string SetUpdateRemarkByUserId = "SetUpdateRemarkByUserId";
    }
}
