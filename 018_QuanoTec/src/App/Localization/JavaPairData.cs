using DataAccess2;

namespace App.Localization
{
    /// <summary>
    /// Data of the Java pair wrapper.
    /// </summary>
    internal class JavaPairData : ScriptHostBase
    {
    }
}
