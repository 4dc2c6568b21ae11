/*
 * Holds an action's outcome as either an object or a string, depending on the constructor used;
 * the parameterless form leaves both unset.
 */
namespace com.jalvanix.ixritec.appcom.common.framework
{
    public class ZmActionResult
    {
        private object __obj;
        internal string stringValue;
        internal ZmActionResult(object obj)
        {
            this.__obj = obj;
        }
        internal ZmActionResult(string str)
        {
            this.stringValue = str;
        }
        internal ZmActionResult()
        {

        }
    }
}
