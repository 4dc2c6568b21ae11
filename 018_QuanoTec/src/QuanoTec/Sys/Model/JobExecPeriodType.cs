/*
 * Second is 0, then Minute 2, Hour 4 and Day 8.
 */
namespace QuanoTec.Sys.Model
{
    /// <summary>
    ///  执行周期类型，必须为2的n次方
    /// </summary>
    public enum JobExecPeriodType
    {
       Second =0,

        Minute =  2,

        Hour = 4,
        
        Day = 8
    }
}
