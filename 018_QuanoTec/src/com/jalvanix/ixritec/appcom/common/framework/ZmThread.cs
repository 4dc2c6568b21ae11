/*
 * Provides blocking sleep helpers, including a loop that keeps calling a callback until it reports
 * OK or a time budget is used up.
 */
using System.Threading;
using QuanoTec.Toolkit.TalreLio.common.framework;

namespace com.jalvanix.ixritec.appcom.common.framework;

public class ZmThread
{
    public static void sleepSecond(int second)
    {
        Thread.Sleep(1000 * second);
    }

    /// <summary>
    /// Each pass calls the callback and then sleeps for the given number of seconds. With second 5
    /// and maxSecond 12, i takes the values 0, 5 and 10, giving at most three calls. The method
    /// returns no result to say whether the callback ever succeeded.
    /// </summary>
    public static void sleepWhileNotOk(int second,int maxSecond, ZmReturnMsg context, CommonInterfaceFunction callback)
    {
        var count = 0;
        var returnMsg = ZmReturnMsg.OkMsg(Core2.ResourceKeys.akle());
        for (int i = 0; i < maxSecond; i+=second)
        {
            returnMsg.SetValue(Core2.ResourceKeys.aknw(), count);
            var result = callback(context, returnMsg);
            if (result != null && result.IsStatusOk())
            {
                break;
            }
           sleepSecond(second);
        }
    }
    
}
