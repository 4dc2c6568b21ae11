/*
 * A string list that joins with a separator and sorts by ordinal, case-sensitive comparison.
 */
using System;
using Core2;

namespace com.jalvanix.ixritec.appcom.common.@framework;

public class ZmStringList : ZmListBase<string>
{
    public string Join(string split)
    {
        return string.Join(split, ToArray());
    }

    public void SortString()
    {
        Sort(StringComparer.Ordinal);
    }
}
