// Stands in for AlibabaCloud.TeaUtil.Common of the AlibabaCloud.TeaUtil package (not served).
namespace AlibabaCloud.TeaUtil
{
    public static class Common
    {
        public static bool EqualString(string val1, string val2)
        {
            return val1 == val2;
        }

        public static bool Empty(string val)
        {
            return string.IsNullOrEmpty(val);
        }
    }
}
