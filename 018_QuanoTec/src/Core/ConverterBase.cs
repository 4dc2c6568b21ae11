/*
 * Declares an empty class; ConverterExtension derives from it unchanged.
 */
namespace Core
{
    internal class ConverterBase
    {
    }
}
