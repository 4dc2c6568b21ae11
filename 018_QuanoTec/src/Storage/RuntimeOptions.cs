/*
 * Keeps one shared RuntimeOptions instance, returned by GetInstance, with an enabled flag that
 * GetEnabled and SetEnabled read and write; CreateCounters returns a new, empty dictionary on each
 * call.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Storage
{
    internal class RuntimeOptions
    {
        private int step = 1;
        /// <summary>
        /// Created when the type initializes, so every caller of GetInstance shares the same flag.
        /// </summary>
        private static readonly RuntimeOptions instance = new RuntimeOptions();
        private bool enabled;
        private int firstCount;
        private int secondCount;
        internal Dictionary<string, long> CreateCounters()
        {
            Dictionary<string, long> result = new Dictionary<string, long>();
            return result;
        }
        [SpecialName]
        internal bool GetEnabled()
        {
            return enabled;
        }
        [SpecialName]
        internal void SetEnabled(bool value)
        {
            enabled = value;
        }
        [SpecialName]
        internal static RuntimeOptions GetInstance()
        {
            return instance;
        }
    }
}
