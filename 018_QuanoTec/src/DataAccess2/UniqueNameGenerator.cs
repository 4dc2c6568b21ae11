/*
 * Hands out names this instance has not issued yet. On a clash it appends a growing number, and it
 * remembers every name it returns.
 */
using System.Collections.Generic;

namespace DataAccess2
{
    internal class UniqueNameGenerator
    {
        /// <summary>
        /// Tries the bare name first, then name1, name2 and so on. For example, once x has been
        /// issued, x gives x1.
        /// </summary>
        internal string GetUniqueName(string name)
        {
            int idx = 0;
            while (true)
            {
                string candidate = idx > 0 ? name + idx.ToString() : name;
                if (!usedNames.Contains(candidate))
                {
                    usedNames.Add(candidate);
                    return candidate;
                }
                idx++;
            }
        }

        /// <summary>
        /// Starts at 1, so the bare name is never returned: the first call for x gives x1. It
        /// shares the used list with GetUniqueName.
        /// </summary>
        internal string GetUniqueNameFromOne(string name)
        {
            int idx = 1;
            while (true)
            {
                string candidate = idx > 0 ? name + idx.ToString() : name;
                if (!usedNames.Contains(candidate))
                {
                    usedNames.Add(candidate);
                    return candidate;
                }
                idx++;
            }
        }

        private List<string> usedNames = new List<string>();
    }
}
