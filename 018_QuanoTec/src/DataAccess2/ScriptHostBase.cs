/*
 * Empty common base for the annotation holder classes.
 */
namespace DataAccess2
{
    internal class ScriptHostBase
    {
    }
}
