/*
 * Declares an empty internal class with no fields or methods.
 */
namespace Core
{
    internal class ConverterStub
    {
    }
}
