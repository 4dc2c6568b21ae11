/*
 * Maps rows of the job table to SysSetJob models and maps those models back into command
 * parameters, for use by BasicDALBase, which receives the table name and column keys from the
 * overridden properties. CurrentCreateModel reads each column through DataConvert. It keeps the
 * generic Text1–Text5, Int1, String1 and String3 columns through the model's setter methods, then
 * passes the item to PackageRemarkModelBase.FillFromRow. CurrentInsertPara writes the same values
 * back: the shared PackageRemarkModelBase parameters come first, then this table's own. The read,
 * the parameter list and CurrentColumns cover the same 24 keys, so a column added to one must be
 * added to the other two.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using Core2;
using QuanoTec.Util;
using QuanoTec.Util.Com;
using QuanoTec.Framework.ADO;
using QuanoTec.Sys.DAL;
using QuanoTec.Sys.Model;

namespace DataAccess2
{
    /// <summary>
    /// 数据作业
    /// </summary>
    internal class JobSettingsDAL : BasicDALBase<SysSetJob>
    {
        //把数据行转换到Model
        protected override SysSetJob CurrentCreateModel(DataRow dr)
        {
            // JobStatus, SchedulerType and ExecType are stored as integers and cast straight to
            // their enums; in C# a number with no matching enum member still casts without error.
            var item = new SysSetJob()
            {
                StartTime = DataConvert.ToDateTime(dr[ResourceKeys.StartTime()]),
                EndTime = DataConvert.ToDateTime(dr[ResourceKeys.EndTime()]),
                PeriodValue = DataConvert.ToInt32(dr[ResourceKeys.PeriodValue()]),
                JobGroup = DataConvert.ToString(dr[ResourceKeys.GroupName()]),
                JobName = DataConvert.ToString(dr[ResourceKeys.ItemName()]),
                RefSno = DataConvert.ToString(dr[ResourceKeys.RefSno()]),
                OwnerSno = DataConvert.ToString(dr[ResourceKeys.OwnerSno()]),
                Alias = DataConvert.ToString(dr[ResourceKeys.Alias()]),
                JobStatus = (JobStatusType)DataConvert.ToInt32(dr[ResourceKeys.JobStatus()]),
                LastRunTime = DataConvert.ToDateTime(dr[ResourceKeys.LastRunTime()]),
                NextRunTime = DataConvert.ToDateTime(dr[ResourceKeys.NextRunTime()]),
                SchedulerType = (JobSchedulerType)DataConvert.ToInt32(dr[ResourceKeys.SchedulerType()]),
                ExecType = (JobExecType)DataConvert.ToInt32(dr[ResourceKeys.ExecType()]),
                MainScript = DataConvert.ToString(dr[ResourceKeys.MainScript()]),
            };
            // The generic columns hold job fields: Text1 the init script, Text2 the error script,
            // Text3 the cleanup script, Text4 the schedule expression, Int1 the retry count,
            // String1 the output path and String3 the log path. CurrentInsertPara reads them back
            // with the matching getters.
            item.SetInitScript(DataConvert.ToString(dr[ResourceKeys.Text1()]));
            item.SetErrorScript(DataConvert.ToString(dr[ResourceKeys.Text2()]));
            item.SetCleanupScript(DataConvert.ToString(dr[ResourceKeys.Text3()]));
            item.SetScheduleExpression(DataConvert.ToString(dr[ResourceKeys.Text4()]));
            item.SetRetryCount(DataConvert.ToInt(dr[ResourceKeys.Int1()]));
            item.SetOutputPath(DataConvert.ToString(dr[ResourceKeys.String1()]));
            item.SetLogPath(DataConvert.ToString(dr[ResourceKeys.String3()]));
            item.ExecPeriodType = (JobExecPeriodType)DataConvert.ToInt32(dr[ResourceKeys.ExecPeriodType()]);
            // Text5 is read only when the result table has that column, so rows from a query
            // without it still convert; the parameters then fall back to ResourceKeys.EmptyText().
            item.SetParameters(dr.Table.Columns.Contains(ResourceKeys.Text5()) ? DataConvert.ToString(dr[ResourceKeys.Text5()]) : ResourceKeys.EmptyText());
            item.Remark = DataConvert.ToString(dr[ResourceKeys.Remark()]);
            // The same row also goes through PackageRemarkModelBase.FillFromRow, and what that
            // call returns, not the local item, is handed to the caller.
            return PackageRemarkModelBase.FillFromRow<SysSetJob>(item, dr);
        }

        //把Model加参数
        protected override void CurrentInsertPara(IProvider db, SysSetJob obj)
        {
            // The base-class parameters are added before the job fields, the reverse of the read
            // side, where FillFromRow runs last.
            PackageRemarkModelBase.AddParameters(db, obj);
            db.AddParameter(ResourceKeys.StartTime(), obj.StartTime);
            db.AddParameter(ResourceKeys.EndTime(), obj.EndTime);
            db.AddParameter(ResourceKeys.PeriodValue(), obj.PeriodValue);
            // Enums are written as int, which matches the DataConvert.ToInt32 casts in
            // CurrentCreateModel.
            db.AddParameter(ResourceKeys.SchedulerType(), (int)obj.SchedulerType);
            db.AddParameter(ResourceKeys.ExecType(), (int)obj.ExecType);
            db.AddParameter(ResourceKeys.ExecPeriodType(), (int)obj.ExecPeriodType);
            db.AddParameter(ResourceKeys.GroupName(), obj.JobGroup);
            db.AddParameter(ResourceKeys.ItemName(), obj.JobName);
            db.AddParameter(ResourceKeys.RefSno(), obj.RefSno);
            db.AddParameter(ResourceKeys.OwnerSno(), obj.OwnerSno);
            db.AddParameter(ResourceKeys.JobStatus(), (int)obj.JobStatus);
            db.AddParameter(ResourceKeys.LastRunTime(), obj.LastRunTime);
            db.AddParameter(ResourceKeys.Alias(), obj.Alias);
            db.AddParameter(ResourceKeys.Remark(), obj.Remark);
            db.AddParameter(ResourceKeys.NextRunTime(), obj.NextRunTime);
            db.AddParameter(ResourceKeys.MainScript(), obj.MainScript);

            // Text5 is always written here, even though the read side accepts rows without that
            // column.
            db.AddParameter(ResourceKeys.Text1(), obj.GetInitScript());
            db.AddParameter(ResourceKeys.Text5(), obj.GetParameters());
            db.AddParameter(ResourceKeys.Text2(), obj.GetErrorScript());
            db.AddParameter(ResourceKeys.Text3(), obj.GetCleanupScript());
            db.AddParameter(ResourceKeys.Text4(), obj.GetScheduleExpression());
            db.AddParameter(ResourceKeys.Int1(), obj.GetRetryCount());
            db.AddParameter(ResourceKeys.String1(), obj.GetOutputPath());
            db.AddParameter(ResourceKeys.String3(), obj.GetLogPath());
        }

        protected override string[] CurrentColumns
        {
            get
            {
                // These 24 keys are combined with the PackageRemarkModelBase columns by
                // AppendColumns. Each key also has a parameter in CurrentInsertPara and a read in
                // CurrentCreateModel.
                return PackageRemarkModelBase.AppendColumns(new string[]
                {
                    ResourceKeys.StartTime(),
                    ResourceKeys.EndTime(),
                    ResourceKeys.PeriodValue(),
                    ResourceKeys.SchedulerType(),
                    ResourceKeys.ExecType(),
                    ResourceKeys.ExecPeriodType(),
                    ResourceKeys.GroupName(),
                    ResourceKeys.Alias(),
                    ResourceKeys.ItemName(),
                    ResourceKeys.RefSno(),
                    ResourceKeys.OwnerSno(),
                    ResourceKeys.JobStatus(),
                    ResourceKeys.LastRunTime(),
                    ResourceKeys.NextRunTime(),
                    ResourceKeys.MainScript(),
                    ResourceKeys.Text1(),
                    ResourceKeys.Text5(),
                    ResourceKeys.Text2(),
                    ResourceKeys.Text3(),
                    ResourceKeys.Text4(),
                    ResourceKeys.Int1(),
                    ResourceKeys.String1(),
                    ResourceKeys.String3(),
                    ResourceKeys.Remark()
                });
            }
        }

        /// <summary>
        /// The table name comes from ResourceKeys rather than a literal, like every column key in
        /// this class.
        /// </summary>
        protected override string TableName { get { return ResourceKeys.JobTable(); } }
    }
}
