/*
 * Maps WebSocket setting records between database rows and SysSetWebSocket objects for
 * BasicDALBase, which builds the queries from the table name, the column list and the two mapping
 * methods. Several columns hold fields with other names: the server URL is stored in _Cid, the
 * open script in _Caption, and the start, stop, pause, resume, retry, fail, finish and cleanup
 * values in the execute-time and day columns. Those last values are reached through Set and Get
 * methods rather than properties. Columns shared with PackageRemarkModelBase are read, bound and
 * listed by that class, so the three mapping members must stay in step with each other and with
 * it.
 */
using System;
using System.Data;
using QuanoTec.Framework.ADO;
using QuanoTec.Sys.Model;
using QuanoTec.Util.Com;

namespace QuanoTec.Sys.DAL
{
    /// <summary>
    /// 系统设置 WebSocket 的数据访问层
    /// </summary>
    public class SysSetWebSocketDal : BasicDALBase<SysSetWebSocket>
    {
        #region 实现基类的方法
        /// <summary>
        /// 当前当前实体对象
        /// </summary>
        /// <param name="dr"></param>
        /// <returns>实体对象</returns>
        protected override SysSetWebSocket CurrentCreateModel(DataRow dr)
        {
            // Enum fields are stored as integers and cast back here; in C#, a stored number with
            // no matching enum member still casts without an error.
            SysSetWebSocket obj = new SysSetWebSocket
            {
                ServerUrl  = DataConvert.ToString(dr[ColumnNames._Cid]),
                Subprotocol = DataConvert.ToString(dr[ColumnNames._ConnectUrl]),
                ExecSocketInterval = DataConvert.ToInt32(dr[ColumnNames._Cp]),
                OpenScript = DataConvert.ToString(dr[ColumnNames._Caption]),
                CloseScript= DataConvert.ToString(dr[ColumnNames._EnterScript]),
                MessageScript = DataConvert.ToString(dr[ColumnNames._MessageScript]),
                ErrorScript = DataConvert.ToString(dr[ColumnNames._ExceptionScript]),
                Alias = DataConvert.ToString(dr[ColumnNames._Alias]),
                WebSocketStatus  = (WebSocketStatusType)DataConvert.ToInt32(dr[ColumnNames._WebSocketStatus]),
                ExtraInfo = DataConvert.ToString(dr[ColumnNames._Args]),
                ExtraParams = DataConvert.ToString(dr[ColumnNames._KeyValuePairTagFix]),
                SchedulerType =  (WebSocketSchedulerType)DataConvert.ToInt32(dr[ColumnNames._SchedulerType]),
                ExecType = (WebSocketExecType)DataConvert.ToInt32(dr[ColumnNames._ExecType]),
                MainScript = DataConvert.ToString(dr[ColumnNames._MainScript])
            };

            // These seven values go through setter methods instead of the initializer, and each
            // column pairs with the getter that CurrentInsertPara reads for the same column.
            obj.SetStartScript(DataConvert.ToString(dr[ColumnNames._ExecuteTime]));
            obj.SetStopScript(DataConvert.ToString(dr[ColumnNames._ExecDayType]));
            obj.SetPauseScript(DataConvert.ToString(dr[ColumnNames._ExecuteTimeSpan]));
            obj.SetResumeScript(DataConvert.ToString(dr[ColumnNames._ExecuteTimeSpanUnit]));
            obj.SetRetryCount(DataConvert.ToInt(dr[ColumnNames._ExecuteDate]));
            obj.SetFailScript(DataConvert.ToString(dr[ColumnNames._ExecDayWeek]));
            obj.SetFinishScript(DataConvert.ToString(dr[ColumnNames._ExecuteMonthDay]));

            obj.ExecSocketType = (WebSocketExecSocketType)DataConvert.ToInt32(dr[ColumnNames._ExecSocketType]);
            // _UploadFileName is read only when the row's table has that column; otherwise the
            // cleanup script is set to DataTool.NullTag, so rows from queries that leave the
            // column out still load.
            obj.SetCleanupScript(dr.Table.Columns.Contains(ColumnNames._UploadFileName)?DataConvert.ToString(dr[ColumnNames._UploadFileName]):DataTool.NullTag);
            obj.Remark = DataConvert.ToString(dr[ColumnNames._Remark]);

            // FillFromRow fills the shared base columns, and callers receive its return value
            // rather than obj directly.
            return PackageRemarkModelBase.FillFromRow(obj, dr);
        }
        /// <summary>
        /// 给当前对象设置参数
        /// </summary>
        /// <param name="db"></param>
        /// <param name="obj"></param>
        protected override void CurrentInsertPara(IProvider db, SysSetWebSocket obj)
        {
            // The shared base parameters are added first, then one parameter for each column of
            // this class, named after the column it is stored in.
            PackageRemarkModelBase.AddParameters(db, obj);
            db.AddParameter(ColumnNames._Cid, obj.ServerUrl);
            db.AddParameter(ColumnNames._ConnectUrl, obj.Subprotocol);
            db.AddParameter(ColumnNames._Cp, obj.ExecSocketInterval);
            // Enums are bound as their int values, which matches the ToInt32 casts in
            // CurrentCreateModel.
            db.AddParameter(ColumnNames._SchedulerType, (int)obj.SchedulerType);
            db.AddParameter(ColumnNames._ExecType, (int)obj.ExecType);
            db.AddParameter(ColumnNames._ExecSocketType, (int)obj.ExecSocketType);
            db.AddParameter(ColumnNames._Caption, obj.OpenScript);
            db.AddParameter(ColumnNames._EnterScript, obj.CloseScript);
            db.AddParameter(ColumnNames._MessageScript, obj.MessageScript);
            db.AddParameter(ColumnNames._ExceptionScript, obj.ErrorScript);
            db.AddParameter(ColumnNames._WebSocketStatus, (int)obj.WebSocketStatus);
            db.AddParameter(ColumnNames._Args, obj.ExtraInfo);
            db.AddParameter(ColumnNames._Alias, obj.Alias);
            db.AddParameter(ColumnNames._Remark, obj.Remark);
            db.AddParameter(ColumnNames._KeyValuePairTagFix, obj.ExtraParams);
            db.AddParameter(ColumnNames._MainScript, obj.MainScript);

            db.AddParameter(ColumnNames._ExecuteTime, obj.GetStartScript());
            // The cleanup script is always bound, even though CurrentCreateModel accepts rows
            // without that column.
            db.AddParameter(ColumnNames._UploadFileName, obj.GetCleanupScript());
            db.AddParameter(ColumnNames._ExecDayType, obj.GetStopScript());
            db.AddParameter(ColumnNames._ExecuteTimeSpan, obj.GetPauseScript());
            db.AddParameter(ColumnNames._ExecuteTimeSpanUnit, obj.GetResumeScript());
            db.AddParameter(ColumnNames._ExecuteDate,  obj.GetRetryCount());
            db.AddParameter(ColumnNames._ExecDayWeek, obj.GetFailScript());
            db.AddParameter(ColumnNames._ExecuteMonthDay, obj.GetFinishScript());
        }
       /// <summary>
        /// 当前访问对象的字段列表
        /// </summary>
        protected override string[] CurrentColumns
        {
            get
            {
                // AppendColumns combines this list with the shared base columns; every name here
                // needs a matching read in CurrentCreateModel and a parameter in
                // CurrentInsertPara.
                return PackageRemarkModelBase.AppendColumns(new string[]
                {
                    ColumnNames._Cid, ColumnNames._ConnectUrl, ColumnNames._Cp,ColumnNames._SchedulerType,ColumnNames._ExecType,
                    ColumnNames._ExecSocketType,
                    ColumnNames._Caption, ColumnNames._Alias,ColumnNames._EnterScript,ColumnNames._MessageScript,ColumnNames._ExceptionScript,  ColumnNames._WebSocketStatus,
                    ColumnNames._Args, ColumnNames._KeyValuePairTagFix, ColumnNames._MainScript
                    , ColumnNames._ExecuteTime, ColumnNames._UploadFileName, ColumnNames._ExecDayType, ColumnNames._ExecuteTimeSpan
                    , ColumnNames._ExecuteTimeSpanUnit,ColumnNames._ExecuteDate,ColumnNames._ExecDayWeek,ColumnNames._ExecuteMonthDay, ColumnNames._Remark
                });
            }
        }
        /// <summary>
        /// 列表当前显示与对象关联的表名
        /// </summary>
        protected override string TableName
        {
            get
            {
                return ModelTableNames._SetTableName;
            }
        }
        #endregion
    }
}
