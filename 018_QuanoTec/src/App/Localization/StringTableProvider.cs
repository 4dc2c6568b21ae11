namespace App.Localization
{
    /// <summary>
    /// Translation table of the fourth culture. No entries for it stand in the project, so it adds
    /// none, and Lang.GetString returns each key of this culture unchanged.
    /// </summary>
    internal class StringTableProvider : Services.PopulatorBase
    {
        internal override void Populate(System.Collections.Generic.Dictionary<string, string> c)
        {
        }
    }
}
