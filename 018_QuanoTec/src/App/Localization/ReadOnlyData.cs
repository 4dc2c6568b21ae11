using DataAccess2;

namespace App.Localization
{
    /// <summary>
    /// Data of the read-only wrapper.
    /// </summary>
    internal class ReadOnlyData : ScriptHostBase
    {
    }
}
