/*
 * Writes values, nested ISetData objects and lists of them under string keys. CreateISetData gives
 * a child object to fill before storing it.
 */
using System.Collections.Generic;

namespace com.jalvanix.ixritec.appcom.common.framework
{
    public interface ISetData
    {
        void SetValue(string key , object val);
        void SetValueNotNull(string key , object val);
        ISetData CreateISetData();
        void SetISetDataValue(string key, ISetData val);
        void SetISetListDataValue(string key, List<ISetData> val);
        int GetCount();
    }
}
