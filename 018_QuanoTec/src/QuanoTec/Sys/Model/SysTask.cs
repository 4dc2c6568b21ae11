/*
 * Model for one task: its owner, project and app, timing, state, type, priority and several
 * free-text fields. Most accessors are internal Get/Set method pairs, but SubParams, TaskId,
 * TaskState and TaskType have public lower-case get/set pairs. Apart from the hash methods, only
 * those four are reachable outside the assembly. FormHash and ToHash move all twenty-two fields to
 * and from a ZmHash under matching ResourceKeys keys after the base fields. The nested prop enum,
 * through SysTaskPropExtensions.getname, names six of those fields by the same keys ToHash uses.
 */
using System;
using com.jalvanix.ixritec.appcom.common.framework;
using ResourceKeys = Core2.ResourceKeys;

namespace QuanoTec.Sys.Model
{
    public class SysTask : CusModel
    {
        private int _AppId;
        /// <summary>
        /// _StartTime and _EndTime are non-nullable, so an unset task holds DateTime.MinValue in
        /// both.
        /// </summary>
        private DateTime _StartTime;
        private string _Code;
        private string _Name;
        private string _Note;
        private string _Title;
        private int _SortNo;
        private string _Description;
        private int _ProjectId;
        private string _Remark;
        private string _Extra;
        private int _Priority;
        private string _Summary;
        private string _SubParams;
        private int _TaskId;
        private string _OwnerName;
        private string _OwnerCode;
        private int _TaskState;
        private string _Result;
        private int _TaskType;
        private string _Detail;
        private DateTime _EndTime;

        internal int GetAppId()
        {
            return _AppId;
        }

        internal void SetAppId(int c)
        {
            _AppId = c;
        }

        internal DateTime GetStartTime()
        {
            return _StartTime;
        }

        internal void SetStartTime(DateTime c)
        {
            _StartTime = c;
        }

        internal string GetCode()
        {
            return _Code;
        }

        internal void SetCode(string c)
        {
            _Code = c;
        }

        internal string GetName()
        {
            return _Name;
        }

        internal void SetName(string c)
        {
            _Name = c;
        }

        internal string GetNote()
        {
            return _Note;
        }

        internal void SetNote(string c)
        {
            _Note = c;
        }

        internal string GetTitle()
        {
            return _Title;
        }

        internal void SetTitle(string c)
        {
            _Title = c;
        }

        internal int GetSortNo()
        {
            return _SortNo;
        }

        internal void SetSortNo(int c)
        {
            _SortNo = c;
        }

        internal string GetDescription()
        {
            return _Description;
        }

        internal void SetDescription(string c)
        {
            _Description = c;
        }

        internal int GetProjectId()
        {
            return _ProjectId;
        }

        internal void SetProjectId(int c)
        {
            _ProjectId = c;
        }

        internal string GetRemark()
        {
            return _Remark;
        }

        internal void SetRemark(string c)
        {
            _Remark = c;
        }

        internal string GetExtra()
        {
            return _Extra;
        }

        internal void SetExtra(string c)
        {
            _Extra = c;
        }

        internal int GetPriority()
        {
            return _Priority;
        }

        internal void SetPriority(int c)
        {
            _Priority = c;
        }

        internal string GetSummary()
        {
            return _Summary;
        }

        internal void SetSummary(string c)
        {
            _Summary = c;
        }

        public string getSubParams()
        {
            return _SubParams;
        }

        public void setSubParams(string pSubParams)
        {
            _SubParams = pSubParams;
        }

        public int getTaskId()
        {
            return _TaskId;
        }

        public void setTaskId(int pTaskId)
        {
            _TaskId = pTaskId;
        }

        internal string GetOwnerName()
        {
            return _OwnerName;
        }

        internal void SetOwnerName(string c)
        {
            _OwnerName = c;
        }

        internal string GetOwnerCode()
        {
            return _OwnerCode;
        }

        internal void SetOwnerCode(string c)
        {
            _OwnerCode = c;
        }

        public int getTaskState()
        {
            return _TaskState;
        }

        public void setTaskState(int pTaskState)
        {
            _TaskState = pTaskState;
        }

        internal string GetResult()
        {
            return _Result;
        }

        internal void SetResult(string c)
        {
            _Result = c;
        }

        public int getTaskType()
        {
            return _TaskType;
        }

        public void setTaskType(int pTaskType)
        {
            _TaskType = pTaskType;
        }

        internal string GetDetail()
        {
            return _Detail;
        }

        internal void SetDetail(string c)
        {
            _Detail = c;
        }

        internal DateTime GetEndTime()
        {
            return _EndTime;
        }

        internal void SetEndTime(DateTime c)
        {
            _EndTime = c;
        }

        /// <summary>
        /// Creates an empty task; fields stay at 0, null or DateTime.MinValue until set or filled
        /// by FormHash.
        /// </summary>
        public SysTask()
            : base()
        {

        }

        /// <summary>
        /// Reads all twenty-two fields after the base fields, using the same key for each field as
        /// ToHash. A hash written by ToHash is read back field for field, so add any new field to
        /// both methods with one key.
        /// </summary>
        public override void FormHash(ZmHash hash)
        {
            base.FormHash(hash);
            _AppId = hash.GetIntValue(ResourceKeys.aypr());
            // Both dates are read with GetDateTimeValue into non-nullable fields, matching the
            // DateTime values ToHash stores under blow() and bloy().
            _StartTime = hash.GetDateTimeValue(ResourceKeys.blow());
            _Code = hash.GetStringValue(ResourceKeys.bsag());
            _Name = hash.GetStringValue(ResourceKeys.ajsv());
            _Note = hash.GetStringValue(ResourceKeys.bsah());
            _Title = hash.GetStringValue(ResourceKeys.azmr());
            _SortNo = hash.GetIntValue(ResourceKeys.asuk());
            _Description = hash.GetStringValue(ResourceKeys.bsai());
            _ProjectId = hash.GetIntValue(ResourceKeys.azli());
            _Remark = hash.GetStringValue(ResourceKeys.bsaj());
            _Extra = hash.GetStringValue(ResourceKeys.bsak());
            _Priority = hash.GetIntValue(ResourceKeys.bsal());
            _Summary = hash.GetStringValue(ResourceKeys.bsam());
            _SubParams = hash.GetStringValue(ResourceKeys.bsan());
            // _TaskId is the field prop.acv names; changing its key here means changing getname
            // too.
            _TaskId = hash.GetIntValue(ResourceKeys.brjz());
            _OwnerName = hash.GetStringValue(ResourceKeys.bsao());
            _OwnerCode = hash.GetStringValue(ResourceKeys.bsap());
            // _TaskState is kept as a raw int code; nothing in this class maps it to a named
            // state.
            _TaskState = hash.GetIntValue(ResourceKeys.bsaq());
            _Result = hash.GetStringValue(ResourceKeys.bsar());
            _TaskType = hash.GetIntValue(ResourceKeys.bsas());
            _Detail = hash.GetStringValue(ResourceKeys.bsat());
            _EndTime = hash.GetDateTimeValue(ResourceKeys.bloy());
        }



        /// <summary>
        /// Writes base fields first, then each task field under its key. The task id, state,
        /// remark, end time, app id and project id keys here are the ones prop.getname returns, so
        /// the two must change together.
        /// </summary>
        public override void ToHash(ZmHash hash)
        {
            base.ToHash(hash);
            hash.SetValue(ResourceKeys.aypr(), _AppId);
            hash.SetValue(ResourceKeys.blow(), _StartTime);
            hash.SetValue(ResourceKeys.bsag(), _Code);
            hash.SetValue(ResourceKeys.ajsv(), _Name);
            hash.SetValue(ResourceKeys.bsah(), _Note);
            hash.SetValue(ResourceKeys.azmr(), _Title);
            hash.SetValue(ResourceKeys.asuk(), _SortNo);
            hash.SetValue(ResourceKeys.bsai(), _Description);
            hash.SetValue(ResourceKeys.azli(), _ProjectId);
            hash.SetValue(ResourceKeys.bsaj(), _Remark);
            hash.SetValue(ResourceKeys.bsak(), _Extra);
            hash.SetValue(ResourceKeys.bsal(), _Priority);
            hash.SetValue(ResourceKeys.bsam(), _Summary);
            hash.SetValue(ResourceKeys.bsan(), _SubParams);
            hash.SetValue(ResourceKeys.brjz(), _TaskId);
            hash.SetValue(ResourceKeys.bsao(), _OwnerName);
            hash.SetValue(ResourceKeys.bsap(), _OwnerCode);
            hash.SetValue(ResourceKeys.bsaq(), _TaskState);
            hash.SetValue(ResourceKeys.bsar(), _Result);
            hash.SetValue(ResourceKeys.bsas(), _TaskType);
            hash.SetValue(ResourceKeys.bsat(), _Detail);
            hash.SetValue(ResourceKeys.bloy(), _EndTime);
        }

        /// <summary>
        /// 字段: the task columns queried and updated by name (prop.x.getname() gives the key ToHash writes).
        /// acv task id, aco state, ads remark, adv end time, anm app (platform) id, ape project id.
        /// </summary>
        public enum prop { acv, aco, ads, adv, anm, ape }
    }

    /// <summary>
    /// Maps each prop member to its field key; the switch must list keys identical to those in
    /// ToHash and FormHash.
    /// </summary>
    public static class SysTaskPropExtensions
    {
        public static string getname(this SysTask.prop p)
        {
            switch (p)
            {
                // Example: SysTask.prop.acv.getname() returns ResourceKeys.brjz(), the key under
                // which ToHash stores _TaskId.
                case SysTask.prop.acv: return ResourceKeys.brjz();
                case SysTask.prop.aco: return ResourceKeys.bsaq();
                case SysTask.prop.ads: return ResourceKeys.bsaj();
                case SysTask.prop.adv: return ResourceKeys.bloy();
                case SysTask.prop.anm: return ResourceKeys.aypr();
                // ape reaches this default and gets the project id key. So does any value cast to
                // prop that is not a declared member, for example (SysTask.prop)99, instead of
                // throwing.
                default: return ResourceKeys.azli();
            }
        }
    }
}
