/*
 * Twenty named date and time points for today, yesterday, tomorrow, month and year, numbered 0 to
 * 19 in declared order, so inserting one renumbers every member after it.
 */
namespace QuanoTec.Sys.Model
{
    public enum CommonDateTimeValue
    {
        TodayCur,
        TodayBegin,
        TodayEnd,
        YestodayCur,
        YestodayBegin,
        YestodayEnd,
        TomorrowBegin,
        TomorrowEnd,
        MonthBegin,
        MonthEnd,
        PreMonthCur,
        PreMonthToday,
        PreMonthBegin,
        PreMonthEnd,
        YearBegin,
        YearEnd,
        LastYearCur,
        LastYearToday,
        LastYearBegin,
        LastYearEnd
    }
}
