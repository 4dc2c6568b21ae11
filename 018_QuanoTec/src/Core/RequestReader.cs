/*
 * Reads form values from a request: strings come directly from QueryFormString, and integers are
 * parsed from that string, with 0 returned when it is missing or not a valid int.
 */
namespace Core
{
    class RequestReader
    {
        internal static string GetFormString(com.jalvanix.ixritec.appcom.common.framework.ZmActiveRequest cnn, string key)
        {
            return cnn.QueryFormString(key);

        }
        internal static int GetFormInt(com.jalvanix.ixritec.appcom.common.framework.ZmActiveRequest cnn, string key)
        {
            string value = RequestReader.GetFormString(cnn, key);
            int n = 0;
            int.TryParse(value, out n);
            return n;

        }

    }
}
