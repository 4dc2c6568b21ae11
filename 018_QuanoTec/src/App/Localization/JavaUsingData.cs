using DataAccess2;

namespace App.Localization
{
    /// <summary>
    /// Data of the Java using wrapper.
    /// </summary>
    internal class JavaUsingData : ScriptHostBase
    {
    }
}
