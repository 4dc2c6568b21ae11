/*
 * Declares the state type wrapped by RequestStateObject; it has no members.
 */
namespace Storage
{
    internal class RequestState
    {
    }
}
