namespace App.Wrappers
{
    /// <summary>
    /// 日历组件
    /// </summary>
    internal class CalendarModel : DataAccess.ChildContainerModel
    {
        internal const string CalendarLabel = "日历组件";
        internal override string GetEmptyValue() => Core2.ResourceKeys.CalendarCaption();
        internal CalendarModel()
        {
            SetTagStyle(QuanoTec.Design.ModelTagStyle.CalendarCtr);
        }

        /// <summary>
        /// Records the calendar tag as a used component on every call, then returns that same tag.
        /// </summary>
        internal override string GetTargetTag()
        {
            RegisterComponent(Core2.ResourceKeys.CalendarTag());
            return Core2.ResourceKeys.CalendarTag();
        }
    }
}
