// Members the call sites in all parts use, one line a member.
// These classes hide the project's own strings; they are not in the tree, so each member returns its own name.
namespace com.jalvanix.ixritec.appcom.common.extract
{
    public static partial class FKey
    {
        public static readonly string Column_SettingName_ApprovalFlowNodeType = "Column_SettingName_ApprovalFlowNodeType";
        public static readonly string Connector_SetGlobalFlag = "Connector_SetGlobalFlag";
        public static readonly string Data_EditFieldValues = "Data_EditFieldValues";
        public static readonly string Data_EditPostDataForUnion = "Data_EditPostDataForUnion";
        public static readonly string Data_MemorySimgleEntity = "Data_MemorySimgleEntity";
        public static readonly string Data_PagerPageNo = "Data_PagerPageNo";
        public static readonly string Data_PagerPageSize = "Data_PagerPageSize";
        public static readonly string Data_ParamSNO = "Data_ParamSNO";
        public static readonly string Data_SearchDataList = "Data_SearchDataList";
        public static readonly string Data_SearchResultOrderFieldList = "Data_SearchResultOrderFieldList";
        public static readonly string Data_SearchResultPager = "Data_SearchResultPager";
        public static readonly string FKey_Add = "FKey_Add";
        public static readonly string FKey_Edit = "FKey_Edit";
        public static readonly string FKey_Save = "FKey_Save";
        public static readonly string FreeController_GetTableInfo = "FreeController_GetTableInfo";
        public static readonly string OrderFieldName = "OrderFieldName";
        public static readonly string OrderFieldName1 = "OrderFieldName1";
        public static readonly string OrderFieldName2 = "OrderFieldName2";
        public static readonly string OrderFieldOrder = "OrderFieldOrder";
        public static readonly string OrderFieldOrder1 = "OrderFieldOrder1";
        public static readonly string OrderFieldOrder2 = "OrderFieldOrder2";
        public static readonly string OrderFieldOrderAsc = "OrderFieldOrderAsc";
        public static readonly string ProjectTemplate_ItemIndex = "ProjectTemplate_ItemIndex";
    }
}
