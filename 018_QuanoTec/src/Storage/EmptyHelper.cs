/*
 * Declares an internal class with no members, state or behaviour.
 */
namespace Storage {

    internal  class EmptyHelper
    {
    }
}
