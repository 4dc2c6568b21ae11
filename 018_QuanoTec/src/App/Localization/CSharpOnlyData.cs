using DataAccess2;

namespace App.Localization
{
    /// <summary>
    /// Data of the C#-only wrapper.
    /// </summary>
    internal class CSharpOnlyData : ScriptHostBase
    {
    }
}
