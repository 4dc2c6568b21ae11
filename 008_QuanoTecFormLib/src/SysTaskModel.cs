/*
 * Holds one task's fields in bindable CPF properties, with the underlying SysTask entity kept
 * alongside in sysTask. TaskState and TaskType are plain integers whose values decide, through two
 * computed properties, whether the execute and download buttons show. closeWin only closes the
 * window it is given.
 */
using CPF;
using System;
using QuanoTec.Sys.Model;
using CPF.Controls;

namespace QuanoTec.FormLib
{
    internal class SysTaskModel : CpfObject
    {
        internal int TaskId
        {
            get { return this.GetValue<int>("TaskId"); }
            set { this.SetValue(value, "TaskId"); }
        }
        internal string Name
        {
            get { return this.GetValue<string>("Name"); }
            set { this.SetValue(value, "Name"); }
        }
        internal String CreateTime
        {
            get { return this.GetValue<string>("CreateTime"); }
            set { this.SetValue(value, "CreateTime"); }
        }
        internal int TaskState
        {
            get { return this.GetValue<int>("TaskState"); }
            set { this.SetValue(value, "TaskState"); }
        }
        /// <summary>
        /// The execute button shows only while TaskState is 0; any other state hides it.
        /// </summary>
        [ComputedAttribute(nameof(TaskState))]
        internal Visibility TaskExecBtnVisibility
        {
            get
            {
                if (this.TaskState != 0) return Visibility.Hidden;
                return Visibility.Visible;
            }
        }
        /// <summary>
        /// Both TaskState and TaskType must equal 9 for the download button to show. Listing both
        /// as dependencies lets a change to either one refresh it.
        /// </summary>
        [ComputedAttribute(nameof(TaskState), nameof(TaskType))]
        internal Visibility TaskDownBtnVisibility
        {
            get
            {
                if (this.TaskState != 9 || this.TaskType != 9) return Visibility.Hidden;
                return Visibility.Visible;
            }
        }
        internal int TaskType
        {
            get { return this.GetValue<int>("TaskType"); }
            set { this.SetValue(value, "TaskType"); }
        }
        internal string TaskTypeText
        {
            get { return this.GetValue<string>("TaskTypeText"); }
            set { this.SetValue(value, "TaskTypeText"); }
        }
        internal string TaskParams
        {
            get { return this.GetValue<string>("TaskParams"); }
            set { this.SetValue(value, "TaskParams"); }
        }
        internal string SubParams
        {
            get { return this.GetValue<string>("SubParams"); }
            set { this.SetValue(value, "SubParams"); }
        }
        internal string TaskStateText
        {
            get { return this.GetValue<string>("TaskStateText"); }
            set { this.SetValue(value, "TaskStateText"); }
        }
        internal string TaskMsg
        {
            get { return this.GetValue<string>("TaskMsg"); }
            set { this.SetValue(value, "TaskMsg"); }
        }

        /// <summary>
        /// A plain auto-property outside the GetValue/SetValue store, so assigning it does not go
        /// through the bindable property system.
        /// </summary>
        [NotCpfProperty]
        internal SysTask sysTask { get; set; }
        internal void closeWin(Window win)
        {
            win.Close();
        }
    }
}
