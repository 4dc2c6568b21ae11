/*
 * Empty holder types, one per annotation kind, giving each script wrapper a distinct holder type
 * over ScriptHostBase.
 */
using DataAccess2;

namespace App.Localization
{
    internal class CSharpAnnotationHolder : ScriptHostBase
    {
    }

    internal class JavaAnnotationHolder : ScriptHostBase
    {
    }

    internal class NoOpAnnotationHolder : ScriptHostBase
    {
    }

    internal class JavaUsingHolder : ScriptHostBase
    {
    }

    internal class PlainAnnotationHolder : ScriptHostBase
    {
    }
}
