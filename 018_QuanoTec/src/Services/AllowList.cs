/*
 * Decides whether a string value should be skipped. Blank values always are, and non-blank ones
 * are skipped when their upper-cased form is in a fixed set of keys. The set is built lazily on
 * the first non-blank lookup and kept in a static dictionary for the life of the process.
 * ShouldSkip only forwards to the private checks.
 */
using System.Collections.Generic;
using Storage;
namespace Services
{
    internal class AllowList
    {
        /// <summary>
        /// Keys read from ResourceKeys. Lookups use the default case-sensitive comparer, so a match
        /// depends on the value being upper-cased first.
        /// </summary>
        private static Dictionary<string, bool> skipKeys;
        /// <summary>
        /// Returns true only when the trimmed value is null or empty. This overload never consults
        /// the key set.
        /// </summary>
        private static bool CheckSkip(string value, bool flag)
        {
            if (string.IsNullOrEmpty(Storage.TextHelper.TrimOrNull(value)))
            {
                return true;
            }
            return false;
        }
        private static bool CheckSkip(string value)
        {
            if (string.IsNullOrEmpty(Storage.TextHelper.TrimOrNull(value)))
            {
                return true;
            }
            if (skipKeys == null)
            {
                // Built once with 30 entries. Add throws ArgumentException if two ResourceKeys
                // members return the same string.
                skipKeys = new Dictionary<string, bool>();
                skipKeys.Add(Core2.ResourceKeys.arct(), true);
                skipKeys.Add(Core2.ResourceKeys.alqn(), true);
                skipKeys.Add(Core2.ResourceKeys.arcu(), true);
                skipKeys.Add(Core2.ResourceKeys.alqo(), true);
                skipKeys.Add(Core2.ResourceKeys.arcv(), true);
                skipKeys.Add(Core2.ResourceKeys.arcw(), true);
                skipKeys.Add(Core2.ResourceKeys.arcx(), true);
                skipKeys.Add(Core2.ResourceKeys.arcy(), true);
                skipKeys.Add(Core2.ResourceKeys.arcz(), true);
                skipKeys.Add(Core2.ResourceKeys.arda(), true);
                skipKeys.Add(Core2.ResourceKeys.ardb(), true);
                skipKeys.Add(Core2.ResourceKeys.alqp(), true);
                skipKeys.Add(Core2.ResourceKeys.ardc(), true);
                skipKeys.Add(Core2.ResourceKeys.ardd(), true);
                skipKeys.Add(Core2.ResourceKeys.arde(), true);
                skipKeys.Add(Core2.ResourceKeys.ardf(), true);
                skipKeys.Add(Core2.ResourceKeys.ardg(), true);
                skipKeys.Add(Core2.ResourceKeys.ardh(), true);
                skipKeys.Add(Core2.ResourceKeys.ardi(), true);
                skipKeys.Add(Core2.ResourceKeys.ardj(), true);
                skipKeys.Add(Core2.ResourceKeys.ardk(), true);
                skipKeys.Add(Core2.ResourceKeys.ardl(), true);
                skipKeys.Add(Core2.ResourceKeys.ardm(), true);
                skipKeys.Add(Core2.ResourceKeys.ardn(), true);
                skipKeys.Add(Core2.ResourceKeys.alql(), true);
                skipKeys.Add(Core2.ResourceKeys.ardo(), true);
                skipKeys.Add(Core2.ResourceKeys.ardp(), true);
                skipKeys.Add(Core2.ResourceKeys.ardq(), true);
                skipKeys.Add(Core2.ResourceKeys.ardr(), true);
                skipKeys.Add(Core2.ResourceKeys.ards(), true);
            }
            // ToUpper uses the current culture, and the value is not trimmed here. So " abc " is
            // not blank, yet it only matches a key equal to " ABC ", spaces included.
            string strUpper = value.ToUpper();
            return skipKeys.ContainsKey(strUpper);
        }
        internal static bool ShouldSkip(string value, bool flag)
        {
            return CheckSkip(value, flag);
        }
        internal static bool ShouldSkip(string value)
        {
            return CheckSkip(value);
        }
    }
}
