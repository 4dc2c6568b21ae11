/*
 * Types a list of arbitrary objects with the ZmListBase accessors.
 */
namespace com.jalvanix.ixritec.appcom.common.framework
{
    public class ZmObjectList : ZmListBase<object>
    {
    }
}
