using DataAccess2;

namespace App.Localization
{
    /// <summary>
    /// Data of the plain annotation wrapper.
    /// </summary>
    internal class PlainAnnotationData : ScriptHostBase
    {
    }
}
