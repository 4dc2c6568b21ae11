/*
 * Declares an empty internal class with no members.
 */
using Core2;

namespace Utilities
{
    internal class ReservedHolder
    {
    }
}
