using System.Collections.Generic;

namespace Services
{
    /// <summary>
    /// Fills a culture's translation table, key to display text.
    /// </summary>
    internal abstract class PopulatorBase
    {
        internal abstract void Populate(Dictionary<string, string> map);
    }
}
