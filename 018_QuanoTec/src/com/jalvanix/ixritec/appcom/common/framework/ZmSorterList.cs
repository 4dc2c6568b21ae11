/*
 * A list of ZmSorter entries built with AddAsc and AddDesc. ToJsonList writes them, in enumeration
 * order, as one hash per sorter into the list it is given.
 */
using Core2;

namespace com.jalvanix.ixritec.appcom.common.@framework;

public class ZmSorterList : ZmListBase<ZmSorter>
{
    public void AddAsc(string fieldName)
    {
        ZmSorter zmSorter = new ZmSorter();
        zmSorter.FieldName = fieldName;
        zmSorter.SetAscending();
        Add(zmSorter);
    }

    public void AddDesc(string fieldName)
    {
        ZmSorter zmSorter = new ZmSorter();
        zmSorter.FieldName = fieldName;
        zmSorter.SetDescending();
        Add(zmSorter);
    }

    internal void ToJsonList(ZmHashList list)
    {
        // Appends to the caller's list without clearing it first.
        foreach (ZmSorter item in this)
        {
            ZmHash zmHash = new ZmHash();
            item.toJsonData(zmHash);
            list.Add(zmHash);
        }
    }
}
