// Members the call sites in all parts use, one line a member.
// These classes hide the project's own strings; they are not in the tree, so each member returns its own name.
namespace QuanoTec.Sys.DAL
{
    public static partial class ColumnNames
    {
        public static readonly string _Alias = "_Alias";
        public static readonly string _Args = "_Args";
        public static readonly string _Caption = "_Caption";
        public static readonly string _Cid = "_Cid";
        public static readonly string _ConnectUrl = "_ConnectUrl";
        public static readonly string _Cp = "_Cp";
        public static readonly string _EnterScript = "_EnterScript";
        public static readonly string _ExceptionScript = "_ExceptionScript";
        public static readonly string _ExecDayType = "_ExecDayType";
        public static readonly string _ExecDayWeek = "_ExecDayWeek";
        public static readonly string _ExecSocketType = "_ExecSocketType";
        public static readonly string _ExecType = "_ExecType";
        public static readonly string _ExecuteDate = "_ExecuteDate";
        public static readonly string _ExecuteMonthDay = "_ExecuteMonthDay";
        public static readonly string _ExecuteTime = "_ExecuteTime";
        public static readonly string _ExecuteTimeSpan = "_ExecuteTimeSpan";
        public static readonly string _ExecuteTimeSpanUnit = "_ExecuteTimeSpanUnit";
        public static readonly string _KeyValuePairTagFix = "_KeyValuePairTagFix";
        public static readonly string _MainScript = "_MainScript";
        public static readonly string _MessageScript = "_MessageScript";
        public static readonly string _Remark = "_Remark";
        public static readonly string _SchedulerType = "_SchedulerType";
        public static readonly string _UploadFileName = "_UploadFileName";
        public static readonly string _WebSocketStatus = "_WebSocketStatus";
        public static readonly string Cid = "Cid";
        public static readonly string CompanyCid = "CompanyCid";
        public static readonly string IsSuper = "IsSuper";
        public static readonly string Pwd = "Pwd";
        public static readonly string UpdatePhone = "UpdatePhone";
        public static readonly string UpdateUserID = "UpdateUserID";
        public static readonly string UserID = "UserID";
        public static readonly string UserName = "UserName";
    }

    public static partial class DataTool
    {
        public static readonly string NullTag = "NullTag";
    }

    public static partial class ModelTableNames
    {
        public static readonly string _SetTableName = "_SetTableName";
        public static readonly string UserTable = "UserTable";
    }

    public static partial class ScDataBaseInfo
    {
        public static partial class Columns
        {
            public static readonly string RecordId = "RecordId";
        }
    }
}
