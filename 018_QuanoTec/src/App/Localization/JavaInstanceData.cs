using DataAccess2;

namespace App.Localization
{
    /// <summary>
    /// Data of the Java instance wrapper.
    /// </summary>
    internal class JavaInstanceData : ScriptHostBase
    {
    }
}
