using DataAccess2;

namespace App.Localization
{
    /// <summary>
    /// Data of the basic wrapper.
    /// </summary>
    internal class BasicData : ScriptHostBase
    {
    }
}
