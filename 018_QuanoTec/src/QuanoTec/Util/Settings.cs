using System.Collections.Generic;
using QuanoTec.Sys.Global;

namespace QuanoTec.Util
{
    /// <summary>
    /// Values the AI demos read from the settings section of the app's settings file.
    /// </summary>
    internal static class Settings
    {
        /// <summary>
        /// The DashScope API key (setting "ali_api_key"); null when the section does not hold it.
        /// </summary>
        internal static string ali_api_key
        {
            get
            {
                string value;
                return Config.ReadSettings().TryGetValue("ali_api_key", out value) ? value : null;
            }
        }
    }
}
