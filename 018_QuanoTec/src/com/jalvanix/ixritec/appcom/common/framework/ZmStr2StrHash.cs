/*
 * A string-to-string hash whose GetInt converts a stored value with Convert.ToInt32.
 */
using System;
using Core2;

namespace com.jalvanix.ixritec.appcom.common.@framework;

public class ZmStr2StrHash : ZmHashBase<string, string>
{
    internal int GetInt(string key) => Convert.ToInt32(this[key]);
}
