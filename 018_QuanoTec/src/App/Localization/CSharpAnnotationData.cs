using DataAccess2;

namespace App.Localization
{
    /// <summary>
    /// Data of the C# annotation wrapper.
    /// </summary>
    internal class CSharpAnnotationData : ScriptHostBase
    {
    }
}
