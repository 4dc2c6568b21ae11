using DataAccess2;

namespace App.Localization
{
    /// <summary>
    /// Data of the empty visit wrapper.
    /// </summary>
    internal class EmptyVisitData : ScriptHostBase
    {
    }
}
