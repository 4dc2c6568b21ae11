using DataAccess2;

namespace App.Localization
{
    /// <summary>
    /// Data of the Java-only wrapper.
    /// </summary>
    internal class NonCSharpJavaData : ScriptHostBase
    {
    }
}
