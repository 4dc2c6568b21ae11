/*
 * Stores a scheduled job's settings and run state: a start and end time, a period count and unit,
 * scheduler, execution and status enums, group, name and reference numbers, last and next run
 * times, and script, path, retry and parameter values. ReadData fills all of them from an IGetData
 * source and WriteData writes back the same set of keys, each after PackageRemarkModelBase's own
 * data. SchedulerType, ExecPeriodType and ExecType are read with TryReadEnum and written with
 * WriteEnum. ExecPeriodTimeSpan turns PeriodValue and ExecPeriodType into a TimeSpan, and
 * PeriodToText gives a period unit as lowercase text.
 */
using System;
using System.Xml.Serialization;
using com.jalvanix.ixritec.appcom.common.framework;
using Core2;
using Storage;

namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 定时任务表
    /// </summary>
    [Serializable]
    [XmlRoot("SysSetJob")]
    public class SysSetJob : PackageRemarkModelBase
    {
        #region Declare

        /// <summary>
        /// Nullable, so "no time" can be held apart from any real DateTime; EndTime, LastRunTime
        /// and NextRunTime work the same way.
        /// </summary>
        private DateTime? startTime;
        private DateTime? endTime;
        /// <summary>
        /// Number of ExecPeriodType units in one period; ExecPeriodTimeSpan scales it, e.g. 15 with
        /// Minute gives 15 minutes.
        /// </summary>
        private int periodValue;
        private JobSchedulerType schedulerType;
        private JobExecPeriodType execPeriodType;
        private JobExecType execType;
        private string jobGroup;
        private string jobName;
        private string refSno;
        private string ownerSno;
        private JobStatusType jobStatus;
        private DateTime? lastRunTime;
        private DateTime? nextRunTime;
        private string mainScript;
        #endregion
        #region QuickBinding

        /// <summary>
        /// 开始时间
        /// </summary>
        [XmlAttribute]
        internal DateTime? StartTime
        {
            get => startTime;
            set => startTime = value;
        }

        /// <summary>
        /// 结束时间
        /// </summary>
        [XmlAttribute]
        internal DateTime? EndTime
        {
            get => endTime;
            set => endTime = value;
        }

        /// <summary>
        /// 周期数
        /// </summary>
        [XmlAttribute]
        internal int PeriodValue
        {
            get => periodValue;
            set => periodValue = value;
        }

        /// <summary>
        /// 调度类型
        /// </summary>
        [XmlAttribute]
        internal JobSchedulerType SchedulerType
        {
            get => schedulerType;
            set => schedulerType = value;
        }
        /// <summary>
        /// 周期类型
        /// </summary>
        [XmlAttribute]
        public JobExecPeriodType ExecPeriodType
        {
            get => execPeriodType;
            set => execPeriodType = value;
        }

        /// <summary>
        /// 任务类型
        /// </summary>
        [XmlAttribute]
        internal JobExecType ExecType
        {
            get => execType;
            set => execType = value;
        }

        /// <summary>
        /// 任务组
        /// </summary>
        [XmlAttribute]
        internal string JobGroup
        {
            get => jobGroup;
            set => jobGroup = TextHelper.TrimOrNull(value);
        }

        /// <summary>
        /// 任务名称
        /// </summary>
        [XmlAttribute]
        internal string JobName
        {
            get => jobName;
            set => jobName = TextHelper.TrimOrNull(value);
        }

        /// <summary>
        /// 引用编号
        /// </summary>
        [XmlAttribute]
        public string RefSno
        {
            get => refSno;
            set => refSno = TextHelper.TrimOrNull(value);
        }

        /// <summary>
        /// 所属编号
        /// </summary>
        [XmlAttribute]
        internal string OwnerSno
        {
            get => ownerSno;
            set => ownerSno = TextHelper.TrimOrNull(value);
        }
        /// <summary>
        /// 任务状态
        /// </summary>
        [XmlAttribute]
        public JobStatusType JobStatus
        {
            get => jobStatus;
            set => jobStatus = value;
        }

        /// <summary>
        /// 上次执行时间
        /// </summary>
        [XmlAttribute]
        internal DateTime? LastRunTime
        {
            get => lastRunTime;
            set => lastRunTime = value;
        }
        /// <summary>
        /// 主脚本
        /// </summary>
        public string MainScript
        {
            get => mainScript;
            set => mainScript = value;
        }
        #endregion QuickBinding
        #region NotQuickBinding
        /// <summary>
        /// The fields from here to logPath are reached only through the Get/Set method pairs below;
        /// with no property they have no XML attribute and travel only through ReadData and
        /// WriteData.
        /// </summary>
        private string initScript;
        private string errorScript;
        private string cleanupScript;
        private string scheduleExpression;
        private int retryCount;
        private string outputPath;
        private string logPath;
        /// <summary>
        /// Backing field for GetParameters and SetParameters.
        /// </summary>
        private string parameters;
        /// <summary>
        /// Backing field of the Alias property.
        /// </summary>
        private string alias;

        internal string GetInitScript() { return initScript; }
        internal void SetInitScript(string c) { initScript = c; }
        internal string GetErrorScript() { return errorScript; }
        internal void SetErrorScript(string c) { errorScript = c; }
        internal string GetCleanupScript() { return cleanupScript; }
        internal void SetCleanupScript(string c) { cleanupScript = c; }
        internal string GetScheduleExpression() { return scheduleExpression; }
        internal void SetScheduleExpression(string c) { scheduleExpression = c; }
        internal int GetRetryCount() { return retryCount; }
        internal void SetRetryCount(int c) { retryCount = c; }
        internal string GetOutputPath() { return outputPath; }
        internal void SetOutputPath(string c) { outputPath = c; }
        internal string GetLogPath() { return logPath; }
        internal void SetLogPath(string c) { logPath = c; }

        #endregion NotQuickBinding
        #region Load/Save

        /// <summary>
        /// Assigns through the properties and setter methods, so JobGroup, JobName, RefSno and
        /// OwnerSno get their TrimOrNull handling on load.
        /// </summary>
        internal override void ReadData(IGetData c)
        {
            base.ReadData(c);
            StartTime = c.GetNullableDateTimeValue(ResourceKeys.bvfb());
            EndTime = c.GetNullableDateTimeValue(ResourceKeys.bvfc());
            PeriodValue = c.GetIntValue(ResourceKeys.bvfd());
            // Each enum is replaced only when TryReadEnum succeeds; an unreadable stored value
            // leaves the enum as it was.
            if (TryReadEnum<JobSchedulerType>(c, ResourceKeys.bqlo(), out JobSchedulerType t)) { SchedulerType = t; }
            if (TryReadEnum<JobExecPeriodType>(c, ResourceKeys.bvfe(), out JobExecPeriodType t1)) { ExecPeriodType = t1; }
            if (TryReadEnum<JobExecType>(c, ResourceKeys.bqlq(), out JobExecType t2)) { ExecType = t2; }
            JobGroup = c.GetStringValue(ResourceKeys.bjdk());
            JobName = c.GetStringValue(ResourceKeys.apfm());
            RefSno = c.GetStringValue(ResourceKeys.blsf());
            OwnerSno = c.GetStringValue(ResourceKeys.bvff());
            Alias = c.GetStringValue(ResourceKeys.ailu());
            // Like the other enums, JobStatus keeps its previous value when the stored value
            // cannot be read.
            if (TryReadEnum<JobStatusType>(c, ResourceKeys.bvfg(), out JobStatusType t5)) { JobStatus = t5; }
            LastRunTime = c.GetNullableDateTimeValue(ResourceKeys.bvfh());
            NextRunTime = c.GetNullableDateTimeValue(ResourceKeys.bvfi());
            MainScript = c.GetStringValue(ResourceKeys.bqjr());
            SetInitScript(c.GetStringValue(ResourceKeys.bahc()));
            SetParameters(c.GetStringValue(ResourceKeys.bqop()));
            SetErrorScript(c.GetStringValue(ResourceKeys.bqjs()));
            SetCleanupScript(c.GetStringValue(ResourceKeys.bqjt()));
            SetScheduleExpression(c.GetStringValue(ResourceKeys.bqju()));
            SetRetryCount(c.GetIntValue(ResourceKeys.bjbq()));
            SetOutputPath(c.GetStringValue(ResourceKeys.bjbs()));
            SetLogPath(c.GetStringValue(ResourceKeys.bjbu()));
        }
        /// <summary>
        /// Writes the same 23 keys ReadData reads, each once; the order differs, with Alias and the
        /// parameters at other positions, but no key is missing on either side.
        /// </summary>
        internal override void WriteData(ISetData c)
        {
            base.WriteData(c);
            c.SetValue(ResourceKeys.bvfb(), StartTime);
            c.SetValue(ResourceKeys.bvfc(), EndTime);
            c.SetValue(ResourceKeys.bvfd(), PeriodValue);
            WriteEnum(c, ResourceKeys.bqlo(), SchedulerType);
            WriteEnum(c, ResourceKeys.bvfe(), ExecPeriodType);
            WriteEnum(c, ResourceKeys.bqlq(), ExecType);
            c.SetValue(ResourceKeys.bjdk(), JobGroup);
            c.SetValue(ResourceKeys.apfm(), JobName);
            c.SetValue(ResourceKeys.blsf(), RefSno);
            c.SetValue(ResourceKeys.bvff(), OwnerSno);
            c.SetValue(ResourceKeys.bvfg(), JobStatus);
            c.SetValue(ResourceKeys.bvfh(), LastRunTime);
            c.SetValue(ResourceKeys.bvfi(), NextRunTime);
            c.SetValue(ResourceKeys.ailu(), Alias);
            c.SetValue(ResourceKeys.bqjr(), MainScript);
            c.SetValue(ResourceKeys.bahc(), GetInitScript());
            c.SetValue(ResourceKeys.bqjs(), GetErrorScript());
            c.SetValue(ResourceKeys.bqjt(), GetCleanupScript());
            c.SetValue(ResourceKeys.bqju(), GetScheduleExpression());
            c.SetValue(ResourceKeys.bjbq(), GetRetryCount());
            c.SetValue(ResourceKeys.bjbs(), GetOutputPath());
            c.SetValue(ResourceKeys.bjbu(), GetLogPath());
            c.SetValue(ResourceKeys.bqop(), GetParameters());
        }
        /// <summary>
        /// 参数
        /// </summary>
        internal string GetParameters()
        {
            return parameters;
        }
        internal void SetParameters(string c)
        {
            parameters = c;
        }
        #endregion
        #region ExtProperty

        /// <summary>
        /// 别名
        /// </summary>
        [XmlAttribute]
        public string Alias
        {
            get => alias;
            set => alias = value;
        }

        /// <summary>
        /// 下次执行时间
        /// </summary>
        [XmlAttribute]
        internal DateTime? NextRunTime
        {
            get => nextRunTime;
            set => nextRunTime = value;
        }

        /// <summary>
        /// 某周期时间跨度值
        /// </summary>
        public TimeSpan ExecPeriodTimeSpan
        {
            // Hour, Minute and Day are converted directly; any other ExecPeriodType value,
            // including values with no named member, is treated as seconds. E.g. PeriodValue 2
            // with Day gives 48 hours, and 90 with any other unit gives 1 minute 30 seconds; a
            // negative count gives a negative span, and a result outside TimeSpan's range throws
            // OverflowException.
            get
            {
                return ExecPeriodType switch
                {
                    JobExecPeriodType.Hour => TimeSpan.FromHours(PeriodValue),
                    JobExecPeriodType.Minute => TimeSpan.FromMinutes(PeriodValue),
                    JobExecPeriodType.Day => TimeSpan.FromDays(PeriodValue),
                    _ => TimeSpan.FromSeconds(PeriodValue),
                };
            }
        }

        #endregion ExtProperty
        #region ExtMethod
        /// <summary>
        /// Uses the enum member's name in lower case, e.g. JobExecPeriodType.Hour gives "hour"; a
        /// value with no named member yields its number as text.
        /// </summary>
        internal static string PeriodToText(JobExecPeriodType v)
        {
            // ToLower without arguments follows the current culture, so the same name can
            // lower-case differently under different cultures.
            return v.ToString().ToLower();
        }
        #endregion ExtMethod
    }
}
