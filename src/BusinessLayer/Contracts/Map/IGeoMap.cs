/*
 * Adds no members to IMap, so implementing it only marks a type.
 */
namespace DRAREREX.BusinessLayer.Contracts.Map
{
    public interface IGeoMap : IMap
    {
    }
}
