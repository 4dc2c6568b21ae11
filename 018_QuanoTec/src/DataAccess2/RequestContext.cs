/*
 * Generic list type that adds no members to RequestContextBase.
 */
namespace DataAccess2;

internal class RequestContext<T0> : RequestContextBase<T0>
{
}
