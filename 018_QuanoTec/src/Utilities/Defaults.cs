/*
 * Declares the empty internal class Defaults in the Utilities namespace.
 */
namespace Utilities;

internal class Defaults
{
}
