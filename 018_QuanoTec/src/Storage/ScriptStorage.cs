/*
 * Declares an internal type in Storage that has no members.
 */
namespace Storage
{
    internal class ScriptStorage
    {
    }
}
