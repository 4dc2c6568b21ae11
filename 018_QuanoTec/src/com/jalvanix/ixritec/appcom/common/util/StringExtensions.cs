namespace com.jalvanix.ixritec.appcom.common.util;
/// <summary>
/// Extension forms of StringUtil's helpers, e.g. name.FirstUpper().
/// </summary>
public static class StringExtensions
{
    public static string FirstUpper(this string value)
    {
        return StringUtil.FirstUpper(value);
    }
}
