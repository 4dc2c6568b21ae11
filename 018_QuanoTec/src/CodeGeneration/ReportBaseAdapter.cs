/*
 * Declares an internal subclass of SheetCodeGenerator adding no members.
 */
namespace CodeGeneration
{
    internal class ReportBaseAdapter : DataAccess2.SheetCodeGenerator
    {
    }
}
