using DataAccess2;

namespace App.Localization
{
    /// <summary>
    /// Data of the silent wrapper.
    /// </summary>
    internal class SilentData : ScriptHostBase
    {
    }
}
