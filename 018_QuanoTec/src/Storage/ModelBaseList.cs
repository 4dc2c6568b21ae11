/*
 * Types a list of ModelBase entries with the ZmListBase index and count helpers.
 */
using com.jalvanix.ixritec.appcom.common.framework;

namespace Storage
{
    internal class ModelBaseList : ZmListBase<ModelBase>
    {
    }
}
